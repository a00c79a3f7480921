/*
 * Builds and styles WinForms panels, buttons, inputs and grids from shared spacing constants and
 * Theme colours and fonts. Cards and notes are Panels docked Top. A heading is a transparent gap
 * strip plus a heading panel with a coral accent bar. Because WinForms docks the last-added
 * control first, a heading added after a card's children sits above them. The grid helpers size
 * columns from header and cell text, once at once when columns exist and once more on the next
 * paint. StatusDot caches its bitmaps in a static dictionary, so callers share them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Comet3.UI;

internal static class PageStyle
{
public const int PageGutter = 16;
public const int CardPadding = 12;
public const int CardGap = 12;
public const int HeadingHeight = 32;
public const int HeadingGap = 8;
public const int AccentWidth = 4;

public static Font CardTitleFont => Theme.Book(11.5f, FontStyle.Regular);
public static Font BodyFont => Theme.Light(10f, FontStyle.Regular);
public static Font CaptionFont => Theme.Light(9f, FontStyle.Regular);
public static Font ButtonFont => Theme.Book(10f, FontStyle.Regular);

/// <summary>
/// A null heading gives a bare card. Children added to it later are docked before any heading
/// already in it.
/// </summary>
public static Panel NewCard(string? headingText = null)
{
var card = new Panel
{
Dock = DockStyle.Top,
AutoSize = true,
AutoSizeMode = AutoSizeMode.GrowAndShrink,
BackColor = Theme.CardBg,
Padding = new Padding(CardPadding),
Margin = new Padding(0),
};
if (headingText is not null)
AddSectionHeading(card, headingText);
return card;
}

/// <summary>
/// Moves the host's existing children into a fresh card. The heading is added after them, so it
/// docks first and sits on top. The host keeps only the card, gets a transparent background, and
/// keeps rightGap pixels of space on its right.
/// </summary>
public static Panel WrapInCard(Panel host, string headingText, int rightGap = 12)
{
var children = host.Controls.Cast<Control>().ToArray();
var card = NewCard();
host.Controls.Clear();
foreach (var child in children) card.Controls.Add(child);
if (headingText is not null)
AddSectionHeading(card, headingText);
host.BackColor = Color.Transparent;
host.Padding = new Padding(0, 0, rightGap, 0);
host.Controls.Add(card);
return card;
}

/// <summary>
/// The gap strip is added before the heading, so the heading docks first and the gap lies below it,
/// between the heading and earlier children. A gap of 0 or less adds no strip.
/// </summary>
public static void AddSectionHeading(Panel host, string text, int gap = HeadingGap)
{
if (gap > 0)
host.Controls.Add(new Panel
{
Dock = DockStyle.Top,
Height = gap,
BackColor = Color.Transparent,
Margin = new Padding(0),
});

var heading = new Panel
{
Dock = DockStyle.Top,
Height = HeadingHeight,
BackColor = host.BackColor,
Margin = new Padding(0),
};
var accent = new Panel
{
Dock = DockStyle.Left,
Width = AccentWidth,
BackColor = Theme.Coral,
Margin = new Padding(0),
};
var title = new Label
{
Dock = DockStyle.Fill,
Text = text,
Font = CardTitleFont,
ForeColor = Theme.Navy,
TextAlign = ContentAlignment.MiddleLeft,
Padding = new Padding(8, 0, 0, 0),
AutoEllipsis = true,
};
// The title is added before the accent, so the Left-docked accent is laid out first and the Fill
// title takes the remaining width.
heading.Controls.Add(title);
heading.Controls.Add(accent);
host.Controls.Add(heading);
}
/// <summary>
/// Builds a coral-edged text block whose label wraps to the width of the note.
/// </summary>
public static Panel MakeNote(string text)
{
var note = new Panel
{
Dock = DockStyle.Top,
AutoSize = true,
AutoSizeMode = AutoSizeMode.GrowAndShrink,
BackColor = Theme.CardBg,
Margin = new Padding(0),
};
var accent = new Panel
{
Dock = DockStyle.Left,
Width = AccentWidth - 1,
BackColor = Theme.Coral,
};
var content = new Panel
{
Dock = DockStyle.Fill,
AutoSize = true,
AutoSizeMode = AutoSizeMode.GrowAndShrink,
BackColor = Theme.CardBg,
Padding = new Padding(CardPadding, 8, CardPadding, 8),
};
var label = new Label
{
Dock = DockStyle.Top,
AutoSize = true,
Text = text,
Font = BodyFont,
ForeColor = Theme.BodyGray,
};
content.Controls.Add(label);
// An auto-sized label grows in width only, so capping MaximumSize to the content's inner width
// makes it wrap, and the height of 0 leaves height unlimited. For example, a content width of 300
// with 12 px padding on each side caps the label at 276. Widths of 0 or less, such as before
// layout, are skipped.
content.SizeChanged += (_, _) =>
{
var width = content.ClientSize.Width - content.Padding.Horizontal;
if (width > 0) label.MaximumSize = new Size(width, 0);
};
note.Controls.Add(content);
note.Controls.Add(accent);
return note;
}
public static void StyleFieldCaption(Label label)
{
label.Font = CaptionFont;
label.ForeColor = Theme.BodyGray;
label.TextAlign = ContentAlignment.MiddleLeft;
label.AutoEllipsis = true;
}
public static void StyleChoice(ButtonBase choice)
{
choice.Font = BodyFont;
choice.ForeColor = Theme.Ink;
choice.BackColor = Color.Transparent;
choice.TextAlign = ContentAlignment.MiddleLeft;
choice.Cursor = Cursors.Hand;
}
/// <summary>
/// When a size is given, Dock is cleared first, because a docked button would ignore the Size.
/// </summary>
public static void StylePrimary(Button button, Size? size = null)
{
button.FlatStyle = FlatStyle.Flat;
button.FlatAppearance.BorderSize = 0;
button.BackColor = Theme.Navy;
button.ForeColor = Color.White;
button.FlatAppearance.MouseOverBackColor = Theme.Coral;
button.FlatAppearance.MouseDownBackColor = Theme.Coral;
button.Font = ButtonFont;
button.UseVisualStyleBackColor = false;
button.Cursor = Cursors.Hand;

button.TextAlign = ContentAlignment.MiddleCenter;
button.Image = null;
// StyleDismiss below does the same but also turns AutoSize off, which this method leaves
// unchanged.
if (size is { } s)
{
button.Dock = DockStyle.None;
button.Size = s;
}
}
public static void StyleSecondary(Button button)
{
button.FlatStyle = FlatStyle.Flat;
button.FlatAppearance.BorderSize = 1;
button.FlatAppearance.BorderColor = Theme.FieldBorder;
button.FlatAppearance.MouseOverBackColor = Theme.CardBg;
button.BackColor = Color.White;
button.ForeColor = Theme.Navy;
button.Font = ButtonFont;
button.UseVisualStyleBackColor = false;
button.Cursor = Cursors.Hand;
button.Image = null;
}
public static void StyleDismiss(Button button, Size? size = null)
{
button.FlatStyle = FlatStyle.Flat;
button.FlatAppearance.BorderSize = 0;
button.BackColor = Color.White;
button.ForeColor = Theme.Navy;
button.FlatAppearance.MouseOverBackColor = Theme.CardBg;
button.FlatAppearance.MouseDownBackColor = Theme.CardBg;
button.Font = ButtonFont;
button.UseVisualStyleBackColor = false;
button.Cursor = Cursors.Hand;
button.TextAlign = ContentAlignment.MiddleCenter;
button.Image = null;
if (size is { } s)
{
button.Dock = DockStyle.None;
button.AutoSize = false;
button.Size = s;
}
}
public static void StyleInput(Control input)
{
input.Font = BodyFont;
input.ForeColor = Theme.Ink;
input.BackColor = Color.White;
switch (input)
{
case TextBox box:
box.BorderStyle = BorderStyle.FixedSingle;
break;
case NumericUpDown number:
number.BorderStyle = BorderStyle.FixedSingle;
// Mono docks the text part before its spinner, so the text runs under the spinner and hides a
// right-aligned number; the spinner docked first leaves the text the rest (a no-op elsewhere).
number.Controls.Cast<Control>().FirstOrDefault(c => c.Dock == DockStyle.Right)?.SendToBack();
break;
case DateTimePicker picker:
picker.CalendarMonthBackground = Color.White;
picker.CalendarForeColor = Theme.Ink;
picker.CalendarTitleBackColor = Theme.Navy;
picker.CalendarTitleForeColor = Color.White;
break;
}
}
/// <summary>
/// Keyed by ARGB value and diameter. Entries are only added, never removed.
/// </summary>
private static readonly Dictionary<(int, int), Bitmap> _dots = new();

/// <summary>
/// Repeated calls with the same colour and diameter return the same Bitmap instance, so a caller
/// that disposes it breaks every later user.
/// </summary>
public static Bitmap StatusDot(Color color, int diameter = 9)
{
var key = (color.ToArgb(), diameter);
if (_dots.TryGetValue(key, out var cached)) return cached;
var dot = new Bitmap(diameter, diameter);
using (var g = Graphics.FromImage(dot))
{
g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
g.Clear(Color.Transparent);
using var brush = new SolidBrush(color);
// The ellipse spans diameter - 1 so its right and bottom edges stay inside the bitmap: for 9, it
// covers pixels 0 through 8.
g.FillEllipse(brush, 0, 0, diameter - 1, diameter - 1);
}
_dots[key] = dot;
return dot;
}

/// <summary>
/// One column at 100% width. Row heights are left to SetRow.
/// </summary>
public static TableLayoutPanel NewRootTable(int rows)
{
var tlp = new TableLayoutPanel
{
Dock = DockStyle.Fill,
ColumnCount = 1,
RowCount = rows,
BackColor = Color.Transparent,
Margin = new Padding(0),
};
tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
return tlp;
}
/// <summary>
/// Pads with default RowStyles until the index exists, then replaces that entry. For example, with
/// 1 style and index 3, three defaults are added and then style 3 is set.
/// </summary>
public static void SetRow(TableLayoutPanel tlp, int index, SizeType type, float value)
{
while (tlp.RowStyles.Count <= index) tlp.RowStyles.Add(new RowStyle());
tlp.RowStyles[index] = new RowStyle(type, value);
}

/// <summary>
/// Detaches the list from the host, fills the card with it, and adds the heading last so it docks
/// at the top above the list.
/// </summary>
public static Panel ListCard(Control host, Control list, string headingText)
{
var card = new Panel
{
Dock = DockStyle.Fill,
BackColor = Theme.CardBg,
Padding = new Padding(CardPadding),
Margin = new Padding(0),
};
host.Controls.Remove(list);
list.Dock = DockStyle.Fill;
card.Controls.Add(list);
AddSectionHeading(card, headingText);
host.Controls.Add(card);
return card;
}
public static void StyleDataGrid(DataGridView grid)
{
grid.BorderStyle = BorderStyle.None;
grid.BackgroundColor = Color.White;
grid.GridColor = Theme.Hairline;
grid.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
// Header colours apply only with header visual styles off. The header selection colours match the
// normal ones so headers don't change colour when selected.
grid.EnableHeadersVisualStyles = false;
grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
grid.ColumnHeadersDefaultCellStyle.BackColor = Theme.Navy;
grid.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
grid.ColumnHeadersDefaultCellStyle.SelectionBackColor = Theme.Navy;
grid.ColumnHeadersDefaultCellStyle.SelectionForeColor = Color.White;
grid.ColumnHeadersDefaultCellStyle.Font = CardTitleFont;
grid.ColumnHeadersDefaultCellStyle.Padding = new Padding(8, 0, 8, 0);
grid.ColumnHeadersHeight = 30;
grid.DefaultCellStyle.Font = BodyFont;
grid.DefaultCellStyle.ForeColor = Theme.Ink;
grid.DefaultCellStyle.BackColor = Color.White;
grid.DefaultCellStyle.SelectionBackColor = Theme.LightBlue;
grid.DefaultCellStyle.SelectionForeColor = Theme.Ink;
grid.DefaultCellStyle.Padding = new Padding(8, 0, 8, 0);
grid.AlternatingRowsDefaultCellStyle.BackColor = Theme.CardBg;
grid.AlternatingRowsDefaultCellStyle.SelectionBackColor = Theme.LightBlue;
grid.AlternatingRowsDefaultCellStyle.SelectionForeColor = Theme.Ink;
grid.RowTemplate.Height = 24;
}
/// <summary>
/// Turns off column auto-sizing so the widths set by FitRows stay. The paint handler removes
/// itself, so the second fit runs once, after columns created by binding exist.
/// </summary>
public static void FitColumnsToContent(DataGridView grid)
{
grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
grid.ScrollBars = ScrollBars.Both;

if (grid.Columns.Count > 0)
FitRows(grid);

void OnPaintFit(object? sender, PaintEventArgs e)
{
grid.Paint -= OnPaintFit;
FitRows(grid);
}
grid.Paint += OnPaintFit;
}
const int ColumnSlack = 4;

/// <summary>
/// Each column gets the widest of its header and its cells, plus ColumnSlack. The DataTable path
/// expects grid columns and rows to line up with the table's by position. For example, a header
/// measuring 60 gives 68, and a widest cell of 90 gives 98, so Width becomes 102.
/// </summary>
internal static void FitRows(DataGridView g)
{
var table = g.DataSource as DataTable;
foreach (DataGridViewColumn col in g.Columns)
{
col.SortMode = DataGridViewColumnSortMode.NotSortable;
col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
// Mono's preferred widths come out short of the text, so the measured text is the floor.
var width = Math.Max(col.GetPreferredWidth(DataGridViewAutoSizeColumnMode.ColumnHeader, true),
TextRenderer.MeasureText(col.HeaderText, g.ColumnHeadersDefaultCellStyle.Font ?? g.Font).Width + 8);
if (table is not null && col.Index < table.Columns.Count)
{
var font = col.DefaultCellStyle.Font ?? g.DefaultCellStyle.Font ?? g.Font;
// Only the six rows with the widest estimates are measured exactly. Measuring every cell would
// cost far more on large tables.
foreach (var row in WidestRows(table, col.Index, 6, font))
width = Math.Max(width, Math.Max(g.Rows[row].Cells[col.Index].PreferredSize.Width,
TextRenderer.MeasureText(Convert.ToString(table.Rows[row][col.Index]), font).Width + 8));
}
else
{
// An unbound grid, or a column beyond the table's columns, falls back to the preferred width over
// all cells.
width = Math.Max(width,
col.GetPreferredWidth(DataGridViewAutoSizeColumnMode.AllCellsExceptHeader, true));
}
col.Width = width + ColumnSlack;
}
}

/// <summary>
/// Returns up to count row indices whose distinct, non-empty texts have the largest estimated
/// widths, in no particular order.
/// </summary>
internal static List<int> WidestRows(DataTable table, int column, int count, Font font)
{
var glyph = new Dictionary<char, int>();
// Sums cached per-character widths. Kerning is ignored, so the result only ranks rows; FitRows
// measures the chosen rows again.
int Estimate(string s)
{
var total = 0;
foreach (var c in s)
{
if (!glyph.TryGetValue(c, out var w))
glyph[c] = w = TextRenderer.MeasureText(c.ToString(), font,
Size.Empty, TextFormatFlags.NoPadding).Width;
total += w;
}
return total;
}

var rows = new List<int>(count);
var seen = new List<string>(count);
var estimates = new List<int>(count);
for (var r = 0; r < table.Rows.Count; r++)
{
var text = table.Rows[r][column]?.ToString() ?? string.Empty;
// Empty values and texts already kept are skipped, so repeated values fill only one slot.
if (text.Length == 0 || seen.Contains(text)) continue;
var e = Estimate(text);
if (seen.Count < count)
{
seen.Add(text);
rows.Add(r);
estimates.Add(e);
continue;
}
// Once count texts are kept, a wider text replaces the narrowest one. On a tie the earlier row
// stays.
var narrow = 0;
for (var i = 1; i < estimates.Count; i++)
if (estimates[i] < estimates[narrow]) narrow = i;
if (e <= estimates[narrow]) continue;
seen[narrow] = text;
rows[narrow] = r;
estimates[narrow] = e;
}
return rows;
}

/// <summary>
/// A 1 px padding over the border colour shows as a 1 px frame around a child that fills the host.
/// </summary>
public static void FrameHost(Control host)
{
host.Padding = new Padding(1);
host.BackColor = Theme.FieldBorder;
}
/// <summary>
/// Caption and field sit side by side, with the field 8 px right of the
/// caption; trailingGap spaces it from the next control.
/// </summary>
public static Control LabelledField(Label caption, Control field, int fieldWidth, int trailingGap)
{
// A flow rather than a table: under Mono an auto-sized table inside a flow grows to the width
// the flow offers and pushes the next fields out of view.
var host = new FlowLayoutPanel
{
WrapContents = false,
AutoSize = true,
AutoSizeMode = AutoSizeMode.GrowAndShrink,
BackColor = Color.Transparent,
Margin = new Padding(0, 0, trailingGap, 0),
};

// Styling is applied here so callers pass plain controls. Dock is cleared so the flow places the
// controls and the given width holds.
StyleFieldCaption(caption);
caption.AutoSize = true;
caption.Dock = DockStyle.None;
caption.Anchor = AnchorStyles.Left;

StyleInput(field);
field.Dock = DockStyle.None;
field.Width = fieldWidth;
field.Anchor = AnchorStyles.Left;

// The 3 px top margin moves the caption down relative to the field.
caption.Margin = new Padding(0, 3, 0, 0);
field.Margin = new Padding(8, 0, 0, 0);
host.Controls.Add(caption);
host.Controls.Add(field);
return host;
}
/// <summary>
/// A null margin means zero margin, not the control's default.
/// </summary>
public static void AddCell(TableLayoutPanel tlp, Control child, int column, int row, Padding? margin = null)
{
child.Margin = margin ?? new Padding(0);
tlp.Controls.Add(child, column, row);
}
}
