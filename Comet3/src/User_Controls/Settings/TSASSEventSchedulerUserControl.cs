/*
 * Builds an event schedule in a grid from a start time, a duration and a set of checked filter
 * channels, then exports it as a comma-separated ".sch" file and a matching ".json" file. Each Add
 * Event click validates the inputs and the schedule, then writes one row per checked channel. All
 * rows of one event share a group value in column 0: the Unix-seconds timestamp of the event's
 * start. Overlap checks, group deletion and both exports key on that value. The grid's cell text
 * is the only store of events, so the export code parses back the formats that the add step
 * writes.
 */
using Comet3.RetrieveData;
using System.Text;
using System.Text.Json;

namespace Comet3.User_Controls.Settings
{
    public partial class TSASSEventSchedulerUserControl : UserControl, ISettingsControl
    {
        /// <summary>
        /// Must match the length of both control arrays below; index i in them is channel i + 1.
        /// </summary>
        private const int ChannelCount = 4;
        /// <summary>
        /// Accepts 1 to 12 uppercase ASCII letters or digits, which matches the text boxes'
        /// MaxLength of 12 and their upper-casing.
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex FilterIdRegex = new("^[A-Z0-9]{1,12}$");

        private readonly CheckBox[] channelCheckBoxes;
        private readonly TextBox[] filterIdTextBoxes;

        /// <summary>
        /// Hooks up all handlers, pairs each channel check box with its filter ID text box, and
        /// starts with every ID box disabled until its channel is checked.
        /// </summary>
        public TSASSEventSchedulerUserControl()
        {
            InitializeComponent();
            this.dataGridViewEvents.AllowUserToAddRows = false;
            this.buttonAddEvent.Click += ButtonAddEvent_Click;
            this.buttonClearAll.Click += ButtonClearAll_Click;
            this.buttonSaveToUSB.Click += ButtonSaveToUSB_Click;
            this.dataGridViewEvents.CellClick += DataGridViewEvents_CellClick;
            // Column index 5 is the Filter ID column, going by the order in which the designer
            // adds the grid's columns.
            FilterIdCellEditor.Attach(this.dataGridViewEvents, 5, FilterIdCellEditor.Rules.Sass(0));

            this.dateTimePickerStartTime.ValueChanged += TimeControls_ValueChanged;
            this.numericUpDownDurationDays.ValueChanged += TimeControls_ValueChanged;
            this.numericUpDownDurationHours.ValueChanged += TimeControls_ValueChanged;
            this.numericUpDownDurationMinutes.ValueChanged += TimeControls_ValueChanged;

            this.channelCheckBoxes = new CheckBox[] { checkBoxChannel1, checkBoxChannel2, checkBoxChannel3, checkBoxChannel4 };
            this.filterIdTextBoxes = new TextBox[] { textBoxFilterId1, textBoxFilterId2, textBoxFilterId3, textBoxFilterId4 };

            foreach (CheckBox checkBox in this.channelCheckBoxes)
            {
                checkBox.CheckedChanged += CheckBoxChannel_CheckedChanged;
            }

            foreach (TextBox textBox in this.filterIdTextBoxes)
            {
                textBox.KeyPress += TextBoxFilterId_KeyPress;
                textBox.Enabled = false;
            }

            // The start resets to today at midnight. The explicit refresh afterwards makes the
            // stop label show a computed value even if ValueChanged does not fire. With the
            // designer's default of 1 day, the label shows tomorrow at 00:00.
            this.dateTimePickerStartTime.Value = DateTime.Today;
            UpdateStopTimeLabel();
        }

        /// <summary>
        /// The serial number is only displayed here, but Save to USB uses it as the default file
        /// name.
        /// </summary>
        public void SetSerialNumber(string serialNumber)
        {
            if (this.textBoxSerialNumber != null)
            {
                this.textBoxSerialNumber.Text = serialNumber;
            }
        }

        /// <summary>
        /// Intentionally empty: the schedule is not loaded from the settings dictionary.
        /// </summary>
        public void BindSettings(Dictionary<string, string> settings) { }

        /// <summary>
        /// Always throws, so the schedule can never be pulled out as key/value settings; it leaves
        /// this control only through Save to USB.
        /// </summary>
        public Dictionary<string, string> GetPendingChanges()
        {
            throw new InvalidOperationException(Properties.Resources.Scheduler_NoDirectSync);
        }

        /// <summary>
        /// JSON shape for one event group. Canisters holds the sorted channel numbers in braces,
        /// and FilterIDs maps each channel number to its filter ID.
        /// </summary>
        private class SassEventDto
        {
            public Guid ID { get; set; }
            public DateTime StartTime { get; set; }
            public TimeSpan Duration { get; set; }
            public string Canisters { get; set; } = "";
            public Dictionary<int, string> FilterIDs { get; set; } = new Dictionary<int, string>();
        }

