/*
 * Builds synthetic binary payloads in two record layouts: sampled data records and event
 * summaries. A self-test runs them through TSassReportDecoder and compares its CSV and text output
 * against values recomputed from the same formulas. XmodemReceiver separately reads a byte payload
 * from an ITerminalTransport using XMODEM with CRC blocks, acknowledging each block as it goes.
 * The fixture class holds no mutable state, so its builders and RunSelfTest can be called in any
 * order. ReceiveAsync keeps its progress only in locals, so one instance can be reused across
 * transfers.
 */
namespace Comet3.RetrieveData
{
    using Comet3.Services;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// Every fixture value is a pure function of an event index i, a 1-based filter number n or a
    /// record index r. The builders and the self-test each call these functions rather than sharing
    /// stored data, so changing a formula changes the payload and its expected text together.
    /// </summary>
    internal static class TSassTestFixtures
    {
        /// <summary>
        /// Seconds since 1970-01-01 from which every event and sample timestamp is offset.
        /// </summary>
        internal const uint BaseEpoch = 1700000000u;

        /// <summary>
        /// These counts drive the builder loops and the self-test checks alike; for example,
        /// DatalogRecordCount 3 makes the self-test expect 4 CSV lines, a header plus 3 rows.
        /// </summary>
        internal const int EventCount = 2;

        internal const int FilterCount = 4;

        internal const int DatalogRecordCount = 3;

        internal const ushort Signature = 48879;

        internal const ushort ModelCode = 64;

        internal const string Revision = "R1.2.3";

        internal const string Poc = "POC-A";

        internal const int EventStatusFinished = 5;

        /// <summary>
        /// One day in seconds, which the self-test expects to be rendered as "Elapse 1 d 00:00:00".
        /// </summary>
        internal const uint EventElapsedSeconds = 86400u;

        internal const int EventNumSamples = 1440;

        internal const int FilterWarnNum = 2;

        internal const double FilterWarnMaxDiff = 5.25;

        /// <summary>
        /// 3600 seconds longer than EventElapsedSeconds, so the self-test expects it rendered as "1
        /// d 01:00:00" in the elapse-warning line.
        /// </summary>
        internal const int ElapseWarningSeconds = 90000;

        internal const int FlowWarnNum = 3;

        internal const double FlowWarnValue = 14.3;

        /// <summary>
        /// SerialNumber(0) is "TS00001": 7 bytes, which fits the 8-byte fixed field it is written
        /// into.
        /// </summary>
        internal static string SerialNumber(int eventIndex) => $"TS0000{eventIndex + 1}";

        internal static ushort UnitId(int eventIndex) => (ushort)(7 + eventIndex);

        /// <summary>
        /// Events start 100000 seconds apart, more than the 86400-second duration, so their windows
        /// do not overlap: EventStart(1) = 1700100000 and EventEnd(1) = 1700186400.
        /// </summary>
        internal static uint EventStart(int eventIndex) => (uint)(BaseEpoch + eventIndex * 100000);

        internal static uint EventEnd(int eventIndex) => EventStart(eventIndex) + EventElapsedSeconds;

        internal static double AtMean(int i) => 24.75 + i;

        internal static double AtInitial(int i) => 21.0 + i;

        internal static double AtFinal(int i) => 26.0 + i;

        internal static double BpMean(int i) => 760.5 - i;

        internal static double BpInitial(int i) => 758.25 - i;

        internal static double BpFinal(int i) => 762.75 - i;

        internal static double BoardMean(int i) => 30.125 + i;

        internal static double BoardInitial(int i) => 28.5 + i;

        internal static double BoardFinal(int i) => 31.5 + i;

        internal static string FilterName(int n) => $"FLT-{n}";

        /// <summary>
        /// The filter number shifts the value by whole units and the event index by halves; for
        /// example, FilterTempMean(1, 2) = 20 + 2 + 0.5 = 22.5.
        /// </summary>
        internal static double FilterTempMean(int i, int n) => 20.0 + n + 0.5 * i;

        internal static double FilterTempMin(int i, int n) => 18.0 + n + 0.5 * i;

        internal static double FilterTempMax(int i, int n) => 23.0 + n + 0.5 * i;

