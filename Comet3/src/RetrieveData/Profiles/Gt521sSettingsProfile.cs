/*
 * Reads and writes a GT-521S's settings through a caller-supplied command function that sends one
 * command and returns its reply text. GetSettingsAsync sends each read command with an ESC (char
 * 27) prefix. It keeps only replies that start with the expected mnemonic and a space, and stores
 * the rest of the reply under that mnemonic's key. SetSettingsAsync sends an ESC-prefixed write
 * for each key present in the dictionary. Because both methods use the same key names, a
 * dictionary from GetSettingsAsync can be edited and passed back unchanged.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Comet3.RetrieveData.Profiles
{
    /// <summary>
    /// GT-521S settings profile.
    /// </summary>
    public class Gt521sSettingsProfile : ISettingsProfile
    {
        /// <summary>
        /// Reads are sequential awaits in a fixed order, so commands never overlap on the link. A
        /// null reply or one without the expected prefix leaves that key out rather than storing an
        /// empty value, so callers must treat every key as optional.
        /// </summary>
        public async Task<Dictionary<string, string>> GetSettingsAsync(Func<string, Task<string>> executeCommand)
        {
            var settings = new Dictionary<string, string>();

            string idResponse = await executeCommand($"{(char)27}ID");
            if (idResponse != null && idResponse.StartsWith("ID ", StringComparison.OrdinalIgnoreCase))
            {
                // The reply echoes the mnemonic, so Substring(3) drops "ID " and Trim removes
                // padding and line endings.
                settings["ID"] = idResponse.Substring(3).Trim();
            }

            string csResponse = await executeCommand($"{(char)27}CS");
            if (csResponse != null && csResponse.StartsWith("CS ", StringComparison.OrdinalIgnoreCase))
            {
                // Substring(3) is safe here because StartsWith has already proved the reply holds
                // at least three characters.
                string payload = csResponse.Substring(3);
                // The CS reply holds comma-separated "index value" pairs. For a reply such as "CS
                // 1 20u, 2 30u", this yields the pairs "1 20u" and " 2 30u".
                string[] parts = payload.Split(',', StringSplitOptions.RemoveEmptyEntries);
                foreach (var part in parts)
                {
                    // Each pair is split on spaces with empty entries removed, so " 2 30u" becomes
                    // ["2", "30u"]. A pair with fewer than two tokens is skipped.
                    string[] p = part.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    if (p.Length >= 2)
                    {
                        // A trailing u or U is stripped from the value, so "30u" is stored as
                        // "30". A value made only of u characters becomes an empty string.
                        string cleanVal = p[1].TrimEnd('u', 'U');
                        // Only indexes "1" and "2" are kept, as CS1 and CS2, and any other index
                        // is ignored. If an index repeats, the later pair overwrites the earlier
                        // one.
                        if (p[0] == "1") settings["CS1"] = cleanVal;
                        else if (p[0] == "2") settings["CS2"] = cleanVal;
                    }
                }
            }

            string fa1Response = await executeCommand($"{(char)27}FA1");
            if (fa1Response != null && fa1Response.StartsWith("FA1 ", StringComparison.OrdinalIgnoreCase))
            {
                // FA1 and FA2 carry a three-character mnemonic, so the prefix checked and removed
                // is four characters.
                settings["FA1"] = fa1Response.Substring(4).Trim();
            }

            string fa2Response = await executeCommand($"{(char)27}FA2");
            if (fa2Response != null && fa2Response.StartsWith("FA2 ", StringComparison.OrdinalIgnoreCase))
            {
                settings["FA2"] = fa2Response.Substring(4).Trim();
            }

            string stResponse = await executeCommand($"{(char)27}ST");
            if (stResponse != null && stResponse.StartsWith("ST ", StringComparison.OrdinalIgnoreCase))
            {
                settings["ST"] = stResponse.Substring(3).Trim();
            }

            string shResponse = await executeCommand($"{(char)27}SH");
            if (shResponse != null && shResponse.StartsWith("SH ", StringComparison.OrdinalIgnoreCase))
            {
                settings["SH"] = shResponse.Substring(3).Trim();
            }

            string snResponse = await executeCommand($"{(char)27}SN");
            if (snResponse != null && snResponse.StartsWith("SN ", StringComparison.OrdinalIgnoreCase))
            {
                settings["SN"] = snResponse.Substring(3).Trim();
            }

            string cuResponse = await executeCommand($"{(char)27}CU");
            if (cuResponse != null && cuResponse.StartsWith("CU ", StringComparison.OrdinalIgnoreCase))
            {
                settings["CU"] = cuResponse.Substring(3).Trim();
            }

            string tuResponse = await executeCommand($"{(char)27}TU");
            if (tuResponse != null && tuResponse.StartsWith("TU ", StringComparison.OrdinalIgnoreCase))
            {
                settings["TU"] = tuResponse.Substring(3).Trim();
            }

            string srResponse = await executeCommand($"{(char)27}SR");
            if (srResponse != null && srResponse.StartsWith("SR ", StringComparison.OrdinalIgnoreCase))
            {
                settings["SR"] = srResponse.Substring(3).Trim();
            }

            string sfResponse = await executeCommand($"{(char)27}SF");
            if (sfResponse != null && sfResponse.StartsWith("SF ", StringComparison.OrdinalIgnoreCase))
            {
                settings["SF"] = sfResponse.Substring(3).Trim();
            }

            return settings;
        }

        /// <summary>
        /// Only keys present in the dictionary produce a write, so a partial dictionary changes
        /// only those settings. Values are inserted verbatim after the mnemonic and a space, and
        /// replies are not checked.
        /// </summary>
        public async Task<bool> SetSettingsAsync(Dictionary<string, string> settings, Func<string, Task<string>> executeCommand)
        {
            if (settings.TryGetValue("ID", out string id))
            {
                await executeCommand($"{(char)27}ID {id}");
            }
            if (settings.TryGetValue("FA1", out string fa1))
            {
                await executeCommand($"{(char)27}FA1 {fa1}");
            }
            if (settings.TryGetValue("FA2", out string fa2))
            {
                await executeCommand($"{(char)27}FA2 {fa2}");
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
            if (settings.TryGetValue("SR", out string sr))
            {
                await executeCommand($"{(char)27}SR {sr}");
            }
            if (settings.TryGetValue("SF", out string sf))
            {
                await executeCommand($"{(char)27}SF {sf}");
            }

            // The clock is written last and only when SyncClock is exactly the lowercase string
            // "true"; "True" does not trigger it. The DT command carries local time as yyyy-MM-dd
            // HH:mm:ss.
            if (settings.TryGetValue("SyncClock", out string sync) && sync == "true")
            {
                string tsl = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                await executeCommand($"{(char)27}DT {tsl}");
            }

            // The result is true whatever the instrument replied, so success here means only that
            // the commands were sent without an exception.
            return true;
        }
    }
}
