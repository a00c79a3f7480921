using System;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Comet3.Services;

namespace Comet3.Terminal
{
    /// <summary>
    /// Serial-port implementation of the terminal transport layer, the twin of
    /// TcpTerminalTransport: the same line splitting, binary mode and status texts.
    /// </summary>
    public sealed class SerialTerminalTransport : ITerminalTransport, IDisposable
    {
        /// <summary>
        /// Reads wake up this often to see whether the session has ended; Mono never raises
        /// SerialPort.DataReceived, so the port is read directly.
        /// </summary>
        private const int ReadPollMilliseconds = 250;

        private readonly SerialPort _port;
        private readonly Encoding _encoding;
        private readonly string _lineEnding;

        private CancellationTokenSource? _readLoopCts;
        private Task? _readLoopTask;

        private volatile bool _isBinaryMode;
        private readonly MemoryStream _binaryBuffer = new MemoryStream();
        private readonly SemaphoreSlim _binarySignal = new SemaphoreSlim(0);

        public SerialTerminalTransport(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits, Encoding? encoding = null, string lineEnding = "\r")
        {
            _encoding = encoding ?? Encoding.ASCII;
            _lineEnding = lineEnding;
            _port = new SerialPort(portName, baudRate, parity, dataBits, stopBits)
            {
                ReadTimeout = ReadPollMilliseconds
            };
        }

        public event EventHandler<string>? DataReceived;
        public event EventHandler<string>? StatusChanged;

        public bool IsConnected => _port.IsOpen;

        public CancellationToken CancellationToken { get; private set; }

        public Task ConnectAsync(CancellationToken cancellationToken = default)
        {
            if (IsConnected)
            {
                return Task.CompletedTask;
            }

            cancellationToken.ThrowIfCancellationRequested();
            _port.Open();

            _readLoopCts = new CancellationTokenSource();
            CancellationToken = _readLoopCts.Token;
            var token = _readLoopCts.Token;
            // Reads block, so the loop gets a thread of its own rather than a pool thread.
            _readLoopTask = Task.Factory.StartNew(() => ReadLoop(token), token, TaskCreationOptions.LongRunning, TaskScheduler.Default);

            StatusChanged?.Invoke(this, $"Serial connected to {_port.PortName} at {_port.BaudRate} baud");
            return Task.CompletedTask;
        }

        public Task SendAsync(string text, CancellationToken cancellationToken = default)
        {
            if (!IsConnected)
            {
                throw new InvalidOperationException("Serial transport is not connected.");
            }

            cancellationToken.ThrowIfCancellationRequested();
            return WriteBytesAsync(_encoding.GetBytes(text + _lineEnding));
        }

        public Task WriteRawAsync(string text, CancellationToken cancellationToken = default)
            => IsConnected ? WriteBytesAsync(_encoding.GetBytes(text)) : Task.CompletedTask;

        public void EnterBinaryMode()
        {
            _isBinaryMode = true;
            lock (_binaryBuffer)
            {
                _binaryBuffer.SetLength(0);
            }
            while (_binarySignal.Wait(0)) { }
        }

        public void ExitBinaryMode()
        {
            _isBinaryMode = false;
        }

        public Task WriteRawBytesAsync(byte[] buffer, CancellationToken cancellationToken = default)
            => IsConnected ? WriteBytesAsync(buffer) : Task.CompletedTask;

        /// <summary>
        /// As in TcpTerminalTransport: returns as soon as any buffered bytes exist, and 0 when the
        /// two-second window or the caller's token expires with nothing buffered.
        /// </summary>
        public async Task<int> ReadRawBytesAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken = default)
        {
            using var cts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            cts.CancelAfter(2000);
            try
            {
                while (true)
                {
                    lock (_binaryBuffer)
                    {
                        if (_binaryBuffer.Length > 0)
                        {
                            var data = _binaryBuffer.ToArray();
                            var toRead = Math.Min(count, data.Length);
                            Array.Copy(data, 0, buffer, offset, toRead);
                            _binaryBuffer.SetLength(0);
                            _binaryBuffer.Write(data, toRead, data.Length - toRead);
                            return toRead;
                        }
                    }

                    await _binarySignal.WaitAsync(cts.Token).ConfigureAwait(false);
                }
            }
            catch (OperationCanceledException)
            {
                return 0;
            }
        }

        // Serial writes are synchronous; they run off the caller's thread so a slow baud rate
        // does not hold up the UI.
        private Task WriteBytesAsync(byte[] bytes) => Task.Run(() => _port.Write(bytes, 0, bytes.Length));

        private void ReadLoop(CancellationToken cancellationToken)
        {
            var buffer = new byte[4096];
            var lineBuffer = new StringBuilder();

            try
            {
                while (!cancellationToken.IsCancellationRequested)
                {
                    int bytesRead;
                    try
                    {
                        bytesRead = _port.Read(buffer, 0, buffer.Length);
                    }
                    catch (TimeoutException)
                    {
                        continue; // nothing arrived within the poll; check for a disconnect
                    }

                    if (_isBinaryMode)
                    {
                        lock (_binaryBuffer)
                        {
                            _binaryBuffer.Write(buffer, 0, bytesRead);
                        }
                        _binarySignal.Release();
                        continue;
                    }

                    lineBuffer.Append(_encoding.GetString(buffer, 0, bytesRead));
                    EmitLines(lineBuffer);
                }
            }
            catch (Exception ex) when (ex is IOException or ObjectDisposedException or InvalidOperationException or UnauthorizedAccessException)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    return;
                }

                StatusChanged?.Invoke(this, $"Serial read stopped: {ex.Message}");
            }
        }

        /// <summary>
        /// Raises DataReceived for every line ended by CR, LF or CRLF. A CR at the very end is held
        /// back until the next read, since it may be the first half of a CRLF.
        /// </summary>
        private void EmitLines(StringBuilder lineBuffer)
        {
            while (true)
            {
                var content = lineBuffer.ToString();
                var end = content.IndexOfAny(new[] { '\r', '\n' });
                if (end < 0 || (content[end] == '\r' && end == content.Length - 1))
                {
                    break;
                }

                var terminatorLength = content[end] == '\r' && content[end + 1] == '\n' ? 2 : 1;
                lineBuffer.Remove(0, end + terminatorLength);
                // Raised on the read thread, so Windows Forms handlers must marshal.
                DataReceived?.Invoke(this, content.Substring(0, end));
            }
        }

        public async Task DisconnectAsync()
        {
            try
            {
                // The loop is stopped before the port closes, so no read is left inside a closed
                // port; it notices the cancellation within one read poll.
                _readLoopCts?.Cancel();
                if (_readLoopTask != null)
                {
                    try { await _readLoopTask.ConfigureAwait(false); } catch { /* Expected on cancellation */ }
                }
                if (_port.IsOpen)
                {
                    _port.Close();
                }
            }
            finally
            {
                _readLoopCts?.Dispose();
                _readLoopCts = null;
                _readLoopTask = null;
                StatusChanged?.Invoke(this, "Serial disconnected");
            }
        }

        public void Dispose()
        {
            DisconnectAsync().GetAwaiter().GetResult();
            _port.Dispose();
            _binarySignal.Dispose();
        }
    }
}