        private void TimeControls_ValueChanged(object? sender, EventArgs e)
        {
            UpdateStopTimeLabel();
        }

        /// <summary>
        /// Shows a preview of start plus duration. For example, a start of 10:30 with 1 d 2 h 15 m
        /// shows the next day at 12:45. Seconds are not shown, which matches the seconds that Add
        /// Event drops.
        /// </summary>
        private void UpdateStopTimeLabel()
        {
            DateTime start = dateTimePickerStartTime.Value;
            TimeSpan duration = new TimeSpan(
                (int)numericUpDownDurationDays.Value,
                (int)numericUpDownDurationHours.Value,
                (int)numericUpDownDurationMinutes.Value,
                0);
            DateTime stop = start.Add(duration);
            labelStopTime.Text = stop.ToString("yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// Resyncs all four channels whatever the sender is. Unchecking a channel disables its box
        /// and also clears it, so stale IDs never carry over into a later event.
        /// </summary>
        private void CheckBoxChannel_CheckedChanged(object? sender, EventArgs e)
        {
            for (int i = 0; i < ChannelCount; i++)
            {
                filterIdTextBoxes[i].Enabled = channelCheckBoxes[i].Checked;
                if (!channelCheckBoxes[i].Checked)
                {
                    filterIdTextBoxes[i].Clear();
                }
            }
        }

        /// <summary>
        /// Lets control characters through, such as Backspace. Only ASCII letters and digits pass
        /// the range test; lowercase letters pass here and the box upper-cases them. Every other
        /// key is swallowed by setting Handled.
        /// </summary>
        private void TextBoxFilterId_KeyPress(object? sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar))
            {
                return;
            }

            char upper = char.ToUpperInvariant(e.KeyChar);
            if ((upper >= 'A' && upper <= 'Z') || (upper >= '0' && upper <= '9'))
            {
                return;
            }

            e.Handled = true;
        }

