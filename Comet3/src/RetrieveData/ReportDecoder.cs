/*
 * Turns report files already saved to disk into readable output, choosing a decoder by the
 * retrieved item kind and by the device model text. ProcessSavedReport dispatches the work. A
 * settings report is rewritten in place with its Base64 Factory Settings block expanded, and a
 * diagnostic file becomes a .csv beside the original. User-data and event-log .dat files are
 * parsed as fixed-size or length-prefixed binary records into CSV rows or text event summaries.
 * The binary decoders fall back to the untouched .dat path when parsing throws or yields nothing.
 * Models are matched by case-insensitive substring, so the order of the checks decides which
 * decoder a name reaches.
 */
using Comet3.Objects;
using System.Text;
using System.Text.RegularExpressions;

namespace Comet3.RetrieveData
{
    /// <summary>
    /// Every member is static and works only on its arguments and the files they name, so no call
    /// order is required.
    /// </summary>
    public static class ReportDecoder
    {
        /// <summary>
        /// Returns the path of a decoded file, or null when there is nothing new to show. That
        /// covers a blank or missing path, a settings report (changed in place), a user-data or
        /// event-log file without a .dat extension, and any other item kind. The device model is
        /// only read, and a null model is treated as empty text.
        /// </summary>
        public static string? ProcessSavedReport(string savedPath, RetrieveItem item, DeviceInfo device)
        {
            if (string.IsNullOrWhiteSpace(savedPath) || !File.Exists(savedPath)) return null;

            switch (item)
            {
                case RetrieveItem.SettingsReport:
                    // The whole file is read as text and written back only when decoding changed
                    // it. A report without a Factory Settings block, or with one that fails to
                    // decode, is left untouched on disk.
                    string content = File.ReadAllText(savedPath);
                    string decoded = DecodeFactorySettingsSection(content);
                    if (!string.Equals(content, decoded, StringComparison.Ordinal))
                    {
                        File.WriteAllText(savedPath, decoded);
                    }
                    // Reaches the final return null even when the file was rewritten, so the
                    // caller keeps using savedPath.
                    break;

                case RetrieveItem.DiagnosticData:
                    // Always yields a .csv path; DecodeDiagnosticFile decides whether the source
                    // .dat survives.
                    return DecodeDiagnosticFile(savedPath);

                case RetrieveItem.UserData:
                    // Only .dat files are decoded; a user-data file saved with another extension
                    // is left as it is and null is returned.
                    if (savedPath.EndsWith(".dat", StringComparison.OrdinalIgnoreCase))
                    {
                        var modelName = device.Model ?? string.Empty;
                        // T-SASS is tested first, so a model containing that text never reaches
                        // the legacy sampler or filter-sampler decoders.
                        if (modelName.Contains("T-SASS", StringComparison.OrdinalIgnoreCase))
                        {
                            return TSassReportDecoder.DecodeUserDataFile(savedPath);
                        }

                        if (LegacySamplerDecoder.IsLegacySamplerModel(device.Model))
                        {
                            var legacyUserReports = LegacySamplerDecoder.Decode(File.ReadAllBytes(savedPath), savedPath, device.Model ?? string.Empty);
                            // An empty list from the legacy decoder is not final: control falls
                            // through to the filter-sampler decoder below. When the list has
                            // entries, only the first one is returned.
                            if (legacyUserReports.Count > 0)
                            {
                                return legacyUserReports[0];
                            }
                        }

                        // Models that match none of the earlier checks end here; that decoder
                        // returns the .dat path itself when its own model checks also fail.
                        return DecodeFilterSamplerBinary(savedPath, device);
                    }
                    break;

                case RetrieveItem.EventLog:
                    if (savedPath.EndsWith(".dat", StringComparison.OrdinalIgnoreCase))
                    {
                        if ((device.Model ?? string.Empty).Contains("T-SASS", StringComparison.OrdinalIgnoreCase))
                        {
                            return TSassReportDecoder.DecodeEventLogFile(savedPath, device.Model ?? "T-SASS");
                        }

                        // The event-log path has no legacy sampler branch, so every non-T-SASS
                        // .dat log goes to the filter-sampler event decoder.
                        return DecodeFilterSamplerEventBinary(savedPath, device);
                    }
                    break;
            }
            return null;
        }

