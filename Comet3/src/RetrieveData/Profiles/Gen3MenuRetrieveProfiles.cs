namespace Comet3.RetrieveData.Profiles
{
    using Comet3.Objects;

    // Instruments of the BAM-1020 Gen 3 command family. Their settings profiles use the same ESC
    // command set as BAM1020Gen3SettingsProfile, and RetrieveCommandCatalog.DefaultCommands holds
    // the same menu keys, so each builds its commands with BAM1020Gen3RetrieveProfile and supports
    // only the items named below.

    /// <summary>
    /// BAM1022SettingsProfile is a near-copy of the Gen 3 profile, so all six Gen 3 items are
    /// offered.
    /// </summary>
    public sealed class BAM1022RetrieveProfile : MirroredRetrieveProfile<BAM1020Gen3RetrieveProfile>
    {
    }

    /// <summary>
    /// EBamSettingsProfile follows the Gen 3 profile, so all six Gen 3 items are offered.
    /// </summary>
    public sealed class EBamRetrieveProfile : MirroredRetrieveProfile<BAM1020Gen3RetrieveProfile>
    {
    }

    /// <summary>
    /// The instrument keeps a data log and an alarm log (its settings profile clears both with
    /// C Y and CA Y).
    /// </summary>
    public sealed class ESamplerV2RetrieveProfile : MirroredRetrieveProfile<BAM1020Gen3RetrieveProfile>
    {
        public ESamplerV2RetrieveProfile()
            : base(RetrieveItem.SettingsReport, RetrieveItem.UserData, RetrieveItem.Alarms) { }
    }

    public sealed class Met136RetrieveProfile : MirroredRetrieveProfile<BAM1020Gen3RetrieveProfile>
    {
        public Met136RetrieveProfile() : base(RetrieveItem.SettingsReport, RetrieveItem.UserData) { }
    }

    /// <summary>
    /// No retrieve evidence beyond the catalog defaults; mirrors the Gen 3 keys.
    /// </summary>
    public sealed class OPX1025RetrieveProfile : MirroredRetrieveProfile<BAM1020Gen3RetrieveProfile>
    {
        public OPX1025RetrieveProfile() : base(RetrieveItem.SettingsReport, RetrieveItem.UserData) { }
    }

    /// <summary>
    /// No retrieve evidence beyond the catalog defaults; mirrors the Gen 3 keys.
    /// </summary>
    public sealed class BC1054RetrieveProfile : MirroredRetrieveProfile<BAM1020Gen3RetrieveProfile>
    {
        public BC1054RetrieveProfile() : base(RetrieveItem.SettingsReport, RetrieveItem.UserData) { }
    }

    /// <summary>
    /// As the BC 1054 (Bc1060SettingsProfile has the BC 1054 keys).
    /// </summary>
    public sealed class BC1060RetrieveProfile : MirroredRetrieveProfile<BAM1020Gen3RetrieveProfile>
    {
        public BC1060RetrieveProfile() : base(RetrieveItem.SettingsReport, RetrieveItem.UserData) { }
    }

    /// <summary>
    /// No settings profile; remote-controlled like the BC 1060, so it mirrors that profile.
    /// </summary>
    public sealed class C12RetrieveProfile : MirroredRetrieveProfile<BAM1020Gen3RetrieveProfile>
    {
        public C12RetrieveProfile() : base(RetrieveItem.SettingsReport, RetrieveItem.UserData) { }
    }

    /// <summary>
    /// No settings profile; remote-controlled like the BC 1060, so it mirrors that profile.
    /// </summary>
    public sealed class ES405RetrieveProfile : MirroredRetrieveProfile<BAM1020Gen3RetrieveProfile>
    {
        public ES405RetrieveProfile() : base(RetrieveItem.SettingsReport, RetrieveItem.UserData) { }
    }

    /// <summary>
    /// The unit logs data (its settings profile clears the memory with C Y); no other retrieve
    /// evidence, so it mirrors the Gen 3 keys.
    /// </summary>
    public sealed class Swift25RetrieveProfile : MirroredRetrieveProfile<BAM1020Gen3RetrieveProfile>
    {
        public Swift25RetrieveProfile() : base(RetrieveItem.SettingsReport, RetrieveItem.UserData) { }
    }

    /// <summary>
    /// Unlike the SWIFT 25, its settings profile has no memory to clear, so only the settings
    /// report is offered; mirrors the Gen 3 key.
    /// </summary>
    public sealed class Swift6RetrieveProfile : MirroredRetrieveProfile<BAM1020Gen3RetrieveProfile>
    {
        public Swift6RetrieveProfile() : base(RetrieveItem.SettingsReport) { }
    }
}
