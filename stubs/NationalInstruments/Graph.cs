// Stand-in for the NationalInstruments Measurement Studio controls, written from this program's calls.
// The parts of a graph: axes with their divisions, waveform plots holding the data, and cursors.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI;

public delegate void AfterMoveXYCursorEventHandler(object sender, AfterMoveXYCursorEventArgs e);

public class AfterMoveXYCursorEventArgs : EventArgs
{
    public AfterMoveXYCursorEventArgs(XYCursor cursor)
    {
        Cursor = cursor;
    }

    public XYCursor Cursor { get; }
}

/// <summary>Labelled major divisions of an axis, with an optional grid.</summary>
public class AxisMajorDivisions
{
    private readonly Axis axis;
    private Color labelForeColor = Color.Black;
    private Color tickColor = Color.Black;
    private Color gridColor = Color.LightGray;
    private bool gridVisible;
    private FormatString labelFormat;

    internal AxisMajorDivisions(Axis axis)
    {
        this.axis = axis;
    }

    public Color LabelForeColor { get => labelForeColor; set { labelForeColor = value; axis.Changed(); } }
    public Color TickColor { get => tickColor; set { tickColor = value; axis.Changed(); } }
    public bool GridVisible { get => gridVisible; set { gridVisible = value; axis.Changed(); } }
    public Color GridColor { get => gridColor; set { gridColor = value; axis.Changed(); } }
    public FormatString LabelFormat { get => labelFormat; set { labelFormat = value; axis.Changed(); } }

    internal string Format(double value)
    {
        return labelFormat != null ? labelFormat.Format(value) : value.ToString("G6");
    }
}

/// <summary>Unlabelled ticks between the major divisions.</summary>
public class AxisMinorDivisions
{
    private readonly Axis axis;
    private Color tickColor = Color.Black;

    internal AxisMinorDivisions(Axis axis)
    {
        this.axis = axis;
    }

    public Color TickColor { get => tickColor; set { tickColor = value; axis.Changed(); } }
}

/// <summary>A graph axis: the range shown, a caption and the divisions.</summary>
public abstract class Axis
{
    internal XYGraph Graph;
    private Range range = new Range(0.0, 10.0);
    private string caption = "";
    private Color captionForeColor = Color.Black;
    private bool captionVisible = true;
    private bool visible = true;
    private bool endLabelsAlwaysVisible = true;

    protected Axis()
    {
        MajorDivisions = new AxisMajorDivisions(this);
        MinorDivisions = new AxisMinorDivisions(this);
    }

    public Range Range { get => range; set { range = value; Changed(); } }
    public string Caption { get => caption; set { caption = value ?? ""; Changed(); } }
    public Color CaptionForeColor { get => captionForeColor; set { captionForeColor = value; Changed(); } }
    public bool CaptionVisible { get => captionVisible; set { captionVisible = value; Changed(); } }
    public bool Visible { get => visible; set { visible = value; Changed(); } }
    /// <summary>When true the range ends get a label too, not only the division marks.</summary>
    public bool EndLabelsAlwaysVisible { get => endLabelsAlwaysVisible; set { endLabelsAlwaysVisible = value; Changed(); } }
    public AxisMajorDivisions MajorDivisions { get; }
    public AxisMinorDivisions MinorDivisions { get; }

    internal void Changed()
    {
        Graph?.Invalidate();
    }

    /// <summary>Values that get a label: the division marks, plus the range ends when asked for.</summary>
    internal List<double> LabelValues(double step)
    {
        List<double> values = Scales.Ticks(range, step);
        if (endLabelsAlwaysVisible)
        {
            if (values.Count == 0 || values[0] - range.Minimum > step * 0.5)
            {
                values.Insert(0, range.Minimum);
            }
            if (values[values.Count - 1] < range.Maximum - step * 0.5)
            {
                values.Add(range.Maximum);
            }
        }
        return values;
    }
}

public class XAxis : Axis
{
}

public class YAxis : Axis
{
}

/// <summary>A trace of y values at growing x positions.</summary>
public class WaveformPlot
{
    private XYGraph graph;
    private XAxis xAxis = new XAxis();
    private YAxis yAxis = new YAxis();
    private Color lineColor = Color.Empty;
    internal readonly List<double> X = new List<double>();
    internal readonly List<double> Y = new List<double>();

    internal XYGraph Graph { get => graph; set { graph = value; xAxis.Graph = value; yAxis.Graph = value; } }

