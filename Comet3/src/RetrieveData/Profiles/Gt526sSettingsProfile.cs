/*
 * Reads and writes a GT-526S's settings through a caller-supplied command function that returns
 * each reply as text. GetSettingsAsync sends ESC-prefixed read commands. For most settings it
 * keeps only the first token after the echoed mnemonic, using FirstToken. ST is normalised through
 * an integer parse, and RZ is rebuilt from its index/value pairs into a comma-joined list.
 * SetSettingsAsync writes present keys in its own fixed order and then optionally sets the date
 * and time as two separate commands.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Comet3.RetrieveData.Profiles
{
    /// <summary>
    /// GT-526S settings profile.
    /// </summary>
    public class Gt526sSettingsProfile : ISettingsProfile
    {
        public async Task<Dictionary<string, string>> GetSettingsAsync(Func<string, Task<string>> executeCommand)
        {
            var settings = new Dictionary<string, string>();

            // 1. Fetch Location ID (Scalar)
            string idResponse = await executeCommand($"{(char)27}ID");
            if (idResponse != null && idResponse.StartsWith("ID ", StringComparison.OrdinalIgnoreCase))
            {
                // FirstToken keeps only the text before the first comma or space, so a reply like
                // "ID 123, 0" stores "123" rather than the whole tail.
                settings["ID"] = FirstToken(idResponse.Substring(3));
            }

            string cuResponse = await executeCommand($"{(char)27}CU");
            if (cuResponse != null && cuResponse.StartsWith("CU ", StringComparison.OrdinalIgnoreCase))
            {
                settings["CU"] = FirstToken(cuResponse.Substring(3));
            }

            // 2. Fetch Temperature Units (Scalar)
            string tuResponse = await executeCommand($"{(char)27}TU");
            if (tuResponse != null && tuResponse.StartsWith("TU ", StringComparison.OrdinalIgnoreCase))
            {
                settings["TU"] = FirstToken(tuResponse.Substring(3));
            }

            // 3. Fetch Clock Type (Scalar)
            string stResponse = await executeCommand($"{(char)27}ST");
            if (stResponse != null)
            {
                // Unlike the other reads, ST is trimmed before the prefix test, so leading
                // whitespace is tolerated. A reply without the "ST " prefix is still parsed as a
                // bare value.
                string stText = stResponse.Trim();
                if (stText.StartsWith("ST ", StringComparison.OrdinalIgnoreCase)) stText = stText.Substring(3);
                
                // If it's a valid digit
                if (int.TryParse(FirstToken(stText), out int stVal))
                {
                    // Round-tripping through int normalises the value, for example "01" is stored
                    // as "1". A non-numeric first token leaves ST unset.
                    settings["ST"] = stVal.ToString();
                }
            }

            string shResponse = await executeCommand($"{(char)27}SH");
            if (shResponse != null && shResponse.StartsWith("SH ", StringComparison.OrdinalIgnoreCase))
            {
                settings["SH"] = FirstToken(shResponse.Substring(3));
            }

            // 4. Fetch Serial Number (Scalar)
            string snResponse = await executeCommand($"{(char)27}SN");
            if (snResponse != null && snResponse.StartsWith("SN ", StringComparison.OrdinalIgnoreCase))
            {
                settings["SN"] = FirstToken(snResponse.Substring(3));
            }

            // 5. Fetch Sample time (Scalar)
            string srResponse = await executeCommand($"{(char)27}SR");
            if (srResponse != null && srResponse.StartsWith("SR ", StringComparison.OrdinalIgnoreCase))
            {
                settings["SR"] = FirstToken(srResponse.Substring(3));
            }

            // 6. Fetch Frequency (Scalar)
            string sfResponse = await executeCommand($"{(char)27}SF");
            if (sfResponse != null && sfResponse.StartsWith("SF ", StringComparison.OrdinalIgnoreCase))
            {
                settings["SF"] = FirstToken(sfResponse.Substring(3));
            }

            // 7. Fetch Cal Factors & Scales (Array commands)
            string fs1Response = await executeCommand($"{(char)27}FS1");
            if (fs1Response != null && fs1Response.StartsWith("FS1 ", StringComparison.OrdinalIgnoreCase))
            {
                // Three-character mnemonics such as FS1, FS2, FA1 and FA2 need a four-character
                // prefix to be removed.
                settings["FS1"] = FirstToken(fs1Response.Substring(4));
            }

            string fs2Response = await executeCommand($"{(char)27}FS2");
            if (fs2Response != null && fs2Response.StartsWith("FS2 ", StringComparison.OrdinalIgnoreCase))
            {
                settings["FS2"] = FirstToken(fs2Response.Substring(4));
            }

            string fa1Response = await executeCommand($"{(char)27}FA1");
            if (fa1Response != null && fa1Response.StartsWith("FA1 ", StringComparison.OrdinalIgnoreCase))
            {
                settings["FA1"] = FirstToken(fa1Response.Substring(4));
            }

            string fa2Response = await executeCommand($"{(char)27}FA2");
            if (fa2Response != null && fa2Response.StartsWith("FA2 ", StringComparison.OrdinalIgnoreCase))
            {
                settings["FA2"] = FirstToken(fa2Response.Substring(4));
            }

            // 8. Fetch Wind Speed Type (Array command "1,2")
            string rzResponse = await executeCommand($"{(char)27}RZ");
            if (rzResponse != null && rzResponse.StartsWith("RZ ", StringComparison.OrdinalIgnoreCase))
            {
                // For a reply such as "RZ 1 2u, 2 3u", each pair contributes its second token with
                // trailing u/U removed. The setting is stored as "2,3".
                var wsTokens = new List<string>();
                foreach (var part in rzResponse.Substring(3).Split(',', StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] p = part.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    if (p.Length >= 2)
                    {
                        wsTokens.Add(p[1].TrimEnd('u', 'U'));
                    }
                }
                // RZ is stored only when at least one pair had two tokens, so a reply with no
                // usable pairs leaves the key absent.
                if (wsTokens.Count > 0)
                {
                    settings["RZ"] = string.Join(",", wsTokens);
                }
            }

            return settings;
        }

        /// <summary>
        /// Trims, then takes the text before the first comma or space. No empty-entry removal is
        /// used, so input that begins with a comma after trimming yields an empty string, and
        /// whitespace-only input yields "".
        /// </summary>
        private static string FirstToken(string value)
        {
            return value.Trim().Split(new[] { ',', ' ' })[0].Trim();
        }

        /// <summary>
        /// Writes go out in this specific order, which differs from the read order. Absent keys are
        /// skipped, and values are sent verbatim after the mnemonic.
        /// </summary>
        public async Task<bool> SetSettingsAsync(Dictionary<string, string> settings, Func<string, Task<string>> executeCommand)
        {
            // Order follows the original Comet behaviour.
            if (settings.TryGetValue("ID", out string id))
            {
                await executeCommand($"{(char)27}ID {id}");
            }
            if (settings.TryGetValue("SF", out string sf))
            {
                await executeCommand($"{(char)27}SF {sf}");
            }
            if (settings.TryGetValue("FS1", out string fs1))
            {
                await executeCommand($"{(char)27}FS1 {fs1}");
            }
            if (settings.TryGetValue("FA1", out string fa1))
            {
                await executeCommand($"{(char)27}FA1 {fa1}");
            }
            if (settings.TryGetValue("FS2", out string fs2))
            {
                await executeCommand($"{(char)27}FS2 {fs2}");
            }
            if (settings.TryGetValue("FA2", out string fa2))
            {
                await executeCommand($"{(char)27}FA2 {fa2}");
            }
            if (settings.TryGetValue("SR", out string sr))
            {
                await executeCommand($"{(char)27}SR {sr}");
            }
            if (settings.TryGetValue("ST", out string st))
            {
                await executeCommand($"{(char)27}ST {st}");
            }
            if (settings.TryGetValue("SH", out string sh))
            {
                await executeCommand($"{(char)27}SH {sh}");
            }
            if (settings.TryGetValue("SN", out string sn))
            {
                await executeCommand($"{(char)27}SN {sn}");
            }
            if (settings.TryGetValue("CU", out string cu))
            {
                await executeCommand($"{(char)27}CU {cu}");
            }
            if (settings.TryGetValue("TU", out string tu))
            {
                await executeCommand($"{(char)27}TU {tu}");
            }

            if (settings.TryGetValue("SyncClock", out string sync) && sync == "true")
            {
                // Capturing one timestamp keeps the D and T commands consistent with each other,
                // even though they are sent separately.
                DateTime now = DateTime.Now;
                // The date is formatted as MM/dd/yy with the invariant culture, so the separators
                // stay as slashes regardless of the machine's regional settings.
                await executeCommand($"{(char)27}D {now.ToString("MM/dd/yy", System.Globalization.CultureInfo.InvariantCulture)}");
                await executeCommand($"{(char)27}T {now.ToString("HH:mm:ss")}");
            }

            // True is returned regardless of replies; failures surface only as exceptions from
            // executeCommand.
            return true;
        }
    }
}