        /// <summary>
        /// Expands the Base64 block that follows a line reading exactly 'Factory Settings' (case
        /// and surrounding spaces ignored) into its UTF-8 text. Only the first such header is used.
        /// On blank input, no header, no Base64 lines or a decode error, the input string is
        /// returned unchanged. That lets ProcessSavedReport detect no change with an ordinal
        /// compare.
        /// </summary>
        public static string DecodeFactorySettingsSection(string content)
        {
            if (string.IsNullOrWhiteSpace(content)) return content;

            // Line endings are unified to \n so that CRLF, CR and LF files split the same way. The
            // rebuilt text is later joined with Environment.NewLine, so a decoded file takes the
            // platform line ending throughout.
            var lines = content.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n').ToList();
            
            // Find the line that marks the start of Factory Settings
            int factoryIndex = lines.FindIndex(l => l.Trim().Equals("Factory Settings", StringComparison.OrdinalIgnoreCase));
            if (factoryIndex < 0) return content;

            // Check the following lines for Base64
            var base64Lines = new List<string>();
            // Tracks the last accepted Base64 line; everything after it is copied back unchanged.
            int lastLineIndex = factoryIndex;
            for (int i = factoryIndex + 1; i < lines.Count; i++)
            {
                string l = lines[i].Trim();
                if (string.IsNullOrWhiteSpace(l))
                {
                    // Empty lines before the block are skipped; an empty line after it ends the block
                    if (base64Lines.Count > 0) break;
                    continue; 
                }
                
                // A valid Base64 string consists only of contiguous alnum + / + =
                if (LooksLikeBase64(l))
                {
                    base64Lines.Add(l);
                    lastLineIndex = i;
                }
                else
                {
                    // Before the first Base64 line, non-matching text lines are passed over rather
                    // than ending the scan, so the block may begin several lines below the header.
                    // Once collection has started, the first non-matching line ends it.
                    if (base64Lines.Count > 0) break;
                }
            }

            if (base64Lines.Count == 0) return content;

            // Lines are joined without separators, so a block wrapped at any width decodes as one
            // string. No '=' padding is added here, so a total length that is not a multiple of
            // four makes FromBase64String throw and the catch returns the original content.
            string base64Full = string.Concat(base64Lines);
            try
            {
                byte[] bytes = Convert.FromBase64String(base64Full);
                string decodedDump = Encoding.UTF8.GetString(bytes);
                
                // Replace the Base64 lines with the decoded dump.
                // Keep the lines before factoryIndex, insert the decoded dump, 
                // and append any trailers found after the Base64 block.
                var result = new List<string>();
                // The output keeps the lines before the header, the header itself, one blank
                // spacer, the decoded lines, and then the lines after the last Base64 line. Blank
                // or skipped text lines between the header and the end of the block are not copied
                // back.
                for (int i = 0; i < factoryIndex; i++) result.Add(lines[i]);
                
                result.Add(lines[factoryIndex]);
                result.Add(string.Empty); // Spacer
                
                // Add the decoded content (splitting its own lines)
                result.AddRange(decodedDump.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n'));
                
                for (int i = lastLineIndex + 1; i < lines.Count; i++) result.Add(lines[i]);

                return string.Join(Environment.NewLine, result);
            }
            catch
            {
                // Covers a FormatException from bad Base64; the caller then sees identical text
                // and skips the write.
                return content;
            }
        }

        /// <summary>
        /// A shape check only, not a decode: at least 8 characters, all letters, digits, '+', '/'
        /// or '='. An ordinary word of 8 or more letters with no spaces, such as 'Settings', also
        /// passes, while any line containing a space, '-' or '_' fails.
        /// </summary>
        private static bool LooksLikeBase64(string value)
        {
            if (string.IsNullOrWhiteSpace(value)) return false;
            if (value.Length < 8) return false;
            return Regex.IsMatch(value, "^[A-Za-z0-9+/=]+$");
        }

        /// <summary>
        /// Produces a .csv next to the given file from one of three layouts: a file that already
        /// starts with a 'Time,' header, a file holding a Base64 chunk, or a file with a preamble
        /// before a 'Time,' line. Every route returns the .csv path and overwrites any existing
        /// .csv of that name. Only a successful Base64 decode keeps the source file; the other
        /// routes move or delete it.
        /// </summary>
        private static string DecodeDiagnosticFile(string path)
        {
            var lines = File.ReadAllLines(path);
            string csvTarget = Path.ChangeExtension(path, ".csv");

            // The raw first line is tested without trimming, so a header preceded by spaces is
            // handled by the fallback search further down.
            if (lines.Length > 0 && lines[0].StartsWith("Time,", StringComparison.OrdinalIgnoreCase))
            {
                // File.Move fails when the target exists, so any earlier .csv is deleted first;
                // the .dat is then renamed, not copied.
                if (File.Exists(csvTarget)) File.Delete(csvTarget);
                File.Move(path, csvTarget);
                return csvTarget;
            }

            int b64StartIndex = -1;

            // The diagnostic file usually contains a Base64 chunk directly.
            for (int i = 0; i < lines.Length; i++)
            {
                string l = lines[i].Trim();
                // Requiring more than 20 characters on top of LooksLikeBase64 keeps short tokens,
                // such as a one-word title line, from being taken as the start of the chunk. Only
                // the first qualifying line is used.
                if (LooksLikeBase64(l) && l.Length > 20)
                {
                    b64StartIndex = i;
                    break;
                }
            }

            if (b64StartIndex == -1)
            {
                // Fallback to existing lines or whole file
                int start = Array.FindIndex(lines, l => l.TrimStart().StartsWith("Time,", StringComparison.OrdinalIgnoreCase));
                // start > 0 means preamble lines exist above the header; those are dropped, blank
                // lines below are removed and the rest trimmed. A start of 0 (a header with
                // leading spaces) or -1 (no header) falls through to a plain rename.
                if (start > 0)
                {
                    var csvLines = lines.Skip(start).Where(l => !string.IsNullOrWhiteSpace(l)).Select(l => l.Trim());
                    File.WriteAllLines(csvTarget, csvLines);
                    // The original is deleted only after the trimmed .csv has been written.
                    File.Delete(path);
                    return csvTarget;
                }

                if (File.Exists(csvTarget)) File.Delete(csvTarget);
                File.Move(path, csvTarget);
                return csvTarget;
            }

            // Found potential Base64 block. Concatenate until end
            string base64Full = string.Concat(lines.Skip(b64StartIndex).Select(x => x.Trim()));
            // Every line from the start line to the end of the file is part of the concatenated
            // string. Any later non-Base64 text makes the decode below fail, which leads to the
            // rename path.
            if (string.IsNullOrWhiteSpace(base64Full)) 
            {
                if (File.Exists(csvTarget)) File.Delete(csvTarget);
                File.Move(path, csvTarget);
                return csvTarget;
            }

            // Fix padding if missing after concatenation
            int mod4 = base64Full.Length % 4;
            // Pads to a multiple of four: 30 characters give mod4 = 2, and '==' is appended to
            // reach 32. A remainder of 1 gets '===', which FromBase64String rejects, so such input
            // ends in the catch below.
            if (mod4 > 0) base64Full += new string('=', 4 - mod4);

            try
            {
                byte[] bytes = Convert.FromBase64String(base64Full);
                string decoded = Encoding.UTF8.GetString(bytes);
                // The decoded UTF-8 text is written as it is, with no check that it is CSV.
                File.WriteAllText(csvTarget, decoded);
                return csvTarget; // The original .dat is kept.
            }
            catch
            {
                // On a decode failure the raw file is renamed to .csv, so the caller still gets a
                // path, but its content is the undecoded text.
                if (File.Exists(csvTarget)) File.Delete(csvTarget);
                File.Move(path, csvTarget);
                return csvTarget;
            }
        }

        /// <summary>
        /// Converts a user-data .dat into CSV rows for two families of filter samplers, picked by
        /// model text. Returns the .csv path when anything was appended and the .dat path
        /// otherwise. Any exception, including a write failure, also returns the .dat path and
        /// leaves the file in place.
        /// </summary>
        private static string DecodeFilterSamplerBinary(string path, DeviceInfo device)
        {
            string csvPath = Path.ChangeExtension(path, ".csv"); // Tabular data, so output CSV.
            try
            {
                // The whole file is loaded at once, and both branches read from this array.
                byte[] bytes = File.ReadAllBytes(path);
                var sb = new StringBuilder();

                string model = device.Model ?? string.Empty;

                // A model that matches neither branch decodes nothing; the .dat is then returned
                // and no empty .csv is written.
                if (model.Contains("E-SEQ-FRM", StringComparison.OrdinalIgnoreCase) || 
                    model.Contains("E-FRM", StringComparison.OrdinalIgnoreCase))
                {
                    // ESEQ_t UserData (Structure size 24, CSV)
                    sb.AppendLine("Date/Time,Ambient T (C),Pressure (mmHg),Filter 1 T (C),Flow 1 (L/min)");
                    // Records are a fixed 24 bytes, and a trailing piece shorter than that is
                    // ignored. The header line is appended before the loop, so a matching model
                    // with no valid records still yields a header-only .csv.
                    for (int i = 0; i + 24 <= bytes.Length; i += 24)
                    {
                        // BitConverter reads in the machine's byte order. A record whose time is
                        // 0, -1 or 0x1A1A1A1A is skipped on its own and the scan continues, unlike
                        // the SASS branch below, which stops at the first such record.
                        int rTime = BitConverter.ToInt32(bytes, i);
                        
                        // Validate timestamp (not 0, not -1, not filler)
                        if (rTime != 0 && rTime != -1 && rTime != 0x1A1A1A1A)
                        {
                            // Bytes 4 to 7 of each record are not read; the four floats sit at
                            // offsets 8, 12, 16 and 20.
                            float fTambiant = BitConverter.ToSingle(bytes, i + 8);
                            float fPatm = BitConverter.ToSingle(bytes, i + 12);
                            float fTStop = BitConverter.ToSingle(bytes, i + 16);
                            float fQstop = BitConverter.ToSingle(bytes, i + 20);

                            // The time is seconds after the Unix epoch with
                            // DateTimeKind.Unspecified, so no time-zone conversion is applied;
                            // 86400 prints as one day past the epoch at 00:00:00.
                            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Unspecified).AddSeconds(rTime);
                            // Invariant formatting keeps '.' as the decimal mark, so the
                            // comma-separated columns do not split on any culture. Pressure is
                            // rounded to a whole number, flow gets two decimals and temperatures
                            // one.
                            sb.AppendLine(FormattableString.Invariant($"{dt:yyyy-MM-dd HH:mm:ss},{fTambiant:F1},{fPatm:F0},{fTStop:F1},{fQstop:F2}"));
                        }
                    }
                }
                else if (model.Contains("Super SASS 2", StringComparison.OrdinalIgnoreCase) || model.Contains("SASS 2", StringComparison.OrdinalIgnoreCase) ||
                         model.Contains("63857 SASS", StringComparison.OrdinalIgnoreCase) || model.Contains("I-SASS", StringComparison.OrdinalIgnoreCase) ||
                         model.Contains("India", StringComparison.OrdinalIgnoreCase) || model.Contains("P-SASS", StringComparison.OrdinalIgnoreCase))
                {
                    // T_RESUMO structure variable length
                    bool headerWritten = false;
                    // Records have variable length and are read with BinaryReader, which is always
                    // little-endian. Each record is a uint time, three doubles (pressure, ambient,
                    // board temperature) and an int filter count. Then come 20 bytes per filter:
                    // an int id and two doubles.
                    using (var ms = new MemoryStream(bytes))
                    using (var br = new BinaryReader(ms))
                    {
                        while (ms.Position < ms.Length)
                        {
                            // 32 bytes is the fixed part of a record (4 + 3×8 + 4); fewer
                            // remaining bytes means a trailing fragment, which is dropped.
                            if (ms.Length - ms.Position < 32) break; // At least minimum bytes for one row

                            uint rTime = br.ReadUInt32();
                            // The first time equal to zero, all ones or 0x1A1A1A1A ends the whole
                            // file, so valid records after such a gap are never read.
                            if (rTime == 0 || rTime == uint.MaxValue || rTime == 0x1A1A1A1A) break;

                            double pressure = br.ReadDouble();
                            double amb_temp = br.ReadDouble();
                            double board_temp = br.ReadDouble();
                            int filter_count = br.ReadInt32();

                            // Garbage check
                            if (filter_count < 0 || filter_count > 100) break;

                            var filterIds = new List<int>();
                            var filT = new List<double>();
                            var filQ = new List<double>();

                            bool breakOuter = false;
                            for (int k = 0; k < filter_count; k++)
                            {
                                // A record whose filters do not fit in the remaining bytes is
                                // abandoned whole and the loop ends, so partial rows are never
                                // written.
                                if (ms.Length - ms.Position < 20)
                                {
                                    breakOuter = true;
                                    break;
                                }
                                filterIds.Add(br.ReadInt32());
                                filT.Add(br.ReadDouble());
                                filQ.Add(br.ReadDouble());
                            }
                            if (breakOuter) break;

                            // Depends on the full model text. A Super SASS 2 with 3 filters gets 3
                            // temperature columns. A plain SASS 2, I-SASS, 63857 SASS or India
                            // model gets min(1, 3) = 1, and P-SASS gets all 3. There is always one
                            // flow column per filter.
                            int filTCols = FilterTemperatureColumns(model, filterIds.Count);

                            // The header is built once from the first accepted record's filter ids
                            // and count. A later record with a different count produces a row with
                            // more or fewer cells than the header.
                            if (!headerWritten)
                            {
                                sb.Append("Date/Time,Ambient T (C),Pressure (mmHg)");
                                // Temperature headers name the first filTCols filters in stored
                                // order, matching the values written for each row below.
                                for (int k = 0; k < filTCols; k++) sb.Append($",Filter [{filterIds[k]}] (C)");
                                for (int k = 0; k < filterIds.Count; k++) sb.Append($",Flow [{filterIds[k]}] (L/min)");
                                sb.Append(",PumpBox T (C)");
                                sb.AppendLine();
                                headerWritten = true;
                            }

                            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Unspecified).AddSeconds(rTime);
                            // Column order differs from the stored order: ambient comes before
                            // pressure, and board temperature is written last under 'PumpBox T
                            // (C)'.
                            sb.Append(FormattableString.Invariant($"{dt:yyyy-MM-dd HH:mm:ss},{amb_temp:F1},{pressure:F0}"));
                            for (int k = 0; k < filTCols; k++) sb.Append(FormattableString.Invariant($",{filT[k]:F1}"));
                            for (int k = 0; k < filterIds.Count; k++) sb.Append(FormattableString.Invariant($",{filQ[k]:F2}"));
                            sb.Append(FormattableString.Invariant($",{board_temp:F1}"));
                            sb.AppendLine();
                        }
                    }
                }

                // An empty builder means the model matched neither branch, or, in the SASS branch,
                // no record passed the checks. The .dat path is then returned and no file is
                // written.
                if (sb.Length == 0) return path;
                File.WriteAllText(csvPath, sb.ToString());
                return csvPath;
            }
            catch
            {
                return path;
            }
        }

