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

/// <summary>
/// Framing problem found in a received reply; None means the frame was accepted.
/// </summary>
internal enum SerinusFrameFault
{
	None,
	BadChecksum,
	MissingEot       // no 0x04 within the read window
}
