namespace Comet3.Services;

/// <summary>
/// Byte-level link that pushes incoming data through DataReceived rather than being polled.
/// </summary>
public interface IRawTransport : IDisposable
{
	bool IsConnected { get; }
	Task ConnectAsync(CancellationToken cancellationToken = default);
	Task DisconnectAsync();
	Task WriteAsync(byte[] data, CancellationToken cancellationToken = default);
	event EventHandler<byte[]>? DataReceived;
	event EventHandler<string>? StatusChanged;
}
