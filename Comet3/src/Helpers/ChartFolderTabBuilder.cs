using System.Globalization;
using LiveChartsCore;
using LiveChartsCore.Measure;
using LiveChartsCore.SkiaSharpView;
using LiveChartsCore.SkiaSharpView.Painting;
using LiveChartsCore.SkiaSharpView.WinForms;
using SkiaSharp;

namespace Comet3.Helpers
{
    public class ChartFolderTabBuilder
    {
        private class CsvChartData
        {
            public List<string> XLabels { get; set; } = new List<string>();
            public List<string> NumericColumnNames { get; set; } = new List<string>();
            public Dictionary<string, List<double?>> NumericSeries { get; set; } = new Dictionary<string, List<double?>>();
        }

        public string SourceLabel { get; set; } = "";

        // The slider chooses how much data (and so detail) each view shows before the
        // user scrolls onward -- the total is fixed. Larger window sizes give a lot of
        // detail that is hard to take in at once, so the presets run small-to-large; the
        // larger ones are mainly for exploring outward, which is easier to do interactively
        // over actively rendering huge windows -- every window change re-plots from scratch.
        private static readonly int[] WindowSizePresets = { 500, 1_000, 2_000, 5_000, 10_000 };

        // Heights of the view toggle strip and the footer rows.
        private const int ViewToggleStripHeight = 36;
        private const int FooterTopPadding = 8;
        private const int FooterControlsRow = 28;

        // The toggle strip height plus the slider row when paging is shown.
        private static int FooterHeight(bool showPaging) => ViewToggleStripHeight
            + (showPaging ? FooterSliderRow : 0);
        private const int FooterSliderRow = 40;
        private const int ChannelColumnWidth = 200;
        private const int RangeLabelPad = 6;

        // The window size slider remembers its last value across runs (Settings.Default.
        // ChartWindowSize), snapped to the nearest preset so it is always a selectable stop.
        private static int GetSavedWindowSize()
        {
            int saved = Properties.Settings.Default.ChartWindowSize;
            // Ties go to the smaller preset, because OrderBy is stable and the presets run small
            // to large. For example, a saved 750 is 250 from both 500 and 1,000, so it snaps to
            // 500. A saved value outside the range snaps to the nearest end.
            return WindowSizePresets.OrderBy(preset => Math.Abs(preset - saved)).First();
        }

        public async Task LoadFolderIntoTabControlAsync(TabControl tabControl, string folderPath)
        {
            if (tabControl == null) return;
            // Old tabs are removed before the folder is checked, so a missing or blank path leaves
            // the control empty rather than showing stale files.
            tabControl.TabPages.Clear();
            if (string.IsNullOrWhiteSpace(folderPath) || !Directory.Exists(folderPath)) return;

            // Only the folder's top level is read. Tabs follow file name order,
            // case-insensitively, and each file is loaded and added in turn, so the tab order
            // never depends on load timing.
            var files = Directory.GetFiles(folderPath)
                .Where(file => file.EndsWith(".csv", StringComparison.OrdinalIgnoreCase))
                .OrderBy(Path.GetFileName, StringComparer.OrdinalIgnoreCase)
                .ToArray();

            foreach (var file in files)
            {
                var page = await CreateCsvChartTabAsync(file);
                page.BackColor = Color.White;
                tabControl.TabPages.Add(page);
            }
        }

        public void ClearTabs(TabControl tabControl)
        {
            if (tabControl == null) return;
            tabControl.TabPages.Clear();
        }

