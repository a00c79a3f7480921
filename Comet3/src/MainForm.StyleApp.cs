/*
 * Restyles the designer-built main form at runtime, covering the station info page, the top
 * navigation tabs, the vertical station side tabs, and the real-time, remote-control and settings
 * pages. Most builders move existing designer controls into new TableLayoutPanel or
 * FlowLayoutPanel hosts, or into cards made by PageStyle, and then hide or clear the panels that
 * held them. Navigation tabs are kept in _navTabs as NavTab records that cache three background
 * bitmaps per button; ApplyNavTabState rebuilds these when the button size changes, and the hover
 * handlers swap between them. Side tabs in _sideTabs are only recolored, by SetActiveStationTab.
 * Sizes are measured from PreferredSize after padding and styling are applied, so within each
 * method the styling calls have to come before the measurement.
 */
using Comet3.Controls;
using Comet3.UI;
using Comet3.Properties;

namespace Comet3;

public partial class MainForm
{
    void InitializeStationInfoStyle()
    {
        tabPageInfo.Padding = new Padding(16, 12, 16, 12);

        panel1.Width = InfoColumnWidth;
        panelSettings.Width = InfoColumnWidth;

        // The caption text is read before label13 is hidden, so the settings card can reuse it as
        // its heading.
        string settingsTitle = label13.Text;
        label13.Visible = false;

        // Only the station card's result is kept, because InitializeStationInfoSiteField needs it
        // to place the site field.
        var stationCard = PageStyle.WrapInCard(panel1, Resources.StationInfo_StationDetails, 12);
        PageStyle.WrapInCard(panelSettings, settingsTitle, 12);

        foreach(var caption in new[] { label7, label6, label8, label14, label12, label11, label10, label9, label16 })
        {
            PageStyle.StyleFieldCaption(caption);
        }

        InitializeStationInfoSiteField(stationCard);

        PageStyle.StylePrimary(buttonUpdateStation);
        RelocateUpdateButton();
    }

    void RelocateUpdateButton()
    {
        // The 70px host gives the 14px top offset of the button, set below, room inside a
        // top-docked strip.
        var host = new Panel
        {
            Dock = DockStyle.Top,
            Height = 70,
            BackColor = Color.Transparent,
            Margin = new Padding(0)
        };

        buttonUpdateStation.Dock = DockStyle.None;
        buttonUpdateStation.Size = Theme.ActionButtonSize;
        buttonUpdateStation.Location = new Point(0, 14);

        host.Controls.Add(buttonUpdateStation);

        panel1.Controls.Add(host);
        // In WinForms docking, index 0 is laid out last, so this top-docked host ends up below
        // every other top-docked child of panel1.
        panel1.Controls.SetChildIndex(host, 0);

        panel10.Visible = false;
    }

    void InitializeNavTabs()
    {
        // Each tab's strip color comes from its container's BackColor, so the container colors
        // must already be set when these calls run.
        AddNavTab(buttonStation, panelStation, panel30);
        AddNavTab(buttonRetrieve, panelRetrieve, panel32);
        AddNavTab(buttonSettings, panelDeviceSettings, panel35);
        AddNavTab(buttonTerminal, panelTerminal, panel38);
        AddNavTab(buttonRemote, panelRemoteControl, panel41);
        AddNavTab(buttonRealTime, panelRealTime, panel43);

        foreach(NavTab tab in _navTabs)
        {
            // The width is fitted first, so the shapes built by ApplyNavTabState usually match the
            // final button size. The idle state is then applied explicitly, so every tab gets
            // colors and bitmaps even if its size never changed.
            FitNavTabWidth(tab);
            ApplyNavTabState(tab, false);
        }

        panel15.Width = SideTabColumnWidth;

        AddSideTab(verticalTabButtonStationInfo);
        AddSideTab(verticalTabButtonStationData);
        AddSideTab(verticalTabButtonStationCharts);
        // Heights are equalized after all three buttons are registered, because the target height
        // depends on the whole list.
        EqualizeSideTabHeights();

        SetActiveStationTab(verticalTabButtonStationInfo);
    }

