using Comet3.Services;

namespace Comet3.Helpers;

/// <summary>
/// Categories of failure when talking to a Serinus instrument.
/// </summary>
internal enum SerinusErrorKind
{
	Timeout,
	Corrupt,
	InstrumentError,
	UnexpectedReply,
	LinkFailed
}

