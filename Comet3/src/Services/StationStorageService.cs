/*
 * Lays out station folders on disk and keeps stored paths valid when folders move. CreateStation
 * builds root/model/station-timestamp and writes a Device.XML in a fixed layout.
 * RefileGen3StationsFiledAsGen2 later reads the Model element of that layout to move misfiled
 * folders between model folders, and it returns the moves it made. RedirectRefiledPath takes that
 * result and rewrites any saved path that pointed into a moved folder. Model and station names
 * pass through the same sanitizer in both places, so the refile step finds folders named the way
 * creation named them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Comet3.Objects;
using System.Xml.Linq;

namespace Comet3.Services
{
    public class StationStorageService
    {
        public StationStorageService()
        {
        }

        /// <summary>
        /// Creates the timestamped station folder and writes its Device.XML. Returns the
        /// folder path. Folder name is "{station}-{yyyyMMddHHmmss}".
        ///
        /// Site membership is intentionally NOT written to the XML here.
        /// </summary>
        public string CreateStation(DeviceInfo deviceInfo, string rootPath)
        {
            // All checks run before anything touches the disk, so a failed check leaves no folder
            // behind.
            if (deviceInfo == null) throw new ArgumentNullException(nameof(deviceInfo));
            if (string.IsNullOrWhiteSpace(rootPath)) throw new InvalidOperationException("Data folder path is not set.");
            // Model and station name are required because they form the two folder levels.
            if (string.IsNullOrWhiteSpace(deviceInfo.Model)) throw new InvalidOperationException("Device model is required.");
            if (string.IsNullOrWhiteSpace(deviceInfo.StationName)) throw new InvalidOperationException("Station name is required.");

            DateTime creationTime = DateTime.Now;
            string safeModel = MakeSafeFolderName(deviceInfo.Model);
            string safeStation = MakeSafeFolderName(deviceInfo.StationName);

            // The 14-digit stamp has one-second resolution. A second call for the same station
            // within that second gets the same folder, since CreateDirectory accepts an existing
            // one and the XML save replaces the file.
            string timestamp = creationTime.ToString("yyyyMMddHHmmss");
            string a_folderName = $"{safeStation}-{timestamp}";

            // The model folder comes first, then the station, e.g. root/BAM-1020/Site A-<stamp>;
            // CreateDirectory also makes the model folder when it is missing.
            string a_stationPath = Path.Combine(rootPath, safeModel, a_folderName);
            Directory.CreateDirectory(a_stationPath);

            string xmlPath = Path.Combine(a_stationPath, "Device.XML");
            SaveDeviceXml(deviceInfo, xmlPath);

            return a_stationPath;
        }

        /// <summary>
        /// Moves station folders filed under "BAM-1020 Gen 2" whose Device.XML declares the model
        /// "BAM-1020" into the "BAM-1020" folder. A station whose destination already exists is left
        /// where it is; a folder that cannot be moved now is tried again on the next reload. Returns
        /// the old-path -> new-path pairs of the folders it moved so callers can redirect stored paths.
        /// </summary>
        public IReadOnlyDictionary<string, string> RefileGen3StationsFiledAsGen2(string rootPath, Action<string> log = null)
        {
            // Keys compare case-insensitively, as Windows paths do, and only folders that were
            // actually moved are added.
            var moves = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (string.IsNullOrWhiteSpace(rootPath)) return moves;

            string gen2Folder = Path.Combine(rootPath, MakeSafeFolderName("BAM-1020 Gen 2"));
            if (!Directory.Exists(gen2Folder)) return moves;
            string gen3Folder = Path.Combine(rootPath, MakeSafeFolderName("BAM-1020"));

            foreach (string stationFolder in Directory.GetDirectories(gen2Folder))
            {
                string xmlPath = Path.Combine(stationFolder, "Device.XML");
                if (!File.Exists(xmlPath)) continue;

                string model;
                try
                {
                    // A missing Root, Device or Model element yields an empty string, which fails
                    // the model check below and skips the folder. A load error is logged and the
                    // folder is skipped.
                    model = XDocument.Load(xmlPath).Root?.Element("Device")?.Element("Model")?.Value?.Trim() ?? "";
                }
                catch (Exception ex)
                {
                    log?.Invoke("Could not read " + xmlPath + ": " + ex.Message);
                    continue;
                }
                // Case-insensitive exact match: "bam-1020" moves, but "BAM-1020 Gen 2" stays.
                if (!string.Equals(model, "BAM-1020", StringComparison.OrdinalIgnoreCase)) continue;

                string folderName = Path.GetFileName(stationFolder);
                string targetFolder = Path.Combine(gen3Folder, folderName);
                // An existing destination is never merged into or overwritten.
                if (Directory.Exists(targetFolder))
                {
                    log?.Invoke("Station folder " + folderName +
                        " is a Gen 3 BAM-1020 filed under Gen 2, but a folder of that name already exists under BAM-1020; left where it is.");
                    continue;
                }
                try
                {
                    // The target model folder is created only when a move is about to happen.
                    Directory.CreateDirectory(gen3Folder);
                    // Only I/O and permission failures are caught here; any other exception ends
                    // the scan and propagates to the caller.
                    Directory.Move(stationFolder, targetFolder);
                    moves[stationFolder] = targetFolder;
                    log?.Invoke("Moved station " + folderName + " from BAM-1020 Gen 2 to BAM-1020 (the instrument is Gen 3 hardware).");
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                    log?.Invoke($"Could not move station folder {folderName} to BAM-1020 yet ({ex.Message}); will retry on the next reload.");
                }
            }
            return moves;
        }

        /// <summary>
        /// Rewrites <paramref name="path"/> (a folder or anything underneath one) to point
        /// inside its destination folder per <paramref name="moves"/>'s old-path -> new-path key
        /// pairs, compared as whole path components so no carried key is ever a mere string prefix
        /// of an unrelated path; returns it unchanged otherwise.
        /// </summary>
        public static string RedirectRefiledPath(string path, IReadOnlyDictionary<string, string> moves)
        {
            if (string.IsNullOrWhiteSpace(path) || moves == null || moves.Count == 0) return path;
            char[] a_separators = new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
            // Trailing separators are trimmed from both sides, so "S-1/" and "S-1" match the same
            // key.
            string a_trimmedPath = path.TrimEnd(a_separators);
            foreach (var a_move in moves)
            {
                string a_oldPath = a_move.Key.TrimEnd(a_separators);
                if (a_trimmedPath.Equals(a_oldPath, StringComparison.OrdinalIgnoreCase)) return a_move.Value;
                // The character right after the old path must be a separator. With key .../S-1,
                // the path .../S-1/Device.XML becomes <new>/Device.XML, but .../S-10 is left
                // alone. The first matching entry wins, and an unmatched path comes back exactly
                // as given, not trimmed.
                if (a_trimmedPath.Length > a_oldPath.Length &&
                    a_trimmedPath.StartsWith(a_oldPath, StringComparison.OrdinalIgnoreCase) &&
                    Array.IndexOf(a_separators, a_trimmedPath[a_oldPath.Length]) >= 0)
                {
                    return a_move.Value.TrimEnd(a_separators) + a_trimmedPath.Substring(a_oldPath.Length);
                }
            }
            return path;
        }

        private void SaveDeviceXml(DeviceInfo deviceInfo, string xmlPath)
        {
            // Null fields become empty elements, so every element exists when the file is read
            // back. The nested SerialNumber, UserInit, LastRetrieve and cloud flags are written as
            // fixed placeholders, and LocationID is always 001.
            var doc = new XDocument(
                new XDeclaration("1.0", "utf-8", null),
                new XElement("Root",
                    new XElement("Device",
                        new XElement("Model", deviceInfo.Model ?? ""),
                        new XElement("StationName", deviceInfo.StationName ?? ""),
                        new XElement("SerialNumber", deviceInfo.SerialNumber ?? ""), // In the XML root, SN is usually here
                        new XElement("IsCloudDevice", "False"),
                        new XElement("IsMultiProtocol", "False"),
                        new XElement("Connection",
                            new XElement("ConnectCategoryType", deviceInfo.ConnectCategoryType ?? ""),
                            new XElement("ApiKey", deviceInfo.ApiKey ?? ""),
                            new XElement("SerialNumber", ""),
                            new XElement("ConnectType", deviceInfo.ConnectType ?? ""),
                            new XElement("ComPort", deviceInfo.ComPort ?? ""),
                            new XElement("BaudRate", deviceInfo.BaudRate ?? ""),
                            new XElement("IpAddress", deviceInfo.IpAddress ?? ""),
                            new XElement("IpPort", deviceInfo.IpPort ?? ""),
                            new XElement("SwitchPort", deviceInfo.SwitchPort ?? ""),
                            new XElement("WaitFirstByte", deviceInfo.WaitFirstByte ?? ""),
                            new XElement("WaitNextByte", deviceInfo.WaitNextByte ?? ""),
                            new XElement("LongWaitFirstByte", deviceInfo.LongWaitFirstByte ?? ""),
                            new XElement("LongWaitNextByte", deviceInfo.LongWaitNextByte ?? "")),
                        new XElement("UserInit",
                            new XElement("UserItem", "")),
                        new XElement("LastRetrieve",
                            new XElement("RetrieveSettings", ""),
                            new XElement("RetrieveData",
                                new XElement("All", "")),
                            new XElement("DayLightSaving", "False")),
                        new XElement("LocationID", "001"),
                        new XElement("Firmware", deviceInfo.Firmware ?? ""),
                        new XElement("PartNumber", deviceInfo.PartNumber ?? ""),
                        new XElement("Protocol", deviceInfo.Protocol ?? ""),
                        new XElement("LastRecUtc", "")
                    )
                )
            );
            // Save replaces any existing file at this path.
            doc.Save(xmlPath);
        }

        /// <summary>
        /// Each character that is invalid in a file name on the running platform becomes '_', and
        /// then surrounding spaces are trimmed. Blank input maps to "Unknown". For example, " A:B "
        /// gives "A_B" on Windows.
        /// </summary>
        private string MakeSafeFolderName(string name)
        {
            if (string.IsNullOrWhiteSpace(name)) return "Unknown";

            foreach (var c in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c, '_');
            }
            return name.Trim();
        }
    }
}
