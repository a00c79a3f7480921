using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Comet3.RetrieveData.Profiles
{
    /// <summary>
    /// Handles settings for the BT6XX family.
    /// Reads: ID, CU, TU, ST, SH, SN, SR, PRT, SF, FA1, FA2, FS1, FS2, FD1, FD2, RZ.
    /// Writes individual commands; clock sync via DT.
    /// </summary>
    public class Bt6xxSettingsProfile : ISettingsProfile
    {
        /// <summary>
        /// Each entry is both the query command and the dictionary key. The write side lists the
        /// same keys explicitly, so adding one here also needs a line in SetSettingsAsync.
        /// </summary>
        private static readonly string[] SimpleGetCommands = { "ID", "CU", "TU", "ST", "SH", "SN", "SR", "PRT", "SF", "FA1", "FA2", "FS1", "FS2", "FD1", "FD2" };

        public async Task<Dictionary<string, string>> GetSettingsAsync(Func<string, Task<string>> executeCommand)
        {
            var settings = new Dictionary<string, string>();

            foreach (string command in SimpleGetCommands)
            {
                var response = await executeCommand("\u001B" + command);
                string prefix = command + " ";
                // The prefix includes the space, so "FA1 " cannot match a reply to "FA" or "FA10".
                if (response != null && response.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                {
                    settings[command] = response.Substring(prefix.Length).Trim();
                }
            }

            // RZ returns comma-separated widths (the reply may also start with "CS ").
            // Split on commas, drop empties, and join back.
            var rzResponse = await executeCommand("\u001BRZ");
            if (rzResponse != null)
            {
                // Trimmed before the prefix check, so leading whitespace or line endings in the
                // reply do not cause a miss.
                var trimmed = rzResponse.Trim();
                if (trimmed.StartsWith("RZ ", StringComparison.OrdinalIgnoreCase) ||
                    trimmed.StartsWith("CS ", StringComparison.OrdinalIgnoreCase))
                {
                    // Both accepted prefixes are three characters long, which makes Substring(3)
                    // correct for either.
                    var channels = ParseChannelSizes(trimmed.Substring(3).Trim());
                    // If no width parses, RZ is left absent rather than stored as an empty string.
                    if (channels.Length > 0)
                    {
                        settings["RZ"] = channels;
                    }
                }
            }

            return settings;
        }

        /// <summary>
        /// For each comma-separated segment, take the last whitespace-delimited token,
        /// strip a trailing "u", and keep it only if it parses as a number.
        /// The kept values are joined with commas.
        /// </summary>
        private static string ParseChannelSizes(string payload)
        {
            var widths = new List<string>();
            // Example: "1 0.5u, 2 1.0u,,3 2.5" yields "0.5,1.0,2.5". The empty segment is dropped,
            // and each segment's last token loses its "u".
            foreach (var segment in payload.Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                var tokens = segment.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (tokens.Length == 0) continue;
                var candidate = tokens[tokens.Length - 1].TrimEnd('u', 'U');
                // The invariant culture means a comma decimal separator is rejected rather than
                // read as a locale number. The original text is kept, not the parsed value.
                if (double.TryParse(candidate,
                        System.Globalization.NumberStyles.Float,
                        System.Globalization.CultureInfo.InvariantCulture,
                        out _))
                {
                    widths.Add(candidate);
                }
            }
            return string.Join(",", widths);
        }

        public async Task<bool> SetSettingsAsync(Dictionary<string, string> settings, Func<string, Task<string>> executeCommand)
        {
            // Write order differs from the read order. Keys absent from the dictionary are not
            // sent.
            if (settings.TryGetValue("ID", out var id)) await executeCommand($"\u001BID {id}");
            if (settings.TryGetValue("ST", out var st)) await executeCommand($"\u001BST {st}");
            if (settings.TryGetValue("SH", out var sh)) await executeCommand($"\u001BSH {sh}");
            if (settings.TryGetValue("SN", out var sn)) await executeCommand($"\u001BSN {sn}");
            if (settings.TryGetValue("SR", out var sr)) await executeCommand($"\u001BSR {sr}");
            if (settings.TryGetValue("CU", out var cu)) await executeCommand($"\u001BCU {cu}");
            if (settings.TryGetValue("TU", out var tu)) await executeCommand($"\u001BTU {tu}");
            if (settings.TryGetValue("PRT", out var prt)) await executeCommand($"\u001BPRT {prt}");
            if (settings.TryGetValue("SF", out var sf)) await executeCommand($"\u001BSF {sf}");
            if (settings.TryGetValue("FA1", out var fa1)) await executeCommand($"\u001BFA1 {fa1}");
            if (settings.TryGetValue("FA2", out var fa2)) await executeCommand($"\u001BFA2 {fa2}");
            if (settings.TryGetValue("FS1", out var fs1)) await executeCommand($"\u001BFS1 {fs1}");
            if (settings.TryGetValue("FS2", out var fs2)) await executeCommand($"\u001BFS2 {fs2}");
            if (settings.TryGetValue("FD1", out var fd1)) await executeCommand($"\u001BFD1 {fd1}");
            if (settings.TryGetValue("FD2", out var fd2)) await executeCommand($"\u001BFD2 {fd2}");

            // RZ is read-only and is not written back.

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
