namespace Comet3.Helpers;

/// <summary>
/// Session log of the terminal's traffic, written into the active station's folder as
/// Settings.TerminalLogMode says: 0 off, 1 formatted (time, direction, and ESC, CR and LF shown as
/// &lt;ESC&gt;, &lt;CR&gt;, &lt;LF&gt;), 2 raw (the text as it crossed the link). One file per day.
/// RX arrives on transport threads, so every call is locked.
/// </summary>
internal static class TerminalLogger
{
	private static readonly object Sync = new();
	private static string? _stationPath;

	/// <summary>
	/// The station's TerminalLogs folder; with no station, Comet3Logs\Terminal under Documents.
	/// </summary>
	public static string CurrentLogFolder
	{
		get
		{
			lock (Sync)
			{
				return string.IsNullOrWhiteSpace(_stationPath)
					? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Comet3Logs", "Terminal")
					: Path.Combine(_stationPath, "TerminalLogs");
			}
		}
	}

	public static void SetActiveStation(string? stationPath)
	{
		lock (Sync)
		{
			_stationPath = stationPath;
		}
	}

	/// <summary>
	/// Writes one entry; direction is "TX" or "RX". A failed write is dropped, since a log
	/// error must not stop the transport thread that reported the text.
	/// </summary>
	public static void LogTraffic(string direction, string text)
	{
		var mode = Properties.Settings.Default.TerminalLogMode;
		if ((mode != 1 && mode != 2) || text == null)
			return;

		var now = DateTime.Now;
		var entry = mode == 1
			? $"[{now:yyyy-MM-dd HH:mm:ss.fff}] {direction}: {text.Replace("\x1B", "<ESC>").Replace("\r", "<CR>").Replace("\n", "<LF>")}"
			: text;
		lock (Sync)
		{
			try
			{
				var folder = CurrentLogFolder;
				Directory.CreateDirectory(folder);
				File.AppendAllText(Path.Combine(folder, $"terminal_{now:yyyyMMdd}.log"), entry + Environment.NewLine);
			}
			catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
			{
			}
		}
	}
}
