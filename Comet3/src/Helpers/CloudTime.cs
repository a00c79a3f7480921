namespace Comet3.Helpers;

/// <summary>
/// Converts between a data point's epoch milliseconds and the time an instrument
/// keeps in its own IANA zone.
///
/// The instruments track their own clocks, not UTC. Their SD cards therefore
/// hold local times straight, and COMET must write local time the same way.
/// Daylight saving is a choice: with it off, the zone's standard offset is used
/// all year round.
/// </summary>
public static class CloudTime
{
    /// <summary>
    /// The instrument's IANA zone resolved to a local TimeZoneInfo, or null when the
    /// zone is unrecorded or unknown to this PC. In that case the callers fall back
    /// to the PC's own local time.
    /// </summary>
    public static TimeZoneInfo? ResolveZone(string? timeZoneId)
    {
        if (string.IsNullOrWhiteSpace(timeZoneId))
        {
            return null;
        }

        // The id is trimmed so that surrounding spaces in the stored id do not make the lookup
        // fail.
        var zone = timeZoneId.Trim();

        try
        {
            return TimeZoneInfo.FindSystemTimeZoneById(zone);   // IANA ids resolve on Linux
        }
        catch (TimeZoneNotFoundException) { }
        catch (InvalidTimeZoneException) { }

        // On Windows the IANA id fails the first lookup, so it is retried as its mapped Windows
        // id.
        if (TimeZoneInfo.TryConvertIanaIdToWindowsId(zone, out var windows))
        {
            try
            {
                return TimeZoneInfo.FindSystemTimeZoneById(windows);
            }
            catch (TimeZoneNotFoundException) { }
            catch (InvalidTimeZoneException) { }
        }

        return null;
    }

    /// <summary>
    /// The time an instrument with this zone recorded at that instant, as a local
    /// DateTime in that zone. With daylight saving off the zone contributes only its
    /// standard offset.
    /// </summary>
    public static DateTime ToInstrumentTime(long epochMilliseconds, TimeZoneInfo? zone, bool daylightSaving)
    {
        var instant = DateTimeOffset.FromUnixTimeMilliseconds(epochMilliseconds);

        if (zone is null)
        {
            return instant.LocalDateTime;
        }

        if (daylightSaving)
        {
            return TimeZoneInfo.ConvertTimeFromUtc(instant.UtcDateTime, zone);
        }

        // BaseUtcOffset ignores the date, so a +10:00 zone with daylight saving off maps 00:00 UTC
        // to 10:00 in every month.
        return DateTime.SpecifyKind(instant.UtcDateTime + zone.BaseUtcOffset, DateTimeKind.Unspecified);
    }

    /// <summary>
    /// Epoch milliseconds for an instant given as the instrument's time in that
    /// zone, the same reading the instruments give their own stored records.
    /// </summary>
    public static long ToEpochMilliseconds(DateTime instrumentTime, TimeZoneInfo? zone, bool daylightSaving)
    {
        if (zone is null)
        {
            // With no zone, the DateTimeOffset constructor reads an Unspecified or Local value by
            // the PC's own offset.
            return new DateTimeOffset(instrumentTime).ToUnixTimeMilliseconds();
        }

        // Clearing the kind stops a Local or Utc kind from being read as the PC's zone or as UTC
        // by the conversions below.
        var local = DateTime.SpecifyKind(instrumentTime, DateTimeKind.Unspecified);

        // A time skipped at spring-forward would make ConvertTimeToUtc throw, so it falls through
        // to the standard offset below.
        if (daylightSaving && !zone.IsInvalidTime(local))
        {
            if (zone.IsAmbiguousTime(local))
            {
                // The repeated hour at the fall-back: the first pass of it, taken as read.
                var offset = zone.GetAmbiguousTimeOffsets(local).Max();
                // Subtracting the larger offset picks the earlier instant. With offsets +1h and
                // +0h, 01:30 gives 00:30 UTC, not 01:30 UTC.
                return new DateTimeOffset(DateTime.SpecifyKind(local - offset, DateTimeKind.Utc))
                    .ToUnixTimeMilliseconds();
            }

            return new DateTimeOffset(TimeZoneInfo.ConvertTimeToUtc(local, zone)).ToUnixTimeMilliseconds();
        }

        // This reverses the fixed-offset branch of ToInstrumentTime: with an offset of -05:00,
        // 07:00 local gives 12:00 UTC all year.
        return new DateTimeOffset(DateTime.SpecifyKind(local - zone.BaseUtcOffset, DateTimeKind.Utc))
            .ToUnixTimeMilliseconds();
    }

    /// <summary>One line naming which zone the times used to look up are in.</summary>
    public static string Describe(string? timeZoneId, TimeZoneInfo? zone, bool daylightSaving)
    {
        if (zone is null)
        {
            return string.IsNullOrWhiteSpace(timeZoneId)
                ? "Instrument time zone not recorded on GroveStreams; times are this PC's" +
                  $" local time ({TimeZoneInfo.Local.Id})."
                : $"Instrument time zone \"{timeZoneId}\" is not known to this PC; times are" +
                  $" this PC's local time ({TimeZoneInfo.Local.Id}).";
        }

        var offset = FormatOffset(zone.BaseUtcOffset);

        return daylightSaving
            ? $"Instrument time zone {timeZoneId}: times are wall-clock time (daylight saving applied)."
            : $"Instrument time zone {timeZoneId}: times are standard time, UTC{offset} year round, as the"
              + " instrument keeps them.";
    }

    private static string FormatOffset(TimeSpan offset)
    {
        var sign = offset < TimeSpan.Zero ? "-" : "+";
        // Duration drops the sign that was captured above, so that -05:30 formats as "-5:30" and
        // not "--5:-30".
        offset = offset.Duration();

        // Whole-hour offsets omit the minutes, for example "+1" instead of "+1:00".
        return offset.Minutes == 0
            ? $"{sign}{offset.Hours}"
            : $"{sign}{offset.Hours}:{offset.Minutes:00}";
    }
}
