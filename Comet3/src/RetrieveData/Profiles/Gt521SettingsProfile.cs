/*
 * Talks to an instrument with single-letter commands after a wake-up step: "V" is sent up to three
 * times until a reply contains "selected". Reading queries the ID, firmware, sample time, hold
 * time, automatic records, two channel sizes, four count alarms and a temperature alarm. Each
 * reply is split into tokens, and a value is kept only when the expected words are in place.
 * Writing sends the command letter followed by the value for each key present, and can set date
 * and time from the local clock. If wake-up fails, reading returns an empty dictionary and writing
 * returns false; in both cases nothing else is sent.
 */
using System.Globalization;

namespace Comet3.RetrieveData.Profiles {
    public class Gt521SettingsProfile : ISettingsProfile {
        public async Task<Dictionary<string, string>> GetSettingsAsync(Func<string, Task<string>> executeCommand) {
            Dictionary<string, string> settings = new Dictionary<string, string>();

            if(!await WakeUpAsync(executeCommand)) {
                return settings;
            }

            string[] id = Tokenize(await executeCommand("I"));
            // Needs "id" and "number" as the first two tokens; the last token is parsed as the
            // value, so "07" is stored as "7".
            if (id.Length >= 3 && id[0].Equals("id", StringComparison.OrdinalIgnoreCase) &&
                id[1].Equals("number", StringComparison.OrdinalIgnoreCase) && int.TryParse(id[id.Length - 1], out int idValue)) {
                settings["ID"] = idValue.ToString(CultureInfo.InvariantCulture);
            }

            // The quick status line carries the firmware version.
            string status = await executeCommand("Q");
            if (status != null) {
                // Everything after the label up to the end of the reply is kept, trimmed.
                int fw = status.IndexOf("firmware ver:", StringComparison.OrdinalIgnoreCase);
                if (fw >= 0) {
                    settings["FW"] = status.Substring(fw + "firmware ver:".Length).Trim();
                }
            }

            // The number comes first here, followed by the words "second" and "time"; the
            // hold-time reply has the same layout with "hold".
            string[] seconds = Tokenize(await executeCommand("T"));
            if (seconds.Length >= 3 && seconds[1].Equals("second", StringComparison.OrdinalIgnoreCase) && seconds[2].Equals("time", StringComparison.OrdinalIgnoreCase)) {
                if (int.TryParse(seconds[0], out int stVal)) {
                    settings["ST"] = stVal.ToString(CultureInfo.InvariantCulture);
                }
            }

            string[] hold = Tokenize(await executeCommand("H"));
            if (hold.Length >= 3 && hold[1].Equals("second", StringComparison.OrdinalIgnoreCase) && hold[2].Equals("hold", StringComparison.OrdinalIgnoreCase)) {
                if (int.TryParse(hold[0], out int htVal)) {
                    settings["HT"] = htVal.ToString(CultureInfo.InvariantCulture);
                }
            }

            string[] arr = Tokenize(await executeCommand("D"));
            if (arr.Length >= 3 && arr[0].Equals("automatic", StringComparison.OrdinalIgnoreCase) && arr[1].Equals("records", StringComparison.OrdinalIgnoreCase)) {
                // "on" gives "1"; any other third word gives "0".
                settings["ARR"] = arr[2].Equals("on", StringComparison.OrdinalIgnoreCase) ? "1" : "0";
            }

            string[] cs1 = Tokenize(await executeCommand("F"));
            if (cs1.Length >= 3 && cs1[0].Equals("ch1", StringComparison.OrdinalIgnoreCase) && cs1[1].Equals("size", StringComparison.OrdinalIgnoreCase)) {
                // The size is stored as raw token text without parsing.
                settings["CS1"] = cs1[2];
            }

            string[] cs2 = Tokenize(await executeCommand("G"));
            if (cs2.Length >= 3 && cs2[0].Equals("ch2", StringComparison.OrdinalIgnoreCase) && cs2[1].Equals("size", StringComparison.OrdinalIgnoreCase)) {
                settings["CS2"] = cs2[2];
            }

            // Commands r, s, t and u hold channel 1 hi, channel 1 hihi, channel 2 hi and channel 2
            // hihi. The out variable is reused for each.
            if (TryParseAlarm(await executeCommand("r"), "1", "hi", out int alarm)) {
                settings["H1"] = alarm.ToString(CultureInfo.InvariantCulture);
            }
            if (TryParseAlarm(await executeCommand("s"), "1", "hihi", out alarm)) {
                settings["HH1"] = alarm.ToString(CultureInfo.InvariantCulture);
            }
            if (TryParseAlarm(await executeCommand("t"), "2", "hi", out alarm)) {
                settings["H2"] = alarm.ToString(CultureInfo.InvariantCulture);
            }
            if (TryParseAlarm(await executeCommand("u"), "2", "hihi", out alarm)) {
                settings["HH2"] = alarm.ToString(CultureInfo.InvariantCulture);
            }

            string[] tempAlarm = Tokenize(await executeCommand("v"));
            if (tempAlarm.Length >= 3 && tempAlarm[0].Equals("temp", StringComparison.OrdinalIgnoreCase) &&
                tempAlarm[1].Equals("alarm", StringComparison.OrdinalIgnoreCase) && int.TryParse(tempAlarm[2], out int tempAlarmValue)) {
                settings["TA"] = tempAlarmValue.ToString(CultureInfo.InvariantCulture);
                // Carry the unit text along, with its second part uppercased.
                if (tempAlarm.Length > 3) {
                    // For example trailing tokens "deg" and "c" give "deg C"; a single unit token
                    // is kept as it is.
                    string units = tempAlarm[3];
                    if (tempAlarm.Length > 4) {
                        units = units + " " + tempAlarm[4].ToUpper();
                    }
                    settings["TAU"] = units;
                }
            }

            return settings;
        }

