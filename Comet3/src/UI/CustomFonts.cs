using System.Drawing;

namespace Comet3.UI;

/// <summary>
/// The Options dialog's name for the program's fonts; the fonts themselves are Theme's, so both
/// names hand out the same cached instances.
/// </summary>
internal static class CustomFonts
{
    public static Font Book(float size) => Theme.Book(size);

    public static Font Light(float size) => Theme.Light(size);
}