        internal static double FilterTempInitial(int i, int n) => 19.0 + n + 0.5 * i;

        internal static double FilterTempFinal(int i, int n) => 21.5 + n + 0.5 * i;

        /// <summary>
        /// For example, ActFlowMean(0, 1) = 16.7 + 0.01 = 16.71 and ActFlowMean(1, 1) = 16.81.
        /// </summary>
        internal static double ActFlowMean(int i, int n) => 16.7 + 0.01 * n + 0.1 * i;

        internal static double ActFlowVolume(int i, int n) => 24.048 + 0.001 * n + 0.01 * i;

        internal static double ActFlowStDev(int i, int n) => 0.05 + 0.01 * n;

        internal static double ActFlowCv(int i, int n) => 0.3 + 0.1 * n;

        internal static double ActFlowInitial(int i, int n) => 16.5 + 0.01 * n + 0.1 * i;

        internal static double ActFlowFinal(int i, int n) => 16.9 + 0.01 * n + 0.1 * i;

        internal static double StdFlowMean(int i, int n) => 15.9 + 0.01 * n + 0.1 * i;

        internal static double StdFlowVolume(int i, int n) => 22.896 + 0.001 * n + 0.01 * i;

        internal static double StdFlowStDev(int i, int n) => 0.04 + 0.01 * n;

        internal static double StdFlowCv(int i, int n) => 0.25 + 0.1 * n;

        internal static double StdFlowInitial(int i, int n) => 15.7 + 0.01 * n + 0.1 * i;

        internal static double StdFlowFinal(int i, int n) => 16.1 + 0.01 * n + 0.1 * i;

        /// <summary>
        /// All warning and power-failure times fall within the first 20000 seconds of an event,
        /// inside its 86400-second window.
        /// </summary>
        internal static uint FilterWarnTime(int i) => EventStart(i) + 3600;

        internal static uint FilterWarnMaxTime(int i) => EventStart(i) + 4000;

        internal static uint FlowWarnTime(int i) => EventStart(i) + 7200;

        internal static uint PowerFail1(int i) => EventStart(i) + 10000;

        internal static uint PowerFail2(int i) => EventStart(i) + 20000;

        /// <summary>
        /// Samples are one minute apart; SampleTime(2) = BaseEpoch + 120.
        /// </summary>
        internal static uint SampleTime(int r) => (uint)(BaseEpoch + 60 * r);

        internal static double SampleAt(int r) => 25.5 + r;

        internal static double SampleBp(int r) => 760.25 - r;

        internal static double SampleBoardTemp(int r) => 30.125 + r;

        internal static double SampleFilterTemp(int r, int n) => 20.0 + n + 0.1 * r;

        /// <summary>
        /// The flow samples ignore r, so every record reports the same flow for a given filter.
        /// </summary>
        internal static double SampleActFlow(int r, int n) => 16.7 + 0.01 * n;

        internal static double SampleStdFlow(int r, int n) => 15.9 + 0.01 * n;

