/*
 * Runs a two-step wizard that creates a station record. Step 1 collects a station name and one of
 * three connection modes (serial, TCP, cloud); Next validates the visible mode's inputs, switches
 * to step 2 and clicks the detect button itself. Detection builds a DeviceInfo from the inputs,
 * runs either cloud discovery or a transport-backed StationDiscoveryService, streams log lines
 * into the terminal box and fills the read-only result fields. Add station accepts only detected
 * values, writes the station through StationStorageService, exposes the returned path in
 * CreatedStationPath and closes with OK. The constructor rebuilds the designer layout into cards,
 * grids and footers, and OnLoad sizes the window to the taller page.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Threading;
using Comet3.Helpers;
using Comet3.Services;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text.Json;
using Comet3.Controls;
using Comet3.UI;

namespace Comet3
{
    public partial class AddStation : Form
    {
        // ---------------- Win32 plumbing (window drag / resize) ----------------
        public const int WM_VSCROLL = 0x115;
        public const int SB_BOTTOM = 7;
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;
        public const int HT_CLIENT = 0x1;
        public const int WM_NCHITTEST = 0x84;

        [DllImport("user32.dll")] public static extern bool LockWindowUpdate(IntPtr hWndLock);

        /// <summary>
        /// base.WndProc must run first so m.Result holds the real hit-test answer. Only HT_CLIENT
        /// is rewritten, so edge results from the WS_SIZEBOX border still resize while any empty
        /// client spot drags the window like a caption.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // Allow resizing all edges, but treat client area as caption for drag.
            if (m.Msg == WM_NCHITTEST && (int)m.Result == HT_CLIENT)
            {
                m.Result = (IntPtr)HT_CAPTION;
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                var Params = base.CreateParams;
                Params.Style |= 0x40000; // WS_SIZEBOX — resizable while frameless
                return Params;
            }
        }

        /// <summary>
        /// Clicks on the title label go to the label itself rather than through the form's hit
        /// test, so dragging from it is started here.
        /// </summary>
        private void GenericMouseDown(object sender, MouseEventArgs e) => WindowDrag.Begin(this, e);
        // -----------------------------------------------------------------------

        // --- View-layout dimensions ---
        private const int CardSpacing = 12;
        /// <summary>
        /// Also used as the close button's width, which makes that button a 40 by 40 square.
        /// </summary>
        private const int TitleBarHeight = 40;
        private const int TitleBarIconSize = 18;
        private const int RowHeight = 26;
        private const int CaptionHeight = 20;
        private const int FieldHeight = 26;
        private const int TwoUpGap = 16;
        private const int RadioGap = 20;
        /// <summary>
        /// Fixed height of the discovery log panel on step 2; it is the largest fixed block when
        /// the window is fitted.
        /// </summary>
        private const int LogHeight = 150;
        /// <summary>
        /// Height of the status row that holds the status dot, status text and the detect-again
        /// button.
        /// </summary>
        private const int StatusRowHeight = 36;
        private const int DialogWidth = 640;
        /// <summary>
        /// Floor for the fitted height; the fitted height is still capped by the screen's working
        /// area.
        /// </summary>
        private const int MinDialogHeight = 520;

        /// <summary>
        /// Set only after StationStorageService.CreateStation returns, just before closing with OK;
        /// on cancel or failure it stays null.
        /// </summary>
        public string CreatedStationPath { get; private set; }

        /// <summary>
        /// Non-null only while a detection is running: created in buttonDetect_Click, cancelled by
        /// the Back button, disposed and nulled in that handler's finally block.
        /// </summary>
        private System.Threading.CancellationTokenSource _discoveryCts;
        /// <summary>
        /// Cleared at the start of every detection and set from the discovery result, so a failed
        /// or cancelled run leaves null for the saved station.
        /// </summary>
        private string _detectedProtocol;

        /// <summary>Detection page status row — status dot and status text (built in <see cref="BuildStatusRow"/>).</summary>
        private Label _statusText;
        private Label _statusDot;
        /// <summary>
        /// Built in code for step 1's footer; it reuses the close handler, so it also ends the
        /// dialog with Cancel.
        /// </summary>
        private Button _buttonCancel;

        /// <summary>
        /// Each state maps to one dot colour and one status text in SetDetectionStatus.
        /// </summary>
        internal enum DetectionState { Idle, Working, Found, Failed }

        public AddStation()
        {
            // Must run before the styling pass, which moves designer-created controls into new
            // cards, grids and footers.
            InitializeComponent();
            ApplyAddStationStyle();
        }

        /// <summary>Once the controls are laid out, size the dialog to its longest wizard step so the
        /// whole window is visible without scrolling. Runs here (not in the constructor) because the
        /// page heights are only known once the handler has created the child controls.</summary>
        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises Load, so AddStation_Load has filled the COM and baud lists before
            // the window is measured.
            base.OnLoad(e);
            FitAddStationWindow();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // The designer close button and the code-built Cancel button both end here.
            DialogResult = DialogResult.Cancel;
            Close();
        }
        private void radioButtonSerial_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for the radio losing its check as well as the one gaining it;
            // this guard lets only the newly checked radio decide which settings panel shows.
            if (radioButtonSerial.Checked)
            {
                panelSerial.Visible = true;
                panelTCP.Visible = false;
                panelCloud.Visible = false;
            }
        }
        private void radioButtonTCP_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonTCP.Checked)
            {
                panelSerial.Visible = false;
                panelTCP.Visible = true;
                panelCloud.Visible = false;
            }
        }
        private void radioButtonCloud_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonCloud.Checked)
            {
                panelSerial.Visible = false;
                panelTCP.Visible = false;
                panelCloud.Visible = true;
            }
        }

        private void comboBoxCOM_Click(object sender, EventArgs e)
        {
            // Re-reads the port list on each click so ports that appeared after the form opened
            // are offered.
            UpdateCOMPortList(comboBoxCOM);
        }
        private void AddStation_Load(object sender, EventArgs e)
        {
            // The list is sorted as strings, so the last entry is the last in text order: with
            // COM1, COM3 and COM10 the order is COM1, COM10, COM3 and COM3 is preselected. With no
            // ports nothing is selected.
            UpdateCOMPortList(comboBoxCOM);

            if (comboBoxCOM.Items.Count > 0)
            {
                comboBoxCOM.SelectedIndex = comboBoxCOM.Items.Count - 1;
            }

            // Selects the last of the ten designer-supplied baud entries.
            comboBoxBaud.SelectedIndex = comboBoxBaud.Items.Count - 1;
        }
        /// <summary>
        /// Obtiene todos los puertos COM del sistema y actualiza el ComboBox proporcionado.
        /// </summary>
        /// <param name="cb">El ComboBox que se actualizará con los puertos.</param>
        private void UpdateCOMPortList(ComboBox cb)
        {
            // Obtener los puertos disponibles y ordenarlos
            var puertosOrdenados = SerialPort.GetPortNames()
                .OrderBy(p => p) // Ordenar alfabéticamente
                .ToList();

            // Usar DataSource para actualizar el combo
            cb.DataSource = puertosOrdenados;
        }

        // ---------------------------------------------------------------
        // Wizard step 1 → 2 : save connection settings
        // ---------------------------------------------------------------
        private void buttonConnectionNext_Click(object sender, EventArgs e)
        {
            // The checks stop at the first failure with an error box and the wizard stays on step
            // 1. Serial needs a port and a baud rate, cloud needs a serial and an API key; the TCP
            // address is checked later by CreateTransport during detection.
            if (string.IsNullOrEmpty(textBoxStationName.Text))
            {
                MessageBox.Show(Properties.Resources.AddStation_EnterStationName, Properties.Resources.Common_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            } // if

            if (radioButtonSerial.Checked)
            {
                if (comboBoxCOM.SelectedItem == null)
                {
                    MessageBox.Show(Properties.Resources.AddStation_SelectComPort, Properties.Resources.Common_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                } // if

                if (comboBoxBaud.SelectedItem == null)
                {
                    MessageBox.Show(Properties.Resources.AddStation_SelectBaudRate, Properties.Resources.Common_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                } // if
            }
            else if (radioButtonTCP.Checked)
            {
                if (string.IsNullOrEmpty(textBoxStationName.Text))
                {
                    MessageBox.Show(Properties.Resources.AddStation_EnterStationName, Properties.Resources.Common_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            else if (radioButtonCloud.Checked)
            {
                if (string.IsNullOrEmpty(textBoxCloudSerial.Text))
                {
                    MessageBox.Show(Properties.Resources.AddStation_EnterSerial, Properties.Resources.Common_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                } // if

                if (string.IsNullOrEmpty(textBoxAPIKey.Text))
                {
                    MessageBox.Show(Properties.Resources.AddStation_EnterApiKey, Properties.Resources.Common_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                } // if
            } // else if

            // Advance to step 2
            wizardControl1.SelectedTab = tabPageCheck;

            // Auto-start detection
            buttonDetect.PerformClick();
        }

        // ---------------------------------------------------------------
        // Wizard step 2 ← 1 : go back
        // ---------------------------------------------------------------
        private void buttonCheckBack_Click(object sender, EventArgs e)
        {
            // Cancel only requests a stop; the awaiting detect handler sees
            // OperationCanceledException, resets the status to Idle and disposes the source. The
            // null check covers pressing Back when no run is active.
            _discoveryCts?.Cancel();   // cancel any running detection
            wizardControl1.SelectedTab = tabPageConnection;
        }

        // ---------------------------------------------------------------
        // Wizard step 2 : Save station from detected values (auto discovery only)
        // ---------------------------------------------------------------
        private void buttonAddStation_Click(object sender, EventArgs e)
        {
            // These three fields are read-only and filled only by a successful detection (the
            // detect handler clears them first), so this check makes a station impossible to save
            // without a completed detection.
            if (string.IsNullOrWhiteSpace(textBoxModel.Text) ||
                string.IsNullOrWhiteSpace(textBoxPartNumber.Text) ||
                string.IsNullOrWhiteSpace(textBoxRevision.Text))
            {
                MessageBox.Show(Properties.Resources.AddStation_UseAutoDiscover,
                    Properties.Resources.Common_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // In cloud mode textBoxSerial also mirrors textBoxCloudSerial as it is typed, so this
            // check can pass there before detection runs.
            if (string.IsNullOrWhiteSpace(textBoxSerial.Text))
            {
                MessageBox.Show(Properties.Resources.AddStation_NoSerialFromUnit,
                    Properties.Resources.Common_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                // Connection details (port, baud, IP, API key) come from the step 1 controls; the
                // lines below then overwrite the identity fields with the detected or mirrored
                // values.
                var device = GetDeviceInfoFromUi();
                device.Model = NormalizeModelForCompatibility(textBoxModel.Text);
                // textBoxStation mirrors textBoxStationName through
                // textBoxStationName_TextChanged, so this is the step 1 name, trimmed.
                device.StationName = textBoxStation.Text.Trim();
                device.SerialNumber = textBoxSerial.Text.Trim();
                device.Firmware = textBoxRevision.Text.Trim();
                device.PartNumber = textBoxPartNumber.Text.Trim();
                device.Protocol = _detectedProtocol;
                // Every mode, cloud included, is recorded with this same category.
                device.ConnectCategoryType = "LocalConnect";

                // Serial and TCP get identical timing values, stored as strings; the cloud branch
                // sets only ConnectType and assigns no timing fields here.
                if (radioButtonSerial.Checked)
                {
                    device.ConnectType = "DIRECT";
                    device.WaitFirstByte = "3000";
                    device.WaitNextByte = "100";
                    device.LongWaitFirstByte = "10000";
                    device.LongWaitNextByte = "10000";
                }
                else if (radioButtonTCP.Checked)
                {
                    device.ConnectType = "TCPIP";
                    device.WaitFirstByte = "3000";
                    device.WaitNextByte = "100";
                    device.LongWaitFirstByte = "10000";
                    device.LongWaitNextByte = "10000";
                }
                else if (radioButtonCloud.Checked)
                {
                    device.ConnectType = "DISABLED";
                }

                // Falls back to a subfolder of the user's Documents when the configured folder is
                // blank or does not exist.
                var dataRoot = Properties.Settings.Default.DataFolderPath;
                if (string.IsNullOrWhiteSpace(dataRoot) || !System.IO.Directory.Exists(dataRoot))
                {
                    dataRoot = System.IO.Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                        "Comet2Data");
                }

                // Any exception raised in the try block, including from CreateStation, is shown in
                // an error box and the dialog stays open, so the user can retry without detecting
                // again.
                var service = new StationStorageService();
                CreatedStationPath = service.CreateStation(device, dataRoot);

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    string.Format(Properties.Resources.AddStation_UnableToCreate, ex.Message),
                    Properties.Resources.AddStation_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void textBoxStationName_TextChanged(object sender, EventArgs e)
        {
            // Keeps step 2's read-only station field in step with the name typed on step 1.
            textBoxStation.Text = textBoxStationName.Text;
        }

        /// <summary>
        /// The button stays disabled for the whole run so a second click cannot start an
        /// overlapping detection that would replace _discoveryCts. Result fields are cleared first
        /// so values from an earlier run cannot be saved after a failure.
        /// </summary>
        private async void buttonDetect_Click(object sender, EventArgs e)
        {
            buttonDetect.Enabled = false;
            SetDetectionStatus(DetectionState.Working, model: null, serial: null);
            richTextBoxTerminal.Clear();
            
            textBoxModel.Clear();
            _detectedProtocol = null;
            textBoxSerial.Clear();
            textBoxRevision.Clear();
            textBoxPartNumber.Clear();
            // textBoxStation and textBoxStationName are NOT cleared — the user owns the name.

            try
            {
                // Throws if no connection radio is checked; that lands in the general catch and
                // shows as Failed.
                var device = GetDeviceInfoFromUi();
                // Created before either branch so Back can cancel cloud and device discovery
                // alike.
                _discoveryCts = new System.Threading.CancellationTokenSource();

                Objects.DeviceInfo info;
                // The inputs are checked again here because detection can also be started from the
                // Detect again button. Throwing sends the message into the red log line through
                // the general catch.
                if (radioButtonCloud.Checked)
                {
                    var serial = textBoxCloudSerial.Text.Trim();
                    if (string.IsNullOrWhiteSpace(serial))
                        throw new InvalidOperationException(Properties.Resources.AddStation_EnterSerial);
                    if (string.IsNullOrWhiteSpace(device.ApiKey))
                        throw new InvalidOperationException(Properties.Resources.AddStation_EnterApiKey);

                    var cloudDiscovery = new CloudDiscoveryService();
                    info = await cloudDiscovery.DiscoverAsync(serial, device.ApiKey,
                        log => RichTextBoxHelper.AppendColoredText(richTextBoxTerminal, log + Environment.NewLine, Color.DodgerBlue), _discoveryCts.Token);
                }
                else
                {
                    // Cloud mode never reaches CreateTransport. The using declaration disposes the
                    // transport when this block ends, after the awaited discovery has finished or
                    // thrown.
                    using var transport = CreateTransport(device);
                    var discovery = new StationDiscoveryService();
                    // Log lines that start with ">" are shown in yellow and all others in
                    // DodgerBlue; for example "> request" is yellow and "reply received" is blue.
                    info = await discovery.DiscoverAsync(transport,
                        log => RichTextBoxHelper.AppendColoredText(richTextBoxTerminal, log + Environment.NewLine, log.StartsWith(">") ? Color.Yellow : Color.DodgerBlue),
                        _discoveryCts.Token);
                }

                // Fill discovery-derived fields
                textBoxModel.Text = info.Model;
                // Values are copied as returned; NormalizeModelForCompatibility is applied only
                // when the station is saved.
                textBoxSerial.Text = info.SerialNumber;
                textBoxRevision.Text = info.Firmware;
                textBoxPartNumber.Text = info.PartNumber;

                // Keep the detected protocol for the station file
                _detectedProtocol = info.Protocol;

                // Only fill station name when the user hasn't typed one — never overwrite user input.
                if (string.IsNullOrWhiteSpace(textBoxStationName.Text) && !string.IsNullOrWhiteSpace(info.StationName))
                    textBoxStationName.Text = info.StationName;

                // Any station name filled in just above has already reached textBoxStation through
                // textBoxStationName_TextChanged, so the Add handler will use it.
                RichTextBoxHelper.AppendColoredText(richTextBoxTerminal,
                    Properties.Resources.AddStation_DetectionComplete + Environment.NewLine, Color.LightGreen);
                SetDetectionStatus(DetectionState.Found, info.Model, info.SerialNumber);
            }
            catch (OperationCanceledException)
            {
                // A cancelled run counts as Idle rather than Failed and keeps the cleared result
                // fields, so Add station will refuse until detection runs again.
                RichTextBoxHelper.AppendColoredText(richTextBoxTerminal,
                    Properties.Resources.AddStation_DetectionCanceled + Environment.NewLine, Color.Orange);
                SetDetectionStatus(DetectionState.Idle);
            }
            catch (Exception ex)
            {
                // Any other failure, from discovery, transport creation or the input checks above,
                // is logged in red with its message and marks the status Failed.
                RichTextBoxHelper.AppendColoredText(richTextBoxTerminal,
                    Properties.Resources.AddStation_ErrorLogPrefix + ex.Message + Environment.NewLine, Color.Red);
                SetDetectionStatus(DetectionState.Failed);
            }
            finally
            {
                // Runs on every outcome; nulling the field lets the Back button's null check skip
                // cancellation when nothing is running.
                _discoveryCts?.Dispose();
                _discoveryCts = null;
                buttonDetect.Enabled = true;
            }
        }

        /// <summary>
        /// A missing COM or baud selection becomes an empty string rather than null. IpPort is the
        /// NumericUpDown value as text, such as "7500" for the default.
        /// </summary>
        private Objects.DeviceInfo GetDeviceInfoFromUi()
        {
            return new Objects.DeviceInfo
            {
                StationName = textBoxStationName.Text.Trim(),
                ConnectType = GetSelectedConnectType(),
                ComPort = comboBoxCOM.SelectedItem?.ToString() ?? "",
                BaudRate = comboBoxBaud.SelectedItem?.ToString() ?? "",
                IpAddress = textBoxIP.Text.Trim(),
                IpPort = numericUpDownPort.Value.ToString(),
                ApiKey = textBoxAPIKey.Text.Trim()
            };
        }

        private string GetSelectedConnectType()
        {
            // Cloud maps to "DISABLED"; CreateTransport rejects that value, and the detect handler
            // sends cloud mode down its own branch before CreateTransport is reached.
            if (radioButtonSerial.Checked) return "DIRECT";
            if (radioButtonTCP.Checked) return "TCPIP";
            if (radioButtonCloud.Checked) return "DISABLED";
            throw new InvalidOperationException(Properties.Resources.AddStation_SelectConnectionType);
        }

        private IStationTransport CreateTransport(Objects.DeviceInfo device)
        {
            // An empty or non-numeric baud string falls back to 9600; a missing port throws, which
            // the detect handler shows as a red log line.
            if (string.Equals(device.ConnectType, "DIRECT", StringComparison.OrdinalIgnoreCase))
            {
                var baud = int.TryParse(device.BaudRate, out var b) ? b : 9600;
                if (string.IsNullOrWhiteSpace(device.ComPort))
                    throw new InvalidOperationException(Properties.Resources.AddStation_ComPortRequired);
                return new SerialStationTransport(device.ComPort, baud);
            }

            if (string.Equals(device.ConnectType, "TCPIP", StringComparison.OrdinalIgnoreCase))
            {
                // Same fallback pattern for TCP: an unparsable port text becomes 7500 and an empty
                // address throws.
                var port = int.TryParse(device.IpPort, out var p) ? p : 7500;
                if (string.IsNullOrWhiteSpace(device.IpAddress))
                    throw new InvalidOperationException(Properties.Resources.AddStation_IpRequired);
                return new TcpStationTransport(device.IpAddress, port);
            }

            if (string.Equals(device.ConnectType, "DISABLED", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException(Properties.Resources.AddStation_CloudNotImplemented);

            // Reached only for a ConnectType other than the three known values, which
            // GetSelectedConnectType never returns.
            throw new InvalidOperationException(string.Format(Properties.Resources.AddStation_UnknownConnectionType, device.ConnectType));
        }

        /// <summary>
        /// Maps "BAM 1020" in any letter case to "BAM-1020" after trimming, so " bam 1020 " becomes
        /// "BAM-1020". Other models come back trimmed and unchanged, and blank input becomes an
        /// empty string.
        /// </summary>
        private static string NormalizeModelForCompatibility(string model)
        {
            if (string.IsNullOrWhiteSpace(model))
                return string.Empty;

            var normalized = model.Trim();
            if (string.Equals(normalized, "BAM 1020", StringComparison.OrdinalIgnoreCase))
                return "BAM-1020";

            return normalized;
        }

        private void textBoxCloudSerial_TextChanged(object sender, EventArgs e)
        {
            // Mirrors the cloud serial into step 2's serial field as it is typed.
            textBoxSerial.Text = textBoxCloudSerial.Text;
        }

        // ===============================================================
        // Wizard view styling — post-process the Designer-built layout. The event
        // handlers and business logic above are untouched.
        // ===============================================================

        /// <summary>A visible label paired with its input control, for the two-up grid.</summary>
        private readonly record struct FieldPair(Label Caption, Control Field);

        /// <summary>Title bar chrome and the two wizard steps with their sticky button footers.
        /// Runs after InitializeComponent so every host is known.</summary>
        private void ApplyAddStationStyle()
        {
            // Step 2 must be built before SetDetectionStatus can change anything, because
            // BuildStatusRow creates the status labels it writes to.
            StyleTitleBar();
            BuildConnectionStep();
            BuildCheckStep();
        }
        /// <summary>The dialog is laid out for its longest wizard step (step 2): a title bar, the 150px
        /// log card and the button footer. Fit the window to that height once instead of letting the
        /// steppers scroll — each wizard page clips as a whole and the dialog keeps no scroll state.</summary>
        private void FitAddStationWindow()
        {
            // Each page is made the current tab and laid out before measuring, so its docked
            // children have their laid-out heights; the original tab is then restored. The
            // wizard's frame (its full height minus its display area) is added on top.
            var originalPage = wizardControl1.SelectedTab;
            int contentHeight = 0;
            foreach (var page in new[] { tabPageConnection, tabPageCheck })
            {
                wizardControl1.SelectedTab = page;
                page.PerformLayout();
                contentHeight = Math.Max(contentHeight, RequiredPageHeight(page));
            }
            if (originalPage != null)
                wizardControl1.SelectedTab = originalPage;
            // The wizard's own border (and, where it shows, its tab strip) surrounds the page.
            contentHeight += wizardControl1.Height - wizardControl1.DisplayRectangle.Height;

            // Differences between outer and client size, including the sizing border that
            // WS_SIZEBOX adds, so the client area itself ends up DialogWidth wide.
            int chromeWidth = Width - ClientSize.Width;
            int chromeHeight = Height - ClientSize.Height;
            var workingArea = Screen.FromControl(this).WorkingArea;

            Width = DialogWidth + chromeWidth;
            // With a 40px title bar and 500px of page content the client height is 540; with 470px
            // it is raised to the 520 floor. Either way the window is capped at the working-area
            // height.
            Height = Math.Min(
                Math.Max(panelTitleBar.Height + contentHeight, MinDialogHeight) + chromeHeight,
                workingArea.Height);
            // When the window would extend below the working area it is moved up, but never above
            // the working area's top.
            if (Bottom > workingArea.Bottom)
                Top = Math.Max(workingArea.Top, workingArea.Bottom - Height);
        }
        /// <summary>
        /// Only visible children docked Top or Bottom count, plus the page's vertical padding;
        /// Fill-docked and undocked children add nothing. The 12px top padding from PreparePage is
        /// part of the result.
        /// </summary>
        private static int RequiredPageHeight(TabPage page)
        {
            var visible = page.Controls.Cast<Control>().Where(c => c.Visible).ToList();
            int stacked = visible.Where(c => c.Dock == DockStyle.Top).Sum(c => c.Height);
            int docked = visible.Where(c => c.Dock == DockStyle.Bottom).Sum(c => c.Height);
            return page.Padding.Vertical + stacked + docked;
        }

        private void StyleTitleBar()
        {
            // Restyles the designer title bar in the theme colour and replaces the close button's
            // text with a white close glyph.
            panelTitleBar.BackColor = Theme.Navy;
            panelTitleBar.Height = TitleBarHeight;
            labelTitle.Font = Theme.Book(20f);
            labelTitle.ForeColor = Color.White;
            labelTitle.TextAlign = ContentAlignment.MiddleLeft;
            labelTitle.Padding = new Padding(6, 0, 0, 0);
           buttonClose.Image = AppIcons.Get(AppIcons.Glyph.Close, TitleBarIconSize, Color.White);
          buttonClose.Text = string.Empty;
            buttonClose.Width = TitleBarHeight;
            buttonClose.FlatStyle = FlatStyle.Flat;
            buttonClose.FlatAppearance.BorderSize = 0;
            buttonClose.BackColor = Theme.Navy;
            buttonClose.FlatAppearance.MouseOverBackColor = Color.Crimson;
            buttonClose.UseVisualStyleBackColor = false;
            buttonClose.Cursor = Cursors.Hand;
        }
        /// <summary>Step 1 — "New station": card 1 is station name only; card 2 is the connection settings.</summary>
        private void BuildConnectionStep()
        {
            // Cancel calls the close handler directly so it sets DialogResult.Cancel just like the
            // title-bar button.
            _buttonCancel = new Button { Text = Properties.Resources.Common_Cancel };
            _buttonCancel.Click += (_, _) => buttonClose_Click(this, EventArgs.Empty);

            // CardFrom detaches these controls from their designer panels. The connection card
            // holds all three mode panels, and the radio handlers keep only one of them visible.
            var stationCard = CardFrom(label1, textBoxStationName);
            // Connection type: radios on one row, then the selected mode's fields.
            var connectionCard = CardFrom(label13, panel8, panelSerial, panelTCP, panelCloud);
            StyleRadioRow(panel8);
            // Each mode panel is rebuilt as a caption-over-input grid holding its first two
            // fields.
            foreach (var group in new[] { panelSerial, panelTCP, panelCloud })
                TwoUpInPlace(group);

            var hint = PageStyle.MakeNote(Properties.Resources.AddStation_NextHint);

            // Padding must be set before the stack is docked; the footer is added last, docked to
            // the bottom.
            PreparePage(tabPageConnection);
            AddStacked(tabPageConnection, MakeEyebrow(1), stationCard, connectionCard, hint);
            // panel10 is the designer's footer row — hidden here; the new footer carries the button.
            panel10.Visible = false;
            tabPageConnection.Controls.Add(MakeFooter(buttonConnectionNext, _buttonCancel));
        }

        /// <summary>A radio row lays its options out left-to-right, spaced apart.</summary>
        private static void StyleRadioRow(Panel row)
        {
            // Each radio is auto-sized to its own text inside the fixed 26px row.
            row.BackColor = Theme.CardBg;
            row.Height = RowHeight;
            foreach (var radio in row.Controls.OfType<RadioButton>())
            {
                PageStyle.StyleChoice(radio);
                radio.AutoSize = true;
                radio.Margin = new Padding(0, 0, RadioGap, 0);
            }
        }

        /// <summary>Step 2 — Detection: detect row -> detected-values two-up card -> 150px log card -> footer.</summary>
        private void BuildCheckStep()
        {
            // Top-docked controls added later sit higher, so the model/serial row ends up above
            // the revision/part row, which sits above the station row.
            var settingsCard =PageStyle.NewCard(null);
            settingsCard.Controls.Add(SingleField(label7, textBoxStation));
            settingsCard.Controls.Add(TwoUp(
                new FieldPair(label14, textBoxRevision),
                new FieldPair(label3, textBoxPartNumber)));
            settingsCard.Controls.Add(TwoUp(
                new FieldPair(label6, textBoxModel),
                new FieldPair(label8, textBoxSerial)));

            PageStyle.AddSectionHeading(settingsCard, Properties.Resources.Settings_Instrument, 8);

            var logCard = PageStyle.NewCard(null);
            // The log panel keeps a fixed 150px height and is moved off the tab page into its own
            // card.
            panel4.Height = LogHeight;
            panel4.Dock = DockStyle.Top;
            PageStyle.FrameHost(panel4);
            tabPageCheck.Controls.Remove(panel4);
           logCard.Controls.Add(panel4);
            PageStyle.AddSectionHeading(logCard, Properties.Resources.AddStation_DiscoveryLog, 8);

            // The designer's status line and action row carry no step-2 meaning — the detect row fills both.
            label2.Visible = false;
            panel2.Visible = false;
            panel3.Visible = false;

            PreparePage(tabPageCheck);
            // Shows, top to bottom: the step label, the status row, the detected values card and
            // the log card, with the footer docked below.
            AddStacked(tabPageCheck, MakeEyebrow(2), BuildStatusRow(), settingsCard, logCard);
            panel1.Visible = false;
            tabPageCheck.Controls.Add(MakeFooter(buttonAddStation, buttonCheckBack));
        }

        /// <summary>The detect-again row — a detection status line (colored dot and text)
        /// and the existing detect-again button pinned right, both in one 36px row.</summary>
        private Control BuildStatusRow()
        {
            // Docking runs from the last-added child, so the dot (Left) and the detect button
            // (Right) take their edges first and the status text added first fills the width
            // between them.
            var host = new Panel
            {
                Dock = DockStyle.Top,
                Height = StatusRowHeight,
                BackColor = Color.White,
                Margin = new Padding(0),
            };

            _statusDot = new Label
            {
                Dock = DockStyle.Left,
                Width = 18,
                BackColor = Color.White,
                ImageAlign = ContentAlignment.MiddleCenter,
            };
            _statusText = new Label
            {
                Dock = DockStyle.Fill,
                Font = PageStyle.BodyFont,
                ForeColor = Theme.Ink,
                TextAlign = ContentAlignment.MiddleLeft,
                BackColor = Color.White,
                AutoEllipsis = true,
            };

            PageStyle.StyleSecondary(buttonDetect);
            buttonDetect.Text = Properties.Resources.AddStation_DetectAgain;
            // AutoSize with GrowAndShrink lets the button's width follow the localized text, so
            // the status text's share of the row changes with it.
            buttonDetect.Dock = DockStyle.Right;
            // Auto-fit to the localized text.
            buttonDetect.AutoSize = true;
            buttonDetect.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            panel2.Controls.Remove(buttonDetect);

            host.Controls.Add(_statusText);
            host.Controls.Add(_statusDot);
            host.Controls.Add(buttonDetect);

            // This is the first call that finds the labels; earlier calls return at the null check
            // in SetDetectionStatus.
            SetDetectionStatus(DetectionState.Idle);
            return host;
        }

        /// <summary>Drives the detection status line — idle/working/found/failed. Found text
        /// carries model + serial so the panel already reads "this is the unit we just found" before
        /// the user clicks Add station.</summary>
        private void SetDetectionStatus(DetectionState state, string model = null, string serial = null)
        {
            // Calls made before BuildStatusRow has created the labels do nothing.
            if (_statusText == null) return;
            Color dotColor = state switch
            {
                DetectionState.Working => Theme.StatusBusy,
                DetectionState.Found => Theme.StatusOk,
                DetectionState.Failed => Theme.Coral,
                _ => Theme.StatusIdle,
            };
            // The dot is drawn as a 9px image centred in the 18px-wide label.
            _statusDot.Image = PageStyle.StatusDot(dotColor, 9);
            _statusText.Text = state switch
            {
                DetectionState.Working => Properties.Resources.AddStation_Detecting,
                DetectionState.Found => FoundText(model, serial),
                DetectionState.Failed => Properties.Resources.AddStation_DetectFailed,
                _ => Properties.Resources.AddStation_Detecting,
            };
        }

        /// <summary>
        /// A blank model shows as "?". The serial part, joined with "  ·  ", is appended only when
        /// a serial is present, so model "BAM-1020" with serial "123" gives both formatted pieces
        /// while a blank serial leaves just the model line.
        /// </summary>
        private static string FoundText(string model, string serial)
        {
            string line = string.Format(Properties.Resources.AddStation_Found, string.IsNullOrWhiteSpace(model) ? "?" : model.Trim());
            return string.IsNullOrWhiteSpace(serial)
                ? line
                : line + "  ·  " + string.Format(Properties.Resources.AddStation_FoundSerial, serial.Trim());
        }

        private static void PreparePage(TabPage page)
        {
            page.BackColor = Color.White;
            // 16px on the sides and 12px on top; the bottom is left at zero because the footer
            // strip carries its own bottom padding.
            page.Padding = new Padding(16, CardSpacing, 16, 0);
        }

        /// <summary>Docks the given cards as a top-aligned stack, with a <see cref="CardSpacing"/> tab of
        /// air between each. Added in reverse so the first one wins the top of the page.</summary>
        private static void AddStacked(Control host, params Control[] items)
        {
            // Each spacer is added just before its item, so the spacer sits below it. For items A,
            // B, C the page reads A, spacer, B, spacer, C, spacer from the top.
            foreach (Control item in items.Reverse())
            {
                host.Controls.Add(new Panel { Dock = DockStyle.Top, Height = CardSpacing, BackColor = Color.White, Margin = new Padding(0) });
                item.Dock = DockStyle.Top;
                host.Controls.Add(item);
            }
        }

        /// <summary>
        /// The step number is formatted into the localized text and then upper-cased with the
        /// invariant culture.
        /// </summary>
        private static Label MakeEyebrow(int step) => new()
        {
            Dock = DockStyle.Top,
            Height = 18,
            Text = string.Format(Properties.Resources.AddStation_Step, step).ToUpperInvariant(),
            Font = Theme.Book(8.25f, FontStyle.Regular),
            ForeColor = Theme.Coral,
            BackColor = Color.White,
            TextAlign = ContentAlignment.MiddleLeft,
            Margin = new Padding(0),
        };

        /// <summary>Builds a titled section card out of the given content controls, keeping their order —
        /// used for the un-grouped card-1 fields (station name) on step 1.</summary>
        private Panel CardFrom(Label heading, params Control[] content)
        {
            // Controls are detached from their old parent and added in reverse with top docking,
            // so the first content control ends up at the top of the card. The designer heading
            // label is hidden and only its text is reused.
            var card =PageStyle.NewCard(null);
            foreach (Control item in content.Reverse())
            {
                item.Parent?.Controls.Remove(item);
                item.Dock = DockStyle.Top;
                card.Controls.Add(item);
            }
            heading.Visible = false;
            PageStyle.AddSectionHeading(card, heading.Text, 8);
            return card;
        }

        /// <summary>Re-homes a titled group panel as a <see cref="Theme.CardBg"/> section: its
        /// fields become two-up rows.</summary>
        private void TwoUpInPlace(Panel group)
        {
            // Pairs are read before Controls.Clear empties the group. A group with no
            // caption/field pair is left as it is; only the first two pairs are placed, and any
            // further pairs are removed along with the rest.
            var pairs = PairsIn(group);
            if (pairs.Count == 0) return;
            group.BackColor = Theme.CardBg;
            group.Controls.Clear();
            group.Padding = new Padding(0);

            var grid = pairs.Count >= 2 ? TwoUp(pairs[0], pairs[1]) : SingleFieldGrid(pairs[0].Caption, pairs[0].Field);
            group.Controls.Add(grid);
            // The group takes the grid's preferred height so the panel fits its two rows tightly.
            group.Height = grid.PreferredSize.Height;
        }

        /// <summary>Pairs each visible caption with the control sitting below it (dock top, visual order).</summary>
        private static List<FieldPair> PairsIn(Panel group)
        {
            // Sorting by descending child index visits the top-docked controls in on-screen order.
            // For panelSerial this gives label12, comboBoxCOM, panel7, label11, comboBoxBaud,
            // which yields the pairs (label12, comboBoxCOM) and (label11, comboBoxBaud); the
            // spacer panel is skipped.
            var controls = group.Controls.Cast<Control>()
                .OrderByDescending(group.Controls.GetChildIndex).ToList();
            var pairs = new List<FieldPair>();
            Label caption = null;
            foreach (Control c in controls)
            {
                // A later label replaces a caption that has no field yet, and each caption is used
                // for at most one field.
                if (c is Label label) caption = label;
                else if (c is not Panel && caption != null)
                {
                    pairs.Add(new FieldPair(caption, c));
                    caption = null;
                }
            }
            return pairs;
        }

        /// <summary>Two fields on one row: labels above, inputs below, left cell gutters by <see cref="TwoUpGap"/>.
        /// Auto-sized so the card hugs its content — its height is this grid's preferred size.</summary>
        private TableLayoutPanel TwoUp(FieldPair left, FieldPair right)
        {
            // Two 50% columns, a fixed 20px caption row and an auto-height input row.
            var grid = new TableLayoutPanel
            {
                Dock = DockStyle.Top,
                ColumnCount = 2,
                RowCount = 2,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                BackColor = Color.Transparent,
                Margin = new Padding(0),
            };
            grid.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            grid.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            grid.RowStyles.Add(new RowStyle(SizeType.Absolute, CaptionHeight));
            grid.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            PlaceCell(grid, left, 0);
            PlaceCell(grid, right, 1);
            return grid;
        }

        /// <summary>A lone field still gets the caption-over-input grid, left column only.</summary>
        private TableLayoutPanel SingleFieldGrid(Label caption, Control field)
        {
            // The same two-row layout as TwoUp with one full-width column, so a single field spans
            // the card.
            var grid = new TableLayoutPanel
            {
                Dock = DockStyle.Top,
                ColumnCount = 1,
                RowCount = 2,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                BackColor = Color.Transparent,
                Margin = new Padding(0),
            };
            grid.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            grid.RowStyles.Add(new RowStyle(SizeType.Absolute, CaptionHeight));
            grid.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            PlaceCell(grid, new FieldPair(caption, field), 0);
            return grid;
        }

        private Control SingleField(Label caption, Control field)
        {
            // Detaches both controls from their designer panel before they go into the new grid.
            caption.Parent?.Controls.Remove(caption);
            field.Parent?.Controls.Remove(field);
            return SingleFieldGrid(caption, field);
        }

        private void PlaceCell(TableLayoutPanel grid, FieldPair pair, int column)
        {
            pair.Caption.Parent?.Controls.Remove(pair.Caption);
            pair.Field.Parent?.Controls.Remove(pair.Field);

            // Bottom-left alignment keeps the caption text right above its input within the 20px
            // caption row.
            PageStyle.StyleFieldCaption(pair.Caption);
            pair.Caption.Dock = DockStyle.Fill;
            pair.Caption.TextAlign = ContentAlignment.BottomLeft;

            PageStyle.StyleInput(pair.Field);
            pair.Field.Dock = DockStyle.Fill;
            // Inputs fill their cell but never get shorter than 26px.
            pair.Field.MinimumSize = new Size(0, FieldHeight);

            // Only the left cell of a two-column grid gets the 16px right gutter; the right cell
            // and single-column grids get no padding.
            var padding = column == 0 && grid.ColumnCount > 1 ? new Padding(0, 0, TwoUpGap, 0) : new Padding(0);
            PageStyle.AddCell(grid, pair.Caption, column, 0, padding);
            PageStyle.AddCell(grid, pair.Field, column, 1, padding);
        }

        /// <summary>Primary + dismiss side by side, right-aligned in a flow row.</summary>
        private Control MakeFooter(Button primary, Button dismiss)
        {
            // The strip is one action-button height plus 12px tall, and its 12px bottom padding
            // lifts the buttons off the page's bottom edge.
            var strip = new Panel { Dock = DockStyle.Bottom, Height = Theme.ActionButtonSize.Height + CardSpacing, BackColor = Color.White, Padding = new Padding(0, 0, 0, CardSpacing), Margin = new Padding(0) };
            // Docking an auto-sized flow panel to the right aligns the button pair to the right
            // edge.
            var row = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, FlowDirection = FlowDirection.LeftToRight, BackColor = Color.White, Margin = new Padding(0) };
            // Footer buttons share the standard action-button size (DRY).
            PageStyle.StylePrimary(primary, Theme.ActionButtonSize);
            PageStyle.StyleDismiss(dismiss, Theme.ActionButtonSize);
            // The 10px right margin is the gap between the primary button and the dismiss button
            // that follows it.
            primary.Margin = new Padding(0, 0, 10, 0);
            dismiss.Margin = new Padding(0);
            primary.Parent?.Controls.Remove(primary);
            dismiss.Parent?.Controls.Remove(dismiss);
            row.Controls.Add(primary);
            row.Controls.Add(dismiss);
            strip.Controls.Add(row);
            return strip;
        }
    }
}
