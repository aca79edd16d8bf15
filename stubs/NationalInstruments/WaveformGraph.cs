// Stand-in for the NationalInstruments Measurement Studio controls, written from this program's calls.
// XYGraph / WaveformGraph: draws the plots against their axes' ranges and the cursors; a cursor can be
// dragged with the mouse (raising AfterMoveCursor), the arrow keys reach the KeyDown handlers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NationalInstruments.UI.WindowsForms;

public class XYCursorCollection
{
    private readonly XYGraph graph;
    internal readonly List<XYCursor> Items = new List<XYCursor>();

    internal XYCursorCollection(XYGraph graph) => this.graph = graph;

    public XYCursor this[int index] => Items[index];
    public int Count => Items.Count;

    public void AddRange(XYCursor[] items)
    {
        foreach (XYCursor item in items)
        {
            item.Graph = graph;
            Items.Add(item);
        }
        graph.Invalidate();
    }
}

public class WaveformPlotCollection
{
    private readonly XYGraph graph;
    internal readonly List<WaveformPlot> Items = new List<WaveformPlot>();

    internal WaveformPlotCollection(XYGraph graph) => this.graph = graph;

    public WaveformPlot this[int index] => Items[index];

    public void AddRange(WaveformPlot[] items)
    {
        foreach (WaveformPlot item in items)
        {
            item.Graph = graph;
            Items.Add(item);
        }
        graph.Invalidate();
    }
}

public class XAxisCollection
{
    private readonly XYGraph graph;
    internal readonly List<XAxis> Items = new List<XAxis>();

    internal XAxisCollection(XYGraph graph) => this.graph = graph;

    public void AddRange(XAxis[] items)
    {
        foreach (XAxis item in items)
        {
            item.Graph = graph;
            Items.Add(item);
        }
        graph.Invalidate();
    }
}

public class YAxisCollection
{
    private readonly XYGraph graph;
    internal readonly List<YAxis> Items = new List<YAxis>();

    internal YAxisCollection(XYGraph graph) => this.graph = graph;

    public void AddRange(YAxis[] items)
    {
        foreach (YAxis item in items)
        {
            item.Graph = graph;
            Items.Add(item);
        }
        graph.Invalidate();
    }
}

/// <summary>A graph of plots against x and y axes, with cursors.</summary>
public class XYGraph : Control, ISupportInitialize
{
    private static readonly Color[] Generated = { Color.Red, Color.Blue, Color.Green, Color.DarkOrange, Color.Purple };
    internal readonly WaveformPlotCollection PlotItems;
    private Font captionFont;
    private Color plotAreaColor = Color.Black;
    private bool useColorGenerator;
    private Rectangle plotArea;
    private XYCursor dragged;

    public XYGraph()
    {
        SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
            | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
        PlotItems = new WaveformPlotCollection(this);
        Cursors = new XYCursorCollection(this);
        XAxes = new XAxisCollection(this);
        YAxes = new YAxisCollection(this);
    }

    public event AfterMoveXYCursorEventHandler AfterMoveCursor;

    public XYCursorCollection Cursors { get; }
    public XAxisCollection XAxes { get; }
    public YAxisCollection YAxes { get; }
    /// <summary>Font of the axis captions.</summary>
    public Font CaptionFont { get => captionFont ?? Font; set { captionFont = value; Invalidate(); } }
    public Color PlotAreaColor { get => plotAreaColor; set { plotAreaColor = value; Invalidate(); } }
    /// <summary>Plots without a LineColor of their own get one from a fixed list.</summary>
    public bool UseColorGenerator { get => useColorGenerator; set { useColorGenerator = value; Invalidate(); } }

    /// <summary>Empties every plot; cursors keep their x and are on no point.</summary>
    public void ClearData()
    {
        foreach (WaveformPlot plot in PlotItems.Items)
        {
            plot.Clear();
        }
        foreach (XYCursor cursor in Cursors.Items)
        {
            cursor.DataCleared();
        }
        Invalidate();
    }

    public void BeginInit()
    {
    }

    public void EndInit()
    {
        Invalidate();
    }

    /// <summary>
    /// Only this axis pair gets ticks, labels and a caption: the first plot's axes, or else the
    /// first axes added. Other axes in XAxes and YAxes are stored but never drawn, though each
    /// plot's data is still mapped against its own axes' ranges. Measurement Studio, unlike this
    /// stub, draws every visible axis in these collections.
    /// </summary>
    private Axis MainXAxis => PlotItems.Items.Count > 0 ? PlotItems.Items[0].XAxis : (XAxes.Items.Count > 0 ? XAxes.Items[0] : null);

    private Axis MainYAxis => PlotItems.Items.Count > 0 ? PlotItems.Items[0].YAxis : (YAxes.Items.Count > 0 ? YAxes.Items[0] : null);

