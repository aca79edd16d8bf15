// Stand-in for the NationalInstruments Measurement Studio controls, written from this program's calls.
// Shared value types of the scales: Range, formats, range fills, divisions and the mode enumerations.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace NationalInstruments.UI;

public enum FormatStringMode { Numeric }
public enum NumericOutOfRangeMode { CoerceToRange, Pin, Clip }
public enum NumericScalePosition { Bottom, BottomOrRight }
public enum LinearNumericPointerInteractionModes { DragPointer, ScaleAndSlide }
public enum FillStyle { HorizontalGradient }
public enum GaugeStyle { FlatWithThickNeedle }
public enum LedStyle { Round3D }
public enum CursorSnapMode { ToPlot, NearestPoint }
public enum CursorCrosshairMode { None, FullLength }
public enum PointStyle { EmptyCircle }

/// <summary>A closed interval of scale values.</summary>
public class Range
{
    public Range(double minimum, double maximum)
    {
        Minimum = minimum;
        Maximum = maximum;
    }

    public double Minimum { get; }
    public double Maximum { get; }

    internal double Clamp(double value)
    {
        return value < Minimum ? Minimum : (value > Maximum ? Maximum : value);
    }

    internal bool Contains(double value)
    {
        return value >= Minimum && value <= Maximum;
    }

    /// <summary>Position of value in the range: 0 at Minimum, 1 at Maximum.</summary>
    internal double Fraction(double value)
    {
        return Maximum == Minimum ? 0.0 : (value - Minimum) / (Maximum - Minimum);
    }
}

/// <summary>A number format. "F3" is a .NET format; "10:F2" pads the F2 text to 10 characters.</summary>
public class FormatString
{
    private readonly string format;
    private readonly int width;

    public FormatString(FormatStringMode mode, string format)
    {
        int colon = format.IndexOf(':');
        if (colon > 0 && int.TryParse(format.Substring(0, colon), out width))
        {
            this.format = format.Substring(colon + 1);
        }
        else
        {
            width = 0;
            this.format = format;
        }
    }

    internal string Format(double value)
    {
        return value.ToString(format, CultureInfo.CurrentCulture).PadLeft(width);
    }
}

/// <summary>The number format of a scale's labels.</summary>
public class NumericFormatMode
{
    private readonly string format;

    private NumericFormatMode(string format)
    {
        this.format = format;
    }

    public static NumericFormatMode CreateGenericMode(string format)
    {
        return new NumericFormatMode(format);
    }

    internal string Format(double value)
    {
        return value.ToString(format, CultureInfo.CurrentCulture);
    }
}

/// <summary>How a range fill is coloured: one colour, or a blend from a start to an end colour.</summary>
public class ScaleRangeFillStyle
{
    private readonly Color start;
    private readonly Color end;
    private readonly double midpoint;

    private ScaleRangeFillStyle(Color start, Color end, double midpoint)
    {
        this.start = start;
        this.end = end;
        this.midpoint = midpoint > 0.0 && midpoint < 1.0 ? midpoint : 0.5;
    }

    public static ScaleRangeFillStyle CreateSolidStyle(Color color)
    {
        return new ScaleRangeFillStyle(color, color, 0.5);
    }

    /// <summary>Blend from start to end; midpoint (0..1) is where the colours are mixed half and half.</summary>
    public static ScaleRangeFillStyle CreateGradientStyle(Color start, Color end, double midpoint)
    {
        return new ScaleRangeFillStyle(start, end, midpoint);
    }

    /// <summary>Colour at position t (0 = start of the fill, 1 = end).</summary>
    internal Color ColorAt(double t)
    {
        double k = t <= midpoint ? 0.5 * t / midpoint : 0.5 + 0.5 * (t - midpoint) / (1.0 - midpoint);
        return Scales.Mix(start, end, k);
    }
}

/// <summary>A coloured band along part of a gauge's scale.</summary>
public class ScaleRangeFill
{
    internal Control Owner;
    private Range range = new Range(0.0, 10.0);
    private ScaleRangeFillStyle style = ScaleRangeFillStyle.CreateSolidStyle(Color.LightGray);

    public Range Range { get => range; set { range = value; Owner?.Invalidate(); } }

    public ScaleRangeFillStyle Style { get => style; set { style = value; Owner?.Invalidate(); } }
}

public class ScaleRangeFillCollection
{
    private readonly Control owner;
    internal readonly List<ScaleRangeFill> Items = new List<ScaleRangeFill>();

    internal ScaleRangeFillCollection(Control owner)
    {
        this.owner = owner;
    }

    public void AddRange(ScaleRangeFill[] fills)
    {
        foreach (ScaleRangeFill fill in fills)
        {
            fill.Owner = owner;
            Items.Add(fill);
        }
        owner.Invalidate();
    }
}

/// <summary>Major divisions of a gauge scale; Interval 0 lets the gauge choose.</summary>
public class ScaleMajorDivisions
{
    private readonly Control owner;
    private double interval;

    internal ScaleMajorDivisions(Control owner)
    {
        this.owner = owner;
    }

    public double Interval { get => interval; set { interval = value; owner.Invalidate(); } }
}

/// <summary>Drawing helpers shared by the controls.</summary>
internal static class Scales
{
    internal static Color Mix(Color a, Color b, double k)
    {
        k = Math.Max(0.0, Math.Min(1.0, k));
        return Color.FromArgb(
            (int)Math.Round(a.A + (b.A - a.A) * k), (int)Math.Round(a.R + (b.R - a.R) * k),
            (int)Math.Round(a.G + (b.G - a.G) * k), (int)Math.Round(a.B + (b.B - a.B) * k));
    }

    /// <summary>A 1, 2 or 5 times a power of ten that splits span into about count steps.</summary>
    internal static double NiceStep(double span, double count)
    {
        if (!(span > 0.0) || double.IsInfinity(span) || count < 1.0)
        {
            return 1.0;
        }
        double raw = span / count;
        double power = Math.Pow(10.0, Math.Floor(Math.Log10(raw)));
        double unit = raw / power;
        return (unit <= 1.0 ? 1.0 : unit <= 2.0 ? 2.0 : unit <= 5.0 ? 5.0 : 10.0) * power;
    }

    /// <summary>The multiples of step inside range, rounded to the step so labels show no noise.</summary>
    internal static List<double> Ticks(Range range, double step)
    {
        List<double> ticks = new List<double>();
        if (!(step > 0.0) || !(range.Maximum >= range.Minimum) || (range.Maximum - range.Minimum) / step > 1000.0)
        {
            return ticks;
        }
        int digits = Math.Max(0, Math.Min(15, 1 - (int)Math.Floor(Math.Log10(step))));
        for (double n = Math.Ceiling(range.Minimum / step - 1e-9); n * step <= range.Maximum + step * 1e-9; n++)
        {
            ticks.Add(Math.Round(n * step, digits));
        }
        return ticks;
    }

    /// <summary>The caption band across the top of a control.</summary>
    internal static void DrawCaption(Graphics g, string text, Font font, Color back, Color fore, Rectangle band)
    {
        using (SolidBrush backBrush = new SolidBrush(back))
        using (SolidBrush foreBrush = new SolidBrush(fore))
        using (StringFormat middle = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
        {
            g.FillRectangle(backBrush, band);
            g.DrawString(text, font, foreBrush, band, middle);
        }
    }

    /// <summary>Keeps a pixel coordinate where GDI+ can draw it.</summary>
    internal static float Px(double value)
    {
        return double.IsNaN(value) ? 0f : (float)Math.Max(-100000.0, Math.Min(100000.0, value));
    }
}
