/*
 * Draws the program's icons as vector strokes and fills into new ARGB bitmaps and keeps every
 * result. Get builds a key from the glyph, the pixel size and the packed ARGB colour, and looks it
 * up under a lock on the shared dictionary. It calls Draw only on a miss, so later calls with the
 * same three values return the same Bitmap object. Draw scales a 24-unit coordinate space to the
 * requested pixel size, then switches on the glyph to issue drawing calls with one round-capped
 * pen and one solid brush; the gear is drawn by DrawGear. Nothing ever removes or disposes a
 * cached bitmap.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Comet3.UI;

/// <summary>
/// The program's icons, drawn as anti-aliased vector shapes on a 24-unit grid and scaled to the
/// asked size. Bitmaps are cached per glyph, size and colour and handed out shared: callers fetch
/// them in paint paths and must not dispose them.
/// </summary>
internal static class AppIcons
{
    public enum Glyph
    {
        TreeRoot, TreeModel, TreeStation, TreeDate, TreeTime, TreeSite,
        ChevronLeft, ChevronRight, Menu, NewStation, Options, About, UpdateAvailable,
        Minimize, Maximize, Restore, Close, Expand, Collapse, Cube, Server
    }

    private const float Grid = 24f;

    /// <summary>
    /// The colour is keyed as its ARGB integer because Color equality also compares name and
    /// known-colour state: Color.Red and Color.FromArgb(255, 255, 0, 0) differ as Color values but
    /// share one entry here. Each distinct size and colour adds another bitmap.
    /// </summary>
    private static readonly Dictionary<(Glyph, int, int), Bitmap> Cache = new();

    public static Bitmap Get(Glyph glyph, int size, Color color)
    {
        // The lock covers both the lookup and the drawing, so two threads asking for the same new
        // key get one bitmap, not two.
        lock (Cache)
        {
            var key = (glyph, size, color.ToArgb());
            if (!Cache.TryGetValue(key, out var bitmap))
            {
                // A size of zero or less makes the Bitmap constructor throw, and nothing is cached
                // for that key.
                bitmap = Draw(glyph, size, color);
                Cache[key] = bitmap;
            }
            return bitmap;
        }
    }

    private static Bitmap Draw(Glyph glyph, int size, Color color)
    {
        var bitmap = new Bitmap(size, size, PixelFormat.Format32bppArgb);
        using var g = Graphics.FromImage(bitmap);
        // Pixels that are never stroked keep alpha 0, so the icon sits on any background.
        g.Clear(Color.Transparent);
        g.SmoothingMode = SmoothingMode.AntiAlias;
        g.PixelOffsetMode = PixelOffsetMode.HighQuality;
        // Example: at size 16 the scale is 16 / 24 ≈ 0.667, so grid point (12, 12) lands at pixel
        // (8, 8) and the 2-unit pen draws about 1.33 pixels wide.
        g.ScaleTransform(size / Grid, size / Grid);
        using var pen = new Pen(color, 2f) { StartCap = LineCap.Round, EndCap = LineCap.Round, LineJoin = LineJoin.Round };
        using var brush = new SolidBrush(color);

        switch (glyph)
        {
            case Glyph.TreeRoot:
                // A small hierarchy: one box above two.
                g.DrawRectangle(pen, 8, 3, 8, 6);
                g.DrawRectangle(pen, 3, 15, 7, 6);
                g.DrawRectangle(pen, 14, 15, 7, 6);
                // The connector runs from the top box's bottom edge (y 9) down to y 12, across to
                // x 6.5, the centre of the left box (3 + 7 / 2), and down to that box's top at y
                // 15.
                g.DrawLines(pen, new PointF[] { new(12, 9), new(12, 12), new(6.5f, 12), new(6.5f, 15) });
                // The branch starts at the junction (12, 12) and ends at x 17.5, the centre of the
                // right box (14 + 7 / 2).
                g.DrawLines(pen, new PointF[] { new(12, 12), new(17.5f, 12), new(17.5f, 15) });
                break;
            case Glyph.TreeModel:
                // A folder.
                g.DrawLines(pen, new PointF[] { new(3, 19), new(3, 5), new(9, 5), new(11, 8), new(21, 8), new(21, 19), new(3, 19) });
                g.DrawLine(pen, 3, 11, 21, 11);
                break;
            case Glyph.TreeStation:
                // An instrument case with a display, keys and an antenna.
                g.DrawRectangle(pen, 3, 8, 18, 13);
                g.DrawRectangle(pen, 6, 11, 7, 5);
                g.FillEllipse(brush, 15.5f, 11.5f, 2.5f, 2.5f);
                g.FillEllipse(brush, 15.5f, 15.5f, 2.5f, 2.5f);
                g.DrawLine(pen, 12, 8, 17, 3);
                break;
            case Glyph.TreeDate:
                // A calendar sheet.
                g.DrawRectangle(pen, 3, 5, 18, 16);
                g.DrawLine(pen, 3, 10, 21, 10);
                g.DrawLine(pen, 8, 3, 8, 7);
                g.DrawLine(pen, 16, 3, 16, 7);
                g.FillRectangle(brush, 7, 13, 3, 3);
                g.FillRectangle(brush, 14, 13, 3, 3);
                break;
            case Glyph.TreeTime:
                // A clock.
                g.DrawEllipse(pen, 3, 3, 18, 18);
                g.DrawLines(pen, new PointF[] { new(12, 7), new(12, 12), new(16, 14) });
                break;
            case Glyph.TreeSite:
                // A map pin.
                using (var pin = new GraphicsPath())
                {
                    // The arc lies on a circle of radius 7 centred at (12, 9). It runs clockwise
                    // from 140° to 400°, which is 40°. Its end is about (17.4, 13.5), where the
                    // next line starts, and CloseFigure joins the tip back to the arc's start.
                    pin.AddArc(5, 2, 14, 14, 140, 260);
                    pin.AddLine(17.4f, 13.5f, 12, 22);
                    pin.CloseFigure();
                    g.DrawPath(pen, pin);
                }
                g.DrawEllipse(pen, 9.5f, 6.5f, 5, 5);
                break;
            case Glyph.ChevronLeft:
                g.DrawLines(pen, new PointF[] { new(15, 5), new(8, 12), new(15, 19) });
                break;
            case Glyph.ChevronRight:
                g.DrawLines(pen, new PointF[] { new(9, 5), new(16, 12), new(9, 19) });
                break;
            case Glyph.Menu:
                g.DrawLine(pen, 4, 6, 20, 6);
                g.DrawLine(pen, 4, 12, 20, 12);
                g.DrawLine(pen, 4, 18, 20, 18);
                break;
            case Glyph.NewStation:
                // A plus in a circle.
                g.DrawEllipse(pen, 3, 3, 18, 18);
                g.DrawLine(pen, 12, 8, 12, 16);
                g.DrawLine(pen, 8, 12, 16, 12);
                break;
            case Glyph.Options:
                DrawGear(g, pen);
                break;
            case Glyph.About:
                // An "i" in a circle.
                g.DrawEllipse(pen, 3, 3, 18, 18);
                // The dot's centre, 10.75 + 2.5 / 2 = 12, lines up with the stem at x 12.
                g.FillEllipse(brush, 10.75f, 6.5f, 2.5f, 2.5f);
                g.DrawLine(pen, 12, 11, 12, 17);
                break;
            case Glyph.UpdateAvailable:
                // An arrow down onto a tray.
                g.DrawLine(pen, 12, 3, 12, 15);
                g.DrawLines(pen, new PointF[] { new(7, 10), new(12, 15), new(17, 10) });
                g.DrawLines(pen, new PointF[] { new(4, 15), new(4, 20), new(20, 20), new(20, 15) });
                break;
            case Glyph.Minimize:
                g.DrawLine(pen, 6, 12, 18, 12);
                break;
            case Glyph.Maximize:
                g.DrawRectangle(pen, 6, 6, 12, 12);
                break;
            case Glyph.Restore:
                // The back window shows only where the front one does not cover it.
                g.DrawRectangle(pen, 5, 9, 10, 10);
                // The back window is an open polyline that starts on the front rectangle's top
                // edge at (9, 9) and stops on its right edge at (15, 15), so no stroke crosses the
                // front window.
                g.DrawLines(pen, new PointF[] { new(9, 9), new(9, 5), new(19, 5), new(19, 15), new(15, 15) });
                break;
            case Glyph.Close:
                g.DrawLine(pen, 6, 6, 18, 18);
                g.DrawLine(pen, 18, 6, 6, 18);
                break;
            case Glyph.Expand:
                // Two chevrons pointing apart: unfold.
                g.DrawLines(pen, new PointF[] { new(7, 8), new(12, 3), new(17, 8) });
                g.DrawLines(pen, new PointF[] { new(7, 16), new(12, 21), new(17, 16) });
                break;
            case Glyph.Collapse:
                // Two chevrons pointing together: fold.
                g.DrawLines(pen, new PointF[] { new(7, 4), new(12, 9), new(17, 4) });
                g.DrawLines(pen, new PointF[] { new(7, 20), new(12, 15), new(17, 20) });
                break;
            case Glyph.Cube:
                // An isometric cube.
                g.DrawPolygon(pen, new PointF[] { new(12, 2.5f), new(20.5f, 7), new(20.5f, 17), new(12, 21.5f), new(3.5f, 17), new(3.5f, 7) });
                g.DrawLines(pen, new PointF[] { new(3.5f, 7), new(12, 11.5f), new(20.5f, 7) });
                g.DrawLine(pen, 12, 11.5f, 12, 21.5f);
                break;
            case Glyph.Server:
                // Two rack units with a status light each.
                g.DrawRectangle(pen, 3, 4, 18, 7);
                g.DrawRectangle(pen, 3, 13, 18, 7);
                g.FillEllipse(brush, 15.5f, 6.25f, 2.5f, 2.5f);
                g.FillEllipse(brush, 15.5f, 15.25f, 2.5f, 2.5f);
                g.DrawLine(pen, 6.5f, 7.5f, 11, 7.5f);
                g.DrawLine(pen, 6.5f, 16.5f, 11, 16.5f);
                break;
        }
        return bitmap;
    }

    /// <summary>Eight teeth around a ring with a hole.</summary>
    private static void DrawGear(Graphics g, Pen pen)
    {
        const int teeth = 8;
        var points = new List<PointF>();
        // There are 32 corners, 11.25° apart. Corners with i % 4 of 0 and 1 sit on radius 9.5, and
        // 2 and 3 on radius 7. The half-step offset centres each tooth tip on a multiple of 45°: i
        // = 0 and 1 fall at −5.625° and +5.625°.
        for (int i = 0; i < teeth * 4; i++)
        {
            // Each tooth takes four corners: two on the outer radius, two on the root radius.
            double angle = (i - 0.5) * Math.PI * 2 / (teeth * 4);
            float radius = i % 4 < 2 ? 9.5f : 7f;
            points.Add(new PointF(12 + radius * (float)Math.Cos(angle), 12 + radius * (float)Math.Sin(angle)));
        }
        g.DrawPolygon(pen, points.ToArray());
        // The hole is 6 units across, centred on the gear at (12, 12).
        g.DrawEllipse(pen, 9, 9, 6, 6);
    }
}
