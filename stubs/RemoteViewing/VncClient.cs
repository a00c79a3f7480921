// Stand-in for the RemoteViewing library's VNC client (RemoteViewing.Vnc), which no package
// registry serves: a plain RFB 3.3/3.7/3.8 client with only the members Comet3 uses. It does the
// handshake over the stream it is handed (security None or VNC password), asks for the framebuffer
// in raw encoding and keeps it for VncControl to paint.
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Threading;

namespace RemoteViewing.Vnc
{
    /// <summary>Why a VNC connection failed.</summary>
    public enum VncFailureReason
    {
        Unknown,
        WrongKindOfServer,
        ServerOfferedNoAuthenticationMethods,
        NoSupportedAuthenticationMethods,
        PasswordRequired,
        AuthenticationFailed,
        NetworkError,
        UnrecognizedProtocolElement,
    }

    /// <summary>A VNC connection failed for <see cref="Reason"/>.</summary>
    public class VncException : Exception
    {
        public VncException(string message, VncFailureReason reason, Exception? inner = null)
            : base(message, inner)
        {
            Reason = reason;
        }

        public VncFailureReason Reason { get; }
    }

    /// <summary>Options for <see cref="VncClient.Connect"/>.</summary>
    public class VncClientConnectOptions
    {
        /// <summary>The VNC password; null when none is given. Only the first 8 characters count.</summary>
        public char[]? Password { get; set; }
    }

    /// <summary>A VNC client: connect it to a stream, then read its framebuffer.</summary>
    public class VncClient : IDisposable
    {
        private Stream? stream;
        private readonly object writeLock = new object();
        private volatile bool closed;

        /// <summary>Most framebuffer updates asked for per second.</summary>
        public double MaxUpdateRate { get; set; } = 15;

        /// <summary>Anything the caller wants to keep with the client.</summary>
        public object? UserData { get; set; }

        internal int Width { get; private set; }
        internal int Height { get; private set; }

        /// <summary>The screen as 32-bit BGRX pixels, Width * Height * 4 bytes; lock it while reading.</summary>
        internal byte[] Framebuffer { get; private set; } = new byte[0];

        /// <summary>Raised on the reader thread after part of the framebuffer changed.</summary>
        internal event EventHandler? FramebufferChanged;

        /// <summary>Raised on the reader thread when the connection ends.</summary>
        internal event EventHandler? Closed;

        /// <summary>
        /// Run the handshake on the calling thread (it blocks), then read updates on a thread of
        /// its own. Throws <see cref="VncException"/> when the server refuses.
        /// </summary>
        public void Connect(Stream stream, VncClientConnectOptions options)
        {
            this.stream = stream;
            closed = false;
            try
            {
                Handshake(stream, options ?? new VncClientConnectOptions());
            }
            catch (Exception ex)
            {
                this.stream = null;
                if (ex is IOException)
                {
                    throw new VncException("The VNC connection failed: " + ex.Message, VncFailureReason.NetworkError, ex);
                }
                throw;
            }
            new Thread(ReadUpdates) { IsBackground = true, Name = "VNC reader" }.Start();
        }

