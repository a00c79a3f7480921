using System.Diagnostics;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Text.Json;
using Comet3.Helpers;
using Comet3.Objects;
using Comet3.Properties;
using Comet3.UI;
using SolvavexUpdater;

namespace Comet3
{
    public partial class MainForm : Form
    {
        [DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
        private static extern int SetWindowThemeNative(IntPtr hWnd, string subAppName, string subIdList);

        /// <summary>
        /// One client for the update feed; a check that hangs must not stay open for long.
        /// </summary>
        private static readonly HttpClient UpdateFeedClient = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };

        public MainForm()
        {
            InitializeComponent();

            // The set-up parts run in this order: the shell icons hide the update buttons before
            // any check; the nav tabs fix their widths before the strip scroller measures them;
            // the tree root texts are set before the first tree load; the Site field exists
            // before a station is shown.
            InitializeShellIcons();
            InitializeNavTabs();
            InitializeTabStripScrolling();
            InitializeTreeViewStations();
            InitializeSiteGroupingToggle();
            InitializeSiteContextMenu();
            InitializeStationInfoStyle();
            InitializeDataChartsStyle();
            InitializeSettingsStyle();
            InitializeTerminalStyle();
            InitializeRealTimeStyle();
            InitializeRemoteControlStyle();

            terminalControl1.CommandSubmitted += TerminalControl1_CommandSubmitted;
            terminalControl1.KeyTyped += TerminalControl1_KeyTyped;

            // Lines queued from the transport threads reach the terminal on this timer's ticks.
            _terminalUiFlushTimer = new System.Windows.Forms.Timer(components) { Interval = 100 };
            _terminalUiFlushTimer.Tick += TerminalUiFlushTimer_Tick;
            _terminalUiFlushTimer.Start();

            labelVersion.Text = string.Format(Resources.MainForm_Version, typeof(MainForm).Assembly.GetName().Version.ToString(3));

            // The retrieve handler reads the selected station through these hooks.
            App.DeviceNumberGetter = () => GetSelectedDevice()?.SerialNumber;
            App.RCProtocol = () => GetSelectedDevice()?.ConnectType ?? string.Empty;
            App.StationInfoGetter = GetSelectedDevice;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            UpdateCOMPortList(comboBoxCOM);
            // No station is shown until one is selected.
            wizardControlMain.SelectedTab = tabPageBlank;
            panelTabs.Visible = false;
            ResetMainButtonBackgrounds();
            StopAndClearRealTime();
            btnCancelRetrieve.Visible = false;
            UpdateTerminalConnectionUi();

            LoadStationTree();
            string lastPath = Settings.Default.LastSelectedStationPath;
            if (!string.IsNullOrWhiteSpace(lastPath))
            {
                lastPath = Comet3.Services.StationStorageService.RedirectRefiledPath(lastPath, _refiledStationPaths);
                if (FindNodeByDataPath(treeViewStations.Nodes, lastPath) is TreeNode node)
                {
                    treeViewStations.SelectedNode = node;
                    node.EnsureVisible();
                }
            }

            StartUpdateCheck();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            _updateCheckTimer?.Stop();
            _terminalUiFlushTimer.Stop();
            _rtCts?.Cancel();
            _retrieveCancellationTokenSource?.Cancel();
            Disconnect();
            _ = DisconnectRCAsync();
            _ = DisconnectCurrentTransportAsync();
            SaveCollapsedGroupsToSettings();
        }

        /// <summary>
        /// The selected station's record as saved in its Device.XML, or null.
        /// </summary>
        private DeviceInfo GetSelectedDevice()
        {
            return treeViewStations.SelectedNode == null
                ? null
                : _cometTreeBuilder.GetDeviceInfoFromNode(treeViewStations.SelectedNode);
        }

        /// <summary>
        /// The Explorer look of the tree; Mono has no uxtheme, and the tree keeps its own look there.
        /// </summary>
        private static void SetWindowTheme(IntPtr hWnd, string subAppName, string subIdList)
        {
            try
            {
                SetWindowThemeNative(hWnd, subAppName, subIdList);
            }
            catch (DllNotFoundException) { }
            catch (EntryPointNotFoundException) { }
        }

        #region [ Window and shell buttons ]

        private void GenericMouseDown(object sender, MouseEventArgs e) => WindowDrag.Begin(this, e);

        private void buttonMinimize_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void buttonMaximize_Click(object sender, EventArgs e)
        {
            // A borderless window would cover the task bar when maximised; the working area keeps
            // it in view.
            MaximizedBounds = Screen.FromControl(this).WorkingArea;
            WindowState = WindowState == FormWindowState.Maximized
                ? FormWindowState.Normal
                : FormWindowState.Maximized;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Opens or closes the labelled menu beside the icon rail; the station column grows by the
        /// menu's width, so the list keeps its width.
        /// </summary>
        private void buttonMenuToggle_Click(object sender, EventArgs e)
        {
            bool open = !panelDescription.Visible;
            panelDescription.Visible = open;
            panel21.Width += open ? panelDescription.Width : -panelDescription.Width;
            // The empty-list hint stays over the list, beside the menu.
            _emptyTreeHintPanel?.SetBounds(_stationExplorer.Left + 4, 0, _stationExplorer.Width - 16, 0,
                BoundsSpecified.X | BoundsSpecified.Width);
        }

        private void buttonNewStation_Click(object sender, EventArgs e)
        {
            using var dlg = new AddStation();
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                ReloadTreeAndSelectPath(dlg.CreatedStationPath);
            }
        }

