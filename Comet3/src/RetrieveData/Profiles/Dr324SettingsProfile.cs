/*
 * Reads and writes an instrument's settings through a caller-supplied executeCommand delegate,
 * which sends an escape-prefixed command and returns the reply text or null. GetSettingsAsync
 * sends seven single queries, four indexed AL queries and thirty indexed LN queries, keeping the
 * trimmed text after each echoed prefix. SetSettingsAsync sends those keys back in the same order
 * and ends with an optional clock sync.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Comet3.RetrieveData.Profiles
{
    public class Dr324SettingsProfile : ISettingsProfile
    {
        public async Task<Dictionary<string, string>> GetSettingsAsync(Func<string, Task<string>> executeCommand)
        {
            var settings = new Dictionary<string, string>();

            var stResponse = await executeCommand("\u001BST");
            // The prefix match ignores case, and offset 3 equals the length of each two-letter
            // prefix plus its space.
            if (stResponse != null && stResponse.StartsWith("ST ", StringComparison.OrdinalIgnoreCase))
            {
                settings["ST"] = stResponse.Substring(3).Trim();
            }

            var shResponse = await executeCommand("\u001BSH");
            if (shResponse != null && shResponse.StartsWith("SH ", StringComparison.OrdinalIgnoreCase))
            {
                settings["SH"] = shResponse.Substring(3).Trim();
            }

            var snResponse = await executeCommand("\u001BSN");
            if (snResponse != null && snResponse.StartsWith("SN ", StringComparison.OrdinalIgnoreCase))
            {
                settings["SN"] = snResponse.Substring(3).Trim();
            }

            var cmResponse = await executeCommand("\u001BCM");
            if (cmResponse != null && cmResponse.StartsWith("CM ", StringComparison.OrdinalIgnoreCase))
            {
                settings["CM"] = cmResponse.Substring(3).Trim();
            }

            var cuResponse = await executeCommand("\u001BCU");
            if (cuResponse != null && cuResponse.StartsWith("CU ", StringComparison.OrdinalIgnoreCase))
            {
                settings["CU"] = cuResponse.Substring(3).Trim();
            }

            var tuResponse = await executeCommand("\u001BTU");
            if (tuResponse != null && tuResponse.StartsWith("TU ", StringComparison.OrdinalIgnoreCase))
            {
                settings["TU"] = tuResponse.Substring(3).Trim();
            }

            var abResponse = await executeCommand("\u001BAB");
            if (abResponse != null && abResponse.StartsWith("AB ", StringComparison.OrdinalIgnoreCase))
            {
                settings["AB"] = abResponse.Substring(3).Trim();
            }

            for (int i = 1; i <= 4; i++)
            {
                // Only AL 1 to AL 4 are queried. Each is stored with the space removed, e.g. AL4.
                var response = await executeCommand($"\u001BAL {i}");
                if (response != null && response.StartsWith($"AL {i} ", StringComparison.OrdinalIgnoreCase))
                {
                    settings[$"AL{i}"] = response.Substring($"AL {i} ".Length).Trim();
                }
            }

            for (int i = 1; i <= 30; i++)
            {
                var response = await executeCommand($"\u001BLN {i}");
                // Without the trailing space, "LN 1" would also match a reply for LN 10 to LN 19.
                // With it, "LN 10 xyz" stores LN10 = "xyz".
                string lnPrefix = $"LN {i} ";
                if (response != null && response.StartsWith(lnPrefix, StringComparison.OrdinalIgnoreCase))
                {
                    settings[$"LN{i}"] = response.Substring(lnPrefix.Length).Trim();
                }
            }

            // Settings whose reply was null or unprefixed are missing here, so a write built from
            // this dictionary skips them.
            return settings;
        }

        public async Task<bool> SetSettingsAsync(Dictionary<string, string> settings, Func<string, Task<string>> executeCommand)
        {
            // Values go out as given, even when empty, whenever the key is present. Write replies
            // are not inspected, and the result is true once all sends finish.
            if (settings.TryGetValue("ST", out var st)) await executeCommand($"\u001BST {st}");
            if (settings.TryGetValue("SH", out var sh)) await executeCommand($"\u001BSH {sh}");
            if (settings.TryGetValue("SN", out var sn)) await executeCommand($"\u001BSN {sn}");
            if (settings.TryGetValue("CM", out var cm)) await executeCommand($"\u001BCM {cm}");
            if (settings.TryGetValue("CU", out var cu)) await executeCommand($"\u001BCU {cu}");
            if (settings.TryGetValue("TU", out var tu)) await executeCommand($"\u001BTU {tu}");
            if (settings.TryGetValue("AB", out var ab)) await executeCommand($"\u001BAB {ab}");

            // AL keys beyond 4 are never sent, since the loop stops at index 4.
            for (int i = 1; i <= 4; i++)
            {
                if (settings.TryGetValue($"AL{i}", out var alVal))
                {
                    await executeCommand($"\u001BAL {i} {alVal}");
                }
            }

            for (int i = 1; i <= 30; i++)
            {
                if (settings.TryGetValue($"LN{i}", out var lnVal))
                {
                    await executeCommand($"\u001BLN {i} {lnVal}");
                }
            }

            // The exact lowercase "true" is required. The local time is sent as year-month-day and
            // 24-hour clock.
            if (settings.TryGetValue("SyncClock", out var syncClock) && syncClock == "true")
            {
                var now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                await executeCommand($"\u001BDT {now}");
            }

            return true;
        }
    }
}
