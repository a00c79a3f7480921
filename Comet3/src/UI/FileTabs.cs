using System.Drawing.Drawing2D;

namespace Comet3.UI;

/// <summary>
/// Replaces a TabControl's header strip with custom flat tab buttons. The buttons sit in a row
/// on a track, so many tabs keep their natural width instead of shrinking: when they no longer
/// fit, the tab strip scrolls horizontally (mouse wheel or the chevron buttons at its ends).
/// The real TabControl stays behind driving page switching, so every call site keeps its
/// contract.
/// </summary>
internal sealed class FileTabs
{
    private const int StripHeight = 34;
    private const int SpacerHeight = 10;
    private const int AccentHeight = 3;
    private const int LabelPadding = 14;
    private const int TabGap = 2;
    private const int ArrowWidth = 22;

    /// <summary>
    /// Pixels of strip advance per notch of a downward wheel turn while the tabs overflow;
    /// upward wheel turns step back by 60.
    /// </summary>
    private const int WheelStep = 60;

    /// <summary>
    /// Fixed height a caller-built host must reserve for the strip: the strip itself and the
    /// spacer row beneath it.
    /// </summary>
    public const int TotalHeight = StripHeight + SpacerHeight;

    private readonly TabControl _tabs;
    private readonly Panel _strip;
    private readonly Panel _baseline;
    private readonly Panel _viewport;
    private readonly Panel _track;
    private readonly Button _scrollLeft;
    private readonly Button _scrollRight;
    private readonly Color _background;
    private readonly Color _hover;
    private readonly List<Button> _buttons = [];
    private int _offset;

    private FileTabs(TabControl tabs, Control host, Color background)
    {
        _tabs = tabs;
        _background = background;
        _hover = background == Color.White ? Theme.CardBg : Color.White;

        // Fixed height rather than AutoSize, so the strip keeps one stable height across relayouts.
        _strip = new Panel { Dock = DockStyle.Top, Height = StripHeight, BackColor = background, Margin = new Padding(0) };

        // The track is the moving part: it holds the tab buttons back to back and slides left
        // to scroll the strip. It always starts where the viewport starts, so when everything
        // fits its button bounds equal the untracked layout exactly.
        _track = new Panel { Location = new Point(0, 0), Margin = new Padding(0), BackColor = background };
        _viewport = new Panel { Dock = DockStyle.Fill, BackColor = background, Margin = new Padding(0) };
        _viewport.Controls.Add(_track);
        _viewport.Resize += (_, _) => UpdateOverflow();
        _strip.Resize += (_, _) => UpdateOverflow();

        _scrollLeft = CreateScrollButton(pointsLeft: true);
        _scrollRight = CreateScrollButton(pointsLeft: false);

        _baseline = new Panel { Dock = DockStyle.Bottom, Height = 1, BackColor = Theme.Hairline };
        _strip.Controls.Add(_viewport);
        _strip.Controls.Add(_scrollLeft);
        _strip.Controls.Add(_scrollRight);
        _strip.Controls.Add(_baseline);
        host.Controls.Add(new Panel { Dock = DockStyle.Top, Height = SpacerHeight, BackColor = background, Margin = new Padding(0) });
        host.Controls.Add(_strip);

        _tabs.ControlAdded += (_, _) => Rebuild();
        _tabs.ControlRemoved += (_, _) => BeginRebuild();
        _tabs.SelectedIndexChanged += (_, _) => UpdateActive();
        HoverWheel.Attach(_strip, TryHandleWheel);
        Rebuild();
    }

    public static FileTabs Attach(TabControl tabs, Control host, Color? background = null)
        => new(tabs, host, background ?? Color.White);

    /// <summary>Total strip width if every tab fit with nothing scrolled.</summary>
    public int RequiredWidth => _buttons.Sum(b => b.Width);

    /// <summary>How far the strip may seek: how much wider than the viewport the tabs are.</summary>
    private int MaxOffset => Math.Max(0, _track.Width - _viewport.ClientSize.Width);