        /// <summary>
        /// Each record holds a uint time, three doubles (ambient, pressure, board), an int filter
        /// count, then per filter an int number and three doubles (temperature, actual flow,
        /// standard flow). With the little-endian BinaryWriter this is 4 + 24 + 4 + 4 × 28 = 144
        /// bytes per record, so 3 records give 432 bytes, or 448 with padding.
        /// </summary>
        internal static byte[] BuildUserDataPayload(bool includeXmodemPadding = true)
        {

            using (var stream = new MemoryStream())
            using (var w = new BinaryWriter(stream))
            {
                for (int r = 0; r < DatalogRecordCount; r++)
                {
                    w.Write(SampleTime(r));
                    w.Write(SampleAt(r));
                    w.Write(SampleBp(r));
                    w.Write(SampleBoardTemp(r));
                    // FilterCount is an int constant, so this writes a 4-byte count ahead of the
                    // per-filter entries.
                    w.Write(FilterCount);
                    for (int n = 1; n <= FilterCount; n++)
                    {
                        w.Write(n);
                        w.Write(SampleFilterTemp(r, n));
                        w.Write(SampleActFlow(r, n));
                        w.Write(SampleStdFlow(r, n));
                    }
                }
                if (includeXmodemPadding)
                {
                    WriteXmodemPadding(w);
                }
                // Flushing before ToArray ensures that every byte the writer holds has reached the
                // stream; ToArray copies the bytes before the using blocks dispose the stream.
                w.Flush();
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Each event record starts with a fixed header: a uint time, two ushorts, a 14-byte
        /// revision, a ushort unit id, an 8-byte serial and a 20-byte POC field. Timing fields,
        /// three whole-unit stats, three per-filter stat blocks and a warning section follow. There
        /// is no overall count; the reader must consume records until the data ends.
        /// </summary>
        internal static byte[] BuildEventLogPayload(bool includeXmodemPadding = true)
        {
            using (var stream = new MemoryStream())
            using (var w = new BinaryWriter(stream))
            {
                for (int i = 0; i < EventCount; i++)
                {
                    w.Write(EventStart(i));
                    w.Write(Signature);
                    w.Write(ModelCode);
                    WriteFixedString(w, Revision, 14);
                    w.Write(UnitId(i));
                    WriteFixedString(w, SerialNumber(i), 8);
                    WriteFixedString(w, Poc, 20);
                    // The self-test expects this status to appear as "Status FINISHED".
                    w.Write(EventStatusFinished);
                    // The self-test checks the Start line against EventStart and the Stop line
                    // against EventEnd.
                    w.Write(EventStart(i));
                    w.Write(EventEnd(i));
                    w.Write(EventEnd(i));
                    w.Write(EventElapsedSeconds);
                    w.Write(EventNumSamples);
                    // The three whole-unit channels use item number 0. Their min and max bracket
                    // the mean; for example, AtMean(0) = 24.75 gives min 20.75 and max 28.75.
                    WriteStat(w, 0, "AT", AtFinal(i), 0.0, AtMean(i), 0.5, 2.02, AtMean(i) - 4.0, AtMean(i) + 4.0, EventStart(i) + 100, EventStart(i) + 200, 35640.0, 900000.0, AtInitial(i), AtFinal(i));
                    WriteStat(w, 0, "BP", BpFinal(i), 0.0, BpMean(i), 1.25, 0.16, BpMean(i) - 3.0, BpMean(i) + 3.0, EventStart(i) + 300, EventStart(i) + 400, 1095120.0, 830000000.0, BpInitial(i), BpFinal(i));
                    WriteStat(w, 0, "BOARD", BoardFinal(i), 0.0, BoardMean(i), 0.75, 2.49, BoardMean(i) - 2.0, BoardMean(i) + 2.0, EventStart(i) + 500, EventStart(i) + 600, 43380.0, 1310000.0, BoardInitial(i), BoardFinal(i));
                    // Each of the three per-filter blocks begins with its own count and follows
                    // every 112-byte stat with an extra uint timestamp.
                    w.Write(FilterCount);
                    for (int n = 1; n <= FilterCount; n++)
                    {
                        WriteStat(w, n, FilterName(n), FilterTempFinal(i, n), 0.0, FilterTempMean(i, n), 0.2, 0.9, FilterTempMin(i, n), FilterTempMax(i, n), EventStart(i) + 700, EventStart(i) + 800, 30000 + n, 640000 + n, FilterTempInitial(i, n), FilterTempFinal(i, n));
                        w.Write(EventStart(i) + 1800);
                    }
                    w.Write(FilterCount);
                    for (int n = 1; n <= FilterCount; n++)
                    {
                        // For the flow blocks, the volume goes into the iEng slot, which the
                        // temperature block fills with 0.0.
                        WriteStat(w, n, FilterName(n), ActFlowFinal(i, n), ActFlowVolume(i, n), ActFlowMean(i, n), ActFlowStDev(i, n), ActFlowCv(i, n), ActFlowMean(i, n) - 0.5, ActFlowMean(i, n) + 0.5, EventStart(i) + 900, EventStart(i) + 1000, 24048 + n, 401600 + n, ActFlowInitial(i, n), ActFlowFinal(i, n));
                        w.Write(EventStart(i) + 300);
                    }
                    w.Write(FilterCount);
                    for (int n = 1; n <= FilterCount; n++)
                    {
                        WriteStat(w, n, FilterName(n), StdFlowFinal(i, n), StdFlowVolume(i, n), StdFlowMean(i, n), StdFlowStDev(i, n), StdFlowCv(i, n), StdFlowMean(i, n) - 0.5, StdFlowMean(i, n) + 0.5, EventStart(i) + 1100, EventStart(i) + 1200, 22896 + n, 364100 + n, StdFlowInitial(i, n), StdFlowFinal(i, n));
                        w.Write(EventStart(i) + 300);
                    }
                    // The filter warning fields, elapse warning, flow warning and power-failure
                    // entries feed the "Warning Yes", "Max DT", "Flow [3]" and numbered lines that
                    // the self-test looks for.
                    w.Write(1);
                    w.Write(FilterWarnNum);
                    w.Write(FilterWarnTime(i));
                    w.Write(FilterWarnMaxTime(i));
                    w.Write(FilterWarnMaxDiff);
                    w.Write(ElapseWarningSeconds);
                    w.Write(0);
                    w.Write(0.0);
                    w.Write(0u);
                    w.Write(1);
                    w.Write(FlowWarnNum);
                    w.Write(FlowWarnTime(i));
                    w.Write(FlowWarnValue);
                    // A count of 2 precedes exactly two timestamps, which match the self-test's "1
                    // …" and "2 …" entries.
                    w.Write(2);
                    w.Write(PowerFail1(i));
                    w.Write(PowerFail2(i));
                }
                // RunSelfTest builds with padding, so decoding is checked with trailing bytes that
                // form no whole record, as ReceiveAsync returns whole blocks without trimming
                // them.
                if (includeXmodemPadding)
                {
                    WriteXmodemPadding(w);
                }
                w.Flush();
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Returns null when every check passes, otherwise the message for the first mismatch
        /// found. The CSV is checked first, then the event summaries, then the per-filter block
        /// counts.
        /// </summary>
        internal static string RunSelfTest()
        {
            // Splitting on both CRLF and LF, with empty entries removed, makes the line count
            // independent of the decoder's line endings and of any trailing newline.
            string[] userDataLines = TSassReportDecoder.BuildUserDataCsv(BuildUserDataPayload(true)).Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (userDataLines.Length != 4)
            {
                return $"UserData: expected {4} CSV lines, got {userDataLines.Length}";
            }
            // The expected header has no filter-temperature columns, although the payload carries
            // those temperatures, and the board temperature comes last as "PumpBox T (C)".
            System.Text.StringBuilder sb = new System.Text.StringBuilder("Date/Time,Ambient T (C),Pressure (mmHg)");
            for (int n = 1; n <= FilterCount; n++)
            {
                sb.Append($",Act.Flow [{n}] (L/min),Std.Flow [{n}] (L/min)");
            }
            sb.Append(",PumpBox T (C)");
            if (userDataLines[0] != sb.ToString())
            {
                return "UserData: header mismatch: '" + userDataLines[0] + "'";
            }
            for (int r = 0; r < DatalogRecordCount; r++)
            {
                // Adding the seconds to a 1970 DateTime gives a time with no time-zone conversion,
                // the same way ToTimestamp does.
                DateTime expectedTime = new DateTime(1970, 1, 1).AddSeconds(SampleTime(r));
                // The doubles are formatted by default interpolation, so the decoder must produce
                // the same text; for example, SampleAt(1) = 26.5.
                System.Text.StringBuilder expectedRow = new System.Text.StringBuilder($"{expectedTime:yyyy-MM-dd HH:mm:ss},{SampleAt(r)},{SampleBp(r)}");
                for (int n = 1; n <= FilterCount; n++)
                {
                    expectedRow.Append($",{SampleActFlow(r, n)},{SampleStdFlow(r, n)}");
                }
                expectedRow.Append($",{SampleBoardTemp(r)}");
                if (userDataLines[r + 1] != expectedRow.ToString())
                {
                    return $"UserData: record {r} mismatch:\n  got      '{userDataLines[r + 1]}'\n  expected '{expectedRow}'";
                }
            }
            // Collapsing runs of spaces and tabs to a single space lets the tokens match whatever
            // column alignment the decoder uses.
            string eventLogText = System.Text.RegularExpressions.Regex.Replace(TSassReportDecoder.BuildEventLogText(BuildEventLogPayload(includeXmodemPadding: true), "T-SASS"), "[ \t]+", " ");
            // One summary heading is expected per event, so 2 in total.
            int summaryCount = CountOccurrences(eventLogText, "T-SASS Event Summary");
            if (summaryCount != EventCount)
            {
                return $"EventLog: expected {EventCount} event summaries, got {summaryCount}";
            }
            for (int i = 0; i < EventCount; i++)
            {
                string expectedStart = new DateTime(1970, 1, 1).AddSeconds(EventStart(i)).ToString("yyyy-MM-dd HH:mm:ss");
                string expectedEnd = new DateTime(1970, 1, 1).AddSeconds(EventEnd(i)).ToString("yyyy-MM-dd HH:mm:ss");
                // Only the serial number, unit id and timestamps differ between events; for event
                // 1 these include "Serial No TS00002" and "Unit ID 8".
                foreach (string token in new string[]
                {
                    "Serial No " + SerialNumber(i),
                    $"Unit ID {UnitId(i)}",
                    "POC POC-A",
                    "Version R1.2.3",
                    "Status FINISHED",
                    $"Start {expectedStart}",
                    $"Stop {expectedEnd}",
                    "Elapse 1 d 00:00:00",
                    $"Ambient Avg T(C) {AtMean(i):F1}",
                    $"Avg Pressure(mmHg) {BpMean(i):F1}",
                    "Act.Flow [1] " + FilterName(1) + " ",
                    $"Std.Flow [1] {FilterName(1)} {StdFlowVolume(i, 1):F3} {StdFlowCv(i, 1):F1} {StdFlowMean(i, 1):F2} {StdFlowStDev(i, 1):F2} {StdFlowInitial(i, 1):F2} {StdFlowFinal(i, 1):F2}",
                    $"Filter [1] {FilterName(1)} Avg T(C) {FilterTempMean(i, 1):F1}",
                    $"Filter [{FilterWarnNum}] Warning Yes {ToTimestamp(FilterWarnTime(i))}",
                    $"Filter [{FilterWarnNum}] Max DT {FilterWarnMaxDiff:F1} {ToTimestamp(FilterWarnMaxTime(i))}",
                    $"Flow [{FlowWarnNum}] Yes {FlowWarnValue:F2} {ToTimestamp(FlowWarnTime(i))}",
                    "Elapse Warning Yes 1 d 00:00:00 < 1 d 01:00:00",
                    "1 " + ToTimestamp(PowerFail1(i)),
                    "2 " + ToTimestamp(PowerFail2(i))
                })
                {
                    // Each token is searched for in the whole log, so a token shared by all
                    // events, such as "POC POC-A", is satisfied by any event's summary.
                    if (!eventLogText.Contains(token, StringComparison.Ordinal))
                    {
                        return $"EventLog: event {i} missing expected text: '{token}'";
                    }
                }
            }
            // Each flow block must appear exactly once per event; with 2 events, every filter's
            // Act.Flow and Std.Flow heading must occur twice.
            for (int n = 1; n <= FilterCount; n++)
            {
                if (CountOccurrences(eventLogText, $"Act.Flow [{n}] {FilterName(n)}") != EventCount)
                {
                    return $"EventLog: Act.Flow [{n}] block count mismatch";
                }
                if (CountOccurrences(eventLogText, $"Std.Flow [{n}] {FilterName(n)}") != EventCount)
                {
                    return $"EventLog: Std.Flow [{n}] block count mismatch";
                }
            }
            return null;
        }

        /// <summary>
        /// Writes a 112-byte stat entry: an int item number, a 12-byte name, seven doubles, two
        /// uint times and four doubles, in the order the event layout expects.
        /// </summary>
        private static void WriteStat(BinaryWriter w, int itemNum, string name, double eng, double iEng, double mean, double stDev, double cv, double min, double max, uint minTime, uint maxTime, double sumX, double sumXX, double initial, double final)
        {
            w.Write(itemNum);
            WriteFixedString(w, name, 12);
            w.Write(eng);
            w.Write(iEng);
            w.Write(mean);
            w.Write(stDev);
            w.Write(cv);
            w.Write(min);
            w.Write(max);
            w.Write(minTime);
            w.Write(maxTime);
            w.Write(sumX);
            w.Write(sumXX);
            w.Write(initial);
            w.Write(final);
        }

        /// <summary>
        /// Writes UTF-8 bytes truncated or zero-filled to exactly length bytes; "R1.2.3" in a
        /// 14-byte field is 6 bytes followed by 8 zeros, and null writes all zeros.
        /// </summary>
        private static void WriteFixedString(BinaryWriter w, string value, int length)
        {
            byte[] raw = System.Text.Encoding.UTF8.GetBytes(value ?? string.Empty);
            byte[] padded = new byte[length];
            Buffer.BlockCopy(raw, 0, padded, 0, Math.Min(raw.Length, length));
            w.Write(padded);
        }

        /// <summary>
        /// Appends 16 bytes of value 26 as padding after the records.
        /// </summary>
        private static void WriteXmodemPadding(BinaryWriter w)
        {
            for (int i = 0; i < 16; i++)
            {
                w.Write((byte)26);
            }
        }

        /// <summary>
        /// Counts non-overlapping ordinal matches, because the search resumes after each match;
        /// "aaaa" contains "aa" twice.
        /// </summary>
        private static int CountOccurrences(string text, string token)
        {
            int count = 0;
            int index = 0;
            while ((index = text.IndexOf(token, index, StringComparison.Ordinal)) >= 0)
            {
                count++;
                index += token.Length;
            }
            return count;
        }

        /// <summary>
        /// Treats epoch as seconds after 1970-01-01 with no local time-zone conversion.
        /// </summary>
        internal static string ToTimestamp(uint epoch) => new DateTime(1970, 1, 1).AddSeconds(epoch).ToString("yyyy-MM-dd HH:mm:ss");
    }

    /// <summary>
    /// Receives a transfer as the receiving side, using 128-byte blocks checked by CRC.
    /// </summary>
    public class XmodemReceiver
    {
        private const byte SOH = 1;
        private const byte EOT = 4;
        private const byte ACK = 6;
        private const byte NAK = 21;
        private const byte CAN = 24;
        /// <summary>
        /// Sending 'C' rather than NAK asks the sender for CRC-checked blocks.
        /// </summary>
        private const byte C = 67;

        /// <summary>
        /// Returns the concatenated data of all accepted blocks once EOT arrives, and throws if the
        /// sender cancels or after 10 consecutive failures.
        /// </summary>
        public async System.Threading.Tasks.Task<byte[]> ReceiveAsync(Comet3.Services.ITerminalTransport transport, Action<string> log, System.Threading.CancellationToken cancellationToken)
        {
            List<byte> data = new List<byte>();
            // Block numbering starts at 1; the int keeps growing and is compared masked to 8 bits.
            int expectedBlockNumber = 1;
            // Counts consecutive failures only; any accepted block resets it to 0.
            int retries = 0;
            log?.Invoke("Starting XMODEM transfer sequence...");
            await transport.WriteRawBytesAsync(new byte[] { C }, cancellationToken);
            while (retries < 10)
            {
                cancellationToken.ThrowIfCancellationRequested();
                byte[] header = new byte[1];
                int bytesRead = await transport.ReadRawBytesAsync(header, 0, 1, cancellationToken);
                // A read that returns no byte counts as no response. Before the first block this
                // repeats the 'C' request; afterwards it asks for a resend with NAK.
                if (bytesRead == 0)
                {
                    if (expectedBlockNumber == 1)
                    {
                        await transport.WriteRawBytesAsync(new byte[] { C }, cancellationToken);
                    }
                    else
                    {
                        await transport.WriteRawBytesAsync(new byte[] { NAK }, cancellationToken);
                    }
                    retries++;
                    continue;
                }
                // Any other header byte leaves the switch without a reply or a retry, and the loop
                // reads the next byte.
                switch (header[0])
                {
                    case EOT:
                        log?.Invoke("Received EOT. Transfer complete.");
                        await transport.WriteRawBytesAsync(new byte[] { ACK }, cancellationToken);
                        // The data is returned untrimmed, so any padding in the last block is
                        // included.
                        return data.ToArray();
                    case CAN:
                        log?.Invoke("Transfer cancelled by sender.");
                        throw new Exception("XMODEM Transfer cancelled by the device (CAN).");
                    case SOH:
                        {
                            // 132 bytes follow SOH: block number, its complement, 128 data bytes
                            // and a 2-byte CRC.
                            byte[] block = new byte[132];
                            int totalRead = 0;
                            while (totalRead < 132)
                            {
                                int n = await transport.ReadRawBytesAsync(block, totalRead, 132 - totalRead, cancellationToken);
                                // A zero-length read stops filling, leaving an incomplete block
                                // that is answered with NAK.
                                if (n == 0)
                                {
                                    break;
                                }
                                totalRead += n;
                            }
                            if (totalRead < 132)
                            {
                                log?.Invoke($"Incomplete block received ({totalRead}/132 bytes). Sending NAK.");
                                await transport.WriteRawBytesAsync(new byte[] { NAK }, cancellationToken);
                                retries++;
                                // This break leaves the switch, not the retry loop.
                                break;
                            }
                            byte blockNum = block[0];
                            byte invBlockNum = block[1];
                            // For block 1 the complement byte must be 254.
                            if (blockNum == (byte)(~invBlockNum))
                            {
                                // Masking makes numbering wrap, so the 256th block is expected
                                // with number 0.
                                if (blockNum == (byte)(expectedBlockNumber & 0xFF))
                                {
                                    // The CRC is sent high byte first.
                                    ushort receivedCrc = (ushort)((block[130] << 8) | block[131]);
                                    ushort calculatedCrc = CalculateCrc(block, 2, 128);
                                    if (receivedCrc == calculatedCrc)
                                    {
                                        // Only the 128 data bytes are kept; the number bytes and
                                        // CRC are dropped.
                                        data.AddRange(block.Skip(2).Take(128));
                                        expectedBlockNumber++;
                                        retries = 0;
                                        await transport.WriteRawBytesAsync(new byte[] { ACK }, cancellationToken);
                                    }
                                    else
                                    {
                                        log?.Invoke($"CRC mismatch on block {blockNum}. Sending NAK.");
                                        await transport.WriteRawBytesAsync(new byte[] { NAK }, cancellationToken);
                                        retries++;
                                    }
                                }
                                else if (blockNum == (byte)((expectedBlockNumber - 1) & 0xFF))
                                {
                                    log?.Invoke($"Received duplicate block {blockNum}. Resending ACK.");
                                    await transport.WriteRawBytesAsync(new byte[] { ACK }, cancellationToken);
                                }
                                else
                                {
                                    log?.Invoke($"Out of sequence block. Expected {expectedBlockNumber & 0xFF}, got {blockNum}. Sending NAK.");
                                    await transport.WriteRawBytesAsync(new byte[] { NAK }, cancellationToken);
                                    retries++;
                                }
                            }
                            else
                            {
                                log?.Invoke("Block number / inverse block number mismatch. Sending NAK.");
                                await transport.WriteRawBytesAsync(new byte[] { NAK }, cancellationToken);
                                retries++;
                            }
                            break;
                        }
                }
            }
            // Reached once 10 consecutive failures occur without an accepted block in between.
            throw new Exception("XMODEM Transfer failed after maximum communication retries.");
        }

        /// <summary>
        /// Computes CRC-16 with polynomial 4129 (0x1021), starting at 0, processing bits most
        /// significant first, with no final XOR.
        /// </summary>
        private ushort CalculateCrc(byte[] data, int offset, int length)
        {
            ushort crc = 0;
            for (int i = 0; i < length; i++)
            {
                crc = (ushort)(crc ^ (data[offset + i] << 8));
                for (int j = 0; j < 8; j++)
                {
                    if ((crc & 32768) != 0)
                    {
                        crc = (ushort)((crc << 1) ^ 4129);
                    }
                    else
                    {
                        crc = (ushort)(crc << 1);
                    }
                }
            }
            return crc;
        }
    }
}