        /// <summary>
        /// Turns an event-log .dat into a text file of rendered event summaries, one per record,
        /// separated by blank lines. The model text picks either a fixed 512-byte layout or a
        /// length-prefixed layout. The returned path follows the same rules as
        /// DecodeFilterSamplerBinary, with .txt in place of .csv.
        /// </summary>
        private static string DecodeFilterSamplerEventBinary(string path, DeviceInfo device)
        {
            string txtPath = Path.ChangeExtension(path, ".txt");
            try
            {
                byte[] bytes = File.ReadAllBytes(path);
                var sb = new StringBuilder();

                string model = device.Model ?? string.Empty;

                if (model.Contains("E-SEQ-FRM", StringComparison.OrdinalIgnoreCase) || 
                    model.Contains("E-FRM", StringComparison.OrdinalIgnoreCase))
                {
                    // ESEQ_t event log (512 bytes bounded)
                    for (int i = 0; i + 512 <= bytes.Length; i += 512)
                    {
                        // Records are 512 bytes with fields at fixed offsets. Empty or filler
                        // records are skipped and the scan moves on to the next block; a tail
                        // shorter than 512 bytes is ignored.
                        int rTime = BitConverter.ToInt32(bytes, i);
                        if (rTime == 0 || rTime == -1 || rTime == 0x1A1A1A1A) continue;

                        int rStop = BitConverter.ToInt32(bytes, i + 32);
                        // Text fields are fixed-width ASCII, trimmed of trailing NULs and spaces.
                        string sVersion = Encoding.ASCII.GetString(bytes, i + 8, 14).TrimEnd('\0', ' ');
                        ushort iUnit = BitConverter.ToUInt16(bytes, i + 22);
                        string sSerial = Encoding.ASCII.GetString(bytes, i + 24, 8).TrimEnd('\0', ' ');
                        string szRecordNo = Encoding.ASCII.GetString(bytes, i + 436, 12).TrimEnd('\0', ' ');
                        // The marker field is trimmed of NULs only, so it must read exactly 'POC'
                        // with no trailing space. Only then is the 20-byte POC name at offset 468
                        // read and the POC row added.
                        string szPOC = Encoding.ASCII.GetString(bytes, i + 464, 4).TrimEnd('\0');

                        string pocStr = szPOC == "POC" ? Encoding.ASCII.GetString(bytes, i + 468, 20).TrimEnd('\0', ' ') : "";

                        ushort usPMType = BitConverter.ToUInt16(bytes, i + 456);
                        ushort usStdTemp = BitConverter.ToUInt16(bytes, i + 458);

                        int fSampTime = BitConverter.ToInt32(bytes, i + 316);
                        uint fAlarms = BitConverter.ToUInt32(bytes, i + 384);
                        uint fState = BitConverter.ToUInt32(bytes, i + 432);

                        float fFlowAvg = BitConverter.ToSingle(bytes, i + 188);
                        float fTemperaturaAvg = BitConverter.ToSingle(bytes, i + 284);
                        float fTemperaturaMin = BitConverter.ToSingle(bytes, i + 288);
                        float fTemperaturaMax = BitConverter.ToSingle(bytes, i + 292);
                        float fTemperaturaFiltroAvg = BitConverter.ToSingle(bytes, i + 300);

                        float fTransportTempAvg = BitConverter.ToSingle(bytes, i + 44);
                        float fTransportTempMin = BitConverter.ToSingle(bytes, i + 48);
                        float fTransportTempMax = BitConverter.ToSingle(bytes, i + 52);
                        int iTransportTimeMin = BitConverter.ToInt32(bytes, i + 56);
                        int iTransportTimeMax = BitConverter.ToInt32(bytes, i + 60);

                        float fPressureAvg = BitConverter.ToSingle(bytes, i + 92);
                        float fPressureMin = BitConverter.ToSingle(bytes, i + 96);
                        float fPressureMax = BitConverter.ToSingle(bytes, i + 100);
                        int iPressureTimeMin = BitConverter.ToInt32(bytes, i + 104);
                        int iPressureTimeMax = BitConverter.ToInt32(bytes, i + 108);

                        float fFilterTempAvg = BitConverter.ToSingle(bytes, i + 140);
                        float fFilterTempMin = BitConverter.ToSingle(bytes, i + 144);
                        float fFilterTempMax = BitConverter.ToSingle(bytes, i + 148);
                        int rFilterTempTimeMin = BitConverter.ToInt32(bytes, i + 152);
                        int rFilterTempTimeMax = BitConverter.ToInt32(bytes, i + 156);

                        int iFilterAlarms = BitConverter.ToInt32(bytes, i + 304);
                        float fFilterDTempMax = BitConverter.ToSingle(bytes, i + 308);
                        int rFilterDTempTime = BitConverter.ToInt32(bytes, i + 312);
                        int rTimeLimit = BitConverter.ToInt32(bytes, i + 320);
                        int iFlowCutoffItem = BitConverter.ToInt32(bytes, i + 324);
                        float fFlowCutoff = BitConverter.ToSingle(bytes, i + 328);
                        int rFlowCutoffTime = BitConverter.ToInt32(bytes, i + 332);
                        float fFlowCalMin = BitConverter.ToSingle(bytes, i + 336);
                        int rFlowCalTimeMin = BitConverter.ToInt32(bytes, i + 340);

                        // Ten int slots at offsets 344 to 383 hold power-failure times. Zero and
                        // negative slots are left out, so the list holds between 0 and 10 entries.
                        var rPowerFails = new List<int>();
                        for (int j = 0; j < 10; j++)
                        {
                            int fail = BitConverter.ToInt32(bytes, i + 344 + j * 4);
                            if (fail > 0) rPowerFails.Add(fail);
                        }

                        // A fresh summary is filled and rendered for each record before the next
                        // record is read.
                        var summary = new SamplerEventSummary();

                        summary.Event.Add(("Filter ID", szRecordNo));
                        summary.Event.Add(("Status", GetEventStatusString(fState)));
                        summary.Event.Add(("Start", SamplerEventSummary.Date(rTime)));
                        summary.Event.Add(("Stop", SamplerEventSummary.Date(rStop)));
                        summary.Event.Add(("Elapse", SamplerEventSummary.TimeSpanString(fSampTime)));
                        summary.Event.Add(("Unit ID", iUnit.ToString()));
                        if (szPOC == "POC") summary.Event.Add(("POC", pocStr));
                        summary.Event.Add(("Serial No.", sSerial));
                        summary.Event.Add(("Model", model));
                        summary.Event.Add(("Version", sVersion));
                        summary.Event.Add(("PM Type", GetPMTypeString(usPMType)));
                        summary.Event.Add(("Std-Temp", GetStdTempString(usStdTemp)));

                        // Detail tables
                        summary.Flows.Add(new("1", SamplerEventSummary.N3(fTemperaturaAvg), SamplerEventSummary.N1(fTemperaturaMax), SamplerEventSummary.N2(fFlowAvg), SamplerEventSummary.N2(fTemperaturaMin), SamplerEventSummary.N3(fTemperaturaFiltroAvg), SamplerEventSummary.N1(fFilterTempAvg), null, null));

                        // This layout describes a single filter, so each table gets one 'Filter 1'
                        // or flow '1' entry.
                        summary.FilterTemperatures.Add(new("Filter 1 Avg Temp (C)", SamplerEventSummary.N1(fFilterTempAvg), ""));
                        summary.FilterTemperatures.Add(new("Filter 1 Max Temp (C)", SamplerEventSummary.N1(fFilterTempMax), SamplerEventSummary.Date(rFilterTempTimeMax)));
                        summary.FilterTemperatures.Add(new("Filter 1 Min Temp (C)", SamplerEventSummary.N1(fFilterTempMin), SamplerEventSummary.Date(rFilterTempTimeMin)));

                        summary.Ambient.Add(new("Avg Temp (C)", SamplerEventSummary.N1(fTransportTempAvg), ""));
                        summary.Ambient.Add(new("Max Temp (C)", SamplerEventSummary.N1(fTransportTempMax), SamplerEventSummary.Date(iTransportTimeMax)));
                        summary.Ambient.Add(new("Min Temp (C)", SamplerEventSummary.N1(fTransportTempMin), SamplerEventSummary.Date(iTransportTimeMin)));
                        summary.Ambient.Add(new("Avg Pressure (mmHg)", SamplerEventSummary.N0(fPressureAvg), ""));
                        summary.Ambient.Add(new("Max Pressure (mmHg)", SamplerEventSummary.N0(fPressureMax), SamplerEventSummary.Date(iPressureTimeMax)));
                        summary.Ambient.Add(new("Min Pressure (mmHg)", SamplerEventSummary.N0(fPressureMin), SamplerEventSummary.Date(iPressureTimeMin)));

                        // A flow warning row is always added, and the cutoff row only when a
                        // nonzero cutoff item number is stored.
                        summary.FlowWarnings.Add(SamplerEventSummary.FlowWarning("1", fFlowCalMin, rFlowCalTimeMin));
                        if (iFlowCutoffItem != 0)
                            summary.FlowWarnings.Add(new(iFlowCutoffItem.ToString(), "CutOff", SamplerEventSummary.N2(fFlowCutoff), SamplerEventSummary.Date(rFlowCutoffTime)));

                        summary.Warnings.Add(SamplerEventSummary.ElapseWarning(fSampTime, rTimeLimit));
                        // A nonzero iFilterAlarms is passed on as a time and marked 'Yes'; zero
                        // gives a 'No' row with no time.
                        summary.Warnings.Add(iFilterAlarms != 0
                            ? new("Filter 1 Warning", "Yes", "", "", SamplerEventSummary.Date(iFilterAlarms))
                            : new("Filter 1 Warning", "No", "", "", ""));

                        // The max temperature-delta row appears only when its time field is
                        // nonzero.
                        if (rFilterDTempTime != 0)
                            summary.Warnings.Add(new("Filter 1 Max DT", "", "", SamplerEventSummary.N1(fFilterDTempMax), SamplerEventSummary.Date(rFilterDTempTime)));
                        // The alarm row appears only when some alarm bit is set, so GetAlarmString
                        // never receives zero from here.
                        if (fAlarms != 0)
                            summary.Warnings.Add(new(GetAlarmString(fAlarms), "Yes", "", "", ""));

                        foreach (var fail in rPowerFails) summary.PowerFailures.Add(SamplerEventSummary.Date(fail));

                        sb.Append(summary.Render($"{model} Event Summary"));
                        sb.AppendLine();
                    }
                }
                else if (model.Contains("Super SASS 2", StringComparison.OrdinalIgnoreCase) || model.Contains("SASS 2", StringComparison.OrdinalIgnoreCase) ||
                         model.Contains("63857 SASS", StringComparison.OrdinalIgnoreCase) || model.Contains("I-SASS", StringComparison.OrdinalIgnoreCase) ||
                         model.Contains("India", StringComparison.OrdinalIgnoreCase) || model.Contains("P-SASS", StringComparison.OrdinalIgnoreCase))
                {
                    // T_EVENTO (sass2/Beta) structure
                    using (var ms = new MemoryStream(bytes))
                    using (var br = new BinaryReader(ms))
                    {
                        // Records are read back to back with no fixed size. The reads below must
                        // match the stored order byte for byte, because each count field decides
                        // how many entries follow.
                        while (ms.Position < ms.Length)
                        {
                            // An EndOfStreamException from a record cut short ends the loop
                            // quietly; summaries already appended are kept and the partial record
                            // is dropped.
                            try
                            {
                                // Only a 52-byte floor is checked before reading; the rest of a
                                // record is bounded by the EndOfStreamException handler below.
                                if (ms.Length - ms.Position < 52) break; // sizeof(int) + some reads

                                uint rTime = br.ReadUInt32();
                                // As in the user-data decoder, an invalid time ends the whole log
                                // rather than skipping one record.
                                if (rTime == 0 || rTime == uint.MaxValue || rTime == 0x1A1A1A1A) break;

                                // These two fields are read only to keep the stream position
                                // right. The 512-byte layout prints PM type and standard
                                // temperature, but this one does not.
                                br.ReadUInt16(); // PM type
                                br.ReadUInt16(); // standard temperature
                                
                                string szVersion = Encoding.ASCII.GetString(br.ReadBytes(14)).TrimEnd('\0', ' ');
                                ushort usUnit = br.ReadUInt16();
                                string szSerial = Encoding.ASCII.GetString(br.ReadBytes(8)).TrimEnd('\0', ' ');
                                string szPOC = Encoding.ASCII.GetString(br.ReadBytes(20)).TrimEnd('\0', ' ');

                                // Of the time fields, start, stop and sample time are kept. One
                                // uint between stop and sample time, and one int after it, are
                                // skipped.
                                int iState = br.ReadInt32();
                                uint rStart = br.ReadUInt32();
                                uint rStop = br.ReadUInt32();
                                br.ReadUInt32();
                                uint rSampTime = br.ReadUInt32();
                                br.ReadInt32();

                                // Each of these three blocks is one 96-byte item read by the local
                                // Read function below.
                                var ambientTemp = Read();
                                var pressure = Read();
                                var boardTemp = Read();

                                // Counts are not range-checked. A negative count reads no entries,
                                // and a count larger than the data runs into EndOfStreamException,
                                // which drops the record.
                                int iFilterCount = br.ReadInt32();
                                var filters = new List<(int itemNum, string nome, double vAvg, double vMax, double vMin, double vRangeMin, double vRangeMax, (uint min_time, uint max_time) rest)>();
                                for (int k = 0; k < iFilterCount; k++)
                                {
                                    // Each filter entry is a Read block followed by a skipped
                                    // uint, 100 bytes in all.
                                    var f = Read();
                                    br.ReadUInt32(); // rAlarme
                                    filters.Add(f);
                                }

                                int iFlowCount = br.ReadInt32();
                                var flows = new List<(int item, string nome, double flow, double second, double third, double temp)>();
                                for (int k = 0; k < iFlowCount; k++)
                                {
                                    // Each flow entry is 100 bytes: int item, 12-byte name, seven
                                    // doubles, two uints, two doubles and a final uint. Of the
                                    // seven doubles only the second to fifth are kept; every other
                                    // value is discarded.
                                    int item = br.ReadInt32();
                                    string nome = Encoding.ASCII.GetString(br.ReadBytes(12)).TrimEnd('\0', ' ');
                                    br.ReadDouble();
                                    double flow = br.ReadDouble();
                                    double second = br.ReadDouble();
                                    double third = br.ReadDouble();
                                    double temp = br.ReadDouble();
                                    br.ReadDouble();
                                    br.ReadDouble();
                                    br.ReadUInt32();
                                    br.ReadUInt32();
                                    br.ReadDouble();
                                    br.ReadDouble();
                                    br.ReadUInt32();
                                    flows.Add((item, nome, flow, second, third, temp));
                                }

                                // Filter warnings are 20 bytes each: item, warning time, max-delta
                                // time and the delta value.
                                int filterWarnCount = br.ReadInt32();
                                var filterWarns = new List<(int item, uint time_warn, uint time_dt_max, double dt_max)>();
                                for (int k = 0; k < filterWarnCount; k++)
                                {
                                    int item = br.ReadInt32();
                                    uint tWarn = br.ReadUInt32();
                                    uint tDtMax = br.ReadUInt32();
                                    double dt = br.ReadDouble();
                                    filterWarns.Add((item, tWarn, tDtMax, dt));
                                }

                                // A fixed 20-byte block holding the time limit and the flow cutoff
                                // item, value and time, read between the two counted lists.
                                int timeLimit = br.ReadInt32();
                                int flowCutoffItem = br.ReadInt32();
                                double flowCutoff = br.ReadDouble();
                                uint tFlowCutoff = br.ReadUInt32();
                                
                                // Flow warnings are 16 bytes each: item, time and value.
                                int flowWarnCount = br.ReadInt32();
                                var flowWarns = new List<(int item, uint time, double value)>();
                                for (int k = 0; k < flowWarnCount; k++)
                                {
                                    int item = br.ReadInt32();
                                    uint time = br.ReadUInt32();
                                    double value = br.ReadDouble();
                                    flowWarns.Add((item, time, value));
                                }

                                // Power-failure times are 4-byte uints; zero entries are read but
                                // not listed.
                                int powerFailCount = br.ReadInt32();
                                var powerFails = new List<uint>();
                                for (int k = 0; k < powerFailCount; k++)
                                {
                                    uint fail = br.ReadUInt32();
                                    if (fail > 0) powerFails.Add(fail);
                                }

                                var summary = new SamplerEventSummary();
                                // Status text is upper-cased here, while the 512-byte layout keeps
                                // GetEventStatusString's mixed case. This layout adds no Filter
                                // ID, PM Type or Std-Temp rows.
                                summary.Event.Add(("Status", GetSass2StatusString(iState).ToUpperInvariant()));
                                summary.Event.Add(("Start", SamplerEventSummary.Date(rStart)));
                                summary.Event.Add(("Stop", SamplerEventSummary.Date(rStop)));
                                summary.Event.Add(("Elapse", SamplerEventSummary.TimeSpanString(rSampTime)));
                                summary.Event.Add(("Unit ID", usUnit.ToString()));
                                summary.Event.Add(("POC", szPOC));
                                summary.Event.Add(("Serial No", szSerial));
                                summary.Event.Add(("Model", model));
                                summary.Event.Add(("Version", szVersion));

                                // One flow row per stored flow entry, labelled 'Act.' plus
                                // FlowLabel; item 2 with an empty name gives 'Act.Flow [2]'.
                                foreach (var fl in flows)
                                    summary.Flows.Add(new("Act." + FlowLabel(fl.item, fl.nome), SamplerEventSummary.N3(fl.flow), SamplerEventSummary.N1(fl.temp), SamplerEventSummary.N2(fl.second), SamplerEventSummary.N2(fl.third), null, null, null, null));
                                
                                foreach (var ft in filters)
                                {
                                    // Three rows per filter; Max and Min use the range values and
                                    // their times, as AddSass2Ambient does.
                                    string fname = FilterLabel(ft.itemNum, ft.nome);
                                    summary.FilterTemperatures.Add(new(fname + " Avg T(C)", SamplerEventSummary.N1(ft.vAvg), ""));
                                    summary.FilterTemperatures.Add(new(fname + " Max T(C)", SamplerEventSummary.N1(ft.vRangeMax), SamplerEventSummary.Date(ft.rest.max_time)));
                                    summary.FilterTemperatures.Add(new(fname + " Min T(C)", SamplerEventSummary.N1(ft.vRangeMin), SamplerEventSummary.Date(ft.rest.min_time)));
                                }

                                AddSass2Ambient(summary, ambientTemp, pressure, boardTemp);

                                foreach (var fw in flowWarns)
                                    summary.FlowWarnings.Add(SamplerEventSummary.FlowWarning($"Flow [{fw.item}]", fw.value, fw.time));
                                
                                // A cutoff row needs both a positive item number and a time that
                                // IsValidTime accepts.
                                if (flowCutoffItem > 0 && SamplerEventSummary.IsValidTime(tFlowCutoff))
                                    summary.FlowWarnings.Add(new(flowCutoffItem.ToString(), "CutOff", SamplerEventSummary.N2(flowCutoff), SamplerEventSummary.Date(tFlowCutoff)));

                                summary.Warnings.Add(SamplerEventSummary.ElapseWarning(rSampTime, timeLimit));
                                
                                // Each filter warning adds a Yes/No row, plus a Max DT row only
                                // when its own time is valid.
                                foreach (var tw in filterWarns)
                                {
                                    summary.Warnings.Add(SamplerEventSummary.IsValidTime(tw.time_warn)
                                        ? new($"Filter [{tw.item}] Warning", "Yes", "", "", SamplerEventSummary.Date(tw.time_warn))
                                        : new($"Filter [{tw.item}] Warning", "No", "", "", ""));
                                        
                                    if (SamplerEventSummary.IsValidTime(tw.time_dt_max))
                                        summary.Warnings.Add(new($"Filter [{tw.item}] Max DT", "", "", SamplerEventSummary.N1(tw.dt_max), SamplerEventSummary.Date(tw.time_dt_max)));
                                }

                                foreach (var pf in powerFails)
                                    summary.PowerFailures.Add(SamplerEventSummary.Date(pf));

                                // Each record is rendered as in the 512-byte branch and followed
                                // by a blank line.
                                sb.Append(summary.Render($"{model} Event Summary"));
                                sb.AppendLine();
                            }
                            catch (EndOfStreamException)
                            {
                                break;
                            }
                        }

                        (int itemNum, string nome, double vAvg, double vMax, double vMin, double vRangeMin, double vRangeMax, (uint min_time, uint max_time) rest) Read()
                        {
                            // Reads one 96-byte item: an int id, a 12-byte name, two skipped
                            // doubles, then five doubles (average, max, min, range min, range
                            // max). These are followed by the min and max times and two more
                            // skipped doubles. It advances the shared BinaryReader, so calls must
                            // stay in stream order.
                            int itemNum = br.ReadInt32();
                            string nome = Encoding.ASCII.GetString(br.ReadBytes(12)).TrimEnd('\0', ' ');
                            br.ReadDouble(); // pos
                            br.ReadDouble(); // vpos
                            double vAvg = br.ReadDouble();
                            double vMax = br.ReadDouble();
                            double vMin = br.ReadDouble();
                            double vRangeMin = br.ReadDouble();
                            double vRangeMax = br.ReadDouble();
                            uint min_time = br.ReadUInt32();
                            uint max_time = br.ReadUInt32();
                            br.ReadDouble();
                            br.ReadDouble();

                            return (itemNum, nome, vAvg, vMax, vMin, vRangeMin, vRangeMax, (min_time, max_time));
                        }
                    }
                }

                if (sb.Length == 0) return path;
                File.WriteAllText(txtPath, sb.ToString());
                return txtPath;
            }
            catch
            {
                return path; // if error, just keep saved dat, user can read raw
            }
        }

