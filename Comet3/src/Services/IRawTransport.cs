/*
 * Byte-level links for remote control: an interface plus serial-port and TCP implementations that
 * push inbound bytes by event. Callers connect, subscribe to DataReceived and StatusChanged, write
 * byte arrays, then disconnect or dispose. The serial version reads inside SerialPort's own
 * receive event. The TCP version runs a background read loop that ConnectAsync starts and
 * DisconnectAsync stops, and the loop shares the stream, client and cancellation fields with them.
 * Both raise their events on background threads.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace Comet3.Services
{
    /// <summary>
    /// Byte-level link that pushes incoming data through DataReceived rather than being polled.
    /// The low-level bidirectional byte pipe underneath the full-duplex remote-control
    /// channel. Concrete implementations for COM port and TCP/IP are SerialRawTransport
    /// and TcpRawTransport below.
    /// </summary>
    public interface IRawTransport : IDisposable
    {
        /// <summary>
        /// Each raise carries a new array holding just the bytes of one read, so a handler may keep
        /// it; one reply can span several raises.
        /// </summary>
        event EventHandler<byte[]>? DataReceived;
        event EventHandler<string>? StatusChanged;
        bool IsConnected { get; }
        Task ConnectAsync(CancellationToken cancellationToken = default);
        Task WriteAsync(byte[] data, CancellationToken cancellationToken = default);
        Task DisconnectAsync();
    }

    public sealed class SerialRawTransport : IRawTransport
    {
        private readonly SerialPort _serialPort;

        /// <summary>
        /// DTR and RTS are asserted for when the port opens. The receive handler is attached once
        /// here, so reconnecting does not add duplicate handlers.
        /// </summary>
        public SerialRawTransport(string portName, int baudRate)
        {
            _serialPort = new SerialPort(portName, baudRate);
            _serialPort.DtrEnable = true;
            _serialPort.RtsEnable = true;
            _serialPort.DataReceived += SerialPort_DataReceived;
            _serialPort.ErrorReceived += (s, e) =>
                StatusChanged?.Invoke(this, $"RC Serial Error: {e.EventType}");
        }

        public event EventHandler<byte[]> DataReceived;
        public event EventHandler<string> StatusChanged;

        public bool IsConnected => _serialPort.IsOpen;

        /// <summary>
        /// Opens synchronously; calling it while already open does nothing and raises no status
        /// event.
        /// </summary>
        public Task ConnectAsync(CancellationToken cancellationToken = default)
        {
            if (!IsConnected)
            {
                _serialPort.Open();
                StatusChanged?.Invoke(this, $"RC Serial connected to {_serialPort.PortName}");
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Before connect or after disconnect, the data is dropped without an error.
        /// </summary>
        public Task WriteAsync(byte[] data, CancellationToken cancellationToken = default)
        {
            if (IsConnected)
            {
                _serialPort.Write(data, 0, data.Length);
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// State is read first so the status event fires only when this call closed an open port.
        /// </summary>
        public Task DisconnectAsync()
        {
            bool wasConnected = IsConnected;
            if (IsConnected)
            {
                _serialPort.Close();
            }
            if (wasConnected)
            {
                StatusChanged?.Invoke(this, "RC Serial disconnected");
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// The buffer is sized from BytesToRead and then copied down to what Read returned, e.g. 10
        /// bytes reported and 7 read gives a 7-byte array. Errors become a status message, so
        /// nothing escapes the SerialPort event thread.
        /// </summary>
        private void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                int bytesToRead = _serialPort.BytesToRead;
                if (bytesToRead == 0) return;
                byte[] data = new byte[bytesToRead];
                int read = _serialPort.Read(data, 0, bytesToRead);
                if (read > 0)
                {
                    byte[] actual = new byte[read];
                    Array.Copy(data, actual, read);
                    DataReceived?.Invoke(this, actual);
                }
            }
            catch (Exception ex)
            {
                StatusChanged?.Invoke(this, $"RC Serial read error: {ex.Message}");
            }
        }

        /// <summary>
        /// The handler is detached before disposal so no data event follows it.
        /// </summary>
        public void Dispose()
        {
            _serialPort.DataReceived -= SerialPort_DataReceived;
            _serialPort.Dispose();
        }
    }

    /// <summary>
    /// TCP raw transport for instruments providing COM-equivalent serial-over-IP
    /// (e.g. a terminal server or D-Link switch port-forward, per the connection
    /// settings this app already collects). Unlike serial COM, there is no
    /// DTR/RTS control-line concept here -- the link is live as soon as
    /// ConnectAsync completes. Receive runs on a background Task started on
    /// connect and stopped on disconnect, surfacing inbound bytes through the same
    /// DataReceived event shape SerialRawTransport uses -- no polling.
    /// </summary>
    public sealed class TcpRawTransport : IRawTransport
    {
        private readonly string _host;
        private readonly int _port;
        private TcpClient _client;
        private NetworkStream _stream;
        private CancellationTokenSource _readLoopCts;
        private Task _readLoopTask;

        public TcpRawTransport(string host, int port)
        {
            _host = host;
            _port = port;
        }

        public event EventHandler<byte[]> DataReceived;
        public event EventHandler<string> StatusChanged;

        public bool IsConnected => _client?.Connected ?? false;

        /// <summary>
        /// Every connect makes a fresh client and cancellation source. The stream is fetched before
        /// the loop starts because the loop reads that field. A connect failure propagates before
        /// any loop runs.
        /// </summary>
        public async Task ConnectAsync(CancellationToken cancellationToken = default)
        {
            if (IsConnected) return;
            _client = new TcpClient();
            await _client.ConnectAsync(_host, _port, cancellationToken);
            _stream = _client.GetStream();
            _readLoopCts = new CancellationTokenSource();
            _readLoopTask = Task.Run(() => ReadLoopAsync(_readLoopCts.Token));
            StatusChanged?.Invoke(this, $"RC TCP connected to {_host}:{_port}");
        }

        /// <summary>
        /// A null stream makes a write before connect or after disconnect a no-op; the flush sends
        /// the bytes at once.
        /// </summary>
        public async Task WriteAsync(byte[] data, CancellationToken cancellationToken = default)
        {
            if (_stream == null) return;
            await _stream.WriteAsync(data, 0, data.Length, cancellationToken);
            await _stream.FlushAsync(cancellationToken);
        }

        /// <summary>
        /// Cancelling first lets the loop treat exceptions from the stream disposal and client
        /// close as expected and stay silent. Disposing the stream ends a pending read. Awaiting
        /// the loop, with any fault ignored, ensures it has stopped before the finally block clears
        /// the fields for a later connect.
        /// </summary>
        public async Task DisconnectAsync()
        {
            // Captured before teardown, so the closing event fires only if the link was up when
            // this call began; a remote close the loop already reported is not announced twice.
            bool wasConnected = IsConnected;
            try
            {
                _readLoopCts?.Cancel();
                if (_stream != null) await _stream.DisposeAsync();
                _client?.Close();
                if (_readLoopTask != null)
                {
                    try { await _readLoopTask; } catch { }
                }
            }
            finally
            {
                _stream = null;
                _client?.Dispose();
                _readLoopCts?.Dispose();
                _client = null;
                _readLoopCts = null;
                _readLoopTask = null;
                if (wasConnected)
                {
                    StatusChanged?.Invoke(this, "RC TCP disconnected");
                }
            }
        }

        /// <summary>
        /// One 4096-byte buffer is reused, so each chunk is copied out before the next read
        /// overwrites it. I/O, socket and disposed-object exceptions raise a status event only if
        /// no cancellation was requested, meaning the link dropped on its own; other exception
        /// types fault the task.
        /// </summary>
        private async Task ReadLoopAsync(CancellationToken cancellationToken)
        {
            byte[] buffer = new byte[4096];
            try
            {
                while (!cancellationToken.IsCancellationRequested && _stream != null)
                {
                    int bytesRead = await _stream.ReadAsync(buffer, 0, buffer.Length, cancellationToken);
                    // A remote close closes the client, so IsConnected reports false, and raises a
                    // status event before the loop ends.
                    if (bytesRead == 0) // remote closed the connection
                    {
                        _client?.Close();
                        StatusChanged?.Invoke(this, "RC TCP disconnected");
                        break;
                    }
                    byte[] actual = new byte[bytesRead];
                    Array.Copy(buffer, actual, bytesRead);
                    DataReceived?.Invoke(this, actual);
                }
            }
            catch (OperationCanceledException) { }
            catch (Exception ex) when (ex is System.IO.IOException or ObjectDisposedException or SocketException)
            {
                if (!cancellationToken.IsCancellationRequested)
                {
                    StatusChanged?.Invoke(this, $"RC TCP read stopped: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Blocks until the asynchronous teardown finishes, including stopping the read loop.
        /// </summary>
        public void Dispose()
        {
            DisconnectAsync().GetAwaiter().GetResult();
        }
    }
}
