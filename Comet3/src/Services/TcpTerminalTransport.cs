/*
 * Connects to a host over TCP and sends text lines ending in the configured terminator. A
 * background read loop either splits incoming text into lines raised through DataReceived or, in
 * binary mode, appends raw chunks to a shared buffer. ReadRawBytesAsync drains that buffer and
 * waits on a semaphore that the loop releases once per chunk. EnterBinaryMode must be called
 * before the expected bytes arrive, because until then chunks are decoded as text. DisconnectAsync
 * stops the loop and clears the connection fields, and Dispose calls it synchronously.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Comet3.Services
{
    /// <summary>
    /// TCP-based implementation of the terminal transport layer.
    /// </summary>
    public sealed class TcpTerminalTransport : ITerminalTransport, IDisposable
    {
        private readonly string _host;
        private readonly int _port;
        private readonly Encoding _encoding;
        private readonly string _lineEnding;

        /// <summary>
        /// These connection fields are null until ConnectAsync runs, and DisconnectAsync sets them
        /// back to null.
        /// </summary>
        private TcpClient? _client;
        private NetworkStream? _stream;
        private StreamWriter? _writer;
        private CancellationTokenSource? _readLoopCts;
        private Task? _readLoopTask;

        /// <summary>
        /// The loop reads this flag once per chunk, so a chunk goes to whichever path the flag
        /// selects at that moment.
        /// </summary>
        private bool _isBinaryMode;
        /// <summary>
        /// This buffer is also the lock object shared by the read loop and ReadRawBytesAsync. The
        /// reader rewinds it to position 0 before each read.
        /// </summary>
        private readonly MemoryStream _binaryBuffer = new MemoryStream();
        /// <summary>
        /// A wake with an empty buffer only makes the reader check again, so the count may run
        /// ahead of the buffered data.
        /// </summary>
        private readonly SemaphoreSlim _binarySignal = new SemaphoreSlim(0);

        /// <summary>
        /// By default text is ASCII and each line sent by SendAsync ends with "\r".
        /// </summary>
        public TcpTerminalTransport(string host, int port, Encoding? encoding = null, string lineEnding = "\r")
        {
            _host = host;
            _port = port;
            _encoding = encoding ?? Encoding.ASCII;
            _lineEnding = lineEnding;
        }

        public event EventHandler<string>? DataReceived;
        public event EventHandler<string>? StatusChanged;

        public bool IsConnected => _client?.Connected ?? false;

        /// <summary>
        /// Holds the current read loop's token, which is cancelled on disconnect; it is default
        /// until the first connect.
        /// </summary>
        public CancellationToken CancellationToken { get; private set; }

        public async Task ConnectAsync(CancellationToken cancellationToken = default)
        {
            // Calling this while already connected does nothing.
            if (IsConnected)
            {
                return;
            }

            _client = new TcpClient();
            await _client.ConnectAsync(_host, _port, cancellationToken);
            _stream = _client.GetStream();
            // With leaveOpen set, disposing the writer leaves the stream open, and AutoFlush sends
            // each write at once.
            _writer = new StreamWriter(_stream, _encoding, 1024, leaveOpen: true)
            {
                AutoFlush = true,
                NewLine = _lineEnding
            };

            _readLoopCts = new CancellationTokenSource();
            CancellationToken = _readLoopCts.Token;
            _readLoopTask = Task.Run(() => ReadLoopAsync(_readLoopCts.Token));

            StatusChanged?.Invoke(this, $"TCP connected to {_host}:{_port}");
        }

        public async Task SendAsync(string text, CancellationToken cancellationToken = default)
        {
            if (_writer == null)
            {
                throw new InvalidOperationException("TCP transport is not connected.");
            }

            // The token is checked only before writing; the write itself does not observe it.
            cancellationToken.ThrowIfCancellationRequested();
            // With the defaults, "PT" goes out as "PT\r".
            await _writer.WriteLineAsync(text);
        }

        public async Task WriteRawAsync(string text, CancellationToken cancellationToken = default)
        {
            // Unlike SendAsync, this does nothing when not connected and adds no line ending.
            if (_writer != null)
            {
                await _writer.WriteAsync(text);
                await _writer.FlushAsync();
            }
        }

        public void EnterBinaryMode()
        {
            // Only bytes arriving after the clear are kept; draining the semaphore makes its count
            // start from zero.
            _isBinaryMode = true;
            lock (_binaryBuffer)
            {
                _binaryBuffer.SetLength(0);
            }
            // Clear any stale signals
            while (_binarySignal.Wait(0)) { }
        }

        public void ExitBinaryMode()
        {
            // Buffered bytes stay until the next EnterBinaryMode, and lineBuffer text from before
            // binary mode resumes parsing.
            _isBinaryMode = false;
        }

        public async Task WriteRawBytesAsync(byte[] buffer, CancellationToken cancellationToken = default)
        {
            // This write goes straight to the stream; AutoFlush keeps earlier writer output ahead
            // of it.
            if (_stream != null)
            {
                await _stream.WriteAsync(buffer, 0, buffer.Length, cancellationToken);
                await _stream.FlushAsync(cancellationToken);
            }
        }

        public async Task<int> ReadRawBytesAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken = default)
        {
            using var cts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            // Each call waits at most two seconds for data, or less if the caller cancels. It then
            // returns 0 rather than throwing.
            cts.CancelAfter(2000);
            try
            {
                while (true)
                {
                    lock (_binaryBuffer)
                    {
                        if (_binaryBuffer.Length > 0)
                        {
                            _binaryBuffer.Position = 0;
                            // For example, with 10 bytes buffered and count 4, it copies 4 and
                            // moves the other 6 to the front.
                            var toRead = Math.Min(count, (int)_binaryBuffer.Length);
                            _binaryBuffer.Read(buffer, offset, toRead);

                            // Shift remaining to front
                            var remaining = (int)_binaryBuffer.Length - toRead;
                            if (remaining > 0)
                            {
                                var leftover = new byte[remaining];
                                _binaryBuffer.Read(leftover, 0, remaining);
                                _binaryBuffer.SetLength(0);
                                _binaryBuffer.Write(leftover, 0, leftover.Length);
                            }
                            else
                            {
                                _binaryBuffer.SetLength(0);
                            }
                            return toRead;
                        }
                    }

                    // Wait for next chunk of data or timeout
                    await _binarySignal.WaitAsync(cts.Token);
                }
            }
            catch (OperationCanceledException)
            {
                return 0;
            }
        }

        private async Task ReadLoopAsync(CancellationToken cancellationToken)
        {
            // lineBuffer lives across reads, so a line split between chunks is joined before it is
            // emitted.
            var buffer = new byte[4096];
            var lineBuffer = new StringBuilder();

            try
            {
                while (!cancellationToken.IsCancellationRequested && _stream != null)
                {
                    var bytesRead = await _stream.ReadAsync(buffer, 0, buffer.Length, cancellationToken);
                    // A zero-byte read means the remote side closed; the client is closed and no
                    // more lines are raised.
                    if (bytesRead == 0)
                    {
                        _client?.Close();
                        StatusChanged?.Invoke(this, "TCP connection closed by remote host");
                        break; // Connection closed
                    }

                    if (_isBinaryMode)
                    {
                        lock (_binaryBuffer)
                        {
                            // Appends at the end while keeping the reader's position.
                            var originalPos = _binaryBuffer.Position;
                            _binaryBuffer.Position = _binaryBuffer.Length;
                            _binaryBuffer.Write(buffer, 0, bytesRead);
                            _binaryBuffer.Position = originalPos;
                        }
                        // Released outside the lock so a woken reader can take the lock at once.
                        _binarySignal.Release();
                        continue;
                    }

                    var text = _encoding.GetString(buffer, 0, bytesRead);
                    lineBuffer.Append(text);

                    // Parse lines ending with \n, \r\n, or \r
                    while (true)
                    {
                        var content = lineBuffer.ToString();
                        var crIdx = content.IndexOf('\r');
                        var lfIdx = content.IndexOf('\n');

                        // No terminator found yet — wait for more data
                        if (crIdx == -1 && lfIdx == -1) break;

                        // If we find \r but it's at the very end of the buffer, it could be part of a \r\n split between two reads.
                        // We must wait for more data in that case so we don't emit a prematurely empty line.
                        bool isAmbiguousCrAtEnd = (crIdx != -1 && lfIdx == -1 && crIdx == content.Length - 1);

                        // For "OK\r" the loop waits; a later "\n" turns it into one "\r\n"
                        // terminator instead of an extra empty line.
                        if (isAmbiguousCrAtEnd) break;

                        int terminatorPos;
                        int terminatorLength;

                        // Tracing "A\r\nB\nC\r": the first pass gives "A" (length 2), the next
                        // gives "B" at the "\n", and "C\r" waits for more data.
                        if (crIdx != -1 && lfIdx != -1)
                        {
                            // Both found — pick the earliest one
                            if (crIdx < lfIdx)
                            {
                                terminatorPos = crIdx;
                                terminatorLength = (lfIdx == crIdx + 1) ? 2 : 1;
                            }
                            else
                            {
                                terminatorPos = lfIdx;
                                terminatorLength = 1;
                            }
                        }
                        else if (crIdx != -1)
                        {
                            terminatorPos = crIdx;
                            terminatorLength = 1;
                        }
                        else
                        {
                            terminatorPos = lfIdx;
                            terminatorLength = 1;
                        }

                        var line = content.Substring(0, terminatorPos);
                        lineBuffer.Remove(0, terminatorPos + terminatorLength);
                        // Handlers run on the read loop, and reading pauses until they return.
                        DataReceived?.Invoke(this, line);
                    }
                }
            }
            catch (Exception ex) when (ex is IOException or ObjectDisposedException or SocketException)
            {
                // A failure caused by disconnecting is silent. OperationCanceledException is not
                // caught here; it ends the task, and DisconnectAsync's await absorbs it.
                if (cancellationToken.IsCancellationRequested)
                {
                    return;
                }

                StatusChanged?.Invoke(this, $"TCP read stopped: {ex.Message}");
            }
        }

        public async Task DisconnectAsync()
        {
            try
            {
                // Cancelling and disposing the stream unblocks a pending read before the loop task
                // is awaited.
                _readLoopCts?.Cancel();
                if (_stream != null)
                {
                    await _stream.DisposeAsync();
                }
                _client?.Close();

                if (_readLoopTask != null)
                {
                    try { await _readLoopTask; } catch { /* Expected on cancellation */ }
                }
            }
            finally
            {
                // The finally block runs even if an await throws, and StatusChanged is raised on
                // every call. The binary buffer is left as it is.
                _writer?.Dispose();
                _writer = null;
                _stream = null;
                _client?.Dispose();
                _client = null;
                _readLoopCts?.Dispose();
                _readLoopCts = null;
                _readLoopTask = null;
                StatusChanged?.Invoke(this, "TCP disconnected");
            }
        }

        public void Dispose()
        {
            // Better to call DisconnectAsync from calling code before dispose
            DisconnectAsync().GetAwaiter().GetResult();
            // The semaphore is disposed only after the loop task has been awaited inside
            // DisconnectAsync.
            _binarySignal.Dispose();
        }
    }
}