    /// <summary>
    /// Removal fires while the page is still in the collection, so the rebuild waits for the
    /// message loop to run after the removal completes.
    /// </summary>
    private void BeginRebuild()
    {
        if (_strip.IsHandleCreated)
        {
            _strip.BeginInvoke(Rebuild);
            return;
        }
        // No handle yet: wait for it, subscribing at most once.
        _strip.HandleCreated -= RebuildOnHandleCreated;
        _strip.HandleCreated += RebuildOnHandleCreated;
    }

    private void RebuildOnHandleCreated(object? sender, EventArgs e)
    {
        _strip.HandleCreated -= RebuildOnHandleCreated;
        _strip.BeginInvoke(Rebuild);
    }

    private void Rebuild()
    {
        foreach (Button b in _buttons)
        {
            _track.Controls.Remove(b);
            b.Dispose();
        }
        _buttons.Clear();

        // Dock=Left places the last-added button leftmost, so adding from the back keeps the
        // designer's order. The track is sized once, after the loop.
        for (int i = _tabs.TabPages.Count - 1; i >= 0; i--)
        {
            TabPage page = _tabs.TabPages[i];
            Button button = new()
            {
                Text = page.Text,
                Dock = DockStyle.Left,
                FlatStyle = FlatStyle.Flat,
                Font = PageStyle.BodyFont,
                BackColor = _background,
                Cursor = Cursors.Hand,
                Margin = new Padding(0),
                Padding = new Padding(LabelPadding, 0, LabelPadding, 0),
                Tag = page
            };
            button.FlatAppearance.BorderSize = 0;
            button.FlatAppearance.MouseOverBackColor = _hover;

            // Measure the natural width through AutoSize, then fix it so the button no longer
            // resizes itself.
            button.AutoSize = true;
            button.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // Four extra pixels on top of the measured width, so the label is not clipped at the
            // padding edge.
            int width = button.PreferredSize.Width + 4;
            button.AutoSize = false;
            button.Width = width;

            button.Paint += PaintAccent;
            button.Click += (s, _) =>
            {
                if (s is Button b && b.Tag is TabPage p) _tabs.SelectedTab = p;
            };
            _track.Controls.Add(button);
            _buttons.Add(button);
        }

        // The track width is the sum of button widths; with no tabs it is zero and MaxOffset
        // clamps to zero.
        _track.Width = _buttons.Sum(b => b.Width);
        // A rebuild always returns to the start of the strip; UpdateActive below may then scroll
        // to reveal the selected tab.
        _offset = 0;
        _strip.Visible = _buttons.Count > 0;
        UpdateOverflow();
        UpdateActive();
    }

    /// <summary>
    /// Decides whether the tabs overflow the strip: scroll buttons toggle, the track's height
    /// follows the viewport, and the offset re-clamps — a resize can shrink the scrollable
    /// range out from under it.
    /// </summary>
    private void UpdateOverflow()
    {
        // Compared against the whole strip rather than the viewport, because the viewport narrows
        // by two ArrowWidths once the chevrons show.
        bool overflow = _buttons.Count > 0 && _track.Width > _strip.ClientSize.Width;
        _scrollLeft.Visible = overflow;
        _scrollRight.Visible = overflow;
        _track.Height = _viewport.ClientSize.Height;

        // Showing the chevrons changes the viewport's width: relayout first, so the offset
        // clamps against the narrowed space.
        if (overflow && _scrollRight.Bounds.Right != _strip.ClientSize.Width)
            _strip.PerformLayout();
        ApplyOffset(_offset);
    }

    private void ApplyOffset(int offset)
    {
        // Clamped into 0..MaxOffset, so wheel or resize overshoot never exposes blank space past
        // either end. Example: track 900, viewport 600, request 400 gives 300.
        _offset = Math.Max(0, Math.Min(offset, MaxOffset));
        _track.Left = -_offset;
        // Chevrons draw dimmed at the ends of the range, so both repaint whenever the offset
        // moves.
        _scrollLeft.Invalidate();
        _scrollRight.Invalidate();
    }

    /// <summary>Advances by exactly one tab: right finds the first tail tab, left the last head tab.</summary>
    private void ScrollByTab(int direction)
    {
        int viewWidth = _viewport.ClientSize.Width;
        Button? target = direction > 0
            ? _buttons.OrderBy(b => b.Left).FirstOrDefault(b => b.Right > _offset + viewWidth)
            : _buttons.OrderBy(b => b.Left).LastOrDefault(b => b.Left < _offset);
        if (target is not null) EnsureVisible(target);
    }

