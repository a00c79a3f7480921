/*
 * Holds the program's fixed colours and action-button size, and hands out fonts from a
 * lock-guarded cache keyed by requested family, size and style. Book and Light pass their fixed
 * family name to GetFont. On a miss, GetFont resolves that name against the installed fonts and
 * creates the Font once; later requests with the same key return that same instance, and none is
 * ever removed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;

namespace Comet3.UI;

/// <summary>
/// The program's colours, standard sizes and fonts. Fonts are cached and shared: callers fetch them
/// in paint paths and never dispose them.
/// </summary>
internal static class Theme
{
public static readonly Color Navy = Color.FromArgb(44, 80, 120);
public static readonly Color NavyHover = Color.FromArgb(60, 98, 140);
public static readonly Color CloseHover = Color.Crimson;
public static readonly Color Coral = Color.FromArgb(255, 105, 82);
public static readonly Color CardBg = Color.FromArgb(244, 246, 249);
public static readonly Color FieldBorder = Color.FromArgb(206, 212, 218);
public static readonly Color Hairline = Color.FromArgb(228, 231, 235);
public static readonly Color Ink = Color.FromArgb(33, 37, 41);
public static readonly Color BodyGray = Color.FromArgb(80, 86, 96);
public static readonly Color MutedGray = Color.FromArgb(125, 132, 142);
public static readonly Color LightBlue = Color.FromArgb(204, 232, 255);
public static readonly Color StatusOk = Color.FromArgb(46, 160, 67);
public static readonly Color StatusBusy = Color.FromArgb(240, 160, 40);
public static readonly Color StatusIdle = Color.FromArgb(160, 166, 174);
public static readonly Color TabActive = Color.White;
/// <summary>
/// Static fields initialise in textual order, so this works only while Navy is declared above it;
/// otherwise it would read Color.Empty.
/// </summary>
public static readonly Color TabActiveText = Navy;
public static readonly Color TabIdle = Color.FromArgb(60, 109, 163);
public static readonly Color TabIdleText = Color.White;
public static readonly Color TabHover = Color.FromArgb(84, 130, 181);

public static readonly Size ActionButtonSize = new Size(172, 40);

private const string BookFamily = "Sharp Grotesk Book 20";
private const string LightFamily = "Sharp Grotesk Light 20";
private const string FallbackFamily = "Segoe UI";

/// <summary>
/// The key holds the requested family name, not the resolved one. If both Book and Light fall back
/// to Segoe UI, each still gets its own Font object.
/// </summary>
private static readonly Dictionary<(string Family, float Size, FontStyle Style), Font> Fonts = new();

public static Font Book(float size, FontStyle style = FontStyle.Regular) => GetFont(BookFamily, size, style);

public static Font Light(float size, FontStyle style = FontStyle.Regular) => GetFont(LightFamily, size, style);

private static Font GetFont(string family, float size, FontStyle style)
{
lock (Fonts)
{
var key = (family, size, style);
if (!Fonts.TryGetValue(key, out var font))
{
// Family resolution runs only on a cache miss, and each miss enumerates the installed fonts again.
font = new Font(ResolveFamily(family), size, style);
Fonts[key] = font;
}
return font;
}
}

/// <summary>
/// The named family when it is installed, else Segoe UI, else the system's default family.
/// </summary>
private static string ResolveFamily(string family)
{
using var installed = new InstalledFontCollection();
var names = installed.Families.Select(f => f.Name).ToList();
foreach (var candidate in new[] { family, FallbackFamily })
{
// The match ignores case. The requested family is tried first, then Segoe UI.
if (names.Contains(candidate, StringComparer.OrdinalIgnoreCase))
return candidate;
}
// This is reached when neither name is installed.
return SystemFonts.DefaultFont.FontFamily.Name;
}
}
