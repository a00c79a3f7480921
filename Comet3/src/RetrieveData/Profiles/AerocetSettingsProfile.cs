using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Comet3.RetrieveData.Profiles
{
    /// <summary>
    /// The Aerocet settings commands, of the DR-528 command family (ESC code, reply "CODE value"):
    /// single-value settings, six K factors (SK n) and, on units that have them, location names
    /// (LN n). Indexed entries are stored without the space, as in "SK3" and "LN12".
    /// </summary>
    public abstract class AerocetSettingsProfile : ISettingsProfile
    {
        private readonly string[] codes;
        private readonly int locationNames;

        protected AerocetSettingsProfile(string[] codes, int locationNames)
        {
            this.codes = codes;
            this.locationNames = locationNames;
        }

        public async Task<Dictionary<string, string>> GetSettingsAsync(Func<string, Task<string>> executeCommand)
        {
            var settings = new Dictionary<string, string>();

            foreach (var (command, key) in Commands())
            {
                var response = await executeCommand($"\u001B{command}");
                // The trailing space keeps an indexed reply tied to its index: "LN 1 " does not
                // match a reply for "LN 10".
                string prefix = command + " ";
                if (response != null && response.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                {
                    settings[key] = response.Substring(prefix.Length).Trim();
                }
            }

            return settings;
        }

        public async Task<bool> SetSettingsAsync(Dictionary<string, string> settings, Func<string, Task<string>> executeCommand)
        {
            foreach (var (command, key) in Commands())
            {
                // "SK3" is written back as "SK 3 value", restoring the space removed on read.
                if (settings.TryGetValue(key, out var value)) await executeCommand($"\u001B{command} {value}");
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

        // Each setting's command and its key, in the order they are read and written.
        private IEnumerable<(string Command, string Key)> Commands()
        {
            foreach (var code in codes) yield return (code, code);
            for (int i = 1; i <= 6; i++) yield return ($"SK {i}", $"SK{i}");
            for (int i = 1; i <= locationNames; i++) yield return ($"LN {i}", $"LN{i}");
        }
    }
}
