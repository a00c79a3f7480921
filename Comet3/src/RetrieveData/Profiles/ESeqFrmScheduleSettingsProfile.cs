/*
 * Reads and writes an instrument's event schedule through a command callback, and every command it
 * sends starts with an escape character. Reading asks "RSCH 99" for the event count, then sends
 * "RSCH n" for each event and parses each reply into an event. The list is then flattened into an
 * "EventCount" entry plus one "Event.n" line per event. Writing runs the other way: it rebuilds
 * the events from the dictionary and validates them against the model's limits. It then clears the
 * instrument with "DEL 0", adds each event with "ADD", and reads the schedule back to compare it.
 * Static helpers choose limits per model string and judge firmware age from the first
 * "major.minor" in the version text.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using Comet3.Properties;

namespace Comet3.RetrieveData.Profiles {
    /// <summary>
    /// Settings profile for the E-SEQ-FRM / E-FRM DC event schedule. The schedule is
    /// carried in the settings dictionary as an event count plus one line per event.
    /// </summary>
    public class ESeqFrmScheduleSettingsProfile : ISettingsProfile {
        /// <summary>
        /// Holds the number of events; the events themselves sit under EventKey(1) to
        /// EventKey(count).
        /// </summary>
        public const string EventCountKey = "EventCount";
        /// <summary>
        /// Put in front of every command sent, including the count query, the per-event reads, "DEL
        /// 0" and "ADD".
        /// </summary>
        private const string Esc = "\x1B";
        /// <summary>
        /// Index 99 asks for the event count; ReadCountAsync expects exactly the two tokens "RSCH
        /// n" back.
        /// </summary>
        public const string CountCommand = "RSCH 99";

        /// <summary>
        /// One-based key; for example 3 gives "Event.3". Invariant culture keeps the digits the
        /// same on every locale.
        /// </summary>
        public static string EventKey(int oneBasedIndex) {
            return "Event." + oneBasedIndex.ToString(CultureInfo.InvariantCulture);
        }

        public int MaxEvents { get; }
        public bool BlankAllowed { get; }
        public string ModelName { get; }

        /// <summary>
        /// MaxEvents limits both Validate and the count accepted from the instrument; BlankAllowed
        /// decides whether blank events pass Validate.
        /// </summary>
        public ESeqFrmScheduleSettingsProfile(string modelName, int maxEvents, bool blankAllowed) {
            this.ModelName = modelName;
            this.MaxEvents = maxEvents;
            this.BlankAllowed = blankAllowed;
        }

        /// <summary>
        /// Case-insensitive substring match that accepts both the space and the hyphen spelling of
        /// the DC model.
        /// </summary>
        public static bool IsScheduleModel(string model) {
            string upper = model.ToUpperInvariant();
            return upper.Contains("E-SEQ-FRM") || upper.Contains("E-FRM DC") || upper.Contains("E-FRM-DC");
        }

        /// <summary>
        /// The DC model is checked first and gets 2 events with no blanks. Every other string,
        /// including one that IsScheduleModel rejects, gets 16 events with blanks allowed.
        /// </summary>
        public static ESeqFrmScheduleSettingsProfile ForModel(string model) {
            string upper = model.ToUpperInvariant();
            if (upper.Contains("E-FRM DC") || upper.Contains("E-FRM-DC")) {
                return new ESeqFrmScheduleSettingsProfile(model, 2, false);
            }
            return new ESeqFrmScheduleSettingsProfile(model, 16, true);
        }

        /// <summary>
        /// The schedule syntax needs firmware 1.2 or later. The E-FRM DC, and firmware
        /// whose version cannot be read, are never reported as too old.
        /// </summary>
        public static bool IsFirmwareTooOld(string model, string firmware) {
            // The DC model, a blank version and a version with no "digits.digits" in it all count
            // as not too old.
            string upper = model.ToUpperInvariant();
            if (upper.Contains("E-FRM DC") || upper.Contains("E-FRM-DC")) {
                return false;
            }
            if (string.IsNullOrWhiteSpace(firmware)) {
                return false;
            }
            // Takes the first digit group, dot and digit group anywhere in the text. For example
            // "v1.10 build 3" gives major 1 and minor 10.
            Match match = Regex.Match(firmware, @"(\d+)\.(\d+)");
            if (!match.Success) {
                return false;
            }
            // A digit run too long for int fails TryParse, so the firmware is then reported as not
            // too old.
            if (!int.TryParse(match.Groups[1].Value, NumberStyles.None, CultureInfo.InvariantCulture, out int major) ||
                !int.TryParse(match.Groups[2].Value, NumberStyles.None, CultureInfo.InvariantCulture, out int minor)) {
                return false;
            }
            // For example 0.9 and 1.1 are too old, while 1.2 and 2.0 are not; minor 10 compares as
            // the number ten, not as ".1".
            return major < 1 || (major == 1 && minor < 2);
        }

        /// <summary>
        /// Wording of the schedule firmware warning.
        /// </summary>
        public static string FirmwareTooOldMessage(string model, string firmware) {
            // Shows "?" when the firmware text is null or blank, as it is when ReadCountAsync gets
            // a bare "?" reply.
            return string.Format(Resources.Schedule_FirmwareTooOld, model, string.IsNullOrWhiteSpace(firmware) ? "?" : firmware);
        }

        /// <summary>
        /// Any failure while reading propagates as an exception, so no partial dictionary is
        /// returned.
        /// </summary>
        public async Task<Dictionary<string, string>> GetSettingsAsync(Func<string, Task<string>> executeCommand) {
            return ToDictionary(await ReadScheduleAsync(executeCommand));
        }

        /// <summary>
        /// Flattens a schedule into the dictionary form used by backups and the database:
        /// an event count plus one line per event.
        /// </summary>
        public static Dictionary<string, string> ToDictionary(IReadOnlyList<ESeqFrmScheduleEvent> events) {
            // The count entry is always written, so an empty schedule becomes the single entry
            // EventCount = "0".
            Dictionary<string, string> settings = new Dictionary<string, string>() {
                [EventCountKey] = events.Count.ToString(CultureInfo.InvariantCulture),
            };
            for (int i = 0; i < events.Count; i++) {
                // FromDictionary reads these lines back with ESeqFrmScheduleEvent.TryParse.
                settings[EventKey(i + 1)] = events[i].ToUsbLine();
            }
            return settings;
        }

        /// <summary>
        /// Rebuilds a schedule from the dictionary form; throws a readable message if the
        /// dictionary is not a schedule.
        /// </summary>
        public static List<ESeqFrmScheduleEvent> FromDictionary(Dictionary<string, string> settings) {
            List<ESeqFrmScheduleEvent> events = new List<ESeqFrmScheduleEvent>();
            // NumberStyles.None rejects signs, spaces and separators, so "-1" or " 3" makes the
            // dictionary invalid. Keys beyond the count are ignored.
            if (!settings.TryGetValue(EventCountKey, out string? countText) ||
                !int.TryParse(countText, NumberStyles.None, CultureInfo.InvariantCulture, out int count)) {
                throw new ArgumentException("The schedule dictionary has no valid EventCount.");
            }
            // A count of 0 gives an empty list; any gap or unparsable line between 1 and count
            // throws.
            for (int i = 1; i <= count; i++) {
                if (!settings.TryGetValue(EventKey(i), out string? line) ||
                    !ESeqFrmScheduleEvent.TryParse(line, out ESeqFrmScheduleEvent? evt) || evt == null) {
                    throw new ArgumentException($"Schedule event {i} is missing or malformed.");
                }
                events.Add(evt);
            }
            return events;
        }

        /// <summary>
        /// A null reply throws "no reply", and a bare "?" throws the firmware message. Otherwise
        /// the reply must be "RSCH n" with n no larger than MaxEvents. For example "RSCH 3" returns
        /// 3 on a 16-event model, but the same reply from the 2-event DC model throws an
        /// unexpected-reply error.
        /// </summary>
        private async Task<int> ReadCountAsync(Func<string, Task<string>> executeCommand) {
            string reply = await executeCommand(Esc + CountCommand);
            if (reply == null) {
                throw new InvalidOperationException(string.Format(Resources.Schedule_NoReply, ModelName));
            }
            if (reply.Trim() == "?") {
                // The instrument knows nothing of the schedule syntax: old firmware.
                throw new InvalidOperationException(FirmwareTooOldMessage(ModelName, null));
            }
            string[] tokens = reply.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (tokens.Length == 2 && tokens[0].Equals("RSCH", StringComparison.OrdinalIgnoreCase)
                && int.TryParse(tokens[1], NumberStyles.None, CultureInfo.InvariantCulture, out int count) && count <= MaxEvents) {
                return count;
            }
            throw new InvalidOperationException(string.Format(Resources.Schedule_UnexpectedReply, CountCommand, reply));
        }

        /// <summary>
        /// Reads the count first, then queries events 1..count one at a time. Each raw reply is
        /// handed to ESeqFrmScheduleEvent.TryParse.
        /// </summary>
        private async Task<List<ESeqFrmScheduleEvent>> ReadScheduleAsync(Func<string, Task<string>> executeCommand) {
            int count = await ReadCountAsync(executeCommand);
            List<ESeqFrmScheduleEvent> events = new List<ESeqFrmScheduleEvent>(count);
            for (int i = 1; i <= count; i++) {
                string command = "RSCH " + i.ToString(CultureInfo.InvariantCulture);
                string reply = await executeCommand(Esc + command);
                if (reply == null) {
                    throw new InvalidOperationException(string.Format(Resources.Schedule_NoReply, ModelName));
                }
                if (!ESeqFrmScheduleEvent.TryParse(reply, out ESeqFrmScheduleEvent? evt) || evt == null) {
                    throw new InvalidOperationException(string.Format(Resources.Schedule_UnexpectedReply, command, reply));
                }
                events.Add(evt);
            }
            return events;
        }

        /// <summary>
        /// Parsing and validation come before any command is sent, so a bad dictionary or schedule
        /// throws without changing the instrument.
        /// </summary>
        public async Task<bool> SetSettingsAsync(Dictionary<string, string> settings, Func<string, Task<string>> executeCommand) {
            List<ESeqFrmScheduleEvent> wanted = FromDictionary(settings);
            Validate(wanted);

            // Clears only when events exist. The "DEL 0" reply is not inspected; a second count
            // read must show 0, or the leftover count is reported.
            if (await ReadCountAsync(executeCommand) > 0) {
                await executeCommand(Esc + "DEL 0");
                int leftover = await ReadCountAsync(executeCommand);
                if (leftover != 0) {
                    throw new InvalidOperationException(string.Format(Resources.Schedule_UnexpectedReply, "DEL 0", "RSCH " + leftover.ToString(CultureInfo.InvariantCulture)));
                }
            }

            // Events are added in dictionary order, and the first rejected ADD throws and stops
            // the loop.
            for (int i = 0; i < wanted.Count; i++) {
                string args = wanted[i].ToAddArguments();
                string reply = await executeCommand(Esc + "ADD " + args);
                InterpretAddReply(reply, i + 1, wanted[i]);
            }

            // Both sides are sorted the same way before pairing. The method either returns true or
            // throws; it never returns false.
            List<ESeqFrmScheduleEvent> written = InstrumentOrder(await ReadScheduleAsync(executeCommand));
            List<ESeqFrmScheduleEvent> intended = InstrumentOrder(wanted);
            bool matches = written.Count == intended.Count && written.Zip(intended, SameEvent).All(same => same);
            if (!matches) {
                throw new InvalidOperationException(string.Format(Resources.Schedule_VerifyMismatch, written.Count, wanted.Count));
            }
            return true;
        }

        /// <summary>
        /// Puts a schedule into a fixed order so that written and intended schedules can be
        /// compared regardless of the order the user entered the events in: start time
        /// first, then filter ID.
        /// </summary>
        public static List<ESeqFrmScheduleEvent> InstrumentOrder(IEnumerable<ESeqFrmScheduleEvent> events) {
            // Ties on start time are broken by ordinal filter ID. Because Validate rejects
            // duplicate IDs, a validated schedule has exactly one order.
            return events.OrderBy(e => e.Start).ThenBy(e => e.FilterId, StringComparer.Ordinal).ToList();
        }

        /// <summary>
        /// Start times are compared down to the minute, so seconds are ignored. Duration is
        /// compared in whole minutes and only when the first event is not blank; for example 90.5
        /// and 90 minutes count as equal.
        /// </summary>
        private static bool SameEvent(ESeqFrmScheduleEvent a, ESeqFrmScheduleEvent b) {
            return a.FilterId.Equals(b.FilterId, StringComparison.Ordinal)
                && a.Blank == b.Blank
                && a.Start.Year == b.Start.Year && a.Start.Month == b.Start.Month && a.Start.Day == b.Start.Day
                && a.Start.Hour == b.Start.Hour && a.Start.Minute == b.Start.Minute
                && (a.Blank || (int)a.Duration.TotalMinutes == (int)b.Duration.TotalMinutes)
                && a.PmType == b.PmType && a.StdTemp == b.StdTemp;
        }

        /// <summary>
        /// Throws on the first failing check, with a prefix naming the event's one-based position
        /// and filter ID.
        /// </summary>
        public void Validate(IReadOnlyList<ESeqFrmScheduleEvent> events) {
            if (events.Count > MaxEvents) {
                throw new InvalidOperationException(string.Format(Resources.Scheduler_ScheduleFull, ModelName, MaxEvents));
            }
            // Ordinal and therefore case-sensitive: "A1" and "a1" are different IDs here.
            HashSet<string> seen = new HashSet<string>(StringComparer.Ordinal);
            for (int i = 0; i < events.Count; i++) {
                ESeqFrmScheduleEvent evt = events[i];
                string reference = string.Format(Resources.Schedule_EventRef, i + 1, evt.FilterId);
                if (evt.FilterId.Length > ESeqFrmScheduleEvent.MaxFilterIdLength) {
                    throw new InvalidOperationException(reference + " " + Resources.Scheduler_FilterIdTooLong);
                }
                if (!ESeqFrmScheduleEvent.IsValidFilterId(evt.FilterId)) {
                    throw new InvalidOperationException(reference + " " + Resources.Scheduler_InvalidFilterId);
                }
                // Index 0 of PmTypeNames is excluded, so PM types run from 1 to Length-1; StdTemp
                // runs from 0 to Length-1.
                if (evt.PmType < 1 || evt.PmType >= ESeqFrmScheduleEvent.PmTypeNames.Length) {
                    throw new InvalidOperationException(reference + " " + Resources.Schedule_AddReason_PmType);
                }
                if (evt.StdTemp < 0 || evt.StdTemp >= ESeqFrmScheduleEvent.StdTempNames.Length) {
                    throw new InvalidOperationException(reference + " " + Resources.Schedule_AddReason_StdTemp);
                }
                if (!seen.Add(evt.FilterId)) {
                    throw new InvalidOperationException(reference + " " + Resources.Scheduler_FilterIdInUse);
                }
                if (evt.Blank && !BlankAllowed) {
                    throw new InvalidOperationException(reference + " " + string.Format(Resources.Scheduler_BlankNotSupported, ModelName));
                }
                // Duration is checked only for non-blank events, against inclusive bounds.
                if (!evt.Blank && (evt.Duration < ESeqFrmScheduleEvent.MinDuration || evt.Duration > ESeqFrmScheduleEvent.MaxDuration)) {
                    throw new InvalidOperationException(reference + " " + Resources.Scheduler_DurationOutOfRange);
                }
            }
        }

        /// <summary>
        /// A null reply throws, "ADD FULL" throws with the model limit, and "ADD ERROR n" throws
        /// with the mapped reason. Any other reply must start with "ADD " and parse as an event.
        /// </summary>
        private void InterpretAddReply(string? reply, int index, ESeqFrmScheduleEvent evt) {
            string reference = string.Format(Resources.Schedule_EventRef, index, evt.FilterId);
            if (reply == null) {
                throw new InvalidOperationException(reference + " " + Resources.Schedule_AddNoReply);
            }
            string text = reply.Trim();
            if (text.StartsWith("ADD FULL", StringComparison.OrdinalIgnoreCase)) {
                throw new InvalidOperationException(reference + " " + string.Format(Resources.Schedule_AddFull, ModelName, MaxEvents));
            }
            if (text.StartsWith("ADD ERROR", StringComparison.OrdinalIgnoreCase)) {
                // If the code is missing or not digits, TryParse leaves it at 0, which falls to
                // the unknown-reason message.
                int.TryParse(text.Substring("ADD ERROR".Length).Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out int code);
                throw new InvalidOperationException(reference + " " + string.Format(Resources.Schedule_AddRejected, AddErrorReason(code)));
            }
            if (!text.StartsWith("ADD ", StringComparison.OrdinalIgnoreCase) || !ESeqFrmScheduleEvent.TryParse(text, out ESeqFrmScheduleEvent? echoed)) {
                throw new InvalidOperationException(reference + " " + string.Format(Resources.Schedule_UnexpectedReply, "ADD", reply));
            }
        }

        /// <summary>
        /// Maps instrument ADD error codes 1 to 7 to messages; any other code, including 0, gives
        /// the unknown-reason text with the number filled in.
        /// </summary>
        public static string AddErrorReason(int code) {
            switch (code) {
                case 1: return Resources.Scheduler_FilterIdTooLong;
                case 2: return Resources.Scheduler_FilterIdInUse;
                case 3: return Resources.Schedule_AddReason_Blank;
                case 4: return Resources.Schedule_AddReason_StartTime;
                case 5: return Resources.Scheduler_DurationOutOfRange;
                case 6: return Resources.Schedule_AddReason_PmType;
                case 7: return Resources.Schedule_AddReason_StdTemp;
                default: return string.Format(Resources.Schedule_AddReason_Unknown, code);
            }
        }
    }
}
