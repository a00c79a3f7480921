/*
 * Reads and writes a fixed set of instrument settings through a caller-supplied executeCommand
 * delegate, which sends one escape-prefixed command string and returns the reply text or null.
 * GetSettingsAsync queries each setting in turn and keeps only replies that echo the expected
 * prefix. It stores the trimmed remainder under a descriptive key, and SetSettingsAsync maps those
 * same keys back to commands. The methods share no state, so the key names in both must stay
 * matched for a read-then-write round trip.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Comet3.RetrieveData.Profiles
{
    public class Bc1054SettingsProfile : ISettingsProfile
    {
        /// <summary>
        /// Each query is awaited before the next is sent. A reply that is null or lacks its echoed
        /// prefix leaves that key out of the result rather than storing a partial value.
        /// </summary>
        public async Task<Dictionary<string, string>> GetSettingsAsync(Func<string, Task<string>> executeCommand)
        {
            var settings = new Dictionary<string, string>();

            // Read K parameters (10 total)
            for (int i = 1; i <= 10; i++)
            {
                // The trailing space stops a K 10 reply from matching K 1, and its length is the
                // value offset: for i = 3 the reply "K 3 1.05" yields "1.05", stored under K3.
                string prefix = $"K {i} ";
                var response = await executeCommand($"\u001BK {i}");
                // StartsWith with no comparison argument is case-sensitive, so the echo must match
                // the letters exactly.
                if (response != null && response.StartsWith(prefix))
                {
                    settings[$"K{i}"] = response.Substring(prefix.Length).Trim();
                }
            }

            // Read location ID
            var idResponse = await executeCommand("\u001BID");
            if (idResponse != null && idResponse.StartsWith("ID "))
            {
                // Each fixed offset here and below equals the length of its checked prefix: 3 for
                // "ID ", 5 for the four-letter commands, 6 for "TLOAD " and 8 for "TCARBON ".
                // Changing a prefix means changing its offset too.
                settings["LocationID"] = idResponse.Substring(3).Trim();
            }

            // Read setpoints
            var flspResponse = await executeCommand("\u001BFLSP");
            if (flspResponse != null && flspResponse.StartsWith("FLSP "))
            {
                settings["FlowRateSP"] = flspResponse.Substring(5).Trim();
            }

            var ftspResponse = await executeCommand("\u001BFTSP");
            if (ftspResponse != null && ftspResponse.StartsWith("FTSP "))
            {
                settings["FlowTempSP"] = ftspResponse.Substring(5).Trim();
            }

            // Read tape control settings
            var tperResponse = await executeCommand("\u001BTPER");
            if (tperResponse != null && tperResponse.StartsWith("TPER "))
            {
                settings["TapeAdvance"] = tperResponse.Substring(5).Trim();
            }

            var tenaResponse = await executeCommand("\u001BTENA");
            if (tenaResponse != null && tenaResponse.StartsWith("TENA "))
            {
                settings["LoadingEnable"] = tenaResponse.Substring(5).Trim();
            }

            var tloadResponse = await executeCommand("\u001BTLOAD");
            if (tloadResponse != null && tloadResponse.StartsWith("TLOAD "))
            {
                settings["LoadingLevel"] = tloadResponse.Substring(6).Trim();
            }

            // Read spot tape advance
            var spotResponse = await executeCommand("\u001BSPOT");
            if (spotResponse != null && spotResponse.StartsWith("SPOT "))
            {
                settings["SpotAdvance"] = spotResponse.Substring(5).Trim();
            }

            // Read tape type
            var tcarbonResponse = await executeCommand("\u001BTCARBON");
            if (tcarbonResponse != null && tcarbonResponse.StartsWith("TCARBON "))
            {
                settings["CarbonType"] = tcarbonResponse.Substring(8).Trim();
            }

            return settings;
        }

        /// <summary>
        /// Only keys present in the dictionary are sent, in a fixed order ending with the optional
        /// clock sync. Replies are not examined, and true is returned once all sends have been
        /// awaited.
        /// </summary>
        public async Task<bool> SetSettingsAsync(Dictionary<string, string> settings, Func<string, Task<string>> executeCommand)
        {
            // Set K parameters
            for (int i = 1; i <= 10; i++)
            {
                if (settings.TryGetValue($"K{i}", out string kValue))
                {
                    await executeCommand($"\u001BK {i} {kValue}");
                }
            }

            // Set location ID
            if (settings.TryGetValue("LocationID", out string locationId))
            {
                // LocationID, FlowTempSP and LoadingLevel are sent whenever the key exists, even
                // with an empty value. FlowRateSP, TapeAdvance, LoadingEnable, SpotAdvance and
                // CarbonType are skipped when blank or whitespace.
                await executeCommand($"\u001BID {locationId}");
            }

            // Set flow rate setpoint
            if (settings.TryGetValue("FlowRateSP", out string flowRate) && !string.IsNullOrWhiteSpace(flowRate))
            {
                await executeCommand($"\u001BFLSP {flowRate}");
            }

            // Set flow temp setpoint
            if (settings.TryGetValue("FlowTempSP", out string flowTemp))
            {
                await executeCommand($"\u001BFTSP {flowTemp}");
            }

            // Set tape advance
            if (settings.TryGetValue("TapeAdvance", out string tapeAdvance) && !string.IsNullOrWhiteSpace(tapeAdvance))
            {
                await executeCommand($"\u001BTPER {tapeAdvance}");
            }

            // Set loading enable
            if (settings.TryGetValue("LoadingEnable", out string loadingEnable) && !string.IsNullOrWhiteSpace(loadingEnable))
            {
                await executeCommand($"\u001BTENA {loadingEnable}");
            }

            // Set loading level
            if (settings.TryGetValue("LoadingLevel", out string loadingLevel))
            {
                await executeCommand($"\u001BTLOAD {loadingLevel}");
            }

            // Set spot tape advance
            if (settings.TryGetValue("SpotAdvance", out string spotAdvance) && !string.IsNullOrWhiteSpace(spotAdvance))
            {
                await executeCommand($"\u001BSPOT {spotAdvance}");
            }

            // Set tape type
            if (settings.TryGetValue("CarbonType", out string carbonType) && !string.IsNullOrWhiteSpace(carbonType))
            {
                await executeCommand($"\u001BTCARBON {carbonType}");
            }

            // Sync clock if requested
            if (settings.TryGetValue("SyncClock", out string syncClock) && syncClock == "true")
            {
                // The sync runs only for the exact lowercase string "true" and sends local time as
                // a four-digit year, month, day and 24-hour time.
                var now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                await executeCommand($"\u001BDT {now}");
            }

            return true;
        }
    }
}
