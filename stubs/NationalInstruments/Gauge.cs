// Stand-in for the NationalInstruments Measurement Studio controls, written from this program's calls.
// Gauge: a round dial with a 270 degree scale over Range, its range fills, a needle at Value and a caption.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NationalInstruments.UI.WindowsForms;

public class Gauge : Control, ISupportInitialize
{
    private const float StartAngle = 135f;
    private const float SweepAngle = 270f;
    private double value;
    private Range range = new Range(0.0, 10.0);
    private NumericOutOfRangeMode outOfRangeMode = NumericOutOfRangeMode.CoerceToRange;
    private string caption = "";
    private Color captionBackColor = SystemColors.Control;
    private Color captionForeColor = SystemColors.ControlText;
    private Color dialColor = Color.WhiteSmoke;
    private Color pointerColor = Color.Black;
    private Color scaleBaseLineColor = Color.Gray;
    private GaugeStyle gaugeStyle = GaugeStyle.FlatWithThickNeedle;
    private bool scaleBaseLineVisible = true;
    private bool spindleVisible = true;

    public Gauge()
    {
        SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
            | ControlStyles.ResizeRedraw, true);
        MajorDivisions = new ScaleMajorDivisions(this);
        RangeFills = new ScaleRangeFillCollection(this);
    }

    /// <summary>The value shown. CoerceToRange stores it held inside Range; Pin and Clip store it as given.</summary>
    public double Value { get => value; set { this.value = outOfRangeMode == NumericOutOfRangeMode.CoerceToRange ? range.Clamp(value) : value; Invalidate(); } }

    public Range Range { get => range; set { range = value; Invalidate(); } }
    public NumericOutOfRangeMode OutOfRangeMode { get => outOfRangeMode; set { outOfRangeMode = value; Invalidate(); } }
    public string Caption { get => caption; set { caption = value ?? ""; Invalidate(); } }
    public Color CaptionBackColor { get => captionBackColor; set { captionBackColor = value; Invalidate(); } }
    public Color CaptionForeColor { get => captionForeColor; set { captionForeColor = value; Invalidate(); } }
    public Color DialColor { get => dialColor; set { dialColor = value; Invalidate(); } }
    public Color PointerColor { get => pointerColor; set { pointerColor = value; Invalidate(); } }
    public Color ScaleBaseLineColor { get => scaleBaseLineColor; set { scaleBaseLineColor = value; Invalidate(); } }
    /// <summary>
    /// OnPaint never reads the stored style, so every gauge in this stub draws the same flat dial
    /// and thick needle. The library's gauge changes how its dial and needle are drawn with the
    /// chosen style.
    /// </summary>
    public GaugeStyle GaugeStyle { get => gaugeStyle; set { gaugeStyle = value; Invalidate(); } }
    public bool ScaleBaseLineVisible { get => scaleBaseLineVisible; set { scaleBaseLineVisible = value; Invalidate(); } }
    public bool SpindleVisible { get => spindleVisible; set { spindleVisible = value; Invalidate(); } }
    public ScaleMajorDivisions MajorDivisions { get; }
    public ScaleRangeFillCollection RangeFills { get; }

    public void BeginInit()
    {
    }

    public void EndInit()
    {
        Invalidate();
    }

    private float AngleOf(double scaleValue)
    {
        return StartAngle + SweepAngle * (float)range.Fraction(scaleValue);
    }

    private static PointF OnCircle(PointF centre, float radius, float degrees)
    {
        double a = degrees * Math.PI / 180.0;
        return new PointF(Scales.Px(centre.X + radius * Math.Cos(a)), Scales.Px(centre.Y + radius * Math.Sin(a)));
    }

    private static RectangleF Circle(PointF centre, float radius)
    {
        return new RectangleF(centre.X - radius, centre.Y - radius, 2f * radius, 2f * radius);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        Graphics g = e.Graphics;
        g.Clear(BackColor);
        g.SmoothingMode = SmoothingMode.AntiAlias;

        int captionHeight = 0;
        if (caption.Length > 0)
        {
            captionHeight = Font.Height + 6;
            Scales.DrawCaption(g, caption, Font, captionBackColor, captionForeColor, new Rectangle(0, 0, Width, captionHeight));
        }

        float size = Math.Min(Width, Height - captionHeight) - 8f;
        if (size < 20f)
        {
            return;
        }
        float radius = size / 2f;
        PointF centre = new PointF(Width / 2f, captionHeight + 4f + radius);
        using (SolidBrush dial = new SolidBrush(dialColor))
        {
            g.FillEllipse(dial, Circle(centre, radius));
        }
        g.DrawEllipse(Pens.DarkGray, Circle(centre, radius));

        // Range fills: a band along the scale, coloured step by step along its length.
        float scaleRadius = radius * 0.80f;
        float bandWidth = radius * 0.13f;
        foreach (ScaleRangeFill fill in RangeFills.Items)
        {
            double from = range.Clamp(Math.Min(fill.Range.Minimum, fill.Range.Maximum));
            double to = range.Clamp(Math.Max(fill.Range.Minimum, fill.Range.Maximum));
            float a0 = AngleOf(from);
            float a1 = AngleOf(to);
            int steps = Math.Max(1, (int)Math.Ceiling((a1 - a0) / 2f));
            for (int i = 0; i < steps; i++)
            {
                float start = a0 + (a1 - a0) * i / steps;
                float sweep = (a1 - a0) / steps + (i < steps - 1 ? 0.6f : 0f);
                using (Pen pen = new Pen(fill.Style.ColorAt((i + 0.5) / steps), bandWidth))
                {
                    if (sweep > 0f)
                    {
                        g.DrawArc(pen, Circle(centre, scaleRadius + bandWidth / 2f), start, sweep);
                    }
                }
            }
        }
        if (scaleBaseLineVisible)
        {
            using (Pen baseLine = new Pen(scaleBaseLineColor, 2f))
            {
                g.DrawArc(baseLine, Circle(centre, scaleRadius), StartAngle, SweepAngle);
            }
        }

        // Major divisions: a tick at every interval; labels thinned so they do not overlap.
        double span = range.Maximum - range.Minimum;
        double interval = MajorDivisions.Interval > 0.0 ? MajorDivisions.Interval : Scales.NiceStep(span, 10.0);
        System.Collections.Generic.List<double> ticks = Scales.Ticks(range, interval);
        float labelRadius = radius * 0.60f;
        float labelWidth = Math.Max(g.MeasureString(range.Minimum.ToString("G6"), Font).Width, g.MeasureString(range.Maximum.ToString("G6"), Font).Width);
        double spacing = span > 0.0 ? interval / span * SweepAngle * Math.PI / 180.0 * labelRadius : 1.0;
        int every = 1;
        for (int m = 1; every * spacing < labelWidth + 4.0 && every < 100000; m++)
        {
            every = (m % 3 == 1 ? 2 : m % 3 == 2 ? 5 : 10) * (int)Math.Pow(10, (m - 1) / 3);
        }
        using (Pen tick = new Pen(ForeColor, 1.5f))
        using (SolidBrush text = new SolidBrush(ForeColor))
        using (StringFormat centreText = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
        {
            for (int i = 0; i < ticks.Count; i++)
            {
                float angle = AngleOf(ticks[i]);
                bool labelled = i % every == 0;
                g.DrawLine(tick, OnCircle(centre, scaleRadius - (labelled ? 6f : 3f), angle), OnCircle(centre, scaleRadius + bandWidth, angle));
                if (labelled)
                {
                    g.DrawString(ticks[i].ToString("G6"), Font, text, OnCircle(centre, labelRadius, angle), centreText);
                }
            }
        }

        // Needle: CoerceToRange already holds Value inside Range, Pin draws it at the end it
        // passed, Clip leaves it out while Value is outside Range.
        bool shown = !double.IsNaN(value) && (outOfRangeMode != NumericOutOfRangeMode.Clip || range.Contains(value));
        if (shown)
        {
            float angle = AngleOf(range.Clamp(value));
            float half = Math.Max(3f, radius * 0.04f);
            PointF tip = OnCircle(centre, scaleRadius + bandWidth * 0.5f, angle);
            PointF tail = OnCircle(centre, radius * 0.12f, angle + 180f);
            PointF side1 = OnCircle(centre, half, angle + 90f);
            PointF side2 = OnCircle(centre, half, angle - 90f);
            PointF[] needle = { tip, side1, tail, side2 };
            // A disabled gauge shows its needle greyed.
            Color needleColor = Enabled ? pointerColor : SystemColors.ControlDark;
            using (SolidBrush brush = new SolidBrush(needleColor))
            using (Pen edge = new Pen(ControlPaint.Dark(needleColor)))
            {
                g.FillPolygon(brush, needle);
                g.DrawPolygon(edge, needle);
            }
        }
        if (spindleVisible)
        {
            g.FillEllipse(Brushes.DimGray, Circle(centre, Math.Max(4f, radius * 0.07f)));
        }
    }
}
