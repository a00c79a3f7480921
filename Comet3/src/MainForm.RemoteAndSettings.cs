/*
 * Runs three remote-control sessions (GUI, LCD and BC LCD), the instrument settings get/set
 * commands and the retrieval picker for the data and chart tabs. Each connect button builds a raw
 * transport from the selected station and subscribes RcTransport_RawBytesReceived, which hands
 * incoming bytes to the control on the selected tab; key events from those controls go back out
 * through WriteRcAsync, and an ONLINEFAILED status ends the session through DisconnectRCAsync. Get
 * and Set Settings validate first, set _settingsInProgress, open the shared transport only when it
 * is not already connected, refresh the protocol mode, run the resolved profile's commands and
 * close only a connection they opened themselves. The retrieval picker shares _retrievalItems with
 * LoadRetrievalAsync, and _populatingRetrievals keeps programmatic selection changes from starting
 * a load.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Linq;
using System.Text;
using Comet3.RetrieveData;
using Comet3.RetrieveData.Profiles;
using RemoteViewing.Vnc;
using Comet3.Objects;
using Comet3.Helpers;
using Comet3.Services;
using LiveChartsCore.SkiaSharpView;
using LiveChartsCore.SkiaSharpView.Drawing;
using LiveChartsCore.SkiaSharpView.Painting;
using SkiaSharp;
using Comet3.Controls;
using Comet3.User_Controls.Settings;

namespace Comet3
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Transport data handler; it may be raised off the UI thread. Bytes go only to the control
        /// on the selected remote-control tab, and any other tab drops them.
        /// </summary>
        private void RcTransport_RawBytesReceived(object? sender, byte[] data)
        {
            // Returning before marshaling keeps a session that is being torn down from queuing
            // more UI work.
            if (_rcDisconnectInProgress) return;

            if (this.InvokeRequired)
            {
                // BeginInvoke re-enters this method on the UI thread without making the
                // transport's thread wait.
                this.BeginInvoke(new Action(() => RcTransport_RawBytesReceived(sender, data)));
                return;
            }

            // Checked again because a disconnect may have started while the call sat in the UI
            // queue.
            if (_rcDisconnectInProgress) return;
            if (_rcTransport == null || !_rcTransport.IsConnected) return;

            // On the GUI tab, bytes are discarded until _guiRcReady is set, which happens only
            // after the trigger, the 250 ms pause and baM1022rc1.Start().
            if (wizardControlRC.SelectedTab == tabPageGUI)
            {
                if (!_guiRcReady)
                    return;
                baM1022rc1.TxSioOutputByte(data);
                return;
            }

            if (wizardControlRC.SelectedTab == tabPageLCD)
            {
                // Each byte goes in as the char of the same code, so the LCD's box characters
                // (0xB3, 0xBF, 0xD9) reach the control as sent.
                remoteControlInterface1.TxSioOutputByte(data);
                return;
            }

            // The BC LCD tab is the last case; with any other tab selected the data is ignored.
            if (wizardControlRC.SelectedTab == tabPageBCLCD)
            {
                bC1060Control1.TxSioOutputByte(data);
            }
        }

        /// <summary>
        /// Toggles the GUI session using _isRcSessionActive. The connect order is the terminal
        /// check, clearing the ready gate, closing any old session, marking the session active,
        /// creating and subscribing the transport and control, connecting, sending the trigger,
        /// waiting, starting the control and opening the gate. A failure at any step disconnects
        /// and reports the exception text.
        /// </summary>
        private async void buttonConnectGUIRC_Click(object sender, EventArgs e)
        {
            if (_isRcSessionActive)
            {
                await DisconnectRCAsync();
                return;
            }

            if (await WarnIfTerminalBlocksRemoteControlAsync())
                return;

            try
            {
                // Cleared first so bytes from the new link are dropped until the control has been
                // started.
                _guiRcReady = false;

                // Disconnect previous RC connection if any
                await DisconnectRCAsync();

                // Set before connecting, so a second click while ConnectAsync is still pending
                // takes the disconnect branch.
                _isRcSessionActive = true;
                buttonConnectGUIRC.Text = Comet3.Properties.Resources.Common_Disconnect;

                // Throws InvalidOperationException when the station settings are unusable; the
                // catch below then disconnects and shows the message.
                _rcTransport = CreateRawTransportFromSelectedStation();
                _rcTransport.DataReceived += RcTransport_RawBytesReceived;
                _rcTransport.StatusChanged += RcTransport_StatusChanged;

                baM1022rc1.CmdToSend += GuiControl_CmdToSend;
                baM1022rc1.EStatus += GuiControl_EStatus;

                await _rcTransport.ConnectAsync();

                // Trigger the instrument's display to resend its screen
                byte[] triggerBytes = Encoding.ASCII.GetBytes("\x1B\r");
                await _rcTransport.WriteAsync(triggerBytes);
                // Bytes that arrive during this pause are still dropped, because _guiRcReady is
                // false.
                await Task.Delay(250);

                baM1022rc1.Start();
                // From here on, RcTransport_RawBytesReceived passes GUI-tab data to baM1022rc1.
                _guiRcReady = true;
            }
            catch (Exception ex)
            {
                // Disconnects whatever was set up before the failure, then shows the formatted
                // error.
                await DisconnectRCAsync();
                MessageBox.Show(string.Format(Comet3.Properties.Resources.MainForm_GuiConnectFailed, ex.Message));
            }
        }

        /// <summary>
        /// Only the GUI connect subscribes this, and the empty body ignores every status string.
        /// </summary>
        private void RcTransport_StatusChanged(object? sender, string status)
        {
        }

        /// <summary>
        /// A non-empty e.cmd is sent whole; otherwise the single charToSend is sent. For example,
        /// an empty cmd with charToSend 'A' sends one byte, 0x41. Encoding.ASCII turns any
        /// character above 0x7F into '?'.
        /// </summary>
        private async void GuiControl_CmdToSend(object? sender, BAM1022RemoteControlPlugin.CommandEventArgs e)
        {
            if (_rcTransport == null || !_rcTransport.IsConnected) return;
            string cmdStr = string.IsNullOrEmpty(e.cmd) ? e.charToSend.ToString() : e.cmd;
            byte[] bytes = Encoding.ASCII.GetBytes(cmdStr);
            await WriteRcAsync(bytes);
        }

        /// <summary>
        /// Sends key bytes on the remote-control link. Each write is chained after the previous
        /// one, so keys raised in a row (a start sequence is five events) go out in that order; a
        /// failed write is logged and does not stop the ones queued behind it.
        /// </summary>
        private async Task WriteRcAsync(byte[] bytes)
        {
            // Captured now, so the queued write uses this transport even if _rcTransport is
            // replaced before the write runs.
            IRawTransport transport = _rcTransport;
            // TaskContinuationOptions.None runs the continuation however the previous write ended,
            // so a faulted write does not block later ones. Unwrap makes the task follow the inner
            // WriteAsync, and TaskScheduler.Default starts the write on the thread pool.
            Task task = _rcWriteChain.ContinueWith(
                _ => transport.WriteAsync(bytes),
                System.Threading.CancellationToken.None,
                TaskContinuationOptions.None,
                TaskScheduler.Default).Unwrap();
            // The next call chains after this write, which keeps bytes in the order the calls were
            // made.
            _rcWriteChain = task;
            try
            {
                await task;
            }
            catch (Exception ex)
            {
                // Only this write's failure is caught here; the chain itself continues.
                QueueTerminalInfo("Remote control send failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Marshals to the UI thread. Only ONLINEFAILED ends the GUI session; other statuses are
        /// ignored.
        /// </summary>
        private void GuiControl_EStatus(object? sender, BAM1022RemoteControlPlugin.StatusEvent e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => GuiControl_EStatus(sender, e)));
                return;
            }

            if (e.status == "ONLINEFAILED")
            {
                // Discarded task: the disconnect runs without being awaited, and this handler does
                // not observe its exceptions.
                _ = DisconnectRCAsync();
            }
        }

        /// <summary>
        /// LCD session toggle. The button text, not _isRcSessionActive, decides whether to
        /// disconnect. Unlike the GUI path, no trigger bytes are sent and no ready gate is used, so
        /// data is forwarded as soon as the link is connected and the LCD tab is selected.
        /// </summary>
        private async void buttonConnectLCDRC_Click(object sender, EventArgs e)
        {
            if (buttonConnectLCDRC.Text == Comet3.Properties.Resources.Common_Disconnect)
            {
                await DisconnectRCAsync();
                return;
            }

            if (await WarnIfTerminalBlocksRemoteControlAsync())
                return;

            try
            {
                await DisconnectRCAsync();
                _isRcSessionActive = true;
                buttonConnectLCDRC.Text = Comet3.Properties.Resources.Common_Disconnect;

                // The same factory as the GUI path, so an unusable station configuration reaches
                // the catch below.
                _rcTransport = CreateRawTransportFromSelectedStation();
                _rcTransport.DataReceived += RcTransport_RawBytesReceived;

                remoteControlInterface1.UserKeyPressed += LcdControl_UserKeyPressed;
                remoteControlInterface1.EStatus += LcdControl_EStatus;

                await _rcTransport.ConnectAsync();

                remoteControlInterface1.Start();
            }
            catch (Exception ex)
            {
                await DisconnectRCAsync();
                MessageBox.Show(string.Format(Comet3.Properties.Resources.MainForm_LcdConnectFailed, ex.Message));
            }
        }

        /// <summary>
        /// Sends each pressed key as one ASCII byte through the ordered write chain.
        /// </summary>
        private async void LcdControl_UserKeyPressed(object? sender, RemoteControl.CommandEventArgs e)
        {
            if (_rcTransport == null || !_rcTransport.IsConnected) return;
            byte[] bytes = Encoding.ASCII.GetBytes(e.charToSend.ToString());
            await WriteRcAsync(bytes);
        }

        /// <summary>
        /// Marshals to the UI thread before checking the status.
        /// </summary>
        private void LcdControl_EStatus(object? sender, RemoteControl.StatusEvent e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => LcdControl_EStatus(sender, e)));
                return;
            }

            // The control gives up after its silence retries; the session ends with it.
            if (e.status == "ONLINEFAILED")
            {
                _ = DisconnectRCAsync();
            }
        }

        /// <summary>
        /// Serial is checked first. If Serial is chosen but the port is blank or the baud text does
        /// not parse (a null selection fails TryParse), the method throws without trying TCP. For
        /// TCP the host is trimmed and the port must be above 0, so a blank host or port 0 also
        /// throws.
        /// </summary>
        private IRawTransport CreateRawTransportFromSelectedStation()
        {
            if (radioButtonSerial.Checked)
            {
                var port = comboBoxCOM.SelectedItem?.ToString();
                var baudText = comboBoxBaud.SelectedItem?.ToString();
                if (!string.IsNullOrWhiteSpace(port) && int.TryParse(baudText, out var baud))
                    return new SerialRawTransport(port!, baud);
            }
            else if (radioButtonTCP.Checked)
            {
                var host = textBoxIP.Text.Trim();
                var port = (int)numericUpDownPort.Value;
                if (!string.IsNullOrWhiteSpace(host) && port > 0)
                    return new TcpRawTransport(host, port);
            }

            throw new InvalidOperationException(Comet3.Properties.Resources.MainForm_NoConnectionTypeRC);
        }

        /// <summary>
        /// BC LCD session toggle; it follows the LCD path, using the button text and no ready gate.
        /// </summary>
        private async void buttonConnectBCLCDRC_Click(object sender, EventArgs e)
        {
            if (buttonConnectBCLCDRC.Text == Comet3.Properties.Resources.Common_Disconnect)
            {
                await DisconnectRCAsync();
                return;
            }

            if (await WarnIfTerminalBlocksRemoteControlAsync())
                return;

            try
            {
                await DisconnectRCAsync();
                _isRcSessionActive = true;
                buttonConnectBCLCDRC.Text = Comet3.Properties.Resources.Common_Disconnect;

                _rcTransport = CreateRawTransportFromSelectedStation();
                _rcTransport.DataReceived += RcTransport_RawBytesReceived;

                bC1060Control1.UserKeyPressed += BcLcdControl_UserKeyPressed;
                bC1060Control1.EStatus += BcLcdControl_EStatus;

                await _rcTransport.ConnectAsync();

                bC1060Control1.Start();
            }
            catch (Exception ex)
            {
                await DisconnectRCAsync();
                MessageBox.Show(string.Format(Comet3.Properties.Resources.MainForm_BcLcdConnectFailed, ex.Message));
            }
        }

        /// <summary>
        /// Key presses from the BC LCD control, sent one ASCII character at a time.
        /// </summary>
        private async void BcLcdControl_UserKeyPressed(object? sender, BCLCDRemoteControl.CommandEventArgs e)
        {
            if (_rcTransport == null || !_rcTransport.IsConnected) return;
            byte[] bytes = Encoding.ASCII.GetBytes(e.charToSend.ToString());
            await WriteRcAsync(bytes);
        }

        /// <summary>
        /// Marshals to the UI thread and writes each status to the console.
        /// </summary>
        private void BcLcdControl_EStatus(object? sender, BCLCDRemoteControl.StatusEvent e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => BcLcdControl_EStatus(sender, e)));
                return;
            }

            Console.WriteLine("BC LCD Plugin Status: " + e.status);
            // Unlike the other two controls, STOPPED also ends the session here.
            if (e.status == "ONLINEFAILED" || e.status == "STOPPED")
            {
                _ = DisconnectRCAsync();
            }
        }

        /// <summary>Shows a notice and returns true when the device's model has no settings profile.</summary>
        private bool WarnIfSettingsUnsupported(Objects.DeviceInfo device)
        {
            // A blank model or a BAM-1020 model returns false without checking, so those devices
            // go on to the settings transaction.
            if (string.IsNullOrWhiteSpace(device.Model) || BamProtocolMode.IsBam1020Model(device.Model))
                return false;

            try
            {
                // Called only for its exception: a model without a profile throws
                // NotSupportedException.
                SettingsProfileResolver.Resolve(device);
                return false;
            }
            catch (NotSupportedException ex)
            {
                // Detects the event scheduler by the type name of the first control in the
                // settings panel. When the scheduler is shown for a model that is not a schedule
                // model, the USB-only message with the model name is used; otherwise the
                // exception's own message is shown.
                bool isScheduler = panelSettingsTab.Controls.Count > 0 && panelSettingsTab.Controls[0]!.GetType().Name.Contains("EventScheduler", StringComparison.Ordinal);
                string message = isScheduler && !ESeqFrmScheduleSettingsProfile.IsScheduleModel(device.Model)
                    ? string.Format(Comet3.Properties.Resources.MainForm_SettingsUsbOnly, device.Model)
                    : ex.Message;
                MessageBox.Show(message, Comet3.Properties.Resources.MainForm_UnsupportedDevice_Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }
        }

        /// <summary>
        /// Reads settings from the selected station into the settings control. Validation and the
        /// terminal checks run before anything is connected, and the finally block restores the
        /// lock, the button and the connection state whatever the outcome.
        /// </summary>
        private async void buttonGetSettings_Click(object? sender, EventArgs? e)
        {
            var selectedNode = treeViewStations.SelectedNode;
            var currentDevice = _cometTreeBuilder.GetDeviceInfoFromNode(selectedNode);

            if (currentDevice == null)
            {
                MessageBox.Show(Comet3.Properties.Resources.MainForm_SelectValidStation, Comet3.Properties.Resources.MainForm_GetSettings_Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Evaluate model constraints up front: models without a settings profile
            // must not fall through to a generic settings transaction.
            if (WarnIfSettingsUnsupported(currentDevice))
                return;

            // Either check returning true stops the method before any connection is made.
            if (WarnIfRemoteControlBlocksTerminal() || WarnIfSharedTransportBusy()) return;

            // Records whether this call opened the transport, so finally closes only a connection
            // it created and leaves an existing one open.
            bool connectedHere = false;
            // The flag and UpdateTerminalLock are reset together in finally.
            _settingsInProgress = true;
            UpdateTerminalLock();
            try
            {
                // 1. Establish connection if not already active
                if (_transport == null || !_transport.IsConnected)
                {
                    await ConnectSelectedTransportAsync(CancellationToken.None);
                    connectedHere = true;
                }

                // 2. Refresh the protocol mode before Get Settings
                await RefreshBamProtocolAsync(currentDevice);

                // Resolved again after the protocol refresh; a NotSupportedException here goes to
                // the first catch. Each command the profile sends goes through
                // SendAndReadResponseAsync with 2000 as its second argument.
                var profile = SettingsProfileResolver.Resolve(currentDevice);
                QueueTerminalInfo("Fetching settings for " + currentDevice.Model + "...");
                buttonGetSettings.Enabled = false;

                // 3. Fetch settings via Profile Helper
                var settingsDict = await profile.GetSettingsAsync(async (cmd) => await SendAndReadResponseAsync(cmd, 2000));

                // 4. Update UserControl UI
                if (panelSettingsTab.Controls.Count > 0 && panelSettingsTab.Controls[0] is ISettingsControl uc)
                {
                    // Results are bound only if the first panel control implements
                    // ISettingsControl; otherwise the read has already happened and just a warning
                    // is shown.
                    uc.BindSettings(settingsDict);
                    QueueTerminalInfo("Settings successfully loaded.");
                }
                else
                {
                    MessageBox.Show(Comet3.Properties.Resources.MainForm_NoSettingsInterface, Comet3.Properties.Resources.MainForm_UiError_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (NotSupportedException ex)
            {
                MessageBox.Show(ex.Message, Comet3.Properties.Resources.MainForm_UnsupportedDevice_Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(Comet3.Properties.Resources.MainForm_GetSettingsFailed, ex.Message), Comet3.Properties.Resources.MainForm_CommunicationError_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                _settingsInProgress = false;
                UpdateTerminalLock();
                buttonGetSettings.Enabled = true;
                // The disconnect runs after the lock and button are restored, and
                // UpdateTerminalConnectionUi runs last in either case.
                if (connectedHere)
                {
                    await DisconnectCurrentTransportAsync();
                }
                UpdateTerminalConnectionUi();
            }
        }

        /// <summary>
        /// Writes pending changes to the selected station. Every check (device, profile, settings
        /// control, pending changes, scheduler confirmation, terminal state) happens before
        /// connecting, so an abort never leaves a connection open.
        /// </summary>
        private async void buttonSetSettings_Click(object? sender, EventArgs? e)
        {
            var selectedNode = treeViewStations.SelectedNode;
            var currentDevice = _cometTreeBuilder.GetDeviceInfoFromNode(selectedNode);

            if (currentDevice == null)
            {
                MessageBox.Show(Comet3.Properties.Resources.MainForm_SelectValidStation, Comet3.Properties.Resources.MainForm_SetSettings_Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (WarnIfSettingsUnsupported(currentDevice))
                return;

            if (!(panelSettingsTab.Controls.Count > 0 && panelSettingsTab.Controls[0] is ISettingsControl uc))
            {
                MessageBox.Show(Comet3.Properties.Resources.MainForm_NoSettingsInterface, Comet3.Properties.Resources.MainForm_UiError_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Dictionary<string, string> pendingSettings;
            try
            {
                // An InvalidOperationException from the control is shown as missing information
                // and nothing is sent.
                pendingSettings = uc.GetPendingChanges();
            }
            catch (InvalidOperationException ex)
            {
                MessageBox.Show(ex.Message, Comet3.Properties.Resources.MainForm_MissingInformation_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Confirm before anything is sent, quoting how many events the schedule contains.
            if (uc is ESEQFRMEventSchedulerUserControl schedulerControl)
            {
                // The confirmation text depends on the event count: 0 uses the clear-schedule
                // message with the model, and 3, for example, uses the replace message with the
                // model and 3. Any answer but Yes returns before connecting.
                int eventCount = schedulerControl.EventCount;
                string scheduleMessage = eventCount == 0
                    ? string.Format(Comet3.Properties.Resources.MainForm_ConfirmClearSchedule, currentDevice.Model)
                    : string.Format(Comet3.Properties.Resources.MainForm_ConfirmReplaceSchedule, currentDevice.Model, eventCount);

                if (MessageBox.Show(scheduleMessage, Comet3.Properties.Resources.MainForm_SetSettings_Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
            }

            // These run after the confirmation, so a confirmed write can still be blocked here.
            if (WarnIfRemoteControlBlocksTerminal() || WarnIfSharedTransportBusy()) return;

            bool connectedHere = false;
            _settingsInProgress = true;
            UpdateTerminalLock();
            try
            {
                // 1. Establish connection if not already active
                if (_transport == null || !_transport.IsConnected)
                {
                    await ConnectSelectedTransportAsync(CancellationToken.None);
                    connectedHere = true;
                }

                // 2. Refresh the protocol mode before Set
                await RefreshBamProtocolAsync(currentDevice);

                // Resolved after the protocol refresh; the pending dictionary is passed to the
                // profile, which sends each command through SendAndReadResponseAsync with 2000.
                var profile = SettingsProfileResolver.Resolve(currentDevice);
                QueueTerminalInfo("Pushing settings to " + currentDevice.Model + "...");
                buttonSetSettings.Enabled = false;

                // 3. Set via Profile Helper
                await profile.SetSettingsAsync(pendingSettings, async (cmd) => await SendAndReadResponseAsync(cmd, 2000));

                // Reached only when SetSettingsAsync completes without throwing.
                QueueTerminalInfo("Settings successfully saved to instrument.");
                MessageBox.Show(Comet3.Properties.Resources.MainForm_SettingsSaved, Comet3.Properties.Resources.Common_Success, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (NotSupportedException ex)
            {
                MessageBox.Show(ex.Message, Comet3.Properties.Resources.MainForm_UnsupportedDevice_Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(Comet3.Properties.Resources.MainForm_SetSettingsFailed, ex.Message), Comet3.Properties.Resources.MainForm_CommunicationError_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                _settingsInProgress = false;
                UpdateTerminalLock();
                buttonSetSettings.Enabled = true;
                if (connectedHere)
                {
                    await DisconnectCurrentTransportAsync();
                }
                UpdateTerminalConnectionUi();
            }
        }

        /// <summary>
        /// Styles the data and chart tabs: white pages padded 12 px at the top, file tabs
        /// attached to both, and the retrieval picker above the data listings.
        /// </summary>
        private void InitializeDataChartsStyle()
        {
            // Padding order is left, top, right, bottom: 16 px on three sides and 12 px at the
            // top.
            tabPageData.Padding = new Padding(16, 12, 16, 16);
            tabPageCharts.Padding = new Padding(16, 12, 16, 16);
            tabPageData.BackColor = Color.White;
            tabPageCharts.BackColor = Color.White;

            // Both file tab controls are attached the same way, one to each page.
            Comet3.UI.FileTabs.Attach(tabControlDataFiles, tabPageData);
            Comet3.UI.FileTabs.Attach(tabControlChartFiles, tabPageCharts);

            // Built last, so the picker panel is added after the page's existing controls.
            BuildRetrievalPicker();
        }

        /// <summary>
        /// A 54 px panel docked at the top. The caption sits at y 4, the 250 px combo at y 22, and
        /// the count label at x 262, which is 12 px to the right of the combo's edge.
        /// </summary>
        private void BuildRetrievalPicker()
        {
            _retrievalPanel = new Panel
            {
                Dock = DockStyle.Top,
                Height = 54,
                BackColor = Color.White,
                Margin = new Padding(0)
            };

            var label = new Label
            {
                AutoSize = true,
                Font = Comet3.UI.PageStyle.CaptionFont,
                ForeColor = Comet3.UI.Theme.MutedGray,
                BackColor = Color.Transparent,
                Text = Comet3.Properties.Resources.Explorer_Retrieval,
                Location = new Point(1, 4)
            };

            _retrievalCombo = new ComboBox
            {
                DropDownStyle = ComboBoxStyle.DropDownList,
                Font = Comet3.UI.Theme.Book(9.5f),
                ForeColor = Comet3.UI.Theme.Ink,
                FlatStyle = FlatStyle.Flat,
                Width = 250,
                Location = new Point(0, 22),
                IntegralHeight = false
            };
            // Room for 16 items plus 2 px. IntegralHeight is false, so the list keeps exactly this
            // height; for example, an ItemHeight of 15 gives 242.
            _retrievalCombo.DropDownHeight = _retrievalCombo.ItemHeight * 16 + 2;
            // Ignores changes made while the list is being filled and the -1 that clears the
            // selection; only a user pick starts a load.
            _retrievalCombo.SelectedIndexChanged += async (_, _) =>
            {
                if (_populatingRetrievals || _retrievalCombo.SelectedIndex < 0) return;
                await LoadRetrievalAsync(_retrievalCombo.SelectedIndex);
            };

            _retrievalCount = new Label
            {
                AutoSize = true,
                Font = Comet3.UI.Theme.Light(9f),
                ForeColor = Comet3.UI.Theme.MutedGray,
                BackColor = Color.Transparent,
                Location = new Point(262, 28)
            };

            _retrievalPanel.Controls.Add(label);
            _retrievalPanel.Controls.Add(_retrievalCombo);
            _retrievalPanel.Controls.Add(_retrievalCount);
            tabPageData.Controls.Add(_retrievalPanel);
        }

        /// <summary>
        /// Fills the retrieval dropdown. Selection is a "refresh handle": picking one reloads both
        /// tabs at that dated folder in place.
        /// </summary>
        private void PopulateRetrievalPicker(string? stationPath, string? selectDatedFolder)
        {
            // Returns without changing anything if BuildRetrievalPicker has not created the
            // controls.
            if (_retrievalCombo == null || _retrievalCount == null) return;

            _populatingRetrievals = true;
            try
            {
                // A blank station path gives an empty list, which disables the combo and shows the
                // no-retrievals text.
                _retrievalItems = string.IsNullOrWhiteSpace(stationPath)
                    ? new List<CometTreeBuilder.Retrieval>()
                    : _cometTreeBuilder.GetRetrievals(stationPath);

                _retrievalCombo.Items.Clear();
                foreach (var retrieval in _retrievalItems)
                    _retrievalCombo.Items.Add(retrieval.Display);

                _retrievalCombo.Enabled = _retrievalItems.Count > 0;
                _retrievalCount.Text = _retrievalItems.Count == 0
                    ? Comet3.Properties.Resources.Explorer_NoRetrievals
                    : string.Format(Comet3.Properties.Resources.Explorer_RetrievalCount, _retrievalItems.Count);

                if (selectDatedFolder != null)
                {
                    // Case-insensitive path match. FindIndex returns -1 when nothing matches,
                    // which clears the selection rather than picking another item.
                    int selected = _retrievalItems.FindIndex(r => string.Equals(r.FolderPath, selectDatedFolder, StringComparison.OrdinalIgnoreCase));
                    _retrievalCombo.SelectedIndex = selected;
                }
                else
                {
                    _retrievalCombo.SelectedIndex = -1;
                }
            }
            finally
            {
                // Reset in finally, so an exception during filling does not leave the selection
                // handler switched off.
                _populatingRetrievals = false;
            }
        }

        /// <summary>
        /// A plain station click lands on the newest retrieval, so one click shows current data.
        /// Returns false when the picker is missing or the station has no retrievals.
        /// </summary>
        private async Task<bool> TryLoadNewestRetrievalAsync(DeviceInfo deviceInfo)
        {
            // Depends on _retrievalItems already having been filled by PopulateRetrievalPicker for
            // this station.
            if (_retrievalCombo == null || _retrievalItems.Count == 0) return false;

            // A null station name becomes an empty label for the chart titles.
            _retrievalStationName = deviceInfo.StationName ?? "";

            // The flag stops the selection handler, so the load runs once, through the awaited
            // call below.
            _populatingRetrievals = true;
            try
            {
                _retrievalCombo.SelectedIndex = 0;
            }
            finally
            {
                _populatingRetrievals = false;
            }

            // Index 0 is the first item GetRetrievals returned.
            await LoadRetrievalAsync(0);
            return true;
        }

        private async Task LoadRetrievalAsync(int index)
        {
            // An out-of-range index, such as -1 from a cleared combo, loads nothing.
            if (index < 0 || index >= _retrievalItems.Count) return;

            var folder = _retrievalItems[index].FolderPath;
            // Chart titles carry the instrument, not the dated-folder leaf.
            _chartFolderTabBuilder.SourceLabel = _retrievalStationName;

            // Data tabs load before chart tabs, one after the other, and the status path is
            // updated only after both finish.
            await _dataFolderTabBuilder.LoadFolderIntoTabControlAsync(tabControlDataFiles, folder);
            await _chartFolderTabBuilder.LoadFolderIntoTabControlAsync(tabControlChartFiles, folder);
            UpdateSelectedPathStatus(folder);
        }

        /// <summary>
        /// Disposes the designer components container when disposing is true, then lets the base
        /// Form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
