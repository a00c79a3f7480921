// Part of the stand-in instrument (see Program.cs), which plays an instrument for the program's
// own code on 127.0.0.1. Here: what the instrument holds: settings, clock, logs made from the clock, reports.
using System.Globalization;
using System.Text;

namespace Instrument
{
    /// <summary>The logs an instrument keeps, read by menu keys and PR commands.</summary>
    public enum Log { Data, Diagnostic, FlowStats, FiveMinute, Alarms }

    /// <summary>How much of a log a retrieve asks for.</summary>
    public enum Range { All, New, From, Last }

    /// <summary>
    /// What one instrument holds, shared by all its connections: settings, its clock, the logs made
    /// from that clock, the change log and the sampler schedule.
    /// </summary>
    public sealed class InstrumentState
    {
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        public readonly Family Family;
        public readonly string Serial;
        public readonly object Sync = new object();
        public readonly Dictionary<string, string> Settings;
        public readonly List<string> Changes = new List<string>();
        public readonly List<ScheduleEvent> Schedule = new List<ScheduleEvent>();
        private readonly Dictionary<Log, DateTime> _lastSent = new Dictionary<Log, DateTime>();
        private TimeSpan _clockOffset;
        private DateTime _dataClearedAt = DateTime.MinValue, _alarmsClearedAt = DateTime.MinValue;

        public InstrumentState(Family family)
        {
            Family = family;
            Serial = "X" + (10000 + family.Name.Aggregate(7, (h, c) => (h * 31 + c) % 90000)).ToString(Inv);
            Settings = family.Seed.ToDictionary(p => p.Key, p => p.Value.Replace("#", Serial));
            if (family.Layout == Layout.Eseq)
            {
                // Three finished daily samples and one to come (the DC holds two events, no blanks).
                DateTime today = Now.Date;
                int finished = family.Model.Contains("DC") ? 1 : 3;
                for (int i = finished; i >= 1; i--)
                    Schedule.Add(new ScheduleEvent("F" + (1000 + i).ToString(Inv), false, today.AddDays(-i), TimeSpan.FromDays(1), 1, 2));
                Schedule.Add(new ScheduleEvent("F2000", false, today.AddDays(1), TimeSpan.FromDays(1), 1, 2));
            }
        }

        /// <summary>The instrument's clock, to the second; DT and the clock commands move it.</summary>
        public DateTime Now
        {
            get
            {
                DateTime now = DateTime.Now + _clockOffset;
                return new DateTime(now.Ticks - now.Ticks % TimeSpan.TicksPerSecond);
            }
        }

        public void SetClock(DateTime value) => _clockOffset = value - DateTime.Now;

        /// <summary>True when the protocol setting (PT n-x) is 1: Gen 2 commands only.</summary>
        public bool InGen2Protocol => Family.Gen2 || (Family.HasProtocol && Settings.TryGetValue("PT", out string pt) && !pt.StartsWith("0"));

        public void Change(string key, string value)
        {
            Settings.TryGetValue(key, out string old);
            Settings[key] = value;
            Changes.Add($"{Now:yyyy-MM-dd HH:mm:ss},{key},{old},{value}");
        }

        public void ClearData() => _dataClearedAt = Now;
        public void ClearAlarms() => _alarmsClearedAt = Now;

        public string[] Headers(Log log) => Columns(log).Split(',');

        private string Columns(Log log) => log switch
        {
            Log.Diagnostic => "Flow(lpm),FT(C),BP(mmHg),Vac(inHg)",
            Log.FlowStats => "Flow(lpm),FlowCV(%),AT(C),BP(mmHg)",
            Log.FiveMinute => "Flow(lpm),AT(C),BP(mmHg)",
            _ => Family.Channels,
        };

        private int Period(Log log) => log switch
        {
            Log.Data or Log.Alarms => Family.Period,
            Log.FiveMinute => 300,
            _ => 3600,
        };

        private int Length(Log log) => log switch
        {
            Log.Data or Log.Alarms => Family.LogLength,
            Log.FiveMinute => 288,
            _ => 168,
        };

        /// <summary>
        /// The record times a retrieve gets, oldest first: the log runs back from the last whole
        /// period of the clock, no further than its length or its last clear; New is what came
        /// after the last record sent from this log, From what is at or after a date, Last the
        /// last n. A retrieve remembers the last record sent; the screen's look does not.
        /// </summary>
        public List<DateTime> Select(Log log, Range range, DateTime from = default, int count = 0, bool retrieve = true)
        {
            int period = Period(log);
            DateTime now = Now;
            DateTime last = now.AddTicks(-(now.Ticks % (period * TimeSpan.TicksPerSecond)));
            DateTime cleared = log == Log.Alarms ? _alarmsClearedAt : _dataClearedAt;
            var times = new List<DateTime>();
            for (int i = Length(log) - 1; i >= 0; i--)
            {
                DateTime t = last.AddSeconds(-(double)i * period);
                if (t > cleared && (log != Log.Alarms || Noise(t, 99) > 0.85)) times.Add(t);
            }
            if (range == Range.New && _lastSent.TryGetValue(log, out DateTime sent)) times = times.Where(t => t > sent).ToList();
            if (range == Range.From) times = times.Where(t => t >= from).ToList();
            if (range == Range.Last) times = times.Skip(Math.Max(0, times.Count - count)).ToList();
            if (retrieve && times.Count > 0) _lastSent[log] = times[times.Count - 1];
            return times;
        }

