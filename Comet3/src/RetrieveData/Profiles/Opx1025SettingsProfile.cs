/*
 * Reads and writes OPX 1025 settings through a caller-supplied command function. The dictionary
 * keys are descriptive names such as LocationID and PressureUnits rather than the command
 * mnemonics. Each getter sends an ESC-prefixed mnemonic, checks that the reply echoes it, and
 * stores the trimmed remainder under the descriptive key. The setter maps each key back to its
 * mnemonic, so both methods must keep the same key names for a round trip to work.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Comet3.RetrieveData.Profiles
{
    /// <summary>
    /// OPX 1025 settings profile.
    /// </summary>
    public class Opx1025SettingsProfile : ISettingsProfile
    {
        public async Task<Dictionary<string, string>> GetSettingsAsync(Func<string, Task<string>> executeCommand)
        {
            var settings = new Dictionary<string, string>();

            // 1. Fetch ID (Location ID)
            string idResponse = await executeCommand($"{(char)27}ID");
            if (idResponse != null && idResponse.StartsWith("ID ", StringComparison.OrdinalIgnoreCase))
            {
                // Replies that do not begin with "ID " are dropped, so a missing key means no
                // usable reply rather than an empty value.
                settings["LocationID"] = idResponse.Substring(3).Trim();
            }

            // 2. Fetch PU (Pressure Units)
            string puResponse = await executeCommand($"{(char)27}PU");
            if (puResponse != null && puResponse.StartsWith("PU ", StringComparison.OrdinalIgnoreCase))
            {
                settings["PressureUnits"] = puResponse.Substring(3).Trim();
            }

            // 3. Fetch ST (Report Averaging / Pressure Filter)
            string stResponse = await executeCommand($"{(char)27}ST");
            if (stResponse != null && stResponse.StartsWith("ST ", StringComparison.OrdinalIgnoreCase))
            {
                settings["ReportAveraging"] = stResponse.Substring(3).Trim();
            }

            // 4. Fetch TU (Temp Units)
            string tuResponse = await executeCommand($"{(char)27}TU");
            if (tuResponse != null && tuResponse.StartsWith("TU ", StringComparison.OrdinalIgnoreCase))
            {
                settings["TempUnits"] = tuResponse.Substring(3).Trim();
            }

            // 5. Fetch STDT (Standard Temp)
            string stdtResponse = await executeCommand($"{(char)27}STDT");
            if (stdtResponse != null && stdtResponse.StartsWith("STDT ", StringComparison.OrdinalIgnoreCase))
            {
                // STDT is four characters, so five characters, including the space, are removed.
                settings["StandardTemp"] = stdtResponse.Substring(5).Trim();
            }

            return settings;
        }

        /// <summary>
        /// Each present key is mapped back to its mnemonic and sent with the value verbatim. Keys
        /// absent from the dictionary send nothing.
        /// </summary>
        public async Task<bool> SetSettingsAsync(Dictionary<string, string> settings, Func<string, Task<string>> executeCommand)
        {
            // Order repeats the original Comet behaviour.
            if (settings.TryGetValue("LocationID", out string id))
            {
                await executeCommand($"{(char)27}ID {id}");
            }
            if (settings.TryGetValue("PressureUnits", out string pu))
            {
                await executeCommand($"{(char)27}PU {pu}");
            }
            if (settings.TryGetValue("ReportAveraging", out string st))
            {
                await executeCommand($"{(char)27}ST {st}");
            }
            if (settings.TryGetValue("TempUnits", out string tu))
            {
                await executeCommand($"{(char)27}TU {tu}");
            }
            if (settings.TryGetValue("StandardTemp", out string stdt))
            {
                await executeCommand($"{(char)27}STDT {stdt}");
            }

            // The clock write follows the settings writes and fires only for the exact value
            // "true", carrying local time as yyyy-MM-dd HH:mm:ss.
            if (settings.TryGetValue("SyncClock", out string sync) && sync == "true")
            {
                string tsl = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                await executeCommand($"{(char)27}DT {tsl}");
            }

            return true;
        }
    }
}
