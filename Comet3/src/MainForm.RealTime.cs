/*
 * Handles several main-window jobs: scrolling an overflowing tab strip sideways, a first-launch
 * welcome tour, an empty-tree hint and station-tree lookups, a VNC connect/disconnect toggle, and
 * real-time instrument data. For real-time data, Detect opens the shared `_transport`, checks the
 * device type and compliance mode, and parses the header reply into `_rtHeaderMappings`,
 * `_channels` and the channel checklist. Checking items in that list creates or removes tiles
 * keyed by channel code. Start then runs either a streaming loop or the polling loop here; the
 * polling loop feeds replies to the tiles until its token is cancelled. `SendAndReadResponseAsync`
 * is the single request/reply helper: it listens on the transport's `DataReceived` only for the
 * duration of one command.
 */
using Comet3.Helpers;
using Comet3.Objects;
using Comet3.Services;
using Comet3.UI;
using Comet3.User_Controls;
using RemoteViewing.Vnc;

namespace Comet3
{
    partial class MainForm
    {
        // ---- Tab strip horizontal scroll ----

        private void InitializeTabStripScrolling()
        {
            // The host is sized to the full width of all tabs and placed at a negative X inside
            // `panelTabs`, so sliding it left reveals later tabs. It covers the strip, so it gets
            // its own `MouseDown` wiring.
            _tabStripHost = new Panel
            {
                Location = new Point(0, 0),
                Height = panelTabs.ClientSize.Height,
                BackColor = panelTabs.BackColor
            };
            _tabStripHost.MouseDown += GenericMouseDown;

            // `ToArray` takes a snapshot first, because removing controls from
            // `panelTabs.Controls` while enumerating that same collection would change it during
            // iteration.
            foreach (var tab in panelTabs.Controls.Cast<Control>().ToArray())
            {
                panelTabs.Controls.Remove(tab);
                _tabStripHost.Controls.Add(tab);
            }

            _btnTabsLeft = MakeTabScrollButton();
            _btnTabsRight = MakeTabScrollButton();
            // Each chevron steps one tab at a time: -1 towards the first tab, +1 towards the last.
            _btnTabsLeft.Click += (_, _) => ScrollTabStrip(-1);
            _btnTabsRight.Click += (_, _) => ScrollTabStrip(+1);

            // The host is added first and the two buttons after it, so the buttons end up above
            // the host in z-order and stay clickable over the tabs they cover.
            panelTabs.Controls.Add(_tabStripHost);
            panelTabs.Controls.Add(_btnTabsLeft);
            panelTabs.Controls.Add(_btnTabsRight);
            // Right-docked controls dock from the back: the right chevron, behind, takes the edge
            // and the left chevron sits just left of it.
            _btnTabsRight.BringToFront();
            _btnTabsLeft.BringToFront();

            UI.HoverWheel.Attach(panelTabs, WheelScrollTabStrip);

            // A width change can create or remove overflow, and the client size may change when
            // the panel becomes visible, so both events redo the layout and re-clamp the offset.
            panelTabs.Resize += (_, _) => UpdateTabStripLayout();
            panelTabs.VisibleChanged += (_, _) => UpdateTabStripLayout();
            UpdateTabStripLayout();
        }

        private Button MakeTabScrollButton()
        {
            return new Button
            {
                Dock = DockStyle.Right,
                Width = 24,
                FlatStyle = FlatStyle.Flat,
                BackColor = panelTabs.BackColor,
                ImageAlign = ContentAlignment.MiddleCenter,
                TabStop = false,
                Visible = false,
                FlatAppearance = { BorderSize = 0, MouseOverBackColor = Theme.NavyHover }
            };
        }

        /// <summary>
        /// Sums the widths of visible tabs only, treating them as laid end to end; hidden tabs add
        /// nothing. Returns 0 before the host exists.
        /// </summary>
        private int TabStripWidth()
        {
            if (_tabStripHost is null)
                return 0;

            var width = 0;
            foreach (Control tab in _tabStripHost.Controls)
            {
                if (tab.Visible)
                    width += tab.Width;
            }

            return width;
        }

