// Stand-in for the NationalInstruments Measurement Studio controls, written from this program's calls.
// Slide: a horizontal linear scale over Range with a filled track, a pointer at Value that the mouse can
// drag, and a caption; raises ValueChanged when Value changes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NationalInstruments.UI.WindowsForms;

public class Slide : Control, ISupportInitialize
{
    private const int TrackHeight = 10;
    private double value;
    private Range range = new Range(0.0, 10.0);
    private NumericOutOfRangeMode outOfRangeMode = NumericOutOfRangeMode.CoerceToRange;
    private LinearNumericPointerInteractionModes interactionMode = LinearNumericPointerInteractionModes.DragPointer;
    private string caption = "";
    private Font captionFont;
    private Color captionBackColor = SystemColors.Control;
    private Color captionForeColor = SystemColors.ControlText;
    private Color fillBackColor = Color.White;
    private Color fillColor = Color.Blue;
    private Color pointerColor = Color.Silver;
    private FillStyle fillStyle = FillStyle.HorizontalGradient;
    private bool scaleBaseLineVisible = true;
    private NumericScalePosition scalePosition = NumericScalePosition.Bottom;
    private NumericFormatMode editRangeNumericFormatMode;
    private FormatString toolTipFormat;
    private readonly ToolTip toolTip = new ToolTip();
    private string toolTipText;
    private Rectangle track;
    private Rectangle pointer;
    private bool dragging;
    private double pending = double.NaN;

