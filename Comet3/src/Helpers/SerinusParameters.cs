/*
 * Turns a built-in text table of Serinus protocol parameters into a dictionary keyed by protocol
 * index, and answers lookups and formatting questions from it. The table is a string of
 * pipe-delimited rows. A lazily created parser splits it once into SerinusParameter objects, each
 * carrying a name, a description, an optional map from numeric answers to labels, and a flag for
 * bit-field parameters. Every lookup member reads through that shared dictionary, so the parsing
 * cost falls on the first lookup and not on type load. Two helpers turn raw values into text: one
 * lists the set bits of a status word by label, and the other renders a power-failure time stamp
 * as a date and time string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Comet3.Helpers;

/// <summary>
/// Reference data on the Serinus instrument parameters: names, descriptions and value labels
/// for the protocol indices 1 to 226.
/// </summary>
internal static class SerinusParameters
{
    /// <summary>The 180th postfix parameter holds a time stamp rather than numbers.</summary>
    public const int LastPowerFailure = 180;

    /// <summary>Every parameter the protocol defines, 1..<see cref="Count"/>.</summary>
    public const int Count = 226;

    /// <summary>
    /// Parse is passed as a delegate, not called, so the table is parsed on the first read of Value
    /// and not while static fields are initialised. The order matters because static initialisers
    /// run top to bottom and Table is assigned after this field. An eager call to Parse here would
    /// see Table still null and throw. Lazy's default thread-safe mode also makes concurrent first
    /// callers share a single parse result.
    /// </summary>
    private static readonly Lazy<Dictionary<int, SerinusParameter>> _byIndex = new(Parse);

    /// <summary>Entry table: <c>index|name|description|values</c> (see <see cref="Parse"/>).</summary>
    private static readonly string Table = new StringBuilder()
        .AppendLine("1|Cal/Zero Valve|0 = Zero, 1 = Cal|0=Zero;1=Cal")
        .AppendLine("2|Internal Span Valve|0 = Off, 1 = On|0=Off;1=On")
        .AppendLine("3|Positive Supply|Positive analog supply voltage|")
        .AppendLine("4|Gas 5 Avg.|Average of the Gas 5 readings over the averaging period (e.g. Nx)|")
        .AppendLine("5|Pregain|S30H linearisation coefficient gain|")
        .AppendLine("6|Sample/Cal Valve|0 = Sample, 1 = Cal/Zero|0=Sample;1=Cal/Zero")
        .AppendLine("7|NOx Measure Valve|0 = NO, 1 = NOx|0=NO;1=NOx")
        .AppendLine("8|NOx Bypass Valve|0 = NO, 1 = NOx|0=NO;1=NOx")
        .AppendLine("9|NOx Backgnd Valve|0 = Off, 1 = On|0=Off;1=On")
        .AppendLine("10|Valve Sequencing|0 = Off, 1 = On|0=Off;1=On")
        .AppendLine("11|LCD Contrast Pot|0 = Lightest, 255 = Darkest|")
        .AppendLine("12|SO2 Ref Zero Pot|S50 reference zero pot|")
        .AppendLine("13|CO Input Pot|S30 input pot|")
        .AppendLine("14|CO Reference Test Pot|Not used|")
        .AppendLine("15|CO Measure Pot|Not used|")
        .AppendLine("16|High Volt Adjust Pot|PMT high voltage adjust pot for S50 and S40|")
        .AppendLine("17|SO2 Lamp Adjust Pot|S50 lamp adjustment pot|")
        .AppendLine("18|O3 Lamp Adjust Pot|S10 lamp adjustment pot|")
        .AppendLine("19|O3 Meas. Zero Pot (C)|S10 signal zero measure (coarse)|")
        .AppendLine("20|O3 Meas. Zero Pot (F)|S10 signal zero measure (fine)|")
        .AppendLine("21|PMT Fan Pot|Optical bench fan speed control pot|")
        .AppendLine("22|Rear Fan Pot|Chassis fan speed control pot|")
        .AppendLine("23|Pump Fine Pot|Internal pump speed fine pot|")
        .AppendLine("24|Pump Coarse Pot|Internal pump speed coarse pot|")
        .AppendLine("25|Analog input 0|SO2 reference signal|")
        .AppendLine("26|Analog input 1|CO reference signal|")
        .AppendLine("27|Analog input 2|O3 reference signal|")
        .AppendLine("28|Analog input 3|SO2 and O3 lamp current|")
        .AppendLine("29|Analog input 4|Flow block pressure|")
        .AppendLine("30|Analog input 5|Cell pressure|")
        .AppendLine("31|Analog input 6|Ambient pressure|")
        .AppendLine("32|Analog input 7|Raw ADC calibration input|")
        .AppendLine("33|Analog input 8|Reserved|")
        .AppendLine("34|Analog input 9|Concentration data|")
        .AppendLine("35|Analog input 10|Reserved|")
        .AppendLine("36|Analog input 11|Reserved|")
        .AppendLine("37|Analog input 12|Raw A/D count for external analog input 0 (0-5 V = 0-32766)|")
        .AppendLine("38|Analog input 13|Raw A/D count for external analog input 1 (0-5 V = 0-32766)|")
        .AppendLine("39|Analog input 14|Raw A/D count for external analog input 2 (0-5 V = 0-32766)|")
        .AppendLine("40|Analog input 15|Reserved|")
        .AppendLine("41|CO Meas. Zero Pot (coarse)|S30 measure zero coarse adjustment pot|")
        .AppendLine("42|CO Meas. Zero Pot (fine)|S30 measure zero fine adjustment pot|")
        .AppendLine("43|SO2 Input Pot|SO2 measure signal gain pot|")
        .AppendLine("44|SO2 Ref. Gain Pot|SO2 reference signal gain pot|")
        .AppendLine("45|SO2 Meas. Zero Pot|SO2 measure zero pot|")
        .AppendLine("46|O3 Input Pot|O3 input signal gain pot|")
        .AppendLine("47|Diagnostic Test Pot|Diagnostic mode adjustment pot for all analysers except the S30|")
        .AppendLine("48|NOx Input Pot|PMT signal input gain control for NOx|")
        .AppendLine("49|PGA Gain|1, 2, 4, 8, 16, 32, 64, 128|")
        .AppendLine("50|Gas 1 Inst.|Primary gas concentration on the front screen (e.g. NO)|")
        .AppendLine("51|Gas 2 Inst.|Secondary gas concentration on the front screen (e.g. NOx)|")
        .AppendLine("52|Gas 3 Inst.|Calculated gas concentration on the front screen (e.g. NO2)|")
        .AppendLine("53|Gas 1 Avg.|Average of the Gas 1 readings over the averaging period|")
        .AppendLine("54|Gas 2 Avg.|Average of the Gas 2 readings over the averaging period|")
        .AppendLine("55|Gas 3 Avg.|Average of the Gas 3 readings over the averaging period|")
        .AppendLine("56|Instrument Gain|Current calibration value (default 1.0)|")
        .AppendLine("57|Serial ID|Multidrop or Bayern-Hessen gas ID|")
        .AppendLine("58|Bayern-Hessen ID|Multigas instruments only|")
        .AppendLine("59|Decimal Places|2 to 5|")
        .AppendLine("60|Noise|Instrument noise|")
        .AppendLine("61|Gas 1 Offset|An offset applied to Gas 1|")
        .AppendLine("62|Gas 3 Offset|An offset applied to Gas 3|")
        .AppendLine("63|Flow Temperature|Temperature of the flow block|")
        .AppendLine("64|Lamp Current|Lamp current in mA|")
        .AppendLine("65|Digital Supply|Digital supply voltage (should read close to 5 V)|")
        .AppendLine("66|Conc. Voltage|Concentration voltage|")
        .AppendLine("67|High Voltage|High voltage reading for the PMT|")
        .AppendLine("68|Ozonator|0 = Off, 1 = On|0=Off;1=On")
        .AppendLine("69|Control Loop|0 = Off, 1 = On (default On)|0=Off;1=On")
        .AppendLine("70|Quavolio ID|The Quavolio factory ID (formerly Diagnostic Mode)|")
        .AppendLine("71|Gas Flow|slpm|")
        .AppendLine("72|Gas Pressure|torr|")
        .AppendLine("73|Ambient Pressure|torr|")
        .AppendLine("74|12V Supply|The 12 V power supply voltage|")
        .AppendLine("75|Cell Temperature||")
        .AppendLine("76|Conv. Temperature|Converter temperature|")
        .AppendLine("77|Chassis Temperature||")
        .AppendLine("78|Manifold Temp.|Manifold temperature|")
        .AppendLine("79|Cooler Temperature||")
        .AppendLine("80|Mirror Temperature||")
        .AppendLine("81|Lamp Temperature||")
        .AppendLine("82|IZS Lamp Temperature|O3 lamp temperature|")
        .AppendLine("83|Instrument Status|Bit field; each bit is a condition|bits")
        .AppendLine("84|Reference Voltage|Volts|")
        .AppendLine("85|Calibration State|Read: 0 = Measure, 1 = Zero, 2 = Span. Write: 0 = Measure, 1 = Cycle, 2 = Zero, 3 = Span|0=Measure;1=Zero;2=Span")
        .AppendLine("86|Primary Raw Conc.|S40: before NOx background and gain|")
        .AppendLine("87|Secondary Raw Conc.|Multigas only; S40: before NOx background and gain|")
        .AppendLine("88|S40 Backgnd Conc.|NOx background concentration (before gain)|")
        .AppendLine("89|Cal. Pressure|Calibration pressure|")
        .AppendLine("90|Conv. Efficiency|Converter efficiency|")
        .AppendLine("91|Multidrop Baud Rate||0=1200 bps;1=2400 bps;2=4800 bps;3=9600 bps;4=14400 bps;5=19200 bps;6=38400 bps")
        .AppendLine("92|Analog Range AO 1|Maximum range value for the analog output|")
        .AppendLine("93|Analog Range AO 2|Maximum range value for the analog output|")
        .AppendLine("94|Analog Range AO 3|Maximum range value for the analog output|")
        .AppendLine("95|Output Type AO 1|1 = Voltage, 0 = Current|0=Current;1=Voltage")
        .AppendLine("96|Output Type AO 2|1 = Voltage, 0 = Current|0=Current;1=Voltage")
        .AppendLine("97|Output Type AO 3|1 = Voltage, 0 = Current|0=Current;1=Voltage")
        .AppendLine("98|Anlg Ofst/Rng AO1|Voltage offset or current range|0=0% or 0-20 mA;1=5% or 2-20 mA;2=10% or 4-20 mA")
        .AppendLine("99|Anlg Ofst/Rng AO2|Voltage offset or current range|0=0% or 0-20 mA;1=5% or 2-20 mA;2=10% or 4-20 mA")
        .AppendLine("100|Anlg Ofst/Rng AO3|Voltage offset or current range|0=0% or 0-20 mA;1=5% or 2-20 mA;2=10% or 4-20 mA")
        .AppendLine("101|F/Scale Volt AO 1|5.0 V calibration value|")
        .AppendLine("102|F/Scale Volt AO 2|5.0 V calibration value|")
        .AppendLine("103|F/Scale Volt AO 3|5.0 V calibration value|")
        .AppendLine("104|Z Adj Volt AO 1|0.5 V calibration value|")
        .AppendLine("105|Z Adj Volt AO 2|0.5 V calibration value|")
        .AppendLine("106|Z Adj Volt AO 3|0.5 V calibration value|")
        .AppendLine("107|Negative Supply|Negative analog supply|")
        .AppendLine("108|Digital Outputs|One byte, the most recent state of the digital outputs|")
        .AppendLine("109|Digital Inputs|One byte, the most recent state of the digital inputs|")
        .AppendLine("110|Instrument State|Measurement cycle state|0=Sample Fill;1=Sample Measure;2=Sample Fill Aux;3=Sample Measure Aux;4=Sample Fill Aux2;5=Sample Measure Aux2;6=Background Fill;7=Background Measure;8=Background Purge;9=Background Fill Aux;10=Background Measure Aux;11=Zero Fill;12=Zero Measure;13=Zero Fill Aux;14=Zero Measure Aux;15=Zero Fill Aux2;16=Measure Aux2;17=Background Fill Zero;18=Background Measure Zero;19=Span Fill;20=Span Measure;21=Span Fill Aux;22=Span Measure Aux;23=Span Fill Aux2;24=Span Measure Aux2;25=Background Fill Span;26=Background Measure Span;27=Background Purge Span;28=Electronic Zero Adjust;29=Instrument Warm Up;30=Background Adjust Fill;31=Background Adjust Measure")
        .AppendLine("111|CO Lin. Factor A|CO linearisation factor A|")
        .AppendLine("112|CO Lin. Factor B|CO linearisation factor B|")
        .AppendLine("113|CO Lin. Factor C|CO linearisation factor C|")
        .AppendLine("114|CO Lin. Factor D|CO linearisation factor D|")
        .AppendLine("115|CO Lin. Factor E|CO linearisation factor E|")
        .AppendLine("116|Instrument Units||0=ppm;1=ppb;2=ppt;3=mg/m3;4=ug/m3;5=ng/m3;6=%")
        .AppendLine("117|Backgnd Meas. Time|Seconds; changes last until the instrument restarts|")
        .AppendLine("118|Sample Fill Time|Seconds; changes last until the instrument restarts|")
        .AppendLine("119|Sample Measure Time|Seconds; changes last until the instrument restarts|")
        .AppendLine("120|Aux Measure Time|Seconds; changes last until the instrument restarts|")
        .AppendLine("121|Aux Smpl. Fill Time|Seconds; changes last until the instrument restarts|")
        .AppendLine("122|Backgnd Fill Time|Seconds; changes last until the instrument restarts|")
        .AppendLine("123|Zero Fill Time|Seconds; changes last until the instrument restarts|")
        .AppendLine("124|Zero Measure Time|Seconds; changes last until the instrument restarts|")
        .AppendLine("125|Span Fill Time|Seconds; changes last until the instrument restarts|")
        .AppendLine("126|Span Measure Time|Seconds; changes last until the instrument restarts|")
        .AppendLine("127|O3 Gen Coeff D|O3 generator coefficient D|")
        .AppendLine("128|Backgnd Pause Time|Seconds|")
        .AppendLine("129|Bkgnd Intrleav Fact|Background interleave factor|")
        .AppendLine("130|Cal. Pressure 2|Calibration pressure for the 2nd gas|")
        .AppendLine("131|2nd Instrument Gain|S40 set to multiple gains only: the second gas gain (NO), default 1.0|")
        .AppendLine("132|Background voltage|Volts|")
        .AppendLine("133|Perm Rate|Permeation rate of the gas in ng/min|")
        .AppendLine("134|Perm Flow|Flow past the permeation chamber during internal span, ml/min|")
        .AppendLine("135|Perm Oven Setpoint|Target temperature of the permeation oven, default 50 C|")
        .AppendLine("136|Perm Oven Temp|Permeation oven temperature, C|")
        .AppendLine("137|Ozone Target|Ozone target for S10 IZS ozone generation|")
        .AppendLine("138|Conc Adjusted 1|Concentration in ppm before filtering|")
        .AppendLine("139|Conc Adjusted 2|Concentration in ppm before filtering|")
        .AppendLine("140|Conc Adjusted 3|Concentration in ppm before filtering|")
        .AppendLine("141|Correlation Wheel Count|Revolutions in the last second|")
        .AppendLine("142|Correlation Wheel Frequency|rpm|")
        .AppendLine("143|IR Source|The S30 IR source voltage|")
        .AppendLine("144|Background (hrs)|Background interval in hours: 0 disabled, 0.25 every 15 minutes, 1 hourly, 24 daily|")
        .AppendLine("145|Cycle Time|Minutes|")
        .AppendLine("146|CO Cooler Pot|CO cooler voltage adjustment pot|")
        .AppendLine("147|CO Source Pot|CO source voltage adjustment pot|")
        .AppendLine("148|CO Test Meas. Pot|Diagnostics use only|")
        .AppendLine("149|CO Test Ref. Pot|Diagnostics use only|")
        .AppendLine("150|O3 Ref Average|S10 background average|")
        .AppendLine("151|PTF Correction (gas 1)|Pressure, temperature and flow compensation factor for the first gas|")
        .AppendLine("152|PTF Correction (gas 2)|Pressure, temperature and flow compensation factor for the second gas|")
        .AppendLine("153|Inst. Cell Pressure|Instantaneous cell pressure|")
        .AppendLine("154|Manifold Pressure|Manifold pressure in S40 instruments|")
        .AppendLine("155|Cell Press. (gas1)|Cell pressure for Gas 1|")
        .AppendLine("156|Cell Press. (gas2)|Cell pressure for Gas 2|")
        .AppendLine("157|Cell Press. (Bgnd)|Cell pressure when in background|")
        .AppendLine("158|Background|0 = measuring a gas sample, 1 = measuring background air|0=Sample;1=Background")
        .AppendLine("159|Gas To Measure|S51 only|0=Both gases;1=SO2 only;2=H2S only")
        .AppendLine("160|Valve States|Diagnostic use only|")
        .AppendLine("161|Temperature Units||0=C;1=F;2=K")
        .AppendLine("162|Pressure Units||0=torr;1=psi;2=mbar;3=atm;4=kPa")
        .AppendLine("163|Averaging Period|11 and 12 from V3.57.001; 13 to 19 from build 10800 (V3.87.0)|0=1 Min;1=3 Mins;2=5 Mins;3=10 Mins;4=15 Mins;5=30 Mins;6=1 Hr;7=4 Hrs;8=8 Hrs;9=12 Hrs;10=24 Hrs;11=4 hrs/hr;12=8 hrs/hr;13=2 Mins;14=4 Mins;15=6 Mins;16=12 Mins;17=20 Mins;18=2 Hrs;19=6 Hrs")
        .AppendLine("164|Filter Type||0=No filter;1=Kalman filter;2=10 sec filter;3=30 sec filter;4=60 sec filter;5=90 sec filter;6=300 sec filter;7=Adaptive filter")
        .AppendLine("165|NO2 Filter enabled|0 = Disabled, 1 = Enabled|0=Disabled;1=Enabled")
        .AppendLine("166|Background Interval|Deprecated: readable, writes have no effect; use parameter 144|0=24 Hrs;1=12 Hrs;2=8 Hrs;3=6 Hrs;4=4 Hrs;5=2 Hrs;6=Disabled")
        .AppendLine("167|Service (COM1) Baud|Serial baud rate|0=1200 bps;1=2400 bps;2=4800 bps;3=9600 bps;4=14400 bps;5=19200 bps;6=38400 bps")
        .AppendLine("168|Multidrop (COM2) Baud|Serial baud rate|0=1200 bps;1=2400 bps;2=4800 bps;3=9600 bps;4=14400 bps;5=19200 bps;6=38400 bps")
        .AppendLine("169|Service Protocol||0=EC9800;1=Bayern-Hessen;2=Advanced;3=Modbus")
        .AppendLine("170|Multidrop Protocol||0=EC9800;1=Bayern-Hessen;2=Advanced;3=Modbus")
        .AppendLine("171|AO1 Over Range|The upper concentration range when over-ranging is enabled|")
        .AppendLine("172|AO2 Over Range|The upper concentration range when over-ranging is enabled|")
        .AppendLine("173|AO3 Over Range|The upper concentration range when over-ranging is enabled|")
        .AppendLine("174|AO1 Over-Ranging||0=Disabled;1=Enabled;2=Enabled and active")
        .AppendLine("175|AO2 Over-Ranging||0=Disabled;1=Enabled;2=Enabled and active")
        .AppendLine("176|AO3 Over-Ranging||0=Disabled;1=Enabled;2=Enabled and active")
        .AppendLine("177|Heater Set Point|Cell heater set point, C|")
        .AppendLine("178|PMT High Volt. Pot|High voltage pot setting|")
        .AppendLine("179|PMT Test LED Pot|PMT test LED intensity controller pot|")
        .AppendLine("180|Last Power Failure|4-byte time stamp of the last power failure|")
        .AppendLine("181|Inst Manifold Pres.|Manifold pressure in S40 instruments (instantaneous)|")
        .AppendLine("182|Cell Press. (gas5)|Cell pressure for Gas 5 (Nx)|")
        .AppendLine("183|Gas 4 Inst.|Calculated gas concentration on the front screen (e.g. NH3)|")
        .AppendLine("184|Gas 4 Avg.|Average of the Gas 4 readings over the averaging period (e.g. NH3)|")
        .AppendLine("185|Gas 5 Inst.|Calculated gas concentration on the front screen (e.g. Nx)|")
        .AppendLine("186|NH3 Conv. Efficiency||")
        .AppendLine("187|Cell/Lamp Duty Cycle||")
        .AppendLine("188|Mirror T. Duty Cycle||")
        .AppendLine("189|Flow Temp Duty Cycle||")
        .AppendLine("190|Cooler T. Duty Cycle||")
        .AppendLine("191|Conv Temp Duty Cycle||")
        .AppendLine("192|CO Conv T Duty Cycle||")
        .AppendLine("193|F/Scale Curr AO 1|20 mA calibration value|")
        .AppendLine("194|F/Scale Curr AO 2|20 mA calibration value|")
        .AppendLine("195|F/Scale Curr AO 3|20 mA calibration value|")
        .AppendLine("196|Z Adj Curr AO 1|4 mA calibration value|")
        .AppendLine("197|Z Adj Curr AO 2|4 mA calibration value|")
        .AppendLine("198|Z Adj Curr AO 3|4 mA calibration value|")
        .AppendLine("199|Ext Analog Input 1|External analog input after the multiplier and offset|")
        .AppendLine("200|Ext Analog Input 2|External analog input after the multiplier and offset|")
        .AppendLine("201|Ext Analog Input 3|External analog input after the multiplier and offset|")
        .AppendLine("202|Conv Set Point|Converter set point|")
        .AppendLine("203|Cal. Pressure 3|Calibration pressure 3|")
        .AppendLine("204|PTF Correction (gas 3)|Pressure, temperature and flow compensation factor for the third gas|")
        .AppendLine("205|Dilution Ratio|The current dilution ratio (default 1.0)|")
        .AppendLine("206|Traffic Light|State of the status light|0=Green;1=Amber;2=Off;3=Red")
        .AppendLine("207|Network Protocol||0=EC9800;1=Bayern-Hessen;2=Advanced;3=Modbus")
        .AppendLine("208|Gas 4 Offset|An offset applied to Gas 4|")
        .AppendLine("209|O3 GEN Fine Pot|Ozone generator control, DAC 0..64535|")
        .AppendLine("210|O3 Gen Lamp Current|mA|")
        .AppendLine("211|O3 GEN Coarse Pot|Repeat of parameter 209|")
        .AppendLine("212|Logging Period|The data logging period in seconds (1..86400)|")
        .AppendLine("213|O3 Gen Coeff A|Ozone generator coefficient A (coefficient D is parameter 127)|")
        .AppendLine("214|O3 Gen Coeff B|Ozone generator coefficient B|")
        .AppendLine("215|O3 Gen Coeff C|Ozone generator coefficient C|")
        .AppendLine("216|Meas. Count|S60 measure count|")
        .AppendLine("217|Sig. Count 1|S60 signal count|")
        .AppendLine("218|Sig. Count 2|S60 signal count|")
        .AppendLine("219|Sig. Count 3|S60 signal count|")
        .AppendLine("220|Sig. Count 4|S60 signal count|")
        .AppendLine("221|Signal Voltage|S60 signal voltage|")
        .AppendLine("222|LED Drive|S60 LED drive value|")
        .AppendLine("223|Third Instrument Gain|S44 set to multiple gains only: the third gas gain (Nx), default 1.0|")
        .AppendLine("224|Legacy PTF Method|S40 variants only; added in build 10800, defaults to 1|0=New PTF calculation;1=Legacy PTF calculation (from ML)")
        .AppendLine("225|Chassis Humidity|S30 on Rev P or later boards: humidity inside the instrument, %|")
        .AppendLine("226|Opto Strength|Rev P or later boards: optical signal strength|")
        .ToString();

    private const string BaudLabels =
        "0=1200 bps;1=2400 bps;2=4800 bps;3=9600 bps;4=14400 bps;5=19200 bps;6=38400 bps";

    private const string ProtocolLabels = "0=EC9800;1=Bayern-Hessen;2=Advanced;3=Modbus";
    private const string OffsetLabels = "0=0% or 0-20 mA;1=5% or 2-20 mA;2=10% or 4-20 mA";
    private const string OverRangeLabels = "0=Disabled;1=Enabled;2=Enabled and active";

    /// <summary>All 226 parameters by protocol index (1-based).</summary>
    public static IReadOnlyDictionary<int, SerinusParameter> All => _byIndex.Value;

    /// <summary>Looks up a parameter; returns <c>false</c> when the index is outside 1..<see cref="Count"/>.</summary>
    public static bool TryGet(int index, out SerinusParameter parameter) => _byIndex.Value.TryGetValue(index, out parameter!);

    /// <summary>Looks up a parameter; an unknown index returns a placeholder rather than throwing.</summary>
    public static SerinusParameter Get(int index) =>
        TryGet(index, out var parameter) ? parameter : new SerinusParameter(index, $"Parameter {index}", string.Empty, null, false);

    /// <summary>The display name of a parameter; unknown indices fall back to <c>"Parameter n"</c>.</summary>
    public static string Name(int index) => Get(index).Name;

    /// <summary>Formats the last power failure time stamp (parameter 180), empty when it is not a date.</summary>
    public static string DescribePowerFailure(float value)
    {
        // Rejects any value the uint cast below could not hold: NaN, negatives, and anything from
        // 2^32 up, which also catches positive infinity. Each of these yields an empty string
        // rather than an exception or a wrapped number. The largest float below 2^32 is
        // 4294967040, so rounding an accepted value can never push it out of range.
        if (float.IsNaN(value) || value < 0 || value >= 4294967296f)
            return string.Empty;

        // The float widens to double for Math.Round, which rounds halves to the nearest even
        // number before the cast to whole seconds. So 2.5 becomes 2 and 3.5 becomes 4.
        var seconds = (uint)Math.Round(value);
        // Decodes the seconds count as it stands first, and only when that fails tries again with
        // 64 subtracted; the first attempt that succeeds supplies time. When both fail the caller
        // gets an empty string, the same result as for an out-of-range input, so the caller cannot
        // tell the two cases apart.
        if (!SerinusProtocol.TryDecodeTimeStamp(seconds, out var time) &&
            !SerinusProtocol.TryDecodeTimeStamp(seconds - 64, out time))
            return string.Empty;
        // The fixed pattern gives a four-digit year and a two-digit month, day, 24-hour hour and
        // minute, separated by dashes, a space and a colon. Seconds are dropped. Invariant culture
        // keeps the digits and separators the same whatever the machine's regional settings are.
        return time.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
    }

    /// <summary>The status bit labels (parameter 83). Bit 1 is not reported by <see cref="DescribeStatus"/>.</summary>
    public static readonly IReadOnlyList<string> StatusBits = new[]
    {
        "Warm-up",
        "Volumetric units",
        "Background",
        "Span mode",
        "Zero mode",
        "Out of service",
        "High voltage failure",
        "System power failure",
        "Reference voltage failure",
        "Cell temperature failure",
        "Cooler failure",
        "Converter failure",
        "Correlation wheel failure",
        "Lamp source failure",
        "Flow fault",
        "System error",
    };

    /// <summary>Parameters polled for the live read-out.</summary>
    public static readonly IReadOnlyList<int> DefaultRealTime = new[] { 50, 51, 52, 53, 54, 55, 56, 71, 72, 73, 75, 77, 83, 110, 206 };

    /// <summary>
    /// Describes a status word by its active bits; returns <c>"OK"</c> when none are set.
    /// </summary>
    public static string DescribeStatus(uint status)
    {
        // Labels are collected in bit order, lowest bit first, so the joined text lists conditions
        // in the same order as StatusBits.
        var labels = new List<string>();
        // The loop stops at the label count, so it examines only bits 0 to 15 and ignores any set
        // bit above 15. Bit 1 is skipped even when set, so its label never appears in the result.
        for (var bit = 0; bit < StatusBits.Count; bit++)
            if (bit != 1 && (status >> bit & 1) != 0)
                labels.Add(StatusBits[bit]);
        // Worked example: status 5 sets bits 0 and 2 and gives "Warm-up, Background". Status 2
        // sets only bit 1, which is skipped, so the list stays empty and the result is "OK", the
        // same as for status 0.
        return labels.Count == 0 ? "OK" : string.Join(", ", labels);
    }

    /// <summary>
    /// Builds the index dictionary from Table in a single pass and is reached only through the Lazy
    /// field, which keeps its result. Each row is cut into index, name, description and value
    /// specification. The specification decides whether the parameter gets a label map, a bit-field
    /// flag, or neither.
    /// </summary>
    private static Dictionary<int, SerinusParameter> Parse()
    {
        // Keys come from the number in each row's first field, not from the row's position, so
        // lookups by protocol index work whatever order the rows are in.
        var all = new Dictionary<int, SerinusParameter>();
        // AppendLine ends each row with the platform newline. Where that newline is CR LF,
        // splitting on the line feed alone leaves a carriage return on each row, which the Trim
        // below removes. The final AppendLine also leaves one empty piece after the last row.
        foreach (var line in Table.Split('\n'))
        {
            // Trimming strips the stray carriage return and any surrounding spaces, so the index
            // field parses cleanly.
            var row = line.Trim();
            // Skips the empty piece after the final newline, and any blank row, so int.Parse never
            // sees them and throws.
            if (row.Length == 0) continue;
            // Fields are split at every pipe, so a pipe inside a name or description would shift
            // the later fields; table text must avoid that character. A row such as 75|Cell
            // Temperature|| splits into four pieces, and the last two are empty.
            var fields = row.Split('|');
            // The first field must be a plain integer; a malformed one throws FormatException,
            // which surfaces from whichever lookup first touched the dictionary. Invariant culture
            // makes the parse independent of the machine's number settings.
            var index = int.Parse(fields[0], CultureInfo.InvariantCulture);
            // The length checks let short rows through: a row holding only an index gets an empty
            // name, description and specification instead of an IndexOutOfRangeException.
            var name = fields.Length > 1 ? fields[1].Trim() : string.Empty;
            var description = fields.Length > 2 ? fields[2].Trim() : string.Empty;
            // The fourth field is the value specification. It is empty for plain numeric
            // parameters, the word bits for a bit field, or a semicolon-separated list of
            // number=label pairs. Any fields after the fourth are ignored.
            var specification = fields.Length > 3 ? fields[3].Trim() : string.Empty;

            // Labels "0=A;1=B" decode a numeric answer; "bits" marks a bit field (parameter 83).
            Dictionary<int, string>? values = null;
            // Only the exact lowercase word bits sets the flag. Such a row builds no label map, so
            // a bit-field parameter ends up with bits true and values null.
            var bits = specification is "bits";
            // A label map is built only for a non-empty specification other than bits. An empty
            // specification leaves values null, which is how plain numeric parameters such as 75
            // or 77 are stored.
            if (specification.Length > 0 && !bits)
            {
                // Each row gets a new map, so parameters whose label text is identical, such as
                // the three output types 95 to 97, hold separate dictionaries.
                values = new Dictionary<int, string>();
                // Pieces are not trimmed before the search for the equals sign. int.Parse with its
                // default integer style accepts spaces around the number, and the label text is
                // trimmed after it is cut out.
                foreach (var label in specification.Split(';'))
                {
                    // Each pair is split at its first equals sign, so a label may itself contain
                    // one. Pieces with no equals sign (result -1) or starting with one (result 0)
                    // are skipped. For example, 2=10% or 4-20 mA gives key 2 and label "10% or
                    // 4-20 mA". A key that is not an integer throws FormatException. A repeated
                    // key keeps the later label, because the map is written by indexer.
                    var equals = label.IndexOf('=');
                    if (equals > 0)
                        values[int.Parse(label.AsSpan(0, equals), CultureInfo.InvariantCulture)] =
                            label[(equals + 1)..].Trim();
                }
            }

            // Indexer assignment, unlike Add, means a repeated index in the table replaces the
            // earlier row instead of throwing; the last row with that number wins.
            all[index] = new SerinusParameter(index, name, description, values, bits);
        }

        // Returned to the Lazy field, which keeps this one instance and serves it to every lookup.
        // All exposes it typed as IReadOnlyDictionary.
        return all;
    }
}
