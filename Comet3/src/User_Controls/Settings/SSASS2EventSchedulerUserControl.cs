/*
 * Builds a schedule of sampling events for one instrument and saves it to disk. The user picks a
 * start time, a duration in days, hours and minutes, and one or more filter channels. Each Add
 * click puts one grid row per checked channel, and those rows share a group key. Remove buttons
 * delete a whole group and Clear All empties the grid. Save writes a comma-separated schedule file
 * and then a JSON file beside it that merges rows by group key. The grid is the only state, both
 * writers read cells by position, and the JSON step parses the duration text that the add step
 * built.
 */
using Comet3.RetrieveData;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Windows.Forms;

namespace Comet3.User_Controls.Settings
{
    /// <summary>
    /// Per-instrument event scheduler for filter channel sampling.
    /// Events are collected in a grid and saved as a schedule file and a JSON file.
    /// </summary>
    public class SSASS2EventSchedulerUserControl : UserControl, ISettingsControl
    {
        /// <summary>
        /// Disposed in Dispose only when it is non-null.
        /// </summary>
        private IContainer? components;

        #region UI Control Declarations

        /// <summary>
        /// Each control field is assigned in InitializeComponent, which the constructor calls
        /// first, so the null-forgiving initializers hold once construction finishes.
        /// </summary>
        private Panel panel9 = null!;
        private DataGridView dataGridViewEvents = null!;
        private Panel panel10 = null!;
        private Label label12 = null!;
        private TextBox textBoxSerialNumber = null!;
        private Label label11 = null!;
        private Panel panel11 = null!;
        private Label labelStopTime = null!;
        private Label label15 = null!;
        private Panel panel12 = null!;
        private NumericUpDown numericUpDownDurationMinutes = null!;
        private Label label16 = null!;
        private Panel panel13 = null!;
        private NumericUpDown numericUpDownDurationHours = null!;
        private Label label17 = null!;
        private Panel panel14 = null!;
        private NumericUpDown numericUpDownDurationDays = null!;
        private Label label18 = null!;
        private Label label19 = null!;
        private DateTimePicker dateTimePickerStartTime = null!;
        private Label label20 = null!;
        private Panel panel16 = null!;
        private Button buttonSaveToUSB = null!;
        private Panel panel15 = null!;
        private Button buttonClearAll = null!;
        private Button buttonAddEvent = null!;
        private Splitter splitter1 = null!;
        private FlowLayoutPanel flowLayoutPanelFilters = null!;
        private CheckBox checkBoxFilter1 = null!;
        private CheckBox checkBoxFilter2 = null!;
        private CheckBox checkBoxFilter3 = null!;
        private CheckBox checkBoxFilter4 = null!;
        private CheckBox checkBoxFilter5 = null!;
        private CheckBox checkBoxFilter6 = null!;
        private CheckBox checkBoxFilter7 = null!;
        private CheckBox checkBoxFilter8 = null!;
        /// <summary>
        /// The columns are added to the grid in the order ColumnGroup, dataGridViewTextBoxColumn1,
        /// dataGridViewTextBoxColumn2, ColumnStopTime, ColumnFilterNumber,
        /// dataGridViewTextBoxColumn3, ColumnRemote. That order fixes the cell indices 0 to 6 that
        /// every handler and writer here uses.
        /// </summary>
        private DataGridViewTextBoxColumn ColumnGroup = null!;
        private DataGridViewTextBoxColumn ColumnStopTime = null!;
        private DataGridViewTextBoxColumn ColumnFilterNumber = null!;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2 = null!;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3 = null!;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1 = null!;
        private DataGridViewButtonColumn ColumnRemote = null!;

        #endregion

        public SSASS2EventSchedulerUserControl()
        {
            // Must come before every line below, because it creates the controls they subscribe
            // to.
            InitializeComponent();

            // Repeats the designer setting. With no placeholder row, every row in the grid is a
            // real event.
            this.dataGridViewEvents.AllowUserToAddRows = false;
            // The null-forgiving operator only quiets the nullability mismatch between these
            // handlers' non-nullable sender and the event delegate.
            this.buttonAddEvent.Click += ButtonAddEvent_Click!;
            this.buttonClearAll.Click += ButtonClearAll_Click!;
            this.buttonSaveToUSB.Click += ButtonSaveToUSB_Click!;
            this.dataGridViewEvents.CellClick += DataGridViewEvents_CellClick!;
            // Attaches the filter ID editor to column 5, the "Filter ID" column.
            FilterIdCellEditor.Attach(this.dataGridViewEvents, filterIdColumn: 5, FilterIdCellEditor.Rules.Sass(0));

            // All four time inputs share one handler, so the stop label follows any change to the
            // start or to the duration parts.
            this.dateTimePickerStartTime.ValueChanged += TimeControls_ValueChanged!;
            this.numericUpDownDurationDays.ValueChanged += TimeControls_ValueChanged!;
            this.numericUpDownDurationHours.ValueChanged += TimeControls_ValueChanged!;
            this.numericUpDownDurationMinutes.ValueChanged += TimeControls_ValueChanged!;

            // All eight boxes share one handler that recomputes every pair, so the source box is
            // never inspected.
            this.checkBoxFilter1.CheckedChanged += CheckBoxFilters_CheckedChanged!;
            this.checkBoxFilter2.CheckedChanged += CheckBoxFilters_CheckedChanged!;
            this.checkBoxFilter3.CheckedChanged += CheckBoxFilters_CheckedChanged!;
            this.checkBoxFilter4.CheckedChanged += CheckBoxFilters_CheckedChanged!;
            this.checkBoxFilter5.CheckedChanged += CheckBoxFilters_CheckedChanged!;
            this.checkBoxFilter6.CheckedChanged += CheckBoxFilters_CheckedChanged!;
            this.checkBoxFilter7.CheckedChanged += CheckBoxFilters_CheckedChanged!;
            this.checkBoxFilter8.CheckedChanged += CheckBoxFilters_CheckedChanged!;

            // The start time defaults to midnight today. The label is refreshed here as well,
            // because the value may not change and the handler may not fire.
            this.dateTimePickerStartTime.Value = DateTime.Today;
            UpdateStopTimeLabel();
        }

