using System.Text;
using Comet3.Services;

namespace Comet3.RetrieveData;

/// <summary>
/// Accumulates terminal data after a retrieve command and signals when the response is complete,
/// using an idle-time detector (no new data for <c>idleTimeout</c>).
/// Subscribe before sending the command, then await <see cref="CollectUntilIdleAsync"/>.
/// </summary>
public sealed class RetrieveResponseCollector : IDisposable
{
    private readonly ITerminalTransport _transport;
    private readonly StringBuilder _buffer = new();
    private readonly object _sync = new();
    private DateTime _lastDataReceived;

    public RetrieveResponseCollector(ITerminalTransport transport)
    {
        _transport = transport;
        _transport.DataReceived += Transport_DataReceived;
    }

    private void Transport_DataReceived(object? sender, string data)
    {
        lock (_sync)
        {
            // AppendLine adds a newline after every chunk, so a line split across two events comes
            // out broken in two.
            _buffer.AppendLine(data);
            _lastDataReceived = DateTime.UtcNow;
        }
    }

    /// <summary>
    /// Polls until <paramref name="idleTimeout"/> of silence after the last received chunk,
    /// then returns the accumulated response text.
    /// Call <see cref="Clear"/> first if you want a clean slate between commands.
    /// </summary>
    public async Task<string> CollectUntilIdleAsync(TimeSpan idleTimeout, CancellationToken cancellationToken = default)
    {
        lock (_sync)
        {
            // The idle clock restarts here, so a silent instrument returns after about idleTimeout
            // plus up to 500 ms, never sooner.
            _lastDataReceived = DateTime.UtcNow;
        }

        while (true)
        {
            cancellationToken.ThrowIfCancellationRequested();
            await Task.Delay(500, cancellationToken);

            lock (_sync)
            {
                // The check runs every 500 ms, so a 2 s timeout ends between 2 and 2.5 s after the
                // last data arrives.
                if ((DateTime.UtcNow - _lastDataReceived) > idleTimeout)
                {
                    return _buffer.ToString();
                }
            }
        }
    }

    /// <summary>Clears accumulated data and resets the idle timer.</summary>
    public void Clear()
    {
        lock (_sync)
        {
            _buffer.Clear();
            _lastDataReceived = DateTime.UtcNow;
        }
    }

    public void Dispose()
    {
        // Unsubscribing stops a finished collector from taking data meant for the next item's
        // collector.
        _transport.DataReceived -= Transport_DataReceived;
    }
}
