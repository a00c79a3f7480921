// Part of the stand-in instrument (see Program.cs), which plays an instrument for the program's
// own code on 127.0.0.1. Here: a sampler's schedule commands, its binary XMODEM records and the XMODEM-CRC sender.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Instrument
{
    /// <summary>One event of an E-SEQ-FRM schedule.</summary>
    public sealed class ScheduleEvent
    {
        public string FilterId;
        public bool Blank;
        public DateTime Start;
        public TimeSpan Duration;
        public int PmType, StdTemp;

        public ScheduleEvent(string filterId, bool blank, DateTime start, TimeSpan duration, int pmType, int stdTemp)
        {
            FilterId = filterId; Blank = blank; Start = start; Duration = duration; PmType = pmType; StdTemp = stdTemp;
        }

        /// <summary>The line RSCH n and ADD answer with: id,blank,yyyy-MM-dd HH:mm:ss,DDd HHh MMm,pm,temp.</summary>
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "{0},{1},{2:yyyy-MM-dd HH:mm}:00,{3:00}d {4:00}h {5:00}m,{6},{7}",
            FilterId, Blank ? 1 : 0, Start, (int)Duration.TotalDays, Duration.Hours, Duration.Minutes, PmType, StdTemp);
    }

    /// <summary>The sampler's schedule commands and the binary records it sends over XMODEM.</summary>
    public static class Sampler
    {
        /// <summary>
        /// ADD id,blank,yyyyMMddHHmm,1d2h3m,pm,temp: the event added and shown back, or ADD FULL,
        /// or ADD ERROR n (1 id too long, 2 id in use, 3 blank not allowed, 4 start, 5 duration,
        /// 6 PM type, 7 standard temperature).
        /// </summary>
        public static string Add(InstrumentState state, string args)
        {
            bool dc = state.Family.Model.Contains("DC");
            if (state.Schedule.Count >= (dc ? 2 : 16)) return "ADD FULL";
            string[] f = args.Split(',').Select(s => s.Trim()).ToArray();
            if (f.Length != 6) return "ADD ERROR 0";
            if (f[0].Length > 8 || f[0].Length == 0) return "ADD ERROR 1";
            if (state.Schedule.Any(e => e.FilterId == f[0])) return "ADD ERROR 2";
            if (f[1] != "0" && (f[1] != "1" || dc)) return "ADD ERROR 3";
            if (!DateTime.TryParseExact(f[2], "yyyyMMddHHmm", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime start)) return "ADD ERROR 4";
            var parts = Regex.Matches(f[3], @"(\d+)([dhm])");
            var duration = TimeSpan.FromMinutes(parts.Cast<Match>().Sum(m => int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) * (m.Groups[2].Value == "d" ? 1440 : m.Groups[2].Value == "h" ? 60 : 1)));
            if (parts.Count == 0 || duration < TimeSpan.FromMinutes(1) || duration > TimeSpan.FromDays(31)) return "ADD ERROR 5";
            if (!int.TryParse(f[4], out int pm) || pm < 1 || pm > 6) return "ADD ERROR 6";
            if (!int.TryParse(f[5], out int temp) || temp < 0 || temp > 2) return "ADD ERROR 7";
            var added = new ScheduleEvent(f[0], f[1] == "1", start, duration, pm, temp);
            state.Schedule.Add(added);
            return "ADD " + added;
        }

        /// <summary>Samples that have ended: the schedule's, or one a day for the last three days.</summary>
        private static List<ScheduleEvent> Finished(InstrumentState state)
        {
            DateTime now = state.Now;
            if (state.Family.Layout == Layout.Eseq)
                return state.Schedule.Where(e => e.Start + e.Duration <= now).OrderBy(e => e.Start).ToList();
            return Enumerable.Range(1, 3).Reverse().Select(d => new ScheduleEvent("S" + d, false, now.Date.AddDays(-d), TimeSpan.FromDays(1), 1, 2)).ToList();
        }

        private static uint Seconds(DateTime t) => (uint)(t - new DateTime(1970, 1, 1)).TotalSeconds;

        private static double V(string header, DateTime t) => InstrumentState.Value(header, 0, t);

        /// <summary>User data records in the layout of the sampler family.</summary>
        public static byte[] UserData(InstrumentState state)
        {
            List<DateTime> times = state.Select(Log.Data, Range.All);
            if (state.Family.Layout == Layout.Text) return Encoding.ASCII.GetBytes(state.Csv(Log.Data, times, Range.All));
            var stream = new MemoryStream();
            var w = new BinaryWriter(stream);
            foreach (DateTime t in times)
            {
                double at = V("AT(C)", t), bp = V("BP(mmHg)", t), ft = V("FT(C)", t), flow = V("Flow(lpm)", t);
                w.Write(Seconds(t));
                switch (state.Family.Layout)
                {
                    case Layout.Eseq: // 24 bytes: time, 4 unused, ambient T, pressure, filter T, flow
                        w.Write(0); w.Write((float)at); w.Write((float)bp); w.Write((float)ft); w.Write((float)flow);
                        break;
                    case Layout.Sass2: // time, pressure, ambient T, board T, count, then id, filter T, flow
                        w.Write(bp); w.Write(at); w.Write(at + 5); w.Write(3);
                        for (int i = 1; i <= 3; i++) { w.Write(i); w.Write(ft + i * 0.1); w.Write(flow / 2 + i * 0.01); }
                        break;
                    case Layout.TSass: // time, ambient T, pressure, pump T, count, then item, filter T, actual, standard
                        w.Write(at); w.Write(bp); w.Write(at + 5); w.Write(2);
                        for (int i = 1; i <= 2; i++) { w.Write(i); w.Write(ft); w.Write(flow); w.Write(flow * 0.98); }
                        break;
                }
            }
            return stream.ToArray();
        }

        /// <summary>Event records, one per finished sample, in the layout of the sampler family.</summary>
        public static byte[] EventLog(InstrumentState state)
        {
            var stream = new MemoryStream();
            var w = new BinaryWriter(stream);
            foreach (ScheduleEvent e in Finished(state))
            {
                DateTime stop = e.Start + e.Duration, mid = e.Start.AddHours(e.Duration.TotalHours / 2);
                if (state.Family.Layout == Layout.Text)
                {
                    w.Write(Encoding.ASCII.GetBytes($"{e.FilterId},{e.Start:yyyy-MM-dd HH:mm},{stop:yyyy-MM-dd HH:mm},FINISHED\r\n"));
                    continue;
                }
                if (state.Family.Layout == Layout.Eseq)
                {
                    var r = new byte[512];
                    void Int(int at, long v) => BitConverter.GetBytes((int)v).CopyTo(r, at);
                    void Flt(int at, double v) => BitConverter.GetBytes((float)v).CopyTo(r, at);
                    void Txt(int at, string v) => Encoding.ASCII.GetBytes(v).CopyTo(r, at);
                    Int(0, Seconds(e.Start)); Int(32, Seconds(stop)); Txt(8, state.Family.Firmware);
                    BitConverter.GetBytes((ushort)1).CopyTo(r, 22); Txt(24, state.Serial); Txt(436, e.FilterId);
                    Txt(464, "POC"); Txt(468, "1"); BitConverter.GetBytes((ushort)e.PmType).CopyTo(r, 456); BitConverter.GetBytes((ushort)e.StdTemp).CopyTo(r, 458);
                    Int(316, (long)e.Duration.TotalSeconds); Int(320, (long)e.Duration.TotalSeconds + 3600); Int(432, 5);
                    Flt(188, V("Flow(lpm)", mid)); Flt(284, V("AT(C)", mid)); Flt(288, V("AT(C)", e.Start)); Flt(292, V("AT(C)", mid) + 2); Flt(300, V("FT(C)", mid));
                    Flt(44, V("AT(C)", mid)); Flt(48, V("AT(C)", e.Start) - 1); Flt(52, V("AT(C)", mid) + 1); Int(56, Seconds(e.Start)); Int(60, Seconds(mid));
                    Flt(92, V("BP(mmHg)", mid)); Flt(96, V("BP(mmHg)", mid) - 2); Flt(100, V("BP(mmHg)", mid) + 2); Int(104, Seconds(e.Start)); Int(108, Seconds(mid));
                    Flt(140, V("FT(C)", mid)); Flt(144, V("FT(C)", mid) - 2); Flt(148, V("FT(C)", mid) + 2); Int(152, Seconds(e.Start)); Int(156, Seconds(mid));
                    Flt(336, 16.6); Int(340, Seconds(mid));
                    w.Write(r);
                    continue;
                }
                // SASS 2 (T_EVENTO) and T-SASS share the head of the record.
                w.Write(Seconds(stop)); w.Write((ushort)e.PmType); w.Write((ushort)e.StdTemp);
                Fixed(w, state.Family.Firmware, 14); w.Write((ushort)1); Fixed(w, state.Serial, 8); Fixed(w, "POC 1", 20);
                w.Write(5); w.Write(Seconds(e.Start)); w.Write(Seconds(stop)); w.Write(0u); w.Write((uint)e.Duration.TotalSeconds); w.Write(0);
                bool tsass = state.Family.Layout == Layout.TSass;
                void Stat(int item, string name, double mean)
                {
                    w.Write(item); Fixed(w, name, 12);
                    if (tsass) { w.Write(mean); w.Write(mean); w.Write(mean); w.Write(0.1); w.Write(0.5); w.Write(mean - 1); w.Write(mean + 1); }
                    else { w.Write(0.0); w.Write(0.0); w.Write(mean); w.Write(mean + 1); w.Write(mean - 1); w.Write(mean - 1); w.Write(mean + 1); }
                    w.Write(Seconds(e.Start)); w.Write(Seconds(mid));
                    w.Write(0.0); w.Write(0.0);
                    if (tsass) { w.Write(mean); w.Write(mean); }
                }
                Stat(0, "Ambient", V("AT(C)", mid)); Stat(0, "Pressure", V("BP(mmHg)", mid)); Stat(0, "Pump Box", V("AT(C)", mid) + 5);
                w.Write(2);
                for (int i = 1; i <= 2; i++) { Stat(i, "Filter", V("FT(C)", mid)); w.Write(0u); }
                if (tsass)
                {
                    for (int list = 0; list < 2; list++) { w.Write(2); for (int i = 1; i <= 2; i++) { Stat(i, "Flow", V("Flow(lpm)", mid)); w.Write(0u); } }
                    w.Write(1); w.Write(1); w.Write(0u); w.Write(0u); w.Write(0.0);
                    w.Write((int)e.Duration.TotalSeconds + 3600); w.Write(0); w.Write(0.0); w.Write(0u);
                }
                else
                {
                    w.Write(2);
                    for (int i = 1; i <= 2; i++)
                    {
                        w.Write(i); Fixed(w, "Flow", 12); w.Write(0.0); w.Write(V("Flow(lpm)", mid)); w.Write(0.1); w.Write(0.5); w.Write(V("AT(C)", mid));
                        w.Write(0.0); w.Write(0.0); w.Write(0u); w.Write(0u); w.Write(0.0); w.Write(0.0); w.Write(0u);
                    }
                    w.Write(1); w.Write(1); w.Write(0u); w.Write(0u); w.Write(0.0);
                    w.Write((int)e.Duration.TotalSeconds + 3600); w.Write(0); w.Write(0.0); w.Write(0u);
                }
                w.Write(1); w.Write(1); w.Write(Seconds(mid)); w.Write(0.5);
                w.Write(1); w.Write(Seconds(e.Start.AddHours(3)));
            }
            return stream.ToArray();
        }

        private static void Fixed(BinaryWriter w, string text, int length)
        {
            var bytes = new byte[length];
            Encoding.ASCII.GetBytes(text.Length > length ? text.Substring(0, length) : text).CopyTo(bytes, 0);
            w.Write(bytes);
        }
    }

    /// <summary>
    /// Sends a payload with XMODEM-CRC: waits for the receiver's 'C', sends 128-byte blocks
    /// (SOH, number, inverse, data padded with 0x1A, CRC-16 high byte first), moves on at ACK,
    /// repeats at NAK, ends with EOT.
    /// </summary>
    public sealed class XmodemSender
    {
        private const byte Soh = 1, Eot = 4, Ack = 6, Nak = 21, Can = 24;
        private readonly byte[] _data;
        private readonly Action<byte[]> _write;
        private DateTime _since = DateTime.Now;
        private int _block = -1;
        private bool _eotSent;
        public bool Done { get; private set; }

        public XmodemSender(byte[] data, Action<byte[]> write)
        {
            _data = data;
            _write = write;
        }

        /// <summary>
        /// False for a byte that is not the receiver's: before the first 'C' it ends the
        /// transfer, as does an ESC (the program's abort) during it.
        /// </summary>
        public bool OnByte(byte b)
        {
            _since = DateTime.Now;
            if (b == 0x1B) Done = true;
            if (Done) return false;
            if (_block < 0)
            {
                if (b != (byte)'C' && b != Nak)
                {
                    Done = true;
                    return false;
                }
                _block = 0;
                Send();
                return true;
            }
            if (b == Ack)
            {
                if (_eotSent) Done = true;
                else { _block++; Send(); }
            }
            else if (b == Nak || b == (byte)'C') Send();
            else if (b == Can) Done = true;
            return true;
        }

        /// <summary>A receiver that does not start within a minute, or stops answering for 20 s, is given up.</summary>
        public void OnQuiet()
        {
            if (DateTime.Now - _since > TimeSpan.FromSeconds(_block < 0 ? 60 : 20)) Done = true;
        }

        private void Send()
        {
            if (_block * 128 >= _data.Length)
            {
                _eotSent = true;
                _write(new[] { Eot });
                return;
            }
            var frame = new byte[133];
            frame[0] = Soh;
            frame[1] = (byte)(_block + 1);
            frame[2] = (byte)~(_block + 1);
            for (int i = 0; i < 128; i++)
            {
                int at = _block * 128 + i;
                frame[3 + i] = at < _data.Length ? _data[at] : (byte)0x1A;
            }
            ushort crc = 0;
            for (int i = 3; i < 131; i++)
            {
                crc ^= (ushort)(frame[i] << 8);
                for (int j = 0; j < 8; j++) crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            frame[131] = (byte)(crc >> 8);
            frame[132] = (byte)crc;
            _write(frame);
        }
    }
}
