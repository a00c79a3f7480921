/*
 * Gathers a sampler event's results into typed row lists and renders them as a plain-text report
 * of titled sections with aligned columns. Callers fill the public lists, often using the static
 * helpers that format epoch stamps, durations, fixed-decimal numbers and warning rows, then call
 * Render with a title. Render turns each list into string arrays and passes them to Section.
 * Section measures column widths and uses Line to pad every row, so numeric values line up on the
 * right with each other.
 */
using System.Globalization;
using System.Text;

namespace Comet3.RetrieveData
{
    internal sealed class SamplerEventSummary
    {
        public const string EventTitle = "Event";
        public const string FlowTitle = "Flow Statistics";
        public const string FilterTitle = "Min/Max Filter Temperature";
        public const string AmbientTitle = "Ambient Temperature and Pressure";
        public const string FlowWarningTitle = "Flow Warnings";
        public const string WarningTitle = "Warnings";
        public const string PowerFailureTitle = "Power Failures";

        public const string Yes = "Yes";
        public const string No = "No";
        public const string CutOff = "CutOff";

        public List<(string Name, string Description)> Event { get; } = [];
        public List<FlowRow> Flows { get; } = [];
        public List<StatRow> FilterTemperatures { get; } = [];
        public List<StatRow> Ambient { get; } = [];
        public List<FlowWarningRow> FlowWarnings { get; } = [];
        public List<WarningRow> Warnings { get; } = [];
        public List<string> PowerFailures { get; } = [];

        /// <summary>
        /// A null optional field marks the column as absent for this row; Render shows the column
        /// only if at least one row supplies it.
        /// </summary>
        public sealed record FlowRow(
            string Canister,
            string VolAct,
            string Cv,
            string Flow,
            string StdDev,
            string? VolStd = null,
            string? FilterT = null,
            string? Initial = null,
            string? Final = null);

        public sealed record StatRow(
            string Name,
            string Value,
            string DateTime = "");

        public sealed record FlowWarningRow(
            string Canister,
            string Warning,
            string Flow = "",
            string DateTime = "");

        public sealed record WarningRow(
            string Name,
            string Warning,
            string ElapsedTime = "",
            string MaxDt = "",
            string EventTime = "");

        public string Render(string title)
        {
            var sb = new StringBuilder();
            sb.AppendLine(title);
            // The underline is never shorter than 40 characters, so a title such as "Run 5" gets
            // 40 '=' signs.
            sb.AppendLine(new string('=', Math.Max(title.Length, 40)));
            sb.AppendLine();

            Section(sb, EventTitle,
                ["Name", "Description"],
                [false, false],
                Event.Select(e => new[] { e.Name, e.Description }));

            // Each optional column is added to the headers, the numeric flags and every row in the
            // same position, so these three lists must stay in step; rows lacking the value get an
            // empty cell.
            var volStd = Flows.Any(f => f.VolStd is not null);
            var filterT = Flows.Any(f => f.FilterT is not null);
            var initialFinal = Flows.Any(f => f.Initial is not null || f.Final is not null);
            var columns = new List<string> { "Canister/Filter", "Vol-Act (m3)" };
            var numerics = new List<bool> { false, true };
            if (volStd) { columns.Add("Vol-Std (m3)"); numerics.Add(true); }
            columns.AddRange(["CV (%)", "Flow (L/min)", "Std Dev (L/min)"]);
            numerics.AddRange([true, true, true]);
            if (filterT) { columns.Add("Filter T (C)"); numerics.Add(true); }
            // Initial and Final appear as a pair when either is present in any row.
            if (initialFinal) { columns.Add("Initial (L/min)"); columns.Add("Final (L/min)"); numerics.Add(true); numerics.Add(true); }

            Section(sb, FlowTitle, [.. columns], [.. numerics],
                Flows.Select(f =>
                {
                    var row = new List<string> { f.Canister, f.VolAct };
                    if (volStd) row.Add(f.VolStd ?? "");
                    row.AddRange([f.Cv, f.Flow, f.StdDev]);
                    if (filterT) row.Add(f.FilterT ?? "");
                    if (initialFinal) { row.Add(f.Initial ?? ""); row.Add(f.Final ?? ""); }
                    return row.ToArray();
                }));

            Section(sb, FilterTitle,
                ["Temp", "Value", "Date/Time"],
                [false, true, false],
                FilterTemperatures.Select(r => new[] { r.Name, r.Value, r.DateTime }));

            Section(sb, AmbientTitle,
                ["Name", "Value", "Date/Time"],
                [false, true, false],
                Ambient.Select(r => new[] { r.Name, r.Value, r.DateTime }));

            Section(sb, FlowWarningTitle,
                ["Canister", "Warning", "Flow (L/min)", "Date/Time"],
                [false, false, true, false],
                FlowWarnings.Select(r => new[] { r.Canister, r.Warning, r.Flow, r.DateTime }));

            Section(sb, WarningTitle,
                ["Name", "Warning", "Elapsed Time", "Max.dT(C) / Stat", "Warning"],
                [false, false, false, true, false],
                Warnings.Select(r => new[] { r.Name, r.Warning, r.ElapsedTime, r.MaxDt, r.EventTime }));

            // Failures are numbered from 1 with invariant digits; with no entries the headers are
            // followed by "None".
            Section(sb, PowerFailureTitle,
                [EventTitle, "Date/Time"],
                [true, false],
                PowerFailures.Select((d, i) => new[] { (i + 1).ToString(CultureInfo.InvariantCulture), d }),
                emptyText: "None");

            return sb.ToString();
        }

