namespace Comet3.RetrieveData.Profiles
{
    using Comet3.Objects;
    using System;

    /// <summary>
    /// Fallback for models no other profile matches: the default command of every item in
    /// RetrieveCommandCatalog.
    /// </summary>
    public sealed class DefaultRetrieveProfile : IRetrieveProfile
    {
        public bool SupportsItem(RetrieveItem item) => RetrieveCommandCatalog.DefaultCommands.ContainsKey(item);

        public string BuildCommand(RetrieveRequest request, RetrieveItem item) =>
            RetrieveCommandCatalog.DefaultCommands.TryGetValue(item, out string command)
                ? command
                : throw new InvalidOperationException($"Unsupported retrieve item: {item}");
    }

    /// <summary>
    /// A cloud station is read by CloudRetrieveExecutor, which downloads user data only; no
    /// command is sent to an instrument.
    /// </summary>
    public sealed class CloudRetrieveProfile : IRetrieveProfile
    {
        public bool SupportsItem(RetrieveItem item) => item == RetrieveItem.UserData;

        public string BuildCommand(RetrieveRequest request, RetrieveItem item) =>
            throw new InvalidOperationException($"Cloud stations are not retrieved by command: {item}");
    }

    /// <summary>
    /// The TACMET only streams its readings (the real-time tab listens to it), so nothing is
    /// retrieved.
    /// </summary>
    public sealed class TacmetRetrieveProfile : IRetrieveProfile
    {
        public bool SupportsItem(RetrieveItem item) => false;

        public string BuildCommand(RetrieveRequest request, RetrieveItem item) =>
            throw new InvalidOperationException($"Unsupported retrieve item: {item}");
    }
}
