/*
 * Reads and writes one instrument's settings with two-letter commands. Reading sends ID, RZ, CS,
 * SM, CU, TU and ST, and keeps a value only when the reply starts with the command and a space;
 * any other reply leaves that key out of the dictionary. Writing sends a set command for each key
 * present and does not inspect the replies. It can also set the instrument clock from local time.
 * The read side stores RZ, but the write side never sends it.
 */
namespace Comet3.RetrieveData.Profiles {
    public class Gt324SettingsProfile : ISettingsProfile {
        public async Task<Dictionary<string, string>> GetSettingsAsync(Func<string, Task<string>> executeCommand) {
            Dictionary<string, string> settings = new Dictionary<string, string>();

            string id = await executeCommand("ID");
            // Everything after the "ID " echo is kept, trimmed, as text.
            if(id != null && id.StartsWith("ID ", StringComparison.OrdinalIgnoreCase)) settings["ID"] = id.Substring(3).Trim();
            
            string rz = await executeCommand("RZ");
            if(rz != null && rz.StartsWith("RZ ", StringComparison.OrdinalIgnoreCase)) settings["RZ"] = rz.Substring(3).Trim();

            // Channel Sizes
            string cs = await executeCommand("CS");
            if (cs != null && cs.StartsWith("CS ", StringComparison.OrdinalIgnoreCase)) {
                // The reply is split on commas and spaces, and at least eight parts are needed.
                // Only parts 0, 2, 4 and 6 are kept as the four channel sizes; the parts between
                // them are dropped.
                string[] parts = cs.Substring(3).Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length >= 8) {
                    settings["CS1"] = parts[0]; settings["CS2"] = parts[2];
                    settings["CS3"] = parts[4]; settings["CS4"] = parts[6];
                }
            }

            string sm = await executeCommand("SM");
            if (sm != null && sm.StartsWith("SM ", StringComparison.OrdinalIgnoreCase)) {
                // SM, CU, TU and ST keep only the leading digits of the value text.
                string mode = ParseLeadingInt(sm.Substring(3));
                if (mode != null) {
                    settings["SM"] = mode;
                }
            }

            string cu = await executeCommand("CU");
            if (cu != null && cu.StartsWith("CU ", StringComparison.OrdinalIgnoreCase)) {
                string units = ParseLeadingInt(cu.Substring(3));
                if (units != null) {
                    settings["CU"] = units;
                }
            }

            string tu = await executeCommand("TU");
            if (tu != null && tu.StartsWith("TU ", StringComparison.OrdinalIgnoreCase)) {
                string units = ParseLeadingInt(tu.Substring(3));
                if (units != null) {
                    settings["TU"] = units;
                }
            }

            string st = await executeCommand("ST");
            if (st != null && st.StartsWith("ST ", StringComparison.OrdinalIgnoreCase)) {
                string interval = ParseLeadingInt(st.Substring(3));
                if (interval != null) {
                    settings["ST"] = interval;
                }
            }
            
            return settings;
        }

        // Keeps only the leading digits of a reply field; a field without leading digits
        // stays out of the dictionary so SetSettingsAsync skips it.
        private static string ParseLeadingInt(string value) {
            // For example " 15 sec" gives "15", while "-1" gives null because '-' is not a digit.
            string trimmed = value.Trim();
            int end = 0;
            while (end < trimmed.Length && char.IsDigit(trimmed[end])) {
                end++;
            }
            return end > 0 ? trimmed.Substring(0, end) : null;
        }

        public async Task<bool> SetSettingsAsync(Dictionary<string, string> settings, Func<string, Task<string>> executeCommand) {
            // The ID text is sent exactly as stored, with no check.
            if(settings.TryGetValue("ID", out string id)) {
                await executeCommand("ID " + id);
            }

            // Channel sizes go out only when all four keys exist, space-separated and followed by
            // a trailing space.
            if(settings.TryGetValue("CS1", out string cs1) && settings.TryGetValue("CS2", out string cs2) && 
               settings.TryGetValue("CS3", out string cs3) && settings.TryGetValue("CS4", out string cs4))
            {
                await executeCommand($"CS {cs1} {cs2} {cs3} {cs4} ");
            }

            if(settings.TryGetValue("SM", out string sm)) {
                await executeCommand("SM " + sm);
            }

            if(settings.TryGetValue("CU", out string cu)) {
                await executeCommand("CU " + cu);
            }

            if(settings.TryGetValue("TU", out string tu)) {
                await executeCommand("TU " + tu);
            }

            if(settings.TryGetValue("ST", out string st)) {
                await executeCommand("ST " + st);
            }

            // Sync Date/Time
            if(settings.TryGetValue("SyncClock", out string syncClock) && syncClock == "true") {
                // Uses local time as a 14-digit year-to-second stamp.
                string timeStr = DateTime.Now.ToString("yyyyMMddHHmmss");
                await executeCommand("DT " + timeStr);
            }
            
            // Returns true regardless of the replies.
            return true;
        }
    }
}
