/*
 * Keeps a schedule of sampling and blank events for a device as rows in a grid, and turns those
 * rows either into a settings dictionary or into a text file. Device settings come in through
 * BindSettings, which converts them to events and adds one row per event with AddEventRow. The Add
 * Event button checks the input fields and appends a row. ReadGrid parses the rows back into
 * events for the duplicate-ID check, for GetPendingChanges and for GenerateUsbFile.
 * ConfigureForModel sets the model name, the event limit and the blank flag, which the add handler
 * and GetPendingChanges then use.
 */
using Comet3.RetrieveData;
using Comet3.RetrieveData.Profiles;
using System.ComponentModel;
using System.Text;

namespace Comet3.User_Controls.Settings
{
    /// <summary>
    /// ESEQFRM event-scheduler settings control.
    /// </summary>
    public partial class ESEQFRMEventSchedulerUserControl : UserControl, ISettingsControl
    {
        /// <summary>
        /// These indices must match the column order added in InitializeComponent. ReadGrid reads
        /// cells by these positions, and the Remove button column sits after them at index 7.
        /// </summary>
        private const int ColStart = 0;
        private const int ColDuration = 1;
        private const int ColStop = 2;
        private const int ColFilterId = 3;
        private const int ColBlank = 4;
        private const int ColPmType = 5;
        /// <summary>
        /// The column at this index is the text column named dataGridViewButtonColumn1, not the
        /// Remove button. CellClick removes a row only for a DataGridViewButtonColumn, so clicking
        /// this column does nothing.
        /// </summary>
        private const int ColStdTemp = 6;

        /// <summary>
        /// Index 1 means blank. BlankSelected and ReadGrid both compare against index 1, so "Yes"
        /// must stay second.
        /// </summary>
        private static readonly string[] BlankItems = { "No", "Yes" }; 
        // Combo items (PM type value = index + 1, standard temperature value = index).
        private static readonly string[] PmTypeItems = { "PM 2.5 VSCC", "PM 2.5 SCC", "PM 2.5 WINS", "PM 10", "PM 1 SCC", "TSP" };
        /// <summary>
        /// Standard-temperature value is the index, so "25 C" is 2. Reordering these changes the
        /// values saved.
        /// </summary>
        private static readonly string[] StdTempItems = { "0 C", "20 C", "25 C" };

        /// <summary>
        /// These defaults (16 events, blanks allowed) apply until ConfigureForModel runs.
        /// _modelName also picks the validation profile in GetPendingChanges and fills the warning
        /// texts.
        /// </summary>
        private string _modelName = "E-SEQ-FRM";
        private int _maxEvents = 16;          
        private bool _blankAllowed = true;   
        public ESEQFRMEventSchedulerUserControl()
        {
            // InitializeComponent creates every control, so it must run before any event wiring or
            // default below.
            InitializeComponent();

            // Disabling added rows keeps the grid free of a placeholder row, so every row is a
            // real event.
            dataGridViewEvents.AllowUserToAddRows = false;

            // Wire buttons
            buttonAddEvent.Click += ButtonAddEvent_Click;
            buttonClearAll.Click += ButtonClearAll_Click;
            buttonSaveToUSB.Click += ButtonSaveToUSB_Click;

            // Wire remove button click
            dataGridViewEvents.CellClick += DataGridViewEvents_CellClick;

            // ---- Filter-ID cell validation.
            FilterIdCellEditor.Attach(dataGridViewEvents, ColFilterId, FilterIdCellEditor.Rules.ESeqFrm());

            // Wire time controls for stop time preview
            dateTimePickerStartTime.ValueChanged += TimeControls_ValueChanged;
            // The designer limits these to 0–365 days, 0–23 hours and 0–59 minutes, so the largest
            // duration that can be entered is 365 d 23 h 59 min.
            numericUpDownDurationDays.ValueChanged += TimeControls_ValueChanged;
            numericUpDownDurationHours.ValueChanged += TimeControls_ValueChanged;
            numericUpDownDurationMinutes.ValueChanged += TimeControls_ValueChanged;
            // The Blank combo is wired too, because choosing "Yes" makes the effective duration
            // zero and so changes the previewed stop time.
            comboBoxBlank.SelectedIndexChanged += TimeControls_ValueChanged;

            // Defaults
            dateTimePickerStartTime.Value = DateTime.Today;
            // Defaults are applied only when nothing is selected yet, so selections made elsewhere
            // are kept.
            if (comboBoxBlank.SelectedIndex < 0) comboBoxBlank.SelectedIndex = 0;       
            // IndexOf finds "PM 10" at 3. That index is only right for the combo because the
            // designer adds the same strings in the same order as PmTypeItems.
            if (comboBoxPMType.SelectedIndex < 0)
                comboBoxPMType.SelectedIndex = Array.IndexOf(PmTypeItems, "PM 10");
            if (comboBoxStdTemp.SelectedIndex < 0)
                comboBoxStdTemp.SelectedIndex = Array.IndexOf(StdTempItems, "25 C");

            // Runs after the defaults so the label shows today plus the designer's default
            // duration of 1 day.
            UpdateStopTimeLabel();
        }

