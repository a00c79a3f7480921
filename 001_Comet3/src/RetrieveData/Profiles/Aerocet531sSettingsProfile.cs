using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Comet3.RetrieveData.Profiles
{
    /// <summary>
    /// Aerocet 531S settings profile: the Aerocet 532 commands without count mode, sample time
    /// and location names, plus the location ID (ID) and report mode (SR).
    /// </summary>
    public class Aerocet531sSettingsProfile : ISettingsProfile
    {
        // Single-value settings, read and written in this order.
        private static readonly string[] Codes = { "ID", "SR", "MM", "SH", "SM", "CU", "TU" };

        public async Task<Dictionary<string, string>> GetSettingsAsync(Func<string, Task<string>> executeCommand)
        {
            var settings = new Dictionary<string, string>();

            foreach (var code in Codes)
            {
                var response = await executeCommand($"\u001B{code}");
                if (response != null && response.StartsWith(code + " ", StringComparison.OrdinalIgnoreCase))
                {
                    settings[code] = response.Substring(code.Length + 1).Trim();
                }
            }

            for (int i = 1; i <= 6; i++)
            {
                var response = await executeCommand($"\u001BSK {i}");
                // The trailing space keeps the reply tied to index i.
                if (response != null && response.StartsWith($"SK {i} ", StringComparison.OrdinalIgnoreCase))
                {
                    settings[$"SK{i}"] = response.Substring($"SK {i} ".Length).Trim();
                }
            }

            return settings;
        }

        public async Task<bool> SetSettingsAsync(Dictionary<string, string> settings, Func<string, Task<string>> executeCommand)
        {
            foreach (var code in Codes)
            {
                if (settings.TryGetValue(code, out var value)) await executeCommand($"\u001B{code} {value}");
            }

            for (int i = 1; i <= 6; i++)
            {
                // "SK3" is written back as "SK 3 value", restoring the space removed on read.
                if (settings.TryGetValue($"SK{i}", out var sk)) await executeCommand($"\u001BSK {i} {sk}");
            }

            if (settings.TryGetValue("SyncClock", out var syncClock) && syncClock == "true")
            {
                // Local PC time, not UTC.
                var now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                await executeCommand($"\u001BDT {now}");
            }

            // Always true. Replies are not checked.
            return true;
        }
    }
}
