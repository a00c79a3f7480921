/*
 * Paints a row of equal-width text segments and keeps one selected index, with -1 in _hoverIndex
 * meaning no hover. Setting Segments resizes the control to the widest text times the count. The
 * mouse X position maps to a segment by integer division. Clicking sets SelectedIndex, which
 * raises SelectedIndexChanged only when the value changes. SetSelectedIndexSilently changes it
 * without raising the event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Comet3.UI;

/// <summary>
/// A single-select segmented control that paints its own segments. The
/// hovered or selected segment is drawn as a pill whose ends are half-circles
/// of the segment's height; the selected one is filled coral.
/// </summary>
internal sealed class SegmentedToggle : Control
{
private string[] _segments = Array.Empty<string>();
private int _selectedIndex;
private int _hoverIndex = -1;
public const int SegmentPadding = 12;

public SegmentedToggle()
{
SetStyle(ControlStyles.AllPaintingInWmPaint |
ControlStyles.OptimizedDoubleBuffer |
ControlStyles.UserPaint |
ControlStyles.ResizeRedraw |
ControlStyles.SupportsTransparentBackColor, true);
BackColor = Color.Transparent;
ForeColor = Theme.Navy;
Font = Theme.Book(8.25f, FontStyle.Regular);
Height = 28;
Cursor = Cursors.Hand;
}

public event EventHandler? SelectedIndexChanged;

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public string[] Segments
{
get => _segments;
set
{
_segments = value ?? Array.Empty<string>();
// A shorter list resets an out-of-range selection to 0 without raising the event.
if (_selectedIndex >= _segments.Length) _selectedIndex = 0;
ApplyPreferredWidth();
Invalidate();
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public int SelectedIndex
{
get => _selectedIndex;
set
{
// With 3 segments, a value of 7 becomes 2 and -1 becomes 0. With no segments the index stays 0.
var clamped = _segments.Length == 0 ? 0 : Math.Max(0, Math.Min(value, _segments.Length - 1));
if (clamped == _selectedIndex) return;
_selectedIndex = clamped;
Invalidate();
SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
}
}

/// <summary>
/// Does nothing when there are no segments, and never raises SelectedIndexChanged.
/// </summary>
public void SetSelectedIndexSilently(int index)
{
if (_segments.Length == 0) return;
_selectedIndex = Math.Max(0, Math.Min(index, _segments.Length - 1));
Invalidate();
}

public void ApplyPreferredWidth()
{
if (_segments.Length == 0) { Width = 0; return; }
using var g = CreateGraphics();
var widest = _segments.Select(text => (int)Math.Ceiling(g.MeasureString(text, Font).Width)).DefaultIfEmpty(0).Max();
// Every segment gets the widest text's width plus padding. For example, a widest text of 40 with 3
// segments gives (40 + 24) * 3 = 192.
Width = (widest + 2 * SegmentPadding) * _segments.Length;
}

/// <summary>
/// Integer division: a width of 100 with 3 segments gives 33 each. The painter gives the leftover
/// pixel to the last segment.
/// </summary>
private int SegmentWidth => _segments.Length == 0 ? Width : Width / _segments.Length;

private int IndexFromPoint(Point location)
{
if (_segments.Length == 0 || !ClientRectangle.Contains(location)) return -1;
// Math.Max keeps the divisor at 1 when the width is smaller than the segment count. The clamp then
// maps the last segment's extra pixels, such as x = 99 giving 3, back to index 2.
var index = location.X / Math.Max(1, SegmentWidth);
return Math.Max(0, Math.Min(index, _segments.Length - 1));
}

protected override void OnMouseDown(MouseEventArgs e)
{
base.OnMouseDown(e);
if (e.Button != MouseButtons.Left) return;
var index = IndexFromPoint(e.Location);
if (index >= 0) SelectedIndex = index;
}

protected override void OnMouseMove(MouseEventArgs e)
{
base.OnMouseMove(e);
var index = IndexFromPoint(e.Location);
if (index == _hoverIndex) return;
_hoverIndex = index;
Invalidate();
}

protected override void OnMouseLeave(EventArgs e)
{
base.OnMouseLeave(e);
if (_hoverIndex == -1) return;
_hoverIndex = -1;
Invalidate();
}

protected override void OnPaint(PaintEventArgs e)
{
if (_segments.Length == 0 || Width < 2 || Height < 2) return;
var g = e.Graphics;
g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

var segmentWidth = SegmentWidth;
for (var i = 0; i < _segments.Length; i++)
{
var selected = i == _selectedIndex;
var hovered = i == _hoverIndex;
var cell = new RectangleF(i * segmentWidth, 0,
i == _segments.Length - 1 ? Width - i * segmentWidth : segmentWidth, Height);
if (selected || hovered)
{
// Shrunk by 1 px on each side so the pill stays inside its cell and doesn't touch its neighbours.
using var path = Capsule(RectangleF.Inflate(cell, -1, -1));
using var fill = new SolidBrush(selected ? Theme.Coral : Theme.CardBg);
g.FillPath(fill, path);
}
using var format = new StringFormat
{
Alignment = StringAlignment.Center,
LineAlignment = StringAlignment.Center,
Trimming = StringTrimming.None,
FormatFlags = StringFormatFlags.NoWrap,
};
using var textBrush = new SolidBrush(selected ? Color.White : Theme.Navy);
g.DrawString(_segments[i], Font, textBrush, cell, format);
}
}

/// <summary>
/// A pill outline whose ends are perfect half-circles at any height, so the
/// shape scales cleanly with the control instead of stretching.
/// </summary>
private static System.Drawing.Drawing2D.GraphicsPath Capsule(RectangleF bounds)
{
var path = new System.Drawing.Drawing2D.GraphicsPath();
var d = bounds.Height;
// The left arc sweeps from the bottom round to the top, the right arc from the top round to the
// bottom. The joining line and CloseFigure supply the straight top and bottom edges.
path.AddArc(bounds.X, bounds.Y, d, d, 90, 180);
path.AddArc(bounds.Right - d, bounds.Y, d, d, 270, 180);
path.CloseFigure();
return path;
}
}