        private void ScrollTabStrip(int direction)
        {
            if (_tabStripHost is null || _btnTabsLeft is null || _btnTabsRight is null)
                return;

            // The chevrons are shown only when there is overflow, so when this runs from a button
            // click both are on screen and take space from the view.
            var visibleWidth = panelTabs.ClientSize.Width - _btnTabsLeft.Width - _btnTabsRight.Width;
            if (visibleWidth <= 0)
                return;

            var ordered = _tabStripHost.Controls.Cast<Control>()
                .Where(c => c.Visible)
                .OrderBy(c => c.Left)
                .ToList();

            // Step by whole tabs so a partially-visible tab is never left behind.
            var target = direction > 0
                ? ordered.FirstOrDefault(p => p.Right > _tabStripOffset + visibleWidth)
                : ordered.LastOrDefault(p => p.Left < _tabStripOffset);
            // A null target means no tab lies past that edge, i.e. the strip is already at that
            // end, so the offset is left alone.
            if (target is null)
                return;

            // Example: view 300 px, offset 0, four 120 px tabs at 0, 120, 240 and 360. Right picks
            // the first tab ending past 300 (240–360), so the offset becomes 60 and that tab's
            // right edge meets the view's edge. Left from 60 then picks the tab at 0, so the
            // offset becomes 0.
            _tabStripOffset = direction > 0 ? target.Right - visibleWidth : target.Left;
            UpdateTabStripLayout();
        }

        // Mouse-wheel over the tab bar slides it sideways; false hands the wheel back when
        // there is nothing to scroll to.
        private bool WheelScrollTabStrip(int delta)
        {
            // The left chevron is visible exactly when the strip overflows, so its state doubles
            // as the "can scroll" test.
            if (_btnTabsLeft is null || !_btnTabsLeft.Visible)
                return false;

            // Any positive delta (wheel up) moves 60 px towards the start, regardless of the
            // delta's size. The result may fall outside range; `UpdateTabStripLayout` clamps it.
            _tabStripOffset += delta > 0 ? -60 : 60;
            UpdateTabStripLayout();
            return true;
        }

        private void UpdateTabStripLayout()
        {
            if (_tabStripHost is null || _btnTabsLeft is null || _btnTabsRight is null)
                return;

            var totalWidth = TabStripWidth();
            // Overflow is judged against the full client width. Only after the chevrons are shown
            // is their width taken from the view.
            var hasOverflow = totalWidth > panelTabs.ClientSize.Width;
            _btnTabsLeft.Visible = hasOverflow;
            _btnTabsRight.Visible = hasOverflow;

            var visibleWidth = panelTabs.ClientSize.Width
                - (hasOverflow ? _btnTabsLeft.Width + _btnTabsRight.Width : 0);
            // Example: tabs total 480 px, client 348, chevrons 24 each. The view is 300 px, so the
            // maximum offset is 180. The offset is clamped into 0..180, and into 0..0 when nothing
            // overflows.
            var maxOffset = Math.Max(0, totalWidth - Math.Max(0, visibleWidth));
            _tabStripOffset = Math.Max(0, Math.Min(_tabStripOffset, maxOffset));

            // The host is always the full strip width; scrolling is done purely by its negative
            // left position.
            _tabStripHost.SetBounds(-_tabStripOffset, 0, totalWidth, panelTabs.ClientSize.Height);
            // Each chevron is drawn bright while there is more strip in its direction and dimmed
            // at that end.
            _btnTabsLeft.Image = AppIcons.Get(AppIcons.Glyph.ChevronLeft, ShellIconSize, _tabStripOffset > 0 ? Color.White : TabScrollDimmed);
            _btnTabsRight.Image = AppIcons.Get(AppIcons.Glyph.ChevronRight, ShellIconSize, _tabStripOffset < maxOffset ? Color.White : TabScrollDimmed);
        }

        // ---- Welcome tour ----

        protected override void OnShown(EventArgs e)
        {
            // The base call comes first so `Shown` subscribers run before the tour overlay
            // appears.
            base.OnShown(e);

            // Run the welcome tour on the very first launch only.
            if (!Comet3.Properties.Settings.Default.WelcomeTourShown)
                StartWelcomeTour();
        }

