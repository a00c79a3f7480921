using Comet3.Helpers;

namespace Comet3.Objects;

/// <summary>How the station tree arranges its stations.</summary>
public enum StationGrouping {
	/// <summary>
	/// Values are fixed numbers so a saved grouping choice stays stable.
	/// </summary>
	ByModel = 0,

	/// <summary>Stations nested under their site name.</summary>
	BySite = 1
}
