namespace Comet3.RetrieveData.Profiles
{
    using Comet3.Objects;

    // First-generation instruments grouped with the legacy Gen 2 BAM hardware: no settings
    // commands over the connection, the stored values are in the settings (EEPROM) report
    // (SettingsProfileResolver). The tree has no keys of their own, so each mirrors
    // BAM1020Gen2RetrieveProfile (raw menu keys sent without terminator) for the settings report,
    // the data log and the alarm log.

    public sealed class EBamGen1RetrieveProfile : MirroredRetrieveProfile<BAM1020Gen2RetrieveProfile>, IUnterminatedCommandProfile
    {
        public EBamGen1RetrieveProfile() : base(RetrieveItem.SettingsReport, RetrieveItem.UserData, RetrieveItem.Alarms) { }

        public bool SendWithoutTerminator(RetrieveItem item, string command) => Sibling.SendWithoutTerminator(item, command);
    }

    /// <summary>
    /// Also used for a V2 E-Sampler set to its legacy protocol.
    /// </summary>
    public sealed class ESamplerGen1RetrieveProfile : MirroredRetrieveProfile<BAM1020Gen2RetrieveProfile>, IUnterminatedCommandProfile
    {
        public ESamplerGen1RetrieveProfile() : base(RetrieveItem.SettingsReport, RetrieveItem.UserData, RetrieveItem.Alarms) { }

        public bool SendWithoutTerminator(RetrieveItem item, string command) => Sibling.SendWithoutTerminator(item, command);
    }
}
