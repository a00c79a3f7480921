/*
 * Handles the main window's user actions: the nav buttons that switch wizard pages, picking a
 * station in the tree, saving edits to a station's XML file and folder, opening the status-bar
 * path, reordering real-time tiles by drag and drop, and sending terminal input. Station selection
 * drives most of the rest: it stores the choice, closes the remote, VNC and terminal sessions,
 * then fills device details, retrieval tabs, a settings panel chosen by model string, and the
 * terminal input mode. Typed commands are logged in redacted form before they are sent, while
 * character-mode keystrokes are serialized on a shared task chain held in _terminalKeyChain.
 * Received data is logged, counted toward a running retrieval's progress, and queued for the
 * terminal view.
 */
using Comet3.Helpers;
using Comet3.Properties;
using System.Data;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using Console = System.Console;

namespace Comet3
{
    public partial class MainForm : Form
    {
        #region [ Button Nav Clicks ]

        /// <summary>
        /// Every nav handler below takes the same two steps: mark its own button active in the nav
        /// bar, then select the matching wizard page.
        /// </summary>
        private void buttonStation_Click(object sender, EventArgs e)
        {
            SetActiveNavTab(buttonStation);
            // Show the Station workspace.
            wizardControlMain.SelectedTab = tabPageEdit;
        }

        private void buttonRetrieve_Click(object sender, EventArgs e)
        {
            SetActiveNavTab(buttonRetrieve);
            wizardControlMain.SelectedTab = tabPageRetrieve;
        }

        private void buttonSettings_Click(object sender, EventArgs e)
        {
            SetActiveNavTab(buttonSettings);
            wizardControlMain.SelectedTab = tabPageSettings;
        }
        private void buttonTerminal_Click(object sender, EventArgs e)
        {
            SetActiveNavTab(buttonTerminal);
            wizardControlMain.SelectedTab = tabPageTerminal;
        }
        private void buttonRemote_Click(object sender, EventArgs e)
        {
            SetActiveNavTab(buttonRemote);
            wizardControlMain.SelectedTab = tabPageRC;
        }
        private void buttonRealTime_Click(object sender, EventArgs e)
        {
            SetActiveNavTab(buttonRealTime);
            wizardControlMain.SelectedTab = tabPageRT;
        }
      
        #endregion [ Button Nav Clicks ]

        #region [ treeViewStations_AfterSelect ]
        /// <summary>
        /// Runs on every tree selection. It persists the path, resolves the node to a device, tears
        /// down the current sessions, and then rebuilds the device views. As an async void event
        /// handler, it yields to the UI thread at each await, so the steps after an await run later
        /// on the same thread.
        /// </summary>
        private async void treeViewStations_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Read station path from Tag
            string stationPath = "";
            // Only nodes whose Tag is TreeNodeData carry a path. For any other node, stationPath
            // stays empty, and that empty value is what the status bar receives.
            if (e.Node.Tag is Comet3.Objects.TreeNodeData tagData)
            {
                stationPath = tagData.FullPath;

                // Remember this as the last-selected station.
                Properties.Settings.Default.LastSelectedStationPath = stationPath;
                // The setting is saved at every selection, not only on exit, so the last choice
                // survives even if the application ends abruptly.
                Properties.Settings.Default.Save();
            }

            // Show in bottom terminal
            UpdateSelectedPathStatus(stationPath);

            // Extract device info
            Comet3.Objects.DeviceInfo deviceInfo = _cometTreeBuilder.GetDeviceInfoFromNode(e.Node);

            // A node that resolves to no device clears the device views and returns before any of
            // the disconnect steps below. Sessions that are already open stay as they are when
            // such a node is picked.
            if (deviceInfo == null)
            {
                ClearDeviceDetails();
                // Cached retrieval tabs no longer apply.
                _dataFolderTabBuilder.ClearTabs(tabControlDataFiles);
                _chartFolderTabBuilder.ClearTabs(tabControlChartFiles);
                retrieveData1.ClearDevice();
                return;
            }

            // Mirror the selection into the Retrieve view's own explorer tree.
            if (e.Node.Tag is Comet3.Objects.TreeNodeData td && !string.IsNullOrEmpty(td.StationPath))
            {
                // The null-conditional call skips the mirror step when the explorer has not been
                // created.
                _stationExplorer?.TrySelectStation(td.StationPath, false);
            }

