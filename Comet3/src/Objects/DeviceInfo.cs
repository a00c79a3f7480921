using System;
using System.Collections.Generic;

namespace Comet3.Objects
{
    /// <summary>
    /// Plain data holder for one station's description; every connection value is kept as a string
    /// exactly as written to or read from Device.XML.
    /// </summary>
    public class DeviceInfo
    {
        // Metadata Fields (Extracted from File)
        public string Model { get; set; }
        public string StationName { get; set; }
        public string SerialNumber { get; set; }
        public string Firmware { get; set; }
        public string PartNumber { get; set; }
        public string Protocol { get; set; }

        // Connection Information
        public string ConnectCategoryType { get; set; }
        public string ConnectType { get; set; }
        public string ComPort { get; set; }
        public string BaudRate { get; set; }
        public string IpAddress { get; set; }
        public string IpPort { get; set; }
        public string SwitchPort { get; set; }
        public string WaitFirstByte { get; set; }
        public string WaitNextByte { get; set; }
        public string LongWaitFirstByte { get; set; }
        public string LongWaitNextByte { get; set; }
        public string ApiKey { get; set; }

        // Last Retrieve / Tracking
        public DateTime LastUpdated { get; set; } = DateTime.Today.AddDays(-1);
        public string DeviceXmlPath { get; set; }

        // Retrieval State
        public bool RetrieveSettingsChecked { get; set; }
        public bool RetrieveDataChecked { get; set; }
        public bool RetrieveDiagnosticChecked { get; set; }
        public bool RetrieveAlarmsChecked { get; set; }
        public bool RetrieveDaylightSavingChecked { get; set; }

        // Temporarily hold the UI state
        public DateTime? SinceDate { get; set; }
        public int? LastCount { get; set; }
    }

    /// <summary>
    /// Describes a retrieval to perform against the connected instrument.
    /// RequestedAt is stamped when the request is created.
    /// </summary>
    public sealed class RetrieveRequest
    {
        /// <summary>
        /// The request keeps a reference to the DeviceInfo, so later edits to that object show
        /// through here.
        /// </summary>
        public DeviceInfo Device { get; set; }
        public List<RetrieveItem> Items { get; set; } = new List<RetrieveItem>();
        public RetrieveMode Mode { get; set; }
        public DateTime? FromDate { get; set; }
        public int? CountOrHours { get; set; }
        public bool DaylightSaving { get; set; }
        /// <summary>
        /// Local time, not UTC, taken when the object is constructed.
        /// </summary>
        public DateTime RequestedAt { get; set; } = DateTime.Now;

        /// <summary>
        /// Optional configured commands the retrieve handler checks before a run; the profiles
        /// build the commands they send, so these stay null unless set.
        /// </summary>
        public string? StartCommand { get; set; }
        public string? NextCommand { get; set; }
        public string? EndCommand { get; set; }
        public string? StopCommand { get; set; }
    }

    /// <summary>
    /// Default instrument command for each retrievable item.
    /// </summary>
    public static class RetrieveCommandCatalog
    {
        /// <summary>
        /// Keyed by RetrieveItem; the values mix numeric menu codes with three-letter commands and
        /// are sent as given. Being static and mutable, any change here affects every caller.
        /// </summary>
        public static readonly Dictionary<RetrieveItem, string> DefaultCommands = new Dictionary<RetrieveItem, string>
        {
            { RetrieveItem.DiagnosticData, "0" },
            { RetrieveItem.SettingsReport, "1" },
            { RetrieveItem.UserData, "2" },
            { RetrieveItem.Alarms, "7" },
            { RetrieveItem.FlowStats, "5" },
            { RetrieveItem.FiveMinuteFlow, "8" },
            { RetrieveItem.ChangeLog, "RCL" },
            { RetrieveItem.EventLog, "REL" }
        };
    }
}
