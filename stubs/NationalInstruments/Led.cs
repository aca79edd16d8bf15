// Stand-in for the NationalInstruments Measurement Studio controls, written from this program's calls.
// Led: a round lamp lit in OnColor while Value is true and in OffColor while it is false.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NationalInstruments.UI.WindowsForms;

public class Led : Control, ISupportInitialize
{
    private bool value;
    private LedStyle ledStyle = LedStyle.Round3D;
    private Color onColor = Color.Lime;
    private Color offColor = Color.DarkGreen;
    private Color captionBackColor = SystemColors.Control;

    public Led()
    {
        SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
            | ControlStyles.ResizeRedraw, true);
    }

    public bool Value { get => value; set { this.value = value; Invalidate(); } }
    public LedStyle LedStyle { get => ledStyle; set { ledStyle = value; Invalidate(); } }
    public Color OnColor { get => onColor; set { onColor = value; Invalidate(); } }
    public Color OffColor { get => offColor; set { offColor = value; Invalidate(); } }
    /// <summary>Stored only: the program gives its LEDs no caption.</summary>
    public Color CaptionBackColor { get => captionBackColor; set { captionBackColor = value; } }

    public void BeginInit()
    {
    }

    public void EndInit()
    {
        Invalidate();
    }

    /// <summary>Round3D: a disc lit from the upper left, in a dark ring.</summary>
    protected override void OnPaint(PaintEventArgs e)
    {
        Graphics g = e.Graphics;
        g.Clear(BackColor);
        g.SmoothingMode = SmoothingMode.AntiAlias;
        float size = Math.Min(Width, Height) - 4f;
        if (size < 4f)
        {
            return;
        }
        RectangleF lamp = new RectangleF((Width - size) / 2f, (Height - size) / 2f, size, size);
        Color color = value ? onColor : offColor;
        using (GraphicsPath path = new GraphicsPath())
        {
            path.AddEllipse(lamp);
            using (PathGradientBrush brush = new PathGradientBrush(path))
            {
                brush.CenterPoint = new PointF(lamp.Left + size * 0.35f, lamp.Top + size * 0.35f);
                brush.CenterColor = ControlPaint.LightLight(color);
                brush.SurroundColors = new[] { ControlPaint.Dark(color, 0.1f) };
                g.FillPath(brush, path);
            }
        }
        using (Pen ring = new Pen(Color.DimGray, Math.Max(1f, size / 14f)))
        {
            g.DrawEllipse(ring, lamp);
        }
    }
}