        public async Task<bool> SetSettingsAsync(Dictionary<string, string> settings, Func<string, Task<string>> executeCommand) {
            if(!await WakeUpAsync(executeCommand)) {
                return false;
            }

            // A non-integer ID is skipped. The ID is zero-padded to two digits, so 7 goes out as
            // "I07" and 123 as "I123".
            if(settings.TryGetValue("ID", out string id) && int.TryParse(id, out int idInt)) {
                await executeCommand("I" + idInt.ToString("00"));
            }

            if(settings.TryGetValue("ST", out string st)) {
                // ST, HT and ARR values are appended as stored, with no parsing.
                await executeCommand("T" + st);
            }

            if(settings.TryGetValue("HT", out string ht)) {
                await executeCommand("H" + ht);
            }

            if(settings.TryGetValue("ARR", out string arr)) {
                await executeCommand("D" + arr);
            }

            // FW, CS1, CS2 and TAU are read but never written.
            if(settings.TryGetValue("HH1", out string hh1)) await executeCommand("s" + hh1);
            if(settings.TryGetValue("H1", out string h1)) await executeCommand("r" + h1);
            if(settings.TryGetValue("HH2", out string hh2)) await executeCommand("u" + hh2);
            if(settings.TryGetValue("H2", out string h2)) await executeCommand("t" + h2);
            if(settings.TryGetValue("TA", out string ta)) await executeCommand("v" + ta);

            // Sync Date/Time
            if(settings.TryGetValue("SyncClock", out string syncClock) && syncClock == "true") {
                DateTime now = DateTime.Now;
                // Date and time go out separately, with the time to the minute, both taken from
                // one local clock reading.
                await executeCommand("J" + now.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture)); // instrument date format
                await executeCommand("K" + now.ToString("HH:mm", CultureInfo.InvariantCulture)); // instrument time format
            }
            
            // Returns true whatever the instrument replied.
            return true;
        }

        /// <summary>
        /// Three tries at most; "selected" may appear anywhere in the reply and in any case.
        /// </summary>
        private static async Task<bool> WakeUpAsync(Func<string, Task<string>> executeCommand) {
            for(int i = 0; i < 3; i++) {
                string res = await executeCommand("V");
                if(res != null && res.Contains("selected", StringComparison.OrdinalIgnoreCase)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A null or blank reply gives an empty array, so the callers' length checks fail and the
        /// key is skipped. For example "*&gt; 30 second time" gives "30", "second", "time".
        /// </summary>
        private static string[] Tokenize(string line) {
            if(string.IsNullOrWhiteSpace(line)) {
                return Array.Empty<string>();
            }
            // Strip leading prompt characters, then split on spaces and commas.
            return line.TrimStart('*', '>', ' ').Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// For example "alarm 1 hi 500" gives 500. Value is 0 whenever it returns false, and the
        /// channel must match exactly.
        /// </summary>
        private static bool TryParseAlarm(string response, string channel, string level, out int value) {
            value = 0;
            string[] tokens = Tokenize(response);
            // Match the alarm label, channel and level explicitly so a level like "hi"
            // can't match "hihi" by prefix. The value is the last token.
            return tokens.Length >= 4 && tokens[0].Equals("alarm", StringComparison.OrdinalIgnoreCase) &&
                   tokens[1] == channel && tokens[2].Equals(level, StringComparison.OrdinalIgnoreCase) &&
                   int.TryParse(tokens[tokens.Length - 1], out value);
        }
    }
}
