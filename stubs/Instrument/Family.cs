// Part of the stand-in instrument (see Program.cs), which plays an instrument for the program's
// own code on 127.0.0.1. Here: the instrument families it can be, with the settings each holds at start.
using System.Globalization;

namespace Instrument
{
    /// <summary>The command set an instrument speaks.</summary>
    public enum Mode { Bam, Handheld, Sampler, Tacmet }

    /// <summary>The remote screen it shows: none, a GUI text screen (BAM 1022 plugin), or the 40x8 LCD.</summary>
    public enum Screen { None, Gui, Lcd }

    /// <summary>The binary record layout of a sampler's XMODEM user data and event log.</summary>
    public enum Layout { None, Eseq, Sass2, TSass, Text }

    /// <summary>One instrument family: what it says it is, and what it holds when it starts.</summary>
    public sealed class Family
    {
        public string Name = "", Model = "", Part = "", Firmware = "";
        public Mode Mode;
        public Screen Screen;
        public Layout Layout;
        /// <summary>Single-key menus and no settings commands (legacy Gen 2 hardware, first generations).</summary>
        public bool Gen2;
        /// <summary>Answers ESC PT; its protocol setting switches it between Gen 3 and Gen 2 commands.</summary>
        public bool HasProtocol;
        /// <summary>Commands come as ESC command*checksum and replies go back framed the same way (ES-642).</summary>
        public bool Framed;
        /// <summary>Commands need no CR: a command ends when the line goes quiet (Model 804, 831).</summary>
        public bool NoCr;
        /// <summary>Settings are written only after ESC PW 7111 (136 Multi-Met).</summary>
        public bool SetNeedsPassword;
        /// <summary>Seconds between data records, and how many the data log holds.</summary>
        public int Period = 60, LogLength = 720;
        /// <summary>Data log and real-time channels, "Code(Unit)" comma-separated.</summary>
        public string Channels = "";
        public Dictionary<string, string> Seed = new Dictionary<string, string>();

        private const string BamChannels = "ConcRT(mg/m3),ConcHR(mg/m3),Flow(lpm),WS(m/s),WD(Deg),AT(C),RH(%),BP(mmHg)";
        private const string CounterChannels = "0.3um(cnt/L),0.5um(cnt/L),5.0um(cnt/L),10um(cnt/L),AT(C),RH(%)";
        private const string DustChannels = "PM1(mg/m3),PM2.5(mg/m3),PM4(mg/m3),PM10(mg/m3),TSP(mg/m3),AT(C),RH(%)";
        private const string SamplerChannels = "AT(C),BP(mmHg),FT(C),Flow(lpm)";
        private const string MetChannels = "WS(m/s),WD(Deg),AT(C),RH(%),BP(mbar)";
        private const string Sizes = "1 0.3u, 2 0.5u, 3 1.0u, 4 2.5u, 5 5.0u, 6 10.0u";

        // Settings each family's profile reads, with values its settings control can show.
        private static readonly string[] BamSeed = { "ID=1", "K=1.000", "ST=5", "CU=1", "PU=0", "CM=0", "CO=3", "CR=3", "HS=0", "IT=2", "LG=0", "PT=0-3", "TS=0", "AR 1=1", "AR 2=1" };
        private static readonly string[] Bam1022Seed = { "ID=1", "K=1.000", "ST=5", "CU=1", "CO=3", "CR=3", "HS=0", "LG=0", "TS=0", "RTPER=10", "TPRES=150", "TPER=0", "AR 1=1", "AR 2=1" };
        private static readonly string[] BcSeed = { "ID=1", "FLSP=1", "FTSP=25.0", "TPER=0", "TENA=1", "TLOAD=50.0", "SPOT=1", "TCARBON=1" };
        private static readonly string[] DustSeed = { "ST=60", "SH=0", "SN=1", "CM=0", "CU=0", "TU=0", "AB=1", "LN 1..30=LOC#" };
        private static readonly string[] CounterSeed = { "ID=1", "ST=60", "SH=0", "SN=1", "CU=0", "TU=0", "SR=0", "SF=1", "FA1=1000", "FA2=100", "FS1=0", "FS2=4", "RZ=" + Sizes };