        /// <summary>
        /// Options saves the log mode and the language itself; the data folder, the idle timeout
        /// and the terminal look are saved here. The terminal follows the saved settings.
        /// </summary>
        private void buttonOptions_Click(object sender, EventArgs e)
        {
            string oldDataFolder = GetDataFolderPath();
            using var dlg = new Options(oldDataFolder);
            DialogResult result = dlg.ShowDialog(this);

            if (dlg.RelaunchTourRequested)
            {
                StartWelcomeTour();
                return;
            }

            if (result != DialogResult.OK)
            {
                return;
            }

            Settings.Default.DataFolderPath = dlg.SelectedDataFolderPath;
            Settings.Default.IdleTimeout = dlg.IdleTimeout;
            Settings.Default.TerminalWordWrap = dlg.TerminalWordWrap;
            Settings.Default.TerminalTextColor = dlg.TerminalTextColor;
            Settings.Default.TerminalBackColor = dlg.TerminalBackColor;
            Settings.Default.Save();

            if (!string.Equals(NormalizePath(oldDataFolder), NormalizePath(GetDataFolderPath()), StringComparison.OrdinalIgnoreCase))
            {
                ReloadTreeAndSelectPath(null);
            }
        }

        /// <summary>
        /// A small About box: the product, its version, and the terminal log folder.
        /// </summary>
        private void buttonAbout_Click(object sender, EventArgs e)
        {
            using var about = new Form
            {
                Text = labelTitle.Text,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                StartPosition = FormStartPosition.CenterParent,
                MinimizeBox = false,
                MaximizeBox = false,
                ShowInTaskbar = false,
                BackColor = Color.White,
                Font = PageStyle.BodyFont,
                ClientSize = new Size(400, 190)
            };

            var title = new Label
            {
                Text = labelTitle.Text,
                Font = PageStyle.CardTitleFont,
                ForeColor = Theme.Navy,
                AutoSize = false,
                Bounds = new Rectangle(20, 18, 360, 30)
            };
            var version = new Label
            {
                Text = labelVersion.Text,
                ForeColor = Theme.Ink,
                AutoSize = false,
                Bounds = new Rectangle(20, 54, 360, 24)
            };
            var logFolder = new Label
            {
                Text = TerminalLogger.CurrentLogFolder,
                Font = PageStyle.CaptionFont,
                ForeColor = Theme.MutedGray,
                AutoEllipsis = true,
                AutoSize = false,
                Bounds = new Rectangle(20, 82, 360, 36)
            };
            var openLogs = new Button { Text = Resources.About_OpenLogFolder };
            PageStyle.StyleSecondary(openLogs);
            openLogs.Bounds = new Rectangle(20, 134, 180, 36);
            openLogs.Click += (_, _) => OpenLogFolder(about);
            var ok = new Button { Text = Resources.Common_OK, DialogResult = DialogResult.OK };
            PageStyle.StylePrimary(ok, new Size(120, 36));
            ok.Location = new Point(260, 134);

            about.Controls.AddRange(new Control[] { title, version, logFolder, openLogs, ok });
            about.AcceptButton = ok;
            about.CancelButton = ok;
            about.ShowDialog(this);
        }

        private static void OpenLogFolder(IWin32Window owner)
        {
            string folder = TerminalLogger.CurrentLogFolder;
            try
            {
                Directory.CreateDirectory(folder);
                Process.Start(new ProcessStartInfo
                {
                    FileName = folder,
                    UseShellExecute = true
                });
            }
            catch (Exception)
            {
                MessageBox.Show(owner, string.Format(Resources.About_OpenLogFolder_Failed, folder),
                    Resources.Common_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion [ Window and shell buttons ]

        #region [ Updates ]

        /// <summary>
        /// Asks the update feed (Settings.UpdateFeedUrl; empty means no check) for the newest
        /// release, a JSON object {"version":"x.y.z","url":"package url"}. Returns that version
        /// when it is newer than this program's, else null; a failed check returns null too.
        /// </summary>
        private async Task<Version> CheckForUpdatesQuietlyAsync()
        {
            try
            {
                string feedUrl = Settings.Default.UpdateFeedUrl;
                if (string.IsNullOrWhiteSpace(feedUrl))
                {
                    return null;
                }

                string json = await UpdateFeedClient.GetStringAsync(feedUrl);
                using JsonDocument feed = JsonDocument.Parse(json);
                if (!Version.TryParse(feed.RootElement.GetProperty("version").GetString(), out Version available)
                    || available <= typeof(MainForm).Assembly.GetName().Version)
                {
                    return null;
                }

                _updateVersion = available;
                _updatePackageUrl = feed.RootElement.GetProperty("url").GetString();
                return available;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Hands the release the feed named to the updater.
        /// </summary>
        private void buttonUpdates_Click(object sender, EventArgs e)
        {
            if (_updateVersion == null || string.IsNullOrWhiteSpace(_updatePackageUrl))
            {
                return;
            }

            UpdateInstaller.Install(this, _updateVersion, _updatePackageUrl);
        }

        #endregion [ Updates ]
    }
}