        private void StartWelcomeTour()
        {
            // Steps with null bounds point at no control. The others supply their bounds as
            // functions, so the rectangle is worked out when asked for rather than when this list
            // is built.
            var steps = new List<TourStep>
            {
                new(null,
                    Properties.Resources.Tour_WelcomeTitle,
                    Properties.Resources.Tour_WelcomeBody),
                new(() => GetTourBounds(_stationExplorer),
                    Properties.Resources.Tour_TreeTitle,
                    Properties.Resources.Tour_TreeBody),
                new(() => GetTourBounds(buttonNewStation),
                    Properties.Resources.Tour_AddStationTitle,
                    Properties.Resources.Tour_AddStationBody),
                new(() => GetTourBounds(panelTabs),
                    Properties.Resources.Tour_NavTitle,
                    Properties.Resources.Tour_NavBody),
                new(() => GetTourBounds(buttonRetrieve),
                    Properties.Resources.Tour_RetrieveTitle,
                    Properties.Resources.Tour_RetrieveBody),
                new(() => GetTourBounds(buttonTerminal),
                    Properties.Resources.Tour_TerminalTitle,
                    Properties.Resources.Tour_TerminalBody),
                new(null,
                    Properties.Resources.Tour_FinishTitle,
                    Properties.Resources.Tour_FinishBody)
            };

            // The completion callback sets and saves the user setting, so `OnShown` skips the tour
            // on later launches.
            TourOverlay.Start(this, steps, () =>
            {
                Comet3.Properties.Settings.Default.WelcomeTourShown = true;
                Comet3.Properties.Settings.Default.Save();
            });
        }

        private Rectangle GetTourBounds(Control? control)
        {
            if (control is null || !control.Visible)
                return Rectangle.Empty;

            // Goes through screen coordinates, so a control nested at any depth maps into this
            // form's client space. Null or hidden controls give `Rectangle.Empty`.
            return RectangleToClient(control.RectangleToScreen(control.ClientRectangle));
        }

        // Overlay centred in the tree area when no station nodes exist; purely decorative
        // (placed above the tree via BringToFront, yields clicks via IsEmptyTreeHintAt).
        private void UpdateEmptyTreeHint()
        {
            // The panel is built once, on the first time the tree has no station nodes. After that
            // it is only shown or hidden.
            if (!TreeHasStationNodes(treeViewStations.Nodes))
            {
                if (_emptyTreeHintPanel is null)
                {
                    var hint = new Label
                    {
                        Dock = DockStyle.Fill,
                        TextAlign = ContentAlignment.MiddleCenter,
                        ForeColor = Color.White,
                        BackColor = Color.FromArgb(255, 105, 82),
                        Font = new Font("Sharp Grotesk Book 20", 10F, FontStyle.Regular),
                        Text = Properties.Resources.MainForm_EmptyTreeHint
                    };
                    // Example: with a 200 px tree, the panel is 184 px wide. The text is measured
                    // wrapped at 168 px (the width less 8 px padding on each side), then 16 px is
                    // added for that padding, with a floor of 46 px. Width never drops below 120.
                    _emptyTreeHintPanel = new Panel
                    {
                        BackColor = Color.FromArgb(255, 105, 82),
                        Padding = new Padding(8),
                        // Tall enough for the hint wrapped to the panel's width (two lines
                        // where the font is wider than the designed one).
                        Size = new Size(Math.Max(120, treeViewStations.Width - 16),
                            Math.Max(46, TextRenderer.MeasureText(hint.Text, hint.Font,
                                new Size(Math.Max(120, treeViewStations.Width - 16) - 16, 0), TextFormatFlags.WordBreak).Height + 16)),
                        Location = new Point(treeViewStations.Left + 4, treeViewStations.Top + 40),
                        Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right
                    };
                    _emptyTreeHintPanel.Controls.Add(hint);
                    // The panel is added to the tree's parent as a sibling so it can overlap the
                    // tree. This relies on the tree already having a parent.
                    treeViewStations.Parent!.Controls.Add(_emptyTreeHintPanel);
                }
                _emptyTreeHintPanel.Visible = true;
                // Raised again each time it is shown, so controls added to the parent later do not
                // cover it.
                _emptyTreeHintPanel.BringToFront();
            }
            else if (_emptyTreeHintPanel is not null)
            {
                _emptyTreeHintPanel.Visible = false;
            }
        }

