/*
 * Converts binary sampler files into readable output: user-data records become a CSV table, and
 * event-log records become rendered text summaries. Each format has three layers. A File method
 * reads the bytes and chooses an output path beside the input. A Binary method builds the text and
 * writes it. A Build method parses fixed-layout little-endian records with a BinaryReader over the
 * payload. Both parsers stop at the first short record, sentinel timestamp or out-of-range count,
 * and keep everything decoded before it. On failure the File methods return the input path, so
 * callers get a path either way.
 */
using System.Text;

namespace Comet3.RetrieveData;

internal static class TSassReportDecoder
{
    /// <summary>
    /// Returns the written CSV path, or the input path if reading, parsing or writing throws. For
    /// example, "data.bin" gives "data.csv" beside it.
    /// </summary>
    internal static string DecodeUserDataFile(string path)
    {
        string outputPath = Path.ChangeExtension(path, ".csv");
        try
        {
            // A null from DecodeUserDataBinary signals failure and falls back to the input path.
            return DecodeUserDataBinary(File.ReadAllBytes(path), outputPath) ?? path;
        }
        catch
        {
            return path;
        }
    }

    /// <summary>
    /// Any exception, including a failed write, becomes null instead of propagating. An empty
    /// payload still writes an empty file and returns its path.
    /// </summary>
    internal static string? DecodeUserDataBinary(byte[] payload, string outputCsvPath)
    {
        try
        {
            string csv = BuildUserDataCsv(payload);
            File.WriteAllText(outputCsvPath, csv);
            return outputCsvPath;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Each record has a 32-byte fixed part: a 4-byte timestamp, ambient, pressure and pump
    /// temperatures as doubles, and a 4-byte flow count. Then come count entries of 28 bytes each.
    /// Filter temperatures are read only to advance the stream and never appear in the CSV.
    /// </summary>
    internal static string BuildUserDataCsv(byte[] payload)
    {
        var csv = new StringBuilder();
        bool headerWritten = false;

        using var stream = new MemoryStream(payload);
        using var reader = new BinaryReader(stream);

        while (stream.Position < stream.Length)
        {
            // 32 = 4 + 8 + 8 + 8 + 4. A shorter tail is treated as a partial record and dropped.
            if (stream.Length - stream.Position < 32)
                break;

            uint timestamp = reader.ReadUInt32();
            // A zero or all-ones timestamp is treated as the end of the data.
            if (timestamp == 0 || timestamp == uint.MaxValue)
                break;

            // A timestamp of four 0x1A bytes also ends the data.
            if (timestamp == 0x1A1A1A1A)
                break;

            double ambientTemp = reader.ReadDouble();
            double pressure = reader.ReadDouble();
            double pumpTemp = reader.ReadDouble();
            int flowCount = reader.ReadInt32();

            // Counts outside 0..100 end parsing; rows already built are kept.
            if (flowCount < 0)
                break;
            if (flowCount > 100)
                break;

            var items = new List<int>();
            var filterTemps = new List<double>();
            var actuals = new List<double>();
            var standards = new List<double>();
            bool truncated = false;

            for (int i = 0; i < flowCount; i++)
            {
                // 28 = a 4-byte item number plus three 8-byte doubles.
                if (stream.Length - stream.Position < 28)
                {
                    truncated = true;
                    break;
                }

                items.Add(reader.ReadInt32());
                filterTemps.Add(reader.ReadDouble());
                actuals.Add(reader.ReadDouble());
                standards.Add(reader.ReadDouble());
            }

            // A record cut off mid-list is discarded whole rather than emitted with missing
            // columns.
            if (truncated)
                break;

            // The header's flow columns come from the first complete record only. A later record
            // with a different flow count yields a row with a different number of columns.
            if (!headerWritten)
            {
                csv.Append("Date/Time,Ambient T (C),Pressure (mmHg)");
                for (int i = 0; i < items.Count; i++)
                {
                    // Each item adds two columns; items 1 and 2 give four flow columns between
                    // pressure and pump temperature.
                    csv.Append($",Act.Flow [{items[i]}] (L/min),Std.Flow [{items[i]}] (L/min)");
                }
                csv.Append(",PumpBox T (C)");
                csv.AppendLine();
                headerWritten = true;
            }

            // The timestamp is seconds counted from 1970-01-01.
            var dateTime = ToDateTime(timestamp);

            // Invariant culture keeps '.' as the decimal separator, so a culture's decimal comma
            // cannot split a value across CSV columns.
            csv.Append(FormattableString.Invariant($"{dateTime:yyyy-MM-dd HH:mm:ss},{ambientTemp},{pressure}"));
            for (int i = 0; i < items.Count; i++)
            {
                csv.Append(FormattableString.Invariant($",{actuals[i]},{standards[i]}"));
            }
            csv.Append(FormattableString.Invariant($",{pumpTemp}"));
            csv.AppendLine();
        }

        return csv.ToString();
    }

    /// <summary>
    /// Mirrors DecodeUserDataFile, writing a .txt beside the input. The model string appears in the
    /// Model field and in each summary title.
    /// </summary>
    internal static string DecodeEventLogFile(string path, string model = "T-SASS")
    {
        string outputPath = Path.ChangeExtension(path, ".txt");
        try
        {
            return DecodeEventLogBinary(File.ReadAllBytes(path), outputPath, model) ?? path;
        }
        catch
        {
            return path;
        }
    }

    /// <summary>
    /// Returns null on any exception, and the text file is written only after the whole payload is
    /// rendered.
    /// </summary>
    internal static string? DecodeEventLogBinary(byte[] payload, string outputTxtPath, string model = "T-SASS")
    {
        try
        {
            string text = BuildEventLogText(payload, model);
            File.WriteAllText(outputTxtPath, text);
            return outputTxtPath;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Each record becomes one rendered summary block, and blocks are appended in file order. A
    /// record is read fully before anything for it is appended. If reading hits the end of the
    /// stream or an implausible list count, that record is dropped and parsing stops.
    /// </summary>
    internal static string BuildEventLogText(byte[] payload, string model = "T-SASS")
    {
        var text = new StringBuilder();
        using var stream = new MemoryStream(payload);
        using var reader = new BinaryReader(stream);
        while (stream.Position < stream.Length)
        {
            try
            {
                // 52 bytes covers the fields through the POC string. Later reads can still run
                // past the end, which the EndOfStreamException handler catches.
                if (stream.Length - stream.Position < 52)
                    break;

                uint logTime = reader.ReadUInt32();
                if (logTime == 0 || logTime == uint.MaxValue || logTime == 0x1A1A1A1A)
                    break;

                // These two 16-bit fields are read only to move past them.
                reader.ReadUInt16();
                reader.ReadUInt16();
                string version = ReadFixedString(reader, 14);
                ushort unitId = reader.ReadUInt16();
                string serial = ReadFixedString(reader, 8);
                string poc = ReadFixedString(reader, 20);
                int status = reader.ReadInt32();
                uint start = reader.ReadUInt32();
                uint stop = reader.ReadUInt32();
                reader.ReadUInt32();
                uint elapse = reader.ReadUInt32();
                reader.ReadInt32();

                // Each stat occupies 112 bytes (see ReadStat). These three always appear in this
                // order.
                TSassStat ambientStat = ReadStat(reader);
                TSassStat pressureStat = ReadStat(reader);
                TSassStat pumpStat = ReadStat(reader);

                int filterCount = ReadListCount(reader);
                var filterTemperatures = new List<TSassStat>();
                for (int i = 0; i < filterCount; i++)
                {
                    // The 4-byte value after each stat is skipped, so each list entry takes 116
                    // bytes.
                    var stat = ReadStat(reader);
                    reader.ReadUInt32();
                    filterTemperatures.Add(stat);
                }

                int actualFlowCount = ReadListCount(reader);
                var actualFlows = new List<TSassStat>();
                for (int i = 0; i < actualFlowCount; i++)
                {
                    var stat = ReadStat(reader);
                    reader.ReadUInt32();
                    actualFlows.Add(stat);
                }

                int standardFlowCount = ReadListCount(reader);
                var standardFlows = new List<TSassStat>();
                for (int i = 0; i < standardFlowCount; i++)
                {
                    var stat = ReadStat(reader);
                    reader.ReadUInt32();
                    standardFlows.Add(stat);
                }

                int filterThresholdCount = ReadListCount(reader);
                var filterThresholds = new List<(int ItemNum, uint WarningTime, uint MaxDtTime, double MaxDt)>();
                for (int i = 0; i < filterThresholdCount; i++)
                {
                    // Each filter threshold entry is 20 bytes: two 4-byte times plus an int and a
                    // double.
                    int itemNum = reader.ReadInt32();
                    uint warningTime = reader.ReadUInt32();
                    uint maxDtTime = reader.ReadUInt32();
                    double maxDt = reader.ReadDouble();
                    filterThresholds.Add((itemNum, warningTime, maxDtTime, maxDt));
                }

                int timeLimit = reader.ReadInt32();
                int flowCutOffItemNum = reader.ReadInt32();
                double flowCutoffDeviation = reader.ReadDouble();
                uint flowCutoffDeviationTime = reader.ReadUInt32();

                int flowThresholdCount = ReadListCount(reader);
                var flowThresholds = new List<(int ItemNum, uint Time, double MaxError)>();
                for (int i = 0; i < flowThresholdCount; i++)
                {
                    // Each flow threshold entry is 16 bytes.
                    int itemNum = reader.ReadInt32();
                    uint warningTime = reader.ReadUInt32();
                    double maxError = reader.ReadDouble();
                    flowThresholds.Add((itemNum, warningTime, maxError));
                }

                int powerFailureCount = ReadListCount(reader);
                var powerFailureLog = new List<uint>();
                for (int i = 0; i < powerFailureCount; i++)
                {
                    uint failureTime = reader.ReadUInt32();
                    // Zero times are still consumed from the stream but are not listed.
                    if (failureTime > 0)
                        powerFailureLog.Add(failureTime);
                }

                // Rows are grouped into the summary's sections and then rendered together as one
                // block.
                var s = new SamplerEventSummary();
                // Codes outside 0..5 show as "UNKNOWN".
                s.Event.Add(("Status", GetTSassStatusString(status).ToUpperInvariant()));
                s.Event.Add(("Start", SamplerEventSummary.Date(start)));
                s.Event.Add(("Stop", SamplerEventSummary.Date(stop)));
                s.Event.Add(("Elapse", SamplerEventSummary.TimeSpanString(elapse)));
                s.Event.Add(("Unit ID", unitId.ToString()));
                s.Event.Add(("POC", poc));
                s.Event.Add(("Serial No", serial));
                s.Event.Add(("Model", model));
                s.Event.Add(("Version", version));

                // All actual-flow rows come before all standard-flow rows.
                foreach (var flow in actualFlows)
                    s.Flows.Add(FlowRow("Act.", flow));
                foreach (var flow in standardFlows)
                    s.Flows.Add(FlowRow("Std.", flow));

                foreach (var filter in filterTemperatures)
                {
                    // TrimEnd drops the trailing space when Name is empty, so item 2 with no name
                    // gives "Filter [2]".
                    string filterName = $"Filter [{filter.ItemNum}] {filter.Name}".TrimEnd();
                    s.FilterTemperatures.Add(new SamplerEventSummary.StatRow(filterName + " Avg T(C)", SamplerEventSummary.N1(filter.Mean)));
                    s.FilterTemperatures.Add(new SamplerEventSummary.StatRow(filterName + " Max T(C)", SamplerEventSummary.N1(filter.Max), SamplerEventSummary.Date(filter.MaxTime)));
                    s.FilterTemperatures.Add(new SamplerEventSummary.StatRow(filterName + " Min T(C)", SamplerEventSummary.N1(filter.Min), SamplerEventSummary.Date(filter.MinTime)));
                }

                s.Ambient.Add(new SamplerEventSummary.StatRow("Ambient Avg T(C)", SamplerEventSummary.N1(ambientStat.Mean)));
                s.Ambient.Add(new SamplerEventSummary.StatRow("Ambient Max T(C)", SamplerEventSummary.N1(ambientStat.Max), SamplerEventSummary.Date(ambientStat.MaxTime)));
                s.Ambient.Add(new SamplerEventSummary.StatRow("Ambient Min T(C)", SamplerEventSummary.N1(ambientStat.Min), SamplerEventSummary.Date(ambientStat.MinTime)));
                s.Ambient.Add(new SamplerEventSummary.StatRow("Avg Pressure(mmHg)", SamplerEventSummary.N1(pressureStat.Mean)));
                s.Ambient.Add(new SamplerEventSummary.StatRow("Max Pressure(mmHg)", SamplerEventSummary.N1(pressureStat.Max), SamplerEventSummary.Date(pressureStat.MaxTime)));
                s.Ambient.Add(new SamplerEventSummary.StatRow("Min Pressure(mmHg)", SamplerEventSummary.N1(pressureStat.Min), SamplerEventSummary.Date(pressureStat.MinTime)));
                s.Ambient.Add(new SamplerEventSummary.StatRow("Pump Box Avg T(C)", SamplerEventSummary.N1(pumpStat.Mean)));
                s.Ambient.Add(new SamplerEventSummary.StatRow("Pump Box Max T(C)", SamplerEventSummary.N1(pumpStat.Max), SamplerEventSummary.Date(pumpStat.MaxTime)));
                s.Ambient.Add(new SamplerEventSummary.StatRow("Pump Box Min T(C)", SamplerEventSummary.N1(pumpStat.Min), SamplerEventSummary.Date(pumpStat.MinTime)));

                foreach (var flow in flowThresholds)
                    s.FlowWarnings.Add(SamplerEventSummary.FlowWarning($"Flow [{flow.ItemNum}]", flow.MaxError, flow.Time));
                // The cutoff row appears only for a positive item number with a time that
                // IsValidTime accepts.
                if (flowCutOffItemNum > 0 && SamplerEventSummary.IsValidTime(flowCutoffDeviationTime))
                {
                    s.FlowWarnings.Add(new SamplerEventSummary.FlowWarningRow(
                        flowCutOffItemNum.ToString(),
                        "CutOff",
                        SamplerEventSummary.N2(flowCutoffDeviation),
                        SamplerEventSummary.Date(flowCutoffDeviationTime)));
                }

                // Exactly one elapse warning row is added per record.
                s.Warnings.Add(SamplerEventSummary.ElapseWarning(elapse, timeLimit));

                foreach (var filter in filterThresholds)
                {
                    // Every filter threshold yields a Yes/No warning row, but a Max DT row only
                    // when its time is valid.
                    if (SamplerEventSummary.IsValidTime(filter.WarningTime))
                        s.Warnings.Add(new SamplerEventSummary.WarningRow($"Filter [{filter.ItemNum}] Warning", "Yes", "", "", SamplerEventSummary.Date(filter.WarningTime)));
                    else
                        s.Warnings.Add(new SamplerEventSummary.WarningRow($"Filter [{filter.ItemNum}] Warning", "No", "", "", ""));

                    if (SamplerEventSummary.IsValidTime(filter.MaxDtTime))
                        s.Warnings.Add(new SamplerEventSummary.WarningRow($"Filter [{filter.ItemNum}] Max DT", "", "", SamplerEventSummary.N1(filter.MaxDt), SamplerEventSummary.Date(filter.MaxDtTime)));
                }

                foreach (var failureTime in powerFailureLog)
                    s.PowerFailures.Add(SamplerEventSummary.Date(failureTime));

                // A blank line separates consecutive summaries.
                text.Append(s.Render($"{model} Event Summary"));
                text.AppendLine();
            }
            catch (EndOfStreamException)
            {
                // Blocks already appended are kept; the partly read record is lost.
                break;
            }
            catch (InvalidDataException)
            {
                // Raised by ReadListCount for a count outside 0..100.
                break;
            }
        }
        return text.ToString();
    }

    /// <summary>
    /// Object initializers run in textual order, so this order is the on-disk layout. It is 4 + 12
    /// + 7×8 + 4 + 4 + 4×8 = 112 bytes.
    /// </summary>
    private static TSassStat ReadStat(BinaryReader reader)
    {
        return new TSassStat
        {
            ItemNum = reader.ReadInt32(),
            Name = ReadFixedString(reader, 12),
            EngValue = reader.ReadDouble(),
            IEngValue = reader.ReadDouble(),
            Mean = reader.ReadDouble(),
            StDev = reader.ReadDouble(),
            CV = reader.ReadDouble(),
            Min = reader.ReadDouble(),
            Max = reader.ReadDouble(),
            MinTime = reader.ReadUInt32(),
            MaxTime = reader.ReadUInt32(),
            SumX = reader.ReadDouble(),
            SumXX = reader.ReadDouble(),
            Initial = reader.ReadDouble(),
            Final = reader.ReadDouble(),
        };
    }

    /// <summary>
    /// The InvalidDataException is caught by BuildEventLogText, which then stops parsing.
    /// </summary>
    private static int ReadListCount(BinaryReader reader)
    {
        int count = reader.ReadInt32();
        if (count < 0 || count > 100)
            throw new InvalidDataException($"Implausible T-SASS list count: {count}");
        return count;
    }

    /// <summary>
    /// ReadBytes returns fewer bytes near the end of the stream without throwing. ASCII decoding
    /// turns bytes above 0x7F into '?'. Trailing NULs and spaces are removed.
    /// </summary>
    private static string ReadFixedString(BinaryReader reader, int length)
    {
        byte[] bytes = reader.ReadBytes(length);
        return System.Text.Encoding.ASCII.GetString(bytes).TrimEnd('\0', ' ');
    }

    /// <summary>
    /// The result has no time-zone conversion and is Unspecified. For example, 86400 gives
    /// 1970-01-02 00:00:00.
    /// </summary>
    private static DateTime ToDateTime(uint epochSeconds)
    {
        return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Unspecified)
            .AddSeconds(epochSeconds);
    }

    /// <summary>
    /// TrimEnd binds tighter than +, so it trims only the interpolated part. "Act." + "Flow [1]"
    /// gives "Act.Flow [1]".
    /// </summary>
    private static SamplerEventSummary.FlowRow FlowRow(string prefix, TSassStat stat)
    {
        return new SamplerEventSummary.FlowRow(
            prefix + $"Flow [{stat.ItemNum}] {stat.Name}".TrimEnd(),
            SamplerEventSummary.N3(stat.IEngValue),
            SamplerEventSummary.N1(stat.CV),
            SamplerEventSummary.N2(stat.Mean),
            SamplerEventSummary.N2(stat.StDev),
            Initial: SamplerEventSummary.N2(stat.Initial),
            Final: SamplerEventSummary.N2(stat.Final));
    }

    /// <summary>
    /// Codes 0 through 5 have names; any other value maps to "Unknown".
    /// </summary>
    private static string GetTSassStatusString(int status) => status switch
    {
        0 => "Empty",
        1 => "Waiting",
        2 => "Starting",
        3 => "Sampling",
        4 => "Stopping",
        5 => "Finished",
        _ => "Unknown",
    };

    /// <summary>
    /// Holds one 112-byte statistics block in read order. EngValue, SumX and SumXX are read but not
    /// shown in any output.
    /// </summary>
    private readonly struct TSassStat
    {
        public int ItemNum { get; init; }
        public string Name { get; init; }
        public double EngValue { get; init; }
        public double IEngValue { get; init; }
        public double Mean { get; init; }
        public double StDev { get; init; }
        public double CV { get; init; }
        public double Min { get; init; }
        public double Max { get; init; }
        public uint MinTime { get; init; }
        public uint MaxTime { get; init; }
        public double SumX { get; init; }
        public double SumXX { get; init; }
        public double Initial { get; init; }
        public double Final { get; init; }
    }
}
