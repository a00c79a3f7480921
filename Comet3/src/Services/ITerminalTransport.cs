/*
 * Terminal connection where incoming text is pushed through DataReceived and status text through
 * StatusChanged, instead of being read on demand. Sending, raw writes, and byte reads and writes
 * are async. Callers can check IsConnected and tie their session work to CancellationToken.
 */
namespace Comet3.Services;

public interface ITerminalTransport : IDisposable
{
	event EventHandler<string>? DataReceived;
	event EventHandler<string>? StatusChanged;

	bool IsConnected { get; }
	/// <summary>
	/// The session's token: cancelled when DisconnectAsync ends the connection it belongs to.
	/// </summary>
	CancellationToken CancellationToken { get; }

	Task ConnectAsync(CancellationToken cancellationToken = default);
	Task SendAsync(string text, CancellationToken cancellationToken = default);
	Task WriteRawAsync(string text, CancellationToken cancellationToken = default);
	Task DisconnectAsync();
	void EnterBinaryMode();
	void ExitBinaryMode();
	Task WriteRawBytesAsync(byte[] buffer, CancellationToken cancellationToken = default);
	Task<int> ReadRawBytesAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken = default);
}