        public static readonly Family[] All =
        {
            Bam("bam1020", "BAM-1020", Screen.Gui, BamSeed, hasProtocol: true, period: 3600),
            Bam("bam1020gen2", "BAM-1020 Gen 2", Screen.None, new string[0], gen2: true, period: 3600),
            Bam("bam1022", "BAM 1022", Screen.Gui, Bam1022Seed, period: 3600),
            Bam("ebam", "E-BAM", Screen.Gui, Bam1022Seed.Where(s => !s.StartsWith("LG")).ToArray()),
            Bam("ebamgen1", "E-BAM Gen 1", Screen.None, new string[0], gen2: true),
            Bam("esamplerv2", "E-Sampler", Screen.None, new[] { "ID=1", "ST=1", "STPER=0", "SM=0", "SPAN=0", "CU=1", "TU=0", "PU=2", "SU=0", "CR=3", "AR=1", "SK=1.00", "ASRC=0", "ALVL=0.500", "AACT=0", "ADLY=0", "BL=50", "DISPTO=2", "SS=#" },
                "ConcRT(mg/m3),Flow(lpm),WS(m/s),WD(Deg),AT(C),RH(%),BP(mmHg)"),
            Bam("esamplergen1", "E-Sampler Gen 1", Screen.None, new string[0], gen2: true),
            Bam("esamplerlegacy", "E-Sampler (Legacy Mode)", Screen.None, new string[0], gen2: true),
            Bam("opx1025", "OPX 1025", Screen.None, new[] { "ID=1", "PU=0", "ST=1", "TU=0", "STDT=2" }, "PM2.5(ug/m3),PM10(ug/m3),AT(C),RH(%),BP(mbar)"),
            Bam("bc1054", "BC 1054", Screen.None, BcSeed.Concat(new[] { "K 1..10=1.000", "TCARBON=0" }).ToArray(), "BC1(ng/m3),BC6(ng/m3),Flow(lpm),AT(C)"),
            Bam("bc1060", "BC 1060", Screen.Lcd, BcSeed.Concat(new[] { "K 1..2=1.000" }).ToArray(), "BC(ng/m3),UVPM(ng/m3),Flow(lpm),AT(C)"),
            Bam("c12", "C-12", Screen.Lcd, BcSeed, "BC(ng/m3),Flow(lpm),AT(C)"),
            Bam("es405", "ES-405", Screen.Lcd, BcSeed, "PM2.5(ug/m3),PM10(ug/m3),AT(C),RH(%)"),
            Bam("swift25", "SWIFT 25", Screen.None, new[] { "ID=1", "TU=0", "PU=0", "FT=0" }, "Flow(lpm),AT(C),BP(mbar)"),
            Bam("swift6", "SWIFT 6", Screen.None, new[] { "ID=1", "TU=0", "PU=0", "FT=0" }, "Flow(lpm),AT(C),BP(mbar)"),
            Bam("met136", "136 Multi-Met", Screen.Lcd, new[] { "ID=1", "SS=#", "ST=0" }, MetChannels, setNeedsPassword: true),
            Bam("automet580", "AutoMet 580", Screen.Lcd, new[] { "ID=1", "SS=#", "ST=0" }, MetChannels, setNeedsPassword: true),

            Handheld("aerocet531s", "Aerocet 531S", CounterChannels, "ID=1", "MM=0", "SH=0", "SM=0", "SR=0", "CU=0", "TU=0", "SK 1..6=1.00"),
            Handheld("aerocet532", "Aerocet 532", DustChannels, "MM=1", "CM=0", "ST=0", "SH=0", "SM=1", "CU=0", "TU=0", "SK 1..6=1.00", "LN 1..30=LOC#"),
            Handheld("dr528", "DR-528", DustChannels, DustSeed.Concat(new[] { "AL 1..8=#000" }).ToArray()),
            Handheld("dr324", "DR-324", DustChannels, DustSeed.Concat(new[] { "AL 1..4=#000" }).ToArray()),
            Handheld("es642", "ES-642", DustChannels, "ID=1", "SS=#", "SK=1.000", "AR=1", "AV=60 SEC", "SPA=1"),
            Handheld("gt324", "GT-324", CounterChannels, "ID=1", "RZ=" + Sizes, "CS=1 0.3u, 2 0.5u, 5 5.0u, 6 10.0u", "SM=1", "CU=0", "TU=0", "ST=60"),
            Handheld("model804", "Model 804", CounterChannels, "ID=1", "RZ=" + Sizes, "CS=1 0.3u, 2 0.5u, 5 5.0u, 6 10.0u", "SM=1", "CU=0", "ST=60", "SH=0"),
            Handheld("model831", "Model 831", DustChannels, "ID=00001", "SK1..5=1.00"),
            Handheld("gt521", "GT-521", CounterChannels, "ID=1", "ST=60", "HT=0", "ARR=1", "CS1=0.3", "CS2=5.0", "H1=1000", "HH1=2000", "H2=100", "HH2=200", "TA=40"),
            Handheld("gt521s", "GT-521S", CounterChannels, "ID=1", "CS=1 0.3u, 2 5.0u", "FA1=1000", "FA2=100", "ST=60", "SH=0", "SN=1", "CU=0", "TU=0", "SR=0", "SF=1"),
            Handheld("gt526s", "GT-526S", CounterChannels, CounterSeed),
            Handheld("gt526", "GT-526", CounterChannels, CounterSeed),
            Handheld("bt610", "BT-610", CounterChannels, CounterSeed.Concat(new[] { "PRT=0", "FD1=0", "FD2=0" }).ToArray()),
            Handheld("bt620", "BT-620", CounterChannels, CounterSeed.Concat(new[] { "PRT=0", "FD1=0", "FD2=0" }).ToArray()),

            Sampler("eseqfrm", "E-SEQ-FRM", Layout.Eseq, Screen.Gui),
            Sampler("efrmdc", "E-FRM DC", Layout.Eseq, Screen.Gui),
            Sampler("supersass2", "Super SASS 2", Layout.Sass2, Screen.None),
            Sampler("sass2", "SASS 2", Layout.Sass2, Screen.None),
            Sampler("isass", "I-SASS", Layout.Sass2, Screen.None),
            Sampler("psass", "P-SASS", Layout.Sass2, Screen.None),
            Sampler("tsass", "T-SASS", Layout.TSass, Screen.None),
            Sampler("supersass", "Super SASS", Layout.Text, Screen.None),

            new Family { Name = "tacmet", Model = "TACMET II", Mode = Mode.Tacmet, Part = "TAC-2", Firmware = "1.0", Channels = "WS(m/s),WD(Deg),AT(C),BP(mbar)", Seed = Parse(new[] { "SID=A1", "INTERVAL=2" }) },
        };