    private void EnsureVisible(Button button)
    {
        int viewWidth = _viewport.ClientSize.Width;
        // Before layout the viewport can be zero wide; scrolling against that would push the
        // offset to the tab's right edge.
        if (viewWidth <= 0) return;
        // Left edge hidden: align it to the viewport start. Right edge hidden: align it to the
        // viewport end. A tab wider than the viewport shows its left part only when scrolled left
        // to it.
        if (button.Left < _offset) ApplyOffset(button.Left);
        else if (button.Right > _offset + viewWidth) ApplyOffset(button.Right - viewWidth);
    }

    private void UpdateActive()
    {
        foreach (Button b in _buttons)
        {
            bool selected = b.Tag == _tabs.SelectedTab;
            b.ForeColor = selected ? Theme.Navy : Theme.MutedGray;
            b.Invalidate();
            if (selected) EnsureVisible(b); // a selection past the edge must reveal the tab, not just activate it
        }
    }

    /// <summary>The coral bar under the selected tab.</summary>
    private void PaintAccent(object? sender, PaintEventArgs e)
    {
        if (sender is not Button button) return;
        // Every button paints through this handler; only the selected one draws the bar.
        if (button.Tag != _tabs.SelectedTab) return;
        using SolidBrush coral = new(Theme.Coral);
        // The bar takes the bottom AccentHeight pixels, e.g. rows 31 to 33 of a 34-pixel button.
        e.Graphics.FillRectangle(coral, 0, button.Height - AccentHeight, button.Width, AccentHeight);
    }

    /// <summary>The overflow chevron: left-pointing or right-pointing angle, anchored to its end of the strip.</summary>
    private Button CreateScrollButton(bool pointsLeft)
    {
        Button button = new()
        {
            Dock = pointsLeft ? DockStyle.Left : DockStyle.Right,
            Width = ArrowWidth,
            FlatStyle = FlatStyle.Flat,
            BackColor = _background,
            Cursor = Cursors.Hand,
            Margin = new Padding(0),
            TabStop = false,
            Visible = false,
            FlatAppearance = { BorderSize = 0, MouseOverBackColor = _hover }
        };
        button.Paint += (s, e) => PaintChevron((Button)s!, e, pointsLeft);
        button.Click += (_, _) => ScrollByTab(pointsLeft ? -1 : 1);
        return button;
    }

    private void PaintChevron(Button button, PaintEventArgs e, bool pointsLeft)
    {
        // A chevron is drawn in the active colour only while there is room to move its way: left
        // when offset > 0, right when offset < MaxOffset.
        bool active = pointsLeft ? _offset > 0 : _offset < MaxOffset;
        using Pen pen = new(active ? Theme.Navy : Theme.FieldBorder, 1.6f)
        {
            StartCap = LineCap.Round,
            EndCap = LineCap.Round,
            LineJoin = LineJoin.Round
        };
        float cx = button.Width / 2f, cy = button.Height / 2f;
        // dir mirrors the shape: the tip sits 2px past centre toward the pointing side, and the
        // arms reach 4px back and 4px up and down.
        float dir = pointsLeft ? -1 : 1;
        e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
        e.Graphics.DrawLines(pen,
        [
            new PointF(cx + 2 * dir - 4 * dir, cy - 4),
            new PointF(cx + 2 * dir, cy),
            new PointF(cx + 2 * dir - 4 * dir, cy + 4)
        ]);
    }

    /// <summary>
    /// One wheel notch moves the strip by 60px while the tab strip actually overflows.
    /// Returns false when it does not — the wheel then reaches its usual target unchanged
    /// (see <see cref="HoverWheel"/>).
    /// </summary>
    private bool TryHandleWheel(int delta)
    {
        // The left chevron's visibility doubles as the overflow flag set in UpdateOverflow.
        if (!_scrollLeft.Visible) return false;
        // A positive delta is a wheel turned up and moves toward the first tab; any size of delta
        // steps exactly WheelStep.
        ApplyOffset(_offset + (delta > 0 ? -WheelStep : WheelStep));
        return true;
    }
}
