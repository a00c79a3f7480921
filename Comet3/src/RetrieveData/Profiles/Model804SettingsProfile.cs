using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Comet3.RetrieveData.Profiles
{
    /// <summary>
    /// Model 804 settings profile.
    /// 
    /// Model 804 commands do not use CR, and no 27 added at the start.
    /// It uses:
    ///   ID  - Get Location ID
    ///   CS  - Get Clock Details
    ///   RZ  - Get Wind Sensor
    ///   SM  - Get Microphone
    ///   CU  - Get Temperature units
    ///   ST  - Get Wind speed units
    ///   SH  - Get Site Height
    /// </summary>
    public class Model804SettingsProfile : ISettingsProfile
    {
        /// <summary>
        /// Commands are sent as bare text without the ESC prefix used by the other profiles.
        /// </summary>
        public async Task<Dictionary<string, string>> GetSettingsAsync(Func<string, Task<string>> executeCommand)
        {
            var settings = new Dictionary<string, string>();

            // 1. Fetch ID
            string idResult = await executeCommand("ID");
            if (idResult != null && idResult.StartsWith("ID ", StringComparison.OrdinalIgnoreCase))
            {
                settings["ID"] = idResult.Substring(3).Trim();
            }

            // 2. Fetch Wind Sensor
            string rzResult = await executeCommand("RZ");
            if (rzResult != null && rzResult.StartsWith("RZ ", StringComparison.OrdinalIgnoreCase))
            {
                settings["RZ"] = rzResult.Substring(3).Trim();
            }

            // 3. Fetch Clock
            string csResult = await executeCommand("CS");
            if (csResult != null && csResult.StartsWith("CS ", StringComparison.OrdinalIgnoreCase))
            {
                string[] parts = csResult.Substring(3).Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // A clock reply is treated as pairs of tokens; only the first token of each of the
                // four pairs is kept, and replies with fewer than eight tokens leave CS1 to CS4
                // unset.
                if (parts.Length >= 8)
                {
                    settings["CS1"] = parts[0];
                    settings["CS2"] = parts[2];
                    settings["CS3"] = parts[4];
                    settings["CS4"] = parts[6];
                }
            }

            // 4. Fetch Microphone — firmware returns text like "SM On   (v5.0 or later)".
            string smResult = await executeCommand("SM");
            if (smResult != null && smResult.StartsWith("SM ", StringComparison.OrdinalIgnoreCase))
            {
                // SM, CU, ST and SH keep only their leading digits, so "SM 1 On" gives "1" and a
                // reply starting with text leaves the key out.
                string smVal = ParseLeadingInt(smResult.Substring(3));
                if (smVal != null) settings["SM"] = smVal;
            }

            // 5. Fetch Temperature Units
            string cuResult = await executeCommand("CU");
            if (cuResult != null && cuResult.StartsWith("CU ", StringComparison.OrdinalIgnoreCase))
            {
                string cuVal = ParseLeadingInt(cuResult.Substring(3));
                if (cuVal != null) settings["CU"] = cuVal;
            }

            // 6. Fetch Wind Speed Units
            string stResult = await executeCommand("ST");
            if (stResult != null && stResult.StartsWith("ST ", StringComparison.OrdinalIgnoreCase))
            {
                string stVal = ParseLeadingInt(stResult.Substring(3));
                if (stVal != null) settings["ST"] = stVal;
            }

            // 7. Fetch Site Height
            string shResult = await executeCommand("SH");
            if (shResult != null && shResult.StartsWith("SH ", StringComparison.OrdinalIgnoreCase))
            {
                string shVal = ParseLeadingInt(shResult.Substring(3));
                if (shVal != null) settings["SH"] = shVal;
            }

            return settings;
        }

        /// <summary>
        /// Pulls the leading integer off a Model 804 setting response. Returns null when
        /// the response doesn't start with a digit (e.g. "SM On   (v5.0 or later)").
        /// </summary>
        private static string ParseLeadingInt(string value)
        {
            // Stops at the first non-digit, so signs and decimal points end the number: "-5" and
            // ".5" both give null, "12.5" gives "12".
            string t = value.Trim();
            int i = 0;
            while (i < t.Length && char.IsDigit(t[i])) i++;
            return i > 0 ? t.Substring(0, i) : null;
        }

        public async Task<bool> SetSettingsAsync(Dictionary<string, string> settings, Func<string, Task<string>> executeCommand)
        {
            // Order repeats the original Comet behaviour.
            if (settings.TryGetValue("ID", out string id))
            {
                await executeCommand("ID " + id);
            }
            // The clock is written only when all four CS values are present, as one command with a
            // trailing space after the last value.
            if (settings.TryGetValue("CS1", out string cs1) && settings.TryGetValue("CS2", out string cs2) && settings.TryGetValue("CS3", out string cs3) && settings.TryGetValue("CS4", out string cs4))
            {
                await executeCommand($"CS {cs1} {cs2} {cs3} {cs4} ");
            }
            if (settings.TryGetValue("SM", out string sm))
            {
                await executeCommand("SM " + sm);
            }
            if (settings.TryGetValue("CU", out string cu))
            {
                await executeCommand("CU " + cu);
            }
            if (settings.TryGetValue("ST", out string st))
            {
                await executeCommand("ST " + st);
            }
            if (settings.TryGetValue("SH", out string sh))
            {
                await executeCommand("SH " + sh);
            }

            if (settings.TryGetValue("SyncClock", out string sync) && sync == "true")
            {
                // This model takes the timestamp with no separators, for example "DT
                // 20240305140709".
                string tsl = DateTime.Now.ToString("yyyyMMddHHmmss");
                await executeCommand("DT " + tsl);
            }

            return true;
        }
    }
}
