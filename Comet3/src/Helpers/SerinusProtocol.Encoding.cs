using System;
using System.Globalization;
using System.Text;

namespace Comet3.Helpers
{
    internal static partial class SerinusProtocol
    {
        /// <summary>
        /// A request frame. Requests carry at most <see cref="MaxRequestLength"/> bytes of message,
        /// the limit BuildFrame leaves to its callers.
        /// </summary>
        public static byte[] EncodeCommand(byte serialId, byte command, byte[] message)
        {
            if (message.Length > MaxRequestLength)
                throw new ArgumentException($"A Serinus request holds at most {MaxRequestLength} bytes, not {message.Length}.", nameof(message));
            if (serialId > MaxSerialId)
                throw new ArgumentOutOfRangeException(nameof(serialId), $"Serinus instrument IDs run from 0 to {MaxSerialId}.");

            return BuildFrame(serialId, command, message);
        }

        /// <summary>
        /// Bytes as space-separated upper-case hex for logs and messages; past
        /// <paramref name="maxBytes"/> the rest is cut and counted, e.g. "02 01 … +12".
        /// </summary>
        public static string Hex(ReadOnlySpan<byte> bytes, int maxBytes = 32)
        {
            var shown = Math.Min(bytes.Length, maxBytes);
            var text = new StringBuilder(shown * 3 + 8);
            for (var i = 0; i < shown; i++)
            {
                if (i > 0)
                    text.Append(' ');
                text.Append(bytes[i].ToString("X2", CultureInfo.InvariantCulture));
            }
            if (bytes.Length > shown)
                text.Append(" … +").Append(bytes.Length - shown);
            return text.ToString();
        }
    }
}