        /// <summary>
        /// The text set here becomes the suggested file name in the save dialog, so an empty value
        /// suggests just ".sch".
        /// </summary>
        public void SetSerialNumber(string serialNumber)
        {
            if (this.textBoxSerialNumber != null)
            {
                this.textBoxSerialNumber.Text = serialNumber;
            }
        }

        #region ISettingsControl Implementation

        /// <summary>
        /// Nothing is read from the settings dictionary, so the grid is never filled from the
        /// monitor.
        /// </summary>
        public void BindSettings(Dictionary<string, string> settings)
        {
            // Events are staged locally and only written when "Save to USB" is clicked.
            // Intentionally empty – nothing is synced directly to the monitor.
        }

        public Dictionary<string, string> GetPendingChanges()
        {
            // This control never syncs settings directly, so callers must not ask it for pending
            // changes.
            throw new InvalidOperationException(Properties.Resources.Scheduler_NoDirectSync);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Ignores its arguments and always recomputes from the current control values.
        /// </summary>
        private void TimeControls_ValueChanged(object sender, EventArgs e)
        {
            UpdateStopTimeLabel();
        }

        /// <summary>
        /// Shows start plus duration to the minute. With the default of one day, a midnight start
        /// shows the next day at 00:00.
        /// </summary>
        private void UpdateStopTimeLabel()
        {
            DateTime startTime = dateTimePickerStartTime.Value;
            // The spinner values are decimals cast to int. With 1 day, 2 hours and 30 minutes and
            // a start at 08:00, the label shows the next day at 10:30.
            TimeSpan duration = new TimeSpan(
                (int)numericUpDownDurationDays.Value,
                (int)numericUpDownDurationHours.Value,
                (int)numericUpDownDurationMinutes.Value,
                0);

            DateTime stopTime = startTime.Add(duration);
            // Seconds are dropped from the label even though the start picker displays them.
            labelStopTime.Text = stopTime.ToString("yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// Validates the selection and duration, appends one row per checked channel, and then
        /// clears the checkboxes. An invalid input shows a warning and adds nothing.
        /// </summary>
        private void ButtonAddEvent_Click(object sender, EventArgs e)
        {
            // Checked channels are collected in ascending order, so the rows of one add appear as
            // 1 to 8 in that order.
            var selectedFilters = new List<int>();
            if (checkBoxFilter1.Checked) selectedFilters.Add(1);
            if (checkBoxFilter2.Checked) selectedFilters.Add(2);
            if (checkBoxFilter3.Checked) selectedFilters.Add(3);
            if (checkBoxFilter4.Checked) selectedFilters.Add(4);
            if (checkBoxFilter5.Checked) selectedFilters.Add(5);
            if (checkBoxFilter6.Checked) selectedFilters.Add(6);
            if (checkBoxFilter7.Checked) selectedFilters.Add(7);
            if (checkBoxFilter8.Checked) selectedFilters.Add(8);

            if (selectedFilters.Count == 0)
            {
                MessageBox.Show(Properties.Resources.Scheduler_SelectFilterChannel, Properties.Resources.Scheduler_MissingChannels_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The picker value can carry seconds. The grid text below writes a literal ":00" for
            // seconds, but the Unix group key keeps them, so two starts in the same minute with
            // different seconds form separate groups.
            DateTime startTime = dateTimePickerStartTime.Value;
            TimeSpan duration = new TimeSpan(
                (int)numericUpDownDurationDays.Value,
                (int)numericUpDownDurationHours.Value,
                (int)numericUpDownDurationMinutes.Value,
                0);

            // The spinners cannot go below zero (maximums 365 days, 23 hours, 59 minutes), so this
            // only rejects the all-zero case.
            if (duration.TotalMinutes <= 0)
            {
                MessageBox.Show(Properties.Resources.Scheduler_DurationGreaterThanZero, Properties.Resources.Scheduler_InvalidDuration_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The stop time is stored in the grid for display only. Neither writer reads cell 3.
            DateTime stopTime = startTime.Add(duration);
            // The group key is the start time as Unix seconds. Every row added in one click shares
            // it, and a later add with the same start time joins that group, so removal and JSON
            // aggregation treat the two adds as one event.
            long startTimestamp = new DateTimeOffset(startTime).ToUnixTimeSeconds();

            // With channels 2 and 6 checked and a duration of 1 day, 2 hours and 5 minutes, two
            // rows are added with the same key and the duration text "01 d 02 h 05 m". A 365-day
            // duration prints as "365 d".
            foreach (int filterNum in selectedFilters)
            {
                // Cell order is fixed: 0 group key, 1 start, 2 duration, 3 stop, 4 channel, 5
                // filter ID (seeded with the channel number), 6 remove button. GenerateUsbFile,
                // GenerateJsonFile and the filter ID editor on index 5 all read cells by these
                // positions.
                dataGridViewEvents.Rows.Add(
                    startTimestamp.ToString(),
                    startTime.ToString("yyyy-MM-dd HH:mm:00"),
                    $"{(int)duration.TotalDays:00} d {duration.Hours:00} h {duration.Minutes:00} m",
                    stopTime.ToString("yyyy-MM-dd HH:mm:00"),
                    filterNum.ToString(),
                    filterNum.ToString(),
                    Properties.Resources.Scheduler_DeleteGroupButton
                );
            }

            // Unchecking fires CheckedChanged, which re-enables every paired box for the next
            // event.
            checkBoxFilter1.Checked = false;
            checkBoxFilter2.Checked = false;
            checkBoxFilter3.Checked = false;
            checkBoxFilter4.Checked = false;
            checkBoxFilter5.Checked = false;
            checkBoxFilter6.Checked = false;
            checkBoxFilter7.Checked = false;
            checkBoxFilter8.Checked = false;
        }

        /// <summary>
        /// Removes every row, whatever its group, and only after the user answers Yes.
        /// </summary>
        private void ButtonClearAll_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show(Properties.Resources.Scheduler_ConfirmClearAll, Properties.Resources.Scheduler_ClearAll_Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {
                dataGridViewEvents.Rows.Clear();
            }
        }

        private void DataGridViewEvents_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the Remove button column reacts. Header clicks (row index -1) are ignored.
            if (e.RowIndex >= 0 && !dataGridViewEvents.Rows[e.RowIndex].IsNewRow && dataGridViewEvents.Columns[e.ColumnIndex] is DataGridViewButtonColumn)
            {
                // The key is read from the clicked row. Every row sharing it is removed, not just
                // the clicked one.
                var groupKey = dataGridViewEvents.Rows[e.RowIndex].Cells[0].Value?.ToString() ?? "";
                // The question is asked once per click, and nothing is removed on No.
                DialogResult res = MessageBox.Show(Properties.Resources.Scheduler_ConfirmDeleteGroup, Properties.Resources.Scheduler_DeleteRecords_Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                if (res == DialogResult.Yes)
                {
                    // Walks backwards so that RemoveAt does not shift rows that have not been
                    // checked yet.
                    for (int i = dataGridViewEvents.Rows.Count - 1; i >= 0; i--)
                    {
                        if (dataGridViewEvents.Rows[i].Cells[0].Value?.ToString() == groupKey)
                            dataGridViewEvents.Rows.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// The Enabled values are derived from Checked states only, so the order of these
        /// assignments does not matter.
        /// </summary>
        private void CheckBoxFilters_CheckedChanged(object sender, EventArgs e)
        {
            // Channels are paired 1/5, 2/6, 3/7 and 4/8. Each box is disabled while its partner is
            // checked, so both can never be selected at once.
            this.checkBoxFilter5.Enabled = !checkBoxFilter1.Checked;
            this.checkBoxFilter1.Enabled = !checkBoxFilter5.Checked;

            this.checkBoxFilter6.Enabled = !checkBoxFilter2.Checked;
            this.checkBoxFilter2.Enabled = !checkBoxFilter6.Checked;

            this.checkBoxFilter7.Enabled = !checkBoxFilter3.Checked;
            this.checkBoxFilter3.Enabled = !checkBoxFilter7.Checked;

            this.checkBoxFilter8.Enabled = !checkBoxFilter4.Checked;
            this.checkBoxFilter4.Enabled = !checkBoxFilter8.Checked;
        }

        /// <summary>
        /// Requires at least one row, asks for a path, and then writes the schedule file followed
        /// by the JSON file. Cancelling the dialog writes nothing.
        /// </summary>
        private void ButtonSaveToUSB_Click(object sender, EventArgs e)
        {
            // AllowUserToAddRows is false, so a count of zero means there are no events at all.
            if (dataGridViewEvents.Rows.Count == 0)
            {
                MessageBox.Show(Properties.Resources.Scheduler_NoEventsToSave, Properties.Resources.Scheduler_EmptySchedule_Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The using block disposes the dialog however the branch below exits.
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = Properties.Resources.Scheduler_FilterEventScheduleSimple;
                // The suggested name is the instrument serial number with the .sch extension.
                saveFileDialog.FileName = textBoxSerialNumber.Text.Trim() + ".sch";
                saveFileDialog.Title = Properties.Resources.Scheduler_SaveTitle;

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // Any exception from either writer, including a parse failure in
                        // GenerateJsonFile, is caught below and shown with its message.
                        GenerateUsbFile(saveFileDialog.FileName);
                        // The JSON file goes beside the schedule file with the same name. If the
                        // JSON write throws, the schedule file already written stays on disk and
                        // the error box is shown.
                        string jsonPath = System.IO.Path.ChangeExtension(saveFileDialog.FileName, ".json");
                        GenerateJsonFile(jsonPath);
                        MessageBox.Show(Properties.Resources.Scheduler_SaveSuccess, Properties.Resources.Common_Success, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        // The exception message is inserted into the resource format string.
                        MessageBox.Show(string.Format(Properties.Resources.Scheduler_SaveFailed, ex.Message), Properties.Resources.Scheduler_SaveError_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        #endregion

        #region File Generation

        /// <summary>
        /// Writes one text line per grid row, in grid order. A row from channel 3 looks like
        /// "&lt;key&gt;,3,&lt;filter ID&gt;,&lt;start&gt;,01 d 00 h 00 m,". Rows of the same group
        /// stay as separate lines here.
        /// </summary>
        private void GenerateUsbFile(string filePath)
        {
            StringBuilder sb = new StringBuilder();
            foreach (DataGridViewRow row in dataGridViewEvents.Rows)
            {
                // Skips the placeholder row if the grid ever shows one.
                if (!row.IsNewRow)
                {
                    string cellGroupKey = row.Cells[0].Value?.ToString() ?? "";
                    string cellStartTime = row.Cells[1].Value?.ToString() ?? "";
                    string cellDuration = row.Cells[2].Value?.ToString() ?? "";
                    string cellFilter = row.Cells[4].Value?.ToString() ?? "";
                    // When the filter ID cell is empty, the channel number is written in its
                    // place.
                    string cellFilterId = row.Cells[5].Value?.ToString() ?? cellFilter;

                    // One line per row: group key, channel, filter ID, start, duration, followed
                    // by a trailing comma.
                    sb.AppendLine($"{cellGroupKey},{cellFilter},{cellFilterId},{cellStartTime},{cellDuration},");
                }
            }
            // Creates the file or overwrites an existing one. Each line ends with
            // Environment.NewLine from AppendLine.
            File.WriteAllText(filePath, sb.ToString());
        }

        /// <summary>
        /// Merges the rows into one SassEventDto per group key and writes them as an indented JSON
        /// array. Channel-specific data accumulates in FilterIDs and Canisters as each row of a
        /// group is visited.
        /// </summary>
        private void GenerateJsonFile(string filePath)
        {
            // Maps a group key to its entry so that later rows of the same group extend the first
            // one.
            var eventAggregator = new Dictionary<string, SassEventDto>();

            foreach (DataGridViewRow row in dataGridViewEvents.Rows)
            {
                if (!row.IsNewRow)
                {
                    string cellGroupKey = row.Cells[0].Value?.ToString() ?? "";
                    string cellStartTime = row.Cells[1].Value?.ToString() ?? "";
                    string cellDurationStr = row.Cells[2].Value?.ToString() ?? "";
                    string cellFilter = row.Cells[4].Value?.ToString() ?? "";
                    // Uses the same fallback to the channel number as the schedule file, so both
                    // files agree on filter IDs.
                    string cellFilterId = row.Cells[5].Value?.ToString() ?? cellFilter;

                    // Only the first row of a group sets the ID, start time and duration. Later
                    // rows with the same key only add their channel and filter ID.
                    if (!eventAggregator.ContainsKey(cellGroupKey))
                    {
                        // Splits the grid duration text built in ButtonAddEvent_Click. For
                        // example, "01 d 02 h 05 m" gives ["01", "02", "05"], which is 1 day, 2
                        // hours and 5 minutes. Changing that display format means changing this
                        // parse too.
                        string[] parts = cellDurationStr.Split(new[] { " d ", " h ", " m" }, StringSplitOptions.RemoveEmptyEntries);
                        // int.Parse throws FormatException if the text does not split into three
                        // numbers. That exception aborts the whole JSON write after the schedule
                        // file is already on disk.
                        TimeSpan duration = new TimeSpan(int.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2]), 0);

                        // A fresh Guid is made for each group on every save, so saving the same
                        // grid twice gives different IDs.
                        eventAggregator[cellGroupKey] = new SassEventDto
                        {
                            ID = Guid.NewGuid(),
                            StartTime = DateTime.Parse(cellStartTime),
                            Duration = duration
                        };
                    }

                    // A channel cell that is not a number adds nothing. Rows from the add step
                    // always hold 1 to 8.
                    if (int.TryParse(cellFilter, out int filterVal))
                    {
                        // Keyed by channel, so a duplicate channel within a group keeps the filter
                        // ID of the last row.
                        eventAggregator[cellGroupKey].FilterIDs[filterVal] = cellFilterId;
                        // Rebuilt after each channel so it stays sorted whatever the row order.
                        // For example, rows for channels 7 and 2 give "{2,7}".
                        eventAggregator[cellGroupKey].Canisters = "{" + string.Join(",", eventAggregator[cellGroupKey].FilterIDs.Keys.OrderBy(k => k)) + "}";
                    }
                }
            }

            var options = new JsonSerializerOptions { WriteIndented = true };
            // The list form makes the file a JSON array with one object per group, whose
            // properties are named as in SassEventDto.
            string jsonString = JsonSerializer.Serialize(eventAggregator.Values.ToList(), options);
            File.WriteAllText(filePath, jsonString);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// One entry in the JSON file. FilterIDs maps a channel number to its filter ID, and
        /// Canisters lists the same channels in ascending order.
        /// </summary>
        private class SassEventDto
        {
            /// <summary>
            /// Regenerated on each save and not stored in the grid.
            /// </summary>
            public Guid ID { get; set; }
            /// <summary>
            /// Parsed back from the grid text, so the seconds are always zero.
            /// </summary>
            public DateTime StartTime { get; set; }
            /// <summary>
            /// Rebuilt from the parsed day, hour and minute parts.
            /// </summary>
            public TimeSpan Duration { get; set; }
            public string Canisters { get; set; } = "";
            /// <summary>
            /// Channel number to filter ID. A later row of the same group with the same channel
            /// replaces the earlier value.
            /// </summary>
            public Dictionary<int, string> FilterIDs { get; set; } = new Dictionary<int, string>();
        }

        /// <summary>
        /// Releases the components container when it exists, and then lets the base class dispose
        /// the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components is not null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control. It sets the duration limits (365 days, 23 hours, 59
        /// minutes) with a default of 1 day, makes the grid read-only with no user-added rows, and
        /// adds the grid columns in the order that fixes the cell indices. The stop label text set
        /// here is replaced by the constructor's UpdateStopTimeLabel call.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Comet3.User_Controls.Settings.SSASS2EventSchedulerUserControl));
            panel9 = new Panel();
            dataGridViewEvents = new DataGridView();
            ColumnGroup = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            ColumnStopTime = new DataGridViewTextBoxColumn();
            ColumnFilterNumber = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            ColumnRemote = new DataGridViewButtonColumn();
            panel10 = new Panel();
            flowLayoutPanelFilters = new FlowLayoutPanel();
            checkBoxFilter1 = new CheckBox();
            checkBoxFilter2 = new CheckBox();
            checkBoxFilter3 = new CheckBox();
            checkBoxFilter4 = new CheckBox();
            checkBoxFilter5 = new CheckBox();
            checkBoxFilter6 = new CheckBox();
            checkBoxFilter7 = new CheckBox();
            checkBoxFilter8 = new CheckBox();
            label12 = new Label();
            textBoxSerialNumber = new TextBox();
            label11 = new Label();
            panel11 = new Panel();
            labelStopTime = new Label();
            label15 = new Label();
            panel12 = new Panel();
            numericUpDownDurationMinutes = new NumericUpDown();
            label16 = new Label();
            panel13 = new Panel();
            numericUpDownDurationHours = new NumericUpDown();
            label17 = new Label();
            panel14 = new Panel();
            numericUpDownDurationDays = new NumericUpDown();
            label18 = new Label();
            label19 = new Label();
            dateTimePickerStartTime = new DateTimePicker();
            label20 = new Label();
            panel16 = new Panel();
            buttonSaveToUSB = new Button();
            panel15 = new Panel();
            buttonClearAll = new Button();
            buttonAddEvent = new Button();
            splitter1 = new Splitter();
            panel9.SuspendLayout();
            ((ISupportInitialize)dataGridViewEvents).BeginInit();
            panel10.SuspendLayout();
            flowLayoutPanelFilters.SuspendLayout();
            panel11.SuspendLayout();
            panel12.SuspendLayout();
            ((ISupportInitialize)numericUpDownDurationMinutes).BeginInit();
            panel13.SuspendLayout();
            ((ISupportInitialize)numericUpDownDurationHours).BeginInit();
            panel14.SuspendLayout();
            ((ISupportInitialize)numericUpDownDurationDays).BeginInit();
            panel16.SuspendLayout();
            panel15.SuspendLayout();
            SuspendLayout();
            // 
            // panel9
            // 
            panel9.Controls.Add(dataGridViewEvents);
            panel9.Dock = DockStyle.Bottom;
            panel9.Location = new Point(0, 287);
            panel9.Name = "panel9";
            panel9.Padding = new Padding(5);
            panel9.Size = new Size(849, 250);
            panel9.TabIndex = 3;
            // 
            // dataGridViewEvents
            // 
            dataGridViewEvents.AllowUserToAddRows = false;
            dataGridViewEvents.AllowUserToDeleteRows = false;
            dataGridViewEvents.AllowUserToResizeColumns = false;
            dataGridViewEvents.AllowUserToResizeRows = false;
            dataGridViewEvents.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewEvents.Columns.AddRange(new DataGridViewColumn[] { ColumnGroup, dataGridViewTextBoxColumn1, dataGridViewTextBoxColumn2, ColumnStopTime, ColumnFilterNumber, dataGridViewTextBoxColumn3, ColumnRemote });
            dataGridViewEvents.Dock = DockStyle.Fill;
            dataGridViewEvents.Location = new Point(5, 5);
            dataGridViewEvents.Name = "dataGridViewEvents";
            dataGridViewEvents.ReadOnly = true;
            dataGridViewEvents.RowHeadersVisible = false;
            dataGridViewEvents.RowHeadersWidth = 10;
            dataGridViewEvents.Size = new Size(839, 240);
            dataGridViewEvents.TabIndex = 0;
            // 
            // ColumnGroup
            // 
            ColumnGroup.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColumnGroup.HeaderText = "Group";
            resources.ApplyResources(ColumnGroup, "ColumnGroup");
            ColumnGroup.Name = "ColumnGroup";
            ColumnGroup.ReadOnly = true;
            ColumnGroup.Width = 65;
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewTextBoxColumn1.HeaderText = "Start Time";
            resources.ApplyResources(dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            dataGridViewTextBoxColumn1.ReadOnly = true;
            dataGridViewTextBoxColumn1.Width = 79;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewTextBoxColumn2.HeaderText = "Duration";
            resources.ApplyResources(dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            dataGridViewTextBoxColumn2.ReadOnly = true;
            dataGridViewTextBoxColumn2.Width = 78;
            // 
            // ColumnStopTime
            // 
            ColumnStopTime.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColumnStopTime.HeaderText = "Stop Time";
            resources.ApplyResources(ColumnStopTime, "ColumnStopTime");
            ColumnStopTime.Name = "ColumnStopTime";
            ColumnStopTime.ReadOnly = true;
            ColumnStopTime.Width = 79;
            // 
            // ColumnFilterNumber
            // 
            ColumnFilterNumber.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColumnFilterNumber.HeaderText = "Filter Channel";
            resources.ApplyResources(ColumnFilterNumber, "ColumnFilterNumber");
            ColumnFilterNumber.Name = "ColumnFilterNumber";
            ColumnFilterNumber.ReadOnly = true;
            ColumnFilterNumber.Width = 97;
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewTextBoxColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn3.HeaderText = "Filter ID";
            resources.ApplyResources(dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // ColumnRemote
            // 
            ColumnRemote.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColumnRemote.HeaderText = "Remove";
            resources.ApplyResources(ColumnRemote, "ColumnRemote");
            ColumnRemote.Name = "ColumnRemote";
            ColumnRemote.ReadOnly = true;
            ColumnRemote.Resizable = DataGridViewTriState.True;
            ColumnRemote.SortMode = DataGridViewColumnSortMode.Automatic;
            ColumnRemote.Width = 75;
            // 
            // panel10
            // 
            panel10.Controls.Add(flowLayoutPanelFilters);
            panel10.Controls.Add(label12);
            panel10.Controls.Add(textBoxSerialNumber);
            panel10.Controls.Add(label11);
            panel10.Dock = DockStyle.Left;
            panel10.Location = new Point(0, 0);
            panel10.Name = "panel10";
            panel10.Padding = new Padding(3);
            panel10.Size = new Size(200, 284);
            panel10.TabIndex = 4;
            // 
            // flowLayoutPanelFilters
            // 
            flowLayoutPanelFilters.AutoScroll = true;
            flowLayoutPanelFilters.Controls.Add(checkBoxFilter1);
            flowLayoutPanelFilters.Controls.Add(checkBoxFilter2);
            flowLayoutPanelFilters.Controls.Add(checkBoxFilter3);
            flowLayoutPanelFilters.Controls.Add(checkBoxFilter4);
            flowLayoutPanelFilters.Controls.Add(checkBoxFilter5);
            flowLayoutPanelFilters.Controls.Add(checkBoxFilter6);
            flowLayoutPanelFilters.Controls.Add(checkBoxFilter7);
            flowLayoutPanelFilters.Controls.Add(checkBoxFilter8);
            flowLayoutPanelFilters.Dock = DockStyle.Fill;
            flowLayoutPanelFilters.Location = new Point(3, 72);
            flowLayoutPanelFilters.Name = "flowLayoutPanelFilters";
            flowLayoutPanelFilters.Size = new Size(194, 209);
            flowLayoutPanelFilters.TabIndex = 5;
            // 
            // checkBoxFilter1
            // 
            checkBoxFilter1.AutoSize = true;
            checkBoxFilter1.Location = new Point(3, 3);
            checkBoxFilter1.Name = "checkBoxFilter1";
            checkBoxFilter1.Size = new Size(79, 19);
            checkBoxFilter1.TabIndex = 0;
            checkBoxFilter1.Text = "Channel 1";
            resources.ApplyResources(checkBoxFilter1, "checkBoxFilter1");
            checkBoxFilter1.UseVisualStyleBackColor = true;
            // 
            // checkBoxFilter2
            // 
            checkBoxFilter2.AutoSize = true;
            checkBoxFilter2.Location = new Point(88, 3);
            checkBoxFilter2.Name = "checkBoxFilter2";
            checkBoxFilter2.Size = new Size(79, 19);
            checkBoxFilter2.TabIndex = 1;
            checkBoxFilter2.Text = "Channel 2";
            resources.ApplyResources(checkBoxFilter2, "checkBoxFilter2");
            checkBoxFilter2.UseVisualStyleBackColor = true;
            // 
            // checkBoxFilter3
            // 
            checkBoxFilter3.AutoSize = true;
            checkBoxFilter3.Location = new Point(3, 28);
            checkBoxFilter3.Name = "checkBoxFilter3";
            checkBoxFilter3.Size = new Size(79, 19);
            checkBoxFilter3.TabIndex = 2;
            checkBoxFilter3.Text = "Channel 3";
            resources.ApplyResources(checkBoxFilter3, "checkBoxFilter3");
            checkBoxFilter3.UseVisualStyleBackColor = true;
            // 
            // checkBoxFilter4
            // 
            checkBoxFilter4.AutoSize = true;
            checkBoxFilter4.Location = new Point(88, 28);
            checkBoxFilter4.Name = "checkBoxFilter4";
            checkBoxFilter4.Size = new Size(79, 19);
            checkBoxFilter4.TabIndex = 3;
            checkBoxFilter4.Text = "Channel 4";
            resources.ApplyResources(checkBoxFilter4, "checkBoxFilter4");
            checkBoxFilter4.UseVisualStyleBackColor = true;
            // 
            // checkBoxFilter5
            // 
            checkBoxFilter5.AutoSize = true;
            checkBoxFilter5.Location = new Point(3, 53);
            checkBoxFilter5.Name = "checkBoxFilter5";
            checkBoxFilter5.Size = new Size(79, 19);
            checkBoxFilter5.TabIndex = 4;
            checkBoxFilter5.Text = "Channel 5";
            resources.ApplyResources(checkBoxFilter5, "checkBoxFilter5");
            checkBoxFilter5.UseVisualStyleBackColor = true;
            // 
            // checkBoxFilter6
            // 
            checkBoxFilter6.AutoSize = true;
            checkBoxFilter6.Location = new Point(88, 53);
            checkBoxFilter6.Name = "checkBoxFilter6";
            checkBoxFilter6.Size = new Size(79, 19);
            checkBoxFilter6.TabIndex = 5;
            checkBoxFilter6.Text = "Channel 6";
            resources.ApplyResources(checkBoxFilter6, "checkBoxFilter6");
            checkBoxFilter6.UseVisualStyleBackColor = true;
            // 
            // checkBoxFilter7
            // 
            checkBoxFilter7.AutoSize = true;
            checkBoxFilter7.Location = new Point(3, 78);
            checkBoxFilter7.Name = "checkBoxFilter7";
            checkBoxFilter7.Size = new Size(79, 19);
            checkBoxFilter7.TabIndex = 6;
            checkBoxFilter7.Text = "Channel 7";
            resources.ApplyResources(checkBoxFilter7, "checkBoxFilter7");
            checkBoxFilter7.UseVisualStyleBackColor = true;
            // 
            // checkBoxFilter8
            // 
            checkBoxFilter8.AutoSize = true;
            checkBoxFilter8.Location = new Point(88, 78);
            checkBoxFilter8.Name = "checkBoxFilter8";
            checkBoxFilter8.Size = new Size(79, 19);
            checkBoxFilter8.TabIndex = 7;
            checkBoxFilter8.Text = "Channel 8";
            resources.ApplyResources(checkBoxFilter8, "checkBoxFilter8");
            checkBoxFilter8.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            label12.Dock = DockStyle.Top;
            label12.Font = new Font("Segoe UI", 12F);
            label12.ForeColor = Color.FromArgb(44, 80, 120);
            label12.Location = new Point(3, 49);
            label12.Name = "label12";
            label12.Size = new Size(194, 23);
            label12.TabIndex = 4;
            label12.Text = "Filter Channel Options";
            resources.ApplyResources(label12, "label12");
            label12.TextAlign = ContentAlignment.BottomCenter;
            // 
            // textBoxSerialNumber
            // 
            textBoxSerialNumber.Dock = DockStyle.Top;
            textBoxSerialNumber.Location = new Point(3, 26);
            textBoxSerialNumber.Name = "textBoxSerialNumber";
            textBoxSerialNumber.ReadOnly = true;
            textBoxSerialNumber.Size = new Size(194, 23);
            textBoxSerialNumber.TabIndex = 1;
            // 
            // label11
            // 
            label11.Dock = DockStyle.Top;
            label11.Font = new Font("Segoe UI", 12F);
            label11.ForeColor = Color.FromArgb(44, 80, 120);
            label11.Location = new Point(3, 3);
            label11.Name = "label11";
            label11.Size = new Size(194, 23);
            label11.TabIndex = 0;
            label11.Text = "Serial Number";
            resources.ApplyResources(label11, "label11");
            label11.TextAlign = ContentAlignment.BottomCenter;
            // 
            // panel11
            // 
            panel11.Controls.Add(labelStopTime);
            panel11.Controls.Add(label15);
            panel11.Controls.Add(panel12);
            panel11.Controls.Add(panel13);
            panel11.Controls.Add(panel14);
            panel11.Controls.Add(label19);
            panel11.Controls.Add(dateTimePickerStartTime);
            panel11.Controls.Add(label20);
            panel11.Dock = DockStyle.Left;
            panel11.Location = new Point(200, 0);
            panel11.Name = "panel11";
            panel11.Padding = new Padding(5);
            panel11.Size = new Size(200, 284);
            panel11.TabIndex = 5;
            // 
            // labelStopTime
            // 
            labelStopTime.Dock = DockStyle.Top;
            labelStopTime.Location = new Point(5, 169);
            labelStopTime.Name = "labelStopTime";
            labelStopTime.Size = new Size(190, 23);
            labelStopTime.TabIndex = 8;
            labelStopTime.Text = "2026-01-01 00:00";
            labelStopTime.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label15
            // 
            label15.Dock = DockStyle.Top;
            label15.Font = new Font("Segoe UI", 12F);
            label15.ForeColor = Color.FromArgb(44, 80, 120);
            label15.Location = new Point(5, 146);
            label15.Name = "label15";
            label15.Size = new Size(190, 23);
            label15.TabIndex = 7;
            label15.Text = "End Time";
            resources.ApplyResources(label15, "label15");
            label15.TextAlign = ContentAlignment.BottomCenter;
            // 
            // panel12
            // 
            panel12.Controls.Add(numericUpDownDurationMinutes);
            panel12.Controls.Add(label16);
            panel12.Dock = DockStyle.Top;
            panel12.Location = new Point(5, 122);
            panel12.Name = "panel12";
            panel12.Size = new Size(190, 24);
            panel12.TabIndex = 6;
            // 
            // numericUpDownDurationMinutes
            // 
            numericUpDownDurationMinutes.Dock = DockStyle.Fill;
            numericUpDownDurationMinutes.Location = new Point(66, 0);
            numericUpDownDurationMinutes.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            numericUpDownDurationMinutes.Name = "numericUpDownDurationMinutes";
            numericUpDownDurationMinutes.Size = new Size(124, 23);
            numericUpDownDurationMinutes.TabIndex = 1;
            numericUpDownDurationMinutes.TextAlign = HorizontalAlignment.Center;
            // 
            // label16
            // 
            label16.Dock = DockStyle.Left;
            label16.Location = new Point(0, 0);
            label16.Name = "label16";
            label16.Size = new Size(66, 24);
            label16.TabIndex = 0;
            label16.Text = "Minutes";
            resources.ApplyResources(label16, "label16");
            label16.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel13
            // 
            panel13.Controls.Add(numericUpDownDurationHours);
            panel13.Controls.Add(label17);
            panel13.Dock = DockStyle.Top;
            panel13.Location = new Point(5, 98);
            panel13.Name = "panel13";
            panel13.Size = new Size(190, 24);
            panel13.TabIndex = 5;
            // 
            // numericUpDownDurationHours
            // 
            numericUpDownDurationHours.Dock = DockStyle.Fill;
            numericUpDownDurationHours.Location = new Point(66, 0);
            numericUpDownDurationHours.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
            numericUpDownDurationHours.Name = "numericUpDownDurationHours";
            numericUpDownDurationHours.Size = new Size(124, 23);
            numericUpDownDurationHours.TabIndex = 1;
            numericUpDownDurationHours.TextAlign = HorizontalAlignment.Center;
            // 
            // label17
            // 
            label17.Dock = DockStyle.Left;
            label17.Location = new Point(0, 0);
            label17.Name = "label17";
            label17.Size = new Size(66, 24);
            label17.TabIndex = 0;
            label17.Text = "Hours";
            resources.ApplyResources(label17, "label17");
            label17.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel14
            // 
            panel14.Controls.Add(numericUpDownDurationDays);
            panel14.Controls.Add(label18);
            panel14.Dock = DockStyle.Top;
            panel14.Location = new Point(5, 74);
            panel14.Name = "panel14";
            panel14.Size = new Size(190, 24);
            panel14.TabIndex = 4;
            // 
            // numericUpDownDurationDays
            // 
            numericUpDownDurationDays.Dock = DockStyle.Fill;
            numericUpDownDurationDays.Location = new Point(66, 0);
            numericUpDownDurationDays.Maximum = new decimal(new int[] { 365, 0, 0, 0 });
            numericUpDownDurationDays.Name = "numericUpDownDurationDays";
            numericUpDownDurationDays.Size = new Size(124, 23);
            numericUpDownDurationDays.TabIndex = 1;
            numericUpDownDurationDays.TextAlign = HorizontalAlignment.Center;
            numericUpDownDurationDays.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label18
            // 
            label18.Dock = DockStyle.Left;
            label18.Location = new Point(0, 0);
            label18.Name = "label18";
            label18.Size = new Size(66, 24);
            label18.TabIndex = 0;
            label18.Text = "Days";
            resources.ApplyResources(label18, "label18");
            label18.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label19
            // 
            label19.Dock = DockStyle.Top;
            label19.Font = new Font("Segoe UI", 12F);
            label19.ForeColor = Color.FromArgb(44, 80, 120);
            label19.Location = new Point(5, 51);
            label19.Name = "label19";
            label19.Size = new Size(190, 23);
            label19.TabIndex = 3;
            label19.Text = "Duration";
            resources.ApplyResources(label19, "label19");
            label19.TextAlign = ContentAlignment.BottomCenter;
            // 
            // dateTimePickerStartTime
            // 
            dateTimePickerStartTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            dateTimePickerStartTime.Dock = DockStyle.Top;
            dateTimePickerStartTime.Format = DateTimePickerFormat.Custom;
            dateTimePickerStartTime.Location = new Point(5, 28);
            dateTimePickerStartTime.Name = "dateTimePickerStartTime";
            dateTimePickerStartTime.Size = new Size(190, 23);
            dateTimePickerStartTime.TabIndex = 2;
            // 
            // label20
            // 
            label20.Dock = DockStyle.Top;
            label20.Font = new Font("Segoe UI", 12F);
            label20.ForeColor = Color.FromArgb(44, 80, 120);
            label20.Location = new Point(5, 5);
            label20.Name = "label20";
            label20.Size = new Size(190, 23);
            label20.TabIndex = 1;
            label20.Text = "Start Time";
            resources.ApplyResources(label20, "label20");
            label20.TextAlign = ContentAlignment.BottomCenter;
            // 
            // panel16
            // 
            panel16.Controls.Add(buttonSaveToUSB);
            panel16.Dock = DockStyle.Top;
            panel16.Location = new Point(400, 0);
            panel16.Name = "panel16";
            panel16.Padding = new Padding(5);
            panel16.Size = new Size(449, 60);
            panel16.TabIndex = 7;
            // 
            // buttonSaveToUSB
            // 
            buttonSaveToUSB.Dock = DockStyle.Right;
            buttonSaveToUSB.FlatAppearance.BorderColor = Color.FromArgb(44, 80, 120);
            buttonSaveToUSB.FlatStyle = FlatStyle.Flat;
            buttonSaveToUSB.ForeColor = Color.FromArgb(44, 80, 120);
            buttonSaveToUSB.Image = (System.Drawing.Image)resources.GetObject("buttonSaveToUSB.Image");
            buttonSaveToUSB.Location = new Point(334, 5);
            buttonSaveToUSB.Name = "buttonSaveToUSB";
            buttonSaveToUSB.Size = new Size(110, 50);
            buttonSaveToUSB.TabIndex = 1;
            buttonSaveToUSB.Text = "Save to USB";
            resources.ApplyResources(buttonSaveToUSB, "buttonSaveToUSB");
            buttonSaveToUSB.TextImageRelation = TextImageRelation.ImageAboveText;
            buttonSaveToUSB.UseVisualStyleBackColor = true;
            // 
            // panel15
            // 
            panel15.Controls.Add(buttonClearAll);
            panel15.Controls.Add(buttonAddEvent);
            panel15.Dock = DockStyle.Bottom;
            panel15.Location = new Point(400, 224);
            panel15.Name = "panel15";
            panel15.Padding = new Padding(5);
            panel15.Size = new Size(449, 60);
            panel15.TabIndex = 8;
            // 
            // buttonClearAll
            // 
            buttonClearAll.Dock = DockStyle.Right;
            buttonClearAll.FlatAppearance.BorderColor = Color.FromArgb(44, 80, 120);
            buttonClearAll.FlatStyle = FlatStyle.Flat;
            buttonClearAll.ForeColor = Color.FromArgb(44, 80, 120);
            buttonClearAll.Image = (System.Drawing.Image)resources.GetObject("buttonClearAll.Image");
            buttonClearAll.Location = new Point(334, 5);
            buttonClearAll.Name = "buttonClearAll";
            buttonClearAll.Size = new Size(110, 50);
            buttonClearAll.TabIndex = 1;
            buttonClearAll.Text = "Clear All";
            resources.ApplyResources(buttonClearAll, "buttonClearAll");
            buttonClearAll.TextImageRelation = TextImageRelation.ImageAboveText;
            buttonClearAll.UseVisualStyleBackColor = true;
            // 
            // buttonAddEvent
            // 
            buttonAddEvent.Dock = DockStyle.Left;
            buttonAddEvent.FlatAppearance.BorderColor = Color.FromArgb(44, 80, 120);
            buttonAddEvent.FlatStyle = FlatStyle.Flat;
            buttonAddEvent.ForeColor = Color.FromArgb(44, 80, 120);
            buttonAddEvent.Image = (System.Drawing.Image)resources.GetObject("buttonAddEvent.Image");
            buttonAddEvent.Location = new Point(5, 5);
            buttonAddEvent.Name = "buttonAddEvent";
            buttonAddEvent.Size = new Size(110, 50);
            buttonAddEvent.TabIndex = 0;
            buttonAddEvent.Text = "Add Event";
            resources.ApplyResources(buttonAddEvent, "buttonAddEvent");
            buttonAddEvent.TextImageRelation = TextImageRelation.ImageAboveText;
            buttonAddEvent.UseVisualStyleBackColor = true;
            // 
            // splitter1
            // 
            splitter1.Dock = DockStyle.Bottom;
            splitter1.Location = new Point(0, 284);
            splitter1.Name = "splitter1";
            splitter1.Size = new Size(849, 3);
            splitter1.TabIndex = 9;
            splitter1.TabStop = false;
            // 
            // SSASS2EventSchedulerUserControl
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(panel15);
            Controls.Add(panel16);
            Controls.Add(panel11);
            Controls.Add(panel10);
            Controls.Add(splitter1);
            Controls.Add(panel9);
            Name = "SSASS2EventSchedulerUserControl";
            Size = new Size(849, 537);
            panel9.ResumeLayout(false);
            ((ISupportInitialize)dataGridViewEvents).EndInit();
            panel10.ResumeLayout(false);
            panel10.PerformLayout();
            flowLayoutPanelFilters.ResumeLayout(false);
            flowLayoutPanelFilters.PerformLayout();
            panel11.ResumeLayout(false);
            panel12.ResumeLayout(false);
            ((ISupportInitialize)numericUpDownDurationMinutes).EndInit();
            panel13.ResumeLayout(false);
            ((ISupportInitialize)numericUpDownDurationHours).EndInit();
            panel14.ResumeLayout(false);
            ((ISupportInitialize)numericUpDownDurationDays).EndInit();
            panel16.ResumeLayout(false);
            panel15.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