        /// <summary>
        /// The serial number shown here also becomes the default file name in
        /// ButtonSaveToUSB_Click.
        /// </summary>
        public void SetSerialNumber(string serialNumber)
        {
            // The null check allows this to be called before the designer fields exist.
            if (textBoxSerialNumber != null) textBoxSerialNumber.Text = serialNumber;
        }

        /// <summary>
        /// The model profile decides both the event limit and whether blanks are allowed.
        /// </summary>
        public void ConfigureForModel(string model)
        {
            // The profile sets both the event limit and whether blanks are allowed. Events already
            // in the grid are not rechecked here.
            var p = ESeqFrmScheduleSettingsProfile.ForModel(model);
            _modelName = model;
            _maxEvents = p.MaxEvents;
            _blankAllowed = p.BlankAllowed;
            // Disabling the combo stops the user from picking "Yes" on models without blank
            // support.
            comboBoxBlank.Enabled = _blankAllowed;
            // When blanks are not allowed, the selection is forced to "No". This also fires
            // SelectedIndexChanged, which refreshes the stop-time preview.
            if (!_blankAllowed) comboBoxBlank.SelectedIndex = 0;
        }

        /// <summary>
        /// The IsNewRow filter keeps the count right even if AllowUserToAddRows is turned back on,
        /// because the placeholder row would otherwise count against _maxEvents.
        /// </summary>
        public int EventCount => dataGridViewEvents.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow);

        /// <summary>
        /// Receives the device's current schedule settings dictionary and populates the DataGridView accordingly.
        /// </summary>
        public void BindSettings(Dictionary<string, string> settings)
        {
            // The profile parses the dictionary into typed events. Each one is then shown through
            // AddEventRow, which needs PmType 0–6 and StdTemp 0–2 to index its item arrays.
            var events = ESeqFrmScheduleSettingsProfile.FromDictionary(settings);

            // The grid is cleared first, so the device's schedule replaces the current rows
            // instead of being appended to them.
            dataGridViewEvents.Rows.Clear();
            // Rebuild the grid from the device's current schedule
            foreach (var ev in events) AddEventRow(ev);
        }

        /// <summary>
        /// Builds the pending-changes dictionary from the rows in the DataGridView.
        /// </summary>
        public Dictionary<string, string> GetPendingChanges()
        {
            // The grid is the only place the schedule is kept, so the pending changes are rebuilt
            // from its rows each time.
            var events = ReadGrid();
            // Validation runs before conversion. If it throws, no dictionary is returned and the
            // caller gets the exception.
            ESeqFrmScheduleSettingsProfile.ForModel(_modelName).Validate(events); // throws if invalid
            // Only reached when Validate did not throw for the current model's rules.
            return ESeqFrmScheduleSettingsProfile.ToDictionary(events);
        }

