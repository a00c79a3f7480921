/*
 * Chooses the ISettingsProfile implementation for a device from its model string, or throws when
 * that device cannot have its settings changed over the connection. Matching is case-insensitive
 * substring matching on the model name, tested top to bottom, and the first match wins. Some model
 * checks also consult firmware or protocol state, and they throw NotSupportedException with a
 * message telling the user what to do instead.
 */
using System;

namespace Comet3.RetrieveData.Profiles
{
    public static class SettingsProfileResolver
    {
        public static ISettingsProfile Resolve(Objects.DeviceInfo device)
        {
            // A null device, or one with a blank model, is rejected up front because every later
            // check depends on the model text.
            if (device == null || string.IsNullOrWhiteSpace(device.Model))
                throw new ArgumentException("Invalid device information provided.");

            // Upper-casing once lets every Contains test use upper-case literals and match
            // regardless of how the model name is capitalised.
            string m = device.Model.ToUpper();

            if (m.Contains("BC 1054")) return new Bc1054SettingsProfile();
            if (m.Contains("BC 1060")) return new Bc1060SettingsProfile();
            if (m.Contains("DR-528")) return new DR528SettingsProfile();
            if (m.Contains("OPX 1025")) return new Opx1025SettingsProfile();
            if (m.Contains("SWIFT 25")) return new Swift25SettingsProfile();
            if (m.Contains("SWIFT 6")) return new Swift6SettingsProfile();

            // ESeqFrm schedule generation: range-dependent, and a firmware floor.
            if (Profiles.ESeqFrmScheduleSettingsProfile.IsScheduleModel(m))
            {
                // Schedule models with firmware below the required floor throw instead of
                // returning a profile. The original-case model and firmware are passed to build
                // the message.
                if (Profiles.ESeqFrmScheduleSettingsProfile.IsFirmwareTooOld(device.Model, device.Firmware))
                    throw new NotSupportedException(Profiles.ESeqFrmScheduleSettingsProfile.FirmwareTooOldMessage(device.Model, device.Firmware));

                return Profiles.ESeqFrmScheduleSettingsProfile.ForModel(device.Model);
            }

            // No-op models: settings must be changed on the instrument; the stored
            // values read from the EEPROM report.
            if (Comet3.Helpers.BamProtocolMode.IsLegacyGen2Hardware(device))
            {
                throw new NotSupportedException("The " + device.Model + " has no settings commands over the connection; its settings are changed on the instrument's front panel. The settings report on the Retrieve tab shows the current values.");
            }

            // Protocol-variant device in a protocol the settings commands don't run in — so no profile.
            if (m.Contains("BAM-1020") && Comet3.Helpers.BamProtocolMode.IsGen2Protocol(device))
                throw new NotSupportedException("This BAM-1020 is set to the Gen 2 protocol, which does not include the settings commands. Switch the instrument's Protocol setting to Standard (the PT command, or the front panel), then run a retrieve or press Detect on this station - Comet 3 re-reads the protocol each time, so no other step is needed.");

            // This generic BAM-1020 match only runs after the Gen 2 protocol case above has
            // thrown, so a BAM-1020 in Gen 2 protocol never gets this profile.
            if (m.Contains("BAM-1020")) return new BAM1020Gen3SettingsProfile();
            if (m.Contains("BAM 1022")) return new BAM1022SettingsProfile();

            // The "E-BAM GEN 1" test must precede the plain "E-BAM" test, since the shorter string
            // also matches Gen 1 models. The same ordering applies to the two E-SAMPLER exceptions
            // before the plain E-SAMPLER match.
            if (m.Contains("E-BAM GEN 1"))
                throw new NotSupportedException("The " + device.Model + " has no settings commands over the connection; its settings are changed on the instrument's front panel. The stored values are in the settings (EEPROM) report on the Retrieve tab.");
            if (m.Contains("E-BAM")) return new EBamSettingsProfile();
            if (m.Contains("E-SAMPLER GEN 1"))
                throw new NotSupportedException("The " + device.Model + " has no settings commands over the connection; its settings are changed on the instrument's front panel. The stored values are in the settings (EEPROM) report on the Retrieve tab.");
            if (m.Contains("E-SAMPLER (LEGACY MODE)"))
                throw new NotSupportedException("This E-Sampler is set to its Legacy protocol, which has no settings commands. Switch the instrument's Protocol setting to Standard on the front panel, then run Detect on this station and try again.");
            if (m.Contains("E-SAMPLER")) return new ESamplerV2SettingsProfile();
            if (m.Contains("AEROCET 531S")) return new Aerocet531sSettingsProfile();
            if (m.Contains("AEROCET 532")) return new Aerocet532SettingsProfile();

            if (m.Contains("BT-610") || m.Contains("BT-620")) return new Bt6xxSettingsProfile();

            if (m.Contains("DR-324")) return new Dr324SettingsProfile();
            if (m.Contains("ES-642")) return new Es642SettingsProfile();
            if (m.Contains("GT-324")) return new Gt324SettingsProfile();
            // "GT-521S" is tested before "GT-521" because Contains("GT-521") would also match a
            // GT-521S model.
            if (m.Contains("GT-521S")) return new Gt521sSettingsProfile();
            if (m.Contains("GT-521")) return new Gt521SettingsProfile();
            if (m.Contains("GT-526S")) return new Gt526sSettingsProfile();
            if (m.Contains("MODEL 804") || m.Contains("80874")) return new Model804SettingsProfile();
            // This is a bare-digit substring test, so any model not matched earlier whose name
            // contains "831" gets this profile. That is why it sits after the more specific names.
            if (m.Contains("831")) return new Model831SettingsProfile();
            if (m.Contains("136 MULTI-MET") || m.Contains("AUTOMET 580")) return new Met136SettingsProfile();

            // Any model matching no rule ends here, so adding a device means adding a test above
            // this line, placed before any shorter string that its name contains.
            throw new NotSupportedException($"Comet 3 does not have a settings page for the {device.Model} yet.");
        }
    }
}
