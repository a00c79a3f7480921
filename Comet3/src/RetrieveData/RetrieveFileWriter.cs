/*
 * Writes retrieved replies into a per-station folder tree made of year, month and a day-plus-time
 * folder. Text replies are cleaned per item and saved under a fixed name for that item, while
 * binary replies are saved unchanged as a .dat file. Both save methods share GetStationPath and
 * the same folder rule, so output for one timestamp ends up together, and each returns the full
 * path it wrote.
 */
using Comet3.Objects;

namespace Comet3.RetrieveData;

public static class RetrieveFileWriter
{
    /// <summary>
    /// Saves retrieved data to a structured folder:
    /// rootDataFolder/Model/StationName/yyyy/MM/timestamp/File
    /// Returns the full path of the saved file.
    /// </summary>
    public static string SaveResponse(
        string rootDataFolder,
        DeviceInfo device,
        RetrieveItem item,
        string content,
        DateTime timestamp)
    {
        string stationPath = GetStationPath(rootDataFolder, device);
        string yearFolder = timestamp.Year.ToString("0000");
        string monthFolder = timestamp.Month.ToString("00");
        // A timestamp on day 7 at 14:05:09 gives the folder '07 14-05-09' under yyyy/MM; saves
        // within the same second reuse it and overwrite files of the same name.
        string timeFolder = $"{timestamp.Day:00} {timestamp:HH-mm-ss}";

        string folder = Path.Combine(stationPath, yearFolder, monthFolder, timeFolder);
        Directory.CreateDirectory(folder);

        string fileName = GetFileName(item, timestamp);
        string fullPath = Path.Combine(folder, fileName);

        string cleanedContent = CleanContentForItem(item, content);
        File.WriteAllText(fullPath, cleanedContent);
        return fullPath;
    }

    /// <summary>
    /// Cleans data depending on the instrument response to ensure valid data for analysis.
    /// </summary>
    private static string CleanContentForItem(RetrieveItem item, string content)
    {
        // Blank or whitespace-only content is written as an empty file.
        if (string.IsNullOrWhiteSpace(content))
        {
            return string.Empty;
        }

        switch (item)
        {
            // These four items are cut down to their CSV table; any other item is only trimmed.
            case RetrieveItem.UserData: return ExtractCsvFromHeader(content, "Time,");
            case RetrieveItem.DiagnosticData: return ExtractCsvFromHeader(content, "Time,");
            case RetrieveItem.FlowStats: return ExtractCsvFromHeader(content, "Time,");
            case RetrieveItem.FiveMinuteFlow: return ExtractCsvFromHeader(content, "Time,");
            default: return content.Trim();
        }
    }

    private static string ExtractCsvFromHeader(string content, string headerStartsWith)
    {
        // CRLF is replaced before a lone CR so that a Windows line break becomes one break, not
        // two; trailing whitespace is then removed from every line.
        List<string> lines = content.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n')
            .Select(l => l.TrimEnd()).ToList();
        
        // The header is the first non-blank line starting with the given text, compared
        // case-insensitively; without one, the whole content is only trimmed.
        int headerIndex = lines.FindIndex(l => !string.IsNullOrWhiteSpace(l) && l.StartsWith(headerStartsWith, StringComparison.OrdinalIgnoreCase));
        if (headerIndex < 0)
        {
            return content.Trim();
        }
        
        // Lines above the header and every blank line are dropped, so 'CMD', '', 'Time,PM', '1,2'
        // becomes 'Time,PM' and '1,2' joined by the platform newline.
        var cleanedLines = lines.Skip(headerIndex).Where(l => !string.IsNullOrWhiteSpace(l)).ToList();
        return string.Join(Environment.NewLine, cleanedLines);
    }

    private static string GetStationPath(string rootDataFolder, DeviceInfo device)
    {
        // When the device's XML path has a directory, files go beside that XML file and
        // rootDataFolder is not used; otherwise the path is rootDataFolder/Model/StationName, with
        // fallback names for blank values.
        if (!string.IsNullOrWhiteSpace(device.DeviceXmlPath))
        {
            string? dir = Path.GetDirectoryName(device.DeviceXmlPath);
            if (!string.IsNullOrWhiteSpace(dir)) return dir;
        }

        string modelFolder = string.IsNullOrWhiteSpace(device.Model) ? "UnknownModel" : Sanitize(device.Model);
        string stationFolder = string.IsNullOrWhiteSpace(device.StationName) ? "UnknownStation" : Sanitize(device.StationName);

        return Path.Combine(rootDataFolder, modelFolder, stationFolder);
    }

    private static string GetFileName(RetrieveItem item, DateTime timestamp)
    {
        return item switch
        {
            RetrieveItem.SettingsReport => $"SettingsReport.txt",
            RetrieveItem.UserData => $"UserData.csv",
            RetrieveItem.DiagnosticData => $"DiagnosticData.txt",
            RetrieveItem.Alarms => $"Alarms.txt",
            RetrieveItem.FlowStats => $"FlowStats.csv",
            RetrieveItem.FiveMinuteFlow => $"FiveMinuteFlow.csv",
            RetrieveItem.ChangeLog => $"ChangeLog.txt",
            RetrieveItem.EventLog => $"EventLog.txt",
            _ => $"Retrieve.txt"
        };
    }

    private static string Sanitize(string value)
    {
        foreach (char c in Path.GetInvalidFileNameChars())
        {
            // Each character that is invalid in a file name becomes '_', so 'Site/A' becomes
            // 'Site_A', and the result is trimmed.
            value = value.Replace(c, '_');
        }

        return value.Trim();
    }

    /// <summary>
    /// Saves raw binary data (e.g. from XMODEM transfer) to the structured folder.
    /// </summary>
    public static string SaveBinaryResponse(
        string rootDataFolder,
        DeviceInfo device,
        RetrieveItem item,
        byte[] data,
        DateTime requestedAt)
    {
        string stationPath = GetStationPath(rootDataFolder, device);
        string yearFolder = requestedAt.Year.ToString("0000");
        string monthFolder = requestedAt.Month.ToString("00");
        string timeFolder = $"{requestedAt.Day:00} {requestedAt:HH-mm-ss}";

        string folder = Path.Combine(stationPath, yearFolder, monthFolder, timeFolder);
        Directory.CreateDirectory(folder);

        // The file takes the enum name, as in 'UserData.dat'.
        string fileName = $"{item}.dat";
        string fullPath = Path.Combine(folder, fileName);
        
        File.WriteAllBytes(fullPath, data);
        return fullPath;
    }
}