    void AddSideTab(VerticalTabButton button)
    {
        button.Image = null;
        button.StripColor = panel15.BackColor;

        _sideTabs.Add(new SideTab { Button = button });
    }

    void EqualizeSideTabHeights()
    {
        // The target is the largest of all preferred and current heights, so a tab can grow but
        // never shrink. For example, preferred heights 90/110/100 with current heights 120/100/100
        // give 120 for all three. With an empty list nothing is changed.
        int target = 0;
        foreach(SideTab tab in _sideTabs)
            target = Math.Max(target, tab.Button.GetPreferredVerticalHeight());

        foreach(SideTab tab in _sideTabs)
            target = Math.Max(target, tab.Button.Height);

        foreach(SideTab tab in _sideTabs)
            tab.Button.Height = target;
    }

    void SetActiveStationTab(VerticalTabButton activeButton)
    {
        foreach(SideTab tab in _sideTabs)
        {
            // The active tab is chosen by reference, so only the exact button instance passed in
            // is highlighted.
            bool active = ReferenceEquals(tab.Button, activeButton);

            Color fill = active ? Theme.TabActive : Theme.TabIdle;
            Color text = active ? Theme.TabActiveText : Theme.TabIdleText;

            tab.Button.BackColor = fill;
            tab.Button.ForeColor = text;
            // The active tab gets the coral accent and no hover color; idle tabs get no accent and
            // the hover color.
            tab.Button.AccentColor = active ? Theme.Coral : Color.Transparent;
            tab.Button.HoverColor = active ? Color.Transparent : Theme.TabHover;
            // Invalidate forces a repaint, since AccentColor and HoverColor are custom properties
            // that the button draws itself.
            tab.Button.Invalidate();
        }
    }

    void AddNavTab(Button button, Panel container, Panel innerPanel)
    {
        button.FlatStyle = FlatStyle.Flat;
        button.FlatAppearance.BorderSize = 0;
        button.Image = null;
        button.TextAlign = ContentAlignment.MiddleCenter;
        button.Padding = new Padding(NavTabPadding, 0, NavTabPadding, 0);
        button.BackgroundImageLayout = ImageLayout.None;

        innerPanel.Margin = new Padding(0);

        Color strip = container.BackColor;

        // The button and inner panel take the container's color, so the areas around the drawn tab
        // shape blend into the strip.
        button.BackColor = strip;
        innerPanel.BackColor = strip;

        var tab = new NavTab
        {
            Button = button,
            Container = container,
            InnerPanel = innerPanel,
            StripColor = strip
        };

        // The lambdas capture this tab's record, so each handler only touches its own button's
        // state and bitmaps.
        button.MouseEnter += (_, _) => SetNavTabHovered(tab, true);
        button.MouseLeave += (_, _) => SetNavTabHovered(tab, false);
        // Any resize reapplies the current state, which rebuilds the bitmaps at the new size
        // through BuildNavTabShapes.
        button.Resize += (_, _) => ApplyNavTabState(tab, tab.Active);

        _navTabs.Add(tab);
    }

    static void FitNavTabWidth(NavTab tab)
    {
        // AutoSize is switched on only long enough to read PreferredSize, then switched off so the
        // width stays fixed. The 2px added to the width is slack.
        tab.Button.AutoSize = true;
        tab.Button.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        int width = tab.Button.PreferredSize.Width + 2;
        tab.Button.AutoSize = false;

        tab.Container.Padding = Padding.Empty;
        tab.Container.PerformLayout();
        // After the padding is cleared and layout has run, chrome is whatever the container holds
        // beyond the inner panel. For example, a 150px container with a 130px inner panel gives
        // chrome 20; with a preferred width of 88, the container becomes 90 + 20 = 110.
        int chrome = tab.Container.Width - tab.InnerPanel.Width;
        tab.Container.Width = width + chrome;
    }

