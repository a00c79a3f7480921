using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Comet3.RetrieveData.Profiles;

public class ESamplerV2SettingsProfile : ISettingsProfile
{
    // The commands available to query/set on the machine
    private readonly string[] _settingsCommands =
    [
        "ID",     // Serial Number ID
        "ST",     // Sampling Time
        "STPER",  // Sample Period
        "SM",     // Startup Mode
        "SPAN",   // Span
        "CU",     // Concentration Units
        "TU",     // Temperature Units
        "PU",     // Pressure Units
        "SU",     // Standard Temperature
        "CR",     // Concentration Record
        "AR",     // Averaging Rate
        "SK",     // Sample Kind (Concentration/Minutely)
        "ASRC",   // Alarm Source
        "ALVL",   // Alarm Level
        "AACT",   // Alarm Actions
        "ADLY",   // Alarm Delay
        "BL",     // Display Backlight
        "DISPTO"  // Display Timeout
    ];

    public async Task<Dictionary<string, string>> GetSettingsAsync(Func<string, Task<string>> executeCommand)
    {
        var settings = new Dictionary<string, string>();

        // 1. Dynamic Commands
        foreach (var cmd in _settingsCommands)
        {
            // This profile sends commands unframed, with no checksum.
            var response = await executeCommand($"\u001B{cmd}");
            // Replies that do not echo the command followed by a space are skipped and leave no
            // entry.
            if (response != null && response.StartsWith(cmd + " ", StringComparison.OrdinalIgnoreCase))
            {
                settings[cmd] = response[(cmd.Length + 1)..].Trim();
            }
        }

        // 2. Concentration Measurement Mode
        var ssResponse = await executeCommand("\u001BSS");
        // SS is queried outside the list and matched without the trailing space, so the value may
        // follow "SS" directly.
        if (ssResponse != null && ssResponse.StartsWith("SS", StringComparison.OrdinalIgnoreCase))
        {
            settings["SS"] = ssResponse[2..].Trim();
        }

        return settings;
    }

    public async Task<bool> SetSettingsAsync(Dictionary<string, string> settings, Func<string, Task<string>> executeCommand)
    {
        // 1. Dynamic Commands
        foreach (var cmd in _settingsCommands)
        {
            // Empty or whitespace values are skipped, so a setting cannot be cleared through this
            // path.
            if (settings.TryGetValue(cmd, out var val) && !string.IsNullOrWhiteSpace(val))
            {
                await executeCommand($"\u001B{cmd} {val}");
            }
        }

        // 2. Sync Clock
        if (settings.TryGetValue("SyncClock", out var sync) && sync == "true")
        {
            // Local time is sent, not UTC.
            var now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            await executeCommand($"\u001BDT {now}");
        }

        // 3. Clear Data
        if (settings.TryGetValue("ClearData", out var clearData) && clearData == "true")
        {
            await executeCommand("\u001BC Y");
        }

        // 4. Clear Alarms
        if (settings.TryGetValue("ClearAlarms", out var clearAlarms) && clearAlarms == "true")
        {
            await executeCommand("\u001BCA Y");
        }

        return true;
    }
}