    private static float Map(double value, Range range, float start, float end)
    {
        return Scales.Px(start + (end - start) * range.Fraction(value));
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        Graphics g = e.Graphics;
        g.Clear(BackColor);
        Axis xAxis = MainXAxis;
        Axis yAxis = MainYAxis;
        if (xAxis == null || yAxis == null)
        {
            return;
        }
        bool xShown = xAxis.Visible;
        bool yShown = yAxis.Visible;
        int lineHeight = Font.Height;
        int captionHeight = CaptionFont.Height;

        // Margins: labels and captions of the shown axes sit outside the plot area.
        int top = lineHeight / 2 + 2;
        int bottom = 4 + (xShown ? 6 + lineHeight + (xAxis.CaptionVisible && xAxis.Caption.Length > 0 ? captionHeight : 0) : 0);
        int plotHeight = Math.Max(1, Height - top - bottom);
        double yStep = Scales.NiceStep(yAxis.Range.Maximum - yAxis.Range.Minimum, Math.Max(1.0, plotHeight / (2.5 * lineHeight)));
        List<double> yLabels = yAxis.LabelValues(yStep);
        float labelWidth = 0f;
        foreach (double value in yLabels)
        {
            labelWidth = Math.Max(labelWidth, g.MeasureString(yAxis.MajorDivisions.Format(value), Font).Width);
        }
        int left = 4 + (yShown ? 6 + (int)labelWidth + (yAxis.CaptionVisible && yAxis.Caption.Length > 0 ? captionHeight : 0) : 0);
        int right = 4 + (xShown ? (int)(g.MeasureString(xAxis.MajorDivisions.Format(xAxis.Range.Maximum), Font).Width / 2) : 0);
        plotArea = new Rectangle(left, top, Math.Max(1, Width - left - right), plotHeight);
        double xStep = Scales.NiceStep(xAxis.Range.Maximum - xAxis.Range.Minimum, Math.Max(1.0, plotArea.Width / 70.0));

        using (SolidBrush area = new SolidBrush(plotAreaColor))
        {
            g.FillRectangle(area, plotArea);
        }
        DrawAxis(g, xAxis, xStep, xAxis.LabelValues(xStep), false, plotArea.Bottom + 6 + lineHeight);
        DrawAxis(g, yAxis, yStep, yLabels, true, left - 6 - (int)labelWidth - captionHeight);
        g.DrawRectangle(Pens.Gray, plotArea);

        g.SetClip(plotArea);
        g.SmoothingMode = SmoothingMode.AntiAlias;
        for (int i = 0; i < PlotItems.Items.Count; i++)
        {
            DrawPlot(g, PlotItems.Items[i], i);
        }
        foreach (XYCursor cursor in Cursors.Items)
        {
            DrawCursor(g, cursor);
        }
        g.ResetClip();
    }

    /// <summary>Grid, major and minor ticks, labels and caption of one axis (the y axis when vertical).</summary>
    private void DrawAxis(Graphics g, Axis axis, double step, List<double> labels, bool vertical, int captionAt)
    {
        Range range = axis.Range;
        int edge = vertical ? plotArea.Left : plotArea.Bottom;
        int sign = vertical ? -1 : 1;
        Func<double, float> at = v => vertical ? Map(v, range, plotArea.Bottom, plotArea.Top) : Map(v, range, plotArea.Left, plotArea.Right);
        // A line across the axis at position p, from a to b.
        Action<Pen, float, float, float> across = (pen, p, a, b) =>
        {
            if (vertical) { g.DrawLine(pen, a, p, b, p); } else { g.DrawLine(pen, p, a, p, b); }
        };
        using (Pen grid = new Pen(axis.MajorDivisions.GridColor))
        using (Pen tick = new Pen(axis.MajorDivisions.TickColor))
        using (Pen minor = new Pen(axis.MinorDivisions.TickColor))
        using (SolidBrush label = new SolidBrush(axis.MajorDivisions.LabelForeColor))
        using (SolidBrush caption = new SolidBrush(axis.CaptionForeColor))
        using (StringFormat format = new StringFormat())
        {
            foreach (double value in Scales.Ticks(range, step))
            {
                if (axis.MajorDivisions.GridVisible)
                {
                    across(grid, at(value), vertical ? plotArea.Left : plotArea.Top, vertical ? plotArea.Right : plotArea.Bottom);
                }
            }
            if (!axis.Visible)
            {
                return;
            }
            foreach (double value in Scales.Ticks(range, step))
            {
                across(tick, at(value), edge, edge + sign * 5);
            }
            foreach (double value in Scales.Ticks(range, step / 5.0))
            {
                across(minor, at(value), edge, edge + sign * 3);
            }
            format.Alignment = vertical ? StringAlignment.Far : StringAlignment.Center;
            format.LineAlignment = vertical ? StringAlignment.Center : StringAlignment.Near;
            foreach (double value in labels)
            {
                string text = axis.MajorDivisions.Format(value).Trim();
                if (vertical) { g.DrawString(text, Font, label, edge - 6, at(value), format); }
                else { g.DrawString(text, Font, label, at(value), edge + 6, format); }
            }
            if (!axis.CaptionVisible || axis.Caption.Length == 0)
            {
                return;
            }
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Near;
            GraphicsState state = g.Save();
            g.TranslateTransform(vertical ? captionAt : plotArea.Left + plotArea.Width / 2f, vertical ? plotArea.Top + plotArea.Height / 2f : captionAt);
            if (vertical)
            {
                g.RotateTransform(-90f);
            }
            g.DrawString(axis.Caption, CaptionFont, caption, 0f, 0f, format);
            g.Restore(state);
        }
    }

