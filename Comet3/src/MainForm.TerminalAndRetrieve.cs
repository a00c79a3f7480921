using BAM1022RemoteControlPlugin;
using BCLCDRemoteControl;
using Comet3.Forms;
using Comet3.Helpers;
using Comet3.Objects;
using Comet3.Services;
using LiveChartsCore;
using RemoteControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Comet3.Properties;

namespace Comet3
{
    public partial class MainForm : Form
    {
        // Feeds every channel tile that matches a header from a tokenized sample, plus the wind tile
        // when both wind columns are present.
        private void FeedTilesFromParts(string[] parts)
        {
            // Stops at whichever of the sample and the header list is shorter. Extra sample
            // columns are ignored, and headers with no value simply get no update.
            for (int i = 0; i < parts.Length && i < _rtHeaderMappings.Count; i++)
            {
                string rawValue = parts[i].Trim();
                string displayName = _rtHeaderMappings[i].Item2;

                if (_tiles.TryGetValue(displayName, out var targetTile)
                    && double.TryParse(rawValue, out double val))
                {
                    // MaxSamples is set on every sample, so a change to the samples box takes
                    // effect on the next reading without restarting.
                    targetTile.MaxSamples = (int)numericUpDownSamples.Value;
                    targetTile.AddValue(val);
                }
            }

            // Both wind indexes must be valid and both values must parse before a sample is added.
            // The wind tile never gets a speed without its direction.
            if (_windTile != null && _rtWindSpeedIndex >= 0 && _rtWindDirIndex >= 0
                && _rtWindSpeedIndex < parts.Length && _rtWindDirIndex < parts.Length
                && double.TryParse(parts[_rtWindSpeedIndex].Trim(), out double windSpeed)
                && double.TryParse(parts[_rtWindDirIndex].Trim(), out double windDir))
            {
                _windTile.MaxSamples = (int)numericUpDownSamples.Value;
                _windTile.AddSample(windSpeed, windDir);
            }
        }

        // Tears down the Real Time tiles and resets the shared channel-state fields.
        private void ResetRealTimeChannelState()
        {
            _rtHeaderMappings.Clear();
            _channels.Clear();
            checkedListBoxChannels.Items.Clear();
            flowLayoutPanelTiles.Controls.Clear();
            _tiles.Clear();
            _windTile?.Dispose();
            _windTile = null;
            _rtWindPair = null;
            _rtWindSpeedIndex = -1;
            _rtWindDirIndex = -1;
            _rtTacmetFieldColumns = null;
            _rtIsTacmet = false;
        }

