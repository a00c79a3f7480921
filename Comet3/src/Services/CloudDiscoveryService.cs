using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Comet3.Objects;

namespace Comet3.Services
{
    /// <summary>
    /// Resolves a device's metadata (name and channel list) from the GroveStreams cloud API.
    /// </summary>
    public sealed class CloudDiscoveryService
    {
        // Static so the underlying handler/DNS+TCP connection pool is shared across
        // all discovery calls instead of being duplicated per instance (which can
        // exhaust sockets and defeats HttpClient's lifetime guidance).
        private static readonly HttpClient _httpClient = new HttpClient();

        /// <summary>
        /// Discovers the device name and channels from the cloud API.
        /// </summary>
        /// <param name="serialNumber">Device serial number.</param>
        /// <param name="apiKey">GroveStreams API key.</param>
        /// <param name="log">Optional log callback (status messages).</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        public async Task<DeviceInfo> DiscoverAsync(string serialNumber, string apiKey, Action<string> log, CancellationToken cancellationToken)
        {
            log?.Invoke($"Connecting to GroveStreams Component API for serial: {serialNumber}...");
            // Neither value is URL-encoded, so '&', '#' or spaces in them change the query. The
            // key also appears in the request URL.
            string url = $"{Properties.Settings.Default.CloudBaseUrl}/api/component?id={serialNumber}&api_key={apiKey}";

            // Not disposed. Cancellation or network failure escapes as an exception, because only
            // parsing is wrapped in try/catch.
            var response = await _httpClient.GetAsync(url, cancellationToken);

            if (!response.IsSuccessStatusCode)
            {
                string errorContent = await response.Content.ReadAsStringAsync(cancellationToken);
                // An HTML body is an error page, so it is left out of the message; any other body
                // is passed through word for word.
                if (errorContent.Contains("<html", StringComparison.OrdinalIgnoreCase))
                {
                    throw new InvalidOperationException($"GroveStreams API Error (HTTP {(int)response.StatusCode} - {response.StatusCode}). Please verify your Serial Number and API Key.");
                }
                throw new InvalidOperationException($"GroveStreams API Error ({(int)response.StatusCode}): {errorContent}");
            }

            log?.Invoke("Successfully authenticated and found device on GroveStreams.");
            string jsonContent = await response.Content.ReadAsStringAsync(cancellationToken);

            // Parse JSON to find Station Name and Channels
            string stationName = serialNumber;
            // A parse failure anywhere keeps the serial number as the name and is only logged,
            // never thrown.
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(jsonContent))
                {
                    JsonElement root = doc.RootElement;
                    JsonElement targetElement = root;

                    // If wrapped in "component", as an object or as a list whose first entry is used
                    if (root.ValueKind == JsonValueKind.Object && root.TryGetProperty("component", out JsonElement compProp))
                    {
                        targetElement = compProp.ValueKind == JsonValueKind.Array && compProp.GetArrayLength() > 0 ? compProp[0] : compProp;
                    }
                    else if (root.ValueKind == JsonValueKind.Array && root.GetArrayLength() > 0)
                    {
                        targetElement = root[0];
                    }

                    // An empty or whitespace name keeps the serial number fallback.
                    if (targetElement.TryGetProperty("name", out JsonElement nameProp))
                    {
                        string name = nameProp.GetString() ?? string.Empty;
                        if (!string.IsNullOrWhiteSpace(name))
                        {
                            stationName = name;
                            log?.Invoke($"Discovered Station Name: {stationName}");
                        }
                    }

                    // Channels are only logged; the returned DeviceInfo does not carry them.
                    if (targetElement.TryGetProperty("stream", out JsonElement streamsProp) && streamsProp.ValueKind == JsonValueKind.Array)
                    {
                        List<string> channels = new List<string>();
                        foreach (var stream in streamsProp.EnumerateArray())
                        {
                            if (stream.TryGetProperty("name", out JsonElement sName))
                            {
                                string streamName = sName.GetString();
                                if (!string.IsNullOrWhiteSpace(streamName))
                                {
                                    channels.Add(streamName);
                                }
                            }
                        }
                        if (channels.Count > 0)
                        {
                            log?.Invoke($"Found {channels.Count} Channels: {string.Join(", ", channels)}");
                        }
                    }
                }
            }
            catch
            {
                log?.Invoke("Could not parse station name or channels from response. Using Serial Number as fallback.");
            }

            // The connection fields are left null for the caller to fill; SaveDeviceXml writes
            // nulls as empty elements.
            return new DeviceInfo
            {
                Model = "MelvoZa Cloud",
                SerialNumber = serialNumber,
                Firmware = "Cloud",
                PartNumber = "Cloud",
                StationName = stationName
            };
       }
    }
}