        private void Handshake(Stream s, VncClientConnectOptions options)
        {
            // ProtocolVersion: "RFB 003.008\n"; answer with the highest of 3.3, 3.7 and 3.8 both know.
            string version = System.Text.Encoding.ASCII.GetString(ReadBytes(s, 12));
            if (!version.StartsWith("RFB ") || !int.TryParse(version.Substring(4, 3), out int major)
                || !int.TryParse(version.Substring(8, 3), out int minor))
            {
                throw new VncException("Not a VNC server.", VncFailureReason.WrongKindOfServer);
            }
            int ours = major > 3 || minor >= 8 ? 8 : minor >= 7 ? 7 : 3;
            Write(s, System.Text.Encoding.ASCII.GetBytes($"RFB 003.00{ours}\n"));

            // Security: 3.3 names one type, 3.7+ offer a list to choose from.
            byte[] offered;
            if (ours == 3)
            {
                offered = new[] { (byte)ReadUInt32(s) };
            }
            else
            {
                offered = ReadBytes(s, ReadBytes(s, 1)[0]);
            }
            if (offered.Length == 0 || offered[0] == 0)
            {
                throw new VncException(ReadReason(s), VncFailureReason.ServerOfferedNoAuthenticationMethods);
            }

            byte type = Array.IndexOf(offered, (byte)1) >= 0 ? (byte)1 : Array.IndexOf(offered, (byte)2) >= 0 ? (byte)2 : (byte)0;
            if (type == 0)
            {
                throw new VncException("The server offers no security type this client supports.", VncFailureReason.NoSupportedAuthenticationMethods);
            }
            if (type == 2 && (options.Password == null || options.Password.Length == 0))
            {
                throw new VncException("The server asks for a password.", VncFailureReason.PasswordRequired);
            }
            if (ours != 3)
            {
                Write(s, new[] { type });
            }
            if (type == 2)
            {
                Write(s, EncryptChallenge(ReadBytes(s, 16), options.Password!));
            }

            // SecurityResult: sent after VNC authentication, and after None from 3.8 on.
            if (type == 2 || ours == 8)
            {
                if (ReadUInt32(s) != 0)
                {
                    throw new VncException(ours == 8 ? ReadReason(s) : "Authentication failed.", VncFailureReason.AuthenticationFailed);
                }
            }

            // ClientInit (shared), ServerInit (size, pixel format, name).
            Write(s, new byte[] { 1 });
            Width = ReadUInt16(s);
            Height = ReadUInt16(s);
            ReadBytes(s, 16);
            ReadBytes(s, (int)ReadUInt32(s));
            Framebuffer = new byte[Width * Height * 4];

            // SetPixelFormat: 32 bpp, depth 24, little-endian true colour, red at bit 16, green at
            // 8, blue at 0, which is the byte order of a 32bpp bitmap.
            Write(s, new byte[] { 0, 0, 0, 0, 32, 24, 0, 1, 0, 255, 0, 255, 0, 255, 16, 8, 0, 0, 0, 0 });
            // SetEncodings: raw only.
            Write(s, new byte[] { 2, 0, 0, 1, 0, 0, 0, 0 });
            Write(s, UpdateRequest(false));
        }

        /// <summary>VNC authentication: the challenge DES-encrypted with the password as key, bits of each key byte reversed.</summary>
        private static byte[] EncryptChallenge(byte[] challenge, char[] password)
        {
            var key = new byte[8];
            for (int i = 0; i < 8 && i < password.Length; i++)
            {
                int b = (byte)password[i], r = 0;
                for (int bit = 0; bit < 8; bit++)
                {
                    r |= ((b >> bit) & 1) << (7 - bit);
                }
                key[i] = (byte)r;
            }
            using var des = DES.Create();
            des.Mode = CipherMode.ECB;
            des.Padding = PaddingMode.None;
            try
            {
                using var encryptor = des.CreateEncryptor(key, null);
                return encryptor.TransformFinalBlock(challenge, 0, challenge.Length);
            }
            catch (CryptographicException ex)
            {
                // DES refuses its few weak keys.
                throw new VncException("This password cannot be used for VNC authentication.", VncFailureReason.AuthenticationFailed, ex);
            }
        }

        /// <summary>Ask for the whole screen, or only what changed.</summary>
        private byte[] UpdateRequest(bool incremental)
        {
            var m = new byte[10];
            m[0] = 3;
            m[1] = (byte)(incremental ? 1 : 0);
            m[6] = (byte)(Width >> 8);
            m[7] = (byte)Width;
            m[8] = (byte)(Height >> 8);
            m[9] = (byte)Height;
            return m;
        }

        /// <summary>PointerEvent: button mask (bit 0 left, 1 middle, 2 right, 3/4 wheel) at x, y.</summary>
        internal void SendPointerEvent(int x, int y, int buttons)
        {
            Send(new byte[] { 5, (byte)buttons, (byte)(x >> 8), (byte)x, (byte)(y >> 8), (byte)y });
        }

