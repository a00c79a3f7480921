using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Comet3.RetrieveData.Profiles
{
    /// <summary>
    /// Settings profile for BAM1020 Gen3 instruments.
    /// Handles reading/writing settings: ID, CO, CR, CU, PU, CM, K, HS, IT, LG, PT, ST, TS, AR 1, AR 2
    /// </summary>
    public class BAM1020Gen3SettingsProfile : ISettingsProfile
    {
        /// <summary>
        /// Settings that can be read directly via individual commands.
        /// </summary>
        private readonly string[] _settingsCommands = new string[] { "ID", "K", "ST", "CU", "PU", "CM", "CO", "CR", "HS", "IT", "LG", "PT", "TS" };

        /// <summary>
        /// Read all editable settings from the instrument.
        /// </summary>
        public async Task<Dictionary<string, string>> GetSettingsAsync(Func<string, Task<string>> executeCommand)
        {
            // Keys match the command names, so the dictionary returned here can be passed straight
            // back to SetSettingsAsync.
            var settings = new Dictionary<string, string>();

            // Read simple settings via individual commands
            foreach (string cmd in _settingsCommands)
            {
                var response = await executeCommand("\u001B" + cmd);
                // A null reply, an echo of a different command, or a bare "ID" with no trailing
                // space is skipped, so the key is left absent rather than set to an empty value.
                if (response != null && response.StartsWith(cmd + " ", StringComparison.OrdinalIgnoreCase))
                {
                    // Strips the command and its single separating space, so "ST 300" becomes
                    // "300".
                    settings[cmd] = response.Substring(cmd.Length + 1).Trim();
                }
            }

            // Read Analog Relays — response is "AR 1 110,1000,2000" or "AR 2 310,1000,2000"
            var ar1 = await executeCommand("\u001BAR 1");
            if (ar1 != null && ar1.StartsWith("AR 1", StringComparison.OrdinalIgnoreCase))
            {
                // Substring(5) drops "AR 1 " including the space, so "AR 1 110,1000,2000" yields
                // "110,1000,2000". The prefix check does not require the space, and a reply of
                // exactly "AR 1" would throw here.
                settings["AR1"] = ar1.Substring(5).Trim();
            }

            // The stored key is "AR2" without the space, so it is not mistaken for a plain command
            // in the loop above.
            var ar2 = await executeCommand("\u001BAR 2");
            if (ar2 != null && ar2.StartsWith("AR 2", StringComparison.OrdinalIgnoreCase))
            {
                settings["AR2"] = ar2.Substring(5).Trim();
            }

            return settings;
        }

        /// <summary>
        /// Write all editable settings to the instrument.
        /// </summary>
        public async Task<bool> SetSettingsAsync(Dictionary<string, string> settings, Func<string, Task<string>> executeCommand)
        {
            // Send individual setting commands
            foreach (string cmd in _settingsCommands)
            {
                if (settings.TryGetValue(cmd, out string value))
                {
                    // Values are sent exactly as given, with no trimming or validation. An empty
                    // value sends the command followed by a trailing space.
                    await executeCommand("\u001B" + cmd + " " + value);
                }
            }

            // Analog Relays
            if (settings.TryGetValue("AR1", out string ar1))
            {
                await executeCommand("\u001BAR 1 " + ar1);
            }
            if (settings.TryGetValue("AR2", out string ar2))
            {
                await executeCommand("\u001BAR 2 " + ar2);
            }

            // Clock
            if (settings.TryGetValue("SyncClock", out string syncClock) && syncClock == "true")
            {
                // Uses the PC's local time, not UTC, so the instrument clock takes the host's time
                // zone.
                string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                await executeCommand("\u001BDT " + now);
            }

            // Clear Data
            if (settings.TryGetValue("ClearData", out string clearData) && clearData == "true")
            {
                // The destructive clear commands run only when the flag is exactly the lowercase
                // string "true". "True" or "1" is ignored.
                await executeCommand("\u001BC Y");
            }

            // Clear Alarms
            if (settings.TryGetValue("ClearAlarms", out string clearAlarms) && clearAlarms == "true")
            {
                await executeCommand("\u001BCA Y");
            }

            // Always returns true. Replies to the write commands are never checked, so a rejected
            // value goes unreported.
            return true;
        }
    }
}
