/*
 * Turns a start time, a duration and up to four channel Filter IDs into scheduled events, lists
 * them in a grid, and exports that grid as a .sch text file plus a .json file. Adding an event
 * validates the channels, the IDs and the timing against existing rows, then appends one grid row
 * per enabled channel. All rows of one event share a group ID, which is the start time in Unix
 * seconds. The grid is the only store of events: removal, overlap checks and both exports read it
 * back by column index.
 */
using System.IO;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using Comet3.Properties;
using Comet3.RetrieveData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Comet3.User_Controls.Settings
{
    /// <summary>
    /// SASS event scheduler — build a filter-channel window (start + duration) for one or more channels
    /// and export the .sch (plus .json) files.
    /// </summary>
    public partial class PSASSEventSchedulerUserControl : UserControl, ISettingsControl
    {
        /// <summary>The SASS instrument has four collection filter channels.</summary>
        private const int ChannelCount = 4;
        /// <summary>
        /// Index i holds channel i + 1, matching the checkbox at the same index in
        /// filterIdTextBoxes; every loop below relies on that pairing.
        /// </summary>
        private readonly CheckBox[] channelCheckBoxes;
        private readonly TextBox[] filterIdTextBoxes;

        // SASS filter IDs are up to 12 alphanumeric characters.
        private static readonly Regex FilterIdRegex = new Regex("^[A-Z0-9]{1,12}$");

        /// <summary>
        /// InitializeComponent must run first, because every handler hookup and array below reads
        /// designer-created controls.
        /// </summary>
        public PSASSEventSchedulerUserControl()
        {
            InitializeComponent();
            dataGridViewEvents.AllowUserToAddRows = false;

            buttonAddEvent.Click += ButtonAddEvent_Click;
            buttonClearAll.Click += ButtonClearAll_Click;
            buttonSaveToUSB.Click += ButtonSaveToUSB_Click;
            dataGridViewEvents.CellClick += DataGridViewEvents_CellClick;

            // Restrict the Filter ID cell to the 12-char alphanumeric key.
            FilterIdCellEditor.Attach(dataGridViewEvents, 5, FilterIdCellEditor.Rules.Sass(0));

            // All four time inputs share one handler, so any change re-renders the stop-time
            // label.
            dateTimePickerStartTime.ValueChanged += TimeControls_ValueChanged;
            numericUpDownDurationDays.ValueChanged += TimeControls_ValueChanged;
            numericUpDownDurationHours.ValueChanged += TimeControls_ValueChanged;
            numericUpDownDurationMinutes.ValueChanged += TimeControls_ValueChanged;

            // These arrays are assigned before any checkbox or text-box handler is attached, so
            // the handlers never see them null.
            channelCheckBoxes = new[] { checkBoxChannel1, checkBoxChannel2, checkBoxChannel3, checkBoxChannel4 };
            filterIdTextBoxes = new[] { textBoxFilterId1, textBoxFilterId2, textBoxFilterId3, textBoxFilterId4 };

            foreach (var box in channelCheckBoxes)
                box.CheckedChanged += CheckBoxChannel_CheckedChanged;
            foreach (var box in filterIdTextBoxes)
            {
                box.KeyPress += TextBoxFilterId_KeyPress;
                // ID boxes start disabled because no channel is checked yet;
                // CheckBoxChannel_CheckedChanged enables each one when its channel is checked.
                box.Enabled = false;
            }

            // UpdateStopTimeLabel is also called directly, because setting Value fires
            // ValueChanged only when the value actually changes.
            dateTimePickerStartTime.Value = DateTime.Today;
            UpdateStopTimeLabel();
        }

        /// <summary>Shows the instrument serial number.</summary>
        public void SetSerialNumber(string serialNumber)
        {
            if (textBoxSerialNumber != null)
                textBoxSerialNumber.Text = serialNumber;
        }

        public void BindSettings(Dictionary<string, string> settings)
        {
        }

        /// <summary>
        /// Not used — the scheduler writes a .sch file (see the Save to USB path) rather than syncing settings.
        /// </summary>
        public Dictionary<string, string> GetPendingChanges()
        {
            throw new InvalidOperationException(Resources.Scheduler_NoDirectSync);
        }

        private void TimeControls_ValueChanged(object sender, EventArgs e) => UpdateStopTimeLabel();

        /// <summary>Recomputes the calculated stop-time label from the start time + duration.</summary>
        private void UpdateStopTimeLabel()
        {
            // The picker can hold seconds, but the label format drops them; for example, a start
            // of 10:15:42 plus 0 d 2 h 30 m shows 12:45.
            DateTime start = dateTimePickerStartTime.Value;
            // The inputs are capped at 365 days, 23 hours and 59 minutes, so the casts to int
            // cannot overflow.
            var duration = new TimeSpan((int)numericUpDownDurationDays.Value,
                                        (int)numericUpDownDurationHours.Value,
                                        (int)numericUpDownDurationMinutes.Value, 0);
            labelStopTime.Text = start.Add(duration).ToString("yyyy-MM-dd HH:mm");
        }

        /// <summary>Enables/clears a channel's Filter ID box to match its Enabled checkbox.</summary>
        private void CheckBoxChannel_CheckedChanged(object sender, EventArgs e)
        {
            // Every channel is re-synced whatever the sender. Unchecking clears the ID so a stale
            // value cannot come back when the box is checked again.
            for (int i = 0; i < ChannelCount; i++)
            {
                filterIdTextBoxes[i].Enabled = channelCheckBoxes[i].Checked;
                if (!channelCheckBoxes[i].Checked) filterIdTextBoxes[i].Clear();
            }
        }

        private void TextBoxFilterId_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters such as Backspace pass through unchanged. Lowercase letters are
            // accepted here, and the box's upper-casing plus the later ToUpperInvariant turn them
            // into capitals.
            if (char.IsControl(e.KeyChar)) return;
            char c = char.ToUpperInvariant(e.KeyChar);
            if ((c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9')) return;
            // Marking the key handled blocks any other typed character. Text that arrives without
            // a keystroke is still checked against FilterIdRegex when the event is added.
            e.Handled = true;
        }

        private void ButtonAddEvent_Click(object sender, EventArgs e)
        {
            // 1. At least one channel must be enabled.
            var enabledChannels = new List<int>();
            // Channel numbers are 1-based, so the checkbox index is i - 1.
            for (int i = 1; i <= ChannelCount; i++)
            {
                if (channelCheckBoxes[i - 1].Checked)
                    enabledChannels.Add(i);
            }
            if (enabledChannels.Count == 0)
            {
                MessageBox.Show(Resources.Scheduler_SelectFilterChannel, Resources.Scheduler_MissingChannels_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // 2. Start time (second ignored) + duration must be positive.
            DateTime pickedStart = dateTimePickerStartTime.Value;
            // Seconds are dropped, so a start picked at 10:15:42 becomes 10:15:00. This keeps the
            // group ID, the displayed times and the overlap comparison on whole minutes.
            DateTime startTime = new DateTime(pickedStart.Year, pickedStart.Month, pickedStart.Day,
                                              pickedStart.Hour, pickedStart.Minute, 0);
            var duration = new TimeSpan((int)numericUpDownDurationDays.Value,
                                        (int)numericUpDownDurationHours.Value,
                                        (int)numericUpDownDurationMinutes.Value, 0);
            // Only the all-zero duration is rejected; the inputs cannot go negative.
            if (duration.TotalMinutes <= 0)
            {
                MessageBox.Show(Resources.Scheduler_DurationGreaterThanZero, Resources.Scheduler_InvalidDuration_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DateTime stopTime = startTime.Add(duration);

            // 3. Resolve each enabled channel's Filter ID — trim + uppercase only.
            var filterIds = new Dictionary<int, string>();
            foreach (int ch in enabledChannels)
            {
                string id = filterIdTextBoxes[ch - 1].Text.Trim().ToUpperInvariant();
                // A blank ID on channel 3 becomes "3", which always passes the regex.
                if (id.Length == 0) id = ch.ToString();  // blank ⇒ defaults to the channel index
                if (!FilterIdRegex.IsMatch(id))
                {
                    MessageBox.Show(Resources.Scheduler_InvalidFilterId, Resources.Scheduler_InvalidEvent_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                filterIds[ch] = id;
            }

            // 3b. No two channels in this event may share a Filter ID — the key must be unique.
            if (filterIds.Values.Distinct().Count() != filterIds.Count)
            {
                MessageBox.Show(Resources.Scheduler_DuplicateFilterId, Resources.Scheduler_InvalidEvent_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // 4. Must not overlap prior events and must leave at least a 1-minute gap after them.
            if (!IsValidEventTime(startTime, stopTime))
                return;

            // 5. Add a grid row per enabled channel (event GroupID derived from the start time).
            long epochTimestamp = new DateTimeOffset(startTime).ToUnixTimeSeconds();
            foreach (KeyValuePair<int, string> ch in filterIds)
            {
                // Cell order matters: group ID, start, duration, stop, channel, Filter ID,
                // remove-button text. Indexes 0 to 5 are read back by IsValidEventTime, the delete
                // handler and both generators. The duration text has the form "01 d 02 h 30 m",
                // which GenerateJsonContent splits apart again.
                dataGridViewEvents.Rows.Add(

                    epochTimestamp.ToString(),
                    startTime.ToString("yyyy-MM-dd HH:mm:00"),
                    $"{(int)duration.TotalDays:00} d {duration.Hours:00} h {duration.Minutes:00} m",
                    stopTime.ToString("yyyy-MM-dd HH:mm:00"),
                    ch.Key.ToString(), ch.Value,
                    Resources.Scheduler_DeleteGroupButton);
            }

            // Unchecking fires CheckBoxChannel_CheckedChanged, which also disables and clears the
            // ID boxes. The start time and duration are kept for the next event.
            foreach (var box in channelCheckBoxes) box.Checked = false;  // event-specific, channel checkboxes only
        }

        /// <summary>Ensures a candidate event neither overlaps existing events nor sits within 1 minute of them.</summary>
        private bool IsValidEventTime(DateTime startTime, DateTime stopTime)
        {
            // Rows of one group share start and stop times, so only the first row of each group is
            // compared.
            var checkedGroups = new HashSet<string>();
            foreach (DataGridViewRow row in dataGridViewEvents.Rows)
            {
                if (row.IsNewRow) continue;
                string groupId = row.Cells[0].Value?.ToString() ?? "";
                if (!checkedGroups.Add(groupId)) continue;

                DateTime existingStart = DateTime.Parse(row.Cells[1].Value?.ToString() ?? "");
                DateTime existingStop = DateTime.Parse(row.Cells[3].Value?.ToString() ?? "");

                int startComparison = DateTime.Compare(startTime, existingStart);
                // An equal start would also produce an equal group ID and merge the two events, so
                // it is rejected outright.
                if (startComparison == 0)
                {
                    MessageBox.Show(Resources.Scheduler_DuplicateStartTime, Resources.Scheduler_InvalidEvent_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // Overlap is tested before the gap. For example, against an existing 10:00 to
                // 11:00 event, a new event ending at 10:30 overlaps, one ending at 9:59:30 is
                // under a minute early, and one ending at 9:59 is accepted.
                if (startComparison < 0) // new event is BEFORE existing event
                {
                    if (DateTime.Compare(stopTime, existingStart) > 0)
                    {
                        MessageBox.Show(Resources.Scheduler_EventOverlap, Resources.Scheduler_InvalidEvent_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    if ((existingStart - stopTime).TotalMinutes < 1)
                    {
                        MessageBox.Show(Resources.Scheduler_EventGapTooSmall, Resources.Scheduler_InvalidEvent_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
                else // new event is AFTER existing event
                {
                    // Touching ends count as a gap of 0: a new start of 11:00 after an existing
                    // 11:00 stop gives the gap-too-small message, while 11:01 passes.
                    if (DateTime.Compare(existingStop, startTime) > 0)
                    {
                        MessageBox.Show(Resources.Scheduler_EventOverlap, Resources.Scheduler_InvalidEvent_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    if ((startTime - existingStop).TotalMinutes < 1)
                    {
                        MessageBox.Show(Resources.Scheduler_EventGapTooSmall, Resources.Scheduler_InvalidEvent_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
            }
            return true;
        }

        private void ButtonClearAll_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Resources.Scheduler_ConfirmClearAll, Resources.Scheduler_ClearAll_Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                dataGridViewEvents.Rows.Clear();
        }

        private void DataGridViewEvents_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks on a body cell of the button column act; header clicks have RowIndex -1.
            if (e.RowIndex >= 0
                && !dataGridViewEvents.Rows[e.RowIndex].IsNewRow
                && dataGridViewEvents.Columns[e.ColumnIndex] is DataGridViewButtonColumn)
            {
                // The group ID is read before any removal, because the clicked row itself is
                // deleted in the loop.
                string groupId = dataGridViewEvents.Rows[e.RowIndex].Cells[0].Value?.ToString() ?? "";
                if (MessageBox.Show(Resources.Scheduler_ConfirmDeleteGroup, Resources.Scheduler_DeleteRecords_Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // The loop runs backward so that RemoveAt does not shift rows that have not
                    // been checked yet. It removes every channel row of the clicked event.
                    for (int i = dataGridViewEvents.Rows.Count - 1; i >= 0; i--)
                    {
                        if (dataGridViewEvents.Rows[i].Cells[0].Value?.ToString() == groupId)
                            dataGridViewEvents.Rows.RemoveAt(i);
                    }
                }
            }
        }

        private void ButtonSaveToUSB_Click(object sender, EventArgs e)
        {
            // User row-adding is off, so there is no placeholder new row and a count of 0 means no
            // events.
            if (dataGridViewEvents.Rows.Count == 0)
            {
                MessageBox.Show(Resources.Scheduler_NoEventsToSave, Resources.Scheduler_EmptySchedule_Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using var dialog = new SaveFileDialog();
            dialog.Filter = Resources.Scheduler_FilterEventScheduleSimple;
            // The suggested file name is the serial number; an empty serial yields just ".sch".
            dialog.FileName = textBoxSerialNumber.Text.Trim() + ".sch";
            dialog.Title = Resources.Scheduler_SaveTitle;

            if (dialog.ShowDialog() != DialogResult.OK)
                return;

            try
            {
                // The .sch file is written before the .json file, which shares its path and name.
                // An exception from either write shows the failure message with the exception
                // text.
                File.WriteAllText(dialog.FileName, GenerateUsbFileContent());
                File.WriteAllText(Path.ChangeExtension(dialog.FileName, ".json"), GenerateJsonContent());
                MessageBox.Show(Resources.Scheduler_SaveSuccess, Resources.Common_Success, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(Resources.Scheduler_SaveFailed, ex.Message), Resources.Scheduler_SaveError_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes one line per grid row, with a trailing comma: group ID, channel, Filter ID, start
        /// text, duration text. For example, two channels of one event produce two lines with the
        /// same group ID.
        /// </summary>
        internal string GenerateUsbFileContent()
        {
            var sb = new StringBuilder();

            foreach (DataGridViewRow row in dataGridViewEvents.Rows)
            {
                if (row.IsNewRow) continue;

                string groupId = row.Cells[0].Value?.ToString() ?? "";
                string startTimeStr = row.Cells[1].Value?.ToString() ?? "";
                string durationStr = row.Cells[2].Value?.ToString() ?? "";
                string channel = row.Cells[4].Value?.ToString() ?? "";
                string filterId = row.Cells[5].Value?.ToString() ?? channel; // fallback to channel number if unmapped

                sb.AppendLine($"{groupId},{channel},{filterId},{startTimeStr},{durationStr},");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Collapses rows back into one object per group ID and serializes the list as indented
        /// JSON.
        /// </summary>
        internal string GenerateJsonContent()
        {
            var canisterEvents = new Dictionary<string, SassEventDto>();

            foreach (DataGridViewRow row in dataGridViewEvents.Rows)
            {
                if (row.IsNewRow) continue;
                string timestamp = row.Cells[0].Value?.ToString() ?? "";
                string startTimeStr = row.Cells[1].Value?.ToString() ?? "";
                string durationStr = row.Cells[2].Value?.ToString() ?? "";
                string channel = row.Cells[4].Value?.ToString() ?? "";
                string filterId = row.Cells[5].Value?.ToString() ?? channel;

                // The first row seen for a group creates its object. For example, "01 d 02 h 30 m"
                // splits into "01", "02", "30" and gives a duration of 1 day 2 hours 30 minutes.
                // Each export generates new Guid values.
                if (!canisterEvents.ContainsKey(timestamp))
                {
                    string[] parts = durationStr.Split(new[] { " d ", " h ", " m" }, StringSplitOptions.RemoveEmptyEntries);
                    var duration = new TimeSpan(int.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2]), 0);
                    canisterEvents[timestamp] = new SassEventDto
                    {
                        ID = Guid.NewGuid(),
                        StartTime = DateTime.Parse(startTimeStr),
                        Duration = duration
                    };
                }
                if (int.TryParse(channel, out int channelNum))
                {
                    canisterEvents[timestamp].FilterIDs[channelNum] = filterId;
                    // Canisters is rebuilt after each channel is added, so the final value lists
                    // every channel of the group in ascending order; channels 3 and 1 give
                    // "{1,3}".
                    canisterEvents[timestamp].Canisters = "{" + string.Join(",", canisterEvents[timestamp].FilterIDs.Keys.OrderBy(k => k)) + "}";
                }
            }

            var options = new JsonSerializerOptions { WriteIndented = true };
            return JsonSerializer.Serialize(canisterEvents.Values.ToList(), options);
        }

        /// <summary>
        /// One object per event group. FilterIDs maps channel number to Filter ID, and Canisters is
        /// a text summary of those keys.
        /// </summary>
        private class SassEventDto
        {
            public Guid ID { get; set; }
            public DateTime StartTime { get; set; }
            public TimeSpan Duration { get; set; }
            public string Canisters { get; set; } = "";
            public Dictionary<int, string> FilterIDs { get; set; } = new Dictionary<int, string>();
        }
    }
}
