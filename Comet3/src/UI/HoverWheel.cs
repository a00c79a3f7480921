namespace Comet3.UI;

/// <summary>
/// Routes mouse-wheel input to the registered region under the cursor instead of only the
/// focused window. WinForms delivers WM_MOUSEWHEEL to the focused window, so this filters the
/// message before it's dispatched. Only a wheel the region's handler actually consumed is
/// stopped, so everything else still reaches its own control unchanged.
/// </summary>
internal static class HoverWheel
{
    private const int WM_MOUSEWHEEL = 0x020A;
    private static readonly List<Registration> _registrations = [];
    /// <summary>
    /// One process-wide filter serves every registration; later Attach calls only add to the list.
    /// </summary>
    private static bool _installed;

    /// <param name="handler">
    /// Receives the wheel delta; return true only to CONSUME the wheel (stop it reaching the
    /// focused window). When that would not actually scroll anything, return false — the wheel
    /// then keeps dispatching as if this region weren't filtering at all, the same as a region
    /// that simply isn't hovered.
    /// </param>
    public static void Attach(Control region, Func<int, bool> handler)
    {
        Registration registration = new() { Region = region, Handler = handler };
        _registrations.Add(registration);
        // Drop the registration with its region so the static list doesn't keep it alive.
        region.Disposed += (_, _) => _registrations.Remove(registration);
        if (_installed) return;
        Application.AddMessageFilter(new Filter());
        _installed = true;
    }

    private sealed class Registration
    {
        public required Control Region;
        public required Func<int, bool> Handler;
    }

    private sealed class Filter : IMessageFilter
    {
        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg != WM_MOUSEWHEEL) return false;

            // lParam carries the cursor position in signed screen coordinates, so windows
            // left of or above the primary monitor get negative values.
            long lp = (long)m.LParam;
            // Each 16-bit half is cast to short to keep the sign, e.g. 0xFFF6 becomes x = -10.
            Point pt = new((short)(lp & 0xFFFF), (short)((lp >> 16) & 0xFFFF));
            // The high word of wParam is the signed wheel delta, 120 per notch; negative means
            // turned toward the user.
            int delta = (short)((long)m.WParam >> 16 & 0xFFFF);

            // Most recent registration wins.
            for (int i = _registrations.Count - 1; i >= 0; i--)
            {
                Registration registration = _registrations[i];
                Control region = registration.Region;
                // Regions without a handle or hidden have no screen rectangle worth testing.
                if (region.IsDisposed || !region.IsHandleCreated || !region.Visible) continue;
                if (!region.RectangleToScreen(region.ClientRectangle).Contains(pt)) continue;

                // A region under the cursor but not able to consume the wheel this time (e.g. a
                // tab strip that is not overflowing) must not gobble it — keep scanning.
                if (registration.Handler(delta)) return true;
            }
            return false;
        }
    }
}
