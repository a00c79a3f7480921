/*
 * Downloads a device's user data from the cloud service and writes it as one CSV file. It reads
 * the device's component definition to choose streams and the time zone, then pages each stream's
 * feed backwards from now to a start time chosen by the request mode. Samples from all streams are
 * merged by timestamp into a sorted map, so rows come out in time order whatever order the streams
 * arrived in. Times are shown in instrument local time through `CloudTime`, and the file is
 * written by `RetrieveFileWriter`. The list returned holds the saved path, or is empty when
 * nothing was written.
 */
using System;
using System.Net.Http;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Comet3.Objects;
using Comet3.Helpers;

namespace Comet3.RetrieveData
{
    public sealed class CloudRetrieveExecutor
    {
        /// <summary>
        /// One client is shared by every instance and call instead of being created per request.
        /// </summary>
        private static readonly HttpClient _httpClient = new HttpClient();

        /// <summary>
        /// Returns an empty list when `UserData` is not among the requested items, when no stream
        /// passes the filters, or when no samples come back. It throws if the device is missing or
        /// the definition request fails.
        /// </summary>
        public async Task<List<string>> ExecuteAsync(
            RetrieveRequest request,
            string rootDataFolder,
            Action<string>? log = null,
            CancellationToken cancellationToken = default)
        {
            if (request.Device == null) throw new InvalidOperationException("Request device is missing.");

            var saved = new List<string>();
            var device = request.Device;
            var nowMs = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            // The default window starts five years back; it stays in force for modes not handled
            // below, or for `FromDate` without a value.
            var startMs = DateTimeOffset.UtcNow.AddYears(-5).ToUnixTimeMilliseconds();

            if (request.Mode == RetrieveMode.New)
            {
                startMs = new DateTimeOffset(device.LastUpdated).ToUnixTimeMilliseconds();
            }
            else if (request.Mode == RetrieveMode.FromDate && request.FromDate.HasValue)
            {
                startMs = new DateTimeOffset(request.FromDate.Value).ToUnixTimeMilliseconds();
            }
            else if (request.Mode == RetrieveMode.Last)
            {
                // `Last` reads `CountOrHours` as hours, so 24 gives 86,400,000 ms subtracted from
                // now. A null value makes `.Value` throw.
                long ms = TimeSpan.FromHours((double)request.CountOrHours!.Value).Ticks / TimeSpan.TicksPerMillisecond;
                startMs = nowMs - ms;
            }

            if (request.Items.Contains(RetrieveItem.UserData))
            {
                string? ianaTimeZone = null;

                var defUrl = $"{Properties.Settings.Default.CloudBaseUrl}/api/component?id={device.SerialNumber}&api_key={device.ApiKey}";
                var defResp = await _httpClient.GetAsync(defUrl, cancellationToken);
                if (!defResp.IsSuccessStatusCode)
                    throw new InvalidOperationException($"Failed to fetch device definition from GroveStreams (HTTP {defResp.StatusCode}).");

                var defJson = await defResp.Content.ReadAsStringAsync(cancellationToken);

                var activeStreams = new Dictionary<string, string>(); // stream ID -> Display Name
                var orderedStreamNames = new List<string>();

                using var doc = System.Text.Json.JsonDocument.Parse(defJson);
                var root = doc.RootElement;
                var comp = root;
                // Accepts three shapes: an object whose `component` is an array (first element
                // used) or an object, a non-empty bare array (first element used), or else the
                // root itself.
                if (root.ValueKind == System.Text.Json.JsonValueKind.Object && root.TryGetProperty("component", out var compProp))
                {
                    comp = (compProp.ValueKind == System.Text.Json.JsonValueKind.Array && compProp.GetArrayLength() > 0)
                         ? compProp[0] : compProp;
                }
                else if (root.ValueKind == System.Text.Json.JsonValueKind.Array && root.GetArrayLength() > 0)
                {
                    comp = root[0];
                }

                if (comp.TryGetProperty("timeZoneId", out var tz) && tz.ValueKind == System.Text.Json.JsonValueKind.String)
                {
                    ianaTimeZone = tz.GetString();
                }

                if (comp.TryGetProperty("stream", out var streams) && streams.ValueKind == System.Text.Json.JsonValueKind.Array)
                {
                    foreach (var s in streams.EnumerateArray())
                    {
                        var streamType = s.TryGetProperty("streamType", out var st) ? st.GetString() : "";
                        var valueType = s.TryGetProperty("valueType", out var vt) ? vt.GetString() : "";

                        bool isVisible = true;
                        // A stream counts as visible unless `visuals.visible` is present; then
                        // only a JSON `true` keeps it.
                        if (s.TryGetProperty("visuals", out var visuals) && visuals.TryGetProperty("visible", out var vis))
                        {
                            isVisible = vis.ValueKind == System.Text.Json.JsonValueKind.True;
                        }

                        // Point streams and streams of type `STRING` are skipped, as are hidden
                        // ones.
                        if (streamType == "point_stream" || valueType == "STRING") continue;
                        if (!isVisible) continue;

                        var id = s.TryGetProperty("id", out var idProp) ? idProp.GetString() ?? "" : "";
                        var name = s.TryGetProperty("name", out var nameProp) ? nameProp.GetString() ?? id : id;

                        var unitSymbol = "";
                        // The unit label is the first non-blank of symbol, name and id, so a
                        // stream "Temp" with symbol "°C" becomes "Temp (°C)".
                        if (s.TryGetProperty("unit", out var unit))
                        {
                            if (unit.TryGetProperty("symbol", out var sym) && !string.IsNullOrWhiteSpace(sym.GetString()))
                                unitSymbol = sym.GetString()!;
                            else if (unit.TryGetProperty("name", out var unitName) && !string.IsNullOrWhiteSpace(unitName.GetString()))
                                unitSymbol = unitName.GetString()!;
                            else if (unit.TryGetProperty("id", out var unitId) && !string.IsNullOrWhiteSpace(unitId.GetString()))
                                unitSymbol = unitId.GetString()!;
                        }

                        if (!string.IsNullOrWhiteSpace(unitSymbol))
                        {
                            name = $"{name} ({unitSymbol.Trim()})";
                        }

                        // Streams without an id are dropped. The display name, not the id, becomes
                        // both the CSV column and the key that merged samples use.
                        if (!string.IsNullOrEmpty(id))
                        {
                            activeStreams[id] = name;
                            orderedStreamNames.Add(name);
                        }
                    }
                }

                TimeZoneInfo deviceZone = CloudTime.ResolveZone(ianaTimeZone);
                bool dst = request.DaylightSaving;

                log?.Invoke(CloudTime.Describe(ianaTimeZone, deviceZone, dst));

                if (request.Mode == RetrieveMode.FromDate && request.FromDate.HasValue)
                {
                    // `FromDate` is computed again with the device zone and DST flag, so the date
                    // is read as instrument local time and not as a plain `DateTime`.
                    startMs = CloudTime.ToEpochMilliseconds(request.FromDate.Value, deviceZone, dst);
                }

                log?.Invoke($"> Requesting GroveStreams data from {CloudTime.ToInstrumentTime(startMs, deviceZone, dst):yyyy-MM-dd HH:mm:ss} to now...");

                if (activeStreams.Count == 0)
                {
                    log?.Invoke("No visible numeric channels/streams found for this device.");
                    return saved;
                }

                log?.Invoke($"Found {activeStreams.Count} numeric channels. Downloading data streams...");

                // Keys are epoch milliseconds. Each value maps a display name to that stream's raw
                // value text at that instant.
                var samplesByTimestamp = new SortedDictionary<long, Dictionary<string, string>>();

                foreach (var kvp in activeStreams)
                {
                    string currentStreamId = kvp.Key;
                    string currentDisplayName = kvp.Value;

                    log?.Invoke($"Downloading data for channel: {currentDisplayName}...");

                    // Each request covers `startMs` to `currentEndMs`. After a chunk, the end
                    // moves to one ms before the oldest sample seen, so pages walk backwards: with
                    // a start of 1000 and an oldest sample of 5000, the next `ed` is 4999.
                    long currentEndMs = nowMs;
                    bool continueFetching = true;

                    while (continueFetching)
                    {
                        // Cancellation is checked before every page, not only between streams.
                        cancellationToken.ThrowIfCancellationRequested();

                        var feedUrl = $"{Properties.Settings.Default.CloudBaseUrl}/api/comp/{device.SerialNumber}/stream/{currentStreamId}/feed?sd={startMs}&ed={currentEndMs}&api_key={device.ApiKey}";
                        var feedResp = await _httpClient.GetAsync(feedUrl, cancellationToken);

                        if (!feedResp.IsSuccessStatusCode)
                        {
                            // A failed page abandons the rest of this stream but keeps the samples
                            // already gathered, and the other streams still run.
                            log?.Invoke($"  -> Warning: Failed to fetch a chunk for {currentDisplayName}. Moving to next channel.");
                            break;
                        }

                        var feedJson = await feedResp.Content.ReadAsStringAsync(cancellationToken);
                        long minTimeInChunk = long.MaxValue;
                        int recordCount = 0;

                        using var feedDoc = System.Text.Json.JsonDocument.Parse(feedJson);
                        if (feedDoc.RootElement.ValueKind == System.Text.Json.JsonValueKind.Array)
                        {
                            foreach (var item in feedDoc.RootElement.EnumerateArray())
                            {
                                if (item.TryGetProperty("time", out var timeProp) && item.TryGetProperty("data", out var dataProp))
                                {
                                    long t = timeProp.GetInt64();
                                    // `ToString` gives the element's text, so numbers keep the
                                    // form the service sent.
                                    var valStr = dataProp.ToString();

                                    if (!samplesByTimestamp.ContainsKey(t))
                                        samplesByTimestamp[t] = new Dictionary<string, string>();

                                    // If a stream repeats a timestamp, the later value replaces
                                    // the earlier one.
                                    samplesByTimestamp[t][currentDisplayName] = valStr;
                                    recordCount++;

                                    if (t < minTimeInChunk) minTimeInChunk = t;
                                }
                            }
                        }

                        // Paging stops on an empty chunk or once a chunk reaches back to the start
                        // time.
                        if (recordCount == 0 || minTimeInChunk <= startMs)
                        {
                            continueFetching = false;
                        }
                        else
                        {
                            currentEndMs = minTimeInChunk - 1;
                        }
                    }
                }

                if (samplesByTimestamp.Count == 0)
                {
                    log?.Invoke("No data records were returned from GroveStreams in that time range.");
                    return saved;
                }

                log?.Invoke("Stitching streams into CSV file...");
                var sb = new System.Text.StringBuilder();
                // Columns follow the order of the definition. Each row looks up values by display
                // name and leaves an empty cell where a stream has no sample at that time.
                sb.AppendLine($"Time,{string.Join(",", orderedStreamNames)}");

                foreach (var sample in samplesByTimestamp)
                {
                    // Row times are converted with the same zone and DST rule used for the start
                    // time in the log.
                    var instrumentTime = CloudTime.ToInstrumentTime(sample.Key, deviceZone, dst);
                    var row = new List<string> { instrumentTime.ToString("yyyy-MM-dd HH:mm:ss") };

                    foreach (var name in orderedStreamNames)
                    {
                        if (sample.Value.TryGetValue(name, out var val))
                            row.Add(val);
                        else
                            row.Add("");
                    }
                    sb.AppendLine(string.Join(",", row));
                }

                var fileName = RetrieveFileWriter.SaveResponse(rootDataFolder, device, RetrieveItem.UserData, sb.ToString(), request.RequestedAt);

                string savePath = fileName;
                // If the writer's path lacks a `.csv` extension, the file is moved to the `.csv`
                // name, replacing any existing file there.
                if (!savePath.EndsWith(".csv", StringComparison.OrdinalIgnoreCase))
                {
                    savePath = Path.ChangeExtension(savePath, ".csv");
                    if (File.Exists(savePath)) File.Delete(savePath);
                    File.Move(fileName, savePath);
                }

                saved.Add(savePath);
                log?.Invoke($"Saved Cloud Data to {savePath}");
            }

            return saved;
        }
    }
}