        private void ButtonAddEvent_Click(object? sender, EventArgs e)
        {
            // 1. Collect selected channels
            List<int> selectedChannels = new();
            for (int i = 0; i < ChannelCount; i++)
            {
                if (channelCheckBoxes[i].Checked)
                {
                    // Channels are stored 1-based, matching the check box captions and the Filter
                    // Channel column.
                    selectedChannels.Add(i + 1);
                }
            }

            if (selectedChannels.Count == 0)
            {
                MessageBox.Show(Properties.Resources.Scheduler_SelectFilterChannel, Properties.Resources.Scheduler_MissingChannels_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            DateTime start = dateTimePickerStartTime.Value;
            // Drops seconds and milliseconds, so every stored start is a whole minute; the gap
            // checks depend on this.
            DateTime effectiveStart = new DateTime(start.Year, start.Month, start.Day, start.Hour, start.Minute, 0);
            TimeSpan duration = new TimeSpan(
                (int)numericUpDownDurationDays.Value,
                (int)numericUpDownDurationHours.Value,
                (int)numericUpDownDurationMinutes.Value,
                0);

            // The spinners cap days at 365, hours at 23 and minutes at 59. The only rejected case
            // is therefore 0 d 0 h 0 m.
            if (duration.TotalMinutes <= 0)
            {
                MessageBox.Show(Properties.Resources.Scheduler_DurationGreaterThanZero, Properties.Resources.Scheduler_InvalidDuration_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            DateTime stopTime = effectiveStart.Add(duration);

            // 2. Validate and collect Filter IDs, defaulting empty entries to the channel
            // number so an unnamed channel still produces a usable Filter ID.
            Dictionary<int, string> channelFilterIds = new();
            foreach (int channel in selectedChannels)
            {
                string value = filterIdTextBoxes[channel - 1].Text.Trim().ToUpperInvariant();
                if (value.Length == 0)
                {
                    // For example, a blank channel 3 box becomes "3".
                    value = channel.ToString();
                }

                if (!FilterIdRegex.IsMatch(value))
                {
                    MessageBox.Show(Properties.Resources.Scheduler_InvalidFilterId, Properties.Resources.Scheduler_InvalidEvent_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                channelFilterIds[channel] = value;
            }

            // Catches collisions with the defaults too. If channel 1 is typed as "2" and channel 2
            // is left blank, both resolve to "2" and the event is rejected.
            if (channelFilterIds.Values.Distinct().Count() != channelFilterIds.Count)
            {
                MessageBox.Show(Properties.Resources.Scheduler_DuplicateFilterId, Properties.Resources.Scheduler_InvalidEvent_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // 3. Validate against the existing schedule (overlap / gap / duplicate start)
            if (!IsValidEventTime(effectiveStart, stopTime))
            {
                return;
            }

            // 4. Add each channel as its own row, all sharing the same group event ID
            long timestamp = new DateTimeOffset(effectiveStart).ToUnixTimeSeconds();
            foreach (var kvp in channelFilterIds)
            {
                dataGridViewEvents.Rows.Add(
                    timestamp.ToString(),
                    effectiveStart.ToString("yyyy-MM-dd HH:mm:00"),
                    $"{(int)duration.TotalDays:00} d {duration.Hours:00} h {duration.Minutes:00} m",
                    stopTime.ToString("yyyy-MM-dd HH:mm:00"),
                    kvp.Key.ToString(),
                    kvp.Value,
                    Properties.Resources.Scheduler_DeleteGroupButton
                );
            }

            // Unchecking fires CheckedChanged, which clears and disables every filter ID box. The
            // start time and duration are kept for the next event.
            foreach (var cb in channelCheckBoxes)
            {
                cb.Checked = false;
            }
        }

        /// <summary>
        /// Compares the new interval against each group once, using the start and stop text of the
        /// group's first row. It shows a warning and returns false on the first conflict. Because
        /// all times are whole minutes, a gap under one minute means the new event touches the
        /// existing one exactly.
        /// </summary>
        private bool IsValidEventTime(DateTime startTime, DateTime stopTime)
        {
            HashSet<string> checkedGroups = new();

            foreach (DataGridViewRow row in dataGridViewEvents.Rows)
            {
                if (row.IsNewRow) continue;

                // Every row of a group repeats the same start and stop, so any later row of the
                // group adds nothing new and is skipped.
                string groupEventID = row.Cells[0].Value?.ToString() ?? "";

                // One check per group, using the group's Start/Stop times.
                if (!checkedGroups.Add(groupEventID))
                {
                    continue;
                }

                DateTime? existingStart = DateTime.Parse(row.Cells[1].Value?.ToString() ?? "");
                DateTime? existingStop = DateTime.Parse(row.Cells[3].Value?.ToString() ?? "");

                int compareStart = DateTime.Compare(startTime, existingStart.Value);
                if (compareStart == 0)
                {
                    MessageBox.Show(Properties.Resources.Scheduler_DuplicateStartTime, Properties.Resources.Scheduler_InvalidEvent_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                if ((compareStart < 0) && (DateTime.Compare(stopTime, existingStart.Value) > 0))
                {
                    MessageBox.Show(Properties.Resources.Scheduler_EventOverlap, Properties.Resources.Scheduler_InvalidEvent_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                // For example, with an existing event from 10:00 to 11:00, a new event from 09:00
                // to 10:00 has a gap of 0 and is rejected, while one ending at 09:59 passes.
                if ((compareStart < 0) && ((existingStart.Value - stopTime).TotalMinutes < 1))
                {
                    MessageBox.Show(Properties.Resources.Scheduler_EventGapTooSmall, Properties.Resources.Scheduler_InvalidEvent_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                if ((compareStart > 0) && (DateTime.Compare(existingStop.Value, startTime) > 0))
                {
                    MessageBox.Show(Properties.Resources.Scheduler_EventOverlap, Properties.Resources.Scheduler_InvalidEvent_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                // In the same example, a new event starting at 11:00 is rejected and one starting
                // at 11:01 passes.
                if ((compareStart > 0) && ((startTime - existingStop.Value).TotalMinutes < 1))
                {
                    MessageBox.Show(Properties.Resources.Scheduler_EventGapTooSmall, Properties.Resources.Scheduler_InvalidEvent_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            return true;
        }

        private void ButtonClearAll_Click(object? sender, EventArgs e)
        {
            if (MessageBox.Show(Properties.Resources.Scheduler_ConfirmClearAll, Properties.Resources.Scheduler_ClearAll_Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                dataGridViewEvents.Rows.Clear();
            }
        }

        private void DataGridViewEvents_CellClick(object? sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row. The only button column is Remove, so clicks on the
            // other cells do nothing here.
            if (e.RowIndex >= 0 && !dataGridViewEvents.Rows[e.RowIndex].IsNewRow && dataGridViewEvents.Columns[e.ColumnIndex] is DataGridViewButtonColumn)
            {
                string? groupEventID = dataGridViewEvents.Rows[e.RowIndex].Cells[0].Value?.ToString() ?? "";

                if (MessageBox.Show(Properties.Resources.Scheduler_ConfirmDeleteGroup, Properties.Resources.Scheduler_DeleteRecords_Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // Removes every row of the clicked event's group. The loop runs backwards so
                    // that removing a row does not shift the rows still to be visited.
                    for (int i = dataGridViewEvents.Rows.Count - 1; i >= 0; i--)
                    {
                        if (dataGridViewEvents.Rows[i].Cells[0].Value?.ToString() == groupEventID)
                        {
                            dataGridViewEvents.Rows.RemoveAt(i);
                        }
                    }
                }
            }
        }

        private void ButtonSaveToUSB_Click(object? sender, EventArgs e)
        {
            if (dataGridViewEvents.Rows.Count == 0)
            {
                MessageBox.Show(Properties.Resources.Scheduler_NoEventsToSave, Properties.Resources.Scheduler_EmptySchedule_Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = Properties.Resources.Scheduler_FilterEventScheduleSimple;
                // For example, serial number "ABC" gives a default file name of "ABC.sch".
                sfd.FileName = textBoxSerialNumber.Text.Trim() + ".sch";
                sfd.Title = Properties.Resources.Scheduler_SaveTitle;

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        string fileContent = GenerateUsbFileContent();
                        // The .sch file is written first. If building or writing the JSON then
                        // fails, the .sch file stays on disk while the error message is shown.
                        File.WriteAllText(sfd.FileName, fileContent);

                        // Generate and save the JSON file with the same name
                        string jsonFileName = Path.ChangeExtension(sfd.FileName, ".json");
                        string jsonContent = GenerateJsonContent();
                        File.WriteAllText(jsonFileName, jsonContent);

                        MessageBox.Show(Properties.Resources.Scheduler_SaveSuccess, Properties.Resources.Common_Success, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(string.Format(Properties.Resources.Scheduler_SaveFailed, ex.Message), Properties.Resources.Scheduler_SaveError_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Writes one line per grid row as group, channel, filter ID, start, duration, with a
        /// trailing comma. A channel 2 row with ID ABC gives "&lt;group&gt;,2,ABC,&lt;start
        /// text&gt;,01 d 00 h 30 m,".
        /// </summary>
        internal string GenerateUsbFileContent()
        {
            StringBuilder sb = new StringBuilder();

            foreach (DataGridViewRow row in dataGridViewEvents.Rows)
            {
                if (!row.IsNewRow)
                {
                    string groupEventID = row.Cells[0].Value?.ToString() ?? "";
                    string startTimeText = row.Cells[1].Value?.ToString() ?? "";
                    string duration = row.Cells[2].Value?.ToString() ?? "";
                    string filterNumber = row.Cells[4].Value?.ToString() ?? "";
                    // If the Filter ID cell is null, the line uses the channel number instead, the
                    // same default that Add Event applies.
                    string filterValue = row.Cells[5].Value?.ToString() ?? filterNumber;

                    sb.AppendLine($"{groupEventID},{filterNumber},{filterValue},{startTimeText},{duration},");
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Merges the grid's rows back into one object per group value, keyed by column 0.
        /// </summary>
        internal string GenerateJsonContent()
        {
            // Re-group by event id so each event has all of its filter channels.
            Dictionary<string, SassEventDto> groupedEvents = new();

            foreach (DataGridViewRow row in dataGridViewEvents.Rows)
            {
                if (!row.IsNewRow)
                {
                    string groupEventID = row.Cells[0].Value?.ToString() ?? "";
                    string startTimeText = row.Cells[1].Value?.ToString() ?? "";
                    string duration = row.Cells[2].Value?.ToString() ?? "";
                    string filterNumber = row.Cells[4].Value?.ToString() ?? "";
                    string filterValue = row.Cells[5].Value?.ToString() ?? filterNumber;

                    if (!groupedEvents.ContainsKey(groupEventID))
                    {
                        // For example, "01 d 02 h 15 m" splits into "01", "02" and "15". The
                        // trailing " m" leaves an empty piece, which RemoveEmptyEntries drops.
                        string[] durationParts = duration.Split(new[] { " d ", " h ", " m" }, StringSplitOptions.RemoveEmptyEntries);
                        TimeSpan durationTime = new TimeSpan(
                            int.Parse(durationParts[0]), // Days
                            int.Parse(durationParts[1]), // Hours
                            int.Parse(durationParts[2]), // Minutes
                            0);                          // Seconds
                        groupedEvents[groupEventID] = new SassEventDto
                        {
                            ID = Guid.NewGuid(),
                            StartTime = DateTime.Parse(startTimeText),
                            Duration = durationTime,
                        };
                    }

                    if (int.TryParse(filterNumber, out int channel))
                    {
                        // For example, an event whose rows have channels 3 and 1 ends up with
                        // Canisters "{1,3}".
                        groupedEvents[groupEventID].FilterIDs[channel] = filterValue;
                        // Recompute from the full channel set every pass so the list
                        // stays correct regardless of the order the rows come back in.
                        groupedEvents[groupEventID].Canisters =
                            "{" + string.Join(",", groupedEvents[groupEventID].FilterIDs.Keys.OrderBy(k => k)) + "}";
                    }
                }
            }

            JsonSerializerOptions options = new JsonSerializerOptions { WriteIndented = true };
            // Writes an indented JSON array with one element per event group.
            return JsonSerializer.Serialize(groupedEvents.Values.ToList(), options);
        }

    }
}
