/*
 * Turns a retrieve request into the command text for two Aerocet models. Both answer
 * SettingsReport with "1" and differ only in how UserData and its mode are encoded. SupportsItem
 * and BuildCommand accept the same pair of items in both profiles.
 */
namespace Comet3.RetrieveData.Profiles
{
    using Comet3.Objects;
    using System;

    public sealed class Aerocet531sRetrieveProfile : IRetrieveProfile
    {
        /// <summary>
        /// Only these two items are supported; BuildCommand throws for any other item.
        /// </summary>
        public bool SupportsItem(RetrieveItem item) =>
            item == RetrieveItem.SettingsReport || item == RetrieveItem.UserData;

        /// <summary>
        /// Last appends CountOrHours after a space, so a value of 24 gives "4 24".
        /// </summary>
        public string BuildCommand(RetrieveRequest request, RetrieveItem item) => item switch
        {
            RetrieveItem.SettingsReport => "1",
            RetrieveItem.UserData => request.Mode switch
            {
                RetrieveMode.All => "2",
                RetrieveMode.New => "3",
                RetrieveMode.Last => $"4 {request.CountOrHours}",
                // Fallback to All if an unsupported mode is selected
                RetrieveMode.FromDate => "2",
                _ => "2"
            },
            _ => throw new InvalidOperationException($"Unsupported retrieve item: {item}")
        };
    }

    public sealed class Aerocet532RetrieveProfile : IRetrieveProfile
    {
        public bool SupportsItem(RetrieveItem item) =>
            item == RetrieveItem.SettingsReport || item == RetrieveItem.UserData;

        /// <summary>
        /// This model uses "PR 1" with an optional argument: -1 for New, the count for Last, or the
        /// start time for FromDate. The time is formatted with the invariant culture so the text
        /// does not depend on locale, and FromDate throws if request.FromDate is null.
        /// </summary>
        public string BuildCommand(RetrieveRequest request, RetrieveItem item) => item switch
        {
            RetrieveItem.SettingsReport => "1",
            RetrieveItem.UserData => request.Mode switch
            {
                RetrieveMode.All => "PR 1",
                RetrieveMode.New => "PR 1 -1",
                RetrieveMode.FromDate => FormattableString.Invariant($"PR 1 {request.FromDate!.Value:yyyy-MM-dd HH:mm:ss}"),
                RetrieveMode.Last => $"PR 1 {request.CountOrHours}",
                _ => "PR 1"
            },
            _ => throw new InvalidOperationException($"Unsupported retrieve item: {item}")
        };
    }
}