            // Switching stations drops the terminal session (no response can
            // land in the wrong transcript).
            bool wasConnected = _transport != null && _transport.IsConnected;
            // wasConnected is read before any disconnect call, so the notice further down reflects
            // the link the user actually had and not the state after teardown.
            await DisconnectRCAsync();
            // The VNC session goes too: the new station's address replaces the old one's.
            Disconnect();
            UpdateConnectButton();
            UpdateInputState();
            // The terminal UI is refreshed again after the transport and real-time views are
            // stopped, so it ends up showing the disconnected state.
            await DisconnectCurrentTransportAsync();
            StopAndClearRealTime();
            UpdateTerminalConnectionUi();
            if (wasConnected)
            {
                QueueTerminalInfo("Station changed. Terminal disconnected.");
            }

            // The port list is rebuilt here so the connect panel offers the ports that exist now,
            // not the ones present when the form opened.
            UpdateCOMPortList(comboBoxCOM);

            // Show the sub-tab strip for this device
            panelTabs.Visible = true;

            // Show details + tabs for device
            DisplayDeviceDetails(deviceInfo);
            // A cloud station has no link to connect: its execute session is the selection.
            if (IsCloudStation(deviceInfo)) BeginExecuteSession(CancellationToken.None);
            // Header Retrieve shows THIS station's data.
            retrieveData1.LoadDevice(deviceInfo);
            // Cache folders under this station so Station ▸ Station data can
            // offer a folder picker.
            string pickerStationPath = (e.Node.Tag as Comet3.Objects.TreeNodeData)?.StationPath;
            // datedFolder is set only for a node of type "time". Selecting the station node itself
            // gives null and takes the else branch, while a day folder gives its full path, which
            // is then loaded into both tab controls.
            string datedFolder = e.Node.Tag is Comet3.Objects.TreeNodeData td2 && td2.NodeType == "time"
                ? td2.FullPath
                : null;
            // The picker gets the station path in both cases. The dated folder is null unless a
            // day folder was selected.
            PopulateRetrievalPicker(pickerStationPath, datedFolder);

            // Only a dated day folder auto-loads into the tab controls.
            if (datedFolder != null)
            {
                // PerformClick raises buttonStation_Click, so the nav bar and wizard page switch
                // exactly as if the user had clicked the button.
                buttonStation.PerformClick();
                // First, select the folder that is to display the files.
                verticalTabButtonStationData.PerformClick();
                // The chart builder's label is set before its load, so the charts built from this
                // folder carry the station name, or an empty label when the name is null.
                _chartFolderTabBuilder.SourceLabel = deviceInfo.StationName ?? "";

                // The two loads are awaited one after the other. The data tabs finish before the
                // chart tabs start, and both read the same folder.
                await _dataFolderTabBuilder.LoadFolderIntoTabControlAsync(
                    tabControlDataFiles, datedFolder);
                await _chartFolderTabBuilder.LoadFolderIntoTabControlAsync(
                    tabControlChartFiles, datedFolder);
            }
            else
            {
                // No day folder: show the station's newest retrieval, or
                // clear both tab controls when there is none.
                buttonStation.PerformClick();
                verticalTabButtonStationInfo.PerformClick();
                // A false result means no retrieval was loaded for this station. Both tab controls
                // are then cleared, so files from the previous station do not stay visible.
                if (!await TryLoadNewestRetrievalAsync(deviceInfo))
                {
                    _dataFolderTabBuilder.ClearTabs(tabControlDataFiles);
                    _chartFolderTabBuilder.ClearTabs(tabControlChartFiles);
                }
            }
            // The settings panel is built after the retrieval tabs, from the same deviceInfo.
            DisplaySettings(deviceInfo);

            // Apply device-type-aware visibility policies before the user
            // sees the configure page.
            ApplyRemoteControlTab(GetRemoteControlType(deviceInfo));
            // The input mode is applied last, so the terminal is in the right line or character
            // mode before any later connect announces it.
            ApplyTerminalInputMode(deviceInfo);
        }
        #endregion [ treeViewStations_AfterSelect ]

