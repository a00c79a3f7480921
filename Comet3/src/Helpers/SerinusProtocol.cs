using Comet3.Objects;
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Comet3.Helpers
{
    /// <summary>
    /// Framing, encoding and decoding for the Serinus binary protocol.
    /// </summary>
    internal static partial class SerinusProtocol
    {
        /// <summary>
        /// Start of text, instrument ID, command, end of text, length, message, check, end of
        /// transmission.
        /// </summary>
        public const byte Stx = 0x02;
        public const byte Etx = 0x03;
        public const byte Eot = 0x04;

        /// <summary>Everything in a frame that is not the message.</summary>
        public const int FrameOverhead = 7;

        /// <summary>"A maximum of 32 bytes can be sent in a request."</summary>
        public const int MaxRequestLength = 0x20;

        /// <summary>"A maximum of 255 bytes can be contained within a reply."</summary>
        public const int MaxReplyLength = 0xFF;

        /// <summary>The instrument ID of an instrument on a point-to-point connection.</summary>
        public const byte PointToPointId = 0x00;

        /// <summary>The highest instrument ID the protocol defines.</summary>
        public const byte MaxSerialId = 0xFE;

        /// <summary>The Serinus driver's fixed serial settings: 38400 baud, 8N1.</summary>
        public const int DefaultBaudRate = 38400;

        /// <summary>"A maximum of 32 parameters can be requested at a time."</summary>
        public const int MaxValuesPerGet = 0x20;

        /// <summary>"A maximum of 6 parameters can be set at a time."</summary>
        public const int MaxValuesPerSet = 6;

        /// <summary>The Serinus display is 240 x 128 pixels.</summary>
        public const int ScreenWidth = 240;
        public const int ScreenHeight = 128;

        /// <summary>Each block carries 30 bytes of every one of its 8 rows.</summary>
        public const int ScreenBytesPerRow = ScreenWidth / 8;
        public const int ScreenRowsPerBlock = ScreenHeight / ScreenBlockCount;
        public const int ScreenBlockCount = 16;

        /// <summary>30 bytes by 8 rows.</summary>
        public const int ScreenBlockBytes = ScreenBytesPerRow * ScreenRowsPerBlock;

        /// <summary>The whole screen: 240 x 128 bits.</summary>
        public const int ScreenBitmapBytes = ScreenWidth * ScreenHeight / 8;

        /// <summary>The text layout of the screen.</summary>
        public const int ScreenTextLines = 14;
        public const int ScreenTextColumns = 30;

        public static bool IsSerinus(DeviceInfo device) => IsSerinusModel(device?.Model);

        public static bool IsSerinusModel(string model)
            => model?.StartsWith(ModelPrefix, StringComparison.OrdinalIgnoreCase) ?? false;

        public const string ModelPrefix = "Serinus";

        /// <summary>
        /// The checksum is the exclusive OR of the instrument ID, the command, the length and every
        /// byte of the message, with the frame markers excluded.
        /// </summary>
        public static byte Checksum(byte serialId, byte command, ReadOnlySpan<byte> message)
        {
            // The length counts in the check as one byte; BuildFrame keeps messages at 255 bytes
            // or fewer, so the implicit narrowing never loses bits. For ID 1, command 1 and
            // message {0x32}: 0x01 ^ 0x01 ^ 0x01 ^ 0x32 = 0x33.
            var check = (byte)(serialId ^ command ^ message.Length);
            foreach (var value in message)
                check ^= value;
            return check;
        }

        public static byte[] BuildFrame(byte serialId, byte command, ReadOnlySpan<byte> message)
        {
            // The length travels in a single byte, so 255 is the most a frame can carry in either
            // direction; the 32-byte request limit is left to the callers.
            if (message.Length > MaxReplyLength)
                throw new ArgumentException($"A Serinus message holds at most {MaxReplyLength} bytes, not {message.Length}.", nameof(message));

            // Layout: STX, ID, command, ETX, length, message, check, EOT. ETX sits at index 3,
            // ahead of the message, and SerinusFrameReader relies on finding it there.
            var frame = new byte[message.Length + FrameOverhead];
            frame[0] = Stx;
            frame[1] = serialId;
            frame[2] = command;
            frame[3] = Etx;
            frame[4] = (byte)message.Length;
            message.CopyTo(frame.AsSpan(5));
            // The check is placed after the message and just before EOT, so its index moves with
            // the message length.
            frame[5 + message.Length] = Checksum(serialId, command, message);
            frame[6 + message.Length] = Eot;
            return frame;
        }

        public static class Command
        {
            public const byte Error = 0x00;
            public const byte GetValue = 0x01;
            public const byte GetLoggedData = 0x02;
            public const byte GetVersion = 0x03;
            public const byte SetValue = 0x04;
            public const byte GetInstrumentType = 0x05;
            public const byte Reset = 0x06;
            public const byte Clock = 0x07;
            public const byte GetScreen = 0x08;
            public const byte SendKeys = 0x09;
            public const byte GetLoggingConfig = 0x0F;
            public const byte SetCalibration = 0x12;
        }

        /// <summary>The guard text of a reset request, the ASCII "Really".</summary>
        public static readonly byte[] ResetGuard = System.Text.Encoding.ASCII.GetBytes("Really");

        /// <summary>Values are IEEE 754 singles, most significant byte first.</summary>
        public static float ReadSingle(ReadOnlySpan<byte> bytes) => BinaryPrimitives.ReadSingleBigEndian(bytes);

        /// <summary>The Serinus's three-byte floats. The fourth byte is taken as zero.</summary>
        public static float ReadSingle3(ReadOnlySpan<byte> bytes)
        {
            // The three bytes supply the sign, the exponent and the top 16 bits of the mantissa;
            // zeroing the fourth byte drops only the lowest mantissa bits.
            Span<byte> four = stackalloc byte[4];
            bytes[..3].CopyTo(four);
            four[3] = 0;
            return BinaryPrimitives.ReadSingleBigEndian(four);
        }

        public static void WriteSingle(Span<byte> destination, float value) => BinaryPrimitives.WriteSingleBigEndian(destination, value);

        public static byte[] SingleBytes(float value)
        {
            var bytes = new byte[4];
            WriteSingle(bytes, value);
            return bytes;
        }

        /// <summary>
        /// The 32-bit stamp every logged record carries: six bits of year above four of month,
        /// five of day, five of hour, six of minute and six of second.
        /// </summary>
        public static uint EncodeTimeStamp(DateTime time)
        {
            // Six bits hold a year offset from 0 to 63. Month, day and the time fields fit their
            // widths for any valid DateTime, so only the year needs a check.
            var year = time.Year - 2000;
            if (year is < 0 or > 63)
                throw new ArgumentOutOfRangeException(nameof(time), "A Serinus time stamp covers the years 2000 to 2063.");

            // 2024-03-05 12:30:15 packs as (24<<26)|(3<<22)|(5<<17)|(12<<12)|(30<<6)|15 =
            // 0x60CAC79F.
            return (uint)((year << 26) | (time.Month << 22) | (time.Day << 17)
                         | (time.Hour << 12) | (time.Minute << 6) | time.Second);
        }

        public static byte[] TimeStampBytes(DateTime time)
        {
            var bytes = new byte[4];
            BinaryPrimitives.WriteUInt32BigEndian(bytes, EncodeTimeStamp(time));
            return bytes;
        }

        public static bool TryDecodeTimeStamp(uint packed, out DateTime time)
        {
            // The year field has no mask because the shift leaves only its six bits, which always
            // gives a year from 2000 to 2063.
            var year = 2000 + (int)(packed >> 26);
            var month = (int)((packed >> 22) & 0x0F);
            var day = (int)((packed >> 17) & 0x1F);
            var hour = (int)((packed >> 12) & 0x1F);
            var minute = (int)((packed >> 6) & 0x3F);
            var second = (int)(packed & 0x3F);

            // The day is checked against the month length before DateTime is constructed, so a
            // corrupt stamp yields false rather than an exception.
            if (month is < 1 or > 12 || day is < 1 || day > DateTime.DaysInMonth(year, month)
                || hour > 23 || minute > 59 || second > 59)
            {
                time = default;
                return false;
            }

            time = new DateTime(year, month, day, hour, minute, second, DateTimeKind.Unspecified);
            return true;
        }

        public static bool TryDecodeTimeStamp(ReadOnlySpan<byte> bytes, out DateTime time)
        {
            if (bytes.Length < 4)
            {
                time = default;
                return false;
            }

            return TryDecodeTimeStamp(BinaryPrimitives.ReadUInt32BigEndian(bytes), out time);
        }

        /// <summary>
        /// A version reply: major version, minor version, build number.
        /// </summary>
        public static string FormatVersion(ReadOnlySpan<byte> message)
            => message.Length < 4
                ? Hex(message, 64)
                : string.Create(CultureInfo.InvariantCulture, $"{message[0]}.{message[1]:00}.{BinaryPrimitives.ReadUInt16BigEndian(message[2..]):0000}");

        public static bool TryParseIdentity(ReadOnlySpan<byte> message, out SerinusIdentity identity)
        {
            identity = SerinusIdentity.None;
            // Only the type byte is checked here; an analyser and a calibrator are told apart
            // later by the variant.
            if (message.Length < 5 || message[0] != SerinusIdentity.SerinusType)
                return false;

            identity = new SerinusIdentity(message[0], message[1], message[2], message[3], message[4]);
            return true;
        }

        /// <summary>
        /// A value reply: index/float pairs.
        /// </summary>
        public static Dictionary<int, float> ParseValues(ReadOnlySpan<byte> message)
        {
            var values = new Dictionary<int, float>();
            // Each entry is five bytes: an index and a big-endian float. Trailing bytes that do
            // not make a full entry are ignored, and a repeated index keeps its last value.
            for (var offset = 0; offset + 1 + 4 <= message.Length; offset += 1 + 4)
                values[message[offset]] = ReadSingle(message.Slice(offset + 1, 4));
            return values;
        }

        public static byte[] EncodeValues(IReadOnlyList<KeyValuePair<int, float>> values)
        {
            if (values.Count > MaxValuesPerSet)
                throw new ArgumentException($"Set IEEE Value takes at most {MaxValuesPerSet} parameters per request.", nameof(values));

            var message = new byte[values.Count * (1 + 4)];
            for (var i = 0; i < values.Count; i++)
            {
                if (values[i].Key is < 0 or > 0xFF)
                    throw new ArgumentOutOfRangeException(nameof(values), $"Parameter index {values[i].Key} is not a byte.");

                message[i * 5] = (byte)values[i].Key;
                WriteSingle(message.AsSpan(i * 5 + 1, 4), values[i].Value);
            }
            return message;
        }

        public static byte[] EncodeValueRequest(IReadOnlyList<int> indexes)
        {
            if (indexes.Count > MaxValuesPerGet)
                throw new ArgumentException($"Get IEEE Value takes at most {MaxValuesPerGet} parameters per request.", nameof(indexes));

            var message = new byte[indexes.Count];
            for (var i = 0; i < indexes.Count; i++)
            {
                if (indexes[i] is < 0 or > 0xFF)
                    throw new ArgumentOutOfRangeException(nameof(indexes), $"Parameter index {indexes[i]} is not a byte.");
                message[i] = (byte)indexes[i];
            }
            return message;
        }

        /// <summary>
        /// The clock is seven packed-BCD bytes: seconds, minutes, hours, day of month, month, day
        /// of week and two-digit year.
        /// </summary>
        public static bool TryParseClock(ReadOnlySpan<byte> message, out DateTime time)
        {
            time = default;
            if (message.Length < 7)
                return false;

            var second = FromBcd(message[0]);
            var minute = FromBcd(message[1]);
            var hour = FromBcd(message[2]);
            var day = FromBcd(message[3]);
            var month = FromBcd(message[4]);
            // Byte 5, the day of week, is not read; the date fixes it.
            var year = FromBcd(message[6]);

            // FromBcd returns -1 for a nibble above 9, so this rejects any byte that is not valid
            // BCD before a range check could accept it.
            if (second < 0 || minute < 0 || hour < 0 || day < 0 || month < 0 || year < 0)
                return false;

            var fullYear = 2000 + year;
            if (month is < 1 or > 12 || day is < 1 || day > DateTime.DaysInMonth(fullYear, month)
                || hour > 23 || minute > 59 || second > 59)
                return false;

            time = new DateTime(fullYear, month, day, hour, minute, second, DateTimeKind.Unspecified);
            return true;
        }

        public static byte[] EncodeClock(DateTime time)
        {
            // BCD holds two digits, so the year is stored as an offset from 2000.
            if (time.Year is < 2000 or > 2099)
                throw new ArgumentOutOfRangeException(nameof(time), "The Serinus clock covers the years 2000 to 2099.");

            return new[]
            {
                ToBcd(time.Second),
                ToBcd(time.Minute),
                ToBcd(time.Hour),
                ToBcd(time.Day),
                ToBcd(time.Month),
                ToBcd((int)time.DayOfWeek + 1),
                ToBcd(time.Year - 2000),
            };
        }

        private static int FromBcd(byte b) => (b >> 4) <= 9 && (b & 0x0F) <= 9 ? (b >> 4) * 10 + (b & 0x0F) : -1;
        /// <summary>
        /// Only correct for 0 to 99. For 59 this gives 0x59.
        /// </summary>
        private static byte ToBcd(int value) => (byte)((value / 10 << 4) | value % 10);

        /// <summary>
        /// A logged-data request: the time stamps of the start and the end of the window.
        /// </summary>
        public static byte[] EncodeLoggedDataRequest(DateTime start, DateTime end)
        {
            // The stamp encoding throws for years outside 2000 to 2063, so both ends must lie in
            // that range as well.
            if (end < start)
                throw new ArgumentException("The end of a logged-data window must not come before its start.", nameof(end));

            var message = new byte[8];
            BinaryPrimitives.WriteUInt32BigEndian(message.AsSpan(0, 4), EncodeTimeStamp(start));
            BinaryPrimitives.WriteUInt32BigEndian(message.AsSpan(4, 4), EncodeTimeStamp(end));
            return message;
        }

        public static readonly byte[] LoggedDataNext = { 0x00 };
        public static readonly byte[] LoggedDataRepeat = { 0x01 };

        /// <summary>
        /// A reply is a run of records — a value count and a four-byte time stamp, then that many
        /// values of an index and a three-byte float each — closed by a header whose count and
        /// stamp are both zero.
        /// </summary>
        public static bool TryParseLoggedRecords(ReadOnlySpan<byte> message, out List<SerinusRecord> records, out bool endMarker)
        {
            records = new List<SerinusRecord>();
            endMarker = false;
            var offset = 0;

            // Leaving the loop at the end of the message without a zero header gives true with
            // endMarker false, meaning more records are to come.
            while (offset < message.Length)
            {
                // A header cut short means a truncated reply, and the whole parse fails rather
                // than returning partial records.
                if (offset + 5 > message.Length)
                    return false;

                var groups = message[offset];
                var stamp = BinaryPrimitives.ReadUInt32BigEndian(message.Slice(offset + 1, 4));
                offset += 5;

                if (groups == 0 && stamp == 0)
                {
                    endMarker = true;
                    break;
                }

                // Each value is four bytes: a one-byte index followed by a three-byte float. A
                // record of 3 values therefore takes 5 + 12 = 17 bytes.
                if (offset + (groups * 4) > message.Length)
                    return false;

                var values = new List<SerinusValue>(groups);
                for (var i = 0; i < groups; i++)
                {
                    values.Add(new SerinusValue(message[offset], ReadSingle3(message.Slice(offset + 1, 3))));
                    offset += 4;
                }

                // A stamp that does not decode still produces a record, with a default Time, and
                // the raw stamp is kept.
                TryDecodeTimeStamp(stamp, out var time);
                records.Add(new SerinusRecord(time, stamp, values));
            }

            return true;
        }

        /// <summary>
        /// The request byte for one of the screen blocks.
        /// </summary>
        public static byte ScreenBlockRequest(int block)
        {
            if (block is < 0 or >= ScreenBlockCount)
                throw new ArgumentOutOfRangeException(nameof(block));
            // Block requests are 16 to 31, so blocks never share values with plain 0 to 15.
            return (byte)(ScreenBlockCount + block);
        }

        /// <summary>
        /// A block reply carries the block's bytes, optionally preceded by the block's request byte.
        /// </summary>
        public static bool TryCopyScreenBlock(ReadOnlySpan<byte> message, int block, byte[] bitmap)
        {
            if (bitmap.Length != ScreenBitmapBytes)
                throw new ArgumentException($"A screen bitmap is {ScreenBitmapBytes} bytes.", nameof(bitmap));
            if (block is < 0 or >= ScreenBlockCount)
                throw new ArgumentOutOfRangeException(nameof(block));
            if (message.Length < ScreenBlockBytes)
                return false;
            // Exactly 241 bytes means a leading request byte, which must match the block asked
            // for. Any other length of 240 or more is accepted, and its last 240 bytes are used.
            if (message.Length == ScreenBlockBytes + 1 && message[0] != ScreenBlockRequest(block))
                return false;

            // Blocks are stored in order: block 3 fills bytes 720 to 959, which are rows 24 to 31.
            message[^ScreenBlockBytes..].CopyTo(bitmap.AsSpan(block * ScreenBlockBytes));
            return true;
        }

        /// <summary>
        /// True when the pixel is lit. Bits are ordered least significant of the byte first.
        /// </summary>
        public static bool ScreenPixel(byte[] bitmap, int x, int y)
        {
            if (x is < 0 or >= ScreenWidth || y is < 0 or >= ScreenHeight)
                throw new ArgumentOutOfRangeException(x is < 0 or >= ScreenWidth ? nameof(x) : nameof(y));
            // Pixel (9, 2) is bit 1 of byte 2*30 + 1 = 61.
            return ((bitmap[(y * ScreenBytesPerRow) + (x >> 3)] >> (x & 7)) & 1) != 0;
        }

        /// <summary>
        /// Each byte is one character: its low seven bits plus 0x20, with the top bit marking
        /// highlighted text.
        /// </summary>
        public static void DecodeScreenText(ReadOnlySpan<byte> message, int firstLine, char[,] chars, bool[,] highlight)
        {
            if (firstLine is < 0 or >= ScreenTextLines)
                throw new ArgumentOutOfRangeException(nameof(firstLine));

            // A partial line at the end is ignored, and lines that would run past line 14 are
            // dropped.
            var lines = message.Length / ScreenTextColumns;
            for (var line = 0; line < lines && firstLine + line < ScreenTextLines; line++)
            {
                for (var column = 0; column < ScreenTextColumns; column++)
                {
                    var raw = message[line * ScreenTextColumns + column];
                    var unsigned = (raw & 0x7F) + 0x20;
                    // Code 0x5F and above would map to 0x7F or higher, which is not printable, so
                    // those codes show as a space.
                    chars[firstLine + line, column] = (char)(unsigned >= 0x7F ? ' ' : unsigned);
                    highlight[firstLine + line, column] = (raw & 0x80) != 0;
                }
            }
        }

        /// <summary>
        /// A one-byte error reply is the code itself; a longer one carries it in its second byte.
        /// </summary>
        public static int ErrorCode(ReadOnlySpan<byte> message)
            => message.Length switch
            {
                0 => -1,
                1 => message[0],
                _ => message[1],
            };

        public static string DescribeError(int code)
            => code switch
            {
                0 => "the instrument received a bad checksum",
                1 => "invalid parameter length",
                2 => "invalid parameter",
                3 => "internal data flash erase in progress",
                4 => "unsupported command",
                5 => "another process is collecting data",
                6 => "memory stick not connected",
                7 => "memory stick busy",
                _ => $"unknown instrument error {code}",
            };

        /// <summary>
        /// An erase, another collector or a busy memory stick; a missing memory stick never clears.
        /// </summary>
        public static bool IsTransientError(int code)
            => code is 3 or 5 or 7;

        /// <summary>
        /// A bad checksum may be retried as well.
        /// </summary>
        public static bool IsRetriableError(int code)
            => code == 0 || IsTransientError(code);

        public static class Parameter
        {
            public const int Gas1Instant = 50;
            public const int Gas2Instant = 51;
            public const int Gas3Instant = 52;
            public const int Gas1Average = 53;
            public const int InstrumentGain = 56;
            public const int SerialId = 57;
            public const int QuavolioId = 70;
            public const int GasFlow = 71;
            public const int GasPressure = 72;
            public const int AmbientPressure = 73;
            public const int CellTemperature = 75;
            public const int ChassisTemperature = 77;
            public const int InstrumentStatus = 83;
            public const int InstrumentState = 110;
            public const int InstrumentUnits = 116;
            public const int TrafficLight = 206;
            public const int LoggingPeriod = 212;
        }

        public static class Key
        {
            public const byte None = 160;
            public const byte Up = 222;
            public const byte Down = 246;
            public const byte Left = 188;
            public const byte Right = 190;
            public const byte PlusSpace = 163;
            public const byte MinusPeriod = 174;
            public const byte Green = 131;
            public const byte Amber = 132;
            public const byte Red = 133;

            public static byte Digit(int digit)
            {
                if (digit is < 0 or > 9)
                    throw new ArgumentOutOfRangeException(nameof(digit));
                return (byte)(176 + digit);
            }
        }

        public enum Calibration : byte
        {
            Span = 0x00,
            ZeroGas1 = 0x01,
            ZeroGas2 = 0x02,
            ZeroGas3 = 0x03,
        }
    }

    internal sealed class SerinusFrame
    {
        public SerinusFrame(byte serialId, byte command, byte[] message)
        {
            SerialId = serialId;
            Command = command;
            Message = message;
        }

        public byte SerialId { get; }
        public byte Command { get; }
        public byte[] Message { get; }

        public bool IsError => Command == SerinusProtocol.Command.Error;

        public byte[] ToBytes() => SerinusProtocol.BuildFrame(SerialId, Command, Message);

        public override string ToString() => $"ID {SerialId} cmd {Command} [{SerinusProtocol.Hex(Message, 64)}]";
    }

    internal enum SerinusFrameFault
    {
        /// <summary>No fault; the content may not be a complete frame yet.</summary>
        None,
        BadChecksum,
        BadFrameEnd,
    }

    /// <summary>
    /// Finds frames in a byte stream. A faulted frame is discarded and the search resumes one byte
    /// later, so a stray STX inside noise cannot swallow a good frame behind it.
    /// </summary>
    internal sealed class SerinusFrameReader
    {
        private readonly System.Collections.Generic.List<byte> _buffer = new();

        public int Pending => _buffer.Count;

        public void Append(ReadOnlySpan<byte> bytes)
        {
            foreach (var b in bytes)
                _buffer.Add(b);
        }

        public void Reset() => _buffer.Clear();

        public bool TryTake(out SerinusFrame? frame, out SerinusFrameFault fault)
        {
            frame = null;
            fault = SerinusFrameFault.None;

            while (true)
            {
                var start = _buffer.IndexOf(SerinusProtocol.Stx);
                if (start < 0)
                {
                    // Without an STX nothing can start a frame, so all buffered bytes are dropped.
                    _buffer.Clear();
                    return false;
                }
                if (start > 0)
                    _buffer.RemoveRange(0, start);

                // Five bytes reach the length byte; until then there is no way to tell whether
                // this STX opens a frame.
                if (_buffer.Count < 5)
                    return false;

                if (_buffer[3] == SerinusProtocol.Etx)
                    break;

                // An STX that does not open a frame is skipped one byte at a time.
                _buffer.RemoveAt(0);
            }

            var length = _buffer[4];
            var total = length + SerinusProtocol.FrameOverhead;
            // An incomplete frame stays buffered and reports no fault; the caller appends more
            // bytes and tries again.
            if (_buffer.Count < total)
                return false;

            var serialId = _buffer[1];
            var command = _buffer[2];
            var message = _buffer.GetRange(5, length).ToArray();
            var check = _buffer[5 + length];
            var end = _buffer[6 + length];

            if (end != SerinusProtocol.Eot || check != SerinusProtocol.Checksum(serialId, command, message))
            {
                // Only the STX is dropped, not the whole claimed frame, so a real frame starting
                // inside these bytes can still be found.
                _buffer.RemoveAt(0);
                fault = end == SerinusProtocol.Eot ? SerinusFrameFault.BadChecksum : SerinusFrameFault.BadFrameEnd;
                return false;
            }

            _buffer.RemoveRange(0, total);
            frame = new SerinusFrame(serialId, command, message);
            return true;
        }
    }
}