        /// <summary>KeyEvent: an X keysym going down or up.</summary>
        internal void SendKeyEvent(int keysym, bool down)
        {
            Send(new byte[] { 4, (byte)(down ? 1 : 0), 0, 0, (byte)(keysym >> 24), (byte)(keysym >> 16), (byte)(keysym >> 8), (byte)keysym });
        }

        private void Send(byte[] message)
        {
            var s = stream;
            if (closed || s == null)
            {
                return;
            }
            try
            {
                lock (writeLock)
                {
                    Write(s, message);
                }
            }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException)
            {
                Close();
            }
        }

        private void ReadUpdates()
        {
            var s = stream!;
            var lastRequest = DateTime.UtcNow;
            try
            {
                while (!closed)
                {
                    byte type = ReadBytes(s, 1)[0];
                    switch (type)
                    {
                        case 0: // FramebufferUpdate
                            ReadBytes(s, 1);
                            int count = ReadUInt16(s);
                            for (int i = 0; i < count; i++)
                            {
                                ReadRectangle(s);
                            }
                            FramebufferChanged?.Invoke(this, EventArgs.Empty);
                            // Keep to MaxUpdateRate, then ask for what changed since.
                            var wait = TimeSpan.FromSeconds(1 / Math.Max(MaxUpdateRate, 0.1)) - (DateTime.UtcNow - lastRequest);
                            if (wait > TimeSpan.Zero)
                            {
                                Thread.Sleep(wait);
                            }
                            lastRequest = DateTime.UtcNow;
                            Send(UpdateRequest(true));
                            break;
                        case 1: // SetColourMapEntries: not used in true colour
                            ReadBytes(s, 3);
                            ReadBytes(s, ReadUInt16(s) * 6);
                            break;
                        case 2: // Bell
                            break;
                        case 3: // ServerCutText: clipboard sharing is off
                            ReadBytes(s, 3);
                            ReadBytes(s, (int)ReadUInt32(s));
                            break;
                        default:
                            throw new VncException("Unknown server message " + type + ".", VncFailureReason.UnrecognizedProtocolElement);
                    }
                }
            }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException || ex is VncException)
            {
            }
            Close();
        }

        private void ReadRectangle(Stream s)
        {
            int x = ReadUInt16(s), y = ReadUInt16(s), w = ReadUInt16(s), h = ReadUInt16(s);
            int encoding = (int)ReadUInt32(s);
            if (encoding != 0 || x + w > Width || y + h > Height)
            {
                throw new VncException("Unexpected rectangle encoding " + encoding + ".", VncFailureReason.UnrecognizedProtocolElement);
            }
            byte[] pixels = ReadBytes(s, w * h * 4);
            lock (Framebuffer)
            {
                for (int row = 0; row < h; row++)
                {
                    Buffer.BlockCopy(pixels, row * w * 4, Framebuffer, ((y + row) * Width + x) * 4, w * 4);
                }
            }
        }

        /// <summary>End the connection; the reader thread stops.</summary>
        public void Close()
        {
            if (closed)
            {
                return;
            }
            closed = true;
            try
            {
                stream?.Close();
            }
            catch (IOException)
            {
            }
            Closed?.Invoke(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            Close();
        }

        private static string ReadReason(Stream s)
        {
            return System.Text.Encoding.UTF8.GetString(ReadBytes(s, (int)ReadUInt32(s)));
        }

        private static byte[] ReadBytes(Stream s, int count)
        {
            var buffer = new byte[count];
            for (int read = 0; read < count;)
            {
                int n = s.Read(buffer, read, count - read);
                if (n <= 0)
                {
                    throw new EndOfStreamException("The VNC server closed the connection.");
                }
                read += n;
            }
            return buffer;
        }

        private static int ReadUInt16(Stream s)
        {
            byte[] b = ReadBytes(s, 2);
            return b[0] << 8 | b[1];
        }

        private static uint ReadUInt32(Stream s)
        {
            return (uint)IPAddress.NetworkToHostOrder(BitConverter.ToInt32(ReadBytes(s, 4), 0));
        }

        private static void Write(Stream s, byte[] data)
        {
            s.Write(data, 0, data.Length);
        }
    }
}