        /// <summary>"Time,..." and one line per record; the instrument's words when there is none.</summary>
        public string Csv(Log log, List<DateTime> times, Range range)
        {
            if (times.Count == 0)
                return (log == Log.Alarms ? _alarmsClearedAt : _dataClearedAt) > DateTime.MinValue && range == Range.All ? "Logger Empty"
                    : range == Range.New ? "No New Records Available" : "No Data Records Available";
            var text = new StringBuilder();
            if (log == Log.Alarms)
            {
                string[] alarms = { "Flow Failure", "Power Failure", "Tape Break", "Maintenance", "Nozzle Up" };
                text.Append("Time,Code,Alarm\r\n");
                foreach (DateTime t in times)
                {
                    int code = (int)(Noise(t, 98) * 5);
                    text.Append($"{t:yyyy-MM-dd HH:mm:ss},{code + 1},{alarms[code]}\r\n");
                }
                return text.ToString();
            }
            string[] headers = Headers(log);
            text.Append("Time,").Append(string.Join(",", headers)).Append("\r\n");
            foreach (DateTime t in times)
                text.Append(t.ToString("yyyy-MM-dd HH:mm:ss", Inv)).Append(',').Append(Values(headers, t)).Append("\r\n");
            return text.ToString();
        }

        /// <summary>The channel values at a time, comma-separated.</summary>
        public string Values(string[] headers, DateTime t)
            => string.Join(",", headers.Select((h, i) => Value(h, i, t).ToString("F" + Decimals(h), Inv)));

        /// <summary>
        /// A channel's value: a daily swing plus a noise that depends only on the time, so a record
        /// reads the same each time it is sent and real-time values move every second.
        /// </summary>
        public static double Value(string header, int index, DateTime t)
        {
            double day = Math.Sin(2 * Math.PI * (t.TimeOfDay.TotalSeconds / 86400 - 0.3));
            double n = Noise(t, index) * 2 - 1;
            string code = header.Split('(')[0].ToUpperInvariant();
            string unit = header.Contains("(") ? header.Split('(')[1].TrimEnd(')') : "";
            if (code == "WS") return Math.Max(0, 3.5 + 2.5 * day + 1.2 * n);
            if (code == "WD") return (200 + 120 * Math.Sin(2 * Math.PI * t.TimeOfDay.TotalSeconds / 10800) + 30 * n + 360) % 360;
            if (code == "AT" || code == "FT") return 18 + 6 * day + 0.3 * n + (code == "FT" ? 1.5 : 0);
            if (code == "RH") return 55 - 15 * day + 2 * n;
            if (code == "BP") return unit == "mbar" ? 1003 + 5 * day + 0.5 * n : 752 + 4 * day + 0.4 * n;
            if (code.StartsWith("FLOW")) return code == "FLOWCV" ? 0.4 + 0.1 * n : 16.7 + 0.05 * n;
            double scale = unit.StartsWith("mg") ? 0.02 : unit.StartsWith("ug") ? 20 : unit.StartsWith("ng") ? 800 : unit.StartsWith("cnt") ? 4000.0 / ((index + 1) * (index + 1)) : 10;
            return Math.Max(0, scale * (1 + 0.5 * day + 0.25 * n));
        }

        private static int Decimals(string header)
        {
            string code = header.Split('(')[0].ToUpperInvariant();
            if (code == "WD" || header.Contains("cnt") || header.Contains("ng/")) return 0;
            return header.Contains("mg/") ? 3 : code == "FLOW" ? 2 : 1;
        }

        /// <summary>A number in [0, 1) fixed by the time and a channel.</summary>
        public static double Noise(DateTime t, int channel)
        {
            double x = Math.Sin((t.Ticks / TimeSpan.TicksPerSecond % 1000003) * 12.9898 + channel * 78.233) * 43758.5453;
            return x - Math.Floor(x);
        }

        /// <summary>The settings report: what the instrument holds, then its factory block in Base64.</summary>
        public string SettingsReport()
        {
            var text = new StringBuilder();
            text.Append($"{Family.Model} Settings Report\r\n");
            text.Append($"Date/Time {Now:yyyy-MM-dd HH:mm:ss}\r\nSerial Number {Serial}\r\nPart Number {Family.Part}\r\nFirmware {Family.Firmware}\r\n");
            foreach (var setting in Settings) text.Append($"{setting.Key} {setting.Value}\r\n");
            string factory = $"MODEL={Family.Model}\r\nSERIAL={Serial}\r\nFLOW CAL=16.70\r\nTEMP OFFSET=0.0\r\nPRESSURE OFFSET=0.0\r\nSPAN={1.0 + Noise(DateTime.MinValue, 7) / 10:F3}";
            string base64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(factory));
            text.Append("\r\nFactory Settings\r\n");
            for (int i = 0; i < base64.Length; i += 64) text.Append(base64.Substring(i, Math.Min(64, base64.Length - i))).Append("\r\n");
            text.Append("\r\nEnd of Report\r\n");
            return text.ToString();
        }
    }
}
