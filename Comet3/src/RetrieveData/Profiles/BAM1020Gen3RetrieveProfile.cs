/*
 * Maps each supported item and retrieve mode to a command for a BAM-1020 model that accepts both
 * single-key menu choices and "PR n" commands with an argument. Unlike the Gen2 profile, it
 * implements only IRetrieveProfile, so no per-command terminator choice is made here. A mode
 * outside the four known ones falls back to that item's All choice.
 */
namespace Comet3.RetrieveData.Profiles
{
    using Comet3.Objects;
    using System;

    /// <summary>
    /// The PR number identifies the item: 1 is UserData, 2 is Alarms, 3 is DiagnosticData, 4 is
    /// FlowStats and 5 is FiveMinuteFlow. Alarms and DiagnosticData have no single-key New, so New
    /// becomes "PR n -1". For example, Alarms with Last and CountOrHours 12 gives "PR 2 12".
    /// </summary>
    public sealed class BAM1020Gen3RetrieveProfile : IRetrieveProfile
    {
        /// <summary>
        /// Accepts the same six items as the Gen2 profile, and BuildCommand throws
        /// InvalidOperationException for any other.
        /// </summary>
        public bool SupportsItem(RetrieveItem item) =>
            item == RetrieveItem.SettingsReport ||
            item == RetrieveItem.UserData ||
            item == RetrieveItem.DiagnosticData ||
            item == RetrieveItem.Alarms ||
            item == RetrieveItem.FlowStats ||
            item == RetrieveItem.FiveMinuteFlow;

        /// <summary>
        /// Each item maps All and New to single-key menu choices, and FromDate and Last to "PR n"
        /// commands. FromDate requires request.FromDate to be set, otherwise Value throws.
        /// </summary>
        public string BuildCommand(RetrieveRequest request, RetrieveItem item) => item switch
        {
            RetrieveItem.DiagnosticData => request.Mode switch
            {
                RetrieveMode.All => "0",
                RetrieveMode.New => "PR 3 -1",
                RetrieveMode.FromDate => FormattableString.Invariant($"PR 3 {request.FromDate!.Value:yyyy-MM-dd HH:mm:ss}"),
                RetrieveMode.Last => $"PR 3 {request.CountOrHours}",
                _ => "0"
            },
            RetrieveItem.SettingsReport => "1",
            RetrieveItem.UserData => request.Mode switch
            {
                RetrieveMode.All => "2",
                RetrieveMode.New => "3",
                RetrieveMode.FromDate => FormattableString.Invariant($"PR 1 {request.FromDate!.Value:yyyy-MM-dd HH:mm:ss}"),
                RetrieveMode.Last => $"PR 1 {request.CountOrHours}",
                _ => "2"
            },
            RetrieveItem.FlowStats => request.Mode switch
            {
                RetrieveMode.All => "5",
                RetrieveMode.New => "6",
                RetrieveMode.FromDate => FormattableString.Invariant($"PR 4 {request.FromDate!.Value:yyyy-MM-dd HH:mm:ss}"),
                RetrieveMode.Last => $"PR 4 {request.CountOrHours}",
                _ => "5"
            },
            RetrieveItem.Alarms => request.Mode switch
            {
                RetrieveMode.All => "7",
                RetrieveMode.New => "PR 2 -1",
                RetrieveMode.FromDate => FormattableString.Invariant($"PR 2 {request.FromDate!.Value:yyyy-MM-dd HH:mm:ss}"),
                RetrieveMode.Last => $"PR 2 {request.CountOrHours}",
                _ => "7"
            },
            RetrieveItem.FiveMinuteFlow => request.Mode switch
            {
                RetrieveMode.All => "8",
                RetrieveMode.New => "9",
                RetrieveMode.FromDate => FormattableString.Invariant($"PR 5 {request.FromDate!.Value:yyyy-MM-dd HH:mm:ss}"),
                RetrieveMode.Last => $"PR 5 {request.CountOrHours}",
                _ => "8"
            },
            _ => throw new InvalidOperationException($"Unsupported retrieve item: {item}")
        };
    }
}
