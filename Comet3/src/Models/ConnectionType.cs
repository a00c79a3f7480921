using Comet3.Helpers;

namespace Comet3.Models;

/// <summary>
/// Transport used to reach a station. Defaults to <see cref="Serial"/>.
/// </summary>
public enum ConnectionType {
	/// <summary>
	/// Numeric values are set explicitly so stored settings keep mapping to the same transport.
	/// </summary>
	Serial = 0,
	Tcp = 1,
	Cloud = 2
}
