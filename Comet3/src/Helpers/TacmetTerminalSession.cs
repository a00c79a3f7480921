using System.Collections.Concurrent;
using Comet3.Services;

namespace Comet3.Helpers;

/// <summary>
/// Asks a TACMET sensor for its units and output interval over a text link.
/// </summary>
internal static class TacmetTerminalSession
{
	private const string SettingsQuery = "?\r";
	private static readonly TimeSpan AnswerWait = TimeSpan.FromSeconds(3);

	/// <summary>
	/// The sensor's settings, or null when it does not answer; the sensor keeps streaming data
	/// lines meanwhile, and those are skipped.
	/// </summary>
	public static async Task<TacmetSensorInfo?> QueryAsync(ITacmetLink link, Action<string> log)
	{
		try
		{
			await link.WriteRawAsync(SettingsQuery, CancellationToken.None);
			var deadline = DateTime.UtcNow + AnswerWait;
			while (DateTime.UtcNow < deadline)
			{
				var line = await link.ReadLineAsync(deadline - DateTime.UtcNow, CancellationToken.None);
				if (line == null)
					break;
				if (TacmetProtocol.TryParseSettingsLine(line, out var info))
				{
					log?.Invoke($"Sensor units: {info!.SpeedUnit ?? TacmetProtocol.DefaultSpeedUnit}, {info.TemperatureUnit ?? TacmetProtocol.DefaultTemperatureUnit}, {info.PressureUnit ?? TacmetProtocol.DefaultPressureUnit}; output every {info.OutputIntervalSeconds?.ToString() ?? "?"} s.");
					return info;
				}
			}
			log?.Invoke("The sensor did not answer the settings query.");
		}
		catch (Exception ex) when (ex is IOException or InvalidOperationException or ObjectDisposedException)
		{
			log?.Invoke("Settings query failed: " + ex.Message);
		}
		return null;
	}
}

/// <summary>
/// Adapts the terminal's transport to the line link a TACMET sensor is read through. The link
/// does not own the transport.
/// </summary>
internal sealed class TerminalTransportTacmetLink : ITacmetLink
{
	private readonly ITerminalTransport _transport;
	private readonly ConcurrentQueue<string> _lines = new();
	private readonly SemaphoreSlim _available = new(0);

	public TerminalTransportTacmetLink(ITerminalTransport transport)
	{
		_transport = transport;
		_transport.DataReceived += Transport_DataReceived;
	}

	public Task WriteRawAsync(string text, CancellationToken cancellationToken)
		=> _transport.WriteRawAsync(text, cancellationToken);

	/// <summary>
	/// The next line received, or null when none arrives within the timeout; the token throws
	/// OperationCanceledException.
	/// </summary>
	public async Task<string> ReadLineAsync(TimeSpan timeout, CancellationToken cancellationToken)
	{
		if (timeout < TimeSpan.Zero)
			timeout = TimeSpan.Zero;
		if (!await _available.WaitAsync(timeout, cancellationToken))
			return null;
		_lines.TryDequeue(out var line);
		return line;
	}

	public void Dispose()
	{
		// The semaphore is not disposed: a line may still be on its way in on the transport's thread.
		_transport.DataReceived -= Transport_DataReceived;
	}

	private void Transport_DataReceived(object? sender, string line)
	{
		_lines.Enqueue(line);
		_available.Release();
	}
}
