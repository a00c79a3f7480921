namespace Comet3.Helpers;

/// <summary>
/// What a queued terminal entry is: a status line, or text received from the instrument.
/// </summary>
internal enum TerminalEntryKind {
	Info,

	Received,
}