        /// <summary>
        /// Maps the stored PM type code to a label; any code outside 0 to 6 gives 'UNKNOWN'.
        /// </summary>
        private static string GetPMTypeString(ushort id)
        {
            return id switch
            {
                0 => "CUSTOM",
                1 => "PM2.5 VSCC",
                2 => "PM2.5 SCC",
                3 => "PM2.5 WINS",
                4 => "PM10",
                5 => "PM1 SCC",
                6 => "TSP",
                _ => "UNKNOWN"
            };
        }

        /// <summary>
        /// Codes outside 0 to 2 give 'UNKNOWN'.
        /// </summary>
        private static string GetStdTempString(ushort id)
        {
            return id switch
            {
                0 => "0 C",
                1 => "20 C",
                2 => "25 C",
                _ => "UNKNOWN"
            };
        }

        /// <summary>
        /// Status table for the 512-byte event layout; codes above 9 print 'Unknown'.
        /// </summary>
        private static string GetEventStatusString(uint ulState)
        {
            return ulState switch
            {
                0 => "Empty",
                1 => "Waiting",
                2 => "Waiting Move",
                3 => "Sampling",
                4 => "Stopping",
                5 => "Finished",
                6 => "Store Last",
                7 => "Waiting Down",
                8 => "Error Stop",
                9 => "Error",
                _ => "Unknown"
            };
        }

