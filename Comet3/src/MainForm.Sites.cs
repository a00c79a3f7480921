/*
 * This code builds the main window's header chrome and its station-site features. Shell and
 * caption buttons get vector glyphs, and the version badge takes the label's slot while still
 * dragging the window. A strip above the station tree switches grouping between model and site,
 * stores that choice in settings and rebuilds the tree, and its fold-all button drives
 * `_stationExplorer`. The details card gains a Site combo that is loaded from and saved to a
 * `SiteService`. The tree's context menu shows the site commands that fit the clicked row, which
 * it records in `_siteMenuNode` for the click handlers to read later.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Comet3.Forms;
using Comet3.Helpers;
using Comet3.Objects;
using Comet3.UI;

namespace Comet3
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Builds the nav pane's instrument context block: a caption beside the current
        /// instrument, anchored to the right.
        /// </summary>
        Control BuildInstrumentContext()
        {
            // Single row, two cells (caption, value), both vertically centered in their cell.
            var block = new TableLayoutPanel
            {
                ColumnCount = 2,
                RowCount = 1,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                Anchor = AnchorStyles.Right,
                BackColor = Color.Transparent,
                Margin = new Padding(0)
            };
            block.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));   // caption
            block.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));   // value
            block.RowStyles.Add(new RowStyle(SizeType.AutoSize));

            var captionLabel = new Label
            {
                AutoSize = true,
                Anchor = AnchorStyles.Left,
                Text = Comet3.Properties.Resources.Settings_Instrument,
                Font = PageStyle.CaptionFont,
                ForeColor = Theme.MutedGray
            };
            // The value label is kept in a field so `SetSettingsInstrument` can change its text
            // later; it starts empty.
            _settingsInstrument = new Label
            {
                AutoSize = true,
                Anchor = AnchorStyles.Left,
                Font = Theme.Book(11.5f),
                ForeColor = Theme.Navy,
                Text = string.Empty
            };

            PageStyle.AddCell(block, captionLabel, 0, 0, null);
            // The 8px left padding is the only gap between caption and value, since both columns
            // size to their content.
            PageStyle.AddCell(block, _settingsInstrument, 1, 0, new Padding(8, 0, 0, 0));
            return block;
        }

        void SetSettingsInstrument(string model)
        {
            // Before `BuildInstrumentContext` has run, the field is null and the call does
            // nothing.
            if (_settingsInstrument == null) return;
            // A null model clears the text rather than leaving the previous instrument shown.
            _settingsInstrument.Text = model ?? string.Empty;
        }

        void InitializeShellIcons()
        {
            ApplyShellIcon(buttonMenuToggle, AppIcons.Glyph.Menu);
            ApplyShellIcon(buttonNewStation, AppIcons.Glyph.NewStation);
            ApplyShellIcon(buttonOptions, AppIcons.Glyph.Options);
            ApplyShellIcon(buttonAbout, AppIcons.Glyph.About);
            // Only the updates glyph is tinted coral; the other shell buttons get white, the
            // default of `ApplyShellIcon`.
            ApplyShellIcon(buttonUpdates, AppIcons.Glyph.UpdateAvailable, Theme.Coral);
            HideUpdateButtons();

            InitializeCaptionButtons();
            AddBetaBadge();
        }

        /// <summary>
        /// The window's caption buttons: flat navy squares with a hover color (a separate
        /// one for close) and vector glyphs.
        /// </summary>
        void InitializeCaptionButtons()
        {
            CaptionButton(buttonMinimize, AppIcons.Glyph.Minimize, Theme.NavyHover);
            CaptionButton(buttonMaximize, AppIcons.Glyph.Maximize, Theme.NavyHover);
            CaptionButton(buttonClose,   AppIcons.Glyph.Close,    Theme.CloseHover);
            // Maximize and restore both resize the form, so this handler keeps the glyph in step
            // with `WindowState`. The direct call below sets the glyph for the starting state,
            // before any resize has happened.
            Resize += (_, _) => UpdateMaximizeGlyph();
            UpdateMaximizeGlyph();
        }

        /// <summary>Swaps the maximize glyph between maximize and restore, as Windows does.</summary>
        void UpdateMaximizeGlyph()
        {
            // Only the Maximized state shows Restore; Normal and Minimized both show Maximize.
            buttonMaximize.Image = AppIcons.Get(WindowState == FormWindowState.Maximized
                ? AppIcons.Glyph.Restore : AppIcons.Glyph.Maximize, ShellIconSize, Color.White);
        }

        /// <summary>
        /// Static because it touches only the given button and theme colors. The glyph is white,
        /// and `ApplyShellIcon` also clears the button text.
        /// </summary>
        static void CaptionButton(Button button, AppIcons.Glyph glyph, Color hover)
        {
            ApplyShellIcon(button, glyph);
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderSize = 0;
            button.FlatAppearance.MouseOverBackColor = hover;
            button.BackColor = Theme.Navy;
            // With visual-style back color left on, the navy `BackColor` set above would not be
            // used.
            button.UseVisualStyleBackColor = false;
            button.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Places the version badge next to the version label in the header.
        /// </summary>
        void AddBetaBadge()
        {
            Control? pill = BuildBadge.CreateVersionBadge();
            // `CreateVersionBadge` can return null, and then the header keeps its original layout.
            if (pill is null) return;        // no badge: the plain label stays

            // The container replaces the label in the same Fill slot.
            var container = new Panel
            {
                Dock = DockStyle.Fill,
                BackColor = Theme.Navy,
                Margin = new Padding(0)
            };
            // The label leaves `panel27` and is re-parented into the container, and the container
            // then takes the label's place.
            panel27.Controls.Remove(labelVersion);
            labelVersion.Dock = DockStyle.Fill;
            container.Controls.Add(labelVersion);
            container.Controls.Add(pill);
            panel27.Controls.Add(container);
            // Index 0 is the front of the z-order, and front-most controls dock last, so the Fill
            // container takes the space left after `panel27`'s other docked children.
            panel27.Controls.SetChildIndex(container, 0);

            // Presses landing on the badge still drag the window.
            container.MouseDown += GenericMouseDown;
            // The container is wired on its own, while the badge and all of its descendants are
            // wired recursively.
            EnableWindowDrag(pill);
        }

        /// <summary>
        /// Forwards MouseDown from this control and every descendant to the form's
        /// window-drag handler.
        /// </summary>
        void EnableWindowDrag(Control control)
        {
            // Only controls present at call time are covered; children added later get no handler.
            control.MouseDown += GenericMouseDown;
            foreach (Control child in control.Controls)
                EnableWindowDrag(child);
        }

        /// <summary>
        /// A null color means white; the updates button passes coral.
        /// </summary>
        static void ApplyShellIcon(Button button, AppIcons.Glyph glyph, Color? color = null)
        {
            button.Image = AppIcons.Get(glyph, ShellIconSize, color ?? Color.White);
            button.ImageAlign = ContentAlignment.MiddleCenter;
            // The icon already communicates the action, so the design-time label is cleared.
            button.Text = string.Empty;
        }

        // --- Site grouping (by Model / by Site) ------------------------------------------

        /// <summary>The current tree grouping, read off the view-mode setting.</summary>
        StationGrouping CurrentGrouping => Properties.Settings.Default.GroupStationsBySite
            ? StationGrouping.BySite : StationGrouping.ByModel;

        void InitializeSiteGroupingToggle()
        {
            // These are static texts on the builder, so every tree built after this point uses
            // these resource strings.
            CometTreeBuilder.UngroupedNodeText = Comet3.Properties.Resources.Tree_Ungrouped;
            CometTreeBuilder.StationsRootText = Comet3.Properties.Resources.Tree_Root_Stations;
            CometTreeBuilder.SitesRootText = Comet3.Properties.Resources.Tree_Root_Sites;

            _groupingToggle = new Comet3.UI.SegmentedToggle
            {
                Segments = new[] { Comet3.Properties.Resources.Tree_GroupBy_Model,
                                   Comet3.Properties.Resources.Tree_GroupBy_Site }
            };
            // Index 0 is Model and 1 is Site, matching the order in `Segments`. The handler is
            // attached only on the next line, so this initial selection cannot trigger a rebuild.
            _groupingToggle.SetSelectedIndexSilently(
                CurrentGrouping == StationGrouping.BySite ? 1 : 0);
            _groupingToggle.SelectedIndexChanged += GroupingToggle_SelectedIndexChanged;
            toolTipMain.SetToolTip(_groupingToggle, Comet3.Properties.Resources.Tree_GroupBy_Tooltip);

            // A strip of its own, docked at the top.
            _groupingStrip = new Panel
            {
                Dock = DockStyle.Top,
                Height = GroupingStripHeight,
                BackColor = Color.White,
                Padding = new Padding(0, 0, 0, 1)   // 1px bottom hairline (Paint below)
            };
            _groupingStrip.Controls.Add(_groupingToggle);
            // The fold-all button is created hidden; `UpdateFoldAllButton` decides later whether
            // it shows.
            _groupingStrip.Controls.Add(CreateFoldAllButton());
            _groupingStrip.Paint += GroupingStrip_Paint;
            panel21.Controls.Add(_groupingStrip);
            // Just below the caption (z-order lists top-most first; under Fill that is lowest).
            panel21.Controls.SetChildIndex(_groupingStrip, panel21.Controls.GetChildIndex(panel27));

            // Positions are computed once now and again on every resize of the strip.
            LayoutGroupingStrip();
            _groupingStrip.Resize += (_, _) => LayoutGroupingStrip();
        }

        /// <summary>
        /// Collapse/expand-all button at the strip's left.
        /// </summary>
        Button CreateFoldAllButton()
        {
            // No Image or Text is set, because `FoldAllButton_Paint` draws the glyph fresh on each
            // repaint from the explorer's current collapsed state.
            _foldAllButton = new Button
            {
                Size = new Size(FoldButtonSize, FoldButtonSize),
                FlatStyle = FlatStyle.Flat,
                BackColor = Color.White,
                Cursor = Cursors.Hand,
                TabStop = false,
                Text = string.Empty,
                Visible = false
            };
            _foldAllButton.FlatAppearance.BorderSize = 0;
            _foldAllButton.FlatAppearance.MouseOverBackColor = Theme.CardBg;
            _foldAllButton.Paint += FoldAllButton_Paint;
            _foldAllButton.Click += FoldAllButton_Click;
            return _foldAllButton;
        }

        void FoldAllButton_Paint(object sender, PaintEventArgs e)
        {
            // Until `_stationExplorer` exists, only the flat white background is drawn.
            if (sender is not Button button || _stationExplorer is null) return;
            // Shows the action available — "expand" while they are collapsed.
            var icon = AppIcons.Get(_stationExplorer.AllGroupsCollapsed
                ? AppIcons.Glyph.Expand : AppIcons.Glyph.Collapse, 16, Theme.Navy);
            // Centers the 16px icon; on a 24px button, for example, it is drawn at (4, 4) because
            // (24-16)/2 = 4.
            e.Graphics.DrawImage(icon, (button.Width - icon.Width) / 2,
                                       (button.Height - icon.Height) / 2);
        }

        void FoldAllButton_Click(object sender, EventArgs e)
        {
            if (_stationExplorer is null) return;
            // If every group is collapsed, this expands all of them; if any group is open, it
            // collapses all of them.
            _stationExplorer.SetAllGroupsCollapsed(!_stationExplorer.AllGroupsCollapsed);
        }

        /// <summary>
        /// Restores the collapsed-groups set from `Settings.Default`; a null or empty
        /// value means "all expanded".
        /// </summary>
        void RestoreCollapsedGroupsFromSettings()
        {
            if (_stationExplorer is null) return;
            // The setting stores one group name per line. A null or empty value splits to no
            // names, which means all groups are expanded. `RemoveEmptyEntries` turns "A\n\nB" into
            // just A and B.
            string raw = Properties.Settings.Default.CollapsedStationGroups ?? string.Empty;
            _stationExplorer.RestoreCollapsedGroups(
                raw.Split('\n', StringSplitOptions.RemoveEmptyEntries));
        }

        void SaveCollapsedGroupsToSettings()
        {
            if (_stationExplorer is null) return;
            // This is the inverse of the restore above, and `Save` persists it at once.
            Properties.Settings.Default.CollapsedStationGroups =
                string.Join('\n', _stationExplorer.CollapsedGroupNames);
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Shows the fold-all button only when there are groups and no search filter is
        /// active, and updates its tooltip and glyph.
        /// </summary>
        void UpdateFoldAllButton()
        {
            if (_foldAllButton is null || _stationExplorer is null) return;
            // The button is hidden while a search filter is active or when the tree has no groups.
            _foldAllButton.Visible = _stationExplorer.HasGroups
                                  && !_stationExplorer.IsFiltering;
            toolTipMain.SetToolTip(_foldAllButton, _stationExplorer.AllGroupsCollapsed
                ? Comet3.Properties.Resources.Tree_ExpandAll_Tooltip
                : Comet3.Properties.Resources.Tree_CollapseAll_Tooltip);
            // Forces a repaint, since the glyph is drawn in Paint and would otherwise keep showing
            // the old action.
            _foldAllButton.Invalidate();
        }

        /// <summary>The strip's bottom hairline.</summary>
        void GroupingStrip_Paint(object sender, PaintEventArgs e)
        {
            if (sender is not Panel panel) return;
            using var pen = new Pen(Theme.Hairline);
            // Height-1 is the last pixel row, which is the row reserved by the strip's 1px bottom
            // padding.
            e.Graphics.DrawLine(pen, 0, panel.Height - 1, panel.Width, panel.Height - 1);
        }

        void LayoutGroupingStrip()
        {
            if (_groupingStrip is null) return;
            // The hairline row is left out when centering vertically; a 32px strip and 20px button
            // give y = (31-20)/2 = 5.
            int usableHeight = _groupingStrip.Height - 1;
            int toggleMinLeft = 0;
            if (_foldAllButton is not null)
            {
                _foldAllButton.Location = new Point(3, (usableHeight - _foldAllButton.Height) / 2);
                // The button is placed even while hidden, so the toggle never moves into its slot.
                // With the button at x 3 and width 20, `Right` is 23 and the toggle's minimum left
                // is 31.
                toggleMinLeft = _foldAllButton.Right + 8;
            }
            if (_groupingToggle is not null)
            {
                int toggleCenterLeft = (_groupingStrip.Width - _groupingToggle.Width) / 2;
                // The toggle is centered unless that would overlap the fold button. A 200px strip
                // with a 120px toggle gives a center of 40, which is kept. On a 150px strip the
                // center would be 15, so 31 is used instead.
                _groupingToggle.Location = new Point(
                    Math.Max(toggleMinLeft, toggleCenterLeft),
                    (usableHeight - _groupingToggle.Height) / 2);
            }
        }

        void GroupingToggle_SelectedIndexChanged(object? sender, EventArgs e)
        {
            if (_groupingToggle is null) return;
            // Index 1 is the Site segment.
            bool bySite = _groupingToggle.SelectedIndex == 1;
            // Selecting the mode already stored causes no save and no rebuild.
            if (bySite == Properties.Settings.Default.GroupStationsBySite) return;

            // Rebuild, then reselect the station that was selected before.
            string selectedPath = GetSelectedStationPath();
            Properties.Settings.Default.GroupStationsBySite = bySite;
            Properties.Settings.Default.Save();
            LoadStationTree();
            if (!string.IsNullOrWhiteSpace(selectedPath))
            {
                // If the station is not found in the new tree, the selection is left as the
                // rebuild set it.
                TreeNode? found = FindNodeByPath(treeViewStations.Nodes, selectedPath);
                if (found is not null)
                {
                    treeViewStations.SelectedNode = found;
                    found.EnsureVisible();
                }
            }
        }

        /// <summary>
        /// Adds the Site row to the station details card. The card's children are docked
        /// Top controls that stack by z-order, so the new controls are seated right after
        /// the station name box with SetChildIndex.
        /// </summary>
        void InitializeStationInfoSiteField(Panel detailsCard)
        {
            _siteFieldSpacer = new Panel
            {
                Dock = DockStyle.Top,
                Height = 5,
                BackColor = Color.Transparent
            };
            _siteFieldCaption = new Label
            {
                Dock = DockStyle.Top,
                Height = 23,
                Text = Comet3.Properties.Resources.StationInfo_Site
            };
            Comet3.UI.PageStyle.StyleFieldCaption(_siteFieldCaption);
            _siteCombo = new ComboBox
            {
                Dock = DockStyle.Top,
                DropDownStyle = ComboBoxStyle.DropDownList
            };
            Comet3.UI.PageStyle.StyleInput(_siteCombo);
            // The new controls are added first, which puts them at the front of the z-order; the
            // reordering below then moves them.
            detailsCard.Controls.Add(_siteFieldSpacer);
            detailsCard.Controls.Add(_siteFieldCaption);
            detailsCard.Controls.Add(_siteCombo);

            // Collect the siblings in stacking order, slot ours in right after the
            // station name box, then rewrite the z-order to that ordering.
            var siblings = detailsCard.Controls.Cast<Control>()
                .OrderByDescending(c => detailsCard.Controls.GetChildIndex(c)).ToList();
            siblings.Remove(_siteFieldSpacer);
            siblings.Remove(_siteFieldCaption);
            siblings.Remove(_siteCombo);
            int anchor = siblings.IndexOf(textBoxStation);
            // If `textBoxStation` is not on this card, the new controls stay front-most, which
            // places them at the bottom of the stack.
            if (anchor < 0) return;   // defensive: leave the stack untouched
            siblings.InsertRange(anchor + 1, new Control[] { _siteFieldSpacer, _siteFieldCaption, _siteCombo });
            for (int i = 0; i < siblings.Count; i++)
                detailsCard.Controls.SetChildIndex(siblings[i], siblings.Count - 1 - i);
        }

        /// <summary>
        /// Populates the combo from the site catalog and selects the station's current
        /// site (or "(none)").
        /// </summary>
        void LoadSiteFieldForStation(string stationPath)
        {
            if (_siteCombo is null) return;
            // The "(none)" entry is always index 0, and site names start at index 1.
            _siteCombo.Items.Clear();
            _siteCombo.Items.Add(Comet3.Properties.Resources.Common_None);
            string current = "";
            try
            {
                // Every call creates a new `SiteService` over the data folder, so no state is kept
                // between loads.
                var siteService = CreateSiteService();
                foreach (var name in siteService.GetSiteNames())
                    _siteCombo.Items.Add(name);
                if (!string.IsNullOrWhiteSpace(stationPath))
                    current = siteService.GetStationSite(stationPath);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            { /* catalog unreadable — show (none) rather than fail the selection path */ }

            int index = 0;
            if (!string.IsNullOrWhiteSpace(current))
            {
                // The search starts at 1 to skip "(none)" and uses `NamesMatch` rather than plain
                // equality. The first match wins, and a site missing from the catalog leaves index
                // 0 selected.
                for (int i = 1; i < _siteCombo.Items.Count; i++)
                {
                    if (SiteService.NamesMatch(_siteCombo.Items[i]?.ToString(), current))
                    { index = i; break; }
                }
            }
            _siteCombo.SelectedIndex = index;
        }

        /// <summary>
        /// Leaves the combo in the same state as a station with no site: only "(none)", and it is
        /// selected.
        /// </summary>
        void ClearSiteField()
        {
            if (_siteCombo is null) return;
            _siteCombo.Items.Clear();
            _siteCombo.Items.Add(Comet3.Properties.Resources.Common_None);
            _siteCombo.SelectedIndex = 0;
        }

        /// <summary>The combo's selection as a site value: null means "(none)".</summary>
        string? SelectedSiteFieldValue =>
            _siteCombo is not null && _siteCombo.SelectedIndex > 0
                ? _siteCombo.SelectedItem?.ToString()
                : null;

        /// <summary>
        /// Writes the combo's current selection as the station's site.
        /// </summary>
        void SaveSiteFieldForStation(string stationPath)
        {
            // Without a station path, nothing is written.
            if (_siteCombo is null || string.IsNullOrWhiteSpace(stationPath)) return;
            try
            {
                // "(none)" or no selection is passed as null.
                CreateSiteService().SetStationSite(stationPath, SelectedSiteFieldValue);
            }
            catch (Exception ex)
            {
                // Unlike the loaders, every exception type here is reported and none is rethrown.
                ReportSiteFailure(ex);
            }
        }

        // --- Station-tree site membership (Assign to Site / New Site / Remove) ---------

        void InitializeSiteContextMenu()
        {
            // These items are appended after the menu's existing entries, and their visibility is
            // set on each Opening.
            _siteMenuSeparator = new ToolStripSeparator();

            _newSiteMenuItem = new ToolStripMenuItem(Comet3.Properties.Resources.Tree_Menu_NewSite);
            _newSiteMenuItem.Click += NewSiteMenuItem_Click;

            _renameSiteMenuItem = new ToolStripMenuItem(Comet3.Properties.Resources.Tree_Menu_RenameSite);
            _renameSiteMenuItem.Click += RenameSiteMenuItem_Click;

            _deleteSiteMenuItem = new ToolStripMenuItem(Comet3.Properties.Resources.Tree_Menu_DeleteSite);
            _deleteSiteMenuItem.Click += DeleteSiteMenuItem_Click;

            // The Assign item has no Click handler, because its submenu is rebuilt every time the
            // menu opens.
            _assignToSiteMenuItem = new ToolStripMenuItem(Comet3.Properties.Resources.Tree_Menu_AssignToSite);

            _removeFromSiteMenuItem = new ToolStripMenuItem(Comet3.Properties.Resources.Tree_Menu_RemoveFromSite);
            _removeFromSiteMenuItem.Click += RemoveFromSiteMenuItem_Click;

            treeContextMenu.Items.AddRange(new ToolStripItem[]
            {
                _siteMenuSeparator, _newSiteMenuItem, _renameSiteMenuItem, _deleteSiteMenuItem,
                _assignToSiteMenuItem, _removeFromSiteMenuItem
            });
            treeContextMenu.Opening += TreeContextMenu_Opening;
        }

        /// <summary>
        /// Points the site items at the override node if one was set, otherwise at the
        /// row under the cursor.
        /// </summary>
        void TreeContextMenu_Opening(object? sender, System.ComponentModel.CancelEventArgs e)
        {
            // The override is used only once; it is cleared here so the next opening falls back to
            // the row under the cursor.
            TreeNode? node = _contextMenuNodeOverride;
            _contextMenuNodeOverride = null;
            if (node is null)
            {
                // `Cursor.Position` is in screen coordinates. Clicking a blank area returns a null
                // node, which hides every site item.
                Point clientPt = treeViewStations.PointToClient(Cursor.Position);
                node = treeViewStations.GetNodeAt(clientPt);
            }
            ConfigureSiteMenuItems(node);
        }

        void ConfigureSiteMenuItems(TreeNode? node)
        {
            if (_newSiteMenuItem is null || _renameSiteMenuItem is null || _deleteSiteMenuItem is null
                || _assignToSiteMenuItem is null || _removeFromSiteMenuItem is null || _siteMenuSeparator is null)
                return;

            // The node is stored here because the click handlers run after the menu closes and
            // read `_siteMenuNode`.
            _siteMenuNode = node;
            string? nodeType = (node?.Tag as TreeNodeData)?.NodeType;
            bool bySite = CurrentGrouping == StationGrouping.BySite;
            var siteData = node?.Tag as SiteNodeData;

            // The rows map to items as follows in site grouping. The root shows New. A named site
            // shows New, Rename and Delete. The ungrouped row shows only New. A station row shows
            // Assign and Remove in either grouping.
            bool onRoot = bySite && nodeType == "root";
            bool onSiteRow = bySite && nodeType == "site" && siteData?.IsUngrouped == false;
            bool onUngroupedRow = bySite && nodeType == "site" && siteData?.IsUngrouped == true;

            _newSiteMenuItem.Visible = onRoot || onSiteRow || onUngroupedRow;
            _renameSiteMenuItem.Visible = onSiteRow;
            _deleteSiteMenuItem.Visible = onSiteRow;

            bool showAssignTo = nodeType == "station";
            _assignToSiteMenuItem.Visible = showAssignTo;
            _removeFromSiteMenuItem.Visible = showAssignTo;
            if (showAssignTo)
                BuildAssignToSiteSubmenu(node!);

            // The separator shows only when some site item below it is visible. Remove is not
            // checked separately because its visibility always equals Assign's.
            _siteMenuSeparator.Visible = _newSiteMenuItem.Visible || _renameSiteMenuItem.Visible
                                      || _deleteSiteMenuItem.Visible || _assignToSiteMenuItem.Visible;
        }

        void BuildAssignToSiteSubmenu(TreeNode stationNode)
        {
            if (_assignToSiteMenuItem is null || _removeFromSiteMenuItem is null) return;

            // The submenu is rebuilt from scratch on each opening, so it reflects the catalog as
            // it is now.
            _assignToSiteMenuItem.DropDownItems.Clear();
            string? path = (stationNode.Tag as TreeNodeData)?.StationPath;
            var siteService = CreateSiteService();
            string current = "";
            // The empty default means a read failure produces the "no sites yet" entry.
            IReadOnlyList<string> siteNames = Array.Empty<string>();
            try
            {
                siteNames = siteService.GetSiteNames();
                if (!string.IsNullOrWhiteSpace(path))
                    current = siteService.GetStationSite(path);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            { /* catalog unreadable: menu shows no sites */ }

            foreach (var name in siteNames)
            {
                // The station's current site is checked and disabled, so it cannot be assigned
                // again. Each item's Tag carries its name for the click handler.
                bool isCurrent = SiteService.NamesMatch(name, current);
                var item = new ToolStripMenuItem(name)
                {
                    Checked = isCurrent,
                    Enabled = !isCurrent,
                    Tag = name
                };
                item.Click += AssignToSiteItem_Click;
                _assignToSiteMenuItem.DropDownItems.Add(item);
            }
            if (siteNames.Count == 0)
            {
                var empty = new ToolStripMenuItem(Comet3.Properties.Resources.Tree_Menu_NoSitesYet)
                {
                    Enabled = false
                };
                _assignToSiteMenuItem.DropDownItems.Add(empty);
            }
            _assignToSiteMenuItem.DropDownItems.Add(new ToolStripSeparator());
            var newSiteItem = new ToolStripMenuItem(Comet3.Properties.Resources.Tree_Menu_NewSite);
            newSiteItem.Click += AssignToNewSiteItem_Click;
            _assignToSiteMenuItem.DropDownItems.Add(newSiteItem);

            // Remove is enabled only when the station has a site. An empty `current`, whether from
            // no site or a failed read, disables it.
            _removeFromSiteMenuItem.Enabled = !string.IsNullOrWhiteSpace(current);
        }

        /// <summary>
        /// Each site operation gets a new service rooted at the data folder.
        /// </summary>
        SiteService CreateSiteService() => new SiteService(GetDataFolderPath());

        void NewSiteMenuItem_Click(object? sender, EventArgs e) => CreateSiteInteractive(null);

        /// <summary>
        /// The station comes from the node recorded when the menu opened, not from the current
        /// selection.
        /// </summary>
        void AssignToNewSiteItem_Click(object? sender, EventArgs e)
            => CreateSiteInteractive((_siteMenuNode?.Tag as TreeNodeData)?.StationPath);

        /// <summary>
        /// Prompts for a site name and creates it; a non-null assignStationPath is
        /// assigned to the new site after creation (the "New Site..." submenu entry).
        /// </summary>
        void CreateSiteInteractive(string? assignStationPath)
        {
            // The existing names are read before the dialog opens and passed to it; if this read
            // fails, no dialog is shown.
            var svc = CreateSiteService();
            IReadOnlyList<string> names;
            try { names = svc.GetSiteNames(); }
            catch (Exception ex)
            {
                ReportSiteFailure(ex);
                return;
            }
            using var dlg = new SiteNameDialog(Comet3.Properties.Resources.SiteDialog_NewTitle, names);
            // Cancelling changes nothing.
            if (dlg.ShowDialog(this) != DialogResult.OK) return;

            try
            {
                // The site is created before the assignment. A failure in either step is reported
                // and returns before the tree refresh.
                svc.CreateSite(dlg.SiteName);
                if (!string.IsNullOrWhiteSpace(assignStationPath))
                    svc.SetStationSite(assignStationPath, dlg.SiteName);
            }
            catch (Exception ex)
            {
                ReportSiteFailure(ex);
                return;
            }
            RefreshTreeAfterSiteChange();
        }

        void RenameSiteMenuItem_Click(object? sender, EventArgs e)
        {
            // Only named site rows can be renamed; the ungrouped row and non-site rows return
            // here.
            if (_siteMenuNode?.Tag is not SiteNodeData siteData || string.IsNullOrWhiteSpace(siteData.SiteName))
                return;

            var svc = CreateSiteService();
            IReadOnlyList<string> names;
            try { names = svc.GetSiteNames(); }
            catch (Exception ex)
            {
                ReportSiteFailure(ex);
                return;
            }
            // The current name is passed to the dialog along with the existing names.
            using var dlg = new SiteNameDialog(Comet3.Properties.Resources.SiteDialog_RenameTitle, names, siteData.SiteName);
            if (dlg.ShowDialog(this) != DialogResult.OK) return;

            try
            {
                svc.RenameSite(siteData.SiteName, dlg.SiteName);
            }
            catch (Exception ex)
            {
                ReportSiteFailure(ex);
                return;
            }
            // The tree is refreshed only after a successful rename.
            RefreshTreeAfterSiteChange();
        }
    }
}
