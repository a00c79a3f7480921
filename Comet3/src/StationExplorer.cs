/*
 * Shows station groups as a filterable, collapsible list that is painted row by row on one panel,
 * with a search field above it and a scrollbar beside it. SetGroups loads the data. RebuildRows
 * flattens it into _rows, a list of group header rows and station rows, and UpdateScroll sizes the
 * scrollbar from that row count. ListPanel forwards painting, mouse, keyboard and resize to the
 * owner, which maps pixels to row indexes through the fixed RowHeight and the scroll offset. Every
 * public setter, the filter handler and the group toggle rebuild the rows before they scroll or
 * repaint, because row indexes and content height both depend on _rows. The accessibility objects
 * read _rows, _collapsed and _selected live instead of keeping copies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Comet3.UI;
using Comet3.Properties;

namespace Comet3;

/// <summary>
/// Custom-drawn station tree for the Workspace Designer's left pane. The rows are painted on one
/// surface so the selected and hovered rows follow the product's flat station-row design.
/// </summary>
internal sealed class StationExplorer : UserControl
{
    /// <summary>
    /// Every row has this height, so a row index and a pixel offset convert by multiplying or
    /// dividing by 26; hit testing, painting, scrolling and accessibility bounds all rely on it.
    /// </summary>
    private const int RowHeight = 26;
    private const int FilterHostHeight = 38;
    private const int GroupChevronX = 16;
    private const int GroupIconX = 26;
    private const int GroupTextX = 46;
    private const int StationTextX = 42;
    /// <summary>
    /// Pixels scrolled per mouse-wheel notch, which is three rows of 26 pixels.
    /// </summary>
    private const int ScrollStep = 78;

    private static readonly Color SelectionFill = Color.FromArgb(231, 240, 248);
    private static readonly Color HoverFill = Theme.CardBg;

    private readonly Panel _filterHost;
    private readonly TextBox _filterBox;
    private readonly ListPanel _list;
    private readonly VScrollBar _scroll;

    /// <summary>
    /// The source data as given to SetGroups; _rows is derived from it on each rebuild.
    /// </summary>
    private readonly List<Group> _groups = new();
    /// <summary>
    /// Collapse state keyed by group name, ignoring case. A missing key means expanded. SetGroups
    /// does not clear it, so a reloaded group with the same name keeps its state.
    /// </summary>
    private readonly Dictionary<string, bool> _collapsed = new(StringComparer.OrdinalIgnoreCase);
    private readonly ToolTip _tips = new();
    /// <summary>
    /// The flattened visible list. Its index order is the vertical order, so row i is drawn at y =
    /// i * RowHeight minus the scroll offset.
    /// </summary>
    private readonly List<Row> _rows = new();
    /// <summary>
    /// Compared by reference everywhere, so the selection only matches an Item instance that is
    /// still held in _groups.
    /// </summary>
    private Item? _selected;
    /// <summary>
    /// -1 means no row is hovered. RebuildRows resets it because the old index may point at a
    /// different row afterward.
    /// </summary>
    private int _hoverIndex = -1;
    /// <summary>
    /// Path of the station whose tooltip is set now, or null; the tooltip is only reassigned when
    /// this changes.
    /// </summary>
    private string? _lastTipPath;
    /// <summary>
    /// Set when a reveal was asked for while the list had no height; UpdateScroll consumes it once
    /// the list has a real size.
    /// </summary>
    private bool _revealSelectionWhenSized;

    public StationExplorer()
    {
        SetStyle(ControlStyles.Selectable, true);
        BackColor = Color.White;

        _filterBox = new TextBox
        {
            BorderStyle = BorderStyle.None,
            Font = Theme.Book(9.5f),
            ForeColor = Theme.Ink,
            BackColor = Color.White,
            AccessibleName = Resources.Explorer_FilterHint.TrimEnd('…')
        };
        // The order matters: rows are rebuilt before UpdateScroll, which reads the new content
        // height, and the selection is revealed only after the scroll range fits the new rows.
        _filterBox.TextChanged += (_, _) =>
        {
            RebuildRows();
            UpdateScroll();
            EnsureSelectedVisible();
            _list.Invalidate();
            _filterHost.Invalidate();
            ViewStateChanged?.Invoke(this, EventArgs.Empty);
        };

        _filterHost = new FilterHostPanel(this)
        {
            Dock = DockStyle.Top,
            Height = FilterHostHeight,
            BackColor = Color.White
        };
        _filterHost.Controls.Add(_filterBox);
        _filterHost.Resize += (_, _) => LayoutFilterBox();
        _filterHost.MouseDown += FilterHost_MouseDown;

        _scroll = new VScrollBar
        {
            Dock = DockStyle.Right,
            Visible = false,
            SmallChange = RowHeight,
            Width = SystemInformation.VerticalScrollBarWidth
        };
        _scroll.ValueChanged += (_, _) => _list.Invalidate();

        _list = new ListPanel(this)
        {
            Dock = DockStyle.Fill,
            BackColor = Color.White
        };

        // WinForms docks the controls added last first, so the filter host takes the top strip,
        // the scrollbar takes the right edge below it, and the list fills what remains.
        Controls.Add(_list);
        Controls.Add(_scroll);
        Controls.Add(_filterHost);
        // Gives the text box bounds now instead of waiting for the first Resize of the host.
        LayoutFilterBox();
    }

    /// <summary>
    /// Raised only when the selection actually moves to a different item and the caller asked for
    /// the event; a right click raises it before StationContextMenuRequested.
    /// </summary>
    public event EventHandler<RowEventArgs>? StationSelected;
    public event EventHandler<RowEventArgs>? StationContextMenuRequested;
    public event EventHandler<GroupEventArgs>? GroupContextMenuRequested;
    /// <summary>Groups, group expansion, filter text, or the revealed selection changed.</summary>
    public event EventHandler? ViewStateChanged;

    /// <summary>
    /// These fonts are fetched from Theme on each access, not cached in this class.
    /// </summary>
    private static Font StationNameFont => Theme.Book(9f);
    private static Font StationLightFont => Theme.Light(9f);
    private static Font GroupHeaderFont => Theme.Book(9.5f);

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public bool ShowModelColumn { get; set; } = true;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public string FilterText
    {
        get => _filterBox.Text;
        set => _filterBox.Text = value;
    }

    public string? SelectedStationPath => _selected?.StationPath;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public bool IsFiltering => _filterBox.Text.Trim().Length > 0;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public bool HasGroups => _groups.Count > 0;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public bool AllGroupsCollapsed =>
        _groups.Count > 0 && _groups.All(g => _collapsed.TryGetValue(g.Name, out var c) && c);

    /// <summary>
    /// Replaces the data and drops the selection without raising StationSelected, since the old
    /// Item may not be in the new groups. Collapse state is kept by name.
    /// </summary>
    public void SetGroups(IReadOnlyList<Group> groups)
    {
        _groups.Clear();
        _groups.AddRange(groups);
        _selected = null;
        RebuildRows();
        UpdateScroll();
        _list.Invalidate();
        _list.NotifyReordered();
        ViewStateChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Finds the first item whose path matches, ignoring case, in group order. It expands that
    /// group and selects the item. It returns false and changes nothing when no item matches. If
    /// the filter hides the item, the item is still selected but no row is scrolled into view.
    /// </summary>
    public bool TrySelectStation(string stationPath, bool raiseEvent = true)
    {
        foreach (var group in _groups)
        {
            var item = group.Items.FirstOrDefault(i =>
                string.Equals(i.StationPath, stationPath, StringComparison.OrdinalIgnoreCase));
            if (item is not null)
            {
                // Revealing the selection expands the group it lives in.
                _collapsed[group.Name] = false;
                // Rows are rebuilt before SelectItem so the newly expanded station row exists in
                // _rows and EnsureSelectedVisible can find its index.
                RebuildRows();
                UpdateScroll();
                _list.NotifyReordered();
                SelectItem(item, raiseEvent);
                ViewStateChanged?.Invoke(this, EventArgs.Empty);
                return true;
            }
        }
        return false;
    }

    /// <summary>Names of the groups that are currently collapsed.</summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public IReadOnlyList<string> CollapsedGroupNames =>
        _collapsed.Where(entry => entry.Value).Select(entry => entry.Key).ToList();

    /// <summary>
    /// Replaces the whole collapse map. Blank names are skipped, and names that match no current
    /// group are still stored and apply if such a group appears later.
    /// </summary>
    public void RestoreCollapsedGroups(IEnumerable<string> groupNames)
    {
        _collapsed.Clear();
        foreach (var name in groupNames)
        {
            if (!string.IsNullOrWhiteSpace(name))
                _collapsed[name] = true;
        }
        RebuildRows();
        UpdateScroll();
        _list.Invalidate();
        _list.NotifyReordered();
        ViewStateChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Stores the state for any name, even one that matches no current group.
    /// </summary>
    public void SetGroupCollapsed(string groupName, bool collapsed)
    {
        _collapsed[groupName] = collapsed;
        RebuildRows();
        UpdateScroll();
        _list.Invalidate();
        _list.NotifyReordered();
        ViewStateChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>Collapses every group row or expands every group row at once.</summary>
    public void SetAllGroupsCollapsed(bool collapsed)
    {
        // With no groups this returns without raising ViewStateChanged.
        if (_groups.Count == 0)
            return;

        foreach (var group in _groups)
            _collapsed[group.Name] = collapsed;

        RebuildRows();
        UpdateScroll();
        // Collapsing removes every station row, so the selected station's group header is revealed
        // instead, or the list goes back to the top when there is none. Expanding reveals the
        // selected station row itself.
        if (collapsed)
        {
            if (!EnsureSelectedGroupVisible())
                SetScroll(0);
        }
        else
        {
            EnsureSelectedVisible();
        }
        _list.Invalidate();
        _list.NotifyReordered();
        ViewStateChanged?.Invoke(this, EventArgs.Empty);
    }

    // ---- data and layout ----

    private bool Matches(Item item)
    {
        // Case-insensitive substring match on name, serial or model; an empty or blank query
        // matches every item.
        var query = _filterBox.Text.Trim();
        if (query.Length == 0)
            return true;
        return item.Name.Contains(query, StringComparison.OrdinalIgnoreCase)
               || item.Serial.Contains(query, StringComparison.OrdinalIgnoreCase)
               || item.Model.Contains(query, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// While filtering, groups with no match are left out and collapse state is ignored, so every
    /// match is listed. Without a filter, every group gets a header, even an empty one. For
    /// example, a group of 5 items where 2 contain the query yields a header with MatchCount 2 and
    /// TotalCount 5, followed by two station rows.
    /// </summary>
    private void RebuildRows()
    {
        _rows.Clear();
        var filtering = _filterBox.Text.Trim().Length > 0;
        foreach (var group in _groups)
        {
            var matched = group.Items.Where(Matches).ToList();
            if (filtering && matched.Count == 0)
                continue;
            _rows.Add(new GroupRow { Group = group, MatchCount = matched.Count, TotalCount = group.Items.Count });
            // A collapsed group keeps its header row but adds no station rows, and only when no
            // filter is active.
            if (!filtering && _collapsed.TryGetValue(group.Name, out var collapsed) && collapsed)
                continue;
            foreach (var item in matched)
                _rows.Add(new StationRow { Item = item });
        }
        // Indexes may now point at different rows, so the stale hover is dropped.
        _hoverIndex = -1;
    }

    /// <summary>
    /// For example, 10 rows give 260 pixels.
    /// </summary>
    private int ContentHeight => _rows.Count * RowHeight;

    /// <summary>
    /// Shows the scrollbar only when the rows are taller than the list, and clamps the current
    /// value to the new range. For example, 20 rows (520 px) in a 300 px list allow offsets from 0
    /// to 220. It does nothing while the list has no height, so the pending reveal also waits until
    /// then.
    /// </summary>
    private void UpdateScroll()
    {
        var visible = _list.ClientSize.Height;
        if (visible <= 0)
            return;

        var needs = ContentHeight > visible;
        _scroll.Visible = needs;
        if (needs)
        {
            _scroll.Maximum = ContentHeight;
            // Paging moves at least one row, even when the list is shorter than a row.
            _scroll.LargeChange = Math.Max(RowHeight, visible);
            _scroll.Value = Math.Min(_scroll.Value, Math.Max(0, ContentHeight - visible));
        }
        else if (_scroll.Value != 0)
        {
            _scroll.Value = 0;
        }

        // Runs the reveal that EnsureRowVisible deferred; if the selected station has no visible
        // row, its group header is revealed instead.
        if (_revealSelectionWhenSized)
        {
            _revealSelectionWhenSized = false;
            if (!EnsureSelectedVisible())
                EnsureSelectedGroupVisible();
        }
    }

    /// <summary>
    /// Reads zero whenever the scrollbar is hidden, so painting and hit testing never apply a
    /// leftover Value.
    /// </summary>
    private int ScrollOffset => _scroll.Visible ? _scroll.Value : 0;

    /// <summary>
    /// Returns true only when the selected station has a row; it returns false when that row is
    /// filtered out or its group is collapsed.
    /// </summary>
    private bool EnsureSelectedVisible()
    {
        if (_selected is null)
            return false;
        var index = _rows.FindIndex(r => r is StationRow s && ReferenceEquals(s.Item, _selected));
        EnsureRowVisible(index);
        return index >= 0;
    }

    private bool EnsureSelectedGroupVisible()
    {
        if (_selected is null)
            return false;
        // Item does not override equality here, so Contains finds the group that holds this exact
        // instance.
        var owner = _groups.FirstOrDefault(g => g.Items.Contains(_selected));
        if (owner is null)
            return false;
        var index = _rows.FindIndex(r => r is GroupRow g && ReferenceEquals(g.Group, owner));
        if (index < 0)
            return false;
        EnsureRowVisible(index);
        return true;
    }

    /// <summary>
    /// Scrolls as little as possible to bring the row fully into view. For example, with a 100 px
    /// list at offset 0, index 5 has its top at 130 and bottom at 156, which is past 100, so the
    /// offset becomes 156 - 100 = 56.
    /// </summary>
    private void EnsureRowVisible(int index)
    {
        if (index < 0)
            return;
        var top = index * RowHeight;
        var viewHeight = _list.ClientSize.Height;
        if (viewHeight <= 0)
        {
            // Bulk actions may run before initial geometry. Preserve the explicit visibility
            // intent until the list receives its real size instead of scrolling a 0px viewport.
            _revealSelectionWhenSized = true;
            return;
        }

        if (top < ScrollOffset)
        {
            SetScroll(top);
        }
        else if (top + RowHeight > ScrollOffset + viewHeight)
        {
            SetScroll(top + RowHeight - viewHeight);
        }
    }

    /// <summary>
    /// Does nothing while all content fits. Otherwise it clamps the value to between 0 and the
    /// content height minus the list height (and the scrollbar Maximum), so the Value assignment
    /// stays in range.
    /// </summary>
    private void SetScroll(int value)
    {
        if (!_scroll.Visible)
            return;
        var maximum = Math.Max(0, ContentHeight - _list.ClientSize.Height);
        _scroll.Value = Math.Max(0, Math.Min(value, Math.Min(maximum, _scroll.Maximum)));
    }

    private void LayoutFilterBox()
    {
        // The left inset of 36 leaves room for the painted magnifier, and the width minus 70
        // leaves room for the clear mark on the right; the width never drops below 20.
        _filterBox.SetBounds(36, 11, Math.Max(20, _filterHost.Width - 70), 16);
    }

    /// <summary>
    /// The rounded outline of the search field, inset 10 px on each side with a minimum width of
    /// 40; both painting and click handling use it.
    /// </summary>
    private Rectangle FilterFieldBounds =>
        new(10, 6, Math.Max(40, _filterHost.Width - 20), 26);

    private Rectangle FilterClearBounds
    {
        get
        {
            var f = FilterFieldBounds;
            // A 20 px square near the right end of the field where the clear mark is drawn and
            // clicked.
            return new Rectangle(f.Right - 24, f.Y + 3, RowHeight - 6, RowHeight - 6);
        }
    }

    /// <summary>
    /// Clicks land on the host panel around the frameless text box. A click on the clear mark
    /// empties the filter, which raises TextChanged and rebuilds the rows. Any other click inside
    /// the outline just focuses the text box.
    /// </summary>
    private void FilterHost_MouseDown(object? sender, MouseEventArgs e)
    {
        if (_filterBox.Text.Length > 0 && FilterClearBounds.Contains(e.Location))
        {
            _filterBox.Clear();
            _filterBox.Focus();
        }
        else if (FilterFieldBounds.Contains(e.Location))
        {
            _filterBox.Focus();
        }
    }

    // ---- selection ----

    private int SelectedRowIndex =>
        _selected is null ? -1 : _rows.FindIndex(r => r is StationRow s && ReferenceEquals(s.Item, _selected));

    /// <summary>
    /// The change test is made before assigning, so the accessibility notifications always go out
    /// but StationSelected fires only on a real change. The row is scrolled into view before the
    /// focus notification.
    /// </summary>
    private void SelectItem(Item item, bool raiseEvent)
    {
        var changed = !ReferenceEquals(_selected, item);
        _selected = item;
        EnsureSelectedVisible();
        _list.Invalidate();
        _list.NotifyRowFocused(SelectedRowIndex);
        if (changed && raiseEvent)
            StationSelected?.Invoke(this, new RowEventArgs(item, Point.Empty));
    }

    private void HandleMouseMove(Point location)
    {
        var index = RowIndexAt(location);
        SetHover(index);
        UpdateTooltip(index, location);
    }

    /// <summary>
    /// Skips the repaint when the hovered row did not change, since mouse moves arrive often.
    /// </summary>
    private void SetHover(int index)
    {
        if (_hoverIndex == index)
            return;
        _hoverIndex = index;
        _list.Invalidate();
    }

    /// <summary>
    /// The list is one control, so a row is resolved from the cursor instead of per-row tooltip
    /// regions; the hint changes only when the cursor moves to a different truncated row.
    /// </summary>
    private void UpdateTooltip(int index, Point location)
    {
        // Both stay null for group rows and for stations whose row shows everything, which clears
        // the tooltip.
        string? text = null;
        string? path = null;
        if (index >= 0 && index < _rows.Count && _rows[index] is StationRow station)
        {
            // Tooltips follow the row's actual layout (model column included) so a
            // truncated name is always disclosed.
            var layout = MeasureStationRow(station.Item, _list.ClientSize.Width);
            // SerialShown is false when the serial is empty, so a station without a serial always
            // gets a tooltip, as does any row whose name is truncated.
            if (layout.NameTruncated || !layout.SerialShown)
            {
                text = ShowModelColumn
                    ? $"{station.Item.Name} ({station.Item.Serial}) — {station.Item.Model}"
                    : $"{station.Item.Name} ({station.Item.Serial})";
                path = station.Item.StationPath;
            }
        }
        // Comparing paths instead of text avoids resetting the tooltip, and restarting its delay,
        // while the cursor stays on the same station.
        if (path != _lastTipPath)
        {
            _lastTipPath = path;
            _tips.SetToolTip(_list, text ?? "");
        }
    }

    /// <summary>
    /// A left click on a header toggles its group and a right click asks for the group menu. A left
    /// or right click on a station selects it; a right click then asks for the station menu, so
    /// that handler already sees the new selection. Other buttons and clicks below the last row do
    /// nothing.
    /// </summary>
    private void HandleMouseDown(MouseEventArgs e)
    {
        var index = RowIndexAt(e.Location);
        if (index < 0 || index >= _rows.Count)
            return;
        switch (_rows[index])
        {
            case GroupRow group:
                if (e.Button == MouseButtons.Left)
                {
                    // A missing entry counts as expanded, so the first click collapses the group.
                    // While filtering, the new state is stored but has no effect on the rows until
                    // the filter is cleared.
                    var collapsed = !(_collapsed.TryGetValue(group.Group.Name, out var now) && now);
                    _collapsed[group.Group.Name] = collapsed;
                    RebuildRows();
                    UpdateScroll();
                    _list.Invalidate();
                    _list.NotifyReordered();
                    ViewStateChanged?.Invoke(this, EventArgs.Empty);
                }
                else if (e.Button == MouseButtons.Right)
                {
                    GroupContextMenuRequested?.Invoke(this,
                        new GroupEventArgs(group.Group.Name, group.Group.Kind, _list.PointToScreen(e.Location)));
                }
                break;
            case StationRow station:
                if (e.Button is MouseButtons.Left or MouseButtons.Right)
                    SelectItem(station.Item, raiseEvent: true);
                if (e.Button == MouseButtons.Right)
                    StationContextMenuRequested?.Invoke(this,
                        new RowEventArgs(station.Item, _list.PointToScreen(e.Location)));
                break;
        }
    }

    /// <summary>
    /// Moves only between station rows, skipping headers. position is the selection's place among
    /// them, or -1 when nothing is selected or its row is hidden. For example, with stations at
    /// rows 1, 2 and 4 and the selection at row 2, position is 1 and Down picks row 4.
    /// </summary>
    private void HandleKeyDown(KeyEventArgs e)
    {
        var stationIndexes = Enumerable.Range(0, _rows.Count).Where(i => _rows[i] is StationRow).ToList();
        if (stationIndexes.Count == 0)
            return;
        var currentIndex = _selected is null
            ? -1
            : _rows.FindIndex(r => r is StationRow s && ReferenceEquals(s.Item, _selected));
        var position = stationIndexes.IndexOf(currentIndex);
        // A page counts every row that fits, headers included, but steps through station rows
        // only.
        var rowsPerPage = Math.Max(1, _list.ClientSize.Height / RowHeight);

        // -2 marks keys that this method does not handle, such as Left and Right, which ListPanel
        // still reports as input keys.
        var target = e.KeyCode switch
        {
            Keys.Up => Math.Max(0, position - 1),
            Keys.Down => Math.Min(stationIndexes.Count - 1, position + 1),
            Keys.Home => 0,
            Keys.End => stationIndexes.Count - 1,
            Keys.PageUp => Math.Max(0, position - rowsPerPage),
            Keys.PageDown => Math.Min(stationIndexes.Count - 1, position + rowsPerPage),
            _ => -2
        };
        if (target == -2)
            return;
        e.Handled = true;

        // With no selection the arrow keys enter at the matching end: Down starts from the
        // first visible station row, Up from the last.
        if (position == -1 && e.KeyCode is Keys.Up or Keys.Down)
            target = e.KeyCode == Keys.Down ? 0 : stationIndexes.Count - 1;

        // target is an index into stationIndexes, which is never empty here, so the row at that
        // index is always a station row.
        var newItem = ((StationRow)_rows[stationIndexes[target]]).Item;
        if (!ReferenceEquals(_selected, newItem))
            SelectItem(newItem, raiseEvent: true);
    }

    /// <summary>
    /// Adds the scroll offset before dividing. For example, y 40 at offset 52 gives 92 / 26 = row
    /// 3; an index past the last row gives -1.
    /// </summary>
    private int RowIndexAt(Point location)
    {
        var index = (location.Y + ScrollOffset) / RowHeight;
        return index < 0 || index >= _rows.Count ? -1 : index;
    }

    // ---- painting ----

    private static GraphicsPath RoundedPath(RectangleF r, float rad)
    {
        var path = new GraphicsPath();
        path.AddArc(r.X, r.Y, rad * 2, rad * 2, 180, 90);
        path.AddArc(r.Right - rad * 2, r.Y, rad * 2, rad * 2, 270, 90);
        path.AddArc(r.Right - rad * 2, r.Bottom - rad * 2, rad * 2, rad * 2, 0, 90);
        path.AddArc(r.X, r.Bottom - rad * 2, rad * 2, rad * 2, 90, 90);
        path.CloseFigure();
        return path;
    }

    /// <summary>
    /// The open chevron points down and the closed one points right; both span 7 by 3.6 px around
    /// the centre.
    /// </summary>
    private static void DrawChevron(Graphics g, float cx, float cy, bool open)
    {
        using var pen = new Pen(Theme.MutedGray, 1.5f) { StartCap = LineCap.Round, EndCap = LineCap.Round };
        if (open)
        {
            g.DrawLines(pen, new PointF[]
            {
                new(cx - 3.5f, cy - 1.8f),
                new(cx, cy + 1.8f),
                new(cx + 3.5f, cy - 1.8f)
            });
        }
        else
        {
            g.DrawLines(pen, new PointF[]
            {
                new(cx - 1.8f, cy - 3.5f),
                new(cx + 1.8f, cy),
                new(cx - 1.8f, cy + 3.5f)
            });
        }
    }

    /// <summary>
    /// Shared by painting and tooltips so both agree on truncation. The model column takes its text
    /// width from the right, after a 10 px margin. The name gets the rest, minus a 10 px gap and
    /// the 42 px indent. The serial appears only when the whole name plus a 6 px gap plus the
    /// serial fits. For example, width 300 with a 60 px model gives columnX 230 and nameMax 178; a
    /// 120 px name and a 50 px serial need 176, so the serial is shown.
    /// </summary>
    private StationRowLayout MeasureStationRow(Item item, int width)
    {
        var nameFont = StationNameFont;
        var detailFont = StationLightFont;
        var columnX = width - 10;
        if (ShowModelColumn && item.Model.Length > 0)
        {
            var modelWidth = TextRenderer.MeasureText(item.Model, detailFont, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix).Width;
            columnX = width - 10 - modelWidth;
        }

        var nameMax = columnX - 10 - StationTextX;
        var nameWidth = TextRenderer.MeasureText(item.Name, nameFont, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix).Width;
        var serialWidth = item.Serial.Length == 0
            ? 0
            : TextRenderer.MeasureText(item.Serial, detailFont, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix).Width;

        var nameTruncated = nameWidth > nameMax;
        var serialShown = !nameTruncated && serialWidth > 0 && nameWidth + 6 + serialWidth <= nameMax;
        return new StationRowLayout
        {
            ColumnX = columnX,
            NameMax = nameMax,
            SerialShown = serialShown,
            NameTruncated = nameTruncated
        };
    }

    /// <summary>
    /// Paints only the rows that meet the viewport, including partial ones. For example, offset 52
    /// and height 100 give rows 2 through 5.
    /// </summary>
    private void PaintList(Graphics g, int width, int height)
    {
        g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

        var firstRow = Math.Max(0, ScrollOffset / RowHeight);
        var lastRow = Math.Min(_rows.Count - 1, (ScrollOffset + height) / RowHeight);

        for (var i = firstRow; i <= lastRow; i++)
        {
            var y = i * RowHeight - ScrollOffset;
            switch (_rows[i])
            {
                case GroupRow group:
                    PaintGroupRow(g, y, width, group, i == _hoverIndex);
                    break;
                case StationRow station:
                    PaintStationRow(g, y, width, station.Item, ReferenceEquals(station.Item, _selected), i == _hoverIndex);
                    break;
            }
        }
    }

    private void PaintGroupRow(Graphics g, int y, int width, GroupRow row, bool hovered)
    {
        if (hovered)
        {
            using var fill = new SolidBrush(HoverFill);
            g.FillRectangle(fill, 0, y, width, RowHeight);
        }

        // While filtering, the chevron always shows open, matching RebuildRows, which ignores
        // collapse state then.
        var collapsed = _filterBox.Text.Trim().Length == 0
            && _collapsed.TryGetValue(row.Group.Name, out var c) && c;
        // Antialiasing is switched on just for the chevron and then restored, so the later icon
        // and text drawing is unaffected.
        var smooth = g.SmoothingMode;
        g.SmoothingMode = SmoothingMode.AntiAlias;
        DrawChevron(g, GroupChevronX, y + RowHeight / 2f, !collapsed);
        g.SmoothingMode = smooth;

        // Model groups get the cube glyph and all other kinds the server glyph; only Ungrouped
        // groups use the muted colour.
        var glyph = row.Group.Kind == GroupKind.Model ? AppIcons.Glyph.Cube : AppIcons.Glyph.Server;
        var iconColor = row.Group.Kind == GroupKind.Ungrouped ? Theme.MutedGray : Theme.Navy;
        g.DrawImage(AppIcons.Get(glyph, 16, iconColor), GroupIconX, y + 5);

        var nameFont = GroupHeaderFont;
        TextRenderer.DrawText(g, row.Group.Name, nameFont,
            new Rectangle(GroupTextX, y, width - GroupTextX, RowHeight), Theme.Navy,
            TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
        var nameWidth = TextRenderer.MeasureText(row.Group.Name, nameFont, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix).Width;
        // Shows "(2 of 5)" only while filtering hides part of the group, and "(5)" otherwise.
        var count = _filterBox.Text.Trim().Length > 0 && row.MatchCount != row.TotalCount
            ? $"({row.MatchCount} of {row.TotalCount})"
            : $"({row.TotalCount})";
        TextRenderer.DrawText(g, count, StationLightFont,
            new Rectangle(GroupTextX + nameWidth + 4, y, width, RowHeight), Theme.MutedGray,
            TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
    }

    /// <summary>
    /// Selection wins over hover: a selected row gets its fill plus a 3 px coral bar on the left
    /// edge, and only unselected rows show the hover fill.
    /// </summary>
    private void PaintStationRow(Graphics g, int y, int width, Item item, bool selected, bool hovered)
    {
        if (selected)
        {
            using var fill = new SolidBrush(SelectionFill);
            g.FillRectangle(fill, 0, y, width, RowHeight);
            using var rule = new SolidBrush(Theme.Coral);
            g.FillRectangle(rule, 0, y + 2, 3, RowHeight - 4);
        }
        else if (hovered)
        {
            using var fill = new SolidBrush(HoverFill);
            g.FillRectangle(fill, 0, y, width, RowHeight);
        }

        var layout = MeasureStationRow(item, width);
        var nameFont = StationNameFont;
        var detailFont = StationLightFont;

        if (ShowModelColumn && item.Model.Length > 0)
        {
            TextRenderer.DrawText(g, item.Model, detailFont,
                new Rectangle(layout.ColumnX, y, width - 10 - layout.ColumnX, RowHeight),
                Theme.MutedGray, TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
        }

        // The name owns the flexible column width.
        var nameBounds = new Rectangle(StationTextX, y, Math.Max(0, layout.NameMax), RowHeight);
        const TextFormatFlags nameFlags = TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine
            | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
        TextRenderer.DrawText(g, item.Name, nameFont, nameBounds, Theme.Ink, nameFlags);
        if (layout.SerialShown)
        {
            // The serial starts after the full measured name width plus 6 px, the same spacing
            // that MeasureStationRow checked before setting SerialShown.
            var nameWidth = TextRenderer.MeasureText(item.Name, nameFont, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix).Width;
            TextRenderer.DrawText(g, item.Serial, detailFont,
                new Rectangle(StationTextX + nameWidth + 6, y, layout.NameMax - nameWidth - 6, RowHeight),
                Theme.MutedGray, TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
        }
    }

    // ---- inner controls ----

    /// <summary>The rounded search field; the text box inside paints no frame of its own.</summary>
    private sealed class FilterHostPanel : Panel
    {
        private readonly StationExplorer _owner;

        public FilterHostPanel(StationExplorer owner)
        {
            _owner = owner;
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        /// <summary>
        /// Draws the rounded outline, then the magnifier at the left of the field, then either the
        /// hint (only when the field is empty and unfocused) or the clear mark (whenever there is
        /// text).
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            var bounds = _owner.FilterFieldBounds;
            using (var path = RoundedPath(bounds, 5))
            using (var pen = new Pen(Theme.FieldBorder, 1))
                g.DrawPath(pen, path);

            using (var icon = new Pen(Theme.MutedGray, 1.5f) { StartCap = LineCap.Round, EndCap = LineCap.Round })
            {
                g.DrawEllipse(icon, bounds.X + 8, bounds.Y + 7, 9, 9);
                g.DrawLine(icon, bounds.X + 16, bounds.Y + 15.5f, bounds.X + 19.5f, bounds.Y + 19);
            }

            if (_owner._filterBox.Text.Length == 0)
            {
                if (!_owner._filterBox.Focused)
                    TextRenderer.DrawText(g, Resources.Explorer_FilterHint, Theme.Light(9.5f), new Point(bounds.X + 26, bounds.Y + 5),
                        Theme.MutedGray, TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
            }
            else
            {
                var clear = _owner.FilterClearBounds;
                using var mark = new Pen(Theme.MutedGray, 1.5f) { StartCap = LineCap.Round, EndCap = LineCap.Round };
                var cx = clear.X + clear.Width / 2f;
                var cy = clear.Y + clear.Height / 2f;
                g.DrawLine(mark, cx - 3.5f, cy - 3.5f, cx + 3.5f, cy + 3.5f);
                g.DrawLine(mark, cx + 3.5f, cy - 3.5f, cx - 3.5f, cy + 3.5f);
            }
        }
    }

    /// <summary>
    /// Holds no state of its own: it forwards painting, input and resize to the owner and raises
    /// the accessibility events for it.
    /// </summary>
    private sealed class ListPanel : Panel
    {
        /// <summary>
        /// Internal so the accessibility objects can reach the owner's rows and selection.
        /// </summary>
        internal readonly StationExplorer _owner;

        public ListPanel(StationExplorer owner)
        {
            _owner = owner;
            DoubleBuffered = true;
            ResizeRedraw = true;
            SetStyle(ControlStyles.Selectable, true);
            TabStop = true;
            AccessibleRole = AccessibleRole.List;
        }

        protected override AccessibleObject CreateAccessibilityInstance() => new ListAccessibleObject(this);

        /// <summary>
        /// The child index passed here is the row's position in _rows, which is how
        /// ListAccessibleObject numbers its children; nothing is raised before the window handle
        /// exists.
        /// </summary>
        internal void NotifyRowFocused(int index)
        {
            if (index < 0 || !IsHandleCreated)
                return;
            AccessibilityNotifyClients(AccessibleEvents.Focus, index);
            AccessibilityNotifyClients(AccessibleEvents.Selection, index);
        }

        /// <summary>
        /// -1 reports the change for the list as a whole rather than for one child.
        /// </summary>
        internal void NotifyReordered()
        {
            if (IsHandleCreated)
                AccessibilityNotifyClients(AccessibleEvents.Reorder, -1);
        }

        /// <summary>
        /// A new height changes the scroll range, and this is also where a reveal deferred while
        /// the list had no height takes effect.
        /// </summary>
        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            _owner.UpdateScroll();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            _owner.PaintList(e.Graphics, ClientSize.Width, ClientSize.Height);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            _owner.HandleMouseMove(e.Location);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _owner.SetHover(-1);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Taking focus first lets the arrow keys continue from the row just clicked.
            Focus();
            _owner.HandleMouseDown(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // Only the sign of the delta is used, so each wheel event moves exactly 78 px; a
            // positive delta scrolls toward the top.
            _owner.SetScroll(_owner.ScrollOffset - Math.Sign(e.Delta) * ScrollStep);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Marks the navigation keys as input so they reach OnKeyDown instead of moving focus
            // out of the list.
            return keyData is Keys.Up or Keys.Down or Keys.Left or Keys.Right or Keys.Home or Keys.End or Keys.PageUp or Keys.PageDown
                || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            _owner.HandleKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Type-to-search: a printable keystroke moves into the filter field in place.
            if (!char.IsControl(e.KeyChar))
            {
                // AppendText raises TextChanged, so the rows are filtered right away, with the
                // typed character at the end of any text already in the field.
                _owner._filterBox.Focus();
                _owner._filterBox.AppendText(e.KeyChar.ToString());
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }
    }

    /// <summary>
    /// Exposes every row in _rows, headers included, as a child whose index equals its row index.
    /// </summary>
    private sealed class ListAccessibleObject : Control.ControlAccessibleObject
    {
        private readonly ListPanel _panel;

        public ListAccessibleObject(ListPanel panel) : base(panel) => _panel = panel;

        public override AccessibleRole Role => AccessibleRole.List;

        public override int GetChildCount() => _panel._owner._rows.Count;

        public override AccessibleObject? GetChild(int index)
        {
            if (index < 0 || index >= _panel._owner._rows.Count)
                return null;
            // A new light object is made on each call, holding only the panel and the index.
            return new RowAccessibleObject(_panel, index);
        }

        public override AccessibleObject? GetFocused()
        {
            var selected = _panel._owner.SelectedRowIndex;
            // Reports the selected station row when it is visible; otherwise it falls back to the
            // base behaviour.
            return selected < 0 ? base.GetFocused() : GetChild(selected);
        }

        public override AccessibleObject? GetSelected() => GetFocused();

        public override AccessibleObject? HitTest(int x, int y)
        {
            // HitTest receives screen coordinates, so they are turned into list coordinates before
            // the row lookup.
            var client = _panel.PointToClient(new Point(x, y));
            var index = _panel._owner.RowIndexAt(client);
            return index < 0 ? this : GetChild(index);
        }
    }

    /// <summary>
    /// Reads the row at its index on every query, so after a rebuild an existing object describes
    /// whatever row now sits at that index, or nothing once the index is out of range.
    /// </summary>
    private sealed class RowAccessibleObject : AccessibleObject
    {
        private readonly ListPanel _panel;
        private readonly int _index;

        public RowAccessibleObject(ListPanel panel, int index)
        {
            _panel = panel;
            _index = index;
        }

        private Row? CurrentRow =>
            _index < 0 || _index >= _panel._owner._rows.Count ? null : _panel._owner._rows[_index];

        /// <summary>
        /// Without a filter, MatchCount equals the group's item count because Matches accepts every
        /// item then.
        /// </summary>
        public override string? Name =>
            CurrentRow switch
            {
                GroupRow group => $"{group.Group.Name} ({group.MatchCount})",
                StationRow station => station.Item.Serial.Length > 0
                    ? $"{station.Item.Name} ({station.Item.Serial}), {station.Item.Model}"
                    : $"{station.Item.Name}, {station.Item.Model}",
                _ => null
            };

        public override AccessibleRole Role => CurrentRow is GroupRow ? AccessibleRole.Grouping : AccessibleRole.ListItem;

        public override AccessibleStates State
        {
            get
            {
                switch (CurrentRow)
                {
                    case GroupRow group:
                        var collapsed = _panel._owner._collapsed.TryGetValue(group.Group.Name, out var c) && c;
                        return collapsed ? AccessibleStates.Collapsed : AccessibleStates.Expanded;
                    case StationRow station:
                        var state = AccessibleStates.Selectable | AccessibleStates.Focusable;
                        if (ReferenceEquals(station.Item, _panel._owner._selected))
                            state |= AccessibleStates.Selected | AccessibleStates.Focused;
                        return state;
                    default:
                        return AccessibleStates.None;
                }
            }
        }

        public override Rectangle Bounds
        {
            get
            {
                // Rows scrolled out of view get bounds outside the visible list area.
                var top = _index * RowHeight - _panel._owner.ScrollOffset;
                return _panel.RectangleToScreen(new Rectangle(0, top, _panel.ClientSize.Width, RowHeight));
            }
        }

        public override AccessibleObject Parent => _panel.AccessibilityObject;

        /// <summary>
        /// The group action names the opposite of the stored collapse state.
        /// </summary>
        public override string? DefaultAction =>
            CurrentRow switch
            {
                GroupRow group => _panel._owner._collapsed.TryGetValue(group.Group.Name, out var c) && c
                    ? "Expand"
                    : "Collapse",
                StationRow => "Select",
                _ => null
            };

        /// <summary>
        /// A group toggles through SetGroupCollapsed, so the rows, scroll range and
        /// ViewStateChanged all update as for a mouse click.
        /// </summary>
        public override void DoDefaultAction()
        {
            switch (CurrentRow)
            {
                case GroupRow group:
                    var collapsed = _panel._owner._collapsed.TryGetValue(group.Group.Name, out var c) && c;
                    _panel._owner.SetGroupCollapsed(group.Group.Name, !collapsed);
                    break;
                case StationRow station:
                    _panel._owner.SelectItem(station.Item, raiseEvent: true);
                    break;
            }
        }

        /// <summary>
        /// The selection flags are ignored, and only station rows can be selected.
        /// </summary>
        public override void Select(AccessibleSelection flags)
        {
            if (CurrentRow is StationRow station)
                _panel._owner.SelectItem(station.Item, raiseEvent: true);
        }
    }

    // ---- rows and public types ----

    public enum GroupKind { Site, Ungrouped, Model }

    public sealed class Group
    {
        public string Name { get; init; } = "";
        public GroupKind Kind { get; init; }
        /// <summary>
        /// RebuildRows reads Items on each rebuild, and the selection lookups search them as they
        /// are at that moment.
        /// </summary>
        public List<Item> Items { get; init; } = new();
    }

    /// <summary>
    /// Selection, hover and accessibility compare Item instances by reference, not by StationPath.
    /// </summary>
    public sealed class Item
    {
        public string StationPath { get; init; } = "";
        public string Name { get; init; } = "";
        public string Serial { get; init; } = "";
        public string Model { get; init; } = "";
    }

    public sealed class RowEventArgs : EventArgs
    {
        public Item Station { get; }
        public Point ScreenLocation { get; }
        public RowEventArgs(Item station, Point screenLocation)
        {
            Station = station;
            ScreenLocation = screenLocation;
        }
    }

    public sealed class GroupEventArgs : EventArgs
    {
        public string GroupName { get; }
        public GroupKind Kind { get; }
        public Point ScreenLocation { get; }
        public GroupEventArgs(string groupName, GroupKind kind, Point screenLocation)
        {
            GroupName = groupName;
            Kind = kind;
            ScreenLocation = screenLocation;
        }
    }

    private abstract class Row { }

    private sealed class GroupRow : Row
    {
        /// <summary>
        /// MatchCount and TotalCount are captured when the rows are rebuilt and drive the count
        /// text and the accessible name.
        /// </summary>
        public Group Group = null!;
        public int MatchCount;
        public int TotalCount;
    }

    private sealed class StationRow : Row
    {
        public Item Item = null!;
    }

    /// <summary>
    /// The result of one measurement, so painting and tooltips use the same column position, name
    /// width and serial decision.
    /// </summary>
    private readonly struct StationRowLayout
    {
        public int ColumnX { get; init; }
        public int NameMax { get; init; }
        public bool SerialShown { get; init; }
        public bool NameTruncated { get; init; }
    }
}