        /// <summary>
        /// Three bits take priority and return a single name, hiding any others: 0x40 first, then
        /// 0x10, then 0x20. Otherwise the remaining known bits are listed in ascending bit order,
        /// so 0x05 gives 'POWER OUTAGE, TEMP DELTA', while 0x41 gives only 'FLOW LINK DOWN'. A
        /// value with only unlisted bits, such as 0x100, prints as the decimal 256.
        /// </summary>
        private static string GetAlarmString(uint ulAlarms)
        {
            if (ulAlarms == 0) return "None";
            if ((ulAlarms & 0x40) > 0) return "FLOW LINK DOWN";
            if ((ulAlarms & 0x10) > 0) return "TRANSPORT";
            if ((ulAlarms & 0x20) > 0) return "SENSOR RANGE";

            var alarmNames = new List<string>();
            if ((ulAlarms & 0x01) > 0) alarmNames.Add("POWER OUTAGE");
            if ((ulAlarms & 0x02) > 0) alarmNames.Add("FLOW FAILURE");
            if ((ulAlarms & 0x04) > 0) alarmNames.Add("TEMP DELTA");
            if ((ulAlarms & 0x08) > 0) alarmNames.Add("ELAPSED TIME");
            if ((ulAlarms & 0x80) > 0) alarmNames.Add("MAINTENANCE");

            return alarmNames.Count > 0 ? string.Join(", ", alarmNames) : ulAlarms.ToString();
        }

