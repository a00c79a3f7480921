using System.Drawing.Drawing2D;
using System.Globalization;
using Comet3.Properties;
using Comet3.UI;

namespace Comet3.Helpers;

/// <summary>
/// One Real Time channel: its code and unit, the latest value and a line of the last
/// <see cref="MaxSamples"/> values. Dragging the tile starts a move with the tile itself as the
/// payload, which the tile panel's drop handlers read back to reorder the tiles.
/// </summary>
internal sealed class RealTimeTile : Control
{
    private readonly List<double> _values = new();
    private int _maxSamples = 60;
    private string _code = "";
    private string _unit = "";
    private Point _mouseDownAt;
    private bool _mouseDown;

    public RealTimeTile()
    {
        SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                 ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        Size = new Size(260, 150);
        Margin = new Padding(6);
        BackColor = Theme.CardBg;
        Cursor = Cursors.SizeAll;
    }

    /// <summary>How many recent values the line keeps; lowering it drops the oldest at once.</summary>
    public int MaxSamples
    {
        get => _maxSamples;
        set
        {
            _maxSamples = Math.Max(1, value);
            if (Trim()) Invalidate();
        }
    }

    public void SetChannelInfo(string code, string unit)
    {
        _code = code ?? "";
        _unit = unit ?? "";
        Invalidate();
    }

    public void AddValue(double value)
    {
        _values.Add(value);
        Trim();
        Invalidate();
    }

    public void ClearData()
    {
        _values.Clear();
        Invalidate();
    }

    private bool Trim()
    {
        if (_values.Count <= _maxSamples) return false;
        _values.RemoveRange(0, _values.Count - _maxSamples);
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
        // The drag starts once the pointer leaves the system drag rectangle, so a click stays a click.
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
        if (_values.Count < 2 || area.Width < 2 || area.Height < 2) return;

        double min = _values.Min(), max = _values.Max();
        double span = max - min == 0 ? 1 : max - min;
        var points = new PointF[_values.Count];
        for (int i = 0; i < _values.Count; i++)
        {
            float x = area.Left + area.Width * i / Math.Max(1, _maxSamples - 1);
            float y = area.Bottom - (float)((_values[i] - min) / span) * area.Height;
            points[i] = new PointF(x, y);
        }
        using var line = new Pen(Theme.Coral, 2f);
        g.DrawLines(line, points);
        g.DrawString(max.ToString("G4", CultureInfo.CurrentCulture), Theme.Light(7f), mutedBrush, area.Left, area.Top - 12);
        g.DrawString(min.ToString("G4", CultureInfo.CurrentCulture), Theme.Light(7f), mutedBrush, area.Left, area.Bottom - 12);
    }
}
