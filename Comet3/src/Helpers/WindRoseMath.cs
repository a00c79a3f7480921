using Comet3.Objects;

namespace Comet3.Helpers;

/// <summary>
/// Result of building a wind rose; the three non-Ok values say why no rose could be drawn.
/// </summary>
internal enum WindRoseStatus {
	Ok,
	NoRows,
	AllRejected,
	AllCalm
}

internal enum WindSpeedUnit {
	MetresPerSecond,
	MilesPerHour,
	KilometresPerHour,
	Knots
}

/// <summary>
/// The header texts of a wind speed and a wind direction channel, exactly as they appear in the
/// instrument's header list or the CSV file, and the unit the speeds are in.
/// </summary>
internal sealed class WindChannelPair {
	public WindChannelPair(string speedHeader, string directionHeader, WindSpeedUnit speedUnit) {
		SpeedHeader = speedHeader;
		DirectionHeader = directionHeader;
		SpeedUnit = speedUnit;
	}

	public string SpeedHeader { get; }
	public string DirectionHeader { get; }
	public WindSpeedUnit SpeedUnit { get; }

	/// <summary>Short unit text for captions, e.g. "m/s".</summary>
	public string SpeedUnitText => SpeedUnit switch {
		WindSpeedUnit.MilesPerHour => "mph",
		WindSpeedUnit.KilometresPerHour => "km/h",
		WindSpeedUnit.Knots => "kn",
		_ => "m/s"
	};
}

/// <summary>
/// Finds the wind speed/direction pair among channel headers written "Name(Unit)", such as
/// "WS(m/s)" and "WD(Deg)": the direction is the channel in degrees, the speed a channel in a wind
/// speed unit.
/// </summary>
internal static class WindChannels {
	/// <summary>
	/// Returns null unless both a direction and a speed channel are present. Where several
	/// channels qualify, one named like a wind channel (WD / DIR, WS / SPEED) wins, else the first.
	/// </summary>
	public static WindChannelPair? Find(IEnumerable<string> headers) {
		string? direction = null, speed = null;
		bool directionNamed = false, speedNamed = false;
		WindSpeedUnit unit = WindSpeedUnit.MetresPerSecond;

		foreach (var header in headers) {
			if (!TrySplit(header, out var name, out var unitText)) continue;
			name = name.ToUpperInvariant();

			if (unitText.Equals("Deg", StringComparison.OrdinalIgnoreCase) || unitText == "°") {
				bool named = name.StartsWith("WD") || name.Contains("DIR");
				if (direction == null || (named && !directionNamed)) {
					direction = header;
					directionNamed = named;
				}
			}
			else if (TryParseSpeedUnit(unitText, out var u)) {
				bool named = name.StartsWith("WS") || name.Contains("SPEED") || name.Contains("SPD");
				if (speed == null || (named && !speedNamed)) {
					speed = header;
					speedNamed = named;
					unit = u;
				}
			}
		}

		return direction != null && speed != null ? new WindChannelPair(speed, direction, unit) : null;
	}

	// "WS(m/s)" gives "WS" and "m/s"; a header without a closing bracket after its name has no unit.
	private static bool TrySplit(string? header, out string name, out string unit) {
		name = unit = string.Empty;
		if (header == null) return false;
		int open = header.LastIndexOf('(');
		int close = header.LastIndexOf(')');
		if (open <= 0 || close < open) return false;
		name = header.Substring(0, open).Trim();
		unit = header.Substring(open + 1, close - open - 1).Trim();
		return unit.Length > 0;
	}

	private static bool TryParseSpeedUnit(string text, out WindSpeedUnit unit) {
		switch (text.ToLowerInvariant()) {
			case "m/s": case "mps": case "ms":
				unit = WindSpeedUnit.MetresPerSecond; return true;
			case "mph":
				unit = WindSpeedUnit.MilesPerHour; return true;
			case "km/h": case "kph": case "kmh": case "kmph":
				unit = WindSpeedUnit.KilometresPerHour; return true;
			case "knots": case "knot": case "kt": case "kts": case "kn":
				unit = WindSpeedUnit.Knots; return true;
			default:
				unit = WindSpeedUnit.MetresPerSecond; return false;
		}
	}
}