        /// <summary>
        /// One shared handler serves the start picker, the three duration boxes and the Blank
        /// combo.
        /// </summary>
        private void TimeControls_ValueChanged(object? sender, EventArgs e) => UpdateStopTimeLabel();

        // Entered duration (days/hours/minutes) read straight from the NUDs.
        private TimeSpan EnteredDuration => new TimeSpan(
            (int)numericUpDownDurationDays.Value,
            (int)numericUpDownDurationHours.Value,
            (int)numericUpDownDurationMinutes.Value, 0);

        /// <summary>
        /// Index 1 is "Yes". With no selection (index -1), the event is treated as sampling.
        /// </summary>
        private bool BlankSelected => comboBoxBlank.SelectedIndex == 1;

        // The duration actually used, blank = instantaneous 0.
        private TimeSpan EffectiveDuration =>
            BlankSelected ? TimeSpan.Zero : EnteredDuration;

        /// <summary>
        /// The preview uses the same minute-level format as the grid, although the start picker
        /// also shows seconds.
        /// </summary>
        private void UpdateStopTimeLabel()
        {
            // For a blank event the preview shows the stop time equal to the start time. Example:
            // 1 day, 2 hours and 30 minutes added to 08:00 gives 10:30 the next day.
            DateTime stop = dateTimePickerStartTime.Value.Add(EffectiveDuration);
            labelStopTime.Text = stop.ToString("yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// The checks run in a fixed order, and the first one that fails shows a warning and
        /// returns without adding a row. The filter ID text is left in place so the user can
        /// correct it.
        /// </summary>
        private void ButtonAddEvent_Click(object? sender, EventArgs e)
        {
            // ---- Filter ID: non-empty, ≤ 8 chars, valid characters, not already used.
            string filterId = textBoxFilterID.Text.Trim();

            // Trim has already removed surrounding spaces, so this rejects an empty or all-space
            // entry.
            if (string.IsNullOrWhiteSpace(filterId))
            {
                Warn(Properties.Resources.Scheduler_EnterFilterId, Properties.Resources.Scheduler_MissingInfo_Caption);
                return;
            }
            // The length is checked after trimming, so surrounding spaces do not count toward the
            // limit.
            if (filterId.Length > ESeqFrmScheduleEvent.MaxFilterIdLength)
            {
                Warn(Properties.Resources.Scheduler_FilterIdTooLong, Properties.Resources.Scheduler_InvalidEvent_Caption);
                return;
            }
            if (!ESeqFrmScheduleEvent.IsValidFilterId(filterId))
            {
                Warn(Properties.Resources.Scheduler_InvalidFilterId, Properties.Resources.Scheduler_InvalidEvent_Caption);
                return;
            }
            // Ordinal comparison is case-sensitive, so "abc" and "ABC" are treated as different
            // IDs.
            if (ReadGrid().Any(ev => ev.FilterId.Equals(filterId, StringComparison.Ordinal)))
            {
                Warn(Properties.Resources.Scheduler_FilterIdInUse, Properties.Resources.Scheduler_InvalidEvent_Caption);
                return;
            }

            // ---- Model slot capacity.
            if (EventCount >= _maxEvents)
            {
                Warn(string.Format(Properties.Resources.Scheduler_ScheduleFull, _modelName, _maxEvents),
                     Properties.Resources.Scheduler_InvalidEvent_Caption);
                return;
            }

            // Read once so the blank check and the duration checks below all use the same
            // selection.
            bool isBlank = BlankSelected;
            // For a blank event this is zero, so the duration range checks below apply only to
            // sampling events.
            TimeSpan duration = EffectiveDuration;

            //Don't allow blank here
            if (isBlank && !_blankAllowed)
            {
               Warn(string.Format(Properties.Resources.Scheduler_BlankNotSupported, _modelName),
                     Properties.Resources.Scheduler_InvalidEvent_Caption);
                return;
            }

            // Sampling: duration must be within the allowed range.
            if (!isBlank && duration < ESeqFrmScheduleEvent.MinDuration)
            {
                Warn(Properties.Resources.Scheduler_DurationGreaterThanZero,
                     Properties.Resources.Scheduler_InvalidDuration_Caption);
                return;
            }
            // MaxDuration comes from the event type; the picker limits alone allow up to 365 d 23
            // h 59 min.
            if (!isBlank && duration > ESeqFrmScheduleEvent.MaxDuration)
            {
                Warn(Properties.Resources.Scheduler_DurationOutOfRange,
                     Properties.Resources.Scheduler_InvalidDuration_Caption);
                return;
            }

            // PM type is stored 1-based: "PM 10" at index 3 becomes 4. With no selection, Math.Max
            // yields index 0, so the value is 1.
            int pmType = Math.Max(0, comboBoxPMType.SelectedIndex) + 1;   
            // Standard temperature is stored as the index itself: "0 C" is 0, "20 C" is 1, "25 C"
            // is 2.
            int stdTemp = Math.Max(0, comboBoxStdTemp.SelectedIndex);
            // With no selection, the temperature falls back to 2 ("25 C"), the same default the
            // constructor applies. It does not use the 0 from Math.Max.
            if (comboBoxStdTemp.SelectedIndex < 0) stdTemp = 2;           

            // The start time includes the picker's seconds, but the grid cell keeps only minutes.
            // Events read back through ReadGrid therefore start on the whole minute.
            var evt = new ESeqFrmScheduleEvent(
                filterId, isBlank,
                dateTimePickerStartTime.Value, duration, pmType, stdTemp);

            AddEventRow(evt);

            // Clear input fields
            textBoxFilterID.Clear();
            // Focus goes back to the ID box so the next event's ID can be typed straight away,
            // with the other fields kept.
            textBoxFilterID.Focus();
        }

        // ---------- helpers ----------

        private static void Warn(string text, string caption) =>
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);

        /// <summary>
        /// Adds one event as a grid row, in the column order ReadGrid reads back. PM type 0
        /// (CUSTOM) has no item of its own, so it shows its wire name and reads back as type 1.
        /// </summary>
        private void AddEventRow(ESeqFrmScheduleEvent ev)
        {
            // The eight values fill the columns in order. The last one is the caption of the
            // Remove button. StdTemp must be 0–2 and PmType 0–6, or the array indexing throws.
            dataGridViewEvents.Rows.Add(
                ev.Start.ToString("yyyy-MM-dd HH:mm"),
                ESeqFrmScheduleEvent.FormatDuration(ev.Duration),
                ev.Stop.ToString("yyyy-MM-dd HH:mm"),
                ev.FilterId,
                BlankItems[ev.Blank ? 1 : 0],
                ev.PmType > 0 ? PmTypeItems[ev.PmType - 1] : ESeqFrmScheduleEvent.PmTypeNames[0],
                StdTempItems[ev.StdTemp],
                Properties.Resources.Scheduler_DeleteButton);
        }

        /// <summary>
        /// Reads every non-placeholder row back into typed event objects.
        /// </summary>
        private List<ESeqFrmScheduleEvent> ReadGrid()
        {
            // A new list is built on every call. Edits to the returned events do not reach the
            // grid.
            var list = new List<ESeqFrmScheduleEvent>();
            foreach (DataGridViewRow row in dataGridViewEvents.Rows)
            {
                // The check can only skip anything if AllowUserToAddRows is turned back on.
                if (row.IsNewRow) continue;
                // An empty or null cell gives an empty string, which matches no item in the
                // lookups below.
                string CellText(int i) => row.Cells[i].Value?.ToString() ?? string.Empty;

                // Any text other than "Yes", including an empty cell, reads back as a sampling
                // event.
                bool blank = Array.IndexOf(BlankItems, CellText(ColBlank)) == 1;
                // Text that is not in PmTypeItems gives IndexOf -1, which becomes type 1.
                int pmType = Math.Max(0, Array.IndexOf(PmTypeItems, CellText(ColPmType))) + 1;
                // Text that is not in StdTempItems gives value 0 here, not the 2 used when adding
                // an event.
                int stdTemp = Math.Max(0, Array.IndexOf(StdTempItems, CellText(ColStdTemp)));

                // If parsing fails, start stays default(DateTime). The row is still returned, and
                // Validate in GetPendingChanges decides whether that is rejected.
                DateTime.TryParse(CellText(ColStart), out var start);
                // A duration that fails to parse becomes TimeSpan.Zero.
                var dur = ESeqFrmScheduleEvent.TryParseDuration(CellText(ColDuration), out var d)
                          ? d : default;

                // The ID is trimmed so the duplicate check in ButtonAddEvent_Click compares like
                // with like.
                list.Add(new ESeqFrmScheduleEvent(CellText(ColFilterId).Trim(), blank, start, dur, pmType, stdTemp));
            }
            // Rows come back in grid order, which is the order the add handler or BindSettings
            // inserted them.
            return list;
        }

        /// <summary>
        /// Rows are cleared only after the user confirms with Yes. The grid is the only copy, so
        /// the cleared events cannot be restored here.
        /// </summary>
        private void ButtonClearAll_Click(object? sender, EventArgs e)
        {
            if (MessageBox.Show(Properties.Resources.Scheduler_ConfirmClearAll,
                                Properties.Resources.Scheduler_ClearAll_Caption,
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                dataGridViewEvents.Rows.Clear();
            }
        }

        /// <summary>
        /// RowIndex is -1 for a header click, which this check filters out before any row is
        /// touched.
        /// </summary>
        private void DataGridViewEvents_CellClick(object? sender, DataGridViewCellEventArgs e)
        {
            // Check if Remove button column clicked
            if (e.RowIndex >= 0 && !dataGridViewEvents.Rows[e.RowIndex].IsNewRow
                && dataGridViewEvents.Columns[e.ColumnIndex] is DataGridViewButtonColumn)
            {
                // Removing a row frees a slot, so EventCount drops and Add Event can accept
                // another event.
                dataGridViewEvents.Rows.RemoveAt(e.RowIndex);
            }
        }


        private void ButtonSaveToUSB_Click(object? sender, EventArgs e)
        {
            // Check if events exist
            if (EventCount == 0)
            {
                // An empty schedule produces no dialog and no file.
                MessageBox.Show(Properties.Resources.Scheduler_NoEventsToSave,
                                Properties.Resources.Scheduler_EmptySchedule_Caption,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                return;
            }

            // Open file save dialog
            using (SaveFileDialog saveDialog = new SaveFileDialog())
            {
                saveDialog.Filter = Properties.Resources.Scheduler_FilterEventSchedule;
                // The default file name is the serial number plus ".sch". An empty serial number
                // gives just ".sch".
                saveDialog.FileName = textBoxSerialNumber.Text.Trim() + ".sch";
                saveDialog.Title = Properties.Resources.Scheduler_SaveTitle;

                // Cancelling the dialog leaves the grid unchanged and writes nothing.
                if (saveDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // The success message appears only if GenerateUsbFile returns without
                        // throwing.
                        GenerateUsbFile(saveDialog.FileName);
                        MessageBox.Show(Properties.Resources.Scheduler_SaveSuccess,
                                        Properties.Resources.Common_Success,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        // The exception text is placed into the failure message, so IO errors such
                        // as a denied path reach the user.
                        MessageBox.Show(string.Format(Properties.Resources.Scheduler_SaveFailed, ex.Message),
                                        Properties.Resources.Scheduler_SaveError_Caption,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Each line comes from ToUsbLine on an event read back from the grid, so the file reflects
        /// the rows as parsed, not the input fields.
        /// </summary>
        private void GenerateUsbFile(string filePath)
        {
            StringBuilder sb = new StringBuilder();

            // The file has one line per grid row, in grid order.
            foreach (var ev in ReadGrid())
                sb.AppendLine(ev.ToUsbLine());

            // WriteAllText replaces any existing file. IO errors propagate to the catch in
            // ButtonSaveToUSB_Click.
            File.WriteAllText(filePath, sb.ToString());
        }

        #region Designer

        /// <summary>
        /// Dispose releases this container only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Panel panel9;
        private DataGridView dataGridViewEvents;
        private Panel panel10;
        private ComboBox comboBoxStdTemp;
        private Label label13;
        private ComboBox comboBoxPMType;
        private Label label12;
        private TextBox textBoxSerialNumber;
        private Label label11;
        private Panel panel11;
        private Label labelStopTime;
        private Label label15;
        private Panel panel12;
        private NumericUpDown numericUpDownDurationMinutes;
        private Label label16;
        private Panel panel13;
        private NumericUpDown numericUpDownDurationHours;
        private Label label17;
        private Panel panel14;
        private NumericUpDown numericUpDownDurationDays;
        private Label label18;
        private Label label19;
        private DateTimePicker dateTimePickerStartTime;
        private Label label20;
        private ComboBox comboBoxBlank;
        private Label label21;
        private Panel panel16;
        private Button buttonSaveToUSB;
        private Panel panel15;
        private Button buttonClearAll;
        private Button buttonAddEvent;
        private TextBox textBoxFilterID;
        private Label label10;
        private Splitter splitter1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn ColumnStopTime;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        /// <summary>
        /// Despite its name, this is a text column that holds the standard-temperature text
        /// (ColStdTemp = 6).
        /// </summary>
        private DataGridViewTextBoxColumn dataGridViewButtonColumn1;
        /// <summary>
        /// This is the only button column, so it is the only column whose clicks remove a row.
        /// </summary>
        private DataGridViewButtonColumn ColumnRemote;

        /// <summary>
        /// Calls base.Dispose after the components, so the control's own cleanup still runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The combo items set here must keep the same strings and order as BlankItems, PmTypeItems
        /// and StdTempItems. The column order must match the Col constants.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ESEQFRMEventSchedulerUserControl));
            panel9 = new Panel();
            dataGridViewEvents = new DataGridView();
            dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            ColumnStopTime = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
            dataGridViewButtonColumn1 = new DataGridViewTextBoxColumn();
            ColumnRemote = new DataGridViewButtonColumn();
            panel10 = new Panel();
            comboBoxStdTemp = new ComboBox();
            label13 = new Label();
            comboBoxPMType = new ComboBox();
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
            comboBoxBlank = new ComboBox();
            label21 = new Label();
            textBoxFilterID = new TextBox();
            label10 = new Label();
            panel16 = new Panel();
            buttonSaveToUSB = new Button();
            panel15 = new Panel();
            buttonClearAll = new Button();
            buttonAddEvent = new Button();
            splitter1 = new Splitter();
            panel9.SuspendLayout();
            ((ISupportInitialize)dataGridViewEvents).BeginInit();
            panel10.SuspendLayout();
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
            dataGridViewEvents.Columns.AddRange(new DataGridViewColumn[] { dataGridViewTextBoxColumn1, dataGridViewTextBoxColumn2, ColumnStopTime, dataGridViewTextBoxColumn3, dataGridViewTextBoxColumn4, dataGridViewTextBoxColumn5, dataGridViewButtonColumn1, ColumnRemote });
            dataGridViewEvents.Dock = DockStyle.Fill;
            dataGridViewEvents.Location = new Point(5, 5);
            dataGridViewEvents.Name = "dataGridViewEvents";
            dataGridViewEvents.ReadOnly = true;
            dataGridViewEvents.RowHeadersVisible = false;
            dataGridViewEvents.RowHeadersWidth = 10;
            dataGridViewEvents.Size = new Size(839, 240);
            dataGridViewEvents.TabIndex = 0;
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
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewTextBoxColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewTextBoxColumn3.HeaderText = "Filter ID";
            resources.ApplyResources(dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            dataGridViewTextBoxColumn3.ReadOnly = true;
            dataGridViewTextBoxColumn3.Width = 67;
            // 
            // dataGridViewTextBoxColumn4
            // 
            dataGridViewTextBoxColumn4.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewTextBoxColumn4.HeaderText = "Blank";
            resources.ApplyResources(dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            dataGridViewTextBoxColumn4.ReadOnly = true;
            dataGridViewTextBoxColumn4.Width = 61;
            // 
            // dataGridViewTextBoxColumn5
            // 
            dataGridViewTextBoxColumn5.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewTextBoxColumn5.HeaderText = "PM Type";
            resources.ApplyResources(dataGridViewTextBoxColumn5, "dataGridViewTextBoxColumn5");
            dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            dataGridViewTextBoxColumn5.ReadOnly = true;
            dataGridViewTextBoxColumn5.Width = 72;
            // 
            // dataGridViewButtonColumn1
            // 
            dataGridViewButtonColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewButtonColumn1.HeaderText = "Standard Temperature";
            resources.ApplyResources(dataGridViewButtonColumn1, "dataGridViewButtonColumn1");
            dataGridViewButtonColumn1.Name = "dataGridViewButtonColumn1";
            dataGridViewButtonColumn1.ReadOnly = true;
            dataGridViewButtonColumn1.Resizable = DataGridViewTriState.True;
            dataGridViewButtonColumn1.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // ColumnRemote
            // 
            ColumnRemote.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ColumnRemote.HeaderText = "Remove";
            resources.ApplyResources(ColumnRemote, "ColumnRemote");
            ColumnRemote.Name = "ColumnRemote";
            ColumnRemote.ReadOnly = true;
            ColumnRemote.Resizable = DataGridViewTriState.True;
            ColumnRemote.SortMode = DataGridViewColumnSortMode.NotSortable;
            ColumnRemote.Width = 75;
            // 
            // panel10
            // 
            panel10.Controls.Add(comboBoxStdTemp);
            panel10.Controls.Add(label13);
            panel10.Controls.Add(comboBoxPMType);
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
            // comboBoxStdTemp
            // 
            comboBoxStdTemp.Dock = DockStyle.Top;
            comboBoxStdTemp.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxStdTemp.FormattingEnabled = true;
            comboBoxStdTemp.Items.AddRange(new object[] { "0 C", "20 C", "25 C" });
            comboBoxStdTemp.Location = new Point(3, 118);
            comboBoxStdTemp.Name = "comboBoxStdTemp";
            comboBoxStdTemp.Size = new Size(194, 23);
            comboBoxStdTemp.TabIndex = 7;
            // 
            // label13
            // 
            label13.Dock = DockStyle.Top;
            label13.Font = new Font("Segoe UI", 12F);
            label13.ForeColor = Color.FromArgb(44, 80, 120);
            label13.Location = new Point(3, 95);
            label13.Name = "label13";
            label13.Size = new Size(194, 23);
            label13.TabIndex = 6;
            label13.Text = "Standard Temperature";
            resources.ApplyResources(label13, "label13");
            label13.TextAlign = ContentAlignment.BottomCenter;
            // 
            // comboBoxPMType
            // 
            comboBoxPMType.Dock = DockStyle.Top;
            comboBoxPMType.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxPMType.FormattingEnabled = true;
            comboBoxPMType.Items.AddRange(new object[] { "PM 2.5 VSCC", "PM 2.5 SCC", "PM 2.5 WINS", "PM 10", "PM 1 SCC", "TSP" });
            comboBoxPMType.Location = new Point(3, 72);
            comboBoxPMType.Name = "comboBoxPMType";
            comboBoxPMType.Size = new Size(194, 23);
            comboBoxPMType.TabIndex = 5;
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
            label12.Text = "PM Type";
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
            panel11.Controls.Add(comboBoxBlank);
            panel11.Controls.Add(label21);
            panel11.Controls.Add(textBoxFilterID);
            panel11.Controls.Add(label10);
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
            labelStopTime.Location = new Point(5, 261);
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
            label15.Location = new Point(5, 238);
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
            panel12.Location = new Point(5, 214);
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
            panel13.Location = new Point(5, 190);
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
            panel14.Location = new Point(5, 166);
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
            label19.Location = new Point(5, 143);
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
            dateTimePickerStartTime.Location = new Point(5, 120);
            dateTimePickerStartTime.Name = "dateTimePickerStartTime";
            dateTimePickerStartTime.Size = new Size(190, 23);
            dateTimePickerStartTime.TabIndex = 2;
            // 
            // label20
            // 
            label20.Dock = DockStyle.Top;
            label20.Font = new Font("Segoe UI", 12F);
            label20.ForeColor = Color.FromArgb(44, 80, 120);
            label20.Location = new Point(5, 97);
            label20.Name = "label20";
            label20.Size = new Size(190, 23);
            label20.TabIndex = 1;
            label20.Text = "Start Time";
            resources.ApplyResources(label20, "label20");
            label20.TextAlign = ContentAlignment.BottomCenter;
            // 
            // comboBoxBlank
            // 
            comboBoxBlank.Dock = DockStyle.Top;
            comboBoxBlank.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxBlank.FormattingEnabled = true;
            comboBoxBlank.Items.AddRange(new object[] { "No", "Yes" });
            comboBoxBlank.Location = new Point(5, 74);
            comboBoxBlank.Name = "comboBoxBlank";
            comboBoxBlank.Size = new Size(190, 23);
            comboBoxBlank.TabIndex = 10;
            // 
            // label21
            // 
            label21.Dock = DockStyle.Top;
            label21.Font = new Font("Segoe UI", 12F);
            label21.ForeColor = Color.FromArgb(44, 80, 120);
            label21.Location = new Point(5, 51);
            label21.Name = "label21";
            label21.Size = new Size(190, 23);
            label21.TabIndex = 9;
            label21.Text = "Blank";
            resources.ApplyResources(label21, "label21");
            label21.TextAlign = ContentAlignment.BottomCenter;
            // 
            // textBoxFilterID
            // 
            textBoxFilterID.Dock = DockStyle.Top;
            textBoxFilterID.Location = new Point(5, 28);
            textBoxFilterID.Name = "textBoxFilterID";
            textBoxFilterID.Size = new Size(190, 23);
            textBoxFilterID.TabIndex = 12;
            // 
            // label10
            // 
            label10.Dock = DockStyle.Top;
            label10.Font = new Font("Segoe UI", 12F);
            label10.ForeColor = Color.FromArgb(44, 80, 120);
            label10.Location = new Point(5, 5);
            label10.Name = "label10";
            label10.Size = new Size(190, 23);
            label10.TabIndex = 11;
            label10.Text = "Filter ID";
            resources.ApplyResources(label10, "label10");
            label10.TextAlign = ContentAlignment.BottomCenter;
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
            buttonSaveToUSB.Image = (Image)resources.GetObject("buttonSaveToUSB.Image");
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
            buttonClearAll.Image = (Image)resources.GetObject("buttonClearAll.Image");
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
            buttonAddEvent.Image = (Image)resources.GetObject("buttonAddEvent.Image");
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
            // ESEQFRMEventSchedulerUserControl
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
            Name = "ESEQFRMEventSchedulerUserControl";
            Size = new Size(849, 537);
            panel9.ResumeLayout(false);
            ((ISupportInitialize)dataGridViewEvents).EndInit();
            panel10.ResumeLayout(false);
            panel10.PerformLayout();
            panel11.ResumeLayout(false);
            panel11.PerformLayout();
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
