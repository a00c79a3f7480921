/*
 * Reads the assembly's informational version and, when it carries a pre-release tag, returns a
 * left-docked navy panel that paints the upper-cased tag in white on a coral rounded pill.
 * Otherwise it returns null and the header shows no badge.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;

namespace Comet3.UI;

/// <summary>
/// The pre-release badge of the window header, read from the assembly's informational version:
/// "3.1.0-beta.2+sha" shows a coral "BETA.2" pill, a release version shows none.
/// </summary>
internal static class BuildBadge
{
    public static Control? CreateVersionBadge()
    {
        // A missing attribute yields "", which has no dash and so gives null.
        string version = typeof(BuildBadge).Assembly
            .GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion ?? "";
        // Build metadata after '+' is no pre-release tag.
        int plus = version.IndexOf('+');
        if (plus >= 0) version = version.Substring(0, plus);
        int dash = version.IndexOf('-');
        // Example: "3.1.0-beta.2+sha" is cut to "3.1.0-beta.2", the first dash is at index 5, and
        // the tag becomes "BETA.2". A trailing dash, as in "3.1.0-", would leave an empty tag, so
        // it also yields null.
        if (dash < 0 || dash == version.Length - 1) return null;
        return CreatePill(version.Substring(dash + 1).ToUpperInvariant());
    }

    private static Control CreatePill(string tag)
    {
        Font font = Theme.Book(8.25f, FontStyle.Bold);
        // The text is measured once here. Both the panel width, the text width plus 16, and the
        // paint handler reuse that measurement.
        Size text = TextRenderer.MeasureText(tag, font);
        var pill = new Panel
        {
            Dock = DockStyle.Left,
            Width = text.Width + 16,
            BackColor = Theme.Navy,
            Margin = new Padding(0),
        };
        pill.Paint += (_, e) =>
        {
            // The pill is inset 4 pixels on each side and is 4 pixels taller than the text,
            // centred vertically in whatever height the docked panel gets.
            var bounds = new Rectangle(4, (pill.Height - text.Height - 4) / 2, pill.Width - 8, text.Height + 4);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (var path = new GraphicsPath())
            using (var brush = new SolidBrush(Theme.Coral))
            {
                // Half-circle ends of the pill's height.
                path.AddArc(bounds.Left, bounds.Top, bounds.Height, bounds.Height, 90, 180);
                // Each arc's diameter equals the pill's height, which makes both ends exact half
                // circles.
                path.AddArc(bounds.Right - bounds.Height, bounds.Top, bounds.Height, bounds.Height, 270, 180);
                path.CloseFigure();
                e.Graphics.FillPath(brush, path);
            }
            TextRenderer.DrawText(e.Graphics, tag, font, bounds, Color.White,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
        };
        return pill;
    }
}
