using Comet3.Services;

namespace Comet3.Helpers;

/// <summary>
/// Categories of failure when talking to a Serinus instrument.
/// </summary>
internal enum SerinusErrorKind
{
	NoReply,
	Corrupt,
	InstrumentError,
	UnexpectedReply,
	LinkFailed
}


/// <summary>
/// The byte link a Serinus session talks through. A read may hand back 0 when nothing has
/// arrived; the session then waits a little before it reads again.
/// </summary>
internal interface ISerinusLink
{
	Task WriteAsync(byte[] bytes, CancellationToken cancellationToken);
	Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken);
	/// <summary>Drops whatever the instrument has sent that was not yet read.</summary>
	Task DiscardAsync(CancellationToken cancellationToken);
}
