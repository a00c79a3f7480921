using System;
using Comet3.Objects;

namespace Comet3
{
    /// <summary>
    /// Hooks through which the retrieve handler reads the selected station; the main window
    /// assigns them when a station is selected.
    /// </summary>
    internal static class App
    {
        /// <summary>
        /// The selected station's device number; null means no station is selected.
        /// </summary>
        public static Func<string?> DeviceNumberGetter { get; set; } = () => null;

        /// <summary>
        /// The selected station's remote-control protocol.
        /// </summary>
        public static Func<string>? RCProtocol { get; set; }

        /// <summary>
        /// The selected station's device record.
        /// </summary>
        public static Func<DeviceInfo>? StationInfoGetter { get; set; }
    }
}
