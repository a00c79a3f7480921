/*
 * Text link that writes raw text and reads one line within a timeout.
 */
namespace Comet3.Helpers;

internal interface ITacmetLink : IDisposable
{
	Task WriteRawAsync(string text, CancellationToken cancellationToken);
	Task<string> ReadLineAsync(TimeSpan timeout, CancellationToken cancellationToken);
}