    static void SetNavTabHovered(NavTab tab, bool hovered)
    {
        // Active tabs ignore hover, so their active bitmap is never replaced by the idle or hover
        // one.
        if (tab.Active)
            return;

        tab.Button.BackgroundImage = hovered ? tab.HoverShape : tab.IdleShape;
    }

    void SetActiveNavTab(Button activeButton)
    {
        foreach(NavTab tab in _navTabs)
            ApplyNavTabState(tab, ReferenceEquals(tab.Button, activeButton));
    }

    static void ApplyNavTabState(NavTab tab, bool active)
    {
        tab.Active = active;

        tab.Button.ForeColor = active ? Theme.TabActiveText : Theme.TabIdleText;
        tab.Button.BackColor = tab.StripColor;
        // The flat button's own hover and press colors equal its background, so it shows no color
        // change; hover feedback comes only from the bitmap swap.
        tab.Button.FlatAppearance.MouseOverBackColor = tab.StripColor;
        tab.Button.FlatAppearance.MouseDownBackColor = tab.StripColor;

        BuildNavTabShapes(tab);
        tab.Button.BackgroundImage = active ? tab.ActiveShape : tab.IdleShape;
    }

    static void BuildNavTabShapes(NavTab tab)
    {
        // The bitmaps are reused while the size is unchanged. The null check forces a first build
        // even when ShapeSize still holds its default and matches the button.
        if (tab.ShapeSize == tab.Button.Size && tab.IdleShape != null)
            return;

        int width = tab.Button.Width;
        int height = tab.Button.Height;

        // The previous bitmaps are disposed before being replaced, because each rebuild allocates
        // three new images.
        tab.IdleShape?.Dispose();
        tab.HoverShape?.Dispose();
        tab.ActiveShape?.Dispose();

        tab.IdleShape = TabShape.Build(width, height, Theme.TabIdle, tab.StripColor, Theme.TabIdle);
        tab.HoverShape = TabShape.Build(width, height, Theme.TabHover, tab.StripColor, Theme.TabHover);
        // Only the active shape gets the coral value in the last argument; idle and hover repeat
        // their fill color there.
        tab.ActiveShape = TabShape.Build(width, height, Theme.TabActive, tab.StripColor, Theme.Coral);

        tab.ShapeSize = tab.Button.Size;
    }

    // ----- Real Time -------------------------------------------------------

    void InitializeRealTimeStyle()
    {
        // The command bar and channel panel are built first; the tile area and splitter are then
        // set to plain white.
        tabPageRT.Padding = new Padding(16, 12, 16, 16);

        BuildRealTimeCommandBar();
        BuildChannelPanel();

        flowLayoutPanelTiles.BackColor = Color.White;
        flowLayoutPanelTiles.Padding = Padding.Empty;

        splitter2.BackColor = Color.White;
    }

