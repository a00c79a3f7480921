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
