using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Comet3.UI;

/// <summary>
/// Window drag for the frameless forms: a left press on a title bar or any other drag surface
/// hands the move to the window manager as a press on the caption. Each form's GenericMouseDown
/// handler calls <see cref="Begin"/>.
/// </summary>
internal static class WindowDrag
{
    private const int WM_NCLBUTTONDOWN = 0xA1;
    private const int HT_CAPTION = 0x2;

    [DllImport("user32.dll")] private static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
    [DllImport("user32.dll")] private static extern bool ReleaseCapture();

    public static void Begin(Form form, MouseEventArgs e)
    {
        if (e.Button != MouseButtons.Left)
            return;

        // Mouse capture is released first. Otherwise the control that was clicked keeps the mouse
        // and the non-client drag started by the next line does not begin. Mono has no
        // ReleaseCapture; the message below still reaches the window there.
        try { ReleaseCapture(); }
        catch (EntryPointNotFoundException) { }
        _ = SendMessage(form.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
    }
}
