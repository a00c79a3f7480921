using System.Drawing;
using System.Windows.Forms;
using Comet3.Properties;

namespace Comet3.UI;

/// <summary>
/// One step of a guided tour. <paramref name="Target"/> gives, when the step is shown, the area to
/// highlight in the owner's client coordinates; null or an empty rectangle shows the card centred
/// with no highlight.
/// </summary>
internal sealed record TourStep(Func<Rectangle>? Target, string Title, string Body);

/// <summary>
/// A guided tour over a form: the owner's client area is dimmed except the step's target, and a
/// card beside the target shows the step's title and text with Back / Next / Skip / Finish and a
/// step counter. The dimmed area is made of four strips around the target, so the target itself
/// stays live wherever child-control regions or translucency are unsupported (Mono). The tour does
/// not block; it follows the owner's size and ends on Finish or Skip, both of which report it
/// completed.
/// </summary>
internal sealed class TourOverlay
{
    private const int CardWidth = 380;
    private const int CardPadding = 16;
    private const int ButtonHeight = 32;
    private const int TargetGap = 14;
    private const int EdgeGap = 8;
    private static readonly Color DimColor = Color.FromArgb(150, 16, 24, 36);

    private readonly Form _owner;
    private readonly IReadOnlyList<TourStep> _steps;
    private readonly Action _onCompleted;
    private readonly DimStrip[] _strips;
    private readonly Panel _card = new();
    private readonly Label _title = new();
    private readonly Label _body = new();
    private readonly Label _counter = new();
    private readonly Button _back = new();
    private readonly Button _next = new();
    private readonly Button _skip = new();
    private Bitmap? _snapshot;
    private Point _snapshotOffset;
    private Rectangle _hole;
    private int _index;

    public static void Start(Form owner, IReadOnlyList<TourStep> steps, Action onCompleted)
    {
        var overlay = new TourOverlay(owner, steps, onCompleted);
        foreach (DimStrip strip in overlay._strips)
        {
            owner.Controls.Add(strip);
            strip.BringToFront();
        }
        owner.Controls.Add(overlay._card);
        overlay._card.BringToFront();
        owner.Resize += overlay.Owner_Resize;
        overlay.ShowStep(0);
    }

    private TourOverlay(Form owner, IReadOnlyList<TourStep> steps, Action onCompleted)
    {
        _owner = owner;
        _steps = steps;
        _onCompleted = onCompleted;
        _strips = new[] { new DimStrip(this), new DimStrip(this), new DimStrip(this), new DimStrip(this) };

        _card.BackColor = Color.White;
        _card.Width = CardWidth;

        _title.AutoSize = true;
        _title.MaximumSize = new Size(CardWidth - 2 * CardPadding, 0);
        _title.Font = Theme.Book(13f);
        _title.ForeColor = Theme.Navy;
        _body.AutoSize = true;
        _body.MaximumSize = _title.MaximumSize;
        _body.Font = PageStyle.BodyFont;
        _body.ForeColor = Theme.Ink;
        _counter.AutoSize = true;
        _counter.Font = PageStyle.CaptionFont;
        _counter.ForeColor = Theme.MutedGray;

        PageStyle.StylePrimary(_next);
        PageStyle.StyleSecondary(_back);
        PageStyle.StyleDismiss(_skip);
        _back.Text = Resources.Tour_Back;
        _skip.Text = Resources.Tour_Skip;
        _back.Click += (_, _) => ShowStep(_index - 1);
        _next.Click += (_, _) =>
        {
            if (_index < _steps.Count - 1) ShowStep(_index + 1);
            else End();
        };
        _skip.Click += (_, _) => End();

        _card.Controls.AddRange(new Control[] { _title, _body, _counter, _back, _next, _skip });
    }

    private void ShowStep(int index)
    {
        _index = index;
        TourStep step = _steps[index];
        bool last = index == _steps.Count - 1;

        _title.Text = step.Title;
        _body.Text = step.Body;
        _counter.Text = string.Format(Resources.Tour_StepCounter, index + 1, _steps.Count);
        _next.Text = last ? Resources.Tour_Finish : Resources.Tour_Next;
        _back.Visible = index > 0;
        _skip.Visible = !last;

        Rectangle area = _owner.ClientRectangle;
        Rectangle target = step.Target?.Invoke() ?? Rectangle.Empty;
        _hole = target.IsEmpty ? Rectangle.Empty : Rectangle.Intersect(Rectangle.Inflate(target, 4, 4), area);

        // Strips above, below, left and right of the hole; with no hole the first covers everything.
        Rectangle hole = _hole.IsEmpty ? new Rectangle(0, area.Height, 0, 0) : _hole;
        _strips[0].Bounds = new Rectangle(0, 0, area.Width, hole.Top);
        _strips[1].Bounds = new Rectangle(0, hole.Bottom, area.Width, area.Height - hole.Bottom);
        _strips[2].Bounds = new Rectangle(0, hole.Top, hole.Left, hole.Height);
        _strips[3].Bounds = new Rectangle(hole.Right, hole.Top, area.Width - hole.Right, hole.Height);

        LayoutCard(area.Size, index > 0, !last);
        TakeSnapshot();
        foreach (DimStrip strip in _strips) strip.Invalidate();
        _card.Invalidate(true);
        _next.Focus();
    }