        #region [ IMPORTNANT - DisplaySettings ]
        /// <summary>
        /// Replaces the settings page content with one control chosen from deviceInfo.Model. Each
        /// branch is a case-insensitive substring test, and the first branch that matches wins, so
        /// the order of the branches decides which control a model gets. A model that matches no
        /// branch, or that hits one of the empty branches, leaves the panel blank. The final loop
        /// styles whatever was added, whether that is none or one control.
        /// </summary>
        private void DisplaySettings(Comet3.Objects.DeviceInfo deviceInfo)
        {
            // The panel is emptied first so the previous station's control does not remain beside
            // the new one.
            panelSettingsTab.Controls.Clear();

            // Tell the owner-draw nav tab bar which instrument is viewed.
            SetSettingsInstrument(deviceInfo.Model);

            if (deviceInfo.Model.Contains("BC 1054", StringComparison.OrdinalIgnoreCase))
            {
                var ctrl = new User_Controls.Settings.BC1054SettingsUserControl();
                ctrl.Dock = DockStyle.Fill;
                panelSettingsTab.Controls.Add(ctrl);
            }
            else if (deviceInfo.Model.Contains("BC 1060", StringComparison.OrdinalIgnoreCase))
            {
                var ctrl = new User_Controls.Settings.BC1060SettingsUserControl();
                ctrl.Dock = DockStyle.Fill;
                panelSettingsTab.Controls.Add(ctrl);
            }
            else if (deviceInfo.Model.Contains("DR-528", StringComparison.OrdinalIgnoreCase))
            {
                var ctrl = new User_Controls.Settings.DR528SettingsUserControl();
                ctrl.Dock = DockStyle.Fill;
                panelSettingsTab.Controls.Add(ctrl);
            }
            else if (deviceInfo.Model.Contains("OPX 1025", StringComparison.OrdinalIgnoreCase))
            {
                var ctrl = new User_Controls.Settings.OPX1025SettingsUserControl();
                ctrl.Dock = DockStyle.Fill;
                panelSettingsTab.Controls.Add(ctrl);
            }
            // E-SEQ-FRM is checked before the SASS and BAM branches.
            else if (deviceInfo.Model.Contains("E-SEQ-FRM", StringComparison.OrdinalIgnoreCase)
                || deviceInfo.Model.Contains("E-FRM DC", StringComparison.OrdinalIgnoreCase)
                || deviceInfo.Model.Contains("E-FRM-DC", StringComparison.OrdinalIgnoreCase))
            {
                var ctrl = new User_Controls.Settings.ESEQFRMEventSchedulerUserControl();
                ctrl.Dock = DockStyle.Fill;
                // This one control serves three model spellings. It receives the full model string
                // as well as the serial number so it can set itself up for the exact variant.
                ctrl.SetSerialNumber(deviceInfo.SerialNumber);
                ctrl.ConfigureForModel(deviceInfo.Model);
                panelSettingsTab.Controls.Add(ctrl);
            }
            // Super SASS 2 must be checked before the shared 'SASS 2' prefix matches.
            else if (deviceInfo.Model.Contains("Super SASS 2", StringComparison.OrdinalIgnoreCase)
                || deviceInfo.Model.Contains("SuperSASS 2", StringComparison.OrdinalIgnoreCase))
            {
                var ctrl = new User_Controls.Settings.SSASS2EventSchedulerUserControl();
                ctrl.Dock = DockStyle.Fill;
                ctrl.SetSerialNumber(deviceInfo.SerialNumber);
                panelSettingsTab.Controls.Add(ctrl);
            }
            // 'SASS 2' also matches the 'Super SASS 2' models above (hence
            // that check first).
            else if (deviceInfo.Model.Contains("SASS 2", StringComparison.OrdinalIgnoreCase))
            {
                var ctrl = new User_Controls.Settings.SASS2EventSchedulerUserControl();
                ctrl.Dock = DockStyle.Fill;
                ctrl.SetSerialNumber(deviceInfo.SerialNumber);
                panelSettingsTab.Controls.Add(ctrl);
            }
            else if (deviceInfo.Model.Contains("63857 SASS", StringComparison.OrdinalIgnoreCase)
                || deviceInfo.Model.Contains("I-SASS", StringComparison.OrdinalIgnoreCase))
            {
                var ctrl = new User_Controls.Settings.ISASSEventSchedulerUserControl();
                ctrl.Dock = DockStyle.Fill;
                ctrl.SetSerialNumber(deviceInfo.SerialNumber);
                panelSettingsTab.Controls.Add(ctrl);
            }
            else if (deviceInfo.Model.Contains("T-SASS", StringComparison.OrdinalIgnoreCase))
            {
                var ctrl = new User_Controls.Settings.TSASSEventSchedulerUserControl();
                ctrl.Dock = DockStyle.Fill;
                ctrl.SetSerialNumber(deviceInfo.SerialNumber);
                panelSettingsTab.Controls.Add(ctrl);
            }
            else if (deviceInfo.Model.Contains("P-SASS", StringComparison.OrdinalIgnoreCase))
            {
                var ctrl = new User_Controls.Settings.PSASSEventSchedulerUserControl();
                ctrl.Dock = DockStyle.Fill;
                ctrl.SetSerialNumber(deviceInfo.SerialNumber);
                panelSettingsTab.Controls.Add(ctrl);
            }
            else if (deviceInfo.Model.Contains("SWIFT 25", StringComparison.OrdinalIgnoreCase))
            {
                var ctrl = new User_Controls.Settings.Swift25SettingsUserControl();
                ctrl.Dock = DockStyle.Fill;
                panelSettingsTab.Controls.Add(ctrl);
            }
            else if (deviceInfo.Model.Contains("SWIFT 6", StringComparison.OrdinalIgnoreCase))
            {
                var ctrl = new User_Controls.Settings.Swift6SettingsUserControl();
                ctrl.Dock = DockStyle.Fill;
                panelSettingsTab.Controls.Add(ctrl);
            }
            else if (Comet3.Helpers.BamProtocolMode.IsLegacyGen2Hardware(deviceInfo))
            {
                // No settings panel for this hardware.
            }
            else if (deviceInfo.Model.Contains("BAM-1020", StringComparison.OrdinalIgnoreCase)
                && Comet3.Helpers.BamProtocolMode.IsGen2Protocol(deviceInfo))
            {
                // No settings panel for a BAM-1020 on the Gen 2 protocol.
            }
            else if (deviceInfo.Model.Contains("BAM-1020", StringComparison.OrdinalIgnoreCase))
            {
                var ctrl = new User_Controls.Settings.BAM1020Gen3SettingsUserControl();
                ctrl.Dock = DockStyle.Fill;
                panelSettingsTab.Controls.Add(ctrl);
            }
            else if (deviceInfo.Model.Contains("BAM 1022", StringComparison.OrdinalIgnoreCase))
            {
                var ctrl = new User_Controls.Settings.BAM1022SettingsUserControl();
                ctrl.Dock = DockStyle.Fill;
                panelSettingsTab.Controls.Add(ctrl);
            }
            else if (Comet3.Helpers.EBamProtocol.IsEBamGen1(deviceInfo.Model))
            {
                // No settings panel for Gen 1 E-BAM.
            }
            else if (Comet3.Helpers.EBamProtocol.IsEBamFamily(deviceInfo.Model))
            {
                var ctrl = new User_Controls.Settings.EBamSettingsUserControl();
                ctrl.Dock = DockStyle.Fill;
                panelSettingsTab.Controls.Add(ctrl);
            }
            else if (Comet3.Helpers.ESamplerProtocol.IsV2Standard(deviceInfo.Model))
            {
                var ctrl = new User_Controls.Settings.ESamplerV2SettingsUserControl();
                ctrl.Dock = DockStyle.Fill;
                panelSettingsTab.Controls.Add(ctrl);
            }
            else if (deviceInfo.Model.Contains("AEROCET 531S", StringComparison.OrdinalIgnoreCase))
            {
                var ctrl = new User_Controls.Settings.Aerocet531SSettingsUserControl();
                ctrl.Dock = DockStyle.Fill;
                panelSettingsTab.Controls.Add(ctrl);
            }
            else if (deviceInfo.Model.Contains("AEROCET 532", StringComparison.OrdinalIgnoreCase))
            {
                var ctrl = new User_Controls.Settings.Aerocet532SettingsUserControl();
                ctrl.Dock = DockStyle.Fill;
                panelSettingsTab.Controls.Add(ctrl);
            }
            else if (deviceInfo.Model.Contains("BT-610", StringComparison.OrdinalIgnoreCase)
                || deviceInfo.Model.Contains("BT-620", StringComparison.OrdinalIgnoreCase))
            {
                var ctrl = new User_Controls.Settings.BT6xxSettingsUserControl();
                ctrl.Dock = DockStyle.Fill;
                panelSettingsTab.Controls.Add(ctrl);
            }
            else if (deviceInfo.Model.Contains("DR-324", StringComparison.OrdinalIgnoreCase))
            {
                var ctrl = new User_Controls.Settings.DR324SettingsUserControl();
                ctrl.Dock = DockStyle.Fill;
                panelSettingsTab.Controls.Add(ctrl);
            }
            else if (deviceInfo.Model.Contains("ES-642", StringComparison.OrdinalIgnoreCase))
            {
                var ctrl = new User_Controls.Settings.ES642SettingsUserControl();
                ctrl.Dock = DockStyle.Fill;
                panelSettingsTab.Controls.Add(ctrl);
            }
            else if (deviceInfo.Model.Contains("GT-324", StringComparison.OrdinalIgnoreCase))
            {
                var ctrl = new User_Controls.Settings.GT324SettingsUserControl();
                ctrl.Dock = DockStyle.Fill;
                panelSettingsTab.Controls.Add(ctrl);
            }
            else if (deviceInfo.Model.Contains("GT-521S", StringComparison.OrdinalIgnoreCase))
            {
                var ctrl = new User_Controls.Settings.GT521SSettingsUserControl();
                ctrl.Dock = DockStyle.Fill;
                panelSettingsTab.Controls.Add(ctrl);
            }
            else if (deviceInfo.Model.Contains("GT-521", StringComparison.OrdinalIgnoreCase))
            {
                var ctrl = new User_Controls.Settings.GT521SettingsUserControl();
                ctrl.Dock = DockStyle.Fill;
                panelSettingsTab.Controls.Add(ctrl);
            }
            else if (deviceInfo.Model.Contains("GT-526S", StringComparison.OrdinalIgnoreCase))
            {
                var ctrl = new User_Controls.Settings.GT526SSettingsUserControl();
                ctrl.Dock = DockStyle.Fill;
                panelSettingsTab.Controls.Add(ctrl);
            }
            else if (deviceInfo.Model.Contains("MODEL 804", StringComparison.OrdinalIgnoreCase)
                || deviceInfo.Model.Contains("80874", StringComparison.OrdinalIgnoreCase))
            {
                var ctrl = new User_Controls.Settings.Model804SettingsUserControl();
                ctrl.Dock = DockStyle.Fill;
                panelSettingsTab.Controls.Add(ctrl);
            }
            else if (deviceInfo.Model.Contains("831", StringComparison.OrdinalIgnoreCase))
            {
                var ctrl = new User_Controls.Settings.Model831SettingsUserControl();
                ctrl.Dock = DockStyle.Fill;
                panelSettingsTab.Controls.Add(ctrl);
            }
            else if (deviceInfo.Model.Contains("136 MULTI-MET", StringComparison.OrdinalIgnoreCase)
                || deviceInfo.Model.Contains("AUTOMET 580", StringComparison.OrdinalIgnoreCase))
            {
                var ctrl = new User_Controls.Settings.Met136SettingsUserControl();
                ctrl.Dock = DockStyle.Fill;
                panelSettingsTab.Controls.Add(ctrl);
            }

            // Apply the shared device-settings style to whatever was added.
            foreach (Control ctrl in panelSettingsTab.Controls)
            {
                // Styling runs after the branch choice, so every settings control gets the shared
                // look without each branch applying it.
                Comet3.UI.DeviceSettingsStyle.Apply(ctrl);
            }
        }
        #endregion [ IMPORTNANT - DisplaySettings ]

