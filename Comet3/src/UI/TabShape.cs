using System.Drawing;
using System.Drawing.Drawing2D;

namespace Comet3.UI;

/// <summary>
/// Shapes of the owner-drawn tabs: the nav tabs along the top strip have a rounded top with an
/// accent bar along it, the side tabs a rounded right edge.
/// </summary>
internal static class TabShape
{
    private const int Radius = 5;
    private const int AccentThickness = 3;

    /// <summary>A w × h rectangle whose two right corners are rounded with radius r.</summary>
    public static GraphicsPath RightRoundedPath(int w, int h, int r)
    {
        int d = Math.Min(2 * r, Math.Min(w, h));
        var path = new GraphicsPath();
        path.AddLine(0, 0, w - d / 2f, 0);
        path.AddArc(w - d, 0, d, d, 270, 90);
        path.AddArc(w - d, h - d, d, d, 0, 90);
        path.AddLine(w - d / 2f, h, 0, h);
        path.CloseFigure();
        return path;
    }

    /// <summary>
    /// One nav-tab background: the strip colour behind, a tab with rounded top corners in
    /// <paramref name="fill"/>, and a bar of <paramref name="accent"/> along its top edge. The
    /// caller owns and disposes the bitmap.
    /// </summary>
    public static Bitmap Build(int width, int height, Color fill, Color background, Color accent)
    {
        var bitmap = new Bitmap(Math.Max(1, width), Math.Max(1, height));
        using var g = Graphics.FromImage(bitmap);
        g.Clear(background);
        g.SmoothingMode = SmoothingMode.AntiAlias;
        using var shape = TopRoundedPath(width, height, Radius);
        using (var accentBrush = new SolidBrush(accent))
            g.FillPath(accentBrush, shape);
        // The fill is clipped to the shape so its rounded corners stay rounded below the bar.
        g.SetClip(shape);
        using (var fillBrush = new SolidBrush(fill))
            g.FillRectangle(fillBrush, 0, AccentThickness, width, height - AccentThickness);
        return bitmap;
    }

    private static GraphicsPath TopRoundedPath(int w, int h, int r)
    {
        int d = Math.Min(2 * r, Math.Min(w, h));
        var path = new GraphicsPath();
        path.AddArc(0, 0, d, d, 180, 90);
        path.AddArc(w - d, 0, d, d, 270, 90);
        path.AddLine(w, d / 2f, w, h);
        path.AddLine(w, h, 0, h);
        path.CloseFigure();
        return path;
    }
}
