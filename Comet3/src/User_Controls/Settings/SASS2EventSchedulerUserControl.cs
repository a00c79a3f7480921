/*
 * Lets the user build a schedule of timed sampling events and export it as a .sch text file plus a
 * JSON companion file. The user picks a canister set, types optional filter IDs and sets a start
 * time and duration; Add Event validates these and writes one grid row per canister. The grid is
 * the only store of events: overlap checks, group removal and both export generators all read rows
 * back from it. Rows that belong to the same event share a Group value, the event's Unix start
 * timestamp, which ties them together for validation, removal and export.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Windows.Forms;
using Comet3.Properties;
using Timer = System.Windows.Forms.Timer;

namespace Comet3.User_Controls.Settings
{
    public partial class SASS2EventSchedulerUserControl : UserControl, RetrieveData.ISettingsControl
    {
        /// <summary>
        /// Number of canister text boxes; the loop in the canister-set handler indexes
        /// filterIdTextBoxes by this, so the two must match.
        /// </summary>
        private const int CanisterCount = 5;

        /// <summary>
        /// Filter ID boxes in canister order: index 0 is canister 1, so canister n reads
        /// filterIdTextBoxes[n - 1].
        /// </summary>
        private readonly TextBox[] filterIdTextBoxes;

        public SASS2EventSchedulerUserControl()
        {
            InitializeComponent();
            // Rows are only ever added by code, so the grid never shows an editable new row; the
            // IsNewRow checks below therefore skip nothing in practice.
            dataGridViewEvents.AllowUserToAddRows = false;

            // Wire up events
            buttonAddEvent.Click += ButtonAddEvent_Click;
            buttonClearAll.Click += ButtonClearAll_Click;
            buttonSaveToUSB.Click += ButtonSaveToUSB_Click;
            dataGridViewEvents.CellClick += DataGridViewEvents_CellClick;
            // Column index 5 is ColumnFilterID in the designer's column order.
            FilterIdCellEditor.Attach(dataGridViewEvents, 5, FilterIdCellEditor.Rules.Sass(0));
            dateTimePickerStartTime.ValueChanged += TimeControls_ValueChanged;
            numericUpDownDurationDays.ValueChanged += TimeControls_ValueChanged;
            numericUpDownDurationHours.ValueChanged += TimeControls_ValueChanged;
            numericUpDownDurationMinutes.ValueChanged += TimeControls_ValueChanged;
            comboBoxCanisterSet.SelectedIndexChanged += ComboBoxCanisterSet_SelectedIndexChanged;

            // Filter boxes stay disabled until a canister set is chosen, since the combo box
            // starts with no selection.
            filterIdTextBoxes = new[]
            {
                textBoxFilterId1, textBoxFilterId2, textBoxFilterId3,
                textBoxFilterId4, textBoxFilterId5
            };
            foreach (var tb in filterIdTextBoxes)
            {
                tb.KeyPress += TextBoxFilterId_KeyPress;
                tb.Enabled = false;
            }

            // Called explicitly so the stop label matches the default one-day duration even if
            // setting the value raises no change event.
            dateTimePickerStartTime.Value = DateTime.Today;
            UpdateStopTimeLabel();
        }

        /// <summary>
        /// Only displayed here; the save dialog uses it to build the default file name.
        /// </summary>
        public void SetSerialNumber(string serialNumber)
        {
            if (textBoxSerialNumber != null)
            {
                textBoxSerialNumber.Text = serialNumber;
            }
        }

        // ISettingsControl: the schedule is saved only through its own USB/JSON files,
        // so this control takes no part in the shared pending-changes sync.
        public void BindSettings(Dictionary<string, string> settings) { }

        /// <summary>
        /// Always throws, so any caller of the shared sync must not include this control.
        /// </summary>
        public Dictionary<string, string> GetPendingChanges()
        {
            throw new InvalidOperationException(Resources.Scheduler_NoDirectSync);
        }

        private void TimeControls_ValueChanged(object sender, EventArgs e)
        {
            UpdateStopTimeLabel();
        }

        /// <summary>
        /// Preview only: seconds are kept here, unlike in Add Event, but the format drops them; for
        /// example 08:00 plus 1 d 02 h 30 m shows 10:30 on the next day.
        /// </summary>
        private void UpdateStopTimeLabel()
        {
            DateTime start = dateTimePickerStartTime.Value;
            TimeSpan duration = new TimeSpan(
                (int)numericUpDownDurationDays.Value,
                (int)numericUpDownDurationHours.Value,
                (int)numericUpDownDurationMinutes.Value,
                0
            );

            DateTime stop = start.Add(duration);
            labelStopTime.Text = stop.ToString("yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// Disables and clears every box past the chosen set size, so hidden IDs cannot leak into a
        /// later event; for example index 2 leaves canisters 1 to 3 enabled and clears boxes 4 and
        /// 5.
        /// </summary>
        private void ComboBoxCanisterSet_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Item 0 -> set of 1 (only Canister 1 usable), item 4 -> all five.
            int usedCount = comboBoxCanisterSet.SelectedIndex + 1;

            for (int i = 0; i < CanisterCount; i++)
            {
                bool used = i < usedCount;
                filterIdTextBoxes[i].Enabled = used;
                if (!used)
                {
                    filterIdTextBoxes[i].Clear();
                }
            }
        }

        /// <summary>
        /// One to twelve uppercase letters or digits, matching the boxes' MaxLength of 12.
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex FilterIdRegex =
            new System.Text.RegularExpressions.Regex("^[A-Z0-9]{1,12}$");

        /// <summary>
        /// Lets control keys such as Backspace through and blocks anything that is not a letter or
        /// digit; lowercase letters pass because the boxes already force upper case.
        /// </summary>
        private void TextBoxFilterId_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar)) return;
            char c = char.ToUpperInvariant(e.KeyChar);
            if ((c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9')) return;
            e.Handled = true;
        }

        /// <summary>
        /// Each check stops the whole add before any row is written, so a rejected event leaves the
        /// grid unchanged.
        /// </summary>
        private void ButtonAddEvent_Click(object sender, EventArgs e)
        {
            if (comboBoxCanisterSet.SelectedIndex < 0)
            {
                MessageBox.Show(Resources.Scheduler_SelectCanisterSet,
                                Resources.Scheduler_MissingChannels_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            int usedCount = comboBoxCanisterSet.SelectedIndex + 1;

            // Seconds are dropped so that start times, gaps and stored text are all whole minutes.
            DateTime startTime = dateTimePickerStartTime.Value;
            startTime = new DateTime(startTime.Year, startTime.Month, startTime.Day,
                                     startTime.Hour, startTime.Minute, 0);

            TimeSpan duration = new TimeSpan(
                (int)numericUpDownDurationDays.Value,
                (int)numericUpDownDurationHours.Value,
                (int)numericUpDownDurationMinutes.Value,
                0);

            // All three spinners at zero give a zero duration, which is rejected here.
            if (duration.TotalMinutes <= 0)
            {
                MessageBox.Show(Resources.Scheduler_DurationGreaterThanZero,
                                Resources.Scheduler_InvalidDuration_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DateTime stopTime = startTime.Add(duration);

            // Validate every used canister's Filter ID before writing anything so a
            // bad/duplicate entry stops the whole add rather than part-way through.
            var filterIds = new Dictionary<int, string>();
            // A blank box falls back to its canister number, so with canister 1 set to "2" and
            // canister 2 left blank, both resolve to "2" and the duplicate check below rejects the
            // event.
            for (int i = 1; i <= usedCount; i++)
            {
                string filterId = filterIdTextBoxes[i - 1].Text.Trim().ToUpperInvariant();
                if (filterId.Length == 0) filterId = i.ToString();

                if (!FilterIdRegex.IsMatch(filterId))
                {
                    MessageBox.Show(Resources.Scheduler_InvalidFilterId,
                                    Resources.Scheduler_InvalidEvent_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                filterIds[i] = filterId;
            }
            if (filterIds.Values.Distinct().Count() != filterIds.Count)
            {
                MessageBox.Show(Resources.Scheduler_DuplicateFilterId,
                                Resources.Scheduler_InvalidEvent_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Compares against events already in the grid; this check shows its own message on
            // failure.
            if (!IsValidEventTime(startTime, stopTime))
            {
                return;
            }

            // The start has Unspecified kind, so DateTimeOffset reads it as local time; this
            // number becomes the Group value shared by every row of the event.
            long startTimestamp = new DateTimeOffset(startTime).ToUnixTimeSeconds();

            // All canisters of a set share one start/stop time, so they share one Group
            // (and one Remove button). Every row's Group cell is that timestamp; the
            // delete button below deletes the whole group rather than just this row.
            foreach (var kvp in filterIds)
            {
                // Cell order must match the column order, because every reader uses fixed indexes
                // 0 to 5; the duration text, for example "01 d 02 h 30 m", is parsed back in
                // GenerateJsonContent.
                dataGridViewEvents.Rows.Add(
                    startTimestamp.ToString(),
                    startTime.ToString("yyyy-MM-dd HH:mm:00"),
                    $"{(int)duration.TotalDays:00} d {duration.Hours:00} h {duration.Minutes:00} m",
                    stopTime.ToString("yyyy-MM-dd HH:mm:00"),
                    kvp.Key.ToString(),
                    kvp.Value,
                    Resources.Scheduler_DeleteGroupButton
                );
            }

            // Clears the IDs but keeps the canister set and times for the next entry.
            foreach (var tb in filterIdTextBoxes)
            {
                tb.Clear();
            }
        }

        /// <summary>
        /// Returns false after showing the first conflict found, with these rules: start times must
        /// differ, events must not overlap, and at least one minute must separate them. For
        /// example, against an existing 10:00 to 12:00 event, a new event running from 08:00 to
        /// 10:00 fails the gap rule because the gap is 0 minutes, while a start at 12:01 passes.
        /// </summary>
        private bool IsValidEventTime(DateTime startTime, DateTime stopTime)
        {
            // A group spans several rows (one per canister); validate the group once.
            var seenGroups = new HashSet<string>();
            foreach (DataGridViewRow row in dataGridViewEvents.Rows)
            {
                if (row.IsNewRow) continue;
                string group = row.Cells[0].Value?.ToString() ?? "";
                // Only the first row of each group is compared, since all rows in a group hold the
                // same times.
                if (!seenGroups.Add(group)) continue;

                // Existing times are read back from the grid text written by Add Event.
                DateTime existingStart = DateTime.Parse(row.Cells[1].Value?.ToString() ?? "");
                DateTime existingStop = DateTime.Parse(row.Cells[3].Value?.ToString() ?? "");

                int startCmp = DateTime.Compare(startTime, existingStart);
                if (startCmp == 0)
                {
                    MessageBox.Show(Resources.Scheduler_DuplicateStartTime,
                                    Resources.Scheduler_InvalidEvent_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                // New event comes first: its stop must not run past the existing start and must
                // leave at least one minute before it.
                if (startCmp < 0)
                {
                    if (DateTime.Compare(stopTime, existingStart) > 0)
                    {
                        MessageBox.Show(Resources.Scheduler_EventOverlap,
                                        Resources.Scheduler_InvalidEvent_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    if ((existingStart - stopTime).TotalMinutes < 1)
                    {
                        MessageBox.Show(Resources.Scheduler_EventGapTooSmall,
                                        Resources.Scheduler_InvalidEvent_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    continue;
                }
                // New event comes later: the existing event must end at least one minute before
                // the new start.
                if (DateTime.Compare(existingStop, startTime) > 0)
                {
                    MessageBox.Show(Resources.Scheduler_EventOverlap,
                                    Resources.Scheduler_InvalidEvent_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                if ((startTime - existingStop).TotalMinutes < 1)
                {
                    MessageBox.Show(Resources.Scheduler_EventGapTooSmall,
                                    Resources.Scheduler_InvalidEvent_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Clears the whole grid only after the user confirms; nothing is written to disk here.
        /// </summary>
        private void ButtonClearAll_Click(object sender, EventArgs e)
        {
            var result = MessageBox.Show(Resources.Scheduler_ConfirmClearAll,
                                         Resources.Scheduler_ClearAll_Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {
                dataGridViewEvents.Rows.Clear();
            }
        }

        /// <summary>
        /// Removal works only through the button column and removes every row whose Group matches
        /// the clicked row.
        /// </summary>
        private void DataGridViewEvents_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && !dataGridViewEvents.Rows[e.RowIndex].IsNewRow)
            {
                if (dataGridViewEvents.Columns[e.ColumnIndex] is DataGridViewButtonColumn)
                {
                    // A canister set occupies several rows sharing one Group; the shared
                    // Remove button deletes the whole group, never just the clicked row.
                    string group = dataGridViewEvents.Rows[e.RowIndex].Cells[0].Value?.ToString() ?? "";

                    var result = MessageBox.Show(Resources.Scheduler_ConfirmDeleteGroup,
                                                 Resources.Scheduler_DeleteRecords_Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                    if (result == DialogResult.Yes)
                    {
                        // Walks backwards so that RemoveAt does not shift rows the loop has not
                        // visited yet.
                        for (int i = dataGridViewEvents.Rows.Count - 1; i >= 0; i--)
                        {
                            if (dataGridViewEvents.Rows[i].Cells[0].Value?.ToString() == group)
                            {
                                dataGridViewEvents.Rows.RemoveAt(i);
                            }
                        }
                    }
                }
            }
        }

        private void ButtonSaveToUSB_Click(object sender, EventArgs e)
        {
            // Stops an empty schedule from producing empty files.
            if (dataGridViewEvents.Rows.Count == 0)
            {
                MessageBox.Show(Resources.Scheduler_NoEventsToSave,
                                Resources.Scheduler_EmptySchedule_Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Prompt user for save location for the .sch file
            using (var saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = Resources.Scheduler_FilterEventScheduleSimple;
                // The default name is the device serial number, for example "ABC123.sch"; it is
                // just ".sch" if no serial number has been set.
                saveFileDialog.FileName = textBoxSerialNumber.Text.Trim() + ".sch";
                saveFileDialog.Title = Resources.Scheduler_SaveTitle;

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // Generate and write the .sch file (one line per canister row).
                        string schContent = GenerateUsbFileContent();
                        // The .sch file is written first; if the JSON write then throws, the catch
                        // reports it, and the .sch file written here stays in place.
                        File.WriteAllText(saveFileDialog.FileName, schContent);

                        // Generate and write the JSON companion file.
                        string jsonContent = GenerateJsonContent();
                        // The companion file has the same path and base name, with the .json
                        // extension.
                        string jsonFilePath = Path.ChangeExtension(saveFileDialog.FileName, ".json");
                        File.WriteAllText(jsonFilePath, jsonContent);

                        MessageBox.Show(Resources.Scheduler_SaveSuccess,
                                        Resources.Common_Success, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(string.Format(Resources.Scheduler_SaveFailed, ex.Message),
                                        Resources.Scheduler_SaveError_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// One serialized event per Group; FilterIDs maps canister number to filter ID, and
        /// Canisters is that map's keys rendered in set form, such as "{1,2,3}".
        /// </summary>
        private class SassEventDto
        {
            public Guid ID { get; set; }
            public DateTime StartTime { get; set; }
            public TimeSpan Duration { get; set; }

            public string Canisters { get; set; } = "";
            public Dictionary<int, string> FilterIDs { get; set; } = new Dictionary<int, string>();
        }

        /// <summary>
        /// Returns the .sch text; the stop time is not written because it follows from start and
        /// duration.
        /// </summary>
        internal string GenerateUsbFileContent()
        {
            // One line per canister / filter-ID pair (the .sch format).
            var sb = new StringBuilder();
            foreach (DataGridViewRow row in dataGridViewEvents.Rows)
            {
                if (row.IsNewRow) continue;

                string group = row.Cells[0].Value?.ToString() ?? "";
                string startTime = row.Cells[1].Value?.ToString() ?? "";
                string duration = row.Cells[2].Value?.ToString() ?? "";
                string canister = row.Cells[4].Value?.ToString() ?? "";
                string filterId = row.Cells[5].Value?.ToString() ?? canister;

                // Each line keeps a trailing comma, for example "1700000000,2,AB12,<start>,00 d 06
                // h 00 m,".
                sb.AppendLine($"{group},{canister},{filterId},{startTime},{duration},");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Groups the rows into one object per event; because each ID is a fresh Guid, two calls
        /// give different JSON for the same grid.
        /// </summary>
        internal string GenerateJsonContent()
        {
            var eventsDict = new Dictionary<string, SassEventDto>();

            foreach (DataGridViewRow row in dataGridViewEvents.Rows)
            {
                if (row.IsNewRow) continue;

                // Group is the shared timestamp that ties a set of canister rows together.
                string group = row.Cells[0].Value?.ToString() ?? "";
                string startTimeStr = row.Cells[1].Value?.ToString() ?? "";
                string durationStr = row.Cells[2].Value?.ToString() ?? "";
                string canister = row.Cells[4].Value?.ToString() ?? "";
                string filterId = row.Cells[5].Value?.ToString() ?? canister;

                if (!eventsDict.ContainsKey(group))
                {
                    // duration contains " d ... h ... m" directly without the word "days" or "hours"
                    string[] splits = durationStr.Split(new[] { " d ", " h ", " m" }, StringSplitOptions.RemoveEmptyEntries);
                    // Splitting "01 d 02 h 30 m" on the three separators gives "01", "02" and
                    // "30"; the numbers are read as days, hours and minutes.
                    TimeSpan span = new TimeSpan(int.Parse(splits[0]), int.Parse(splits[1]), int.Parse(splits[2]), 0);

                    eventsDict[group] = new SassEventDto
                    {
                        ID = Guid.NewGuid(),
                        StartTime = DateTime.Parse(startTimeStr),
                        Duration = span
                    };
                }

                // Rows whose canister cell is not a number add no filter; Canisters is rebuilt
                // from the sorted keys after each row, so row order does not matter.
                if (int.TryParse(canister, out var c))
                {
                    eventsDict[group].FilterIDs[c] = filterId;
                    eventsDict[group].Canisters = "{" + string.Join(",", eventsDict[group].FilterIDs.Keys.OrderBy(k => k)) + "}";
                }
            }

            var options = new JsonSerializerOptions { WriteIndented = true };
            // Indented output serializes a JSON array with one object per group, in the order each
            // group first appears.
            return JsonSerializer.Serialize(eventsDict.Values.ToList(), options);
        }
    }
}
