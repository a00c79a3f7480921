namespace Comet3.RetrieveData.Profiles
{
    using Comet3.Objects;
    using System;

    // First-generation instruments grouped with the legacy Gen 2 BAM hardware: no settings
    // commands over the connection, the stored values are in the settings (EEPROM) report
    // (SettingsProfileResolver). The tree has no keys of their own, so each mirrors
    // BAM1020Gen2RetrieveProfile (raw menu keys sent without terminator) for the settings report,
    // the data log and the alarm log.

    public sealed class EBamGen1RetrieveProfile : IUnterminatedCommandProfile
    {
        private static readonly BAM1020Gen2RetrieveProfile Gen2 = new BAM1020Gen2RetrieveProfile();

        public bool SupportsItem(RetrieveItem item) =>
            item == RetrieveItem.SettingsReport ||
            item == RetrieveItem.UserData ||
            item == RetrieveItem.Alarms;

        public bool SendWithoutTerminator(RetrieveItem item, string command) => Gen2.SendWithoutTerminator(item, command);

        public string BuildCommand(RetrieveRequest request, RetrieveItem item) => SupportsItem(item)
            ? Gen2.BuildCommand(request, item)
            : throw new InvalidOperationException($"Unsupported retrieve item: {item}");
    }

    /// <summary>
    /// Also used for a V2 E-Sampler set to its legacy protocol.
    /// </summary>
    public sealed class ESamplerGen1RetrieveProfile : IUnterminatedCommandProfile
    {
        private static readonly BAM1020Gen2RetrieveProfile Gen2 = new BAM1020Gen2RetrieveProfile();

        public bool SupportsItem(RetrieveItem item) =>
            item == RetrieveItem.SettingsReport ||
            item == RetrieveItem.UserData ||
            item == RetrieveItem.Alarms;

        public bool SendWithoutTerminator(RetrieveItem item, string command) => Gen2.SendWithoutTerminator(item, command);

        public string BuildCommand(RetrieveRequest request, RetrieveItem item) => SupportsItem(item)
            ? Gen2.BuildCommand(request, item)
            : throw new InvalidOperationException($"Unsupported retrieve item: {item}");
    }
}
