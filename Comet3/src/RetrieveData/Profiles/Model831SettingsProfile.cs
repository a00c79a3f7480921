using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;

namespace Comet3.RetrieveData.Profiles
{
    /// <summary>
    /// 831 settings profile.
    ///
    /// The 831 is an RS-232 sampler with no CR/echo on commands (from the 831
    /// serial command list, v3.1.2). This profile covers the station ID and the
    /// five sample-pump controls, which exist on all 831 firmware versions — the
    /// ReadSetting report is read on the Retrieve tab.
    ///
    /// ID is typed on the instrument like all its numeric controls, so the value
    /// reads back with leading zeroes (ID 7890 -> "07890") — it's parsed as a
    /// number and re-sent unpadded.
    /// </summary>
    public class Model831SettingsProfile : ISettingsProfile
    {
        public async Task<Dictionary<string, string>> GetSettingsAsync(Func<string, Task<string>> executeCommand)
        {
            var settings = new Dictionary<string, string>();

            // The echoed command is normalised to upper case under * (KeepTerminal),
            // which prefixes the reply with '*' — Tokenize strips that and matches
            // tokens case-insensitively.
            string[] idResult = Tokenize(await executeCommand("ID"));
            // The ID is kept only when its second token parses as an integer; reformatting drops
            // leading zeroes, so "07890" becomes "7890".
            if (idResult.Length >= 2
                && idResult[0].Equals("ID", StringComparison.OrdinalIgnoreCase)
                && int.TryParse(idResult[1], out int idVal))
            {
                settings["ID"] = idVal.ToString(CultureInfo.InvariantCulture);
            }

            // Pump controls SK1 to SK5 are each queried separately; a reply whose first token does
            // not match the index sent is ignored.
            for (int i = 1; i <= 5; i++)
            {
                string[] skResult = Tokenize(await executeCommand($"SK{i}"));
                if (skResult.Length >= 2 && skResult[0].Equals($"SK{i}", StringComparison.OrdinalIgnoreCase))
                {
                    settings[$"SK{i}"] = skResult[1];
                }
            }

            return settings;
        }

        public async Task<bool> SetSettingsAsync(Dictionary<string, string> settings, Func<string, Task<string>> executeCommand)
        {
            // An ID that does not parse as an integer is not sent at all.
            if (settings.TryGetValue("ID", out string id) && int.TryParse(id, out int idVal))
            {
                await executeCommand($"ID {idVal}");
            }

            for (int i = 1; i <= 5; i++)
            {
                if (settings.TryGetValue($"SK{i}", out string? sk))
                {
                    await executeCommand($"SK{i} {sk}");
                }
            }

            if (settings.TryGetValue("SyncClock", out string? sync) && sync == "true")
            {
                await executeCommand("DT " + DateTime.Now.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture));
            }

            return true;
        }

        /// <summary>
        /// With * (KeepTerminal) on, the 831 echoes the (normalised) command and
        /// pads the reply with '*': "*ID 7890 *". Strip the asterisks and split
        /// into tokens. Empty when the text is empty or all asterisks.
        /// </summary>
        private static string[] Tokenize(string? line)
        {
            if (string.IsNullOrWhiteSpace(line)) return Array.Empty<string>();

            // Only leading asterisks, prompts and spaces are trimmed; a trailing asterisk splits
            // off as its own token after the value, so tokens 0 and 1 are still the command and
            // value.
            return line.TrimStart('*', '>', ' ')
                .Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