    private void LayoutCard(Size area, bool showBack, bool showSkip)
    {
        int inner = CardWidth - 2 * CardPadding;
        _title.Location = new Point(CardPadding, CardPadding);
        _body.Location = new Point(CardPadding, _title.Bottom + 8);
        // Mono's auto-sized label does not wrap at its maximum width; the wrapped size is set here.
        _body.AutoSize = false;
        _body.Size = TextRenderer.MeasureText(_body.Text, _body.Font, new Size(inner, 0), TextFormatFlags.WordBreak);
        int rowTop = _body.Bottom + 20;

        // Buttons right-aligned in the order Skip, Back, Next; the counter sits at the left.
        int right = CardPadding + inner;
        foreach (Button button in new[] { _next, _back, _skip })
        {
            if ((button == _back && !showBack) || (button == _skip && !showSkip)) continue;
            button.Size = new Size(Math.Max(72, TextRenderer.MeasureText(button.Text, button.Font).Width + 24), ButtonHeight);
            button.Location = new Point(right - button.Width, rowTop);
            right = button.Left - 8;
        }
        _counter.Location = new Point(CardPadding, rowTop + (ButtonHeight - _counter.Height) / 2);
        _card.Height = rowTop + ButtonHeight + CardPadding;
        _card.Location = PlaceCard(area, _card.Size);
    }

    /// <summary>Below the target, else above, right or left of it, else centred.</summary>
    private Point PlaceCard(Size area, Size card)
    {
        Point centred = new((area.Width - card.Width) / 2, (area.Height - card.Height) / 2);
        if (_hole.IsEmpty) return centred;

        int x = Math.Max(EdgeGap, Math.Min(_hole.Left, area.Width - card.Width - EdgeGap));
        int y = Math.Max(EdgeGap, Math.Min(_hole.Top, area.Height - card.Height - EdgeGap));
        var candidates = new[]
        {
            new Point(x, _hole.Bottom + TargetGap),
            new Point(x, _hole.Top - TargetGap - card.Height),
            new Point(_hole.Right + TargetGap, y),
            new Point(_hole.Left - TargetGap - card.Width, y),
        };
        foreach (Point candidate in candidates)
        {
            var bounds = new Rectangle(candidate, card);
            if (bounds.Left >= 0 && bounds.Top >= 0 && bounds.Right <= area.Width && bounds.Bottom <= area.Height
                && !bounds.IntersectsWith(_hole))
                return candidate;
        }
        return centred;
    }

    /// <summary>
    /// Pictures the owner without the tour, so the dimmed strips show the window beneath them.
    /// </summary>
    private void TakeSnapshot()
    {
        _snapshot?.Dispose();
        _snapshot = null;
        if (_owner.Width <= 0 || _owner.Height <= 0) return;

        SetTourVisible(false);
        try
        {
            _snapshot = new Bitmap(_owner.Width, _owner.Height);
            _owner.DrawToBitmap(_snapshot, new Rectangle(Point.Empty, _owner.Size));
            // The picture holds the whole window; the client area starts past any frame.
            Point client = _owner.PointToScreen(Point.Empty);
            _snapshotOffset = new Point(client.X - _owner.Left, client.Y - _owner.Top);
            // Mono's DrawToBitmap paints the control alone, without its children; they are added here.
            if (Type.GetType("Mono.Runtime") != null)
            {
                using Graphics g = Graphics.FromImage(_snapshot);
                DrawChildren(_owner, g, _snapshotOffset);
            }
        }
        finally
        {
            SetTourVisible(true);
        }
    }

    /// <summary>Draws the visible children of a control, back to front, each at its place.</summary>
    private static void DrawChildren(Control parent, Graphics g, Point origin)
    {
        for (int i = parent.Controls.Count - 1; i >= 0; i--)
        {
            Control child = parent.Controls[i];
            if (!child.Visible || child.Width <= 0 || child.Height <= 0) continue;
            Point at = new(origin.X + child.Left, origin.Y + child.Top);
            using (var picture = new Bitmap(child.Width, child.Height))
            {
                child.DrawToBitmap(picture, new Rectangle(Point.Empty, child.Size));
                g.DrawImage(picture, at);
            }
            DrawChildren(child, g, at);
        }
    }

    private void SetTourVisible(bool visible)
    {
        // Mono keeps a window's old size when it is given none, so an empty strip is hidden.
        foreach (DimStrip strip in _strips) strip.Visible = visible && strip.Width > 0 && strip.Height > 0;
        _card.Visible = visible;
    }

    /// <summary>Paints one strip: its part of the snapshot, dimmed, and its part of the target's frame.</summary>
    private void PaintStrip(DimStrip strip, Graphics g)
    {
        g.Clear(_owner.BackColor);
        g.TranslateTransform(-strip.Left, -strip.Top);
        if (_snapshot != null)
            g.DrawImage(_snapshot, -_snapshotOffset.X, -_snapshotOffset.Y);
        using (var dim = new SolidBrush(DimColor))
            g.FillRectangle(dim, strip.Bounds);
        if (!_hole.IsEmpty)
        {
            using var pen = new Pen(Theme.Coral, 3);
            g.DrawRectangle(pen, Rectangle.Inflate(_hole, 1, 1));
        }
    }

    private void Owner_Resize(object? sender, EventArgs e)
    {
        if (_owner.WindowState != FormWindowState.Minimized)
            ShowStep(_index);
    }

    private void End()
    {
        _owner.Resize -= Owner_Resize;
        foreach (DimStrip strip in _strips)
        {
            _owner.Controls.Remove(strip);
            strip.Dispose();
        }
        _owner.Controls.Remove(_card);
        _card.Dispose();
        _snapshot?.Dispose();
        _onCompleted?.Invoke();
    }

    private sealed class DimStrip : Control
    {
        private readonly TourOverlay _tour;

        public DimStrip(TourOverlay tour)
        {
            _tour = tour;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                     ControlStyles.UserPaint | ControlStyles.Opaque, true);
        }

        protected override void OnPaint(PaintEventArgs e) => _tour.PaintStrip(this, e.Graphics);
    }
}
