using Comet3.Objects;
using Comet3.RetrieveData.Profiles;
using System.Text;

namespace Comet3.RetrieveData
{
    /// <summary>
    /// User data of the older filter samplers that RetrieveProfileResolver hands to
    /// LegacySamplerRetrieveProfile (Super SASS, C-SASS / Carbon SASS, E-FRM and any other SASS
    /// name). The tree holds no binary record layout for them, so only a report the sampler sends
    /// as text is decoded: the XMODEM padding is dropped and the lines are written as CSV. A binary
    /// payload gives no report, and ReportDecoder then tries its own layouts.
    /// </summary>
    public static class LegacySamplerDecoder
    {
        private const byte XmodemPad = 0x1A;

        /// <summary>
        /// Asks the resolver itself, so the retrieve profile and the decoder always agree on which
        /// models are legacy samplers.
        /// </summary>
        public static bool IsLegacySamplerModel(string? model) =>
            !string.IsNullOrWhiteSpace(model) &&
            RetrieveProfileResolver.Resolve(new DeviceInfo { Model = model }) is LegacySamplerRetrieveProfile;

        /// <summary>
        /// Returns the written report paths: the .csv next to the .dat, or none when the payload
        /// is empty or not text.
        /// </summary>
        public static IReadOnlyList<string> Decode(byte[] data, string savedDatPath, string model)
        {
            if (data == null || !IsLegacySamplerModel(model)) return Array.Empty<string>();

            // The last XMODEM block is filled up with 0x1A (and some senders use NUL).
            int length = data.Length;
            while (length > 0 && (data[length - 1] == XmodemPad || data[length - 1] == 0)) length--;
            if (length == 0) return Array.Empty<string>();

            for (int i = 0; i < length; i++)
            {
                byte b = data[i];
                if ((b < 0x20 || b > 0x7E) && b != (byte)'\r' && b != (byte)'\n' && b != (byte)'\t')
                {
                    return Array.Empty<string>();
                }
            }

            string text = Encoding.ASCII.GetString(data, 0, length);
            var lines = text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n')
                .Select(l => l.Trim())
                .Where(l => l.Length > 0);

            string csvPath = Path.ChangeExtension(savedDatPath, ".csv");
            File.WriteAllLines(csvPath, lines);
            return new[] { csvPath };
        }
    }
}
