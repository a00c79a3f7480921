using Comet3.Services;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Comet3.Helpers
{
    /// <summary>
    /// Adapts the station's transport to the link a Serinus speaks through.
    /// </summary>
    internal sealed class StationTransportSerinusLink : ISerinusLink, IDisposable
    {
        private readonly IStationTransport _transport;

        public StationTransportSerinusLink(IStationTransport transport) => _transport = transport;

        public Task WriteAsync(byte[] bytes, CancellationToken cancellationToken)
            => _transport.WriteRawBytesAsync(bytes, cancellationToken);

        public Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
            => _transport.ReadRawBytesAsync(buffer, offset, count, cancellationToken);

        public Task DiscardAsync(CancellationToken cancellationToken)
            => _transport.FlushIncomingAsync(cancellationToken);

        // The link does not own the station's transport.
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Adapts the serial terminal's transport to the link a Serinus speaks through. The terminal
    /// stays in binary mode until the link is disposed.
    /// </summary>
    internal sealed class TerminalTransportSerinusLink : ISerinusLink, IDisposable
    {
        private static readonly TimeSpan StragglerWait = TimeSpan.FromMilliseconds(300);

        private readonly ITerminalTransport _transport;

        public TerminalTransportSerinusLink(ITerminalTransport transport)
        {
            _transport = transport;
            // Binary mode starts here and lasts until Dispose, so the link must be disposed to
            // give the terminal back its text handling.
            _transport.EnterBinaryMode();
        }

        public Task WriteAsync(byte[] bytes, CancellationToken cancellationToken)
            => _transport.WriteRawBytesAsync(bytes, cancellationToken);

        public Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
            => _transport.ReadRawBytesAsync(buffer, offset, count, cancellationToken);

        public async Task DiscardAsync(CancellationToken cancellationToken)
        {
            _transport.EnterBinaryMode();
            // Waiting lets late bytes from an earlier exchange arrive so they are cleared; binary
            // mode is entered again on each side of the wait so those bytes go through the binary
            // path and are dropped.
            await Task.Delay(StragglerWait, cancellationToken);
            _transport.EnterBinaryMode();
        }

        public void Dispose() => _transport.ExitBinaryMode();
    }

    /// <summary>
    /// Progress of a logged-data download.
    /// </summary>
    internal sealed record SerinusDownloadProgress
    {
        public int Packets { get; init; }
        public int Records { get; init; }
        public int Repeats { get; init; }
        public DateTime LastTime { get; init; }
    }
}
