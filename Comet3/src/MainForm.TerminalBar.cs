/*
 * Handles the site-grouping context menu for the station tree, builds and styles the terminal
 * page's command bar and status dot, runs a repeating check for newer releases, and connects the
 * VNC viewer. The site handlers take the station or site from the tree node under the menu
 * (_siteMenuNode). They call a site service, show any exception in a message box, and reload the
 * tree only on success. The terminal layout moves existing designer controls into new layout
 * panels, and the status dot is redrawn from the cloud radio button, the cancel button's
 * visibility and the transport's connection state. The file also holds a path normaliser, small
 * holder classes for tab state, and helpers that write values into a device-settings XML element.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.XPath;
using Comet3.Controls;
using Comet3.Objects;
using Comet3.Properties;
using Comet3.Services;
using Comet3.UI;
using RemoteViewing.Vnc;
using Timer = System.Windows.Forms.Timer;
using System.Data;
using System.Data.Common;

namespace Comet3
{
    public partial class MainForm : Form
    {
        #region Site Grouping Context Menu.

        /// <summary>
        /// Deletes the site under the context menu after a Yes/No confirmation. Nothing happens if
        /// the node is not a site node or the site has a blank name.
        /// </summary>
        private void DeleteSiteMenuItem_Click(object sender, EventArgs e)
        {
            SiteNodeData site = _siteMenuNode?.Tag as SiteNodeData;
            if (site == null || string.IsNullOrWhiteSpace(site.SiteName))
            {
                return;
            }

            // The member count picks the prompt: for example, a site with 3 station paths uses the
            // with-members text and is given the name and 3, while 0 uses the empty-site text.
            int count = site.StationPaths.Count;
            string question = count > 0
                ? string.Format(Resources.Site_ConfirmDeleteWithMembers, site.SiteName, count)
                : string.Format(Resources.Site_ConfirmDeleteEmpty, site.SiteName);

            // Button2 is the default, so pressing Enter answers No and does not delete.
            if (MessageBox.Show(question,
                    Resources.Site_Delete_Caption,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) !=
                DialogResult.Yes)
            {
                return;
            }

            try
            {
                CreateSiteService().DeleteSite(site.SiteName);
            }
            catch (Exception ex)
            {
                ReportSiteFailure(ex);
                // Returning here skips the reload, so a failed delete leaves the tree as it was.
                return;
            }

            RefreshTreeAfterSiteChange();
        }

        /// <summary>
        /// Each site item carries its site name in Tag, and an item whose Tag is not a string is
        /// ignored.
        /// </summary>
        private void AssignToSiteItem_Click(object sender, EventArgs e)
        {
            if (!(sender is ToolStripMenuItem item) || !(item.Tag is string siteName))
            {
                return;
            }

            SetSelectedStationSite(siteName);
        }

        private void RemoveFromSiteMenuItem_Click(object sender, EventArgs e)
        {
            // Passes null instead of a site name to the same path used for assignment.
            SetSelectedStationSite(null);
        }

        private void SetSelectedStationSite(string siteName)
        {
            // The station path comes from the TreeNodeData tag of the node under the menu. A node
            // with no such tag, or a blank path, makes the whole action a no-op.
            string stationPath = (_siteMenuNode?.Tag as TreeNodeData)?.StationPath;
            if (string.IsNullOrWhiteSpace(stationPath))
            {
                return;
            }

            try
            {
                CreateSiteService().SetStationSite(stationPath, siteName);
            }
            catch (Exception ex)
            {
                ReportSiteFailure(ex);
                return;
            }

            RefreshTreeAfterSiteChange();
        }

        private void ReportSiteFailure(Exception ex)
        {
            MessageBox.Show(string.Format(Resources.Site_ActionFailed, ex.Message),
                Resources.Site_Action_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// The selected path is read before LoadStationTree so the selection can be found again by
        /// path afterwards. If no node with that path exists after the reload, this method selects
        /// nothing.
        /// </summary>
        private void RefreshTreeAfterSiteChange()
        {
            string previouslySelectedPath = GetSelectedStationPath();
            LoadStationTree();

            if (string.IsNullOrWhiteSpace(previouslySelectedPath))
            {
                return;
            }

            TreeNode node = FindNodeByPath(treeViewStations.Nodes, previouslySelectedPath);
            if (node != null)
            {
                treeViewStations.SelectedNode = node;
                node.EnsureVisible();
            }
        }

        #endregion // Site Grouping Context Menu.

        #region Terminal Command Bar

        /// <summary>
        /// UpdateTerminalStatusDot must run after BuildTerminalCommandBar, because
        /// _terminalStatusDot is only created inside it and the update returns early while the
        /// field is null.
        /// </summary>
        private void InitializeTerminalStyle()
        {
            tabPageTerminal.Padding = new Padding(16, 12, 16, 16);
            BuildTerminalCommandBar();
            FrameTerminalSurface();
            UpdateTerminalStatusDot();
        }

        /// <summary>
        /// Lay out the terminal's command bar: the connect/cancel slot, the connection
        /// status, a stretching gap and the copy/clear actions.
        /// </summary>
        private void BuildTerminalCommandBar()
        {
            TableLayoutPanel bar = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                ColumnCount = 4,
                RowCount = 1,
                BackColor = Color.Transparent,
                Margin = new Padding(0),
                Padding = new Padding(0, 0, 0, 16)
            };
            // The columns are a 172 px button slot, an auto-sized status, a 100% column that stays
            // empty to push the last column right, and the auto-sized copy/clear actions.
            bar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 172F));
            bar.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            bar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            bar.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            bar.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));

            PageStyle.AddCell(bar, BuildTerminalActionSlot(), 0, 0);
            PageStyle.AddCell(bar, BuildTerminalStatus(), 1, 0, new Padding(TerminalStatusGap, 0, 0, 0));
            PageStyle.AddCell(bar, BuildTerminalViewActions(), 3, 0);

            // The bar replaces whatever panel34 held. The height of 56 equals the 40 px row plus
            // the bar's 16 px bottom padding.
            panel34.Controls.Clear();
            panel34.Padding = new Padding(0);
            panel34.Height = 56;
            panel34.BackColor = Color.Transparent;
            panel34.Controls.Add(bar);
        }

        private Control BuildTerminalActionSlot()
        {
            Panel slot = new Panel
            {
                Dock = DockStyle.Fill,
                BackColor = Color.Transparent,
                Margin = new Padding(0)
            };

            // Both buttons fill the same slot. UpdateTerminalStatusDot reads
            // btnCancelRetrieve.Visible as the sign that a retrieve is running.
            PageStyle.StylePrimary(btnTerminalConnect);
            btnTerminalConnect.Dock = DockStyle.Fill;
            PageStyle.StyleSecondary(btnCancelRetrieve);
            btnCancelRetrieve.Dock = DockStyle.Fill;

            slot.Controls.Add(btnTerminalConnect);
            slot.Controls.Add(btnCancelRetrieve);
            return slot;
        }

        private Control BuildTerminalStatus()
        {
            TableLayoutPanel status = new TableLayoutPanel
            {
                ColumnCount = 2,
                RowCount = 1,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                Anchor = AnchorStyles.Left,
                BackColor = Color.Transparent
            };
            status.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            status.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            status.RowStyles.Add(new RowStyle(SizeType.AutoSize));

            // The 9×9 label gets no text. Its Image is set by UpdateTerminalStatusDot to a dot
            // drawn at the same size of 9.
            _terminalStatusDot = new Label
            {
                AutoSize = false,
                Size = new Size(9, 9),
                Anchor = AnchorStyles.Left,
                BackColor = Color.Transparent
            };

            labelTerminalConnection.AutoSize = true;
            labelTerminalConnection.Dock = DockStyle.None;
            labelTerminalConnection.Anchor = AnchorStyles.Left;
            labelTerminalConnection.Font = PageStyle.BodyFont;
            labelTerminalConnection.ForeColor = Theme.Ink;
            labelTerminalConnection.TextAlign = ContentAlignment.MiddleLeft;
            labelTerminalConnection.Padding = new Padding(0);

            status.Controls.Add(_terminalStatusDot, 0, 0);
            // The 8 px right margin on the dot is the only gap between the dot and the connection
            // text.
            _terminalStatusDot.Margin = new Padding(0, 0, 8, 0);
            status.Controls.Add(labelTerminalConnection, 1, 0);
            labelTerminalConnection.Margin = new Padding(0);
            return status;
        }

        private Control BuildTerminalViewActions()
        {
            FlowLayoutPanel actions = new FlowLayoutPanel
            {
                Dock = DockStyle.Fill,
                FlowDirection = FlowDirection.LeftToRight,
                WrapContents = false,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                BackColor = Color.Transparent,
                Margin = new Padding(0)
            };

            // Both buttons get the same style. The 2 px top and bottom margins around the 33 px
            // height give 37 px, which fits in the 40 px row, and the 8 px left margin spaces the
            // two buttons apart.
            foreach (Button button in new[] { buttonCopyTerminal, buttonClearTerminal })
            {
                PageStyle.StyleSecondary(button);
                button.Dock = DockStyle.None;
                button.AutoSize = true;
                button.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                button.Height = 33;
                button.Padding = new Padding(14, 0, 14, 0);
                button.Margin = new Padding(8, 2, 0, 2);
                actions.Controls.Add(button);
            }

            panel29.Visible = false;
            return actions;
        }

        /// <summary>Give the terminal surface a one-pixel field border.</summary>
        private void FrameTerminalSurface()
        {
            // With one pixel of padding, the panel's own BackColor shows around its content as the
            // border.
            panel13.Padding = new Padding(1);
            panel13.BackColor = Theme.FieldBorder;
        }

        /// <summary>
        /// The retrieve connection status: idle in cloud mode or while disconnected,
        /// busy while a retrieve runs, and ok once the transport reports connected.
        /// </summary>
        private void UpdateTerminalStatusDot()
        {
            if (_terminalStatusDot == null)
            {
                return;
            }

            // Cloud mode is checked first and overrides the rest, then a running retrieve, then
            // the transport. For example, in local mode with the cancel button hidden and no
            // transport, the null check makes the dot idle.
            Color dot = radioButtonCloud.Checked
                ? Theme.StatusIdle
                : (btnCancelRetrieve.Visible
                    ? Theme.StatusBusy
                    : (_transport?.IsConnected == true ? Theme.StatusOk : Theme.StatusIdle));
            _terminalStatusDot.Image = PageStyle.StatusDot(dot, 9);
        }

        #endregion // Terminal Command Bar

        /// <summary>Hide the update buttons until a newer release is found.</summary>
        private void HideUpdateButtons()
        {
            buttonUpdates.Visible = false;
            buttonCU.Visible = false;
        }

        /// <summary>
        /// Check for a newer release now and then again on a timer; each check reveals
        /// the update buttons when a newer release is found.
        /// </summary>
        private void StartUpdateCheck()
        {
            // The first check runs immediately instead of waiting a full interval. One hour is
            // 3,600,000 ms, which fits in the int Interval.
            RunUpdateCheck();

            // Re-check periodically so a machine left running still learns of a new release.
            _updateCheckTimer = new Timer { Interval = (int)UpdateRecheckInterval.TotalMilliseconds };
            // A Windows Forms timer raises Tick on the UI thread, so each check starts there and
            // its continuation can change the buttons directly.
            _updateCheckTimer.Tick += (_, _) => RunUpdateCheck();
            _updateCheckTimer.Start();
        }

        /// <summary>Alert the operator when a newer release is available.</summary>
        private async void RunUpdateCheck()
        {
            // A null result means no newer release. Nothing hides the buttons again, so once shown
            // they stay visible through later checks.
            Version available = await CheckForUpdatesQuietlyAsync();
            if (available != null)
            {
                ShowUpdateAvailable(available);
            }
        }

        /// <summary>
        /// Show the update buttons, with a tooltip naming the available version.
        /// </summary>
        private void ShowUpdateAvailable(Version available)
        {
            // The tooltip text gets the Version's string form through the format placeholder.
            toolTipMain.SetToolTip(buttonUpdates,
                string.Format(Resources.MainForm_UpdateAvailableTip, available));
            buttonUpdates.Visible = true;
            buttonCU.Visible = true;
        }

        /// <summary>
        /// The selection fill is a light blue, and the dimming colour is white at alpha 110 out of
        /// 255.
        /// </summary>
        private static readonly Color TreeSelectionFill = Color.FromArgb(204, 232, 255);
        private static readonly Color TabScrollDimmed = Color.FromArgb(110, 255, 255, 255);
        private static readonly TimeSpan UpdateRecheckInterval = TimeSpan.FromHours(1);

        /// <summary>
        /// Normalise a folder path so two spellings of the same folder compare equal
        /// (case and trailing separator differences). Unresolvable input is returned
        /// unchanged rather than thrown.
        /// </summary>
        internal static string NormalizePath(string p)
        {
            // GetFullPath resolves relative segments against the current directory before the
            // trailing separators are trimmed. For example, "C:\Data\Logs\ " becomes
            // "C:\Data\Logs", and a drive root such as "C:\" comes back as "C:".
            try
            {
                return Path.GetFullPath(p.Trim())
                    .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            }
            catch (Exception) { return p.Trim().TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar); }
        }

        /// <summary>
        /// Holds the button for one side tab.
        /// </summary>
        private sealed class SideTab
        {
            public VerticalTabButton Button;
        }

        /// <summary>
        /// Holds the state for one navigation tab: its button, its container panels, the strip
        /// colour, whether it is active, and one pre-rendered bitmap each for idle, hover and
        /// active, drawn at ShapeSize.
        /// </summary>
        private sealed class NavTab
        {
            public Button Button;
            public Panel Container;
            public Panel InnerPanel;
            public Color StripColor;
            public bool Active;
            public Bitmap IdleShape;
            public Bitmap HoverShape;
            public Bitmap ActiveShape;
            public Size ShapeSize;
        }

        /// <summary>
        /// The context is passed by ref so that the connection helper's assignment of
        /// state.connectionElement is seen by the caller and reused on the next call.
        /// </summary>
        private static void SetDeviceElementValue(string name, string value, ref DeviceSettingsBuildContext state)
        {
            Helpers.XmlHelper.SetElementValue(state.deviceElement, name, value);
        }

        private static void SetConnectionElementValue(string name, string value, ref DeviceSettingsBuildContext state)
        {
            // The Connection element is created and attached on the first write only. Later calls
            // add to the same element, so a device with no connection values gets no empty
            // Connection node.
            if (state.connectionElement == null)
            {
                state.connectionElement = new XElement("Connection");
                state.deviceElement.Add(state.connectionElement);
            }

            Helpers.XmlHelper.SetElementValue(state.connectionElement, name, value);
        }

        /// <summary>
        /// Connect the VNC client to the host and port entered on the form and show it in
        /// the remote-viewing control. A bad address, a refused connection or a rejected
        /// password is reported to the operator rather than surfacing as an unhandled exception.
        /// </summary>
        private async Task ConnectAsync()
        {
            // The host is trimmed but the password is not, so any spaces in the password are sent
            // as typed.
            string host = textBoxVNCIP.Text.Trim();
            int port = (int)numericUpDownVNCPort.Value;
            string password = textBoxPassword.Text;

            try
            {
                // This is thrown inside the try so that a blank host reaches the general catch and
                // is shown with the unable-to-connect message.
                if (string.IsNullOrWhiteSpace(host))
                {
                    throw new InvalidOperationException(Resources.MainForm_EnterIpOrHost);
                }

                // The viewer is shown before the connection is attempted, which is why every
                // failure path below calls Disconnect.
                vncControl1.Visible = true;

                TcpClient tcpClient = new TcpClient();
                // Held at once, so the Disconnect of a failed attempt closes the socket too.
                _tcpClient = tcpClient;
                // The port comes from the numeric control cast to int, and it is whatever value
                // the control allows.
                await tcpClient.ConnectAsync(host, port);

                VncClient vncClient = new VncClient();
                // An empty password is sent as null instead of an empty character array.
                var options = new VncClientConnectOptions
                {
                    Password = string.IsNullOrEmpty(password) ? null : password.ToCharArray()
                };

                // VncClient.Connect runs the whole handshake synchronously on the calling
                // thread, so it must stay off the UI thread or the form freezes for the
                // duration of the VNC exchange.
                await Task.Run(() => vncClient.Connect(tcpClient.GetStream(), options));

                // The client is kept only after the handshake succeeds, so a failed attempt never
                // leaves a half-connected client in _vncClient.
                _vncClient = vncClient;
                // The control is attached and _isConnected set only after the handshake finishes,
                // so these three assignments happen together or not at all.
                vncControl1.Client = _vncClient;
                _isConnected = true;
            }
            catch (VncException ex) when (ex.Reason == VncFailureReason.PasswordRequired)
            {
                // Disconnect runs before the message box so the control shown above is torn
                // down before the operator sees the error.
                Disconnect();
                // This catch filter handles only the password-required failure. Every other
                // VncException, like any other exception, falls through to the general handler
                // below.
                MessageBox.Show(Resources.MainForm_VncPasswordRequired,
                    Resources.MainForm_VncError_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                Disconnect();
                // The exception's own message is placed into the localised text shown to the
                // operator.
                MessageBox.Show(string.Format(Resources.MainForm_UnableToConnectVnc, ex.Message),
                    Resources.MainForm_VncError_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
