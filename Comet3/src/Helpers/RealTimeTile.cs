/*
 * Draws one live Real Time channel as a tile 150 pixels high. SetChannelInfo stores the channel's
 * code and unit. AddValue hands each reading to the base class, which trims the list to MaxSamples
 * and repaints. OnPaint reads that same list to show the latest value and a line scaled between
 * the kept minimum and maximum.
 */
using System.Drawing.Drawing2D;
using System.Globalization;
using Comet3.Properties;
using Comet3.UI;

namespace Comet3.Helpers;

/// <summary>
/// One Real Time channel: its code and unit, the latest value and a line of the last
/// <see cref="MaxSamples"/> values.
/// </summary>
internal sealed class RealTimeTile : SampleTile<double>
{
    private readonly List<double> _values = new();
    private string _code = "";
    private string _unit = "";

    public RealTimeTile() : base(150)
    {
    }

    /// <summary>
    /// The base class adds, trims and clears through this property, so OnPaint reads the already
    /// trimmed list.
    /// </summary>
    protected override List<double> Samples => _values;

    public void SetChannelInfo(string code, string unit)
    {
        _code = code ?? "";
        _unit = unit ?? "";
        Invalidate();
    }

    public void AddValue(double value) => Append(value);

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        var g = e.Graphics;
        g.SmoothingMode = SmoothingMode.AntiAlias;
        using var inkBrush = new SolidBrush(Theme.Ink);
        using var mutedBrush = new SolidBrush(Theme.MutedGray);

        // Captions above the channel code (left) and its unit (right).
        g.DrawString(Resources.RealTime_Channel, Theme.Light(8f), mutedBrush, 10, 8);
        g.DrawString(_code, Theme.Book(10f, FontStyle.Bold), inkBrush, 10, 22);
        using (var right = new StringFormat { Alignment = StringAlignment.Far })
        {
            g.DrawString(Resources.RealTime_Units, Theme.Light(8f), mutedBrush, Width - 10, 8, right);
            g.DrawString(_unit, Theme.Book(10f), inkBrush, Width - 10, 22, right);
        }

        string latest = _values.Count == 0 ? "--" : _values[_values.Count - 1].ToString("G6", CultureInfo.CurrentCulture);
        using (var valueBrush = new SolidBrush(Theme.Navy)) g.DrawString(latest, Theme.Book(18f), valueBrush, 8, 42);

        // The line fills the lower part of the tile, scaled to the kept values' own range.
        var area = new RectangleF(10, 82, Width - 20, Height - 92);
        using (var axis = new Pen(Theme.Hairline)) g.DrawLine(axis, area.Left, area.Bottom, area.Right, area.Bottom);
        // DrawLines needs at least two points, so with fewer values only the axis is drawn.
        if (_values.Count < 2 || area.Width < 2 || area.Height < 2) return;

        double min = _values.Min(), max = _values.Max();
        // A flat series gets a span of 1, so every point lands on the bottom: for values 5 and 5,
        // (5 - 5) / 1 = 0.
        double span = max - min == 0 ? 1 : max - min;
        var points = new PointF[_values.Count];
        for (int i = 0; i < _values.Count; i++)
        {
            // Spacing follows MaxSamples, not the count, so a partial series fills from the left:
            // with 30 of 60 values, the last point sits at 29/59 of the width.
            float x = area.Left + area.Width * i / Math.Max(1, MaxSamples - 1);
            float y = area.Bottom - (float)((_values[i] - min) / span) * area.Height;
            points[i] = new PointF(x, y);
        }
        using var line = new Pen(Theme.Coral, 2f);
        g.DrawLines(line, points);
        g.DrawString(max.ToString("G4", CultureInfo.CurrentCulture), Theme.Light(7f), mutedBrush, area.Left, area.Top - 12);
        g.DrawString(min.ToString("G4", CultureInfo.CurrentCulture), Theme.Light(7f), mutedBrush, area.Left, area.Bottom - 12);
    }
}
