using System;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Comet3.Helpers;
using Comet3.Objects;
using Comet3.UI;

namespace Comet3
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Friendly, translatable label for a <see cref="RetrieveItem"/>.
        /// </summary>
        private static string GetRetrieveItemDisplayName(RetrieveItem item)
        {
            return item switch
            {
                RetrieveItem.SettingsReport => Properties.Resources.Retrieve_Item_SettingsReport,
                RetrieveItem.UserData => Properties.Resources.Retrieve_Item_UserData,
                RetrieveItem.DiagnosticData => Properties.Resources.Retrieve_Item_DiagnosticData,
                RetrieveItem.Alarms => Properties.Resources.Retrieve_Item_Alarms,
                RetrieveItem.FlowStats => Properties.Resources.Retrieve_Item_FlowStats,
                RetrieveItem.FiveMinuteFlow => Properties.Resources.Retrieve_Item_FiveMinuteFlow,
                RetrieveItem.ChangeLog => Properties.Resources.Retrieve_Item_ChangeLog,
                RetrieveItem.EventLog => Properties.Resources.Retrieve_Item_EventLog,
                _ => item.ToString(),
            };
        }

        private void Transport_StatusChanged(object sender, string status)
        {
            // May be raised from worker threads: the status line is queued for
            // the terminal log, and the connection UI is updated on the UI thread.
            QueueTerminalInfo(status);

            // Never call BeginInvoke on a handle that isn't a real window (Dispose destroys it).
            // Events on the transport can race a disposed form; skipping avoids exceptions on app exit.
            if (IsDisposed || Disposing || !IsHandleCreated)
            {
                return;
            }

            // BeginInvoke posts without blocking the transport thread. Invoke could deadlock if
            // the UI thread were waiting on that transport.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(UpdateTerminalConnectionUi));
            }
            else
            {
                UpdateTerminalConnectionUi();
            }
        }

        /// <summary>
        /// Disconnects and disposes the current transport, if any. When no
        /// transport is held, waits for a teardown already in progress.
        /// </summary>
        private async System.Threading.Tasks.Task DisconnectCurrentTransportAsync()
        {
            // Ending the session also cancels a retrieve running on it.
            EndExecuteSession();
            Comet3.Services.ITerminalTransport transport = _transport;
            if (transport == null)
            {
                // A disposal another caller is already awaiting — joining it
                // keeps two transports around the same COM port from racing.
                System.Threading.Tasks.TaskCompletionSource pending = _transportTeardown;
                if (pending != null)
                {
                    // The task completes only after the other caller's Dispose has run, so
                    // returning here means the COM port is free.
                    await pending.Task;
                }
                return;
            }

            // The field is cleared before the first await, so a caller that re-enters during the
            // disconnect sees no transport and waits on the teardown instead of disposing the same
            // transport a second time.
            _transport = null;

            // Settled only after Dispose: a caller connecting to the same COM
            // port must wait for the port to be free.
            System.Threading.Tasks.TaskCompletionSource teardown = new System.Threading.Tasks.TaskCompletionSource(
                System.Threading.Tasks.TaskCreationOptions.RunContinuationsAsynchronously);
            _transportTeardown = teardown;
            try
            {
                await transport.DisconnectAsync();
            }
            finally
            {
                try
                {
                    transport.DataReceived -= Transport_DataReceived;
                    transport.StatusChanged -= Transport_StatusChanged;
                    transport.Dispose();

                    // A connect may have stored a new transport while the disconnect was awaited.
                    // The active logging station is cleared only when none did, so the new
                    // connection keeps its station.
                    if (_transport == null)
                    {
                        Comet3.Helpers.TerminalLogger.SetActiveStation(null);
                    }
                }
                finally
                {
                    // Release whoever is waiting on this teardown.
                    if (ReferenceEquals(_transportTeardown, teardown))
                    {
                        _transportTeardown = null;
                    }
                    // The result is set last and in a finally block, so waiters are released even
                    // when DisconnectAsync or Dispose throws. RunContinuationsAsynchronously keeps
                    // their continuations from running inline inside this finally block.
                    teardown.TrySetResult();
                }
            }
        }

        // =====================================================================
        // Sharing the instrument between the terminal and remote control
        // =====================================================================

        /// <summary>
        /// Path of the station selected in the station tree, or null.
        /// </summary>
        private string GetSelectedStationPath()
        {
            return (treeViewStations.SelectedNode?.Tag as TreeNodeData)?.StationPath;
        }

        /// <summary>
        /// Warns and returns true when a remote control transport is active.
        /// </summary>
        private bool WarnIfRemoteControlBlocksTerminal()
        {
            if (_rcTransport == null)
            {
                return false;
            }

            MessageBox.Show(Comet3.Properties.Resources.MainForm_TerminalBlockedByRc);
            return true;
        }

        /// <summary>
        /// Warns and returns true when a terminal connect is already in flight
        /// or the shared transport is busy.
        /// </summary>
        private bool WarnIfSharedTransportBusy()
        {
            // The connect-in-progress flag covers the window before the transport is stored in the
            // field.
            if (_terminalConnectInProgress || IsSharedTransportBusy)
            {
                MessageBox.Show(Comet3.Properties.Resources.MainForm_TerminalConnecting);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true to abort remote control's connect: the shared transport
        /// is busy, or the terminal is polling or retrieving. When the terminal
        /// is connected but idle, the user may disconnect it to hand over the link.
        /// </summary>
        private async System.Threading.Tasks.Task<bool> WarnIfTerminalBlocksRemoteControlAsync()
        {
            // Checked first, so a connect already in flight is never interrupted by the prompt
            // below.
            if (WarnIfSharedTransportBusy())
            {
                return true;
            }
            if (_transport == null || !_transport.IsConnected)
            {
                return false;
            }
            // A poll or retrieve that is running is never cut off. The user must stop it before
            // remote control can take the link.
            if (_rtPollingActive || _retrieveInProgress)
            {
                MessageBox.Show(Comet3.Properties.Resources.MainForm_RcBlockedByTerminal);
                return true;
            }

            // Idle and connected: let the user choose. Yes drops the terminal and
            // hands over the link; No leaves the terminal holding it.
            if (MessageBox.Show(
                    Comet3.Properties.Resources.MainForm_RcDisconnectTerminalPrompt,
                    Comet3.Properties.Resources.MainForm_RcDisconnectTerminal_Caption,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return true;
            }

            // The teardown is awaited before returning false, so remote control opens the port
            // only after the terminal has released it.
            await DisconnectCurrentTransportAsync();
            return false;
        }

        /// <summary>
        /// Queue a received payload for the terminal log.
        /// </summary>
        private void QueueTerminalReceived(string data)
        {
            if (string.IsNullOrEmpty(data))
            {
                return;
            }

            lock (_terminalQueueLock)
            {
                _pendingTerminalEntries.Add((TerminalEntryKind.Received, data));
            }
        }

        /// <summary>
        /// Queue a status line for the terminal log.
        /// </summary>
        private void QueueTerminalInfo(string message)
        {
            if (string.IsNullOrWhiteSpace(message))
            {
                return;
            }

            lock (_terminalQueueLock)
            {
                _pendingTerminalEntries.Add((TerminalEntryKind.Info, message));
            }
        }

        private void TerminalUiFlushTimer_Tick(object sender, EventArgs e)
        {
            System.Collections.Generic.List<(TerminalEntryKind Kind, string Text)> batch;
            lock (_terminalQueueLock)
            {
                // An empty queue returns before any allocation, so idle ticks cost only the lock.
                if (_pendingTerminalEntries.Count == 0)
                {
                    return;
                }

                // The batch is copied and the queue cleared inside the lock. Writing to the
                // terminal then happens outside it, so producers on worker threads never wait on
                // UI work.
                batch = new System.Collections.Generic.List<(TerminalEntryKind Kind, string Text)>(_pendingTerminalEntries);
                _pendingTerminalEntries.Clear();
            }

            // Consecutive entries of the same kind are merged into one write, and order across
            // kinds is kept. For example, Info, Info, Received, Info gives three writes: two info
            // lines, one received line, then one info line.
            int i = 0;
            while (i < batch.Count)
            {
                TerminalEntryKind kind = batch[i].Kind;
                int j = i;
                while (j + 1 < batch.Count && batch[j + 1].Kind == kind)
                {
                    j++;
                }

                var chunk = new System.Text.StringBuilder();
                for (int k = i; k <= j; k++)
                {
                    chunk.AppendLine(batch[k].Text);
                }

                if (kind == TerminalEntryKind.Info)
                {
                    terminalControl1.WriteInfo(chunk.ToString());
                }
                else
                {
                    terminalControl1.WriteReceived(chunk.ToString());
                }

                i = j + 1;
            }
        }

        private void ResetMainButtonBackgrounds()
        {
            // Clears the active navigation highlight.
            SetActiveNavTab(null);
        }

        // Method to display device details in the text boxes
        private void DisplayDeviceDetails(Comet3.Objects.DeviceInfo deviceInfo)
        {
            textBoxModel.Text = deviceInfo.Model;
            textBoxStation.Text = deviceInfo.StationName;
            textBoxSerial.Text = deviceInfo.SerialNumber;
            textBoxRevision.Text = deviceInfo.Firmware;
            // Site is loaded from the station's own folder.
            LoadSiteFieldForStation(System.IO.Path.GetDirectoryName(deviceInfo.DeviceXmlPath));
            textBoxIP.Text = deviceInfo.IpAddress;
            // A port that is missing or not numeric shows as 0, which a terminal connect over TCP
            // rejects.
            numericUpDownPort.Value = decimal.TryParse(deviceInfo.IpPort, out var port) ? port : 0;
            textBoxVNCIP.Text = textBoxIP.Text;

            // Connection types are compared exactly and case-sensitively. An unknown value leaves
            // the previous radio selection in place.
            if (deviceInfo.ConnectType == "DIRECT")
            {
                radioButtonSerial.Checked = true;

                int index = comboBoxCOM.FindStringExact(deviceInfo.ComPort);
                if (index >= 0)
                {
                    comboBoxCOM.SelectedIndex = index;
                }

                int index2 = comboBoxBaud.FindStringExact(deviceInfo.BaudRate);
                if (index2 >= 0)
                {
                    comboBoxBaud.SelectedIndex = index2;
                }
            }

            else if (deviceInfo.ConnectType == "TCPIP")
            {
                radioButtonTCP.Checked = true;
            }

            else if (deviceInfo.ConnectType == "DISABLED")
            {
                radioButtonCloud.Checked = true;
                textBoxAPIKey.Text = deviceInfo.ApiKey;
            }

            // IP / COM / Cloud mode just changed with the selected station.
            UpdateTerminalConnectionUi();
        }

        private void ClearDeviceDetails()
        {
            textBoxModel.Clear();
            textBoxStation.Clear();
            textBoxSerial.Clear();
            textBoxRevision.Clear();
            textBoxIP.Clear();
            ClearSiteField();

            retrieveData1.ClearDevice();
        }

        // Set up TreeView
        private void InitializeTreeViewStations()
        {
            var imageList = new ImageList();
            imageList.ImageSize = new System.Drawing.Size(16, 16);
            imageList.ColorDepth = ColorDepth.Depth32Bit;
            // One icon per node type; ungrouped sites use the muted colour.
            imageList.Images.Add("root",
                AppIcons.Get(AppIcons.Glyph.TreeRoot, 16, Theme.Navy));
            imageList.Images.Add("product",
                AppIcons.Get(AppIcons.Glyph.TreeModel, 16, Theme.Navy));
            imageList.Images.Add("station",
                AppIcons.Get(AppIcons.Glyph.TreeStation, 16, Theme.Navy));
            imageList.Images.Add("folder",
                AppIcons.Get(AppIcons.Glyph.TreeDate, 16, Theme.Navy));
            imageList.Images.Add("time",
                AppIcons.Get(AppIcons.Glyph.TreeTime, 16, Theme.Navy));
            imageList.Images.Add("site",
                AppIcons.Get(AppIcons.Glyph.TreeSite, 16, Theme.Navy));
            imageList.Images.Add("ungrouped",
                AppIcons.Get(AppIcons.Glyph.TreeSite, 16, Theme.MutedGray));
            treeViewStations.ImageList = imageList;
            // No border, and tooltips that show the full (possibly truncated) node text.
            treeViewStations.BorderStyle = BorderStyle.None;
            treeViewStations.ShowNodeToolTips = true;
            // No leader lines: per-type icons already say which depth a node is at.
            treeViewStations.ShowLines = false;
            // The Explorer theme is applied again each time the handle is recreated, and at once
            // if the handle already exists.
            treeViewStations.HandleCreated += (_, _) =>
                SetWindowTheme(treeViewStations.Handle, "Explorer", null);
            if (treeViewStations.IsHandleCreated)
            {
                SetWindowTheme(treeViewStations.Handle, "Explorer", null);
            }

            // Owner-drawn text so the Model annotation can sit right-aligned
            // beside the node label.
            treeViewStations.DrawMode = TreeViewDrawMode.OwnerDrawText;
            treeViewStations.DrawNode += TreeViewStations_DrawNode;

            // The Model column is measured against the client width, so repaint
            // whenever that width changes.
            treeViewStations.ClientSizeChanged += (_, _) => treeViewStations.Invalidate();

            InitializeStationExplorer();
        }

        /// <summary>
        /// Puts the station explorer over the station column. The tree stays
        /// underneath, hidden, as the grouping/navigation engine, and
        /// LoadStationTree feeds both views.
        /// </summary>
        private void InitializeStationExplorer()
        {
            _stationExplorer = new StationExplorer
            {
                Dock = DockStyle.Fill,
            };

            // Sibling of the hidden tree, not a child of it.
            treeViewStations.Parent.Controls.Add(_stationExplorer);
            _stationExplorer.BringToFront();
            treeViewStations.Visible = false;
            // A hidden control gets no window handle of its own, and a tree without one raises no
            // AfterSelect, so the tree's handle is made with the window's.
            HandleCreated += (_, _) => _ = treeViewStations.Handle;

            _stationExplorer.StationSelected += StationExplorer_StationSelected;
            _stationExplorer.StationContextMenuRequested += StationExplorer_StationContextMenuRequested;
            _stationExplorer.GroupContextMenuRequested += StationExplorer_GroupContextMenuRequested;
            _stationExplorer.ViewStateChanged += (_, _) => UpdateFoldAllButton();

            RestoreCollapsedGroupsFromSettings();
        }

        /// <summary>
        /// A row was clicked: select the matching tree node so the tree's
        /// selection handling does all the station work.
        /// </summary>
        private void StationExplorer_StationSelected(object sender, StationExplorer.RowEventArgs e)
        {
            // A click on the already selected row is ignored, so the tree's selection handling
            // does not reload the station.
            TreeNode node = FindStationNode(treeViewStations.Nodes, e.Station.StationPath);
            if (node != null && !ReferenceEquals(treeViewStations.SelectedNode, node))
            {
                treeViewStations.SelectedNode = node;
            }
        }

        private void StationExplorer_StationContextMenuRequested(object sender, StationExplorer.RowEventArgs e)
        {
            ShowTreeContextMenuFor(FindStationNode(treeViewStations.Nodes, e.Station.StationPath),
                e.ScreenLocation);
        }

        private void StationExplorer_GroupContextMenuRequested(object sender, StationExplorer.GroupEventArgs e)
        {
            ShowTreeContextMenuFor(FindGroupNode(e.GroupName, e.Kind), e.ScreenLocation);
        }

        /// <summary>
        /// Resolves an explorer group header back to the tree node that owns
        /// it, by name and kind, so one context menu serves both surfaces.
        /// </summary>
        private TreeNode FindGroupNode(string groupName, StationExplorer.GroupKind kind)
        {
            if (treeViewStations.Nodes.Count == 0)
            {
                return null;
            }

            // Only the first level under the root is searched, since group nodes sit directly
            // under it.
            foreach (TreeNode child in treeViewStations.Nodes[0].Nodes)
            {
                if (kind == StationExplorer.GroupKind.Model)
                {
                    // In Model grouping, only product nodes are matched, by text, ignoring case.
                    // Site data nodes are skipped.
                    if (child.Tag is TreeNodeData data
                        && data.NodeType == "product"
                        && string.Equals(child.Text, groupName, StringComparison.OrdinalIgnoreCase))
                    {
                        return child;
                    }
                    continue;
                }

                if (child.Tag is SiteNodeData siteData)
                {
                    if (kind == StationExplorer.GroupKind.Ungrouped && siteData.IsUngrouped)
                    {
                        return child;
                    }
                    if (kind == StationExplorer.GroupKind.Site && !siteData.IsUngrouped
                        && SiteService.NamesMatch(siteData.SiteName, groupName))
                    {
                        return child;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Shows the shared delete-only tree menu for a node. The node is
        /// selected first, since the menu's handlers read the tree's selection.
        /// </summary>
        private void ShowTreeContextMenuFor(TreeNode node, System.Drawing.Point screenLocation)
        {
            if (node != null && !ReferenceEquals(treeViewStations.SelectedNode, node))
            {
                treeViewStations.SelectedNode = node;
            }

            bool canDelete = false;
            if (node?.Tag is TreeNodeData data && !string.IsNullOrWhiteSpace(data.FullPath))
            {
                string nodeType = data.NodeType;
                // Delete is offered only for station and date/time nodes whose folder or file
                // still exists on disk.
                if (nodeType is "station" or "year" or "month" or "day" or "time")
                {
                    canDelete = System.IO.Directory.Exists(data.FullPath) || System.IO.File.Exists(data.FullPath);
                }
            }
            deleteMenuItem.Enabled = canDelete;

            // The menu follows the right click rather than the tree's client area.
            _contextMenuNodeOverride = node;
            treeContextMenu.Show(screenLocation);
        }

        /// <summary>
        /// Depth-first search of the tree for the station node whose full path matches.
        /// </summary>
        private static TreeNode FindStationNode(TreeNodeCollection nodes, string stationPath)
        {
            // Matches ignore case, as Windows paths do. The first station found depth-first wins.
            foreach (TreeNode child in nodes)
            {
                if (child.Tag is TreeNodeData data
                    && data.NodeType == "station"
                    && string.Equals(data.FullPath, stationPath, StringComparison.OrdinalIgnoreCase))
                {
                    return child;
                }

                TreeNode found = FindStationNode(child.Nodes, stationPath);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        /// <summary>
        /// Owner-draws a node that carries a model annotation: the label on the
        /// left, ending before a right-aligned Model column. Nodes without a
        /// model keep the default drawing.
        /// </summary>
        private void TreeViewStations_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (e.Node?.Tag is not TreeNodeData data || string.IsNullOrWhiteSpace(data.ModelAnnotation))
            {
                e.DrawDefault = true; // no model - default drawing
                return;
            }

            // Empty bounds can come in for nodes that are not on screen, and default drawing
            // handles them.
            if (e.Bounds.Width <= 0 || e.Bounds.Height <= 0)
            {
                e.DrawDefault = true; // off-screen - nothing to draw
                return;
            }

            Font font = treeViewStations.Font;
            // Worked example: client width 300, model text 90 px, and a cap above 90. The column
            // is then 90 wide and starts at 300 - 8 - 90 = 202. A node at X = 20 gets a label 202
            // - 6 - 20 = 176 px wide.
            int clientWidth = treeViewStations.ClientSize.Width;

            // The column is as wide as the model text needs, capped at a share of the pane.
            int modelColumnWidth = System.Math.Min(
                TextRenderer.MeasureText(data.ModelAnnotation, font, new System.Drawing.Size(int.MaxValue, int.MaxValue),
                    TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine).Width,
                (int)(clientWidth * TreeModelColumnMaxShare));
            int modelColumnLeft = clientWidth - 8 - modelColumnWidth; // 8px right margin

            Rectangle labelBounds = new Rectangle(
                e.Bounds.X,
                e.Bounds.Y,
                System.Math.Max(0, modelColumnLeft - 6 - e.Bounds.X), // 6px gap before the Model column
                e.Bounds.Height);

            using (var bg = new System.Drawing.SolidBrush(treeViewStations.BackColor))
            {
                // The fill starts one pixel left of the node bounds and runs to the client edge.
                // This clears the old label and the Model column area before redrawing on top.
                e.Graphics.FillRectangle(bg, new Rectangle(
                    e.Bounds.X - 1, e.Bounds.Y,
                    System.Math.Max(0, clientWidth - e.Bounds.X + 1),
                    e.Bounds.Height));
            }

            // The highlight is drawn only when the tree is focused or keeps its selection visible
            // while unfocused. Its width is the text width plus padding, clamped to the label area
            // so it never reaches the Model column.
            if ((e.State & TreeNodeStates.Selected) != 0
                && (treeViewStations.Focused || !treeViewStations.HideSelection)
                && labelBounds.Width > 0)
            {
                Rectangle selectionHighlightBounds = new Rectangle(
                    labelBounds.X - 1, labelBounds.Y,
                    System.Math.Min(labelBounds.Width,
                        TextRenderer.MeasureText(e.Node.Text, font).Width + 4) + 2,
                    labelBounds.Height);
                using (var highlight = new System.Drawing.SolidBrush(TreeSelectionFill))
                {
                    e.Graphics.FillRectangle(highlight, selectionHighlightBounds);
                }
            }

            // A zero-width label means the Model column has taken the whole row. The label is
            // skipped, and only the model text is drawn.
            if (labelBounds.Width > 0)
            {
                TextRenderer.DrawText(e.Graphics, e.Node.Text, font, labelBounds, treeViewStations.ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix
                    | TextFormatFlags.EndEllipsis);
            }

            var modelBounds = new Rectangle(modelColumnLeft, e.Bounds.Y, modelColumnWidth, e.Bounds.Height);
            TextRenderer.DrawText(e.Graphics, data.ModelAnnotation, font, modelBounds,
                Theme.MutedGray, TextFormatFlags.Right | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine
                | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
        }

        private void UpdateSelectedPathStatus(string path)
        {
            // Pseudo paths (rollup rows) show no path.
            if (SiteNodeData.IsPseudoPath(path))
            {
                toolStripStatusLabelPath.Text = "";
                toolStripStatusLabelPath.Tag = null;
                return;
            }

            if (string.IsNullOrWhiteSpace(path))
            {
                toolStripStatusLabelPath.Text = "";
                toolStripStatusLabelPath.Tag = null;
            }
            else
            {
                toolStripStatusLabelPath.Text = path;
                toolStripStatusLabelPath.Tag = path;
            }
        }

        // Method to create a transport from the selected UI settings
        private Comet3.Services.ITerminalTransport CreateTransportFromSelectedStation()
        {
            // The logging station is set before validation. A throw below leaves it pointing at
            // the selected station.
            Comet3.Helpers.TerminalLogger.SetActiveStation(GetSelectedStationPath());

            if (radioButtonSerial.Checked)
            {
                string portName = comboBoxCOM.SelectedItem?.ToString();
                string baudText = comboBoxBaud.SelectedItem?.ToString();

                if (string.IsNullOrWhiteSpace(portName))
                {
                    throw new InvalidOperationException("No COM port is selected.");
                }

                if (!int.TryParse(baudText, out int baudRate))
                {
                    throw new InvalidOperationException("Invalid baud rate.");
                }

                // Serial links always use 8 data bits, no parity and one stop bit. Only the port
                // and the baud rate come from the UI.
                return new Comet3.Terminal.SerialTerminalTransport(
                    portName,
                    baudRate,
                    Parity.None,
                    8,
                    StopBits.One,
                    null);
            }

            if (radioButtonTCP.Checked)
            {
                string ipAddress = textBoxIP.Text.Trim();
                int port = (int)numericUpDownPort.Value;

                if (string.IsNullOrWhiteSpace(ipAddress))
                {
                    throw new InvalidOperationException("No IP address is specified.");
                }

                // The port box gives 0 when the saved port could not be parsed, and that is
                // rejected here.
                if (port <= 0)
                {
                    throw new InvalidOperationException("Invalid TCP port.");
                }

                // TCP commands are terminated with a carriage return.
                return new Comet3.Services.TcpTerminalTransport(ipAddress, port, null, "\r");
            }

            if (radioButtonCloud.Checked)
            {
                throw new InvalidOperationException("Terminal is not available for cloud connections.");
            }

            throw new InvalidOperationException("No connection type is selected.");
        }

        private async System.Threading.Tasks.Task<bool> RefreshBamProtocolAsync(
            Comet3.Objects.DeviceInfo device,
            System.Func<bool> stillCurrent = null)
        {
            // Only the BAM-1020 family is probed.
            if (device == null
                || !Comet3.Helpers.BamProtocolMode.IsBam1020Model(device.Model)
                || string.IsNullOrWhiteSpace(device.DeviceXmlPath))
            {
                return false;
            }

            if (_transport == null || !_transport.IsConnected)
            {
                return false;
            }

            // ESC PT asks for the protocol generation, and the reply is read within 3000 ms. The
            // selection can change while this is awaited, so stillCurrent is checked before
            // anything is written to this device.
            string reply = await SendAndReadResponseAsync("\u001BPT", 3000);
            if (stillCurrent != null && !stillCurrent())
            {
                return false;
            }

            string protocol;
            if (!Comet3.Helpers.BamProtocolMode.TryParseProtocolReply(reply, out protocol))
            {
                return false;
            }

            bool protocolChanged = protocol != device.Protocol;
            // Protocol is stored on the device before the model check, so the check gets the
            // protocol from this reply.
            device.Protocol = protocol;

            bool modelCorrected = Comet3.Helpers.BamProtocolMode.TryCanonicalizeModel(device);
            // Nothing is saved or refreshed unless the protocol or the model actually changed. The
            // method then returns false, the same as when nothing could be probed.
            if (!protocolChanged && !modelCorrected)
            {
                return false;
            }

            // Protocol and model drive the protocol-dependent UI, so refresh it.
            ApplyProtocolDependentUi(device);

            // The UI and the in-memory device are already updated, so a failed save is only
            // reported to the terminal log. The method still returns true, because the device
            // changed.
            try
            {
                var xmlDoc = System.Xml.Linq.XDocument.Load(device.DeviceXmlPath);
                var deviceElement = xmlDoc.Root?.Element("Device");
                // A file without a Device element under the root is left untouched and unsaved,
                // with no message.
                if (deviceElement != null)
                {
                    var protocolElement = deviceElement.Element("Protocol");
                    if (protocolElement != null)
                    {
                        protocolElement.Value = protocol;
                    }
                    else
                    {
                        // Records saved without a Protocol element get one added rather than being
                        // skipped.
                        deviceElement.Add(new System.Xml.Linq.XElement("Protocol", protocol));
                    }

                    if (modelCorrected)
                    {
                        var modelElement = deviceElement.Element("Model");
                        if (modelElement != null)
                        {
                            modelElement.Value = device.Model;
                        }
                        else
                        {
                            deviceElement.Add(new System.Xml.Linq.XElement("Model", device.Model));
                        }
                    }

                    xmlDoc.Save(device.DeviceXmlPath);

                    if (protocolChanged)
                    {
                        QueueTerminalInfo("Station protocol updated to " + protocol + ".");
                    }

                    if (modelCorrected)
                    {
                        QueueTerminalInfo(
                            "This station was filed as BAM-1020 Gen 2, but the instrument answered <ESC>PT, which "
                            + "only Gen 3 hardware has. Model corrected to BAM-1020; the station moves to the "
                            + "BAM-1020 group the next time the station list is reloaded.");
                    }
                }
            }
            catch (Exception ex)
            {
                QueueTerminalInfo("Could not save the protocol change: " + ex.Message);
            }

            return true;
        }

        /// <summary>
        /// The protocol-dependent part of the station UI: retrieve list,
        /// settings, remote-control tab and terminal input mode.
        /// </summary>
        private void ApplyProtocolDependentUi(Comet3.Objects.DeviceInfo deviceInfo)
        {
            retrieveData1.LoadDevice(deviceInfo);
            DisplaySettings(deviceInfo);
            ApplyRemoteControlTab(GetRemoteControlType(deviceInfo));
            ApplyTerminalInputMode(deviceInfo);
        }

        private void ApplyRemoteControlTab(RemoteControlType rcType)
        {
            if (rcType == RemoteControlType.None)
            {
                wizardControlRC.SelectedTab = tabPageNone;
                return;
            }

            panelRemoteControl.Visible = true;

            if (rcType == RemoteControlType.VNC)
            {
                wizardControlRC.SelectedTab = tabPageVNC;
            }
            else if (rcType == RemoteControlType.GUI)
            {
                wizardControlRC.SelectedTab = tabPageGUI;
            }
            else if (rcType == RemoteControlType.LCD)
            {
                wizardControlRC.SelectedTab = tabPageLCD;
            }
            else if (rcType == RemoteControlType.BCLCD)
            {
                wizardControlRC.SelectedTab = tabPageBCLCD;
            }
        }

        private RemoteControlType GetRemoteControlType(Comet3.Objects.DeviceInfo DI)
        {
            // A blank model returns before any Contains call on Model.
            if (string.IsNullOrWhiteSpace(DI.Model))
            {
                return RemoteControlType.None;
            }

            // Cloud and DISABLED stations have no local link, so they get no remote control,
            // whatever the model.
            if (DI.ConnectType == "DISABLED" || DI.Model.Contains("Cloud", StringComparison.OrdinalIgnoreCase))
            {
                return RemoteControlType.None;
            }

            // Order matters because the checks are substring matches and the first match wins.
            // Specific rules must come before broader ones, such as Gen 1 before the eBAM family
            // and legacy Gen 2 before the general BAM-1020 match.
            if (DI.Model.Contains("1022", StringComparison.OrdinalIgnoreCase)) { return RemoteControlType.GUI; }
            if (EBamProtocol.IsEBamGen1(DI.Model)) { return RemoteControlType.None; }
            if (EBamProtocol.IsEBamFamily(DI.Model)) { return RemoteControlType.GUI; }
            if (ESamplerProtocol.IsESamplerFamily(DI.Model)) { return RemoteControlType.None; }
            // Legacy Gen 2 BAM-1020 hardware gets no remote-control tab.
            if (BamProtocolMode.IsLegacyGen2Hardware(DI)) { return RemoteControlType.None; }
            if (DI.Model.Contains("BAM-1020", StringComparison.OrdinalIgnoreCase)) { return RemoteControlType.GUI; }
            if (DI.Model.Contains("OPX 1025", StringComparison.OrdinalIgnoreCase)) { return RemoteControlType.VNC; }
            if (DI.Model.Contains("DR-528", StringComparison.OrdinalIgnoreCase)) { return RemoteControlType.None; }
            if (DI.Model.Contains("BC 1060", StringComparison.OrdinalIgnoreCase)) { return RemoteControlType.BCLCD; }
            if (DI.Model.Contains("C-12", StringComparison.OrdinalIgnoreCase)) { return RemoteControlType.BCLCD; }
            if (DI.Model.Contains("E-SEQ-FRM", StringComparison.OrdinalIgnoreCase)) { return RemoteControlType.GUI; }
            if (DI.Model.Contains("ES-405", StringComparison.OrdinalIgnoreCase)) { return RemoteControlType.BCLCD; }
            if (DI.Model.Contains("SUPER SASS 2", StringComparison.OrdinalIgnoreCase)) { return RemoteControlType.VNC; }
            if (DI.Model.Contains("SASS 2", StringComparison.OrdinalIgnoreCase)) { return RemoteControlType.VNC; }
            if (DI.Model.Contains("63857 SASS", StringComparison.OrdinalIgnoreCase) || DI.Model.Contains("I-SASS", StringComparison.OrdinalIgnoreCase)) { return RemoteControlType.VNC; }
            if (DI.Model.Contains("T-SASS", StringComparison.OrdinalIgnoreCase)) { return RemoteControlType.VNC; }
            if (DI.Model.Contains("P-SASS", StringComparison.OrdinalIgnoreCase)) { return RemoteControlType.VNC; }
            if (DI.Model.Contains("E-FRM DC", StringComparison.OrdinalIgnoreCase) || DI.Model.Contains("E-FRM-DC", StringComparison.OrdinalIgnoreCase)) { return RemoteControlType.GUI; }
            if (DI.Model.Contains("Swift 25", StringComparison.OrdinalIgnoreCase)) { return RemoteControlType.None; }
            if (DI.Model.Contains("Swift 6", StringComparison.OrdinalIgnoreCase)) { return RemoteControlType.None; }
            if (DI.Model.Contains("136 MULTI-MET", StringComparison.OrdinalIgnoreCase) || DI.Model.Contains("AUTOMET 580", StringComparison.OrdinalIgnoreCase)) { return RemoteControlType.LCD; }

            // The part number is checked only when no model substring matched.
            if (DI.PartNumber.Contains("84059", StringComparison.OrdinalIgnoreCase)) { return RemoteControlType.VNC; }

            return RemoteControlType.None;
        }

        // Method to update COM port list
        private void UpdateCOMPortList(ComboBox cb)
        {
            // Port names are sorted so the list order is the same between refreshes.
            cb.DataSource = System.IO.Ports.SerialPort.GetPortNames().OrderBy(p => p).ToList();
        }

        // Rebuilds the station tree and the station explorer from the data folder.
        private void LoadStationTree()
        {
            string dataFolderPath = GetDataFolderPath();

            // Re-file Gen 3 BAM-1020 stations that were filed as Gen 2 before
            // the tree is built, remembering where each station moved.
            try
            {
                foreach (var move in new Comet3.Services.StationStorageService()
                    .RefileGen3StationsFiledAsGen2(dataFolderPath, QueueTerminalInfo))
                {
                    // Later moves overwrite earlier entries for the same source path.
                    _refiledStationPaths[move.Key] = move.Value;
                }
            }
            catch (Exception ex)
            {
                QueueTerminalInfo("Could not re-file BAM-1020 stations: " + ex.Message);
            }

            // BeginUpdate/EndUpdate in try/finally keeps the tree from redrawing for every node,
            // and it is restored even if building throws.
            treeViewStations.BeginUpdate();
            try
            {
                treeViewStations.Nodes.Clear();

                TreeNode root = _cometTreeBuilder.BuildTree(dataFolderPath, CurrentGrouping);
                treeViewStations.Nodes.Add(root);
                root.Expand();
            }
            finally
            {
                treeViewStations.EndUpdate();
            }

            // Feed the explorer groups built from the same folder and grouping
            // as the tree, so the two views agree.
            if (_stationExplorer != null)
            {
                // The model column is shown only when grouping by site.
                _stationExplorer.ShowModelColumn = CurrentGrouping == StationGrouping.BySite;
                // The groups are built a second time from the same folder and grouping, so the
                // explorer matches the tree that was just loaded.
                _stationExplorer.SetGroups(
                    _cometTreeBuilder.BuildExplorerGroups(dataFolderPath, CurrentGrouping));
            }

            LayoutGroupingStrip();
            UpdateEmptyTreeHint();
        }
    }
}