    private void DrawPlot(Graphics g, WaveformPlot plot, int number)
    {
        Range xRange = plot.XAxis.Range;
        Range yRange = plot.YAxis.Range;
        List<PointF> points = new List<PointF>();
        for (int i = 0; i < plot.X.Count; i++)
        {
            // Points outside the x range are skipped, but each visible stretch keeps its
            // neighbours so the line runs to the edge.
            bool near = xRange.Contains(plot.X[i])
                || (i + 1 < plot.X.Count && xRange.Contains(plot.X[i + 1]))
                || (i > 0 && xRange.Contains(plot.X[i - 1]));
            if (near)
            {
                points.Add(new PointF(Map(plot.X[i], xRange, plotArea.Left, plotArea.Right), Map(plot.Y[i], yRange, plotArea.Bottom, plotArea.Top)));
            }
        }
        Color color = !plot.LineColor.IsEmpty ? plot.LineColor : (useColorGenerator ? Generated[number % Generated.Length] : ForeColor);
        using (Pen pen = new Pen(color))
        {
            if (points.Count > 1)
            {
                g.DrawLines(pen, points.ToArray());
            }
            else if (points.Count == 1)
            {
                g.DrawEllipse(pen, points[0].X - 1f, points[0].Y - 1f, 2f, 2f);
            }
        }
    }

    private void DrawCursor(Graphics g, XYCursor cursor)
    {
        if (!cursor.Visible || cursor.Plot == null)
        {
            return;
        }
        float x = Map(cursor.XPosition, cursor.Plot.XAxis.Range, plotArea.Left, plotArea.Right);
        float y = Map(cursor.YPosition, cursor.Plot.YAxis.Range, plotArea.Bottom, plotArea.Top);
        bool onPoint = cursor.GetCurrentIndex() >= 0;
        using (Pen pen = new Pen(cursor.Color, cursor.LineWidth))
        {
            if (cursor.VerticalCrosshairMode == CursorCrosshairMode.FullLength)
            {
                g.DrawLine(pen, x, plotArea.Top, x, plotArea.Bottom);
            }
            if (onPoint && cursor.HorizontalCrosshairMode == CursorCrosshairMode.FullLength)
            {
                g.DrawLine(pen, plotArea.Left, y, plotArea.Right, y);
            }
            if (onPoint && cursor.PointStyle == PointStyle.EmptyCircle)
            {
                g.DrawEllipse(pen, x - 4f, y - 4f, 8f, 8f);
            }
        }
    }

    protected override bool IsInputKey(Keys keyData)
    {
        Keys key = keyData & Keys.KeyCode;
        return key == Keys.Left || key == Keys.Right || base.IsInputKey(keyData);
    }

    /// <summary>A press near a shown cursor's line picks it up for dragging.</summary>
    protected override void OnMouseDown(MouseEventArgs e)
    {
        Focus();
        base.OnMouseDown(e);
        if (e.Button != MouseButtons.Left || !plotArea.Contains(e.Location))
        {
            return;
        }
        float nearest = 6f;
        foreach (XYCursor cursor in Cursors.Items)
        {
            if (cursor.Visible && cursor.Plot != null)
            {
                float distance = Math.Abs(Map(cursor.XPosition, cursor.Plot.XAxis.Range, plotArea.Left, plotArea.Right) - e.X);
                if (distance <= nearest)
                {
                    nearest = distance;
                    dragged = cursor;
                }
            }
        }
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        if (dragged == null || plotArea.Width <= 0)
        {
            return;
        }
        Range range = dragged.Plot.XAxis.Range;
        double fraction = Math.Max(0.0, Math.Min(1.0, (e.X - plotArea.Left) / (double)plotArea.Width));
        dragged.SetX(range.Minimum + fraction * (range.Maximum - range.Minimum));
        AfterMoveCursor?.Invoke(this, new AfterMoveXYCursorEventArgs(dragged));
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        dragged = null;
    }
}

/// <summary>A graph of waveform plots.</summary>
public class WaveformGraph : XYGraph
{
    public WaveformPlotCollection Plots => PlotItems;
}
