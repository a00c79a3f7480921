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
internal sealed class WindDialTile : SampleTile<(double Speed, double Direction)>
{
    private readonly WindChannelPair _pair;
    private readonly List<(double Speed, double Direction)> _samples = new();

    public WindDialTile(WindChannelPair pair) : base(300)
    {
        _pair = pair;
    }

    protected override List<(double Speed, double Direction)> Samples => _samples;

    public void AddSample(double speed, double directionDegrees) => Append((speed, directionDegrees));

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
