using System.Text.RegularExpressions;
using System.Xml.Linq;
using Comet3.Forms;
using Comet3.Helpers;
using Comet3.Objects;
using Comet3.Properties;
using Comet3.RetrieveData;
using Comet3.RetrieveData.Profiles;

namespace Comet3
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Opens the selected station's link as the shared transport and starts its execute
        /// session. Throws what CreateTransportFromSelectedStation and ConnectAsync throw.
        /// </summary>
        private async Task ConnectSelectedTransportAsync(CancellationToken cancellationToken)
        {
            await DisconnectCurrentTransportAsync();
            _transport = CreateTransportFromSelectedStation();
            _transport.DataReceived += Transport_DataReceived;
            _transport.StatusChanged += Transport_StatusChanged;
            await _transport.ConnectAsync(cancellationToken);
            BeginExecuteSession(_transport.CancellationToken);
            UpdateTerminalConnectionUi();
        }

        /// <summary>
        /// Starts the execute session, linked to the session token of the connected transport
        /// (None for a cloud station), so the end of that session also ends this one.
        /// </summary>
        private void BeginExecuteSession(CancellationToken sessionToken)
        {
            EndExecuteSession();
            _executeCts = CancellationTokenSource.CreateLinkedTokenSource(sessionToken);
            _executeSessionToken = sessionToken;
        }

        /// <summary>
        /// Ends the execute session; a retrieve running on it is cancelled.
        /// </summary>
        private void EndExecuteSession()
        {
            CancellationTokenSource session = _executeCts;
            _executeCts = null;
            if (session == null)
            {
                return;
            }

            session.Cancel();
            session.Dispose();
        }

        /// <summary>
        /// A cloud station is retrieved over the web and never opens a terminal connection.
        /// </summary>
        private static bool IsCloudStation(DeviceInfo device)
        {
            return RetrieveProfileResolver.Resolve(device) is CloudRetrieveProfile;
        }

        /// <summary>
        /// The folder a retrieve writes under: the selected station's folder, beside its
        /// Device.XML, where RetrieveFileWriter puts the files. Created when missing; the caller
        /// reports a folder that could not be made.
        /// </summary>
        private string GetRetrieveDevicesPath()
        {
            string path = GetSelectedStationPath() ?? GetDataFolderPath();
            try
            {
                Directory.CreateDirectory(path);
            }
            catch (Exception)
            {
            }
            return path;
        }

        /// <summary>
        /// The connection type of the station (DIRECT, TCPIP, DISABLED for the cloud), trimmed
        /// and upper-case.
        /// </summary>
        private static string NormalizeRemoteProtocol(string protocol)
        {
            return (protocol ?? string.Empty).Trim().ToUpperInvariant();
        }

        /// <summary>
        /// A configured retrieve command may still hold a parameter entry to fill in, written as
        /// {name}; the retrieve waits until none is left. A command not configured (null) passes.
        /// </summary>
        private bool ValidateConfiguredCommands(DeviceInfo station, params (string Name, string Command)[] commands)
        {
            foreach (var (name, command) in commands)
            {
                if (command != null && Regex.IsMatch(command, @"\{[^{}]*\}"))
                {
                    QueueTerminalInfo($"The {name} command of {station?.StationName} has an unfilled parameter: {command}");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The request as it runs: the items and range chosen, on the station record as saved now,
        /// so a protocol re-read or the last retrieve since the selection counts.
        /// </summary>
        private RetrieveRequest ResolveRetrieveRequest(RetrieveRequest request, DeviceInfo station, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            if (station == null
                || !string.Equals(station.DeviceXmlPath, request.Device?.DeviceXmlPath, StringComparison.OrdinalIgnoreCase))
            {
                return request;
            }

            return new RetrieveRequest
            {
                Device = station,
                Items = request.Items,
                Mode = request.Mode,
                FromDate = request.FromDate,
                CountOrHours = request.CountOrHours,
                DaylightSaving = request.DaylightSaving,
                RequestedAt = request.RequestedAt,
                StartCommand = request.StartCommand,
                NextCommand = request.NextCommand,
                EndCommand = request.EndCommand,
                StopCommand = request.StopCommand
            };
        }

        /// <summary>
        /// Retrieve-running mode: the Terminal page shows the run, Cancel Retrieve takes the
        /// connect button's slot, and the Retrieve button is busy.
        /// </summary>
        private void SwitchToTerminalMode(DeviceInfo station)
        {
            SetActiveNavTab(buttonTerminal);
            wizardControlMain.SelectedTab = tabPageTerminal;
            btnTerminalConnect.Visible = false;
            btnCancelRetrieve.Enabled = true;
            btnCancelRetrieve.Visible = true;
            retrieveData1.SetBusy(true);
            QueueTerminalInfo("Retrieving from " + (station?.StationName ?? "the station") + "...");
            UpdateTerminalLock();
        }

        private void RestoreNormalMode()
        {
            btnCancelRetrieve.Visible = false;
            btnTerminalConnect.Visible = true;
            retrieveData1.SetBusy(false);
            UpdateTerminalLock();
        }

        /// <summary>
        /// Shows a retrieve step in the status window and the terminal; callable from any thread.
        /// </summary>
        private void UpdateRetrieveStatus(string status)
        {
            if (IsDisposed)
            {
                return;
            }

            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(UpdateRetrieveStatus), status);
                return;
            }

            _retrieveStatusForm?.SetStatus(status);
            QueueTerminalInfo(status);
        }

        /// <summary>
        /// Runs the retrieve: RetrieveExecutor over the shared transport, or CloudRetrieveExecutor
        /// for a cloud station. The files land in folder (the station's yyyy/MM/"dd HH-mm-ss"),
        /// the status window shows them, the choices are saved to Device.XML, and the station
        /// tree, the retrieval picker and the Station Data and Charts pages show the new retrieval.
        /// </summary>
        private async Task RetrieveData(string protocol, string deviceNumber, RetrieveRequest request,
            Action<string> status, string folder, DeviceInfo station)
        {
            CancellationToken token = _retrieveCancellationTokenSource.Token;
            DeviceInfo device = request.Device;
            string rootDataFolder = GetDataFolderPath();
            QueueTerminalInfo($"Station {deviceNumber}, connection {protocol}: {request.Items.Count} item(s), mode {request.Mode}.");

            List<string> files;
            try
            {
                if (IsCloudStation(device))
                {
                    status(Resources.Retrieve_Status_Cloud);
                    files = await new CloudRetrieveExecutor().ExecuteAsync(request, rootDataFolder, status, token);
                }
                else
                {
                    // The BAM protocol is read again first, as the settings flow does, so the
                    // commands fit the protocol the instrument runs now.
                    await RefreshBamProtocolAsync(device);
                    files = await new RetrieveExecutor().ExecuteAsync(request, _transport, rootDataFolder, status,
                        (item, index, total) => status(string.Format(Resources.Retrieve_Status_Step, index + 1, total, GetRetrieveItemDisplayName(item))),
                        token);
                }
            }
            finally
            {
                // A run that saved nothing leaves no empty retrieval folder behind.
                try
                {
                    if (Directory.Exists(folder) && !Directory.EnumerateFileSystemEntries(folder).Any())
                        Directory.Delete(folder);
                }
                catch (IOException)
                {
                }
            }

            status(files.Count > 0 ? Resources.MainForm_RetrieveComplete : Resources.MainForm_NoFilesSaved);
            _retrieveStatusForm?.ShowResult(files.Count > 0 ? RetrieveResultKind.Success : RetrieveResultKind.Error, files, folder);
            SaveLastRetrieve(request, files.Count > 0);

            // The new retrieval shows in the picker and on the Station Data and Charts pages.
            string stationPath = GetSelectedStationPath();
            PopulateRetrievalPicker(stationPath, null);
            // The station's node in the tree gets its retrievals again, the new one among them.
            if (FindStationNode(treeViewStations.Nodes, stationPath) is TreeNode stationNode)
            {
                stationNode.Nodes.Clear();
                foreach (TreeNode node in _cometTreeBuilder.BuildStationNode(stationPath).Nodes.Cast<TreeNode>().ToArray())
                {
                    node.Remove();
                    stationNode.Nodes.Add(node);
                }
            }
            await TryLoadNewestRetrievalAsync(device);
        }

        /// <summary>
        /// Remembers the run in Device.XML where the station is read back: the items ticked, the
        /// range (Since or Last under the data or alarm item) and the daylight-saving choice; when
        /// files were saved, LastRecUtc too, where the next "New" retrieve starts.
        /// </summary>
        private void SaveLastRetrieve(RetrieveRequest request, bool saved)
        {
            string xmlPath = request.Device?.DeviceXmlPath;
            if (string.IsNullOrWhiteSpace(xmlPath) || !File.Exists(xmlPath))
            {
                return;
            }

            try
            {
                XDocument doc = XDocument.Load(xmlPath);
                XElement deviceElement = doc.Root?.Element("Device");
                if (deviceElement == null)
                {
                    return;
                }

                var lastRetrieve = new XElement("LastRetrieve");
                if (request.Items.Contains(RetrieveItem.SettingsReport)) lastRetrieve.Add(new XElement("RetrieveSettings"));
                if (request.Items.Contains(RetrieveItem.UserData)) lastRetrieve.Add(new XElement("RetrieveData"));
                if (request.Items.Contains(RetrieveItem.DiagnosticData)) lastRetrieve.Add(new XElement("RetrieveDiagnostic"));
                if (request.Items.Contains(RetrieveItem.Alarms)) lastRetrieve.Add(new XElement("RetrieveAlarm"));

                XElement range = lastRetrieve.Element("RetrieveData") ?? lastRetrieve.Element("RetrieveAlarm");
                if (range != null && request.Mode == RetrieveMode.FromDate && request.FromDate.HasValue)
                    range.Add(new XElement("Since", request.FromDate.Value.ToString("s")));
                if (range != null && request.Mode == RetrieveMode.Last && request.CountOrHours.HasValue)
                    range.Add(new XElement("Last", request.CountOrHours.Value));
                lastRetrieve.Add(new XElement("DayLightSaving", request.DaylightSaving ? "True" : "False"));

                deviceElement.Element("LastRetrieve")?.Remove();
                deviceElement.Add(lastRetrieve);
                if (saved)
                {
                    XmlHelper.SetElementValue(deviceElement, "LastRecUtc",
                        new DateTimeOffset(request.RequestedAt).ToUnixTimeMilliseconds().ToString());
                }
                doc.Save(xmlPath);
            }
            catch (Exception ex)
            {
                QueueTerminalInfo("Could not save the retrieve choices: " + ex.Message);
            }
        }
    }
}