    void BuildRealTimeCommandBar()
    {
        var layout = new TableLayoutPanel
        {
            Dock = DockStyle.Fill,
            ColumnCount = 4,
            RowCount = 1,
            BackColor = Color.Transparent,
            Margin = Padding.Empty,
            Padding = new Padding(0, 0, 0, 14) // card bottom
        };

        // The four columns are the Detect button, the Start/Stop slot, a 100% spacer that absorbs
        // the spare width and pushes the settings right, and the settings group.
        layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        // A 40px row plus the 14px bottom padding gives the 54px height that panel26 is given
        // below.
        layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 40.0F));

        PageStyle.StyleSecondary(buttonDetect);
        StyleToolButton(buttonDetect);
        PageStyle.AddCell(layout, buttonDetect, 0, 0, new Padding(0, 2, 0, 2));

        // Column 0 is replaced with an absolute width measured after StyleToolButton has set the
        // padding, so the column matches the styled button.
        layout.ColumnStyles[0] = new ColumnStyle(SizeType.Absolute, MeasureToolButtonWidth(buttonDetect));

        PageStyle.AddCell(layout, BuildRealTimeActionSlot(), 1, 0, new Padding(20, 0, 0, 0));
        PageStyle.AddCell(layout, BuildRealTimeSettings(), 3, 0);

        // Clear runs only after the reused controls have been placed into the new layout.
        panel26.Controls.Clear();
        panel26.Padding = Padding.Empty;
        panel26.Height = 54;
        panel26.BackColor = Color.Transparent;
        panel26.Controls.Add(layout);
    }

    /// <summary>
    /// Start/Stop pair. Start is the accented action.
    /// </summary>
    Control BuildRealTimeActionSlot()
    {
        var slot = new FlowLayoutPanel
        {
            FlowDirection = FlowDirection.LeftToRight,
            WrapContents = false,
            AutoSize = true,
            AutoSizeMode = AutoSizeMode.GrowAndShrink,
            Anchor = AnchorStyles.Left,
            BackColor = Color.Transparent
        };

        // Start and Stop share the 172x40 size, which equals the row height, and their zero
        // margins make them sit edge to edge.
        PageStyle.StylePrimary(buttonStart, new Size(172, 40));
        buttonStart.Margin = Padding.Empty;

        PageStyle.StyleSecondary(buttonStop);
        buttonStop.Dock = DockStyle.None;
        buttonStop.Size = new Size(172, 40);
        buttonStop.Margin = Padding.Empty;

        slot.Controls.Add(buttonStart);
        slot.Controls.Add(buttonStop);

        return slot;
    }

    /// <summary>
    /// Tool settings, labelled at the same caption rhythm as the remote-control forms.
    /// </summary>
    Control BuildRealTimeSettings()
    {
        var flow = new FlowLayoutPanel
        {
            Anchor = AnchorStyles.Right,
            FlowDirection = FlowDirection.LeftToRight,
            WrapContents = false,
            AutoSize = true,
            AutoSizeMode = AutoSizeMode.GrowAndShrink,
            BackColor = Color.Transparent,
            Margin = Padding.Empty
        };

        flow.Controls.Add(PageStyle.LabelledField(label1, numericUpDownRTSamplePeriod, 60, RTFieldGap));
        // The 60px field width and RTFieldGap keep both numeric inputs aligned the same way.
        flow.Controls.Add(PageStyle.LabelledField(label37, numericUpDownSamples, 60, RTFieldGap));

        PageStyle.StyleSecondary(buttonClear);
        StyleToolButton(buttonClear);
        // The 14px left margin separates Clear from the numeric fields, and the 2px top and bottom
        // margins center its 33px height in the 40px row.
        buttonClear.Margin = new Padding(14, 2, 0, 2);

        flow.Controls.Add(buttonClear);

        panelRTSamplePeriod.Visible = false;
        panelSamples.Visible = false;

        return flow;
    }

    static void StyleToolButton(Button button)
    {
        button.Dock = DockStyle.None;
        button.AutoSize = true;
        // With AutoSize and GrowAndShrink, the width follows the text plus the 14px padding on
        // each side, while the height stays at 33.
        button.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        button.Height = 33;
        button.Padding = new Padding(14, 0, 14, 0);
    }

    static int MeasureToolButtonWidth(Button button)
    {
        // PreferredSize is only meaningful after StyleToolButton has set the padding; the result
        // is used for column 0 of the real-time bar.
        return button.PreferredSize.Width;
    }

    void BuildChannelPanel()
    {
        panel37.Width = RTChannelColumnWidth;
        panel37.Padding = Padding.Empty;
        panel37.BackColor = Color.Transparent;

        checkedListBoxChannels.Font = PageStyle.BodyFont;
        checkedListBoxChannels.ForeColor = Theme.Ink;
        checkedListBoxChannels.BorderStyle = BorderStyle.FixedSingle;
        checkedListBoxChannels.BackColor = Color.White;
        checkedListBoxChannels.ItemHeight = 22;
        // Turning off IntegralHeight lets the fill-docked list take the exact height of its host
        // instead of snapping to whole 22px rows.
        checkedListBoxChannels.IntegralHeight = false;

        var host = new Panel
        {
            Dock = DockStyle.Fill,
            BackColor = Theme.CardBg,
            Padding = new Padding(12),
            Margin = Padding.Empty
        };

        // The list is moved out of panel37 into a 12px-padded card host, which then becomes
        // panel37's only addition.
        panel37.Controls.Remove(checkedListBoxChannels);
        checkedListBoxChannels.Dock = DockStyle.Fill;
        host.Controls.Add(checkedListBoxChannels);

        PageStyle.AddSectionHeading(host, Resources.Common_Channels, 8);

        panel37.Controls.Add(host);
        // The right padding is applied last, leaving a 9px gap on the right of the channel column.
        panel37.Padding = new Padding(0, 0, 9, 0);
    }

    // ----- Remote Control ---------------------------------------------------

    void InitializeRemoteControlStyle()
    {
        // All five remote-control pages get the same padding, so the bars line up when switching
        // pages.
        foreach(TabPage page in new[] { tabPageVNC, tabPageGUI, tabPageLCD, tabPageBCLCD, tabPageNone })
        {
            page.Padding = new Padding(16, 12, 16, 16);
        }

        BuildVncBar();
        BuildSimpleRcBar(panel12, buttonConnectGUIRC);
        BuildSimpleRcBar(panel19, buttonConnectLCDRC);
        BuildSimpleRcBar(panel31, buttonConnectBCLCDRC);

        FrameRcSurface(panel18);
        FrameRcSurface(panel20);
        FrameRcSurface(remoteControlInterface1);
        FrameRcSurface(bC1060Control1);

        BuildNoRemoteControlPage();
    }

    void BuildVncBar()
    {
        var layout = new TableLayoutPanel
        {
            Dock = DockStyle.Fill,
            ColumnCount = 3,
            RowCount = 1,
            BackColor = Color.Transparent,
            Margin = Padding.Empty,
            Padding = new Padding(0, 0, 0, 14)
        };

        // Column 0 is fixed at the action-button width, and the Connect button fills that cell.
        layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Theme.ActionButtonSize.Width));
        layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 40.0F));

        PageStyle.StylePrimary(buttonConnect);
        buttonConnect.Dock = DockStyle.Fill;
        PageStyle.AddCell(layout, buttonConnect, 0, 0);

        var connections = new FlowLayoutPanel
        {
            FlowDirection = FlowDirection.LeftToRight,
            WrapContents = false,
            AutoSize = true,
            AutoSizeMode = AutoSizeMode.GrowAndShrink,
            Anchor = AnchorStyles.Right,
            BackColor = Color.Transparent,
            Margin = Padding.Empty
        };

        connections.Controls.Add(PageStyle.LabelledField(label35, textBoxVNCIP, RCAddressWidth, RCFieldGap));
        connections.Controls.Add(PageStyle.LabelledField(label36, numericUpDownVNCPort, RCPortWidth, RCFieldGap));
        // The password field is the last item, so its trailing gap is 0.
        connections.Controls.Add(PageStyle.LabelledField(label34, textBoxPassword, RCPasswordWidth, 0));

        PageStyle.AddCell(layout, connections, 2, 0);

        panel22.Controls.Clear();
        panel22.Padding = Padding.Empty;
        panel22.Height = 54;
        panel22.BackColor = Color.Transparent;
        panel22.Controls.Add(layout);

        panel23.Visible = false;
        panel24.Visible = false;
        panel25.Visible = false;
    }

    void BuildSimpleRcBar(Panel host, Button connect)
    {
        // Connect gets the standard action size at the origin, and the host reproduces the 40 + 14
        // = 54 layout of the other bars.
        PageStyle.StylePrimary(connect, Theme.ActionButtonSize);
        connect.Location = new Point(0, 0);

        // Clearing also removes connect if it was already a child; it is added back just below.
        host.Controls.Clear();
        host.Padding = new Padding(0, 0, 0, 14);
        host.Height = 54;
        host.BackColor = Color.Transparent;
        host.Controls.Add(connect);
    }

    static void FrameRcSurface(Control surface)
    {
        if (surface is Panel panel)
        {
            // A 1px padding over a FieldBorder background lets that color show as a thin frame
            // around the panel's content. Non-panel surfaces only lose their margin.
            panel.Padding = new Padding(1);
            panel.BackColor = Theme.FieldBorder;
        }
        else
        {
            surface.Margin = Padding.Empty;
        }
    }

    void BuildNoRemoteControlPage()
    {
        // The page's existing contents are replaced with a single note on a white background.
        tabPageNone.Controls.Clear();
        tabPageNone.BackColor = Color.White;
        tabPageNone.Controls.Add(PageStyle.MakeNote(Resources.RemoteControl_NoneAvailable));
    }

    // ----- Settings ---------------------------------------------------------

    void InitializeSettingsStyle()
    {
        tabPageSettings.Padding = new Padding(16, 12, 16, 16);
        tabPageSettings.BackColor = Color.White;

        BuildSettingsCommandBar();
    }

    void BuildSettingsCommandBar()
    {
        var layout = new TableLayoutPanel
        {
            Dock = DockStyle.Fill,
            ColumnCount = 3,
            RowCount = 1,
            BackColor = Color.Transparent,
            Margin = Padding.Empty,
            Padding = new Padding(0, 0, 0, 14) // card bottom
        };

        // The three columns put the actions on the left and the instrument context on the right,
        // with a 100% spacer between them.
        layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 40.0F));

        PageStyle.AddCell(layout, BuildSettingsActions(), 0, 0);
        PageStyle.AddCell(layout, BuildInstrumentContext(), 2, 0);

        panel14.Controls.Clear();
        panel14.Padding = Padding.Empty;
        panel14.Height = 54;
        panel14.BackColor = Color.Transparent;
        panel14.Controls.Add(layout);

        // A 1px top-docked hairline is placed under the command bar.
        var rule = new Panel
        {
            Dock = DockStyle.Top,
            Height = 1,
            BackColor = Theme.Hairline,
            Margin = Padding.Empty
        };

        tabPageSettings.Controls.Add(rule);
        // Adding panel14 after the rule puts it later in the collection. In WinForms docking,
        // later children are laid out first, so a top-docked panel14 sits above the rule.
        tabPageSettings.Controls.Add(panel14);
    }

    Control BuildSettingsActions()
    {
        var flow = new FlowLayoutPanel
        {
            Anchor = AnchorStyles.Left,
            FlowDirection = FlowDirection.LeftToRight,
            WrapContents = false,
            AutoSize = true,
            AutoSizeMode = AutoSizeMode.GrowAndShrink,
            BackColor = Color.Transparent,
            Margin = Padding.Empty
        };

        // Get is styled as the quieter dismiss button with a 20px right gap, and Set is the
        // primary action; both use the standard action size.
        PageStyle.StyleDismiss(buttonGetSettings, Theme.ActionButtonSize);
        buttonGetSettings.Margin = new Padding(0, 0, 20, 0);
        PageStyle.StylePrimary(buttonSetSettings, Theme.ActionButtonSize);
        buttonSetSettings.Margin = Padding.Empty;

        flow.Controls.Add(buttonGetSettings);
        flow.Controls.Add(buttonSetSettings);

        return flow;
    }
}
