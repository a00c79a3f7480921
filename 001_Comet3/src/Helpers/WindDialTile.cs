using System.Drawing.Drawing2D;
using System.Globalization;
using Comet3.Properties;
using Comet3.UI;

namespace Comet3.Helpers;

/// <summary>
/// The Real Time wind tile: a compass dial whose arrow points where the latest wind comes from,
/// the latest speed in the pair's unit, and a fading trail of the last <see cref="MaxSamples"/>
/// directions. Dragged like <see cref="RealTimeTile"/>, with itself as the payload.
/// </summary>
internal sealed class WindDialTile : Control
{
    private readonly WindChannelPair _pair;
    private readonly List<(double Speed, double Direction)> _samples = new();
    private int _maxSamples = 60;
    private Point _mouseDownAt;
    private bool _mouseDown;

    public WindDialTile(WindChannelPair pair)
    {
        _pair = pair;
        SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                 ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        Size = new Size(260, 300);
        Margin = new Padding(6);
        BackColor = Theme.CardBg;
        Cursor = Cursors.SizeAll;
    }

    /// <summary>How many recent samples the trail keeps; lowering it drops the oldest at once.</summary>
    public int MaxSamples
    {
        get => _maxSamples;
        set
        {
            _maxSamples = Math.Max(1, value);
            if (Trim()) Invalidate();
        }
    }

    public void AddSample(double speed, double directionDegrees)
    {
        _samples.Add((speed, directionDegrees));
        Trim();
        Invalidate();
    }

    public void ClearData()
    {
        _samples.Clear();
        Invalidate();
    }

    private bool Trim()
    {
        if (_samples.Count <= _maxSamples) return false;
        _samples.RemoveRange(0, _samples.Count - _maxSamples);
        return true;
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);
        _mouseDown = e.Button == MouseButtons.Left;
        _mouseDownAt = e.Location;
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        _mouseDown = false;
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        var drag = SystemInformation.DragSize;
        if (_mouseDown && (Math.Abs(e.X - _mouseDownAt.X) > drag.Width / 2 || Math.Abs(e.Y - _mouseDownAt.Y) > drag.Height / 2))
        {
            _mouseDown = false;
            DoDragDrop(this, DragDropEffects.Move);
        }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        var g = e.Graphics;
        g.SmoothingMode = SmoothingMode.AntiAlias;
        using var inkBrush = new SolidBrush(Theme.Ink);
        using var mutedBrush = new SolidBrush(Theme.MutedGray);
        using var centred = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };

        g.DrawString(Resources.RealTime_Wind, Theme.Book(10f, FontStyle.Bold), inkBrush, 10, 8);
        g.DrawString(_pair.SpeedHeader + " / " + _pair.DirectionHeader, Theme.Light(8f), mutedBrush, 10, 26);

        // Latest speed in the pair's unit and the bearing it comes from.
        string latest = _samples.Count == 0 ? "--" : string.Format(CultureInfo.CurrentCulture, "{0:0.0} {1}   {2:0}°",
            _samples[_samples.Count - 1].Speed, _pair.SpeedUnitText, _samples[_samples.Count - 1].Direction);
        using (var valueBrush = new SolidBrush(Theme.Navy))
            g.DrawString(latest, Theme.Book(16f), valueBrush, 10, 44);

        float radius = Math.Min(Width - 40, Height - 120) / 2f;
        if (radius < 10) return;
        var c = new PointF(Width / 2f, 90 + (Height - 90) / 2f);

        using (var ring = new Pen(Theme.FieldBorder, 2f))
            g.DrawEllipse(ring, c.X - radius, c.Y - radius, 2 * radius, 2 * radius);
        string[] cardinal = { "N", "E", "S", "W" };
        for (int i = 0; i < 4; i++)
        {
            PointF p = OnDial(c, radius - 12, i * 90);
            g.DrawString(cardinal[i], Theme.Book(8f), mutedBrush, p.X, p.Y, centred);
        }

        // Older directions fade towards the background; the newest is the arrow itself.
        for (int i = 0; i < _samples.Count - 1; i++)
        {
            int alpha = 40 + 160 * (i + 1) / _samples.Count;
            using var dot = new SolidBrush(Color.FromArgb(alpha, Theme.TabIdle));
            PointF p = OnDial(c, radius - 28, _samples[i].Direction);
            g.FillEllipse(dot, p.X - 3, p.Y - 3, 6, 6);
        }
        if (_samples.Count == 0) return;

        // The arrow points along the direction the wind comes from, tip at the dial edge.
        double dir = _samples[_samples.Count - 1].Direction;
        using var arrow = new Pen(Theme.Coral, 4f) { CustomStartCap = new AdjustableArrowCap(4, 4) };
        g.DrawLine(arrow, OnDial(c, radius - 20, dir), OnDial(c, radius * 0.45f, dir + 180));
    }

    // A point on the dial at the given compass bearing (0 = north, clockwise).
    private static PointF OnDial(PointF centre, float r, double bearing)
    {
        double a = (bearing - 90) * Math.PI / 180;
        return new PointF(centre.X + r * (float)Math.Cos(a), centre.Y + r * (float)Math.Sin(a));
    }
}
