/*
 * Classifies a DeviceInfo by its Model and Protocol strings, and turns a protocol query reply into
 * one of the two protocol constants. The predicates only read the device. TryCanonicalizeModel is
 * the one method that writes: it replaces a legacy model name with CanonicalModel, but only once a
 * protocol has been recorded.
 */
using System;

namespace Comet3.Helpers
{
    /// <summary>
    /// Protocol identity vocabulary shared between device detection and protocol switching.
    /// </summary>
    public static class BamProtocolMode
    {
        public const string Standard = "STANDARD";
        public const string Gen2 = "GEN2";
        public const string CanonicalModel = "BAM-1020";
        public const string LegacyGen2Model = "BAM-1020 Gen 2";

        public static bool IsBam1020Model(string? rawModel)
        {
            if (string.IsNullOrWhiteSpace(rawModel))
            {
                return false;
            }

            // Both the spaced and the hyphenated spelling count. Because "BAM-1020 Gen 2" contains
            // "BAM-1020", legacy model names also return true here.
            return rawModel.Contains("BAM 1020", StringComparison.OrdinalIgnoreCase)
                || rawModel.Contains(CanonicalModel, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsGen2Protocol(Comet3.Objects.DeviceInfo? device)
        {
            return string.Equals(device?.Protocol, Gen2, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsGen3InGen2Mode(Comet3.Objects.DeviceInfo? device)
        {
            // A legacy model string that reports GEN2 also passes, since IsBam1020Model accepts
            // it.
            return IsGen2Protocol(device) && IsBam1020Model(device?.Model);
        }

        public static bool IsLegacyGen2Hardware(Comet3.Objects.DeviceInfo? device)
        {
            // Legacy hardware is recognised by its model name together with a blank protocol,
            // meaning no protocol answer has been stored.
            return device?.Model?.Contains(LegacyGen2Model, StringComparison.OrdinalIgnoreCase) == true
                && string.IsNullOrWhiteSpace(device.Protocol);
        }

        public static bool TryCanonicalizeModel(Comet3.Objects.DeviceInfo? device)
        {
            if (device == null)
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(device.Protocol))
            {
                return false;
            }

            if (device.Model?.Contains(LegacyGen2Model, StringComparison.OrdinalIgnoreCase) != true)
            {
                return false;
            }

            // The whole model string is replaced, so any text around the legacy name is dropped.
            device.Model = CanonicalModel;
            return true;
        }

        public static bool TryParseProtocolReply(string? response, out string protocol)
        {
            // Protocol stays empty on every false return.
            protocol = string.Empty;
            if (string.IsNullOrWhiteSpace(response))
            {
                return false;
            }

            var text = response.Trim();
            // A reply holding a raw escape character, or the literal text <Esc>, is refused rather
            // than parsed.
            if (text.IndexOf('\u001B') >= 0)
            {
                return false;
            }

            if (text.Contains("<Esc>", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            if (!text.StartsWith("PT", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            var payload = text.Substring(2).Trim();
            if (payload.Length == 0)
            {
                return false;
            }

            // Only the text before the first dash is read. "PT 1-x" gives "1" and GEN2, "PT0"
            // gives STANDARD, and any other integer such as "PT2" gives GEN2. "PT -1" fails
            // because its segment before the dash is empty.
            var dashIndex = payload.IndexOf('-');
            var protocolSegment = dashIndex < 0 ? payload : payload.Substring(0, dashIndex);

            if (!int.TryParse(protocolSegment.Trim(), out var parsedProtocol))
            {
                return false;
            }

            protocol = parsedProtocol == 0 ? Standard : Gen2;
            return true;
        }
    }
}
