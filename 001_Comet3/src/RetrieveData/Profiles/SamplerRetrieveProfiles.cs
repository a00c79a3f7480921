namespace Comet3.RetrieveData.Profiles
{
    using Comet3.Objects;
    using System;

    // Filter samplers. RetrieveExecutor receives their user data and event log over XMODEM and
    // ReportDecoder decodes both, so those two items are offered. The tree names no command of
    // their own for either, so each sends the RetrieveCommandCatalog default ("2", "REL").

    public sealed class ESeqFrmRetrieveProfile : IRetrieveProfile
    {
        public bool SupportsItem(RetrieveItem item) =>
            item == RetrieveItem.UserData || item == RetrieveItem.EventLog;

        public string BuildCommand(RetrieveRequest request, RetrieveItem item) => SupportsItem(item)
            ? RetrieveCommandCatalog.DefaultCommands[item]
            : throw new InvalidOperationException($"Unsupported retrieve item: {item}");
    }

    public sealed class SuperSass2RetrieveProfile : IRetrieveProfile
    {
        public bool SupportsItem(RetrieveItem item) =>
            item == RetrieveItem.UserData || item == RetrieveItem.EventLog;

        public string BuildCommand(RetrieveRequest request, RetrieveItem item) => SupportsItem(item)
            ? RetrieveCommandCatalog.DefaultCommands[item]
            : throw new InvalidOperationException($"Unsupported retrieve item: {item}");
    }

    /// <summary>
    /// User data is decoded by LegacySamplerDecoder; the event log is kept as received.
    /// </summary>
    public sealed class LegacySamplerRetrieveProfile : IRetrieveProfile
    {
        public bool SupportsItem(RetrieveItem item) =>
            item == RetrieveItem.UserData || item == RetrieveItem.EventLog;

        public string BuildCommand(RetrieveRequest request, RetrieveItem item) => SupportsItem(item)
            ? RetrieveCommandCatalog.DefaultCommands[item]
            : throw new InvalidOperationException($"Unsupported retrieve item: {item}");
    }
}
