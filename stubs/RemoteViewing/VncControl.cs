// Stand-in for the RemoteViewing library's Windows Forms viewer (RemoteViewing.Windows.Forms),
// which no package registry serves: paints the framebuffer of a VncClient scaled to fit, and with
// AllowInput sends mouse and keyboard to the server. Only the members Comet3 uses.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RemoteViewing.Vnc;

namespace RemoteViewing.Windows.Forms
{
    /// <summary>Shows the screen of the VNC server <see cref="Client"/> is connected to.</summary>
    public class VncControl : Control
    {
        private VncClient? client;
        private Bitmap? bitmap;
        private int buttons;

        public VncControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
        }

        /// <summary>Clipboard sharing is not supported by this stand-in; the flags are kept only.</summary>
        public bool AllowClipboardSharingFromServer { get; set; }

        public bool AllowClipboardSharingToServer { get; set; }

        /// <summary>Send mouse and keyboard to the server.</summary>
        public bool AllowInput { get; set; } = true;

        /// <summary>The remote cursor is not drawn by this stand-in (the server may draw it into the screen).</summary>
        public bool AllowRemoteCursor { get; set; }

        /// <summary>Kept only: the local cursor always shows, as no remote cursor is drawn.</summary>
        public bool HideLocalCursor { get; set; }

        /// <summary>The client whose framebuffer is shown; null for none.</summary>
        public VncClient? Client
        {
            get => client;
            set
            {
                if (client != null)
                {
                    client.FramebufferChanged -= Client_FramebufferChanged;
                    client.Closed -= Client_Closed;
                }
                client = value;
                if (client != null)
                {
                    client.FramebufferChanged += Client_FramebufferChanged;
                    client.Closed += Client_Closed;
                }
                CopyFramebuffer();
            }
        }

        private void Client_FramebufferChanged(object? sender, EventArgs e)
        {
            if (IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(CopyFramebuffer));
            }
        }

        private void Client_Closed(object? sender, EventArgs e)
        {
            if (IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(CopyFramebuffer));
            }
        }

        /// <summary>Copy the client's framebuffer into the bitmap that is painted.</summary>
        private void CopyFramebuffer()
        {
            var c = client;
            if (c == null || c.Width == 0 || c.Height == 0)
            {
                bitmap?.Dispose();
                bitmap = null;
                Invalidate();
                return;
            }
            if (bitmap == null || bitmap.Width != c.Width || bitmap.Height != c.Height)
            {
                bitmap?.Dispose();
                bitmap = new Bitmap(c.Width, c.Height, PixelFormat.Format32bppRgb);
            }
            var data = bitmap.LockBits(new Rectangle(0, 0, c.Width, c.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppRgb);
            try
            {
                lock (c.Framebuffer)
                {
                    for (int row = 0; row < c.Height; row++)
                    {
                        Marshal.Copy(c.Framebuffer, row * c.Width * 4, data.Scan0 + row * data.Stride, c.Width * 4);
                    }
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
            Invalidate();
        }

        /// <summary>Where the screen is drawn: scaled to fit, centred, aspect kept.</summary>
        private Rectangle ScreenBounds()
        {
            if (bitmap == null)
            {
                return Rectangle.Empty;
            }
            float scale = Math.Min((float)ClientSize.Width / bitmap.Width, (float)ClientSize.Height / bitmap.Height);
            int w = (int)(bitmap.Width * scale), h = (int)(bitmap.Height * scale);
            return new Rectangle((ClientSize.Width - w) / 2, (ClientSize.Height - h) / 2, w, h);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            if (bitmap != null)
            {
                e.Graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
                e.Graphics.DrawImage(bitmap, ScreenBounds());
            }
            base.OnPaint(e);
        }

        private void SendPointer(MouseEventArgs e, int wheel = 0)
        {
            var bounds = ScreenBounds();
            if (!AllowInput || client == null || bitmap == null || bounds.Width == 0 || bounds.Height == 0)
            {
                return;
            }
            int x = Math.Max(0, Math.Min(bitmap.Width - 1, (e.X - bounds.X) * bitmap.Width / bounds.Width));
            int y = Math.Max(0, Math.Min(bitmap.Height - 1, (e.Y - bounds.Y) * bitmap.Height / bounds.Height));
            client.SendPointerEvent(x, y, buttons | wheel);
            if (wheel != 0)
            {
                client.SendPointerEvent(x, y, buttons);
            }
        }

        private static int ButtonBit(MouseButtons b)
        {
            return b == MouseButtons.Left ? 1 : b == MouseButtons.Middle ? 2 : b == MouseButtons.Right ? 4 : 0;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            buttons |= ButtonBit(e.Button);
            SendPointer(e);
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            buttons &= ~ButtonBit(e.Button);
            SendPointer(e);
            base.OnMouseUp(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            SendPointer(e);
            base.OnMouseMove(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            SendPointer(e, e.Delta > 0 ? 8 : 16);
            base.OnMouseWheel(e);
        }

        /// <summary>X keysyms of the keys that type no character.</summary>
        private static readonly Dictionary<Keys, int> Keysyms = new Dictionary<Keys, int>
        {
            [Keys.Back] = 0xff08, [Keys.Tab] = 0xff09, [Keys.Enter] = 0xff0d, [Keys.Escape] = 0xff1b,
            [Keys.Delete] = 0xffff, [Keys.Home] = 0xff50, [Keys.Left] = 0xff51, [Keys.Up] = 0xff52,
            [Keys.Right] = 0xff53, [Keys.Down] = 0xff54, [Keys.PageUp] = 0xff55, [Keys.PageDown] = 0xff56,
            [Keys.End] = 0xff57, [Keys.Insert] = 0xff63, [Keys.ShiftKey] = 0xffe1, [Keys.ControlKey] = 0xffe3,
            [Keys.Menu] = 0xffe9, [Keys.F1] = 0xffbe, [Keys.F2] = 0xffbf, [Keys.F3] = 0xffc0, [Keys.F4] = 0xffc1,
            [Keys.F5] = 0xffc2, [Keys.F6] = 0xffc3, [Keys.F7] = 0xffc4, [Keys.F8] = 0xffc5, [Keys.F9] = 0xffc6,
            [Keys.F10] = 0xffc7, [Keys.F11] = 0xffc8, [Keys.F12] = 0xffc9,
        };

        protected override bool IsInputKey(Keys keyData)
        {
            return Keysyms.ContainsKey(keyData & Keys.KeyCode) || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (AllowInput && client != null && Keysyms.TryGetValue(e.KeyCode, out int keysym))
            {
                client.SendKeyEvent(keysym, true);
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (AllowInput && client != null && Keysyms.TryGetValue(e.KeyCode, out int keysym))
            {
                client.SendKeyEvent(keysym, false);
                e.Handled = true;
            }
            base.OnKeyUp(e);
        }

        /// <summary>A typed character: its keysym is its code (Latin-1), or 0x01000000 + code beyond.</summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (AllowInput && client != null && e.KeyChar >= ' ')
            {
                int keysym = e.KeyChar < 0x100 ? e.KeyChar : 0x01000000 | e.KeyChar;
                client.SendKeyEvent(keysym, true);
                client.SendKeyEvent(keysym, false);
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Client = null;
                bitmap?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
