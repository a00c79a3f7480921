using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Comet3.RetrieveData.Profiles
{
    /// <summary>
    /// Settings profile for EBAM instruments.
    /// Handles reading/writing settings: ID, K, AR 1, AR 2, C, CA, CU, CO, CR, DT, HS, ST, TS, RTPER, TPRES, TPER
    /// </summary>
    public class EBamSettingsProfile : ISettingsProfile
    {
        /// <summary>
        /// Settings that can be read directly via individual commands.
        /// </summary>
        private readonly string[] _settingsCommands = new string[] { "ID", "K", "ST", "CU", "CO", "CR", "HS", "TS", "RTPER", "TPRES", "TPER" };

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
                // A missing or mismatched reply leaves the key absent rather than empty.
                if (response != null && response.StartsWith(cmd + " ", StringComparison.OrdinalIgnoreCase))
                {
                    settings[cmd] = response.Substring(cmd.Length + 1).Trim();
                }
            }

            // Read Analog Relays — response is "AR 1 110,1000,2000" or "AR 2 310,1000,2000"
            var ar1 = await executeCommand("\u001BAR 1");
            if (ar1 != null && ar1.StartsWith("AR 1", StringComparison.OrdinalIgnoreCase))
            {
                // Substring(5) drops "AR 1 ". The prefix check does not require the trailing
                // space, and a reply of exactly "AR 1" would throw.
                settings["AR1"] = ar1.Substring(5).Trim();
            }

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
                    // Sent untrimmed and unvalidated. An empty value still sends the command with
                    // a trailing space.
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
                // Local PC time, not UTC.
                string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                await executeCommand("\u001BDT " + now);
            }

            // Clear Data
            if (settings.TryGetValue("ClearData", out string clearData) && clearData == "true")
            {
                // Runs only when the flag is exactly lowercase "true".
                await executeCommand("\u001BC Y");
            }

            // Clear Alarms
            if (settings.TryGetValue("ClearAlarms", out string clearAlarms) && clearAlarms == "true")
            {
                await executeCommand("\u001BCA Y");
            }

            // Always true. Replies are never inspected.
            return true;
        }
    }
}