        /// <summary>
        /// Number of "Filter N Temp" columns to emit per row for CSV output.
        /// </summary>
        internal static int FilterTemperatureColumns(string model, int filterCount)
        {
            // Tests run in order and use substring matches, so 'Super SASS 2' must be checked
            // before 'SASS 2', which it contains; otherwise it would be capped at one column.
            // T-SASS gets no temperature columns, and any other model, P-SASS included, gets one
            // per filter.
            if (model.Contains("T-SASS", StringComparison.OrdinalIgnoreCase)) return 0;
            if (model.Contains("Super SASS 2", StringComparison.OrdinalIgnoreCase) ||
                model.Contains("SuperSASS 2", StringComparison.OrdinalIgnoreCase)) return filterCount;
            if (model.Contains("SASS 2", StringComparison.OrdinalIgnoreCase) ||
                model.Contains("I-SASS", StringComparison.OrdinalIgnoreCase) ||
                model.Contains("63857 SASS", StringComparison.OrdinalIgnoreCase) ||
                model.Contains("India", StringComparison.OrdinalIgnoreCase)) return Math.Min(1, filterCount);
            return filterCount;
        }

        /// <summary>
        /// TrimEnd drops the space left by an empty name, so item 3 with no name gives 'Flow [3]'.
        /// </summary>
        private static string FlowLabel(int itemNum, string name)
            => $"Flow [{itemNum}] {name}".TrimEnd();