        private async Task<TabPage> CreateCsvChartTabAsync(string filePath)
        {
            var tabPage = new TabPage(Path.GetFileName(filePath)) { BackColor = Color.White };

            // Builds a tab's split: channel list on the left, chart (and wind rose,
            // when the data has a recognized wind pair) on the right.
            var mainSplitContainer = new SplitContainer
            {
                Dock = DockStyle.Fill,
                Orientation = Orientation.Vertical,
                FixedPanel = FixedPanel.Panel1,
                SplitterDistance = 220,
                SplitterWidth = 8
            };

            // A margin around each column, filled in the page's own background colour --
            // cleaner than a visible border around the panes.
            mainSplitContainer.Panel1.Padding = new Padding(8);
            mainSplitContainer.Panel2.Padding = new Padding(8);

            var checkedListBox = new CheckedListBox
            {
                Dock = DockStyle.Fill,
                CheckOnClick = true,
                BorderStyle = BorderStyle.FixedSingle,
                BackColor = Color.White,
                ForeColor = UI.Theme.Ink,
                IntegralHeight = false,
                ItemHeight = 22,
                Font = UI.PageStyle.BodyFont
            };

            var chartLayoutPanel = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                ColumnCount = 1,
                RowCount = 2
            };
            // Row 0 takes all remaining height for the chart, and row 1 sizes itself to the footer
            // controls.
            chartLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            chartLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));

            var chart = new CartesianChart
            {
                Dock = DockStyle.Fill,
                BackColor = Color.White,
                ZoomMode = ZoomAndPanMode.PanX | ZoomAndPanMode.PanY,
                TooltipPosition = LiveChartsCore.Measure.TooltipPosition.Hidden,
                LegendPosition = LiveChartsCore.Measure.LegendPosition.Right,
                AnimationsSpeed = TimeSpan.Zero
            };

            var bottomLayoutPanel = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                ColumnCount = 8,
                RowCount = 2,
                Padding = new Padding(0, FooterTopPadding, 0, 0),
                AutoSize = true
            };
            // Column 0 is the only percentage column, so it absorbs the spare width.
            bottomLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            // Column 0 is filler that pushes the controls to the right edge of the row.
            for (int i = 0; i < 7; i++)
                bottomLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            bottomLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, FooterControlsRow));
            // This row holds the slider. Its height is set to 0 further down when paging is
            // hidden, which collapses it.
            bottomLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, FooterSliderRow));

            var labelRange = new Label
            {
                AutoSize = false,
                Dock = DockStyle.Right,
                TextAlign = ContentAlignment.MiddleRight,
                Font = UI.PageStyle.CaptionFont,
                ForeColor = UI.Theme.MutedGray,
                Text = string.Format(Properties.Resources.Charts_DataRowsRange, 0, 0, 0)
            };

            var checkAutoScaleY = new CheckBox
            {
                Text = Properties.Resources.Charts_AutoScaleY,
                Checked = true,
                AutoSize = true,
                Anchor = AnchorStyles.Left,
                Margin = new Padding(0, 4, 12, 0)
            };
            UI.PageStyle.StyleChoice(checkAutoScaleY);

            var labelYMin = NewControlCaption(Properties.Resources.Charts_YMin);
            var numYMin = NewRangeField();
            var labelYMax = NewControlCaption(Properties.Resources.Charts_YMax);
            var numYMax = NewRangeField();
            // The maximum starts above the minimum's default of 0, so a manual range is usable
            // before any seeding happens.
            numYMax.Value = 100;
            numYMax.Margin = new Padding(0, 2, 16, 0);

            var labelWindowSize = NewControlCaption(Properties.Resources.Charts_RowsPerView);
            var comboWindowSize = new ComboBox
            {
                DropDownStyle = ComboBoxStyle.DropDownList,
                FlatStyle = FlatStyle.Flat,
                Font = UI.PageStyle.BodyFont,
                ForeColor = UI.Theme.Ink,
                BackColor = Color.White,
                Width = 76,
                Margin = new Padding(0, 2, 0, 0)
            };
            foreach (int preset in WindowSizePresets)
                comboWindowSize.Items.Add(preset.ToString("N0"));

            var trackBarWindow = new TrackBar
            {
                Dock = DockStyle.Fill,
                Minimum = 0,
                Maximum = 0,
                TickStyle = TickStyle.None,
                SmallChange = 1,
                LargeChange = 1,
                Margin = new Padding(0)
            };

            bottomLayoutPanel.Controls.Add(checkAutoScaleY, 1, 0);
            bottomLayoutPanel.Controls.Add(labelYMin, 2, 0);
            bottomLayoutPanel.Controls.Add(numYMin, 3, 0);
            bottomLayoutPanel.Controls.Add(labelYMax, 4, 0);
            bottomLayoutPanel.Controls.Add(numYMax, 5, 0);
            bottomLayoutPanel.Controls.Add(labelWindowSize, 6, 0);
            bottomLayoutPanel.Controls.Add(comboWindowSize, 7, 0);
            bottomLayoutPanel.Controls.Add(trackBarWindow, 0, 1);
            // The slider spans all eight columns, so it runs the full footer width under the
            // controls row.
            bottomLayoutPanel.SetColumnSpan(trackBarWindow, 8);

            // The chart sits in its own framed host.
            var chartPaneHost = new Panel { Dock = DockStyle.Fill, Margin = new Padding(0) };
            chartPaneHost.Controls.Add(chart);
            UI.PageStyle.FrameHost(chartPaneHost);

            chartLayoutPanel.Controls.Add(chartPaneHost, 0, 0);
            chartLayoutPanel.Controls.Add(bottomLayoutPanel, 0, 1);

            var fullCsvData = await LoadCsvChartDataAsync(filePath);

            // Line colours for the channels, reused in order once all are taken.
            var palette = new[]
            {
                new SKColor(0, 114, 178),
                new SKColor(230, 159, 0),
                new SKColor(0, 158, 115),
                new SKColor(214, 39, 40),
                new SKColor(204, 121, 167),
                new SKColor(86, 180, 233),
                new SKColor(200, 160, 20),
                new SKColor(80, 80, 80),
                new SKColor(148, 103, 189),
                new SKColor(31, 119, 180),
                new SKColor(255, 127, 14),
                new SKColor(44, 160, 44),
                new SKColor(23, 190, 207),
                new SKColor(140, 86, 75),
                new SKColor(227, 119, 194)
            };
            var channelColors = new Dictionary<string, SKColor>();

            var activeChannelsOrder = new List<string>();
            int colorIndex = 0;
            foreach (var columnName in fullCsvData.NumericColumnNames)
            {
                checkedListBox.Items.Add(columnName, false);
                // Colours are fixed per channel at load time by column position, so a channel
                // keeps its colour however the checks are toggled. The sixteenth channel reuses
                // the first colour.
                channelColors[columnName] = palette[colorIndex % palette.Length];
                colorIndex++;
            }

            int totalRows = fullCsvData.XLabels.Count;
            int windowSize = GetSavedWindowSize();
            // The index is set before SelectedIndexChanged is hooked, so the initial selection
            // neither re-saves the setting nor re-plots.
            comboWindowSize.SelectedIndex = Array.IndexOf(WindowSizePresets, windowSize);

            // The slider (window count) reflects the current window selection; rebuilding
            // it keeps it in step when "Rows per view" changes. With no real data, there
            // is one empty window and the slider holds the lone value 0.
            void RefreshTrackBarMaximum()
            {
                // For example, 12,345 rows with a window of 1,000 give 13 windows, so the slider
                // runs 0..12 and the last window holds 345 rows.
                int windowCount = totalRows == 0 ? 1 : (int)Math.Ceiling(totalRows / (double)windowSize);
                trackBarWindow.Maximum = Math.Max(0, windowCount - 1);
            }

            RefreshTrackBarMaximum();

            // When the data fits within the smallest preset there is nothing to page
            // through, so the range caption and the window size / slider controls are
            // hidden and the slider row collapses.
            bool showPaging = totalRows > WindowSizePresets.Min();
            labelRange.Visible = showPaging;
            labelWindowSize.Visible = showPaging;
            comboWindowSize.Visible = showPaging;
            trackBarWindow.Visible = showPaging;
            bottomLayoutPanel.RowStyles[1].Height = showPaging ? FooterSliderRow : 0;

            double lastDataMin = double.NaN;
            double lastDataMax = double.NaN;

            void UpdateChart()
            {
                // Only the current window's rows are passed on, so the axes, labels and series all
                // see the same slice.
                var windowedCsvData = GetWindowedCsvChartData(fullCsvData, trackBarWindow.Value, windowSize);

                // Track the plotted window's range across the *active* (checked) channels
                // only, so the min/max controls follow the axis the chart actually shows.
                double dataMin = double.PositiveInfinity;
                double dataMax = double.NegativeInfinity;
                // This list is in the order channels were checked, which also sets the series and
                // legend order.
                foreach (var columnName in activeChannelsOrder)
                {
                    if (!windowedCsvData.NumericSeries.TryGetValue(columnName, out var values)) continue;
                    foreach (var value in values)
                    {
                        if (!value.HasValue) continue;
                        if (value.Value < dataMin) dataMin = value.Value;
                        if (value.Value > dataMax) dataMax = value.Value;
                    }
                }

                // NaN means no checked channel had a value in this window. The auto-scale handler
                // then skips seeding the manual range.
                lastDataMin = double.IsPositiveInfinity(dataMin) ? double.NaN : dataMin;
                lastDataMax = double.IsNegativeInfinity(dataMax) ? double.NaN : dataMax;

                // With auto-scale on, LiveCharts fits the Y axis on every update. With it
                // off, the chart is clamped to the user's manual Y min/max instead.
                double? manualYMin = null;
                double? manualYMax = null;
                // The manual limits apply only when min is below max. Otherwise both stay null and
                // the axis fits itself as in auto mode.
                if (!checkAutoScaleY.Checked && numYMin.Value < numYMax.Value)
                {
                    manualYMin = (double)numYMin.Value;
                    manualYMax = (double)numYMax.Value;
                }

                ConfigureAxes(chart, windowedCsvData, manualYMin, manualYMax);
                UpdateRangeLabel(labelRange, trackBarWindow.Value, windowSize, totalRows);

                // One solid polyline per checked channel, with markers once the window is
                // small enough (the larger sizes would turn every marker into a blob).
                var seriesList = new List<ISeries>();
                // The marker threshold depends on the rows actually plotted, so the short last
                // window of a large file can show markers even at a large window size.
                bool useMarkers = windowedCsvData.XLabels.Count <= 150;

                foreach (var col in activeChannelsOrder)
                {
                    // A channel missing from the window still gets an empty series, so it keeps
                    // its place in the legend.
                    if (!windowedCsvData.NumericSeries.TryGetValue(col, out var values))
                    {
                        values = new List<double?>();
                    }

                    SKColor stroke = channelColors.TryGetValue(col, out var c) ? c : palette[0];

                    // Null values are cells that did not parse. Null splitting leaves them as
                    // breaks in the line rather than bridging or dropping them.
                    seriesList.Add(new LineSeries<double?>
                    {
                        Name = col,
                        Values = values,
                        Fill = null,
                        LineSmoothness = 0,
                        GeometrySize = useMarkers ? 8 : 0,
                        Stroke = new SolidColorPaint(stroke) { StrokeThickness = 3 },
                        GeometryFill = new SolidColorPaint(stroke),
                        GeometryStroke = new SolidColorPaint(SKColors.White) { StrokeThickness = 2 },
                        EnableNullSplitting = true
                    });
                }

                // Every update replaces the whole series set, so each change re-plots from
                // scratch.
                chart.Series = seriesList.ToArray();
            }

            checkedListBox.ItemCheck += (sender, e) =>
            {
                // ItemCheck fires just before the check state is updated.
                string? tag = checkedListBox.Items[e.Index]?.ToString();
                if (!string.IsNullOrWhiteSpace(tag))
                {
                    if (e.NewValue == CheckState.Checked)
                    {
                        // The Contains guard keeps each channel in the active list at most once.
                        if (!activeChannelsOrder.Contains(tag))
                            activeChannelsOrder.Add(tag);
                    }
                    else
                    {
                        activeChannelsOrder.Remove(tag);
                    }
                }

                // BeginInvoke lets the checked list settle before re-plotting.
                tabPage.BeginInvoke(new Action(UpdateChart));
            };

            trackBarWindow.Scroll += (sender, e) =>
            {
                UpdateChart();
            };

            // --- Y scale controls -------------------------------------------------
            // "Auto-scale Y" lets LiveCharts fit the axis to the data; switching it off
            // enables Y min/max numeric spinners that clamp the axis instead. Every
            // change re-plots the window through the same UpdateChart path.
            bool updatingYControls = false;

            checkAutoScaleY.CheckedChanged += (sender, e) =>
            {
                bool auto = checkAutoScaleY.Checked;
                numYMin.Enabled = !auto;
                numYMax.Enabled = !auto;

                // Seed the manual range from the plotted window when auto-scale is
                // switched off, so the chart does not jump.
                if (!auto && !double.IsNaN(lastDataMin) && !double.IsNaN(lastDataMax)
                    && lastDataMax >= lastDataMin)
                {
                    // The seed is widened outward to whole numbers and clamped to the spinner
                    // limits, so every point in the window stays inside the manual range.
                    decimal min = ClampToNumeric(numYMin, Math.Floor(lastDataMin));
                    decimal max = ClampToNumeric(numYMax, Math.Ceiling(lastDataMax));
                    // Flat data gives equal floor and ceiling values (for example, 5.0 gives 5 and
                    // 5). Forcing max above min keeps the manual range usable, since equal limits
                    // are ignored.
                    if (max <= min && min + 1 <= numYMax.Maximum) max = min + 1;
                    else if (max <= min) min = max - 1;

                    // The flag stops the two Value assignments from each triggering a re-plot. A
                    // single UpdateChart runs at the end instead.
                    updatingYControls = true;
                    numYMin.Value = min;
                    numYMax.Value = max;
                    updatingYControls = false;
                }

                UpdateChart();
            };

            void OnYRangeChanged(object? sender, EventArgs e)
            {
                // While auto-scale is on, the spinners are disabled and have no effect, so
                // changing them would only cause a needless re-plot.
                if (updatingYControls || checkAutoScaleY.Checked)
                    return;
                UpdateChart();
            }

            numYMin.ValueChanged += OnYRangeChanged;
            numYMax.ValueChanged += OnYRangeChanged;

            comboWindowSize.SelectedIndexChanged += (sender, e) =>
            {
                int newWindowSize = WindowSizePresets[comboWindowSize.SelectedIndex];
                // Re-selecting the current size does nothing: no save and no re-plot.
                if (newWindowSize == windowSize)
                    return;

                // Keep approximately the same insertion point in the csv file. e.g. at
                // 25k of 100k rows with a 1k window, the new start is 25k/500 = 50.
                int oldStartRow = trackBarWindow.Value * windowSize;

                windowSize = newWindowSize;
                // Persist the chosen size so the next run (and the next opened csv file)
                // starts where this one left off.
                Properties.Settings.Default.ChartWindowSize = newWindowSize;
                Properties.Settings.Default.Save();

                // The maximum must be rebuilt before Value is set. TrackBar rejects a value above
                // its maximum, which is also why the new index is clamped.
                RefreshTrackBarMaximum();
                trackBarWindow.Value = Math.Min(oldStartRow / windowSize, trackBarWindow.Maximum);
                UpdateChart();
            };

            mainSplitContainer.Panel1.Controls.Add(checkedListBox);

            // Left pane: checkbox channels visible
            // Right pane: plot the chart always, and the wind rose too, when the data
            // has a recognized wind speed/direction pair.
            var windChannels = WindChannels.Find(fullCsvData.NumericColumnNames);
            BuildChartPanes(mainSplitContainer, chartLayoutPanel, labelRange, fullCsvData, windChannels, SourceLabel);

            tabPage.Controls.Add(mainSplitContainer);

            UI.PageStyle.ListCard(mainSplitContainer.Panel1, checkedListBox, Properties.Resources.Common_Channels);

            // A 12px gap on the right of the channel list separates it from the chart.
            mainSplitContainer.Panel1.Padding = new Padding(0, 0, 12, 0);

            mainSplitContainer.Panel2.Padding = new Padding(0);

            mainSplitContainer.BackColor = Color.White;

            // The left pane is given its 200px width the first time the split is wider
            // than 260px; the handler then unhooks itself.
            void InitializeSplitterWidth(object? sender, EventArgs e)
            {
                // Until the split is laid out wider than 260px, setting the 200px distance would
                // not leave room for the chart, so the handler waits.
                if (mainSplitContainer.Width <= 260)
                    return;

                mainSplitContainer.SplitterDistance = ChannelColumnWidth;
                // Unhooking after the first fit means later resizes, and any splitter the user
                // drags, are not overridden.
                mainSplitContainer.Resize -= InitializeSplitterWidth;
            }

            mainSplitContainer.Resize += InitializeSplitterWidth;

            // This first plot runs with no channels checked, so it only sets the axes and the
            // range caption.
            UpdateChart();

            return tabPage;
        }

        // Utility method to safely clamp a double to a numeric control's valid range
        private static decimal ClampToNumeric(NumericUpDown control, double value)
        {
            // NaN maps to the minimum, so the spinner always receives a valid decimal.
            if (double.IsNaN(value)) return control.Minimum;
            if (value <= (double) control.Minimum) return control.Minimum;
            if (value >= (double) control.Maximum) return control.Maximum;
            return (decimal) value;
        }

        // Fills the split's right pane with the chart, and with a chart/wind-rose view
        // toggle when a wind speed/direction channel pair is present.
        private static void BuildChartPanes(SplitContainer split, Control chartPane,
                                            Label rangeLabel, CsvChartData csvData,
                                            WindChannelPair? channels, string sourceLabel)
        {
            var toggleStrip = new Panel
            {
                Dock = DockStyle.Top,
                Height = ViewToggleStripHeight,
                BackColor = Color.White,
                Padding = new Padding(0, 0, 2, 0)  // keeps the range caption's right edge off the pane border
            };
            toggleStrip.Controls.Add(rangeLabel);

            if (channels == null)
            {
                // No wind pair: the strip only carries the range caption and can
                // come out entirely when that caption is hidden too -- which it is
                // when the whole csv file fits in one window (see showPaging above).
                toggleStrip.Visible = rangeLabel.Visible;
                split.Panel2.Controls.Add(chartPane);
                split.Panel2.Controls.Add(toggleStrip);
                // Moving the strip to the last child index makes WinForms dock it first. The Top
                // strip then claims its height before the Fill pane takes the rest.
                split.Panel2.Controls.SetChildIndex(toggleStrip, split.Panel2.Controls.Count - 1);
                return;
            }

            var rose = new WindRoseControl
            {
                Dock = DockStyle.Fill,
                SourceLabel = sourceLabel
            };

            var roseFrame = new Panel { Dock = DockStyle.Fill, Margin = new Padding(0), Visible = false };
            roseFrame.Controls.Add(rose);
            UI.PageStyle.FrameHost(roseFrame);

            var panes = new Panel { Dock = DockStyle.Fill, BackColor = Color.White };
            panes.Controls.Add(roseFrame);
            // Both hosts fill the same panel, so the toggle handler must keep exactly one visible.
            panes.Controls.Add(chartPane);

            var toggle = new UI.SegmentedToggle
            {
                Segments = new[] { Properties.Resources.Charts_ViewChart, Properties.Resources.Charts_ViewWindRose },
                Location = new Point(0, 4)
            };
            toggleStrip.Controls.Add(toggle);

            split.Panel2.Controls.Add(panes);
            split.Panel2.Controls.Add(toggleStrip);
            split.Panel2.Controls.SetChildIndex(toggleStrip, split.Panel2.Controls.Count - 1);

            bool binned = false;
            // This is captured before any toggle, so returning to the chart restores the caption
            // only if paging wanted it.
            bool rangeLabelWanted = rangeLabel.Visible;
            toggle.SelectedIndexChanged += async (_, _) =>
            {
                bool roseSelected = toggle.SelectedIndex == 1;

                // The range caption belongs to the chart view only.
                rangeLabel.Visible = rangeLabelWanted && !roseSelected;

                // Only the chosen view is visible: the two pane hosts can overlap.
                if (roseSelected)
                {
                    chartPane.Visible = false;
                    roseFrame.Visible = true;
                }
                else
                {
                    roseFrame.Visible = false;
                    chartPane.Visible = true;
                }

                // The channel list is chart-view only -- the wind rose plots every
                // record in the file and takes the full width.
                split.Panel1Collapsed = roseSelected;

                // The rose is binned only once, on first selection. Later toggles reuse the built
                // data, since the file contents do not change.
                if (!roseSelected || binned)
                    return;

                binned = true;
                // The rose uses the full file's series, not the current window, so it ignores the
                // slider.
                var speeds = csvData.NumericSeries[channels.SpeedHeader];
                var directions = csvData.NumericSeries[channels.DirectionHeader];
                // Binning runs off the UI thread. The await resumes on the UI context before
                // rose.Data is assigned.
                rose.Data = await Task.Run(() => WindRoseData.Build(channels, speeds, directions));
            };
        }

        private void ConfigureAxes(CartesianChart chart, CsvChartData csvData, double? yMin = null, double? yMax = null)
        {
            // Separator lines use the hairline colour so they read as grid
            // guidance rather than chart content.
            var separatorColor = ToSkia(UI.Theme.Hairline);
            var labelColor = ToSkia(UI.Theme.MutedGray);
            var nameColor = ToSkia(UI.Theme.BodyGray);

            // Axis captions come from localized resources, which cannot be assumed
            // to be ASCII, so each gets a typeface that can draw it.
            string xAxisName = Properties.Resources.Charts_AxisTime;
            string yAxisName = Properties.Resources.Charts_AxisValue;
            var xAxisTypeface = ResolveTypeface(xAxisName);
            var yAxisTypeface = ResolveTypeface(yAxisName);

            chart.XAxes = new[]
            {
                new Axis
                {
                    // The labels are the current window's slice, so label positions line up with
                    // the windowed series values.
                    Name = xAxisName,
                    Labels = csvData.XLabels,
                    LabelsRotation = 20,
                    TextSize = 11,
                    SeparatorsPaint = new SolidColorPaint(separatorColor),
                    SubseparatorsPaint = null,
                    LabelsPaint = new SolidColorPaint(labelColor) { SKTypeface = xAxisTypeface },
                    NamePaint = new SolidColorPaint(nameColor) { SKTypeface = xAxisTypeface }
                }
            };
            chart.YAxes = new[]
            {
                new Axis
                {
                    Name = yAxisName,
                    MinLimit = yMin,
                    MaxLimit = yMax,
                    TextSize = 11,
                    SeparatorsPaint = new SolidColorPaint(separatorColor),
                    SubseparatorsPaint = null,
                    LabelsPaint = new SolidColorPaint(labelColor) { SKTypeface = yAxisTypeface },
                    NamePaint = new SolidColorPaint(nameColor) { SKTypeface = yAxisTypeface }
                }
            };
        }

        // Converts a GDI+ colour to an opaque Skia colour.
        private static SKColor ToSkia(Color color)
        {
            // Alpha is dropped, so every theme colour paints fully opaque.
            return new SKColor(color.R, color.G, color.B);
        }

        // The default typeface for ASCII; otherwise the face the font manager matches
        // to the string's first non-ASCII character.
        private static SKTypeface ResolveTypeface(string sample)
        {
            foreach (char c in sample)
            {
                // Only the first non-ASCII character picks the face. If the font manager finds no
                // match, the default face is used.
                if (c > 127)
                    return SKFontManager.Default.MatchCharacter(c) ?? SKTypeface.Default;
            }

            return SKTypeface.Default;
        }

        private static Label NewControlCaption(string text)
        {
            return new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleRight,
                Font = UI.PageStyle.CaptionFont,
                ForeColor = UI.Theme.BodyGray,
                Text = text,
                Margin = new Padding(0, 0, 6, 0)
            };
        }

        private static NumericUpDown NewRangeField()
        {
            var numeric = new NumericUpDown
            {
                DecimalPlaces = 2,
                Minimum = -1_000_000,
                Maximum = 1_000_000,
                Width = 74,
                Enabled = false,
                Margin = new Padding(0, 2, 12, 0)
            };
            UI.PageStyle.StyleInput(numeric);
            return numeric;
        }

        private void UpdateRangeLabel(Label labelRange, int windowIndex, int windowSize, int totalRows)
        {
            if (totalRows <= 0)
            {
                SetRangeText(labelRange, string.Format(Properties.Resources.Charts_DataRowsRange, 0, 0, 0));
                return;
            }

            // Rows shown are 1-based. For example, window 12 of 1,000 rows each over 12,345 rows
            // reads 12,001 to 12,345.
            int startRow = windowIndex * windowSize + 1;
            int endRow = Math.Min((windowIndex + 1) * windowSize, totalRows);
            SetRangeText(labelRange, string.Format(Properties.Resources.Charts_DataRowsRange, startRow.ToString("N0"), endRow.ToString("N0"), totalRows.ToString("N0")));
        }

        private static void SetRangeText(Label labelRange, string text)
        {
            labelRange.Text = text;
            // The caption is not auto-sized, so its width follows the measured text.
            labelRange.Width = TextRenderer.MeasureText(text, labelRange.Font).Width + RangeLabelPad;
        }

        // The rows of one window (and the matching slice of every channel).
        private CsvChartData GetWindowedCsvChartData(CsvChartData sourceData, int windowIndex, int windowSize)
        {
            var windowed = new CsvChartData();
            if (sourceData == null || sourceData.XLabels.Count == 0) return windowed;

            int start = windowIndex * windowSize;
            // A window index past the data gives an empty slice rather than throwing.
            if (start >= sourceData.XLabels.Count) return windowed;

            int end = Math.Min(start + windowSize, sourceData.XLabels.Count);
            // Each call copies the slice into new lists, so the full data is never changed by
            // plotting.
            windowed.XLabels = sourceData.XLabels.Skip(start).Take(end - start).ToList();
            foreach (var columnName in sourceData.NumericColumnNames)
            {
                windowed.NumericColumnNames.Add(columnName);
                windowed.NumericSeries[columnName] = sourceData.NumericSeries[columnName].Skip(start).Take(end - start).ToList();
            }

            return windowed;
        }

        // Reads the csv file off the UI thread: the first column holds the x labels
        // (timestamps shortened to month-day and time), every other named column is a
        // channel whose unparsable cells become gaps.
        private async Task<CsvChartData> LoadCsvChartDataAsync(string filePath)
        {
            return await Task.Run(() =>
            {
                // The whole file is held in memory. Every row is kept, and only the view is
                // windowed.
                var lines = File.ReadAllLines(filePath);
                var data = new CsvChartData();
                if (lines.Length == 0) return data;

                var headers = lines[0].Split(',');
                if (headers.Length == 0) return data;

                int labelColumn = 0;
                // Column 0 is the label column and is never a channel. Columns with blank headers
                // are skipped, both here and per row.
                for (int i = 1; i < headers.Length; i++)
                {
                    string name = headers[i].Trim();
                    if (string.IsNullOrWhiteSpace(name)) continue;
                    data.NumericColumnNames.Add(name);
                    data.NumericSeries[name] = new List<double?>();
                }

                for (int row = 1; row < lines.Length; row++)
                {
                    string line = lines[row];
                    if (string.IsNullOrWhiteSpace(line)) continue;

                    var cells = line.Split(',');
                    // Rows with more cells than the header are dropped whole. Rows with fewer
                    // cells keep their label and get null for the missing channels.
                    if (cells.Length > headers.Length) continue;

                    string rawLabel = cells.Length > labelColumn ? cells[labelColumn].Trim() : "";
                    string label = rawLabel;
                    // Timestamps parse with the current culture. A label that does not parse is
                    // kept as written, so non-time x values still show.
                    if (DateTime.TryParse(rawLabel, out var timestamp))
                        label = timestamp.ToString("MM-dd HH:mm");
                    data.XLabels.Add(label);

                    for (int col = 1; col < headers.Length; col++)
                    {
                        string name = headers[col].Trim();
                        if (string.IsNullOrWhiteSpace(name)) continue;

                        double? value = null;
                        // Values parse with the invariant culture, so '.' is the decimal mark
                        // whatever the user's locale. NumberStyles.Any also accepts signs,
                        // exponents and currency symbols.
                        if (cells.Length > col && double.TryParse(cells[col].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out var parsed))
                            value = parsed;
                        // Every channel gains exactly one entry per kept row, so each series stays
                        // the same length as XLabels. The windowing relies on this.
                        data.NumericSeries[name].Add(value);
                    }
                }

                return data;
            });
        }
    }
}