        /// <summary>
        /// Recursive depth-first search, because station nodes can sit at any depth under other
        /// nodes. It stops at the first node whose tag marks it as a station.
        /// </summary>
        private static bool TreeHasStationNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Tag is TreeNodeData data && data.NodeType == "station")
                    return true;
                if (TreeHasStationNodes(node.Nodes))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Searches children before the node itself, so if several nodes share a path (compared
        /// case-insensitively) the deepest one found first is returned.
        /// </summary>
        private TreeNode? FindNodeByPath(TreeNodeCollection nodes, string fullPath)
        {
            foreach (TreeNode node in nodes)
            {
                var match = FindNodeByPath(node.Nodes, fullPath);
                if (match is not null)
                    return match;

                if (node.Tag is TreeNodeData data &&
                    string.Equals(data.FullPath, fullPath, StringComparison.OrdinalIgnoreCase))
                {
                    return node;
                }
            }

            return null;
        }

        /// <summary>
        /// Unlike `FindNodeByPath`, this checks the node before its children, so the shallowest
        /// match on the path comes back first.
        /// </summary>
        private TreeNode? FindNodeByDataPath(TreeNodeCollection nodes, string searchPath)
        {
            foreach (TreeNode node in nodes)
            {
                var data = node.Tag as TreeNodeData;
                if (data is not null && string.Equals(data.FullPath, searchPath, StringComparison.OrdinalIgnoreCase))
                    return node;

                var match = FindNodeByDataPath(node.Nodes, searchPath);
                if (match is not null)
                    return match;
            }

            return null;
        }

        // Rebuild the tree from disk, selecting/expanding the node at fullPath (following
        // any recorded refile redirect). Returns the resolved path to track from now on.
        private string? ReloadTreeAndSelectPath(string? fullPath)
        {
            // The tree is rebuilt before searching, so the node selected below belongs to the
            // freshly loaded tree.
            LoadStationTree();

            // A station moved by a refile is looked up under its new path, taken from
            // `_refiledStationPaths`. Callers should then use the returned path rather than the
            // old one.
            if (fullPath is not null)
                fullPath = StationStorageService.RedirectRefiledPath(fullPath, _refiledStationPaths);

            if (string.IsNullOrWhiteSpace(fullPath))
                return fullPath;

            // If no node matches, nothing is selected, but the resolved path is still returned.
            if (FindNodeByPath(treeViewStations.Nodes, fullPath) is TreeNode selected)
            {
                treeViewStations.SelectedNode = selected;
                selected.EnsureVisible();
                selected.Expand();
            }

            return fullPath;
        }

        private string GetDataFolderPath()
        {
            // The configured folder is used only when it is set and exists on disk. Otherwise the
            // Documents subfolder path is returned; this method does not create it.
            if (!string.IsNullOrWhiteSpace(Comet3.Properties.Settings.Default.DataFolderPath) &&
                Directory.Exists(Comet3.Properties.Settings.Default.DataFolderPath))
            {
                return Comet3.Properties.Settings.Default.DataFolderPath;
            }

            return Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                "Comet2Data");
        }

