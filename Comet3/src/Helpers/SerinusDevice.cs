using Comet3.Helpers;
using System;
using System.Collections.Generic;
using System.Globalization;
using static Comet3.Helpers.SerinusProtocol;

namespace Comet3.Helpers
{
    /// <summary>
    /// What an instrument reports about itself. Serinus analysers and calibrators share the type
    /// and are told apart by the variant.
    /// </summary>
    internal readonly struct SerinusIdentity
    {
        public const byte SerinusType = 131;
        public const byte CalibratorVariant = 200;

        public static readonly SerinusIdentity None;

        public SerinusIdentity(byte type, byte variant, byte subType, byte range, byte hardware)
        {
            Type = type;
            Variant = variant;
            SubType = subType;
            Range = range;
            Hardware = hardware;
        }

        public byte Type { get; }
        public byte Variant { get; }
        public byte SubType { get; }
        public byte Range { get; }
        public byte Hardware { get; }

        public bool IsSerinus => Type == SerinusType;
        public bool IsCalibrator => IsSerinus && Variant == CalibratorVariant;
        public bool IsAnalyser => IsSerinus && !IsCalibrator;

        public string ModelName => !IsSerinus
            ? string.Empty
            : IsCalibrator
                ? string.Create(CultureInfo.InvariantCulture, $"{ModelPrefix} Cal {(SubType + 1) * 1000}")
                : string.Create(CultureInfo.InvariantCulture, $"{ModelPrefix} {Variant + SubType}");

        public string RangeName => Range switch
        {
            0 => "Standard",
            1 => "High",
            2 => "Trace",
            _ => Range.ToString(System.Globalization.CultureInfo.InvariantCulture),
        };

        public bool HasInternalPump => Hardware == 1;

        public override string ToString() => !IsSerinus ? $"type {Type}" : ModelName;
    }

    /// <summary>
    /// One field of a logged record.
    /// </summary>
    internal readonly record struct SerinusValue(byte Index, float Value);

    /// <summary>
    /// One logged record: its time stamp and the values logged with it. A stamp that does not
    /// decode leaves <see cref="Time"/> at its default.
    /// </summary>
    internal sealed class SerinusRecord
    {
        public SerinusRecord(DateTime time, uint rawTimeStamp, IReadOnlyList<SerinusValue> values)
        {
            Time = time;
            RawTimeStamp = rawTimeStamp;
            Values = values;
        }

        public DateTime Time { get; }

        /// <summary>
        /// A real stamp can never decode to the default DateTime, because its year is at least
        /// 2000.
        /// </summary>
        public bool HasTime => Time != default;

        public uint RawTimeStamp { get; }

        public IReadOnlyList<SerinusValue> Values { get; }

        public bool TryGet(int index, out float value)
        {
            foreach (var v in Values)
            {
                if (v.Index == index)
                {
                    value = v.Value;
                    return true;
                }
            }
            // Records with repeated indexes return the first match.
            value = float.NaN;
            return false;
        }
    }

    /// <summary>
    /// A failed conversation with a Serinus instrument.
    /// </summary>
    internal sealed class SerinusException : Exception
    {
        public SerinusException(SerinusErrorKind kind, string message, int instrumentErrorCode = -1, Exception? inner = null)
            : base(message, inner)
        {
            Kind = kind;
            InstrumentErrorCode = instrumentErrorCode;
        }

        public SerinusErrorKind Kind { get; }

        /// <summary>
        /// The instrument's own error code, or -1 when there is none.
        /// </summary>
        public int InstrumentErrorCode { get; }
    }
}
