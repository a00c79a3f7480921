using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Comet3.RetrieveData.Profiles;

/// <summary>
/// One schedule row: the six fields of the <c>RSCH</c> record / ADD event on
/// the ESeqFrm USB command protocol.
/// Start/Duration hold the wire precision: whole minutes, seconds zeroed.
/// </summary>
/// <param name="FilterId">Filter serial, up to 8 letters/digits (A-Z, a-z, 0-9).</param>
/// <param name="Blank">True for blank (powered-on non-sampling) filters.</param>
/// <param name="Start">Sampling start, minute precision (wire: YYYY-MM-DD HH:mm:00).</param>
/// <param name="Duration">Sampling duration, whole minutes (wire: "00d 01h 00m").</param>
/// <param name="PmType">
/// PM#: 0 CUSTOM, 1 PM2.5 VSCC, 2 PM2.5 SCC, 3 PM2.5 WINS, 4 PM10,
/// 5 PM1 SCC, 6 TSP.
/// </param>
/// <param name="StdTemp">STD TEMP(C): 0 = 0 °C, 1 = 20 °C, 2 = 25 °C.</param>
public sealed record ESeqFrmScheduleEvent(
    string FilterId,
    bool Blank,
    DateTime Start,
    TimeSpan Duration,
    int PmType,
    int StdTemp)
{
    /// <summary>Stop time = <see cref="Start"/> + <see cref="Duration"/>.</summary>
    public DateTime Stop => Start + Duration;

    public const int MaxFilterIdLength = 8;

    /// <summary>
    /// Duration limits: 1 min–31 d.
    /// </summary>
    public static readonly TimeSpan MinDuration = TimeSpan.FromMinutes(1);
    public static readonly TimeSpan MaxDuration = TimeSpan.FromDays(31);

    /// <summary>Longest assembled add-event argument list, per the protocol's "up to 39 characters".</summary>
    public const int MaxAddArgumentLength = 39;

    /// <summary>PM# names, index = wire code.</summary>
    public static readonly string[] PmTypeNames =
    [
        "CUSTOM", "PM2.5 VSCC", "PM2.5 SCC", "PM2.5 WINS", "PM10", "PM1 SCC", "TSP",
    ];

    public static readonly string[] StdTempNames = ["0 C", "20 C", "25 C"];

    /// <summary>
    /// True if <paramref name="id"/> is a valid filter serial number:
    /// uppercase letters, lowercase letters and digits only, at most
    /// <see cref="MaxFilterIdLength"/> characters.
    /// </summary>
    public static bool IsValidFilterId(string id)
    {
        // Null, empty and over-length serials are rejected before the per-character check.
        if (string.IsNullOrEmpty(id) || id.Length > MaxFilterIdLength)
            return false;
        foreach (var c in id)
        {
            // Explicit ASCII ranges keep out letters and digits from other scripts that
            // char.IsLetterOrDigit would allow.
            var ok = (c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z');
            if (!ok)
                return false;
        }
        return true;
    }

    // ── Canonical wire renderings ────────────────────────────────────────

    /// <summary>Canonical schedule-file record line (no scheduler-id prefix): <c>ID,B,DT,00d HHh MMm,PM#,TEMP</c>.</summary>
    public string ToUsbLine() =>
        string.Create(
            CultureInfo.InvariantCulture,
            $"{FilterId},{(Blank ? 1 : 0)},{Start:yyyy-MM-dd HH:mm}:00,{FormatDuration(Duration)},{PmType},{StdTemp}");

    /// <summary>Add-event argument list, no space after commas: <c>ID,B,YYYYMMDDHHmm,HHhMMm,PM#,TEMP</c>.</summary>
    public string ToAddArguments() =>
        string.Create(
            CultureInfo.InvariantCulture,
            $"{FilterId},{(Blank ? 1 : 0)},{Start:yyyyMMddHHmm},{FormatDurationCompact(Duration)},{PmType},{StdTemp}");

    /// <summary>Add-command duration field: minimal day/hour/minute pieces, no space; zero minutes yields "0m".</summary>
    public static string FormatDurationCompact(TimeSpan d)
    {
        var sb = new StringBuilder();
        // TotalDays is truncated, so 1 day 2 hours 30 minutes gives "1d2h30m"; seconds are
        // dropped.
        if ((int)d.TotalDays > 0) sb.Append((int)d.TotalDays).Append('d');
        if (d.Hours > 0) sb.Append(d.Hours).Append('h');
        // The "0m" fallback only applies when no day or hour piece was written; 2 hours gives
        // "2h", not "2h0m".
        if (d.Minutes > 0 || sb.Length == 0) sb.Append(d.Minutes).Append('m');
        return sb.ToString();
    }

    /// <summary>Zero-padded schedule-file duration: <c>00d 01h 00m</c>.</summary>
    public static string FormatDuration(TimeSpan d) =>
        string.Format(
            CultureInfo.InvariantCulture,
            "{0:00}d {1:00}h {2:00}m",
            (int)d.TotalDays,
            d.Hours,
            d.Minutes);

    // ── Parsing ──────────────────────────────────────────────────────────

    /// <summary>
    /// Parses one schedule row in either form — canonical file record
    /// (<c>ID,B,DT,00d 01h 00m,PM#,TEMP</c>, optionally scheduler-id prefixed
    /// <c>RSCH s, ID,B,...</c>) or loose add-event arguments
    /// (<c>ID,B,YYYYMMDDHHmm,1d30m,...</c>, optionally <c>ADD</c>-prefixed).
    /// Whitespace-tolerant; the PM# and TEMP fields are read by their leading
    /// code digits, so entries like "2 PM2.5 SCC" are accepted.
    /// </summary>
    public static bool TryParse(string text, out ESeqFrmScheduleEvent? evt)
    {
        evt = null;
        if (string.IsNullOrWhiteSpace(text))
            return false;

        var line = text.Trim();

        // The scheduler-id prefix runs through its comma, so what remains is exactly the six
        // record fields.
        var prefix = Regex.Match(line, @"^RSCH\s+\d+,", RegexOptions.IgnoreCase);
        if (prefix.Success)
            line = line[prefix.Length..];
        else if (Regex.IsMatch(line, @"^ADD\s", RegexOptions.IgnoreCase))
            line = line[4..].TrimStart();

        var fields = line.Split(',');
        // Any extra comma, for example in a filter id, changes the field count and fails the
        // parse.
        if (fields.Length != 6)
            return false;

        var id = fields[0].Trim();
        // The id is only checked to be non-empty here; IsValidFilterId is not applied.
        if (id.Length == 0)
            return false;

        if (!TryLeadingInt(fields[1], out var blank) || blank is < 0 or > 1)
            return false;

        if (!TryParseStart(fields[2], out var start))
            return false;

        if (!TryParseDuration(fields[3], out var duration))
            return false;

        // Codes are bounded by the name tables, so PM# must be 0–6 and TEMP 0–2.
        if (!TryLeadingInt(fields[4], out var pm) || pm < 0 || pm >= PmTypeNames.Length)
            return false;
        if (!TryLeadingInt(fields[5], out var temp) || temp < 0 || temp >= StdTempNames.Length)
            return false;

        evt = new ESeqFrmScheduleEvent(id, blank == 1, start, duration, pm, temp);
        return true;
    }

    /// <summary>Leading decimal digits of a field: "2 CUSTOM" → 2, "2120" → 2120.</summary>
    private static bool TryLeadingInt(string field, out int value)
    {
        var m = Regex.Match(field.Trim(), @"^\d+");
        value = 0;
        // NumberStyles.None with only digits means this can fail only on overflow, for example
        // digit runs too large for an int.
        return m.Success && int.TryParse(m.Value, NumberStyles.None, CultureInfo.InvariantCulture, out value);
    }

    private static bool TryParseStart(string field, out DateTime start)
    {
        string[] formats =
        [
            "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy/MM/dd HH:mm:ss",
            "yyyy/MM/dd HH:mm", "yyyyMMddHHmmss", "yyyyMMddHHmm",
        ];
        // Seconds are accepted when present and kept in the result; they are not zeroed here.
        return DateTime.TryParseExact(
            field.Trim(), formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out start);
    }

    /// <summary>
    /// Duration with d/h/m units, any separators: "00d 01h", "1d30m",
    /// "2h15m". A field without units is rejected, as is a total above 31 days.
    /// </summary>
    public static bool TryParseDuration(string field, out TimeSpan duration)
    {
        duration = TimeSpan.Zero;
        // Pieces are summed in any order and repeats add up, so "1h1h" is two hours; text between
        // pieces is ignored.
        var matches = Regex.Matches(field.Trim(), @"(\d+)\s*([dhm])", RegexOptions.IgnoreCase);
        if (matches.Count == 0)
            return false;

        // The cap is checked after each piece, so the running total never passes 31 days and a
        // long add cannot overflow.
        const long cap = 31L * 86400;
        long seconds = 0;
        foreach (Match mt in matches)
        {
            if (!int.TryParse(mt.Groups[1].Value, NumberStyles.None, CultureInfo.InvariantCulture, out var n))
                return false;
            long unit = char.ToLowerInvariant(mt.Groups[2].Value[0]) switch
            {
                'd' => 86400L,
                'h' => 3600L,
                _ => 60L,
            };
            seconds += n * unit;
            if (seconds > cap)
                return false;
        }

        // Zero totals such as "0m" are accepted even though MinDuration is one minute.
        duration = TimeSpan.FromSeconds(seconds);
        return true;
    }
}