        private async void buttonConnect_Click(object sender, EventArgs e)
        {
            // `_isBusy` stops a second click from starting another connect or disconnect while the
            // first is still awaiting.
            if (_isBusy)
                return;

            try
            {
                // The flag is set before the UI updates so the button shows the "…ing" text and
                // the inputs lock for the whole operation.
                _isBusy = true;
                UpdateConnectButton();
                UpdateInputState();

                if (_isConnected)
                {
                    Disconnect();
                }
                else
                {
                    await ConnectAsync();
                }
            }
            catch (Exception ex)
            {
                // Any failure, during connect or disconnect, runs the full teardown, so a
                // half-open connection does not linger.
                Disconnect();
                MessageBox.Show(
                    string.Format(Comet3.Properties.Resources.MainForm_UnableToConnectVnc, ex.Message),
                    Comet3.Properties.Resources.MainForm_VncError_Caption,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on success, failure and early return alike, restoring the button text and
                // input state from the final `_isConnected`.
                _isBusy = false;
                UpdateConnectButton();
                UpdateInputState();
            }
        }

        /// <summary>
        /// Each step checks for null, so this can run after a partial connect or more than once.
        /// The VNC control's client is closed and detached before the VNC and TCP clients are
        /// disposed.
        /// </summary>
        private void Disconnect()
        {
            if (vncControl1.Client is not null)
            {
                vncControl1.Client.Close();
                vncControl1.Client = null;
            }

            _vncClient?.Dispose();
            _vncClient = null;

            _tcpClient?.Dispose();
            _tcpClient = null;

            _isConnected = false;
            vncControl1.Visible = false;
        }

        private void UpdateConnectButton()
        {
            if (_isBusy)
            {
                buttonConnect.Text = _isConnected
                    ? "Disconnecting..."
                    : "Connecting...";
                return;
            }

            buttonConnect.Text = _isConnected
                ? "Disconnect"
                : "Connect";
        }

        private void UpdateInputState()
        {
            // Address, port and password can be edited only while disconnected and idle.
            var enabled = !_isConnected && !_isBusy;
            textBoxVNCIP.Enabled = enabled;
            numericUpDownVNCPort.Enabled = enabled;
            textBoxPassword.Enabled = enabled;
        }

        /// <summary>
        /// Case-insensitive after trimming. "Model 804", "Model 831" and "Aerocet 831" match
        /// anywhere in the text, while "80874" and "831" must be the whole value. For example, "
        /// aerocet 831 " is true but "8310" is false.
        /// </summary>
        private static bool IsHandheldCounter(string? model)
        {
            if (string.IsNullOrWhiteSpace(model))
                return false;

            var m = model.Trim();
            return m.Contains("Model 804", StringComparison.OrdinalIgnoreCase)
                || m.Contains("Model 831", StringComparison.OrdinalIgnoreCase)
                || m.Equals("80874", StringComparison.OrdinalIgnoreCase)
                || m.Equals("831", StringComparison.OrdinalIgnoreCase)
                || m.Contains("Aerocet 831", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns the first non-echo line, or null when the transport is not connected or no reply
        /// arrives within `timeoutMs` (2 s by default).
        /// </summary>
        private async Task<string?> SendAndReadResponseAsync(string command, int timeoutMs = 2000)
        {
            // The transport is copied to a local so the handler is removed from the same object it
            // was added to, even if `_transport` changes meanwhile.
            var transport = _transport;
            if (transport is not { IsConnected: true })
                return null;

            TerminalLogger.LogTraffic("TX", command);
            var tcs = new TaskCompletionSource<string?>();
            // The instrument usually echoes the command back before responding. Blank lines
            // are skipped and the first echo is ignored, so only a genuine response
            // completes here.
            var echoSeen = false;
            // Each line has its leading '*', '>', space and tab prompt characters removed. It is
            // then compared with the command in three forms: raw, with the ESC character removed,
            // and with ESC shown as "<ESC>". For example, sending ESC R Q and receiving "> RQ"
            // counts as the echo. Only the first echo is skipped; an identical second line becomes
            // the result.
            EventHandler<string> handler = (s, line) =>
            {
                if (string.IsNullOrWhiteSpace(line))
                    return;

                var trimmed = line.Trim();
                trimmed = trimmed.TrimStart('*', '>', ' ', '\t');
                if (trimmed.Length == 0)
                    return;

                var commandTrimmed = command.Trim();
                var escapeCode = ((char)27).ToString();
                var commandNoEscape = command.Replace(escapeCode, string.Empty).Trim();
                var commandDisplay = command.Replace(escapeCode, "<ESC>").Trim();
                if ((trimmed.Equals(commandTrimmed, StringComparison.OrdinalIgnoreCase)
                    || (commandNoEscape.Length > 0 && trimmed.Equals(commandNoEscape, StringComparison.OrdinalIgnoreCase))
                    || trimmed.Equals(commandDisplay, StringComparison.OrdinalIgnoreCase))
                    && !echoSeen)
                {
                    echoSeen = true;
                    return;
                }

                // `TrySetResult` makes any lines after the first answer harmless no-ops.
                tcs.TrySetResult(trimmed);
            };

            // The subscription is made before the command is sent, so a fast reply cannot arrive
            // before anyone is listening.
            transport.DataReceived += handler;
            try
            {
                await transport.SendAsync(command);
                // On timeout the delay task wins and null is returned. A reply arriving later is
                // dropped, because the handler is removed in `finally`.
                var completed = await Task.WhenAny(tcs.Task, Task.Delay(timeoutMs));
                if (completed != tcs.Task)
                    return null;

                return await tcs.Task;
            }
            finally
            {
                transport.DataReceived -= handler;
            }
        }

        private async void buttonDetect_Click(object sender, EventArgs e)
        {
            // Both checks run before any state is touched, so a blocked detect leaves the buttons
            // and locks unchanged.
            if (WarnIfRemoteControlBlocksTerminal() || WarnIfSharedTransportBusy())
                return;

            buttonDetect.Enabled = false;
            // The flag and `UpdateTerminalLock` mark the transport as in use for the whole
            // detection. The `finally` block clears them on every exit path.
            _detectInProgress = true;
            UpdateTerminalLock();
            QueueTerminalInfo("Detecting instrument...");

            try
            {
                // Connect transport if not already open
                if (_transport is null || !_transport.IsConnected)
                    await ConnectSelectedTransportAsync(CancellationToken.None);

                // Determine protocol from station type
                var deviceInfo = _cometTreeBuilder.GetDeviceInfoFromNode(treeViewStations.SelectedNode);
                // Tacmet devices take their own detection path. The early return still runs the
                // `finally` cleanup.
                if (TacmetProtocol.IsTacmet(deviceInfo))
                {
                    await DetectTacmetChannelsAsync();
                    return; // user clicks Start to begin streaming
                }

                // An eSampler in legacy mode cannot be used for real-time data.
                if (ESamplerProtocol.IsV2LegacyMode(deviceInfo?.Model))
                {
                    MessageBox.Show(Comet3.Properties.Resources.MainForm_RealTimeLegacyMode,
                        Comet3.Properties.Resources.MainForm_DetectionFailed_Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // A Gen3 BAM running the Gen2 protocol cannot be used for real-time data.
                await RefreshBamProtocolAsync(deviceInfo, null);
                if (BamProtocolMode.IsGen3InGen2Mode(deviceInfo))
                {
                    MessageBox.Show(Comet3.Properties.Resources.MainForm_RealTimeBamGen2Protocol,
                        Comet3.Properties.Resources.MainForm_DetectionFailed_Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (IsHandheldCounter(deviceInfo?.Model))
                {
                    MessageBox.Show(Comet3.Properties.Resources.MainForm_RealTimeHandheld,
                        Comet3.Properties.Resources.MainForm_DetectionFailed_Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Older eSampler models don't support real-time, so block them up front rather
                // than run a detection sequence that can never succeed.
                if (ESamplerProtocol.IsESamplerGen1(deviceInfo?.Model))
                {
                    MessageBox.Show(Comet3.Properties.Resources.MainForm_RealTimeNotSupported,
                        Comet3.Properties.Resources.MainForm_DetectionFailed_Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Step 1: Query the compliance mode (<esc>#); only a 7500 reply continues.
                string? complianceResp;
                // ESC followed by '#'. Detection continues only if the reply contains "7500"; a
                // timeout (null) is treated the same as a wrong mode.
                complianceResp = await SendAndReadResponseAsync("\x1b#");
                if (complianceResp == null || !complianceResp.Contains("7500"))
                {
                    MessageBox.Show(
                        Comet3.Properties.Resources.MainForm_7500Compliance,
                        Comet3.Properties.Resources.MainForm_DetectionFailed_Caption,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }

                // Step 2: Query header list (<esc>Q H)
                var headerResp = await SendAndReadResponseAsync("\x1bQH");
                if (string.IsNullOrWhiteSpace(headerResp))
                {
                    MessageBox.Show(
                        Comet3.Properties.Resources.MainForm_NoHeaders,
                        Comet3.Properties.Resources.MainForm_DetectionFailed_Caption,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }

                // Parse headers: split by comma, extract channel code, name, and unit
                ResetRealTimeChannelState();
                foreach (var rawHeader in headerResp.Split(','))
                {
                    var h = rawHeader.Trim();
                    // Skip non-output status headers
                    if (h.StartsWith("*")) continue;

                    // Parse "Code Name(Unit)" format
                    string channelCode = h, unit = "";
                    // Example: "PM2.5(ug/m3)" gives code "PM2.5" and unit "ug/m3". "Flow" has no
                    // parentheses, so the code is "Flow" and the unit is empty. A header starting
                    // with '(' is kept whole as the code.
                    int parenIndex = h.IndexOf('(');
                    int closeParenIndex = h.IndexOf(')');
                    if (parenIndex > 0 && closeParenIndex > parenIndex)
                    {
                        channelCode = h.Substring(0, parenIndex).Trim();
                        unit = h.Substring(parenIndex + 1, closeParenIndex - parenIndex - 1).Trim();
                    }

                    // Every header not starting with '*' is recorded in reply order, including
                    // Time, Date, Status and Location, which are kept out of the checklist below.
                    // The wind indices further down are positions in this list.
                    _rtHeaderMappings.Add((h, channelCode));

                    // Filter Time, Date, Status, Location from the checkbox list
                    if (!channelCode.Equals("Time", StringComparison.OrdinalIgnoreCase) &&
                        !channelCode.Equals("Date", StringComparison.OrdinalIgnoreCase) &&
                        !channelCode.Equals("Status", StringComparison.OrdinalIgnoreCase) &&
                        !channelCode.Equals("Location", StringComparison.OrdinalIgnoreCase))
                    {
                        _channels[channelCode] = unit;
                        checkedListBoxChannels.Items.Add(channelCode);
                    }
                }

                // The instrument headers are the same ones the CSV export will use, so detect wind once
                // here - the direction channel is then recognisable by its Unit = Deg.
                _rtWindPair = WindChannels.Find(_rtHeaderMappings.Select(m => m.Item1));
                if (_rtWindPair is not null)
                {
                    _rtWindSpeedIndex = _rtHeaderMappings.FindIndex(m => m.Item1 == _rtWindPair.SpeedHeader);
                    _rtWindDirIndex = _rtHeaderMappings.FindIndex(m => m.Item1 == _rtWindPair.DirectionHeader);
                    checkedListBoxChannels.Items.Add(Comet3.Properties.Resources.RealTime_Wind);
                }

                buttonStart.Visible = true;
                panelSamples.Visible = true;
                checkedListBoxChannels.Visible = true;
                ShowStreamingUi(true);

                // This count is of all recorded headers, including the ones hidden from the
                // checklist, so it can exceed the number of items shown.
                QueueTerminalInfo($"Detection complete. Found {_rtHeaderMappings.Count} channels.");
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    string.Format(Comet3.Properties.Resources.MainForm_DetectionError, ex.Message),
                    Comet3.Properties.Resources.Common_Error,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on every exit, including the early-return message-box paths, so the
                // terminal lock and Detect button are always released.
                _detectInProgress = false;
                UpdateTerminalLock();
                buttonDetect.Enabled = true;
            }
        }

        private async void buttonStart_Click(object sender, EventArgs e)
        {
            if (WarnIfSharedTransportBusy())
                return;

            buttonDetect.Visible = false;
            buttonStart.Visible = false;
            buttonStop.Visible = true;

            // Any earlier loop is cancelled and its source disposed before a new token is issued,
            // so two loops never share one token.
            _rtCts?.Cancel();
            _rtCts?.Dispose();
            _rtCts = new CancellationTokenSource();

            // The sample period is entered in seconds; for example, 5 becomes 5000 ms between
            // polls.
            _pollingIntervalMs = (int)numericUpDownRTSamplePeriod.Value * 1000;

            if (_rtIsTacmet)
                await StreamingLoopAsync(_rtCts.Token);
            else
                await PollingLoopAsync(_rtCts.Token);
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            // Stop only cancels. The running loop notices the token, exits, and clears its own
            // busy flag.
            _rtCts?.Cancel();
            buttonDetect.Visible = true;
            buttonStart.Visible = true;
            buttonStop.Visible = false;
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            foreach (var tile in _tiles.Values)
                tile.ClearData();
            _windTile?.ClearData();
        }

        private void numericUpDownSamples_ValueChanged(object sender, EventArgs e)
        {
            var max = (int)numericUpDownSamples.Value;
            foreach (var tile in _tiles.Values)
                tile.MaxSamples = max;
            if (_windTile is not null)
                _windTile.MaxSamples = max;
        }

        private void checkedListBoxChannels_ItemCheck(object? sender, ItemCheckEventArgs e)
        {
            // `ItemCheck` fires before the item's checked state changes, so reading `CheckedItems`
            // has to wait until after the event; `BeginInvoke` defers it.
            BeginInvoke(new Action(UpdateTilesFromCheckedChannels));
        }

        private void UpdateTilesFromCheckedChannels()
        {
            var checkedChannels = checkedListBoxChannels.CheckedItems.Cast<string>().ToHashSet();

            // The wind pair carries no channel of its own; it has a dedicated paired dial tile.
            var wantsWind = checkedChannels.Remove(Comet3.Properties.Resources.RealTime_Wind);
            if (wantsWind && _windTile is null && _rtWindPair is not null)
            {
                _windTile = new WindDialTile(_rtWindPair)
                {
                    MaxSamples = (int)numericUpDownSamples.Value
                };
                // A wind tile is created only if detection found a wind pair; otherwise checking
                // Wind does nothing.
                flowLayoutPanelTiles.Controls.Add(_windTile);
            }
            else if (!wantsWind && _windTile is not null)
            {
                flowLayoutPanelTiles.Controls.Remove(_windTile);
                _windTile.Dispose();
                _windTile = null;
            }

            // Add new tiles
            foreach (var ch in checkedChannels)
            {
                if (!_tiles.ContainsKey(ch))
                {
                    var tile = new RealTimeTile
                    {
                        MaxSamples = (int)numericUpDownSamples.Value
                    };
                    // Every other checklist item was added together with a `_channels` entry
                    // during detection, so this lookup finds its unit.
                    tile.SetChannelInfo(ch, _channels[ch]);
                    _tiles[ch] = tile;
                    flowLayoutPanelTiles.Controls.Add(tile);
                }
            }

            // Remove unchecked tiles
            var toRemove = _tiles.Keys.Where(c => !checkedChannels.Contains(c)).ToList();
            foreach (var ch in toRemove)
            {
                var tile = _tiles[ch];
                flowLayoutPanelTiles.Controls.Remove(tile);
                tile.Dispose();
                _tiles.Remove(ch);
            }
        }

        /// <summary>
        /// Each cycle sends ESC R Q, feeds a valid comma-split reply to the tiles, then waits the
        /// interval. The wait starts after the reply or timeout, so with 5000 ms and a 300 ms reply
        /// one cycle takes about 5.3 s.
        /// </summary>
        private async Task PollingLoopAsync(CancellationToken token)
        {
            QueueTerminalInfo("Real-Time polling started.");
            // The flag keeps the terminal locked while polling. The `finally` block clears it even
            // if the loop exits by cancellation or a lost connection.
            _rtPollingActive = true;
            UpdateTerminalLock();
            try
            {
                while (!token.IsCancellationRequested)
                {
                    try
                    {
                        // A dropped connection ends the loop outright rather than retrying, which
                        // is different from a single failed poll.
                        if (_transport is not { IsConnected: true })
                            break;

                        var resp = await SendAndReadResponseAsync("\x1bRQ");
                        // A null (timeout), blank or "Invalid Command" reply is skipped, and the
                        // loop carries on to the next cycle.
                        if (!string.IsNullOrWhiteSpace(resp) && resp != "Invalid Command")
                        {
                            FeedTilesFromParts(resp.Split(','));
                        }
                    }
                    catch (Exception)
                    {
                        // ignore poll errors to keep loop alive
                    }

                    // Cancelling during the wait raises `TaskCanceledException`, which ends the
                    // loop at once instead of after the full interval.
                    try { await Task.Delay(_pollingIntervalMs, token); }
                    catch (TaskCanceledException) { break; }
                }
            }
            finally
            {
                _rtPollingActive = false;
                UpdateTerminalLock();
            }

            // Reached after `finally` on normal exit, so the stop message follows the lock
            // release.
            QueueTerminalInfo("Real-Time polling stopped.");
        }
    }
}