/// <summary>
/// A wind rose binned from paired speed/direction samples: 16 direction sectors of 22.5° centred
/// on north, each split into speed classes, as percentages of the accepted samples.
/// </summary>
internal sealed class WindRoseData {
	public const int SectorCount = 16;
	public const double SectorWidth = 360.0 / SectorCount;

	public WindRoseStatus Status { get; private set; }
	public WindChannelPair Channels { get; private set; } = null!;
	/// <summary>Rows read: the length of the shorter of the two series.</summary>
	public int TotalRows { get; private set; }
	/// <summary>Rows rejected for a missing, negative or out-of-range value.</summary>
	public int ExcludedRows { get; private set; }
	public int AcceptedRows => TotalRows - ExcludedRows;
	public int CalmRows { get; private set; }
	/// <summary>Speeds below this are calm and have no direction.</summary>
	public double CalmThreshold { get; private set; }
	/// <summary>Lower bounds of the speed classes after the first (which starts at the calm threshold).</summary>
	public double[] ClassEdges { get; private set; } = Array.Empty<double>();
	public int ClassCount => ClassEdges.Length + 1;
	/// <summary>Percent of accepted rows per [sector, speed class].</summary>
	public double[,] Percent { get; private set; } = new double[SectorCount, 1];
	public double CalmPercent => AcceptedRows == 0 ? 0 : 100.0 * CalmRows / AcceptedRows;

	public double SectorPercent(int sector) {
		double total = 0;
		for (int c = 0; c < ClassCount; c++) total += Percent[sector, c];
		return total;
	}

	/// <summary>
	/// Pairs the two series row by row. A row is rejected when either value is missing or NaN, the
	/// speed is negative or the direction lies outside 0-360; 360 counts as north.
	/// </summary>
	public static WindRoseData Build(WindChannelPair channels, List<double?> speeds, List<double?> directions) {
		var (calm, edges) = SpeedClasses(channels.SpeedUnit);
		var data = new WindRoseData {
			Channels = channels,
			CalmThreshold = calm,
			ClassEdges = edges,
			TotalRows = Math.Min(speeds.Count, directions.Count),
			Percent = new double[SectorCount, edges.Length + 1]
		};
		var counts = new int[SectorCount, edges.Length + 1];

		for (int i = 0; i < data.TotalRows; i++) {
			double? s = speeds[i], d = directions[i];
			if (s is not double speed || d is not double dir || double.IsNaN(speed) || double.IsNaN(dir)
				|| speed < 0 || dir < 0 || dir > 360) {
				data.ExcludedRows++;
				continue;
			}
			if (speed < calm) {
				data.CalmRows++;
				continue;
			}
			int sector = (int)Math.Floor((dir + SectorWidth / 2) / SectorWidth) % SectorCount;
			int cls = 0;
			while (cls < edges.Length && speed >= edges[cls]) cls++;
			counts[sector, cls]++;
		}

		if (data.TotalRows == 0) data.Status = WindRoseStatus.NoRows;
		else if (data.AcceptedRows == 0) data.Status = WindRoseStatus.AllRejected;
		else if (data.CalmRows == data.AcceptedRows) data.Status = WindRoseStatus.AllCalm;
		else data.Status = WindRoseStatus.Ok;

		if (data.AcceptedRows > 0) {
			for (int sector = 0; sector < SectorCount; sector++)
				for (int c = 0; c <= edges.Length; c++)
					data.Percent[sector, c] = 100.0 * counts[sector, c] / data.AcceptedRows;
		}
		return data;
	}

	// Calm threshold and class edges in the data's own unit (about 0.5, 2, 4, 6, 8, 10 m/s).
	private static (double Calm, double[] Edges) SpeedClasses(WindSpeedUnit unit) => unit switch {
		WindSpeedUnit.MilesPerHour => (1, new double[] { 5, 10, 15, 20, 25 }),
		WindSpeedUnit.KilometresPerHour => (2, new double[] { 7, 14, 21, 28, 36 }),
		WindSpeedUnit.Knots => (1, new double[] { 4, 8, 12, 16, 20 }),
		_ => (0.5, new double[] { 2, 4, 6, 8, 10 })
	};
}
