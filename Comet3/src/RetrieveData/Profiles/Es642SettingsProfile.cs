/*
 * Reads and writes an instrument's settings through a caller-supplied command function, framing
 * each command as ESC, the command text, '*' and a decimal byte-sum checksum. GetSettingsAsync
 * sends one query frame at a time. Each reply goes through TryExtractValue, which uses
 * TryStripChecksum to verify and split off the checksum, then strips the echoed command name.
 * SetSettingsAsync sends a framed "NAME value" command for each key present and ignores the
 * replies.
 */
namespace Comet3.RetrieveData.Profiles;

public class Es642SettingsProfile : ISettingsProfile
{
    /// <summary>
    /// The checksum is the sum of each character cast to a byte, padded to at least five digits.
    /// For example, "ID" gives 73+68=141, so the frame is ESC followed by "ID*00141".
    /// </summary>
    internal static string FrameCommand(string command)
    {
        uint checksum = 0;
        foreach (var c in command) checksum += (byte)c;
        return $"\u001B{command}*{checksum:00000}";
    }

    private static bool TryStripChecksum(string rawResponse, out string payload)
    {
        payload = string.Empty;
        // CR, LF and '*' all act as separators, so "ID*00141\r\n" yields "ID" and "00141". Pieces
        // beyond the second are ignored.
        var frames = rawResponse.Split(['\r', '\n', '*'], StringSplitOptions.RemoveEmptyEntries);
        if (frames.Length == 0) return false;

        // A reply with no '*' suffix arrives as one piece and is accepted without a checksum
        // check.
        if (frames.Length == 1)
        {
            payload = frames[0];
            return true;
        }

        uint calc = 0;
        foreach (var c in frames[0]) calc += (byte)c;
        if (!uint.TryParse(frames[1].Trim(), out var reported)) return false;
        if (calc != reported) return false;

        payload = frames[0];
        return true;
    }

    private static bool TryExtractValue(string rawResponse, string commandPrefix, out string value)
    {
        value = string.Empty;
        if (string.IsNullOrWhiteSpace(rawResponse)) return false;
        // A '?' anywhere in the reply rejects it before any checksum work is done.
        if (rawResponse.Contains('?')) return false;

        if (!TryStripChecksum(rawResponse, out var payload)) return false;
        payload = payload.Trim();

        // A bare echo of the command name counts as success with an empty value.
        if (payload.Equals(commandPrefix, StringComparison.OrdinalIgnoreCase))
        {
            value = string.Empty;
            return true;
        }

        if (!payload.StartsWith(commandPrefix + " ", StringComparison.OrdinalIgnoreCase)) return false;

        value = payload[(commandPrefix.Length + 1)..].Trim();
        return true;
    }
    public async Task<Dictionary<string, string>> GetSettingsAsync(Func<string, Task<string>> executeCommand)
    {
        Dictionary<string, string> settings = [];

        // ID
        var idRaw = await executeCommand(FrameCommand("ID"));
        if (TryExtractValue(idRaw, "ID", out var id)) settings["ID"] = id;

        // SS (SampleToggle)
        var ssRaw = await executeCommand(FrameCommand("SS"));
        if (TryExtractValue(ssRaw, "SS", out var ss)) settings["SS"] = ss;

        // SK (Sample Kind)
        var skRaw = await executeCommand(FrameCommand("SK"));
        if (TryExtractValue(skRaw, "SK", out var sk)) settings["SK"] = sk;

        // AR (Averaging Rate)
        var arRaw = await executeCommand(FrameCommand("AR"));
        if (TryExtractValue(arRaw, "AR", out var ar)) settings["AR"] = ar;

        // AV (Averaging Algorithm)
        var avRaw = await executeCommand(FrameCommand("AV"));
        // Only the first space- or comma-separated token of the AV reply is kept, and an empty
        // value is not stored.
        if (TryExtractValue(avRaw, "AV", out var av) && !string.IsNullOrEmpty(av))
            settings["AV"] = av.Split([' ', ','], StringSplitOptions.RemoveEmptyEntries)[0];

        // SPA
        var spaRaw = await executeCommand(FrameCommand("SPA"));
        if (TryExtractValue(spaRaw, "SPA", out var spa)) settings["SPA"] = spa;

        return settings;
    }

    /// <summary>
    /// Keys missing from the dictionary are skipped, and SS is read but never written here. Present
    /// values are sent as given, even when empty. Replies are discarded, so the result is always
    /// true.
    /// </summary>
    public async Task<bool> SetSettingsAsync(Dictionary<string, string> settings, Func<string, Task<string>> executeCommand)
    {
        // ID
        if (settings.TryGetValue("ID", out var id))
            await executeCommand(FrameCommand($"ID {id}"));

        // SK (Sample Kind)
        if (settings.TryGetValue("SK", out var sk))
            await executeCommand(FrameCommand($"SK {sk}"));

        // AR (Averaging Rate)
        if (settings.TryGetValue("AR", out var ar))
            await executeCommand(FrameCommand($"AR {ar}"));

        // AV (Averaging Algorithm)
        if (settings.TryGetValue("AV", out var av))
            await executeCommand(FrameCommand($"AV {av}"));

        // SPA
        if (settings.TryGetValue("SPA", out var spa))
            await executeCommand(FrameCommand($"SPA {spa}"));

        return true;
    }
}