    public XAxis XAxis { get => xAxis; set { xAxis = value; xAxis.Graph = graph; graph?.Invalidate(); } }
    public YAxis YAxis { get => yAxis; set { yAxis = value; yAxis.Graph = graph; graph?.Invalidate(); } }
    /// <summary>Colour of the trace; left empty, the graph picks one.</summary>
    public Color LineColor { get => lineColor; set { lineColor = value; graph?.Invalidate(); } }
    /// <summary>Stored only: the program sets both to false and sets every axis range itself.</summary>
    public bool CanScaleXAxis { get; set; } = true;
    public bool CanScaleYAxis { get; set; } = true;
    /// <summary>Whether cursors on this plot lock onto its data.</summary>
    public bool Snappable { get; set; } = true;

    public double[] GetXData()
    {
        return X.ToArray();
    }

    /// <summary>Appends y at xIncrement after the last point (after 0 when the plot is empty).</summary>
    public void PlotYAppend(double y, double xIncrement)
    {
        X.Add((X.Count == 0 ? 0.0 : X[X.Count - 1]) + xIncrement);
        Y.Add(y);
        graph?.Invalidate();
    }

    internal void Clear()
    {
        X.Clear();
        Y.Clear();
    }

    internal int NearestIndex(double x)
    {
        int best = 0;
        for (int i = 1; i < X.Count; i++)
        {
            if (Math.Abs(X[i] - x) < Math.Abs(X[best] - x))
            {
                best = i;
            }
        }
        return best;
    }

    /// <summary>The trace's y at x: on the line between the neighbouring points, the end value outside.</summary>
    internal double YAt(double x)
    {
        if (x <= X[0])
        {
            return Y[0];
        }
        for (int i = 1; i < X.Count; i++)
        {
            if (x <= X[i])
            {
                double dx = X[i] - X[i - 1];
                return dx > 0.0 ? Y[i - 1] + (Y[i] - Y[i - 1]) * (x - X[i - 1]) / dx : Y[i];
            }
        }
        return Y[Y.Count - 1];
    }
}

/// <summary>A cursor on a graph that sits on a plot and reads its value.</summary>
public class XYCursor : Component, ISupportInitialize
{
    internal XYGraph Graph;
    private WaveformPlot plot;
    private Color color = Color.Black;
    private bool visible = true;
    private double xPosition;
    private double yPosition;
    private int index = -1;
    private float lineWidth = 1f;
    private CursorCrosshairMode horizontalCrosshairMode;
    private CursorCrosshairMode verticalCrosshairMode;

    public Color Color { get => color; set { color = value; Graph?.Invalidate(); } }
    public WaveformPlot Plot { get => plot; set { plot = value; SetX(xPosition); } }
    public object Tag { get; set; }
    public bool Visible { get => visible; set { visible = value; Graph?.Invalidate(); } }
    public float LineWidth { get => lineWidth; set { lineWidth = value; Graph?.Invalidate(); } }
    public CursorSnapMode SnapMode { get; set; }
    public PointStyle PointStyle { get; set; }
    public CursorCrosshairMode HorizontalCrosshairMode { get => horizontalCrosshairMode; set { horizontalCrosshairMode = value; Graph?.Invalidate(); } }
    public CursorCrosshairMode VerticalCrosshairMode { get => verticalCrosshairMode; set { verticalCrosshairMode = value; Graph?.Invalidate(); } }

    /// <summary>X of the cursor. Set, it locks onto the plot as SnapMode says.</summary>
    public double XPosition { get => xPosition; set { SetX(value); } }

    public double YPosition => yPosition;

    /// <summary>Index of the plot point the cursor is on, -1 while it is on none.</summary>
    public int GetCurrentIndex()
    {
        return index;
    }

    /// <summary>Puts the cursor on point index of its plot (held inside the plot's points).</summary>
    public void MoveCursor(int index)
    {
        if (plot == null || plot.X.Count == 0)
        {
            return;
        }
        this.index = Math.Max(0, Math.Min(plot.X.Count - 1, index));
        xPosition = plot.X[this.index];
        yPosition = plot.Y[this.index];
        Graph?.Invalidate();
    }

    public void BeginInit()
    {
    }

    public void EndInit()
    {
        Graph?.Invalidate();
    }

    /// <summary>
    /// ToPlot keeps x (held within the trace) and reads y on it; NearestPoint moves to the nearest data point.
    /// Without a snappable plot with data, x is kept and the cursor is on no point.
    /// </summary>
    internal void SetX(double x)
    {
        xPosition = x;
        if (plot == null || !plot.Snappable || plot.X.Count == 0)
        {
            index = -1;
        }
        else
        {
            index = plot.NearestIndex(x);
            if (SnapMode == CursorSnapMode.NearestPoint)
            {
                xPosition = plot.X[index];
                yPosition = plot.Y[index];
            }
            else
            {
                // on the line: held between its first and last point
                xPosition = Math.Max(plot.X[0], Math.Min(plot.X[plot.X.Count - 1], x));
                yPosition = plot.YAt(xPosition);
            }
        }
        Graph?.Invalidate();
    }

    internal void DataCleared()
    {
        index = -1;
    }
}
