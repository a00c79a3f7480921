/*
 * Reads and writes four device settings through a caller-supplied command function, each command
 * being the escape character followed by a two-letter code. GetSettingsAsync queries the codes in
 * a fixed order and keeps only replies that echo the code. SetSettingsAsync sends the same codes
 * with a value appended. Both methods use the same dictionary keys, so a dictionary returned by
 * one can be passed to the other.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Comet3.RetrieveData.Profiles
{
    public class Swift6SettingsProfile : ISettingsProfile
    {
        public async Task<Dictionary<string, string>> GetSettingsAsync(Func<string, Task<string>> executeCommand)
        {
            var settings = new Dictionary<string, string>();

            // Get Location ID
            string locationResponse = await executeCommand($"{(char)27}ID");
            // A reply is kept only if it starts with the code and a space, ignoring case, so "id
            // 42 " stores LocationID as "42"; a null or different reply leaves the key absent
            // instead of failing.
            if (locationResponse != null && locationResponse.StartsWith("ID ", StringComparison.OrdinalIgnoreCase))
            {
                // Substring(3) skips the two-letter code and its space.
                settings["LocationID"] = locationResponse.Substring(3).Trim();
            }

            // Get Temperature Units
            string tempResponse = await executeCommand($"{(char)27}TU");
            if (tempResponse != null && tempResponse.StartsWith("TU ", StringComparison.OrdinalIgnoreCase))
            {
                settings["TempUnits"] = tempResponse.Substring(3).Trim();
            }

            // Get Pressure Units
            string pressureResponse = await executeCommand($"{(char)27}PU");
            if (pressureResponse != null && pressureResponse.StartsWith("PU ", StringComparison.OrdinalIgnoreCase))
            {
                settings["PressureUnits"] = pressureResponse.Substring(3).Trim();
            }

            // Get Flow Type
            string flowResponse = await executeCommand($"{(char)27}FT");
            if (flowResponse != null && flowResponse.StartsWith("FT ", StringComparison.OrdinalIgnoreCase))
            {
                settings["FlowType"] = flowResponse.Substring(3).Trim();
            }

            return settings;
        }

        /// <summary>
        /// Only keys present in the dictionary produce a command, sent in the same order as the
        /// reads; missing keys leave that device setting untouched.
        /// </summary>
        public async Task<bool> SetSettingsAsync(Dictionary<string, string> settings, Func<string, Task<string>> executeCommand)
        {
            if (settings.TryGetValue("LocationID", out string? locId))
            {
                await executeCommand($"{(char)27}ID {locId}");
            }
            if (settings.TryGetValue("TempUnits", out string? tempU))
            {
                await executeCommand($"{(char)27}TU {tempU}");
            }
            if (settings.TryGetValue("PressureUnits", out string? press))
            {
                await executeCommand($"{(char)27}PU {press}");
            }
            if (settings.TryGetValue("FlowType", out string? flowType))
            {
                await executeCommand($"{(char)27}FT {flowType}");
            }

            // The device's replies are never inspected, so true comes back whatever they contain.
            return true;
        }
    }
}
