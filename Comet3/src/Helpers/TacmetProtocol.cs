using System.Globalization;
using Comet3.Objects;

namespace Comet3.Helpers;

/// <summary>
/// One data line from a TACMET sensor: its ID and the values by field number.
/// </summary>
internal sealed class TacmetReading
{
	public TacmetReading(string id, IReadOnlyDictionary<int, double> fields)
	{
		Id = id;
		Fields = fields;
	}

	public string Id { get; }
	public IReadOnlyDictionary<int, double> Fields { get; }
}

/// <summary>
/// What the sensor reports about its output; a null unit means the default.
/// </summary>
internal sealed class TacmetSensorInfo
{
	public string? SpeedUnit { get; set; }
	public string? TemperatureUnit { get; set; }
	public string? PressureUnit { get; set; }
	public int? OutputIntervalSeconds { get; set; }
}

/// <summary>
/// One real-time channel built from a field: the raw header in the "Code(Unit)" form the ESC QH
/// headers use, the display name and the unit.
/// </summary>
internal sealed class TacmetChannel
{
	public TacmetChannel(int fieldNumber, string code, string unit)
	{
		FieldNumber = fieldNumber;
		DisplayName = code;
		Unit = unit;
		RawHeader = unit.Length == 0 ? code : $"{code}({unit})";
	}

	public int FieldNumber { get; }
	public string RawHeader { get; }
	public string DisplayName { get; }
	public string Unit { get; }
}

/// <summary>
/// The TACMET sensor's text output. Data line format (chosen here): "$" and the sensor ID, then
/// comma-separated values, field n being the n-th value: 1 wind speed, 2 wind direction (degrees),
/// 3 air temperature, 4 barometric pressure, any further field unnamed; a blank or non-numeric
/// value (a sensor fault) leaves its field out, e.g. "$A1,3.4,270,21.5,1013.2".
/// </summary>
internal static class TacmetProtocol
{
	public const string DefaultSpeedUnit = "m/s";
	public const string DefaultTemperatureUnit = "C";
	public const string DefaultPressureUnit = "mbar";

	public static bool IsTacmet(DeviceInfo? device)
		=> device?.Model?.Contains("TACMET", StringComparison.OrdinalIgnoreCase) == true;

	/// <summary>
	/// False, without throwing, for anything that is not a data line: echoes, prompts and
	/// metadata replies.
	/// </summary>
	public static bool TryParseDataLine(string? line, out TacmetReading? reading)
	{
		reading = null;
		var text = line?.Trim() ?? string.Empty;
		if (!text.StartsWith("$"))
			return false;

		var parts = text.Substring(1).Split(',');
		var id = parts[0].Trim();
		if (id.Length == 0)
			return false;

		var fields = new Dictionary<int, double>();
		for (var i = 1; i < parts.Length; i++)
		{
			if (double.TryParse(parts[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
				fields[i] = value;
		}
		if (fields.Count == 0)
			return false;

		reading = new TacmetReading(id, fields);
		return true;
	}

	/// <summary>
	/// One channel per field of the reading, in field order, with the sensor's units or the
	/// defaults (m/s, C, mbar).
	/// </summary>
	public static IEnumerable<TacmetChannel> BuildChannels(TacmetReading reading, TacmetSensorInfo? info)
	{
		foreach (var field in reading.Fields.Keys.OrderBy(k => k))
		{
			yield return field switch
			{
				1 => new TacmetChannel(field, "WS", info?.SpeedUnit ?? DefaultSpeedUnit),
				2 => new TacmetChannel(field, "WD", "Deg"),
				3 => new TacmetChannel(field, "AT", info?.TemperatureUnit ?? DefaultTemperatureUnit),
				4 => new TacmetChannel(field, "BP", info?.PressureUnit ?? DefaultPressureUnit),
				_ => new TacmetChannel(field, $"F{field}", string.Empty),
			};
		}
	}

	/// <summary>
	/// The reply to the settings query "?": "CFG,speed unit,temperature unit,pressure unit,output
	/// interval in seconds", e.g. "CFG,m/s,C,mbar,5".
	/// </summary>
	public static bool TryParseSettingsLine(string? line, out TacmetSensorInfo? info)
	{
		info = null;
		var parts = (line?.Trim() ?? string.Empty).Split(',').Select(p => p.Trim()).ToArray();
		if (parts.Length < 5 || !parts[0].Equals("CFG", StringComparison.OrdinalIgnoreCase))
			return false;

		info = new TacmetSensorInfo
		{
			SpeedUnit = parts[1].Length > 0 ? parts[1] : null,
			TemperatureUnit = parts[2].Length > 0 ? parts[2] : null,
			PressureUnit = parts[3].Length > 0 ? parts[3] : null,
			OutputIntervalSeconds = int.TryParse(parts[4], NumberStyles.Integer, CultureInfo.InvariantCulture, out var seconds) && seconds > 0 ? seconds : null,
		};
		return true;
	}
}
