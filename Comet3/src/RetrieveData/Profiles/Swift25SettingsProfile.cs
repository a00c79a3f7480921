/*
 * Reads and writes SWIFT 25 settings through a caller-supplied command function, using descriptive
 * dictionary keys that map to ESC-prefixed mnemonics. GetSettingsAsync reads ID, TU, PU and FT,
 * keeping the trimmed text after each echoed mnemonic. SetSettingsAsync writes those settings when
 * present, then runs three optional actions, each gated on the exact string "true": clock sync,
 * memory clear and zero.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Comet3.RetrieveData.Profiles
{
    /// <summary>
    /// SWIFT 25 settings profile.
    /// </summary>
    public class Swift25SettingsProfile : ISettingsProfile
    {
        public async Task<Dictionary<string, string>> GetSettingsAsync(Func<string, Task<string>> executeCommand)
        {
            var settings = new Dictionary<string, string>();

            // 1. Fetch ID (Location ID)
            string idResponse = await executeCommand($"{(char)27}ID");
            if (idResponse != null && idResponse.StartsWith("ID ", StringComparison.OrdinalIgnoreCase))
            {
                // A reply lacking the "ID " prefix leaves LocationID absent, so callers must treat
                // it as optional.
                settings["LocationID"] = idResponse.Substring(3).Trim();
            }

            // 2. Fetch TU (Temp Units)
            string tuResponse = await executeCommand($"{(char)27}TU");
            if (tuResponse != null && tuResponse.StartsWith("TU ", StringComparison.OrdinalIgnoreCase))
            {
                settings["TempUnits"] = tuResponse.Substring(3).Trim();
            }

            // 3. Fetch PU (Pressure Units)
            string puResponse = await executeCommand($"{(char)27}PU");
            if (puResponse != null && puResponse.StartsWith("PU ", StringComparison.OrdinalIgnoreCase))
            {
                settings["PressureUnits"] = puResponse.Substring(3).Trim();
            }

            // 4. Fetch FT (Flow Type)
            string ftResponse = await executeCommand($"{(char)27}FT");
            if (ftResponse != null && ftResponse.StartsWith("FT ", StringComparison.OrdinalIgnoreCase))
            {
                settings["FlowType"] = ftResponse.Substring(3).Trim();
            }

            return settings;
        }

        /// <summary>
        /// Writes follow the same order as the reads. Values go out verbatim after the mnemonic,
        /// and replies are not inspected.
        /// </summary>
        public async Task<bool> SetSettingsAsync(Dictionary<string, string> settings, Func<string, Task<string>> executeCommand)
        {
            // Order repeats the original Comet behaviour.
            if (settings.TryGetValue("LocationID", out string id))
            {
                await executeCommand($"{(char)27}ID {id}");
            }
            if (settings.TryGetValue("TempUnits", out string tu))
            {
                await executeCommand($"{(char)27}TU {tu}");
            }
            if (settings.TryGetValue("PressureUnits", out string pu))
            {
                await executeCommand($"{(char)27}PU {pu}");
            }
            if (settings.TryGetValue("FlowType", out string ft))
            {
                await executeCommand($"{(char)27}FT {ft}");
            }

            if (settings.TryGetValue("SyncClock", out string sync) && sync == "true")
            {
                string tsl = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                await executeCommand($"{(char)27}DT {tsl}");
            }

            // Clearing memory runs after the settings and clock writes, so those are sent before
            // the clear whenever both are requested.
            if (settings.TryGetValue("ClearMemory", out string clear) && clear == "true")
            {
                await executeCommand($"{(char)27}C Y");
            }

            if (settings.TryGetValue("Zero", out string zero) && zero == "true")
            {
                // The PW command must go out before SFZ in the same call; the zero step sends both
                // in that fixed order whenever Zero is "true".
                await executeCommand($"{(char)27}PW 17111");
                await executeCommand($"{(char)27}SFZ");
            }

            // Returns true regardless of what the instrument replied to any command.
            return true;
        }
    }
}
