/*
 * Validates a request and one item, then returns the command string built by the device's resolved
 * profile. An item the profile does not support raises an error here rather than being skipped.
 */
using Comet3.Objects;
using Comet3.RetrieveData.Profiles;

namespace Comet3.RetrieveData;

public static class RetrieveCommandResolver
{
    /// <summary>
    /// Resolves the command string to send for a given retrieve item, based on device model.
    /// </summary>
    public static string ResolveCommand(RetrieveRequest request, RetrieveItem item)
    {
        if (request == null)
        {
            throw new ArgumentNullException(nameof(request));
        }

        if (request.Device == null)
        {
            throw new InvalidOperationException("Retrieve request device is missing.");
        }

        IRetrieveProfile profile = RetrieveProfileResolver.Resolve(request.Device);

        // SupportsItem is checked first, so BuildCommand is only reached for items the profile
        // accepts.
        if (!profile.SupportsItem(item))
        {
            throw new InvalidOperationException(
                $"Item '{item}' is not supported for model '{request.Device.Model}'.");
        }

        return profile.BuildCommand(request, item);
    }
}