        private async Task DetectTacmetChannelsAsync()
        {
            QueueTerminalInfo("TACMET II detected by model. Waiting for the data stream...");
            TacmetReading? sampleReading = await WaitForTacmetReadingAsync(TimeSpan.FromSeconds(10));
            if (sampleReading == null)
            {
                MessageBox.Show(Resources.MainForm_TacmetNoData, Resources.MainForm_DetectionFailed_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            QueueTerminalInfo($"Data stream found (sensor ID {sampleReading.Id}). Reading units and output interval...");
            TacmetSensorInfo? sensorInfo;
            // The metadata link is disposed before the channels are built. The streaming loop
            // later opens its own link on the same transport.
            using (var metadataLink = new TerminalTransportTacmetLink(_transport!))
            {
                sensorInfo = await TacmetTerminalSession.QueryAsync(metadataLink, QueueTerminalInfo);
            }
            if (sensorInfo == null)
                QueueTerminalInfo("Could not read the sensor's units; assuming defaults (m/s, C, mbar).");

            // The reset runs after both awaits have finished, so a failed or timed-out detection
            // leaves the previous channel state as it was.
            ResetRealTimeChannelState();
            _rtTacmetFieldColumns = new Dictionary<int, int>();
            foreach (TacmetChannel channel in TacmetProtocol.BuildChannels(sampleReading, sensorInfo))
            {
                // Each TACMET field number maps to the column index it will take in
                // _rtHeaderMappings. The index is read before the Add, so the first channel gets
                // column 0, the next column 1, and so on. If a field number repeats, the later
                // column overwrites the earlier one.
                _rtTacmetFieldColumns[channel.FieldNumber] = _rtHeaderMappings.Count;
                _rtHeaderMappings.Add((channel.RawHeader, channel.DisplayName));
                _channels[channel.DisplayName] = channel.Unit;
                checkedListBoxChannels.Items.Add(channel.DisplayName);
            }
            _rtIsTacmet = true;
            _rtWindPair = WindChannels.Find(_rtHeaderMappings.Select(m => m.Item1));
            if (_rtWindPair != null)
            {
                _rtWindSpeedIndex = _rtHeaderMappings.FindIndex(m => m.Item1 == _rtWindPair.SpeedHeader);
                _rtWindDirIndex = _rtHeaderMappings.FindIndex(m => m.Item1 == _rtWindPair.DirectionHeader);
                checkedListBoxChannels.Items.Add(Resources.RealTime_Wind);
            }

            // The instrument's reported interval is clamped to the control's range, because
            // assigning a NumericUpDown value outside Minimum and Maximum throws.
            if (sensorInfo?.OutputIntervalSeconds is int interval)
                numericUpDownRTSamplePeriod.Value = Math.Clamp(interval, (int)numericUpDownRTSamplePeriod.Minimum, (int)numericUpDownRTSamplePeriod.Maximum);

            buttonStart.Visible = true;
            panelSamples.Visible = true;
            checkedListBoxChannels.Visible = true;
            ShowStreamingUi(true);
            QueueTerminalInfo($"Detection complete. Found {_rtHeaderMappings.Count} channels.");
        }

        // Waits for the first parseable TACMET data line. Returns null on timeout or when not connected. The
        // subscription is removed again before returning so the steady-state streaming loop owns reads from then on.
        private async Task<TacmetReading?> WaitForTacmetReadingAsync(TimeSpan timeout)
        {
            if (_transport == null || !_transport.IsConnected)
                return null;

            // RunContinuationsAsynchronously stops the awaiting code from running inline on the
            // transport's receive callback when TrySetResult fires.
            var tcs = new TaskCompletionSource<TacmetReading?>(TaskCreationOptions.RunContinuationsAsynchronously);
            EventHandler<string> handler = (s, line) =>
            {
                if (TacmetProtocol.TryParseDataLine(line, out var reading))
                    tcs.TrySetResult(reading);
            };
            _transport.DataReceived += handler;
            try
            {
                var winner = await Task.WhenAny(tcs.Task, Task.Delay(timeout));
                // The task is only awaited after it has won the race, so a timeout returns null
                // straight away and never blocks.
                return winner == tcs.Task ? await tcs.Task : null;
            }
            finally
            {
                // The handler is removed on both the success path and the timeout path. Otherwise
                // later data lines would keep running the parser into a task that is already
                // completed.
                _transport.DataReceived -= handler;
            }
        }

        // Reads the TACMET data stream on its own schedule until the Start cancellation token fires. The instrument
        // emits with its own internal timing, so no command is sent per sample — this loop just accepts new tile
        // readings at most once per _pollingIntervalMs and ignores the rest. The first reading is always accepted so
        // tiles populate immediately after Start.
        private async Task StreamingLoopAsync(CancellationToken token)
        {
            QueueTerminalInfo("Real-Time stream monitoring started.");
            // The flag is set before the try block, so the finally clears it on every exit path,
            // including the early return when there is no transport.
            _rtPollingActive = true;   // keeps the shared transport locked (Terminal, other tab buttons) while streaming
            UpdateTerminalLock();
            try
            {
                if (_transport == null || !_transport.IsConnected) return;
                using var link = new TerminalTransportTacmetLink(_transport);
                // MinValue makes the first parsed reading pass the time check, so tiles fill as
                // soon as Start is pressed.
                DateTime nextAccept = DateTime.MinValue;
                while (!token.IsCancellationRequested)
                {
                    if (_transport == null || !_transport.IsConnected) break;

                    string? line;
                    // The 2 second read timeout returns null without throwing. The loop then
                    // checks the token and the connection again, so it can stop even when the
                    // instrument goes quiet.
                    try { line = await link.ReadLineAsync(TimeSpan.FromSeconds(2), token); }
                    catch (OperationCanceledException) { break; }

                    if (line == null || !TacmetProtocol.TryParseDataLine(line, out TacmetReading? reading))
                        continue;
                    // Readings that arrive before the next accept time are read and parsed, then
                    // dropped. This keeps the link drained so old lines do not pile up behind
                    // newer ones.
                    if (DateTime.UtcNow < nextAccept)
                        continue;
                    // The 250 ms is subtracted so a reading that arrives a little early for its
                    // slot still counts. With a 1000 ms polling interval, the next reading is
                    // accepted from 750 ms onward, so jitter in the instrument's own timing does
                    // not push every other sample out. The Max(0, ...) keeps intervals below 250
                    // ms from producing a negative delay, which would make every reading
                    // acceptable.
                    nextAccept = DateTime.UtcNow.AddMilliseconds(Math.Max(0, _pollingIntervalMs - 250));

                    FeedTilesFromReading(reading);
                }
            }
            finally
            {
                _rtPollingActive = false;
                UpdateTerminalLock();
            }
            QueueTerminalInfo("Real-Time stream monitoring stopped.");
        }

        // Adapts a structured TacmetReading into the same parts[] shape FeedTilesFromParts already consumes for the ASCII path.
        // Slots not present in _rtTacmetFieldColumns (including indexes past the end of _rtHeaderMappings) stay empty, and
        // FeedTilesFromParts skips unparseable values via its TryParse guard.
        private void FeedTilesFromReading(TacmetReading reading)
        {
            if (_rtTacmetFieldColumns == null) return;

            // Slots start as empty strings rather than null, because FeedTilesFromParts calls Trim
            // on every slot it visits and a null slot would throw.
            string[] parts = new string[_rtHeaderMappings.Count];
            Array.Fill(parts, "");
            foreach (var (fieldNumber, column) in _rtTacmetFieldColumns)
            {
                if (reading.Fields.TryGetValue(fieldNumber, out var val) && column < parts.Length)
                    parts[column] = val.ToString();
            }
            FeedTilesFromParts(parts);
        }

        // Shows or hides the controls that only make sense once a real-time session has been detected.
        private void ShowStreamingUi(bool visible)
        {
            checkedListBoxChannels.Visible = visible;
            buttonStart.Visible = visible;
            buttonClear.Visible = visible;
            numericUpDownRTSamplePeriod.Visible = visible;
            label1.Visible = visible;
            numericUpDownSamples.Visible = visible;
            label37.Visible = visible;
            panel37.Visible = visible;
        }

        // Stops a running real-time session and clears all its state so the operator can Detect again from a clean slate.
        // The streaming loop observes the cancellation and exits on its own.
        private void StopAndClearRealTime()
        {
            // Cancel only signals the loop. The state below is cleared without waiting, so the
            // loop may still be inside a read while the fields are reset. FeedTilesFromReading
            // returns early once _rtTacmetFieldColumns is null.
            _rtCts?.Cancel();
            _rtHeaderMappings.Clear();
            _channels.Clear();
            // Unlike ResetRealTimeChannelState, each tile is disposed here and not just removed
            // from the panel.
            foreach (var tile in _tiles.Values) tile.Dispose();
            _tiles.Clear();
            _windTile?.Dispose();
            _windTile = null;
            _rtWindPair = null;
            _rtWindSpeedIndex = -1;
            _rtWindDirIndex = -1;
            _rtTacmetFieldColumns = null;
            _rtIsTacmet = false;
            flowLayoutPanelTiles.Controls.Clear();
            checkedListBoxChannels.Items.Clear();

            buttonDetect.Visible = true;
            buttonDetect.Enabled = true;
            buttonStart.Visible = false;
            buttonStop.Visible = false;
            ShowStreamingUi(false);
        }

        // Drag-hover highlight is local feedback computed from cursor position on every DragOver event.
        private void SetDragHoverTile(Control? tile)
        {
            if (ReferenceEquals(_dragHoverTile, tile))
                return;

            if (_dragHoverTile != null)
                _dragHoverTile.BackColor = _normalTileBackColor;

            _dragHoverTile = tile;

            if (_dragHoverTile != null)
                _dragHoverTile.BackColor = _dragHoverBackColor;
        }

        private void deleteMenuItem_Click(object sender, EventArgs e)
        {
            var selNode = treeViewStations.SelectedNode;
            if (selNode == null) return;

            var data = selNode.Tag as Comet3.Objects.TreeNodeData;
            if (data == null)
            {
                MessageBox.Show(Resources.MainForm_NodeNoPathInfo, Resources.MainForm_DeleteFailed_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Structural nodes can never be deleted, even though the context menu already disables
            // Delete for them. This check also covers any other way the handler is reached.
            if (data.NodeType is "root" or "product" or "site")
            {
                MessageBox.Show(Resources.MainForm_ItemCannotBeDeleted, Resources.MainForm_DeleteBlocked_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string targetPath = data.FullPath;

            if (string.IsNullOrWhiteSpace(targetPath))
            {
                MessageBox.Show(Resources.MainForm_NodeNoValidPath, Resources.MainForm_DeleteFailed_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            bool isDirectory = Directory.Exists(targetPath);
            bool isFile = File.Exists(targetPath);

            if (!isDirectory && !isFile)
            {
                MessageBox.Show(Resources.MainForm_FileFolderNoLongerExists, Resources.MainForm_NotFound_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The tree is reloaded because the node points at something removed outside the
                // app.
                LoadStationTree();
                return;
            }

            var result = MessageBox.Show(
                            isDirectory
                                ? string.Format(Resources.MainForm_ConfirmDeleteFolder, targetPath)
                                : string.Format(Resources.MainForm_ConfirmDeleteFile, targetPath),
                            Resources.MainForm_ConfirmDelete_Caption,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button2);

            if (result != DialogResult.Yes) return;

            try
            {
                if (isDirectory)
                    DeleteDirectoryRobust(targetPath);
                else
                {
                    // Clears the read-only attribute, because File.Delete throws
                    // UnauthorizedAccessException on read-only files.
                    File.SetAttributes(targetPath, FileAttributes.Normal);
                    File.Delete(targetPath);
                }

                wizardControlMain.SelectedTab = tabPageBlank;
                panelTabs.Visible = false;
                ClearDeviceDetails();
                LoadStationTree();
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(isDirectory ? Resources.MainForm_DeleteFailedFolder : Resources.MainForm_DeleteFailedFile, ex.Message), Resources.MainForm_DeleteFailed_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void DeleteDirectoryRobust(string targetDir)
        {
            // Ensure the directory itself is not read-only
            File.SetAttributes(targetDir, FileAttributes.Normal);

            var files = Directory.GetFiles(targetDir);
            var dirs = Directory.GetDirectories(targetDir);

            foreach (string file in files)
            {
                File.SetAttributes(file, FileAttributes.Normal);
                File.Delete(file);
            }

            foreach (string dir in dirs)
            {
                DeleteDirectoryRobust(dir);
            }

            const int maxRetries = 3;
            const int delayMs = 50;
            // Up to four attempts with 50 ms between them, to give way to short-lived locks held
            // by other processes. The UI thread blocks for at most 150 ms in total per directory.
            for (int attempt = 0; attempt <= maxRetries; attempt++)
            {
                try
                {
                    // Non-recursive delete: by this point the files and subfolders have already
                    // been removed one by one, each after clearing its read-only attribute, which
                    // a recursive Directory.Delete would not do.
                    Directory.Delete(targetDir, false);
                    break;
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                    // On the final attempt the exception is rethrown, so the caller's error
                    // message reports the real cause.
                    if (attempt == maxRetries) throw;
                    System.Threading.Thread.Sleep(delayMs);
                }
            }
        }

        private void treeViewStations_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                var hit = treeViewStations.HitTest(e.Location);

                // Only a click on the label or the icon toggles the node. Clicks on the expander
                // glyph are left to the TreeView's own handling.
                if (hit.Location == TreeViewHitTestLocations.Label || hit.Location == TreeViewHitTestLocations.Image)
                {
                    if (e.Node.Nodes.Count > 0)
                    {
                        e.Node.Toggle();
                    }
                }
                return;
            }

            if (e.Button != MouseButtons.Right)
                return;

            treeViewStations.SelectedNode = e.Node;

            bool showDelete = false;
            if (e.Node.Tag is TreeNodeData data && !string.IsNullOrWhiteSpace(data.FullPath))
            {
                if (data.NodeType == "station" || data.NodeType == "year" ||
                    data.NodeType == "month" || data.NodeType == "day" ||
                    data.NodeType == "time")
                {
                    // Delete is only enabled when the path still exists on disk at the moment of
                    // the right-click.
                    showDelete = Directory.Exists(data.FullPath) || File.Exists(data.FullPath);
                }
            }

            deleteMenuItem.Enabled = showDelete;
            treeContextMenu.Show(treeViewStations, e.Location);
        }

        private void UpdateTerminalLock()
        {
            // The terminal is locked while any shared-transport user or a pending connect is
            // active.
            terminalControl1.IsLocked = IsSharedTransportBusy || _terminalConnectInProgress;
            UpdateTerminalConnectionUi();
        }

        // True while anything other than the terminal is actively using the shared transport.
        private bool IsSharedTransportBusy => _retrieveInProgress || _rtPollingActive || _detectInProgress || _settingsInProgress;

        private async void btnTerminalConnect_Click(object sender, EventArgs e)
        {
            // A second click during a connect, or while Retrieve, Real Time, Detect or Settings
            // hold the transport, is ignored. This stops two users of the shared port.
            if (_terminalConnectInProgress || IsSharedTransportBusy)
                return;

            if (_transport != null && _transport.IsConnected)
            {
                await DisconnectCurrentTransportAsync();
                UpdateTerminalConnectionUi();
                return;
            }

            if (WarnIfRemoteControlBlocksTerminal())
                return;

            _terminalConnectInProgress = true;
            UpdateTerminalConnectionUi();
            UpdateTerminalLock();

            TreeNode? terminalNode = null;
            DeviceInfo? terminalDevice = null;
            ITerminalTransport? transport = null;
            try
            {
                await DisconnectCurrentTransportAsync();
                terminalNode = treeViewStations.SelectedNode;
                terminalDevice = terminalNode != null ? _cometTreeBuilder.GetDeviceInfoFromNode(terminalNode) : null;
                transport = CreateTransportFromSelectedStation();
                _transport = transport;
                transport.DataReceived += Transport_DataReceived;
                transport.StatusChanged += Transport_StatusChanged;
                await transport.ConnectAsync();
                QueueTerminalInfo("Ready.");

                // Connect the live transport first, then let the BAM auto-detect sequentially use that same socket/COM port.
                // This avoids opening one TCP/COM interface and then a second competing interface to the same instrument.
                if (_transport != transport)
                {
                    await AbandonTerminalConnectAsync(transport);
                    return;
                }

                // The predicate lets protocol detection stop as soon as this transport stops being
                // the current one.
                await RefreshBamProtocolAsync(terminalDevice, () => _transport == transport);

                // Re-check that the selected station/socket is still the transport we probed.
                if (_transport != transport)
                {
                    await AbandonTerminalConnectAsync(transport);
                    return;
                }

                // Retrieves run on this connection's session.
                BeginExecuteSession(transport.CancellationToken);
                ApplyTerminalInputMode(terminalDevice);
                AnnounceTerminalInputMode();
                if (Properties.Settings.Default.TerminalLogMode != 0)
                    QueueTerminalInfo("Terminal logging to: " + TerminalLogger.CurrentLogFolder);
                UpdateTerminalConnectionUi();
                terminalControl1.FocusInput();
            }
            catch (Exception ex)
            {
                QueueTerminalInfo($"Connect failed: {ex.Message}");
            }
            finally
            {
                _terminalConnectInProgress = false;
                UpdateTerminalLock();
                UpdateTerminalConnectionUi();
            }
        }

        private async Task AbandonTerminalConnectAsync(ITerminalTransport transport)
        {
            QueueTerminalInfo("Station changed while connecting. Terminal disconnected.");
            // Disconnects only if the abandoned transport is still current, so a newer connection
            // is not closed by mistake.
            if (ReferenceEquals(_transport, transport))
                await DisconnectCurrentTransportAsync();
        }

        private void UpdateTerminalConnectionUi()
        {
            UpdateTerminalConnectionText();
            UpdateTerminalStatusDot();
        }

        // Sets the Terminal connect button and the connection label from the selected connection type and
        // the current transport state.
        private void UpdateTerminalConnectionText()
        {
            if (radioButtonCloud.Checked)
            {
                btnTerminalConnect.Enabled = false;
                btnTerminalConnect.Text = Resources.MainForm_Terminal_Unavailable;
                labelTerminalConnection.Text = Resources.MainForm_Terminal_CloudUnavailable;
                return;
            }

            btnTerminalConnect.Enabled = !_terminalConnectInProgress && !IsSharedTransportBusy;

            if (_transport != null && _transport.IsConnected)
            {
                btnTerminalConnect.Text = Resources.Common_Disconnect;
                if (radioButtonSerial.Checked)
                    labelTerminalConnection.Text = string.Format(Resources.MainForm_Terminal_ConnectedSerial, comboBoxCOM.SelectedItem, comboBoxBaud.SelectedItem);
                else if (radioButtonTCP.Checked)
                    labelTerminalConnection.Text = string.Format(Resources.MainForm_Terminal_ConnectedTcp, textBoxIP.Text.Trim(), (int)numericUpDownPort.Value);
                else
                    labelTerminalConnection.Text = Resources.MainForm_Terminal_Connected;
                return;
            }

            btnTerminalConnect.Text = Resources.Common_Connect;
            if (radioButtonSerial.Checked)
                labelTerminalConnection.Text = string.Format(Resources.MainForm_Terminal_Serial, comboBoxCOM.SelectedItem ?? Resources.MainForm_Terminal_NoCom, comboBoxBaud.SelectedItem ?? Resources.MainForm_Terminal_NoBaud);
            else if (radioButtonTCP.Checked)
                labelTerminalConnection.Text = string.Format(Resources.MainForm_Terminal_Tcp, textBoxIP.Text.Trim(), (int)numericUpDownPort.Value);
            else
                labelTerminalConnection.Text = "";
        }

        // Translates operator-friendly escape tokens into real escape bytes before
        // the terminal text is sent to the instrument. The single token "ESC" is
        // the common case; "ESC+x" lets the operator send an Alt-prefixed key
        // (ESC immediately followed by the next character). Other inputs pass
        // through unchanged.
        private static string ExpandControlTokens(string? input)
        {
            if (input == null) return string.Empty;
            if (input.Length == 0) return string.Empty;
            // The order matters: the "ESC+" and "ESC " checks must come before the bare "ESC"
            // prefix check, or their separator would be sent along. For example, "esc+x" and "ESC
            // x" both become ESC followed by "x", and "ESCx" becomes ESC followed by "x" as well.
            if (input.StartsWith("ESC+", StringComparison.OrdinalIgnoreCase)) return "\x1b" + input.Substring(4);
            if (input.StartsWith("ESC ", StringComparison.OrdinalIgnoreCase)) return "\x1b" + input.Substring(4);
            if (input.Equals("ESC", StringComparison.OrdinalIgnoreCase)) return "\x1b";
            if (input.StartsWith("ESC", StringComparison.OrdinalIgnoreCase)) return "\x1b" + input.Substring(3);
            return input;
        }

        // Substitutes printable glyphs for any control bytes so log lines like "ESC" or trailing CR/LF
        // remain readable instead of appearing as raw control escapes in the terminal/labels.
        private static string FormatTerminalDisplayText(string? text)
        {
            if (text == null) return string.Empty;
            // The lone-ESC case returns the same result as the general Replace. It only skips the
            // allocations.
            if (text == "\x1B") return "<ESC>";
            return text.Replace("\x1B", "<ESC>").Replace("\r", "<CR>").Replace("\n", "<LF>");
        }

        private async void RetrieveData1_RetrieveRequested(object? sender, RetrieveRequest request)
        {
            if (_retrieveInProgress)
                return;

            if (_executeCts == null || _isRcSessionActive)
            {
                MessageBox.Show(Resources.MainForm_NotConnectedToDevice, Resources.MainForm_CannotRetrieve_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            RetrieveStatusForm? statusForm = null;
            try
            {
                // A cloud station is retrieved over the web and has no link to open.
                if (!IsCloudStation(request.Device) && (_transport == null || !_transport.IsConnected))
                    await ConnectSelectedTransportAsync(CancellationToken.None).ConfigureAwait(true);

                string retrieveDevicesPath = GetRetrieveDevicesPath();
                if (!Directory.Exists(retrieveDevicesPath))
                {
                    MessageBox.Show($"{Resources.MainForm_CouldNotCreateRetrieveDirectory} '{retrieveDevicesPath}'.", Resources.MainForm_RetrieveFolderUnavailable_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The folder is the one RetrieveFileWriter fills, named after the moment of the
                // request, e.g. a retrieve at 14:37:05 on 3 March 2025 writes under
                // 2025/03/"03 14-37-05", where the station tree and the data tabs read it.
                string retrieveDateDir = Path.Combine(retrieveDevicesPath, $"{request.RequestedAt.Year:0000}", $"{request.RequestedAt.Month:00}");
                string retrieveHourDir = $"{request.RequestedAt.Day:00} {request.RequestedAt:HH-mm-ss}";
                string retrieveFullDir = Path.Combine(retrieveDateDir, retrieveHourDir);

                if (!Directory.Exists(retrieveFullDir))
                {
                    try
                    {
                        Directory.CreateDirectory(retrieveFullDir);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show($"{Resources.MainForm_CouldNotCreateRetrieveSubfolder} '{retrieveFullDir}':\r\n\r\n{ex.Message}", Resources.MainForm_RetrieveFolderUnavailable_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                string? deviceNumber = App.DeviceNumberGetter.Invoke();
                if (deviceNumber == null)
                {
                    MessageBox.Show(Resources.MainForm_NoDeviceNumberInNode, Resources.MainForm_CannotRetrieve_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string protocol = NormalizeRemoteProtocol(App.RCProtocol?.Invoke() ?? string.Empty);
                // Linked to the execute session, so ending that session also cancels the retrieve.
                _retrieveCancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(_executeCts.Token);
                var deviceMetadata = App.StationInfoGetter?.Invoke();
                if (!ValidateConfiguredCommands(
                    deviceMetadata,
                    ("start", request.StartCommand),
                    ("next", request.NextCommand),
                    ("end", request.EndCommand),
                    ("stop", request.StopCommand)))
                {
                    // The linked source is released here, because the finally block below that
                    // disposes it is not reached on this early return.
                    _retrieveCancellationTokenSource.Dispose();
                    _retrieveCancellationTokenSource = null;
                    QueueTerminalInfo("Retrieve Data command list needs parameter entries before the retrieve can start.");
                    return;
                }

                var resolvedRequest = ResolveRetrieveRequest(request, deviceMetadata, _executeCts.Token);
                SwitchToTerminalMode(deviceMetadata);

                statusForm = new RetrieveStatusForm();
                bool userCanceled = false;
                // The cancel handler is async void. The Abort bytes are sent before Cancel, so the
                // instrument is told to stop even while the workflow unwinds.
                statusForm.CancelRequested += async (_, _) =>
                {
                    UpdateRetrieveStatus(Resources.MainForm_RetrieveStatusCanceling);
                    try
                    {
                        if (_transport != null && _transport.IsConnected)
                            await _transport.SendAsync("\x1b\x1b\x1b"); // ESC,ESC,ESC = ASCII Abort
                    }
                    catch
                    {
                        // The transport may already be disconnecting; cancellation below still clears the workflow.
                    }
                    _retrieveCancellationTokenSource?.Cancel();
                };
                statusForm.FormClosed += (_, _) =>
                {
                    // userCanceled is never set to true, so closing the window always cancels a
                    // retrieve that is still running.
                    if (!userCanceled)
                        _retrieveCancellationTokenSource?.Cancel();

                    // Only tear down the transport if the workflow is no longer in progress and the session is still ours.
                    if (_executeCts != null && _executeSessionToken == _transport?.CancellationToken && !_retrieveInProgress)
                        _ = DisconnectCurrentTransportAsync();
                };
                _retrieveStatusForm = statusForm;

                UpdateRetrieveStatus(Resources.MainForm_RetrieveStatusPreparing);
                // Shown as an owned, non-modal window, so the operator can still interact with the terminal/button
                // controls while the retrieve runs. It closes automatically on cancel or when the workflow completes.
                statusForm.Show(this);

                // The busy flag is set only just before the run. Earlier failures return without
                // touching it, and the finally always clears it.
                _retrieveInProgress = true;
                UpdateTerminalLock();
                try
                {
                    await RetrieveData(protocol, deviceNumber, resolvedRequest, UpdateRetrieveStatus, retrieveFullDir, deviceMetadata);
                }
                finally
                {
                    _retrieveInProgress = false;
                    _retrieveCancellationTokenSource?.Dispose();
                    _retrieveCancellationTokenSource = null;
                    UpdateTerminalLock();
                    // This runs before the catch blocks. By the time they update the status, the
                    // window has already been handed off or closed.
                    HandOffOrCloseRetrieveStatusWindow();
                    RestoreNormalMode();
                }
            }
            catch (OperationCanceledException)
            {
                UpdateRetrieveStatus(Resources.MainForm_RetrieveStatusCanceled);
                try
                {
                    if (_transport != null && _transport.IsConnected)
                        await _transport.SendAsync("\x1b"); // standard Stop (<Esc>) so the instrument exits its sample loop instead of re-entering the menu
                }
                catch
                {
                }
                // Wait for any running IAtmosphericDevice player to actually return before flipping back to
                // the Terminal tab - giving up at a short timeout while a command is still awaiting on the
                // transport would break the terminal's log capture and let button clicks fire concurrent
                // commands. If the player ignores Cancel (a bug), this hangs rather than risk corruption.
                var player = Volatile.Read(ref _currentDevicePlayer);
                if (player != null)
                {
                    // RunTask is null-forgiven. It is only awaited when a player is present.
                    try { await player.RunTask!; } catch (OperationCanceledException) { }
                }
                CloseRetrieveResultWindow();   // canceled run: close the window and dispose its capture session now
            }
            catch (Exception ex)
            {
                UpdateRetrieveStatus(string.Format(Resources.MainForm_RetrieveStatusFailed, ex.Message));
                try
                {
                    if (_transport != null && _transport.IsConnected)
                        await _transport.SendAsync("\x1b"); // standard Stop (<Esc>) so the instrument exits its sample loop instead of re-entering the menu
                }
                catch
                {
                }
                // Same rationale as the cancel path above: a COM/network exception inside a button's OnRun can
                // strand the device player's awaiting transport; flipping to Terminal mode while it unwinds
                // would let the terminal control's LogService buffer get appended to by both command sources.
                var player = Volatile.Read(ref _currentDevicePlayer);
                if (player != null)
                {
                    try { await player.RunTask!; } catch (OperationCanceledException) { }
                }
                MessageBox.Show(string.Format(Resources.MainForm_RetrieveFailed, ex.Message), Resources.MainForm_RetrieveFailed_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // If the run produced a final status, hand the status window off to its own lifetime, so only the operator
        // closing it or its autoclose disposes it. Otherwise close it now.
        private void HandOffOrCloseRetrieveStatusWindow()
        {
            var statusForm = _retrieveStatusForm;
            // The field is cleared first, so the same window can never be handed off or closed
            // twice.
            _retrieveStatusForm = null;

            if (statusForm == null || statusForm.IsDisposed)
                return;

            if (!statusForm.HasResult)
            {
                try { statusForm.Close(); } catch { }
                return;
            }

            // Track the handed-off window so the next run can reclaim it instead of stacking a duplicate on top.
            _retrieveResultForm = statusForm;
            // The field is cleared only if it still points at this window, so closing an older
            // window does not untrack a newer one.
            statusForm.FormClosed += (_, _) =>
            {
                if (ReferenceEquals(_retrieveResultForm, statusForm))
                    _retrieveResultForm = null;
            };
        }

        // Close the prior run's status window, if any.
        private void CloseRetrieveResultWindow()
        {
            RetrieveStatusForm? formToClose = _retrieveResultForm;
            _retrieveResultForm = null;
            if (formToClose == null || formToClose.IsDisposed)
                return;
            try { formToClose.Close(); } catch { }
        }

        private void tabControlStation_DrawItem(object? sender, DrawItemEventArgs e)
        {
            if (sender is not TabControl tabControl)
                return;

            TabPage page = tabControl.TabPages[e.Index];
            Rectangle bounds = e.Bounds;
            Color backColor = (e.State & DrawItemState.Selected) == DrawItemState.Selected
                ? Color.White
                : Color.FromArgb(240, 240, 240);
            Color textColor = Color.FromArgb(44, 80, 120);
            Color borderColor = Color.FromArgb(44, 80, 120);

            using var backBrush = new SolidBrush(backColor);
            using var textBrush = new SolidBrush(textColor);
            using var borderPen = new Pen(borderColor);

            e.Graphics.FillRectangle(backBrush, bounds);
            e.Graphics.DrawRectangle(borderPen, bounds);

            // Moves the origin to the tab's centre before rotating, so the rotated, centred text
            // stays inside the tab bounds.
            e.Graphics.TranslateTransform(bounds.Left + bounds.Width / 2f, bounds.Top + bounds.Height / 2f);
            e.Graphics.RotateTransform(90f);

            using var format = new StringFormat
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };

            e.Graphics.DrawString(page.Text, e.Font ?? Font, textBrush, 0, 0, format);
            // The transform is reset, because e.Graphics is shared with the rest of the tab-strip
            // drawing.
            e.Graphics.ResetTransform();
        }

        private void verticalTabButtonStationInfo_Click(object sender, EventArgs e)
        {
            SetActiveStationTab(verticalTabButtonStationInfo);
            tabControlStation.SelectedTab = tabPageInfo;
        }

        private void verticalTabButtonStationData_Click(object sender, EventArgs e)
        {
            SetActiveStationTab(verticalTabButtonStationData);
            tabControlStation.SelectedTab = tabPageData;
        }

        private void verticalTabButtonStationCharts_Click(object sender, EventArgs e)
        {
            SetActiveStationTab(verticalTabButtonStationCharts);
            tabControlStation.SelectedTab = tabPageCharts;
        }

        private async void btnCancelRetrieve_Click(object sender, EventArgs e)
        {
            if (_retrieveInProgress && _retrieveCancellationTokenSource != null)
            {
                btnCancelRetrieve.Enabled = false;
                QueueTerminalInfo("Sending abort command to instrument... please wait.");

                // Hard-interrupt the instrument at the protocol level: ESC,ESC,ESC is the ASCII "Abort" command,
                // handled unconditionally in the instrument's main loop (not buried inside play-mode like Stop <Esc>).
                // Sent directly via transport with cancellation ignored so it fires even while the retrieve token
                // is canceling.
                try
                {
                    if (_transport != null && _transport.IsConnected)
                    {
                        // The empty send after Abort comes before Cancel, so both reach the port
                        // before the workflow is cancelled.
                        await _transport.SendAsync("\x1b\x1b\x1b");
                        await _transport.SendAsync(string.Empty);
                    }
                }
                catch { /* best-effort only — cancellation below still unblocks the C# workflow */ }

                _retrieveCancellationTokenSource?.Cancel();
            }
        }

        private void buttonClearTerminal_Click(object sender, EventArgs e)
        {
            terminalControl1.ClearTerminal();
        }

        private void buttonCopyTerminal_Click(object sender, EventArgs e)
        {
            string text = terminalControl1.GetAllText();
            if (string.IsNullOrEmpty(text))
                return;

            try
            {
                // Retries five times, because the clipboard can be briefly held open by another
                // process. It throws ExternalException if every retry fails.
                Clipboard.SetDataObject(text, copy: true, retryTimes: 5, retryDelay: 100);
            }
            catch (System.Runtime.InteropServices.ExternalException ex)
            {
                QueueTerminalInfo($"Copy failed: {ex.Message}");
            }
        }
        // Close the RC interface and transport so the next Connect rebuilds with whatever protocol/socket is now
        // selected.
        private async Task DisconnectRCAsync()
        {
            // Reentrancy guard: a second call while a disconnect is awaiting its delay returns at
            // once and does not wait for the first.
            if (_rcDisconnectInProgress)
                return;

            _rcDisconnectInProgress = true;
            try
            {
                if (baM1022rc1 != null)
                {
                    // Status handlers are removed before Stop and command handlers after it.
                    // Commands the interface sends while stopping still reach the transport, but
                    // status callbacks no longer reach the form.
                    baM1022rc1.EStatus -= GuiControl_EStatus;
                    baM1022rc1.Stop();
                    baM1022rc1.CmdToSend -= GuiControl_CmdToSend;
                }

                if (remoteControlInterface1 != null)
                {
                    remoteControlInterface1.EStatus -= LcdControl_EStatus;
                    remoteControlInterface1.Stop();
                    remoteControlInterface1.UserKeyPressed -= LcdControl_UserKeyPressed;
                }

                if (bC1060Control1 != null)
                {
                    bC1060Control1.EStatus -= BcLcdControl_EStatus;
                    bC1060Control1.Stop();
                    bC1060Control1.UserKeyPressed -= BcLcdControl_UserKeyPressed;
                }

                if (_rcTransport != null)
                {
                    // Handlers are removed before closing the port, so late data or status events
                    // cannot reach a disposed transport.
                    _rcTransport.DataReceived -= RcTransport_RawBytesReceived;
                    _rcTransport.StatusChanged -= RcTransport_StatusChanged;
                    // Give the protocol thread up to one polling interval (250 ms) to notice the empty
                    // incoming queue and exit before we close the underlying port.
                    try
                    {
                        await Task.Delay(250);
                        await _rcTransport.DisconnectAsync();
                    }
                    catch (System.OperationCanceledException)
                    {
                        // Shouldn't normally happen here since DisconnectAsync defaults to a fresh, non-cancelled token.
                    }
                    catch (ObjectDisposedException)
                    {
                        // The transport was already closed elsewhere; nothing left to disconnect.
                    }
                    // Dispose runs even after a caught cancel or disposed exception. Any other
                    // exception skips it and leaves _rcTransport set.
                    _rcTransport.Dispose();
                    _rcTransport = null;
                }

                buttonConnectGUIRC.Text = Resources.Common_Connect;
                buttonConnectLCDRC.Text = Resources.Common_Connect;
                buttonConnectBCLCDRC.Text = Resources.Common_Connect;
                _isRcSessionActive = false;
            }
            finally
            {
                // Clear readiness before releasing the reentrancy guard so no path can start an RC against a half-closed interface.
                _guiRcReady = false;
                _rcDisconnectInProgress = false;
            }
        }

    }
}