        /// <summary>
        /// Same pattern as FlowLabel: an empty name leaves just 'Filter [n]'.
        /// </summary>
        private static string FilterLabel(int itemNum, string name)
            => $"Filter [{itemNum}] {name}".TrimEnd();

        /// <summary>
        /// The Max and Min rows use the range values, not vMax and vMin.
        /// </summary>
        private static void AddSass2Ambient(SamplerEventSummary summary, (int itemNum, string nome, double vAvg, double vMax, double vMin, double vRangeMin, double vRangeMax, (uint min_time, uint max_time) rest) ambientTemp, (int itemNum, string nome, double vAvg, double vMax, double vMin, double vRangeMin, double vRangeMax, (uint min_time, uint max_time) rest) pressure, (int itemNum, string nome, double vAvg, double vMax, double vMin, double vRangeMin, double vRangeMax, (uint min_time, uint max_time) rest) boardTemp)
        {
            // Adds nine rows in a fixed order: ambient temperature, then pressure, then pump box,
            // each as average, max and min. The average rows carry no time, and the item number
            // and name of each block are not used.
            summary.Ambient.Add(new("Ambient Avg T(C)", SamplerEventSummary.N1(ambientTemp.vAvg), ""));
            summary.Ambient.Add(new("Ambient Max T(C)", SamplerEventSummary.N1(ambientTemp.vRangeMax), SamplerEventSummary.Date(ambientTemp.rest.max_time)));
            summary.Ambient.Add(new("Ambient Min T(C)", SamplerEventSummary.N1(ambientTemp.vRangeMin), SamplerEventSummary.Date(ambientTemp.rest.min_time)));
            summary.Ambient.Add(new("Avg Pressure(mmHg)", SamplerEventSummary.N1(pressure.vAvg), ""));
            summary.Ambient.Add(new("Max Pressure(mmHg)", SamplerEventSummary.N1(pressure.vRangeMax), SamplerEventSummary.Date(pressure.rest.max_time)));
            summary.Ambient.Add(new("Min Pressure(mmHg)", SamplerEventSummary.N1(pressure.vRangeMin), SamplerEventSummary.Date(pressure.rest.min_time)));
            summary.Ambient.Add(new("Pump Box Avg T(C)", SamplerEventSummary.N1(boardTemp.vAvg), ""));
            summary.Ambient.Add(new("Pump Box Max T(C)", SamplerEventSummary.N1(boardTemp.vRangeMax), SamplerEventSummary.Date(boardTemp.rest.max_time)));
            summary.Ambient.Add(new("Pump Box Min T(C)", SamplerEventSummary.N1(boardTemp.vRangeMin), SamplerEventSummary.Date(boardTemp.rest.min_time)));
        }

        /// <summary>
        /// Status table for the length-prefixed event layout. Code 2 reads 'Starting' here but
        /// 'Waiting Move' in GetEventStatusString, and codes outside 0 to 5 give 'Unknown'.
        /// </summary>
        private static string GetSass2StatusString(int status)
        {
            return status switch
            {
                0 => "Empty",
                1 => "Waiting",
                2 => "Starting",
                3 => "Sampling",
                4 => "Stopping",
                5 => "Finished",
                _ => "Unknown"
            };
        }
    }
}
