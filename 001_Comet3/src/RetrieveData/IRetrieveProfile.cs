using Comet3.Objects;
using Comet3.Helpers;
namespace Comet3.RetrieveData;

/// <summary>
/// Describes how a device builds and sends retrieve commands for each item.
/// </summary>
public interface IRetrieveProfile
{
    bool SupportsItem(RetrieveItem item);
    string BuildCommand(RetrieveRequest request, RetrieveItem item);
    /// <summary>
    /// Defaults to sending commands with their terminator.
    /// </summary>
    bool SendWithoutTerminator(RetrieveItem item, string command) => false;
}
