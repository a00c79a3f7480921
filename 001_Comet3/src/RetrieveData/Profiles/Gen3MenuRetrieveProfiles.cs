namespace Comet3.RetrieveData.Profiles
{
    using Comet3.Objects;
    using System;

    // Instruments of the BAM-1020 Gen 3 command family. Their settings profiles use the same ESC
    // command set as BAM1020Gen3SettingsProfile, and RetrieveCommandCatalog.DefaultCommands holds
    // the same menu keys, so each builds its commands with BAM1020Gen3RetrieveProfile and supports
    // only the items named below.

    public sealed class BAM1022RetrieveProfile : IRetrieveProfile
    {
        private static readonly BAM1020Gen3RetrieveProfile Gen3 = new BAM1020Gen3RetrieveProfile();

        /// <summary>
        /// BAM1022SettingsProfile is a near-copy of the Gen 3 profile, so all six Gen 3 items are
        /// offered.
        /// </summary>
        public bool SupportsItem(RetrieveItem item) => Gen3.SupportsItem(item);

        public string BuildCommand(RetrieveRequest request, RetrieveItem item) => Gen3.BuildCommand(request, item);
    }

    public sealed class EBamRetrieveProfile : IRetrieveProfile
    {
        private static readonly BAM1020Gen3RetrieveProfile Gen3 = new BAM1020Gen3RetrieveProfile();

        /// <summary>
        /// EBamSettingsProfile follows the Gen 3 profile, so all six Gen 3 items are offered.
        /// </summary>
        public bool SupportsItem(RetrieveItem item) => Gen3.SupportsItem(item);

        public string BuildCommand(RetrieveRequest request, RetrieveItem item) => Gen3.BuildCommand(request, item);
    }

    public sealed class ESamplerV2RetrieveProfile : IRetrieveProfile
    {
        private static readonly BAM1020Gen3RetrieveProfile Gen3 = new BAM1020Gen3RetrieveProfile();

        /// <summary>
        /// The instrument keeps a data log and an alarm log (its settings profile clears both with
        /// C Y and CA Y).
        /// </summary>
        public bool SupportsItem(RetrieveItem item) =>
            item == RetrieveItem.SettingsReport ||
            item == RetrieveItem.UserData ||
            item == RetrieveItem.Alarms;

        public string BuildCommand(RetrieveRequest request, RetrieveItem item) => SupportsItem(item)
            ? Gen3.BuildCommand(request, item)
            : throw new InvalidOperationException($"Unsupported retrieve item: {item}");
    }

    public sealed class Met136RetrieveProfile : IRetrieveProfile
    {
        private static readonly BAM1020Gen3RetrieveProfile Gen3 = new BAM1020Gen3RetrieveProfile();

        public bool SupportsItem(RetrieveItem item) =>
            item == RetrieveItem.SettingsReport || item == RetrieveItem.UserData;

        public string BuildCommand(RetrieveRequest request, RetrieveItem item) => SupportsItem(item)
            ? Gen3.BuildCommand(request, item)
            : throw new InvalidOperationException($"Unsupported retrieve item: {item}");
    }

    /// <summary>
    /// No retrieve evidence beyond the catalog defaults; mirrors the Gen 3 keys.
    /// </summary>
    public sealed class OPX1025RetrieveProfile : IRetrieveProfile
    {
        private static readonly BAM1020Gen3RetrieveProfile Gen3 = new BAM1020Gen3RetrieveProfile();

        public bool SupportsItem(RetrieveItem item) =>
            item == RetrieveItem.SettingsReport || item == RetrieveItem.UserData;

        public string BuildCommand(RetrieveRequest request, RetrieveItem item) => SupportsItem(item)
            ? Gen3.BuildCommand(request, item)
            : throw new InvalidOperationException($"Unsupported retrieve item: {item}");
    }

    /// <summary>
    /// No retrieve evidence beyond the catalog defaults; mirrors the Gen 3 keys.
    /// </summary>
    public sealed class BC1054RetrieveProfile : IRetrieveProfile
    {
        private static readonly BAM1020Gen3RetrieveProfile Gen3 = new BAM1020Gen3RetrieveProfile();

        public bool SupportsItem(RetrieveItem item) =>
            item == RetrieveItem.SettingsReport || item == RetrieveItem.UserData;

        public string BuildCommand(RetrieveRequest request, RetrieveItem item) => SupportsItem(item)
            ? Gen3.BuildCommand(request, item)
            : throw new InvalidOperationException($"Unsupported retrieve item: {item}");
    }

    /// <summary>
    /// As the BC 1054 (Bc1060SettingsProfile has the BC 1054 keys).
    /// </summary>
    public sealed class BC1060RetrieveProfile : IRetrieveProfile
    {
        private static readonly BAM1020Gen3RetrieveProfile Gen3 = new BAM1020Gen3RetrieveProfile();

        public bool SupportsItem(RetrieveItem item) =>
            item == RetrieveItem.SettingsReport || item == RetrieveItem.UserData;

        public string BuildCommand(RetrieveRequest request, RetrieveItem item) => SupportsItem(item)
            ? Gen3.BuildCommand(request, item)
            : throw new InvalidOperationException($"Unsupported retrieve item: {item}");
    }

    /// <summary>
    /// No settings profile; remote-controlled like the BC 1060, so it mirrors that profile.
    /// </summary>
    public sealed class C12RetrieveProfile : IRetrieveProfile
    {
        private static readonly BAM1020Gen3RetrieveProfile Gen3 = new BAM1020Gen3RetrieveProfile();

        public bool SupportsItem(RetrieveItem item) =>
            item == RetrieveItem.SettingsReport || item == RetrieveItem.UserData;

        public string BuildCommand(RetrieveRequest request, RetrieveItem item) => SupportsItem(item)
            ? Gen3.BuildCommand(request, item)
            : throw new InvalidOperationException($"Unsupported retrieve item: {item}");
    }

    /// <summary>
    /// No settings profile; remote-controlled like the BC 1060, so it mirrors that profile.
    /// </summary>
    public sealed class ES405RetrieveProfile : IRetrieveProfile
    {
        private static readonly BAM1020Gen3RetrieveProfile Gen3 = new BAM1020Gen3RetrieveProfile();

        public bool SupportsItem(RetrieveItem item) =>
            item == RetrieveItem.SettingsReport || item == RetrieveItem.UserData;

        public string BuildCommand(RetrieveRequest request, RetrieveItem item) => SupportsItem(item)
            ? Gen3.BuildCommand(request, item)
            : throw new InvalidOperationException($"Unsupported retrieve item: {item}");
    }

    /// <summary>
    /// The unit logs data (its settings profile clears the memory with C Y); no other retrieve
    /// evidence, so it mirrors the Gen 3 keys.
    /// </summary>
    public sealed class Swift25RetrieveProfile : IRetrieveProfile
    {
        private static readonly BAM1020Gen3RetrieveProfile Gen3 = new BAM1020Gen3RetrieveProfile();

        public bool SupportsItem(RetrieveItem item) =>
            item == RetrieveItem.SettingsReport || item == RetrieveItem.UserData;

        public string BuildCommand(RetrieveRequest request, RetrieveItem item) => SupportsItem(item)
            ? Gen3.BuildCommand(request, item)
            : throw new InvalidOperationException($"Unsupported retrieve item: {item}");
    }

    /// <summary>
    /// Unlike the SWIFT 25, its settings profile has no memory to clear, so only the settings
    /// report is offered; mirrors the Gen 3 key.
    /// </summary>
    public sealed class Swift6RetrieveProfile : IRetrieveProfile
    {
        private static readonly BAM1020Gen3RetrieveProfile Gen3 = new BAM1020Gen3RetrieveProfile();

        public bool SupportsItem(RetrieveItem item) => item == RetrieveItem.SettingsReport;

        public string BuildCommand(RetrieveRequest request, RetrieveItem item) => SupportsItem(item)
            ? Gen3.BuildCommand(request, item)
            : throw new InvalidOperationException($"Unsupported retrieve item: {item}");
    }
}
