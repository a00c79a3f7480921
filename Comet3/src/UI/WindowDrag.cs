using System.Drawing;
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
        // ReleaseCapture, and its user32 SendMessage is an empty stand-in, so there the window
        // follows the pointer itself.
        try { ReleaseCapture(); }
        catch (EntryPointNotFoundException)
        {
            Follow(form);
            return;
        }
        _ = SendMessage(form.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
    }

    /// <summary>Moves the window with the pointer until the left button is released.</summary>
    private static void Follow(Form form)
    {
        Point grab = new(Cursor.Position.X - form.Left, Cursor.Position.Y - form.Top);
        var timer = new System.Windows.Forms.Timer { Interval = 15 };
        timer.Tick += (_, _) =>
        {
            if ((Control.MouseButtons & MouseButtons.Left) == 0 || form.IsDisposed)
            {
                timer.Dispose();
                return;
            }
            form.Location = new Point(Cursor.Position.X - grab.X, Cursor.Position.Y - grab.Y);
        };
        timer.Start();
    }
}