        /// <summary>
        /// The rows are enumerated once into a list, so the width pass and the printing pass see
        /// the same data.
        /// </summary>
        private static void Section(
            StringBuilder sb,
            string title,
            string[] headers,
            bool[] numeric,
            IEnumerable<string[]> rows,
            string? emptyText = null)
        {
            var rowList = rows.ToList();
            sb.AppendLine(title);
            sb.AppendLine(new string('-', title.Length));

            var columns = headers.Length;
            // An empty section prints the headers joined by two spaces and then emptyText, or a
            // blank line when it is null.
            if (rowList.Count == 0)
            {
                sb.AppendLine(string.Join("  ", headers));
                sb.AppendLine(emptyText ?? "");
                sb.AppendLine();
                return;
            }

            var widths = new int[columns];
            var valueWidths = new int[columns];
            // Column width is the longer of the header and the longest cell: header "Value" (5)
            // with cells "12.5" and "3.25" gives valueWidth 4 and width 5.
            for (var c = 0; c < columns; c++)
            {
                foreach (var row in rowList)
                    valueWidths[c] = Math.Max(valueWidths[c], Cell(row, c).Length);
                widths[c] = Math.Max(headers[c].Length, valueWidths[c]);
            }

            sb.AppendLine(Line(headers, widths, valueWidths, numeric, columns, header: true));
            foreach (var row in rowList)
                sb.AppendLine(Line(row, widths, valueWidths, numeric, columns, header: false));
            sb.AppendLine();
        }

        /// <summary>
        /// Indexes past the end and null cells both read as empty, so short rows do not throw.
        /// </summary>
        private static string Cell(string[] row, int c) => c < row.Length ? row[c] ?? "" : "";

        /// <summary>
        /// Data cells in numeric columns are first right-aligned to the widest value, then padded
        /// to the column width: "3.5" with widths 4 and 5 becomes " 3.5 ". Headers and text cells
        /// are only padded on the right, and TrimEnd drops the trailing padding.
        /// </summary>
        private static string Line(string[] cells, int[] widths, int[] valueWidths, bool[] numeric, int columns, bool header)
        {
            var sb = new StringBuilder();
            for (var c = 0; c < columns; c++)
            {
                if (c > 0) sb.Append("  ");
                var cell = Cell(cells, c);
                if (!header && numeric[c])
                    cell = cell.PadLeft(valueWidths[c]);
                sb.Append(cell.PadRight(widths[c]));
            }
            return sb.ToString().TrimEnd();
        }

        private static readonly DateTime Epoch = new(1970, 1, 1, 0, 0, 0, DateTimeKind.Unspecified);

        /// <summary>
        /// Zero, negative values and values from int.MaxValue upward are all treated as "no
        /// timestamp".
        /// </summary>
        public static bool IsValidTime(long epochSeconds) => epochSeconds > 0 && epochSeconds < int.MaxValue;

        /// <summary>
        /// The epoch has no time-zone kind and no conversion is applied; 86400 gives "1970-01-02
        /// 00:00:00", and an invalid stamp gives an empty string.
        /// </summary>
        public static string Date(long epochSeconds) =>
            IsValidTime(epochSeconds) ? Epoch.AddSeconds(epochSeconds).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : string.Empty;

        /// <summary>
        /// From 24 hours on, whole days are prefixed: 90000 seconds gives "1 d 01:00:00", while
        /// 3661 seconds gives "01:01:01".
        /// </summary>
        public static string TimeSpanString(TimeSpan ts) =>
            ts.TotalHours >= 24
                ? ts.ToString(@"d\ \d\ hh\:mm\:ss", CultureInfo.InvariantCulture)
                : ts.ToString(@"hh\:mm\:ss", CultureInfo.InvariantCulture);

        /// <summary>
        /// Negative counts are clamped to zero and render as "00:00:00".
        /// </summary>
        public static string TimeSpanString(long seconds) => TimeSpanString(TimeSpan.FromSeconds(Math.Max(0, seconds)));

        /// <summary>
        /// Fixed-point formats with the invariant culture always use a dot separator; N1(3.14159)
        /// gives "3.1".
        /// </summary>
        public static string N0(double v) => v.ToString("F0", CultureInfo.InvariantCulture);
        public static string N1(double v) => v.ToString("F1", CultureInfo.InvariantCulture);
        public static string N2(double v) => v.ToString("F2", CultureInfo.InvariantCulture);
        public static string N3(double v) => v.ToString("F3", CultureInfo.InvariantCulture);

        /// <summary>
        /// "No" is reported only when the value is exactly zero and the stamp is invalid. Otherwise
        /// the row is "Yes" with a two-decimal flow and the date, which is empty if the stamp is
        /// invalid.
        /// </summary>
        public static FlowWarningRow FlowWarning(string canister, double value, long warningStamp) =>
            (value == 0) && !IsValidTime(warningStamp)
                ? new FlowWarningRow(canister, No, "", "")
                : new FlowWarningRow(canister, Yes, N2(value), Date(warningStamp));

        /// <summary>
        /// A zero goal or an elapsed time equal to the goal gives "No". Otherwise "&gt;" or "&lt;"
        /// goes into the MaxDt column between the two durations; elapsed 90000 and goal 86400 give
        /// "1 d 01:00:00", "&gt;", "1 d 00:00:00".
        /// </summary>
        public static WarningRow ElapseWarning(long elapsedSeconds, long goalSeconds)
        {
            if (goalSeconds == 0 || elapsedSeconds == goalSeconds)
                return new WarningRow("Elapse Warning", No, "", "", "");

            var exceeded = elapsedSeconds > goalSeconds;
            return new WarningRow("Elapse Warning", Yes, TimeSpanString(elapsedSeconds), exceeded ? ">" : "<", TimeSpanString(goalSeconds));
        }
    }
}