        private static Family Bam(string name, string model, Screen screen, string[] seed, string channels = BamChannels,
            bool gen2 = false, bool hasProtocol = false, bool setNeedsPassword = false, int period = 60)
            => new Family { Name = name, Model = model, Mode = Mode.Bam, Screen = screen, Seed = Parse(seed), Channels = channels, Gen2 = gen2, HasProtocol = hasProtocol,
                SetNeedsPassword = setNeedsPassword, Period = period, LogLength = period == 3600 ? 168 : 720, Part = "80000-1", Firmware = gen2 ? "R3.6" : "R4.1.2" };

        private static Family Handheld(string name, string model, string channels, params string[] seed)
            => new Family { Name = name, Model = model, Mode = Mode.Handheld, Seed = Parse(seed), Channels = channels, Period = 60, LogLength = 360,
                Framed = name == "es642", NoCr = name == "model804" || name == "model831", Part = "80400-2", Firmware = "V2.3" };

        private static Family Sampler(string name, string model, Layout layout, Screen screen)
            => new Family { Name = name, Model = model, Mode = Mode.Sampler, Layout = layout, Screen = screen, Channels = SamplerChannels, Period = 300, LogLength = 288,
                Seed = Parse(new[] { "ID=1" }), Part = "81500-1", Firmware = "V1.4" };

        /// <summary>
        /// "key=value" pairs; "K 1..10=v" stands for K 1 to K 10, and a '#' in the value for the
        /// index (or, without a range, the serial number).
        /// </summary>
        private static Dictionary<string, string> Parse(IEnumerable<string> pairs)
        {
            var seed = new Dictionary<string, string>();
            foreach (string pair in pairs)
            {
                int eq = pair.IndexOf('=');
                string key = pair.Substring(0, eq), value = pair.Substring(eq + 1);
                int dots = key.IndexOf("..", StringComparison.Ordinal);
                if (dots < 0)
                {
                    seed[key] = value;
                    continue;
                }
                int digits = dots;
                while (digits > 0 && char.IsDigit(key[digits - 1])) digits--;
                int from = int.Parse(key.Substring(digits, dots - digits), CultureInfo.InvariantCulture);
                int to = int.Parse(key.Substring(dots + 2), CultureInfo.InvariantCulture);
                for (int i = from; i <= to; i++)
                {
                    seed[key.Substring(0, digits) + i.ToString(CultureInfo.InvariantCulture)] = value.Replace("#", i.ToString(CultureInfo.InvariantCulture));
                }
            }
            return seed;
        }

        public static Family? Find(string name) => All.FirstOrDefault(f => f.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
    }
}
