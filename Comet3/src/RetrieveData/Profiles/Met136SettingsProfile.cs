/*
 * Reads and writes a small settings set for meteorological models through a caller-supplied
 * command function. GetSettingsAsync reads ID, SS and ST, keeping the trimmed text after each
 * echoed mnemonic. SetSettingsAsync first sends a PW command, then writes ID and ST if present,
 * and optionally syncs the clock.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Comet3.RetrieveData.Profiles
{
    /// <summary>
    /// 136 settings profile.
    /// </summary>
    public class Met136SettingsProfile : ISettingsProfile
    {
        public async Task<Dictionary<string, string>> GetSettingsAsync(Func<string, Task<string>> executeCommand)
        {
            var settings = new Dictionary<string, string>();

            string idResponse = await executeCommand($"{(char)27}ID");
            if (idResponse != null && idResponse.StartsWith("ID ", StringComparison.OrdinalIgnoreCase))
            {
                settings["ID"] = idResponse.Substring(3).Trim();
            }

            string ssResponse = await executeCommand($"{(char)27}SS");
            if (ssResponse != null && ssResponse.StartsWith("SS ", StringComparison.OrdinalIgnoreCase))
            {
                // SS is read here but SetSettingsAsync never writes it, so an edited SS value in
                // the dictionary is ignored on save.
                settings["SS"] = ssResponse.Substring(3).Trim();
            }

            string stResponse = await executeCommand($"{(char)27}ST");
            if (stResponse != null && stResponse.StartsWith("ST ", StringComparison.OrdinalIgnoreCase))
            {
                settings["ST"] = stResponse.Substring(3).Trim();
            }

            return settings;
        }

        /// <summary>
        /// The PW command is sent unconditionally and before any write, even when the dictionary
        /// holds no keys that will be written.
        /// </summary>
        public async Task<bool> SetSettingsAsync(Dictionary<string, string> settings, Func<string, Task<string>> executeCommand)
        {
            // Must authenticate first
            await executeCommand($"{(char)27}PW 7111");

            if (settings.TryGetValue("ID", out string id))
            {
                await executeCommand($"{(char)27}ID {id}");
            }
            if (settings.TryGetValue("ST", out string st))
            {
                await executeCommand($"{(char)27}ST {st}");
            }

            // The clock is set only for the exact lowercase value "true", using local time as
            // yyyy-MM-dd HH:mm:ss.
            if (settings.TryGetValue("SyncClock", out string sync) && sync == "true")
            {
                string tsl = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                await executeCommand($"{(char)27}DT {tsl}");
            }

            return true;
        }
    }
}