        #region [ radioButtonSerial_CheckedChanged ]
        private void radioButtonSerial_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both for the button being cleared and for the one being set.
            // The guard makes only the newly checked button switch the panels and refresh the
            // connection UI, once per change.
            if (radioButtonSerial.Checked)
            {
                panelSerial.Visible = true;
                panelTCP.Visible = false;
                panelCloud.Visible = false;
                UpdateTerminalConnectionUi();
            }
        }
        #endregion [ radioButtonSerial_CheckedChanged ]
        #region [ radioButtonTCP_CheckedChanged ]
        private void radioButtonTCP_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonTCP.Checked)
            {
                panelSerial.Visible = false;
                panelTCP.Visible = true;
                panelCloud.Visible = false;
                UpdateTerminalConnectionUi();
            }
        }
        #endregion [ radioButtonTCP_CheckedChanged ]
        #region [ radioButtonCloud_CheckedChanged ]
        private void radioButtonCloud_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonCloud.Checked)
            {
                panelSerial.Visible = false;
                panelTCP.Visible = false;
                panelCloud.Visible = true;
                UpdateTerminalConnectionUi();
            }
        }
        #endregion [ radioButtonCloud_CheckedChanged ]
        #region [ comboBoxCOM_Click ]

        private void comboBoxCOM_Click(object sender, EventArgs e) 
        {
            // The port list is rebuilt on each click, so an adapter plugged in after the form
            // opened shows up when the user opens the list.
            UpdateCOMPortList(comboBoxCOM);
        }

        #endregion [ comboBoxCOM_Click ]
        #region [ buttonUpdateStation_Click ]
        /// <summary>
        /// Writes the edited station name and connection fields into the selected device's XML
        /// file. If the name changed, it renames the station folder, then saves the site field,
        /// reloads the tree at the resulting path, and reports success. Any exception along the way
        /// ends in the failure message, and steps already done before it stay done.
        /// </summary>
        private void buttonUpdateStation_Click(object sender, EventArgs e)
        {
            var selectedNode = treeViewStations.SelectedNode;
            var deviceInfo = _cometTreeBuilder.GetDeviceInfoFromNode(selectedNode);

            // A device is needed together with its XML path, because both the file update and the
            // folder rename work from that path.
            if (deviceInfo == null || string.IsNullOrWhiteSpace(deviceInfo.DeviceXmlPath))
            {
                MessageBox.Show(Resources.MainForm_SelectValidStationTree, Resources.MainForm_UpdateStation_Caption,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The name is trimmed before the empty check, so an entry of only spaces counts as
            // empty.
            string newStationName = textBoxStation.Text.Trim();
            if (string.IsNullOrWhiteSpace(newStationName))
            {
                MessageBox.Show(Resources.MainForm_StationNameEmpty, Resources.MainForm_UpdateStation_Caption,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                // Load existing XML
                XDocument doc = XDocument.Load(deviceInfo.DeviceXmlPath);
                // The root and Device lookups are null-safe. A file without a Device element skips
                // every XML write, but the rename steps below still run.
                var deviceElement = doc.Root?.Element("Device");
                var connectionElement = deviceElement?.Element("Connection");

                if (deviceElement != null)
                {
                    // Update station name
                    XmlHelper.SetElementValue(deviceElement, "StationName", newStationName);

                    // Update connection
                    if (radioButtonSerial.Checked)
                    {
                        // Only the checked connection type writes its fields: serial writes DIRECT
                        // with port and baud, TCP writes TCPIP with address and port, and cloud
                        // writes DISABLED with the API key. Fields of the other types are left as
                        // they were. An empty string is written when no COM port or baud rate is
                        // selected.
                        XmlHelper.SetElementValue(connectionElement, "ConnectType", "DIRECT");
                        XmlHelper.SetElementValue(connectionElement, "ComPort",
                            comboBoxCOM.SelectedItem?.ToString() ?? "");
                        XmlHelper.SetElementValue(connectionElement, "BaudRate",
                            comboBoxBaud.SelectedItem?.ToString() ?? "");
                    }
                    else if (radioButtonTCP.Checked)
                    {
                        XmlHelper.SetElementValue(connectionElement, "ConnectType", "TCPIP");
                        XmlHelper.SetElementValue(connectionElement, "IpAddress", textBoxIP.Text.Trim());
                        XmlHelper.SetElementValue(connectionElement, "IpPort", numericUpDownPort.Value.ToString());
                    }else if (radioButtonCloud.Checked)
                    {
                        XmlHelper.SetElementValue(connectionElement, "ConnectType", "DISABLED");
                        XmlHelper.SetElementValue(connectionElement, "ApiKey", textBoxAPIKey.Text.Trim());
                    }

                    // The file is saved before any folder move. If the move is refused or fails,
                    // the XML already holds the new station name.
                    doc.Save(deviceInfo.DeviceXmlPath);
                }

                // Rename folders if station name changed

                    string stationFolder = Path.GetDirectoryName(deviceInfo.DeviceXmlPath);

                    string updatedStationPath = stationFolder;

                    // The change test ignores case, so changing only the letter case (for example
                    // "north" to "North") keeps the folder as it is.
                    if (!string.Equals(deviceInfo.StationName, newStationName, StringComparison.OrdinalIgnoreCase))
                    {
                    
                        DirectoryInfo stationDi = new DirectoryInfo(stationFolder);

                        string siteFolder = stationDi.Parent.FullName;
                        // Only the part of the folder name equal to the old station name is
                        // replaced: its first occurrence, the name the folder was made from, so a
                        // timestamp holding the same digits stays. For example, old "North" and
                        // new "South" turn folder "North_BAM" into "South_BAM".
                        int oldNameAt = stationDi.Name.IndexOf(deviceInfo.StationName, StringComparison.Ordinal);
                        // When the folder name does not contain the old station name, the name is
                        // left unchanged. The target path then equals the current folder, which
                        // exists, so the check below shows the folder-exists message and nothing
                        // is moved.
                        string newStation = oldNameAt < 0 ? stationDi.Name
                            : stationDi.Name.Remove(oldNameAt, deviceInfo.StationName.Length).Insert(oldNameAt, newStationName);

                        string newStationPath = Path.Combine(siteFolder, newStation);
                        // An existing target is never overwritten. The station keeps its old
                        // folder, and updatedStationPath still points there.
                        if (Directory.Exists(newStationPath))
                        {
                            MessageBox.Show(Resources.MainForm_FolderExistsMessage, Resources.MainForm_FolderExists_Caption,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            Directory.Move(stationFolder, newStationPath);
                            // updatedStationPath follows the folder only after a successful move,
                            // so the site field and the tree reload use the folder that actually
                            // exists.
                            updatedStationPath = newStationPath;
                        }
                    }
                // Save the site field for this station.
                SaveSiteFieldForStation(updatedStationPath);

                // Reload tree
                ReloadTreeAndSelectPath(updatedStationPath);

                // The success message is reached only when no step threw an exception, including
                // the folder move.
                MessageBox.Show(Resources.MainForm_StationUpdated, Resources.MainForm_UpdateStation_Caption,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // The message carries only the exception text. The XML save or the folder move may
                // already have been done by the time the error occurred.
                MessageBox.Show(string.Format(Resources.MainForm_UpdateStationFailed, ex.Message), Resources.MainForm_UpdateFailed_Caption,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion [ buttonUpdateStation_Click ]
        #region [ toolStripStatusLabelPath_Click ]
        private void toolStripStatusLabelPath_Click(object sender, EventArgs e)
        {
            // The path is read from the label's Tag rather than its text, so the label can display
            // something other than the full path.
            string path = toolStripStatusLabelPath.Tag as string;
            if (path == null || string.IsNullOrWhiteSpace(path))
            {
                return; // nothing to open
            }

            try
            {
                // If it's a folder, open it in Explorer
                if (Directory.Exists(path))
                {
                    // A folder opens through the shell. A file opens explorer.exe with /select,
                    // which shows its folder with the file highlighted, and the quotes keep paths
                    // containing spaces whole. A path that exists as neither does nothing.
                    Process.Start(new ProcessStartInfo
                    {
                        FileName = path,
                        UseShellExecute = true
                    });
                }
                else if (File.Exists(path))
                {
                    // If it's a file, open its folder and highlight the file
                    Process.Start(new ProcessStartInfo
                    {
                        FileName = "explorer.exe",
                        Arguments = $"/select,\"{path}\"",
                        UseShellExecute = true
                    });
                }
            }
            catch (Exception ex)
            {
                // Failures from starting the process end up here, with the exception text shown to
                // the user.
                MessageBox.Show(string.Format(Resources.MainForm_UnableToOpenPath, ex.Message),
                    Resources.MainForm_OpenPath_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion [ toolStripStatusLabelPath_Click ]

        #region [ Drag / Drop - FlowLayoutPanel1 ]

        /// <summary>
        /// Only the two tile types are recognised as drag payloads. Anything else yields null,
        /// which the drag handlers treat as a drop that is not allowed.
        /// </summary>
        private static System.Windows.Forms.Control GetDraggedTile(IDataObject data)
        {
            if (data == null) return null;
            if (data.GetDataPresent(typeof(RealTimeTile))) return (System.Windows.Forms.Control)data.GetData(typeof(RealTimeTile));
            if (data.GetDataPresent(typeof(WindDialTile))) return (System.Windows.Forms.Control)data.GetData(typeof(WindDialTile));
            return null;
        }

        private void flowLayoutPanelTiles_DragEnter(object sender, DragEventArgs e)
        {
            // Move is offered only for a tile payload, so dragging other data onto the panel shows
            // the no-drop cursor.
            e.Effect = GetDraggedTile(e.Data) != null ? DragDropEffects.Move : DragDropEffects.None;
        }

        private void flowLayoutPanelTiles_DragDrop(object sender, DragEventArgs e)
        {
            var tile = GetDraggedTile(e.Data);
            if (tile == null) return;

            // The drag event gives screen coordinates, and GetChildAtPoint needs client
            // coordinates, so the point is converted first.
            Point p = flowLayoutPanelTiles.PointToClient(new Point(e.X, e.Y));
            int targetIndex = -1;
            var target = flowLayoutPanelTiles.GetChildAtPoint(p);

            // With no control under the point, the index becomes the last position, Count - 1, so
            // the tile moves to the end.
            if (target == null)
            {
                // Dropped on the container, not on a control: move to the end.
                targetIndex = flowLayoutPanelTiles.Controls.Count - 1;
            }
            else
            {
                // Dropped on a control; find this control's index.
                targetIndex = flowLayoutPanelTiles.Controls.GetChildIndex(target, false);
            }

            // The tile takes the target's index and the tiles in between shift over. For example,
            // with tiles A, B, C at indices 0, 1, 2, dropping A on C gives A index 2 and the order
            // B, C, A.
            flowLayoutPanelTiles.Controls.SetChildIndex(tile, targetIndex);
            // PerformLayout reflows the panel straight away, so the new order appears without
            // waiting for the next layout pass.
            flowLayoutPanelTiles.PerformLayout();
            // The hover mark is cleared after a drop, just as after a drag that leaves the panel,
            // so no tile stays highlighted.
            SetDragHoverTile(null);
        }

        private void flowLayoutPanelTiles_DragLeave(object sender, EventArgs e)
        {
            SetDragHoverTile(null);
        }

        private void flowLayoutPanelTiles_DragOver(object sender, DragEventArgs e)
        {
            // A payload that is not a tile gets no effect, and any highlight left from an earlier
            // hover is cleared.
            if (GetDraggedTile(e.Data) == null)
            {
                e.Effect = DragDropEffects.None;
                SetDragHoverTile(null);
                return;
            }
            e.Effect = DragDropEffects.Move;

            Point p = flowLayoutPanelTiles.PointToClient(new Point(e.X, e.Y));
            var target = flowLayoutPanelTiles.GetChildAtPoint(p);

            // Only tile controls get the hover mark. Any other child under the pointer clears it.
            if (target is RealTimeTile || target is WindDialTile)
            {
                SetDragHoverTile(target);
            }
            else
            {
                SetDragHoverTile(null);
            }
        }
        #endregion [ Drag / Drop - FlowLayoutPanel1 ]

        #region [ Terminal events ]

        /// <summary>
        /// Sends one submitted line over the current transport. The line is logged and displayed in
        /// redacted form, while the expanded, unredacted text is what is actually sent.
        /// </summary>
        private async void TerminalControl1_CommandSubmitted(object sender, string command)
        {
            // With no transport or a closed link, only a notice is queued and nothing is logged or
            // sent.
            if (_transport == null || !_transport.IsConnected)
            {
                QueueTerminalInfo("Not connected.");
                return;
            }

            try
            {
                string text = ExpandControlTokens(command);

                // Log BEFORE the wire sees the bytes, so a line that
                // triggers a remote restart still lands in the session log.
                string redacted = Comet3.Helpers.TerminalRedactor.RedactSensitiveCommands(text);
                Comet3.Helpers.TerminalLogger.LogTraffic("TX", redacted);
                await _transport.SendAsync(text);
                // The transcript shows the redacted copy only after SendAsync completes. A send
                // that throws leaves just the failure notice, although the TX log already holds
                // the line.
                terminalControl1.WriteSent(FormatTerminalDisplayText(redacted));
            }
            catch (Exception ex)
            {
                // Errors from expansion, logging or sending all end here as a terminal notice, so
                // the async void handler does not rethrow them.
                QueueTerminalInfo("Send failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Character-mode keystrokes go out ONE AT A TIME on a chained task
        /// so they reach the instrument in order.
        /// </summary>
        private async void TerminalControl1_KeyTyped(object sender, string bytes)
        {
            // The transport is copied into a local variable, so keys already queued go to this
            // link even if a station switch later replaces _transport.
            var transport = _transport;
            if (transport == null || !transport.IsConnected)
            {
                QueueTerminalInfo("Not connected.");
                return;
            }

            // Each key's write is chained after the previous key's task. With
            // TaskContinuationOptions.None the continuation runs even when the earlier write
            // faulted, so one failed key does not stop the ones typed after it.
            var previous = _terminalKeyChain;
            Task task = previous.ContinueWith(
                _ => transport.WriteRawAsync(bytes),
                CancellationToken.None,
                TaskContinuationOptions.None,
                TaskScheduler.Default).Unwrap();
            // The chain is updated before the await, so a key typed while this one is still being
            // sent chains onto this write.
            _terminalKeyChain = task;
            try
            {
                // Awaiting the task surfaces this key's own failure as a terminal notice, without
                // waiting on keys typed later.
                await task;
            }
            catch (Exception ex)
            {
                QueueTerminalInfo("Send failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Apply the per-device default input mode for the device the
        /// station selection just resolved.
        /// </summary>
        private void ApplyTerminalInputMode(Comet3.Objects.DeviceInfo device)
        {
            // The mode comes from the device's default. Any default other than Character leaves
            // the terminal in line mode.
            terminalControl1.SetCharacterMode(
                Comet3.Helpers.TerminalInput.DefaultFor(device)
                    == Comet3.Helpers.TerminalInputMode.Character);
        }

        /// <summary>
        /// Tell the user when the terminal is in character mode.
        /// Called after a successful connect.
        /// </summary>
        private void AnnounceTerminalInputMode()
        {
            // Nothing is announced in line mode, so the notice and the log marker appear only when
            // keystrokes are being sent one at a time.
            if (!terminalControl1.CharacterMode) return;
            QueueTerminalInfo(Resources.MainForm_Terminal_CharacterModeOn);
            // The marker also lands in the TX log, noting that keystrokes
            // are not logged.
            Comet3.Helpers.TerminalLogger.LogTraffic("TX",
                "[character mode: keystrokes are not logged; see the RX echo]");
        }

        private void Transport_DataReceived(object sender, string data)
        {
            // Incoming data is logged before it reaches the terminal queue, so the RX log has it
            // even if display is delayed.
            Comet3.Helpers.TerminalLogger.LogTraffic("RX", data);
            // While a retrieval runs, its status form is fed the string's length in characters as
            // activity. A null string counts as zero, and a missing form is skipped.
            if (_retrieveInProgress)
                _retrieveStatusForm?.ReportActivityBytes(data?.Length ?? 0);
            // Display goes through a queue rather than writing to terminalControl1 directly.
            QueueTerminalReceived(data);
        }

        #endregion [ Terminal events ]
    }
}
