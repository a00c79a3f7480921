using Comet3.UI;

namespace Comet3.Helpers;

/// <summary>
/// A Real Time tile that draws the last <see cref="MaxSamples"/> samples it was given. Dragging
/// the tile starts a move with the tile itself as the payload, which the tile panel's drop
/// handlers read back to reorder the tiles.
/// </summary>
internal abstract class SampleTile<TSample> : Control
{
    private int _maxSamples = 60;
    private Point _mouseDownAt;
    private bool _mouseDown;

    protected SampleTile(int height)
    {
        SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                 ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        Size = new Size(260, height);
        Margin = new Padding(6);
        BackColor = Theme.CardBg;
        Cursor = Cursors.SizeAll;
    }

    /// <summary>The kept samples, oldest first.</summary>
    protected abstract List<TSample> Samples { get; }

    /// <summary>How many recent samples the tile keeps; lowering it drops the oldest at once.</summary>
    public int MaxSamples
    {
        get => _maxSamples;
        set
        {
            _maxSamples = Math.Max(1, value);
            if (Trim()) Invalidate();
        }
    }

    public void ClearData()
    {
        Samples.Clear();
        Invalidate();
    }

    protected void Append(TSample sample)
    {
        Samples.Add(sample);
        Trim();
        Invalidate();
    }

    private bool Trim()
    {
        if (Samples.Count <= _maxSamples) return false;
        Samples.RemoveRange(0, Samples.Count - _maxSamples);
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
}
