/*
 * Transport to a station that can connect, send a command and await its reply, write raw text,
 * read a line, flush incoming data, and write or read raw bytes. Every call is async, cancellable
 * and disposable.
 */
namespace Comet3.Services;

public interface IStationTransport : IDisposable {
	Task ConnectAsync(CancellationToken cancellationToken);
	Task<string> SendCommandAsync(string command, CancellationToken cancellationToken);
	Task WriteRawAsync(string text, CancellationToken cancellationToken);
	Task<string> ReadLineAsync(CancellationToken cancellationToken);
	Task FlushIncomingAsync(CancellationToken cancellationToken);
	Task WriteRawBytesAsync(byte[] buffer, CancellationToken cancellationToken);
	Task<int> ReadRawBytesAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken);

}
