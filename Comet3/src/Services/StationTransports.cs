using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Comet3.Services
{
    /// <summary>
    /// Request/response station link over a byte stream. A reader thread collects every byte that
    /// arrives; the calls take from what it has collected. Serial and TCP differ only in how the
    /// stream is opened and closed.
    /// </summary>
    public abstract class StreamStationTransport : IStationTransport
    {
        /// <summary>
        /// How long a command waits for the first byte of its reply, and how long the line must
        /// stay quiet before the reply counts as complete (DeviceInfo's WaitFirstByte and
        /// WaitNextByte defaults).
        /// </summary>
        public TimeSpan WaitFirstByte { get; set; } = TimeSpan.FromMilliseconds(3000);
        public TimeSpan WaitNextByte { get; set; } = TimeSpan.FromMilliseconds(100);

        private readonly List<byte> _incoming = new List<byte>();
        private readonly SemaphoreSlim _arrived = new SemaphoreSlim(0);
        private CancellationTokenSource? _readerCts;
        private Stream? _stream;

        protected abstract Task<Stream> OpenAsync(CancellationToken cancellationToken);
        protected abstract void Close();

        public async Task ConnectAsync(CancellationToken cancellationToken)
        {
            if (_stream != null)
            {
                return;
            }

            var stream = await OpenAsync(cancellationToken);
            _stream = stream;
            _readerCts = new CancellationTokenSource();
            var token = _readerCts.Token;
            _ = Task.Factory.StartNew(() => ReadLoop(stream, token), token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
        }

        /// <summary>
        /// Sends the command with a CR and returns everything that arrives until the line goes
        /// quiet, echo included, with the final line end removed; empty when nothing arrives.
        /// </summary>
        public async Task<string> SendCommandAsync(string command, CancellationToken cancellationToken)
        {
            await WriteRawAsync(command + "\r", cancellationToken);

            var reply = new StringBuilder();
            var wait = WaitFirstByte;
            while (true)
            {
                var chunk = TakeAll();
                if (chunk.Length > 0)
                {
                    reply.Append(Encoding.ASCII.GetString(chunk));
                    wait = WaitNextByte;
                    continue;
                }
                if (!await _arrived.WaitAsync(wait, cancellationToken))
                {
                    return reply.ToString().TrimEnd('\r', '\n');
                }
            }
        }

        public Task WriteRawAsync(string text, CancellationToken cancellationToken)
            => WriteRawBytesAsync(Encoding.ASCII.GetBytes(text), cancellationToken);

        /// <summary>
        /// The next line ended by CR or LF, without its ending; blank lines are skipped.
        /// </summary>
        public async Task<string> ReadLineAsync(CancellationToken cancellationToken)
        {
            while (true)
            {
                lock (_incoming)
                {
                    var start = 0;
                    while (start < _incoming.Count && IsLineEnd(_incoming[start]))
                        start++;
                    var end = _incoming.FindIndex(start, IsLineEnd);
                    if (end >= 0)
                    {
                        var line = Encoding.ASCII.GetString(_incoming.Skip(start).Take(end - start).ToArray());
                        _incoming.RemoveRange(0, end + 1);
                        return line;
                    }
                }
                await _arrived.WaitAsync(cancellationToken);
            }
        }

        /// <summary>
        /// Drops what has arrived, and keeps dropping until the line has been quiet for
        /// WaitNextByte.
        /// </summary>
        public async Task FlushIncomingAsync(CancellationToken cancellationToken)
        {
            do
            {
                TakeAll();
            }
            while (await _arrived.WaitAsync(WaitNextByte, cancellationToken));
        }

        public Task WriteRawBytesAsync(byte[] buffer, CancellationToken cancellationToken)
        {
            var stream = _stream ?? throw new InvalidOperationException("The station transport is not connected.");
            cancellationToken.ThrowIfCancellationRequested();
            // Written synchronously: a pending read and an asynchronous write on the same serial
            // stream would queue behind each other under Mono.
            stream.Write(buffer, 0, buffer.Length);
            stream.Flush();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Hands over what has arrived, waiting up to WaitNextByte when nothing has; 0 means
        /// nothing arrived.
        /// </summary>
        public async Task<int> ReadRawBytesAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
        {
            lock (_incoming)
            {
                if (_incoming.Count > 0)
                    return Take(buffer, offset, count);
            }
            await _arrived.WaitAsync(WaitNextByte, cancellationToken);
            lock (_incoming)
            {
                return Take(buffer, offset, count);
            }
        }

        public void Dispose()
        {
            _readerCts?.Cancel();
            Close();
            _stream?.Dispose();
            _stream = null;
            _readerCts?.Dispose();
            _readerCts = null;
        }

        private static bool IsLineEnd(byte b) => b == (byte)'\r' || b == (byte)'\n';

        private int Take(byte[] buffer, int offset, int count)
        {
            var n = Math.Min(count, _incoming.Count);
            _incoming.CopyTo(0, buffer, offset, n);
            _incoming.RemoveRange(0, n);
            return n;
        }

        private byte[] TakeAll()
        {
            lock (_incoming)
            {
                var bytes = _incoming.ToArray();
                _incoming.Clear();
                return bytes;
            }
        }

        private void ReadLoop(Stream stream, CancellationToken cancellationToken)
        {
            var buffer = new byte[4096];
            try
            {
                while (!cancellationToken.IsCancellationRequested)
                {
                    int read;
                    try
                    {
                        read = stream.Read(buffer, 0, buffer.Length);
                    }
                    catch (TimeoutException)
                    {
                        continue; // a serial read poll ran out; check for a disconnect
                    }
                    if (read == 0)
                    {
                        break; // the peer closed the connection
                    }

                    lock (_incoming)
                    {
                        _incoming.AddRange(buffer.Take(read));
                    }
                    _arrived.Release();
                }
            }
            catch (Exception ex) when (ex is IOException or ObjectDisposedException or InvalidOperationException or SocketException)
            {
                // The stream was closed under the read: the end of the session.
            }
        }
    }

    /// <summary>
    /// Station link over a COM port, 8N1.
    /// </summary>
    public sealed class SerialStationTransport : StreamStationTransport
    {
        private readonly SerialPort _port;

        public SerialStationTransport(string portName, int baudRate)
        {
            // Reads wake up on this timeout so the reader can notice Dispose.
            _port = new SerialPort(portName, baudRate) { ReadTimeout = 250 };
        }

        protected override Task<Stream> OpenAsync(CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            _port.Open();
            return Task.FromResult(_port.BaseStream);
        }

        protected override void Close() => _port.Dispose();
    }

    /// <summary>
    /// Station link over TCP, such as a serial-over-IP port.
    /// </summary>
    public sealed class TcpStationTransport : StreamStationTransport
    {
        private readonly string _host;
        private readonly int _port;
        private TcpClient? _client;

        public TcpStationTransport(string host, int port)
        {
            _host = host;
            _port = port;
        }

        protected override async Task<Stream> OpenAsync(CancellationToken cancellationToken)
        {
            _client = new TcpClient();
            await _client.ConnectAsync(_host, _port, cancellationToken);
            return _client.GetStream();
        }

        protected override void Close() => _client?.Dispose();
    }
}