    public Slide()
    {
        SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
            | ControlStyles.ResizeRedraw, true);
    }

    public event EventHandler ValueChanged;

    /// <summary>The value shown. CoerceToRange stores it held inside Range; Pin and Clip store it as given.</summary>
    public double Value
    {
        get { return value; }
        set
        {
            double stored = outOfRangeMode == NumericOutOfRangeMode.CoerceToRange ? range.Clamp(value) : value;
            if (stored.Equals(this.value))
            {
                return;
            }
            this.value = stored;
            Invalidate();
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public Range Range { get => range; set { range = value; Invalidate(); } }
    public NumericOutOfRangeMode OutOfRangeMode { get => outOfRangeMode; set { outOfRangeMode = value; Invalidate(); } }
    /// <summary>DragPointer: the pointer is dragged; ScaleAndSlide: a press on the scale moves the pointer there, then it slides.</summary>
    public LinearNumericPointerInteractionModes InteractionMode { get => interactionMode; set { interactionMode = value; } }
    /// <summary>True: ValueChanged is raised while dragging; false: once, when the mouse is let go.</summary>
    public bool ImmediateUpdates { get; set; } = true;
    public string Caption { get => caption; set { caption = value ?? ""; Invalidate(); } }
    public Font CaptionFont { get => captionFont ?? Font; set { captionFont = value; Invalidate(); } }
    public Color CaptionBackColor { get => captionBackColor; set { captionBackColor = value; Invalidate(); } }
    public Color CaptionForeColor { get => captionForeColor; set { captionForeColor = value; Invalidate(); } }
    public Color FillBackColor { get => fillBackColor; set { fillBackColor = value; Invalidate(); } }
    public Color FillColor { get => fillColor; set { fillColor = value; Invalidate(); } }
    public Color PointerColor { get => pointerColor; set { pointerColor = value; Invalidate(); } }
    public FillStyle FillStyle { get => fillStyle; set { fillStyle = value; Invalidate(); } }
    public bool ScaleBaseLineVisible { get => scaleBaseLineVisible; set { scaleBaseLineVisible = value; Invalidate(); } }
    /// <summary>The slide is horizontal, so both positions put the scale under the track.</summary>
    public NumericScalePosition ScalePosition { get => scalePosition; set { scalePosition = value; Invalidate(); } }
    /// <summary>Format of the scale labels.</summary>
    public NumericFormatMode EditRangeNumericFormatMode { get => editRangeNumericFormatMode; set { editRangeNumericFormatMode = value; Invalidate(); } }
    /// <summary>Format of the value in the tool tip.</summary>
    public FormatString ToolTipFormat { get => toolTipFormat; set { toolTipFormat = value; } }

    public void BeginInit()
    {
    }

    public void EndInit()
    {
        Invalidate();
    }

    private string Label(double scaleValue)
    {
        return editRangeNumericFormatMode != null ? editRangeNumericFormatMode.Format(scaleValue) : scaleValue.ToString("G6");
    }

    private float XOf(double scaleValue)
    {
        return Scales.Px(track.Left + track.Width * range.Fraction(scaleValue));
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        Graphics g = e.Graphics;
        g.Clear(BackColor);
        int top = 0;
        if (caption.Length > 0)
        {
            top = CaptionFont.Height + 4;
            Scales.DrawCaption(g, caption, CaptionFont, captionBackColor, captionForeColor, new Rectangle(0, 0, Width, top));
        }

        float labelWidth = Math.Max(g.MeasureString(Label(range.Minimum), Font).Width, g.MeasureString(Label(range.Maximum), Font).Width);
        int side = (int)(labelWidth / 2f) + 6;
        track = new Rectangle(side, top + 10, Math.Max(1, Width - 2 * side), TrackHeight);

        // Track: FillBackColor, filled with FillColor from the start of the scale to the value.
        double shownValue = dragging && !double.IsNaN(pending) ? pending : value;
        double held = double.IsNaN(shownValue) ? range.Minimum : range.Clamp(shownValue);
        using (SolidBrush back = new SolidBrush(fillBackColor))
        {
            g.FillRectangle(back, track);
        }
        int filled = (int)(XOf(held) - track.Left);
        if (filled > 0)
        {
            Rectangle fill = new Rectangle(track.Left, track.Top, filled, track.Height);
            using (LinearGradientBrush brush = new LinearGradientBrush(fill, ControlPaint.LightLight(fillColor), fillColor, LinearGradientMode.Horizontal))
            {
                g.FillRectangle(brush, fill);
            }
        }
        g.DrawRectangle(Pens.Gray, track);

        // Scale under the track: base line, ticks, labels spaced so they do not overlap.
        int baseY = track.Bottom + 8;
        double step = Scales.NiceStep(range.Maximum - range.Minimum, Math.Max(1.0, track.Width / (labelWidth + 12.0)));
        List<double> ticks = Scales.Ticks(range, step);
        using (Pen pen = new Pen(ForeColor))
        using (SolidBrush text = new SolidBrush(ForeColor))
        using (StringFormat centre = new StringFormat { Alignment = StringAlignment.Center })
        {
            if (scaleBaseLineVisible)
            {
                g.DrawLine(pen, track.Left, baseY, track.Right, baseY);
            }
            foreach (double tick in ticks)
            {
                float x = XOf(tick);
                g.DrawLine(pen, x, baseY, x, baseY + 5);
                g.DrawString(Label(tick), Font, text, x, baseY + 6, centre);
            }
            foreach (double tick in Scales.Ticks(range, step / 5.0))
            {
                float x = XOf(tick);
                g.DrawLine(pen, x, baseY, x, baseY + 3);
            }
        }

        // Pointer: CoerceToRange already holds Value inside Range, Pin draws it at the end it
        // passed, Clip leaves it out while Value is outside Range.
        bool shown = !double.IsNaN(shownValue) && (outOfRangeMode != NumericOutOfRangeMode.Clip || range.Contains(shownValue));
        pointer = Rectangle.Empty;
        if (shown)
        {
            float x = XOf(held);
            pointer = new Rectangle((int)x - 6, track.Top - 6, 12, track.Height + 13);
            PointF[] shape =
            {
                new PointF(x - 6f, track.Top - 6f), new PointF(x + 6f, track.Top - 6f), new PointF(x + 6f, track.Bottom + 1f),
                new PointF(x, track.Bottom + 7f), new PointF(x - 6f, track.Bottom + 1f)
            };
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // A disabled slide shows its pointer greyed.
            using (SolidBrush brush = new SolidBrush(Enabled ? pointerColor : SystemColors.ControlDark))
            {
                g.FillPolygon(brush, shape);
                g.DrawPolygon(Pens.DimGray, shape);
            }
        }
    }

    private void DragTo(int x)
    {
        double fraction = Math.Max(0.0, Math.Min(1.0, (x - track.Left) / (double)Math.Max(1, track.Width)));
        double dragged = range.Minimum + fraction * (range.Maximum - range.Minimum);
        if (ImmediateUpdates)
        {
            Value = dragged;
        }
        else
        {
            pending = dragged;
            Invalidate();
        }
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);
        if (e.Button != MouseButtons.Left)
        {
            return;
        }
        if (interactionMode == LinearNumericPointerInteractionModes.DragPointer)
        {
            Rectangle grip = pointer;
            grip.Inflate(3, 3);
            dragging = !pointer.IsEmpty && grip.Contains(e.Location);
        }
        else
        {
            dragging = e.Y >= track.Top - 6;
            if (dragging)
            {
                DragTo(e.X);
            }
        }
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        if (dragging)
        {
            DragTo(e.X);
        }
        string tip = toolTipFormat != null ? toolTipFormat.Format(value).Trim() : value.ToString("G6");
        if (tip != toolTipText)
        {
            toolTipText = tip;
            toolTip.SetToolTip(this, tip);
        }
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        if (dragging && !ImmediateUpdates && !double.IsNaN(pending))
        {
            dragging = false;
            Value = pending;
        }
        dragging = false;
        pending = double.NaN;
        Invalidate();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            toolTip.Dispose();
        }
        base.Dispose(disposing);
    }
}
