/*
 * Appends timestamped lines, including hex and ASCII dumps of transport bytes, to one text file
 * shared by all callers. Initialize must run first: until it sets the path, Write drops every
 * line. A lock serializes appends coming from different threads.
 */
using System;
using System.IO;
using System.Text;

namespace Comet3.Services
{
    /// <summary>
    /// Optional hex+ASCII logging for the remote-control connection.
    /// </summary>
    public static class RcDebugLogger
    {
        private static readonly object _lock = new object();
        private static string _logFilePath;

        /// <summary>
        /// Runtime switch; every log method returns early when it is false.
        /// </summary>
        public static bool Enabled { get; set; } = true;

        /// <summary>
        /// With no path given, each call starts a new file named by the current second, in a
        /// Comet3Logs folder under Documents. A given path has its parent folder created. Either
        /// way, the first line records the start.
        /// </summary>
        public static void Initialize(string logFilePath = null)
        {
            if (string.IsNullOrWhiteSpace(logFilePath))
            {
                string logDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Comet3Logs");
                Directory.CreateDirectory(logDir);
                _logFilePath = Path.Combine(logDir, $"rc_{DateTime.Now:yyyyMMdd_HHmmss}.log");
            }
            else
            {
                Directory.CreateDirectory(Path.GetDirectoryName(logFilePath)!);
                _logFilePath = logFilePath;
            }
            Write("LOGGER", "Initialized RC debug logging.");
        }

        public static void Write(string source, string message)
        {
            if (!Enabled) return;
            string line = $"[{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff}] [{source}] {message}";
            lock (_lock)
            {
                if (!string.IsNullOrWhiteSpace(_logFilePath))
                {
                    File.AppendAllText(_logFilePath, line + Environment.NewLine);
                }
            }
        }

        /// <summary>
        /// Writes one side of a transport exchange, both as hex (byte-exact record) and
        /// as ASCII (control characters shown as &lt;CR&gt;/&lt;LF&gt;/&lt;NUL&gt;).
        /// </summary>
        public static void WriteBytes(string source, string direction, byte[] data, int length = -1)
        {
            // A negative length means the whole array; for example, bytes 31 0D give HEX "31 0D"
            // and ASCII "1<CR>". Encoding.ASCII turns bytes above 7F into '?', and other control
            // bytes pass through as they are.
            if (!Enabled) return;
            if (length < 0) length = data.Length;
            byte[] slice = new byte[length];
            Array.Copy(data, slice, length);
            string hex = BitConverter.ToString(slice).Replace("-", " ");
            string ascii = Encoding.ASCII.GetString(slice)
                .Replace("\r", "<CR>")
                .Replace("\n", "<LF>")
                .Replace("\0", "<NUL>");
            Write(source, $"{direction} {length} bytes | HEX: {hex} | ASCII: {ascii}");
        }
    }
}
