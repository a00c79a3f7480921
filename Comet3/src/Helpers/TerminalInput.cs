using Comet3.Objects;

namespace Comet3.Helpers;

internal static class TerminalInput
{
	/// <summary>
	/// The menu-driven BAM-1020 Gen 2 family answers single keys, so its terminal starts in
	/// character mode; every other instrument takes commands a line at a time.
	/// </summary>
	public static TerminalInputMode DefaultFor(DeviceInfo? device)
		=> BamProtocolMode.IsLegacyGen2Hardware(device) || BamProtocolMode.IsGen3InGen2Mode(device)
			? TerminalInputMode.Character
			: TerminalInputMode.Line;
}
