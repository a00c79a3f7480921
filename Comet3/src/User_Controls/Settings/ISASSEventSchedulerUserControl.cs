/*
 * Collects timed events for eight filter channels, checks them against each other and exports them
 * as two files. The start picker, the three duration boxes and eight filter ID boxes feed
 * ButtonAddEvent_Click, which validates the input, runs IsValidEventTime against every existing
 * group and then adds eight grid rows that share one group ID. The grid is the only stored
 * schedule: removing a group, clearing all and both file generators read or change its rows by
 * fixed cell index. Save writes a comma-separated text file and a JSON file from the same rows,
 * named after the serial number given through SetSerialNumber. The settings dictionary interface
 * is not used to carry the schedule.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Comet3.Properties;
using Comet3.RetrieveData;

namespace Comet3.User_Controls.Settings;

public class ISASSEventSchedulerUserControl : UserControl, ISettingsControl
{
    /// <summary>
    /// Eight channels, one per filter ID text box. The loop in ButtonAddEvent_Click indexes
    /// filterIdTextBoxes with i - 1 for i from 1 to this count, so the array length and this value
    /// must stay equal.
    /// </summary>
    private const int ChannelCount = 8;
    /// <summary>
    /// Filter IDs are 1 to 12 uppercase letters or digits, which matches the text boxes' MaxLength
    /// of 12.
    /// </summary>
    private static readonly Regex FilterIdRegex = new("^[A-Z0-9]{1,12}$");

    /// <summary>
    /// Index 0 holds channel 1's box and index 7 holds channel 8's. It is filled in the constructor
    /// after InitializeComponent, because the boxes only exist from then on.
    /// </summary>
    private readonly TextBox[] filterIdTextBoxes;

    private IContainer components;
    private Panel panelGrid;
    private DataGridView dataGridViewEvents;
    private Panel panelLeft;
    private TableLayoutPanel tableLayoutPanelFilters;
    private Label labelChannel1;
    private TextBox textBoxFilterId1;
    private Label labelChannel2;
    private TextBox textBoxFilterId2;
    private Label labelChannel3;
    private TextBox textBoxFilterId3;
    private Label labelChannel4;
    private TextBox textBoxFilterId4;
    private Label labelChannel5;
    private TextBox textBoxFilterId5;
    private Label labelChannel6;
    private TextBox textBoxFilterId6;
    private Label labelChannel7;
    private TextBox textBoxFilterId7;
    private Label labelChannel8;
    private TextBox textBoxFilterId8;
    private Label labelFilterHeader;
    private TextBox textBoxSerialNumber;
    private Label labelSerialNumber;
    private Panel panelTime;
    private Label labelStopTime;
    private Label labelEndTime;
    private Panel panelMinutes;
    private NumericUpDown numericUpDownDurationMinutes;
    private Label labelMinutes;
    private Panel panelHours;
    private NumericUpDown numericUpDownDurationHours;
    private Label labelHours;
    private Panel panelDays;
    private NumericUpDown numericUpDownDurationDays;
    private Label labelDays;
    private Label labelDuration;
    private DateTimePicker dateTimePickerStartTime;
    private Label labelStartTime;
    private Panel panelTop;
    private Button buttonSaveToUSB;
    private Panel panelBottom;
    private Button buttonClearAll;
    private Button buttonAddEvent;
    private Splitter splitter1;
    private DataGridViewTextBoxColumn ColumnGroup;
    private DataGridViewTextBoxColumn ColumnStartTime;
    private DataGridViewTextBoxColumn ColumnDuration;
    private DataGridViewTextBoxColumn ColumnStopTime;
    private DataGridViewTextBoxColumn ColumnFilterNumber;
    private DataGridViewTextBoxColumn ColumnFilterID;
    private DataGridViewButtonColumn ColumnRemove;

    /// <summary>
    /// InitializeComponent must run first, because every step below hooks events on controls it
    /// creates.
    /// </summary>
    public ISASSEventSchedulerUserControl()
    {
        InitializeComponent();

        // With user-added rows off, every grid row comes from ButtonAddEvent_Click, so each row
        // carries all seven cells and a group always has eight rows. The zero-row check in
        // ButtonSaveToUSB_Click also depends on this.
        this.dataGridViewEvents.AllowUserToAddRows = false;

        this.buttonAddEvent.Click += ButtonAddEvent_Click;
        this.buttonClearAll.Click += ButtonClearAll_Click;
        this.buttonSaveToUSB.Click += ButtonSaveToUSB_Click;
        // Only clicks in the Remove button column act. CellClick also fires on text cells and
        // headers, which the handler filters out.
        this.dataGridViewEvents.CellClick += this.DataGridViewEvents_CellClick;

        // Column index 5 is the Filter ID column.
        FilterIdCellEditor.Attach(this.dataGridViewEvents, 5,
            FilterIdCellEditor.Rules.Sass(0));

        // All four time controls share one handler, so the End Time label follows a change to the
        // start or to any duration part.
        this.dateTimePickerStartTime.ValueChanged += this.TimeControls_ValueChanged;
        this.numericUpDownDurationDays.ValueChanged += this.TimeControls_ValueChanged;
        this.numericUpDownDurationHours.ValueChanged += this.TimeControls_ValueChanged;
        this.numericUpDownDurationMinutes.ValueChanged += this.TimeControls_ValueChanged;

        this.filterIdTextBoxes = new[]
        {
            this.textBoxFilterId1, this.textBoxFilterId2, this.textBoxFilterId3, this.textBoxFilterId4,
            this.textBoxFilterId5, this.textBoxFilterId6, this.textBoxFilterId7, this.textBoxFilterId8
        };
        // Typed characters are filtered on KeyPress. Pasted text is not filtered here, which is
        // why ButtonAddEvent_Click checks each ID with FilterIdRegex again.
        foreach (TextBox textBox in this.filterIdTextBoxes)
        {
            textBox.KeyPress += this.TextBoxFilterId_KeyPress;
        }

        // The picker starts at midnight today, and the stop label is refreshed because the handler
        // only reacts to later changes.
        this.dateTimePickerStartTime.Value = DateTime.Today;
        this.UpdateStopTimeLabel();
    }

    /// <summary>
    /// The serial number box is read-only, so this is the only way its text is set. Save uses the
    /// trimmed text as the suggested file name.
    /// </summary>
    public void SetSerialNumber(string serialNumber)
    {
        if (this.textBoxSerialNumber != null)
        {
            this.textBoxSerialNumber.Text = serialNumber;
        }
    }

    /// <summary>
    /// The settings dictionary is ignored. The schedule lives only in the grid and leaves the
    /// control only through Save.
    /// </summary>
    public void BindSettings(System.Collections.Generic.Dictionary<string, string> settings)
    {
    }

    public System.Collections.Generic.Dictionary<string, string> GetPendingChanges()
    {
        // The schedule is not exchanged through the settings dictionary. A caller that asks for
        // pending changes always gets this exception.
        throw new InvalidOperationException(Resources.Scheduler_NoDirectSync);
    }

    private void TimeControls_ValueChanged(object sender, EventArgs e)
    {
        this.UpdateStopTimeLabel();
    }

    /// <summary>
    /// Adds the duration boxes to the picker value and shows the result to the minute. For example,
    /// a start of 08:30 with 1 d 2 h 15 m shows 10:45 on the next day.
    /// </summary>
    private void UpdateStopTimeLabel()
    {
        DateTime start = this.dateTimePickerStartTime.Value;
        // This is the same duration calculation as in ButtonAddEvent_Click. Seconds are kept here,
        // so the label shows the picker's own minutes.
        TimeSpan duration = new((int)this.numericUpDownDurationDays.Value,
            (int)this.numericUpDownDurationHours.Value, (int)this.numericUpDownDurationMinutes.Value, 0);
        DateTime stop = start.Add(duration);
        this.labelStopTime.Text = stop.ToString("yyyy-MM-dd HH:mm");
    }

    /// <summary>
    /// Control characters are allowed through so that Backspace and similar keys still work.
    /// Lowercase letters pass here and are upper-cased by the text box's CharacterCasing setting.
    /// </summary>
    private void TextBoxFilterId_KeyPress(object sender, KeyPressEventArgs e)
    {
        if (char.IsControl(e.KeyChar))
        {
            return;
        }

        // Letters are upper-cased before the range test, so 'a' passes just as 'A' does. Only
        // ASCII letters and digits pass, so accented letters and other symbols are dropped.
        char c = char.ToUpperInvariant(e.KeyChar);
        if ((c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9'))
        {
            return;
        }

        // Setting Handled stops the character from reaching the text box.
        e.Handled = true;
    }

    /// <summary>
    /// Checks run in a fixed order: duration, then each filter ID's format, then duplicate IDs,
    /// then time conflicts. Any failure shows a warning and returns before the grid changes, and
    /// the filter boxes keep their text so the user can correct them.
    /// </summary>
    private void ButtonAddEvent_Click(object sender, EventArgs e)
    {
        DateTime startDateTime = this.dateTimePickerStartTime.Value;
        // Seconds are dropped, because the picker shows and keeps them. Stored times and gaps are
        // therefore whole minutes.
        DateTime startTime = new(startDateTime.Year, startDateTime.Month, startDateTime.Day, startDateTime.Hour,
            startDateTime.Minute, 0);

        // The box maxima (365 days, 23 hours, 59 minutes) cap a duration at 365 d 23 h 59 m. Hours
        // and minutes therefore never carry into the next unit.
        TimeSpan duration = new((int)this.numericUpDownDurationDays.Value,
            (int)this.numericUpDownDurationHours.Value, (int)this.numericUpDownDurationMinutes.Value, 0);
        // Days defaults to 1, so this only fires when all three fields are zero.
        if (duration.TotalMinutes <= 0)
        {
            MessageBox.Show(Resources.Scheduler_DurationGreaterThanZero, Resources.Scheduler_InvalidDuration_Caption,
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        // The stop time can fall on a later day. For example, 22:00 plus 0 d 3 h 0 m gives 01:00
        // the next day.
        DateTime stopTime = startTime.Add(duration);

        // Keys are channel numbers 1 to 8, and values are the final IDs after trimming,
        // upper-casing and placeholder substitution.
        Dictionary<int, string> filters = new();
        for (int i = 1; i <= ChannelCount; i++)
        {
            // Surrounding spaces are trimmed. A box holding only spaces therefore counts as blank
            // and gets the placeholder.
            string id = this.filterIdTextBoxes[i - 1].Text.Trim().ToUpperInvariant();
            if (id.Length == 0)
            {
                // Blank filter channels get the channel number as a placeholder.
                id = i.ToString();
            }

            // Blank channels get their channel number as the ID, which already matches the regex.
            // Typed IDs can still fail here, because pasted text bypasses the KeyPress filter.
            if (!FilterIdRegex.IsMatch(id))
            {
                MessageBox.Show(Resources.Scheduler_InvalidFilterId, Resources.Scheduler_InvalidEvent_Caption,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            filters[i] = id;
        }

        // Reject when
        // 1. The same event time (or duration) entered twice
        // 2. Start time is before of last event stop time
        // 3. The stop time is equal or after a next event start time
        // 4. The new event overlapping an existing event over other end (for example when adding
        // a new event overlapping the beginning of an existing event)
        if (filters.Values.Distinct().Count() != filters.Count)
        {
            // Placeholders take part in this check. For example, typing "3" on channel 1 while
            // channel 3 is blank gives two IDs of "3", and the event is rejected.
            MessageBox.Show(Resources.Scheduler_DuplicateFilterId, Resources.Scheduler_InvalidEvent_Caption,
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        // IsValidEventTime shows its own warning on failure, so this only has to return.
        if (!this.IsValidEventTime(startTime, stopTime))
        {
            return;
        }

        // The group ID is the start time in Unix seconds, read as local time. Duplicate start
        // times are rejected, so each event gets its own ID, and all eight of its rows share it.
        long startSeconds = new DateTimeOffset(startTime).ToUnixTimeSeconds();
        // One row is written per channel, so a valid event always adds eight rows.
        foreach (KeyValuePair<int, string> filter in filters)
        {
            // The cell order (group, start, duration, stop, channel, filter ID, button) is relied
            // on by index in every other method. The duration text is parsed back in
            // GenerateJsonContent. For example, 1 day 2 hours 5 minutes becomes "01 d 02 h 05 m".
            this.dataGridViewEvents.Rows.Add(startSeconds.ToString(),
                startTime.ToString("yyyy-MM-dd HH:mm:00"),
                $"{(int)duration.TotalDays:00} d {duration.Hours:00} h {duration.Minutes:00} m",
                stopTime.ToString("yyyy-MM-dd HH:mm:00"),
                filter.Key.ToString(),
                filter.Value,
                Resources.Scheduler_DeleteGroupButton);
        }

        // Reset filter IDs for the next event.
        foreach (TextBox textBox in this.filterIdTextBoxes)
        {
            textBox.Clear();
        }
    }

    /// <summary>
    /// Returns true when the new start and stop clash with no existing group, including when the
    /// grid is empty. On the first clash it shows a warning naming the kind of conflict and returns
    /// false without checking further groups.
    /// </summary>
    private bool IsValidEventTime(DateTime startTime, DateTime stopTime)
    {
        var processedIds = new HashSet<string>();

        // Each group is checked once, through its first row, because every row in a group holds
        // the same start and stop. A new event is accepted only if it ends at least one minute
        // before, or starts at least one minute after, every existing event. For example, against
        // 10:00–11:00, a new start of 11:00 is rejected, and 11:01 is accepted.
        foreach (DataGridViewRow row in this.dataGridViewEvents.Rows)
        {
            if (row.IsNewRow)
            {
                continue;
            }

            // A null group cell becomes an empty string, so such rows are all treated as one
            // group.
            var id = row.Cells[0].Value?.ToString() ?? "";
            if (!processedIds.Add(id))
            {
                continue;
            }

            // These parse the "yyyy-MM-dd HH:mm:00" text written by ButtonAddEvent_Click, so that
            // format and this parse must stay in step.
            DateTime rowStart = DateTime.Parse(row.Cells[1].Value?.ToString() ?? "");
            DateTime rowStop = DateTime.Parse(row.Cells[3].Value?.ToString() ?? "");
            // The sign decides which side is checked. Negative means the new event starts before
            // this group, so its stop is tested against the group's start. Positive means it
            // starts after, so its start is tested against the group's stop.
            int comparison = DateTime.Compare(startTime, rowStart);

            // The same event time (or duration) entered twice
            if (comparison == 0)
            {
                MessageBox.Show(Resources.Scheduler_DuplicateStartTime, Resources.Scheduler_InvalidEvent_Caption,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // For example, against an existing 10:00–11:00, a new event 08:00–10:30 is an overlap
            // and 08:00–09:59 is accepted.
            if (comparison < 0)
            {
                // The stop time is equal or after a next event start time
                if (DateTime.Compare(stopTime, rowStart) > 0)
                {
                    MessageBox.Show(Resources.Scheduler_EventOverlap, Resources.Scheduler_InvalidEvent_Caption,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // This is the gap from the new stop to the later event's start. Zero or a fraction
                // of a minute is rejected, for example a stop at 09:59:30 against a start at
                // 10:00.
                if ((rowStart - stopTime).TotalMinutes >= 1.0)
                {
                    continue;
                }

                // the gap between events is < 1 minute
                MessageBox.Show(Resources.Scheduler_EventGapTooSmall, Resources.Scheduler_InvalidEvent_Caption,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // The new event overlapping an existing event over other end (for example when adding
            // a new event overlapping the beginning of an existing event)
            if (DateTime.Compare(rowStop, startTime) > 0)
            {
                MessageBox.Show(Resources.Scheduler_EventOverlap, Resources.Scheduler_InvalidEvent_Caption,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // the gap between events is < 1 minute
            if ((startTime - rowStop).TotalMinutes >= 1.0)
            {
                continue;
            }

            MessageBox.Show(Resources.Scheduler_EventGapTooSmall, Resources.Scheduler_InvalidEvent_Caption,
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Only the grid is cleared. The filter ID boxes, the picker and the duration boxes keep their
    /// values.
    /// </summary>
    private void ButtonClearAll_Click(object sender, EventArgs e)
    {
        if (MessageBox.Show(Resources.Scheduler_ConfirmClearAll, Resources.Scheduler_ClearAll_Caption,
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
        {
            this.dataGridViewEvents.Rows.Clear();
        }
    }

    /// <summary>
    /// The header row has RowIndex -1, so it is excluded before Rows is indexed.
    /// </summary>
    private void DataGridViewEvents_CellClick(object sender, DataGridViewCellEventArgs e)
    {
        // Remove button click
        if (e.RowIndex < 0 || this.dataGridViewEvents.Rows[e.RowIndex].IsNewRow ||
            this.dataGridViewEvents.Columns[e.ColumnIndex] is not DataGridViewButtonColumn)
        {
            return;
        }

        // The group ID is read before the confirmation dialog, and every row carrying it is
        // removed, not just the clicked row.
        string id = this.dataGridViewEvents.Rows[e.RowIndex].Cells[0].Value?.ToString() ?? "";

        // Confirm button click
        if (MessageBox.Show(Resources.Scheduler_ConfirmDeleteGroup, Resources.Scheduler_DeleteRecords_Caption,
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
        {
            return;
        }

        // Rows are walked backwards so that RemoveAt does not shift the indexes of rows still to
        // be visited.
        for (int i = this.dataGridViewEvents.Rows.Count - 1; i >= 0; i--)
        {
            // Matching is by the group text. A row whose group cell is null gives null here, which
            // never equals the string read above.
            if (this.dataGridViewEvents.Rows[i].Cells[0].Value?.ToString() == id)
            {
                this.dataGridViewEvents.Rows.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Nothing is written unless the user confirms a path. Both files take their content from the
    /// grid at the moment of saving.
    /// </summary>
    private void ButtonSaveToUSB_Click(object sender, EventArgs e)
    {
        // The grid does not allow user-added rows, so a count of zero means no events at all.
        if (this.dataGridViewEvents.Rows.Count == 0)
        {
            MessageBox.Show(Resources.Scheduler_NoEventsToSave, Resources.Scheduler_EmptySchedule_Caption,
                MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }

        using SaveFileDialog saveFileDialog = new();
        saveFileDialog.Filter = Resources.Scheduler_FilterEventScheduleSimple;
        // The suggested file name is the serial number plus ".sch". If no serial number is set, it
        // is just ".sch".
        saveFileDialog.FileName = this.textBoxSerialNumber.Text.Trim() + ".sch";
        saveFileDialog.Title = Resources.Scheduler_SaveTitle;

        // Cancelling the dialog leaves no file and shows no message.
        if (saveFileDialog.ShowDialog() != DialogResult.OK)
        {
            return;
        }

        try
        {
            // The text file is written first. If writing the JSON file then throws, the text file
            // stays on disk and the error message is shown.
            File.WriteAllText(saveFileDialog.FileName, this.GenerateUsbFileContent());
            // The JSON file takes the chosen path with its extension swapped. For example,
            // "ABC123.sch" also produces "ABC123.json" in the same folder.
            File.WriteAllText(Path.ChangeExtension(saveFileDialog.FileName, ".json"), this.GenerateJsonContent());
            MessageBox.Show(Resources.Scheduler_SaveSuccess, Resources.Common_Success,
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        catch (Exception ex)
        {
            // Any exception from either write is caught here, and its message is inserted into the
            // format string.
            MessageBox.Show(string.Format(Resources.Scheduler_SaveFailed, ex.Message), Resources.Scheduler_SaveError_Caption,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    /// Writes one line per grid row, eight per event, in grid order. The stop time is not written,
    /// because it follows from start and duration. For example, channel 2 with ID SA6800 gives
    /// "&lt;group&gt;,2,SA6800,&lt;start&gt;,01 d 00 h 00 m," where the trailing comma leaves the
    /// last field empty.
    /// </summary>
    internal string GenerateUsbFileContent()
    {
        // CSV-style format: ID,Event,FilterID,Time,Duration,EmptyFlag
        // EmptyFlag is always empty - it's apparently removed legacy field i.e. had no purpose.
        System.Text.StringBuilder content = new();
        foreach (DataGridViewRow row in this.dataGridViewEvents.Rows)
        {
            if (row.IsNewRow)
            {
                continue;
            }

            string id = row.Cells[0].Value?.ToString() ?? "";
            string time = row.Cells[1].Value?.ToString() ?? "";
            string duration = row.Cells[2].Value?.ToString() ?? "";
            string filterNumber = row.Cells[4].Value?.ToString() ?? "";
            // The Filter ID cell is always filled when a row is added, so falling back to the
            // channel number only covers a null cell.
            string filterId = row.Cells[5].Value?.ToString() ?? filterNumber;
            // AppendLine ends each line with Environment.NewLine, so the file also ends with one.
            content.AppendLine($"{id},{filterNumber},{filterId},{time},{duration},");
        }

        return content.ToString();
    }

    /// <summary>
    /// Turns the eight rows of each group into one JSON object. The group number itself is not
    /// written. A fresh Guid is made on every call, so saving the same schedule twice gives
    /// different IDs. System.Text.Json writes the int keys of FilterIDs as quoted strings and
    /// writes the Duration TimeSpan in its constant format, for example "1.02:05:00".
    /// </summary>
    internal string GenerateJsonContent()
    {
        // JSON format as documented by ISAS (named 'Format (6)"):
        // [{  "ID": "guid",
        //     "Canisters": "{1,2,3,4,5,6,7,8}",
        //     "FilterIDs": {"1": "123456", "2": "SA6800", "3": "1", "4": "2", "5": "3", "6": "4",
        //                   "7": "5", "8": "6"},
        //     "StartTime": "2026-01-06T23:10:00",
        //     "Duration": "00:05:00"                               }]
        Dictionary<string /*ID*/, SassEventDto> events = new();
        foreach (DataGridViewRow row in this.dataGridViewEvents.Rows)
        {
            if (row.IsNewRow)
            {
                continue;
            }

            string id = row.Cells[0].Value?.ToString() ?? "";
            string time = row.Cells[1].Value?.ToString() ?? "";
            string duration = row.Cells[2].Value?.ToString() ?? "";
            string filterNumber = row.Cells[4].Value?.ToString() ?? "";
            string filterId = row.Cells[5].Value?.ToString() ?? filterNumber;

            // Only the first row of a group creates the object. Later rows of that group just add
            // their channel.
            if (!events.ContainsKey(id))
            {
                // Parse duration "XX d XX h XX m" back to TimeSpan
                string[] durationParts = duration.Split([" d ", " h ", " m"], StringSplitOptions.RemoveEmptyEntries);
                // For example, "01 d 02 h 05 m" splits into "01", "02" and "05", which gives 1
                // day, 2 hours and 5 minutes. This depends on the duration text format written in
                // ButtonAddEvent_Click.
                TimeSpan durationSpan = new(int.Parse(durationParts[0]), int.Parse(durationParts[1]),
                    int.Parse(durationParts[2]), 0);

                // StartTime is parsed from the "yyyy-MM-dd HH:mm:00" cell text without a time
                // zone, so it is serialized without an offset.
                events[id] = new SassEventDto
                {
                    ID = Guid.NewGuid(),
                    StartTime = DateTime.Parse(time),
                    Duration = durationSpan
                };
            }

            // A channel cell that is not a number is skipped without a message, and its filter ID
            // is then left out of the object.
            if (int.TryParse(filterNumber, out int filterNumberInt))
            {
                events[id].FilterIDs[filterNumberInt] = filterId;
                // The canister list is rebuilt after each channel is added, sorted by channel
                // number. With all eight channels it ends as "{1,2,3,4,5,6,7,8}".
                events[id].Canisters = "{" + string.Join(",", events[id].FilterIDs.Keys.OrderBy(k => k)) + "}";
            }
        }

        // Indented output only changes layout. Property names are the DTO names as written,
        // because no naming policy is set.
        var options = new JsonSerializerOptions { WriteIndented = true };
        return JsonSerializer.Serialize(events.Values.ToList(), options);
    }

    /// <summary>
    /// Disposes the designer container when the control is disposed explicitly, then lets the base
    /// class dispose the child controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// The order of Columns.AddRange here fixes the cell indexes 0 to 6 that every handler reads.
    /// The duration maxima, the days default of 1, and the filter boxes' upper casing and MaxLength
    /// of 12 set here are the limits that the validation code relies on. ApplyResources runs after
    /// each Text assignment, so localized resources can replace the literal texts.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ISASSEventSchedulerUserControl));
        this.panelGrid = new Panel();
        this.dataGridViewEvents = new DataGridView();
        this.ColumnGroup = new DataGridViewTextBoxColumn();
        this.ColumnStartTime = new DataGridViewTextBoxColumn();
        this.ColumnDuration = new DataGridViewTextBoxColumn();
        this.ColumnStopTime = new DataGridViewTextBoxColumn();
        this.ColumnFilterNumber = new DataGridViewTextBoxColumn();
        this.ColumnFilterID = new DataGridViewTextBoxColumn();
        this.ColumnRemove = new DataGridViewButtonColumn();
        this.panelLeft = new Panel();
        this.tableLayoutPanelFilters = new TableLayoutPanel();
        this.labelChannel1 = new Label();
        this.textBoxFilterId1 = new TextBox();
        this.labelChannel2 = new Label();
        this.textBoxFilterId2 = new TextBox();
        this.labelChannel3 = new Label();
        this.textBoxFilterId3 = new TextBox();
        this.labelChannel4 = new Label();
        this.textBoxFilterId4 = new TextBox();
        this.labelChannel5 = new Label();
        this.textBoxFilterId5 = new TextBox();
        this.labelChannel6 = new Label();
        this.textBoxFilterId6 = new TextBox();
        this.labelChannel7 = new Label();
        this.textBoxFilterId7 = new TextBox();
        this.labelChannel8 = new Label();
        this.textBoxFilterId8 = new TextBox();
        this.labelFilterHeader = new Label();
        this.textBoxSerialNumber = new TextBox();
        this.labelSerialNumber = new Label();
        this.panelTime = new Panel();
        this.labelStopTime = new Label();
        this.labelEndTime = new Label();
        this.panelMinutes = new Panel();
        this.numericUpDownDurationMinutes = new NumericUpDown();
        this.labelMinutes = new Label();
        this.panelHours = new Panel();
        this.numericUpDownDurationHours = new NumericUpDown();
        this.labelHours = new Label();
        this.panelDays = new Panel();
        this.numericUpDownDurationDays = new NumericUpDown();
        this.labelDays = new Label();
        this.labelDuration = new Label();
        this.dateTimePickerStartTime = new DateTimePicker();
        this.labelStartTime = new Label();
        this.panelTop = new Panel();
        this.buttonSaveToUSB = new Button();
        this.panelBottom = new Panel();
        this.buttonClearAll = new Button();
        this.buttonAddEvent = new Button();
        this.splitter1 = new Splitter();
        this.panelGrid.SuspendLayout();
        ((ISupportInitialize)this.dataGridViewEvents).BeginInit();
        this.panelLeft.SuspendLayout();
        this.tableLayoutPanelFilters.SuspendLayout();
        this.panelTime.SuspendLayout();
        this.panelMinutes.SuspendLayout();
        ((ISupportInitialize)this.numericUpDownDurationMinutes).BeginInit();
        this.panelHours.SuspendLayout();
        ((ISupportInitialize)this.numericUpDownDurationHours).BeginInit();
        this.panelDays.SuspendLayout();
        ((ISupportInitialize)this.numericUpDownDurationDays).BeginInit();
        this.panelTop.SuspendLayout();
        this.panelBottom.SuspendLayout();
        this.SuspendLayout();
        //
        // panelGrid
        //
        this.panelGrid.Controls.Add(this.dataGridViewEvents);
        this.panelGrid.Dock = DockStyle.Bottom;
        this.panelGrid.Location = new Point(0, 287);
        this.panelGrid.Name = "panelGrid";
        this.panelGrid.Padding = new Padding(5);
        this.panelGrid.Size = new Size(849, 250);
        this.panelGrid.TabIndex = 3;
        //
        // dataGridViewEvents
        //
        this.dataGridViewEvents.AllowUserToAddRows = false;
        this.dataGridViewEvents.AllowUserToDeleteRows = false;
        this.dataGridViewEvents.AllowUserToResizeColumns = false;
        this.dataGridViewEvents.AllowUserToResizeRows = false;
        this.dataGridViewEvents.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dataGridViewEvents.Columns.AddRange(new DataGridViewColumn[]
        {
            this.ColumnGroup, this.ColumnStartTime, this.ColumnDuration, this.ColumnStopTime,
            this.ColumnFilterNumber, this.ColumnFilterID, this.ColumnRemove
        });
        this.dataGridViewEvents.Dock = DockStyle.Fill;
        this.dataGridViewEvents.Location = new Point(5, 5);
        this.dataGridViewEvents.Name = "dataGridViewEvents";
        this.dataGridViewEvents.ReadOnly = true;
        this.dataGridViewEvents.RowHeadersVisible = false;
        this.dataGridViewEvents.RowHeadersWidth = 10;
        this.dataGridViewEvents.Size = new Size(839, 240);
        this.dataGridViewEvents.TabIndex = 0;
        //
        // ColumnGroup
        //
        this.ColumnGroup.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
        this.ColumnGroup.HeaderText = "Group";
        resources.ApplyResources(this.ColumnGroup, "ColumnGroup");
        this.ColumnGroup.Name = "ColumnGroup";
        this.ColumnGroup.ReadOnly = true;
        this.ColumnGroup.Width = 65;
        //
        // ColumnStartTime
        //
        this.ColumnStartTime.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
        this.ColumnStartTime.HeaderText = "Start Time";
        resources.ApplyResources(this.ColumnStartTime, "ColumnStartTime");
        this.ColumnStartTime.Name = "ColumnStartTime";
        this.ColumnStartTime.ReadOnly = true;
        this.ColumnStartTime.Width = 79;
        //
        // ColumnDuration
        //
        this.ColumnDuration.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
        this.ColumnDuration.HeaderText = "Duration";
        resources.ApplyResources(this.ColumnDuration, "ColumnDuration");
        this.ColumnDuration.Name = "ColumnDuration";
        this.ColumnDuration.ReadOnly = true;
        this.ColumnDuration.Width = 78;
        //
        // ColumnStopTime
        //
        this.ColumnStopTime.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
        this.ColumnStopTime.HeaderText = "Stop Time";
        resources.ApplyResources(this.ColumnStopTime, "ColumnStopTime");
        this.ColumnStopTime.Name = "ColumnStopTime";
        this.ColumnStopTime.ReadOnly = true;
        this.ColumnStopTime.Width = 79;
        //
        // ColumnFilterNumber
        //
        this.ColumnFilterNumber.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
        this.ColumnFilterNumber.HeaderText = "Filter Channel";
        resources.ApplyResources(this.ColumnFilterNumber, "ColumnFilterNumber");
        this.ColumnFilterNumber.Name = "ColumnFilterNumber";
        this.ColumnFilterNumber.ReadOnly = true;
        this.ColumnFilterNumber.Width = 97;
        //
        // ColumnFilterID
        //
        this.ColumnFilterID.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        this.ColumnFilterID.HeaderText = "Filter ID";
        resources.ApplyResources(this.ColumnFilterID, "ColumnFilterID");
        this.ColumnFilterID.Name = "ColumnFilterID";
        this.ColumnFilterID.ReadOnly = true;
        //
        // ColumnRemove
        //
        this.ColumnRemove.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
        this.ColumnRemove.HeaderText = "Remove";
        resources.ApplyResources(this.ColumnRemove, "ColumnRemove");
        this.ColumnRemove.Name = "ColumnRemove";
        this.ColumnRemove.ReadOnly = true;
        this.ColumnRemove.Resizable = DataGridViewTriState.True;
        this.ColumnRemove.Width = 56;
        //
        // panelLeft
        //
        this.panelLeft.Controls.Add(this.tableLayoutPanelFilters);
        this.panelLeft.Controls.Add(this.labelFilterHeader);
        this.panelLeft.Controls.Add(this.textBoxSerialNumber);
        this.panelLeft.Controls.Add(this.labelSerialNumber);
        this.panelLeft.Dock = DockStyle.Left;
        this.panelLeft.Location = new Point(0, 0);
        this.panelLeft.Name = "panelLeft";
        this.panelLeft.Padding = new Padding(3);
        this.panelLeft.Size = new Size(200, 284);
        this.panelLeft.TabIndex = 4;
        //
        // tableLayoutPanelFilters
        //
        this.tableLayoutPanelFilters.ColumnCount = 2;
        this.tableLayoutPanelFilters.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
        this.tableLayoutPanelFilters.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        this.tableLayoutPanelFilters.Controls.Add(this.labelChannel1, 0, 0);
        this.tableLayoutPanelFilters.Controls.Add(this.textBoxFilterId1, 1, 0);
        this.tableLayoutPanelFilters.Controls.Add(this.labelChannel2, 0, 1);
        this.tableLayoutPanelFilters.Controls.Add(this.textBoxFilterId2, 1, 1);
        this.tableLayoutPanelFilters.Controls.Add(this.labelChannel3, 0, 2);
        this.tableLayoutPanelFilters.Controls.Add(this.textBoxFilterId3, 1, 2);
        this.tableLayoutPanelFilters.Controls.Add(this.labelChannel4, 0, 3);
        this.tableLayoutPanelFilters.Controls.Add(this.textBoxFilterId4, 1, 3);
        this.tableLayoutPanelFilters.Controls.Add(this.labelChannel5, 0, 4);
        this.tableLayoutPanelFilters.Controls.Add(this.textBoxFilterId5, 1, 4);
        this.tableLayoutPanelFilters.Controls.Add(this.labelChannel6, 0, 5);
        this.tableLayoutPanelFilters.Controls.Add(this.textBoxFilterId6, 1, 5);
        this.tableLayoutPanelFilters.Controls.Add(this.labelChannel7, 0, 6);
        this.tableLayoutPanelFilters.Controls.Add(this.textBoxFilterId7, 1, 6);
        this.tableLayoutPanelFilters.Controls.Add(this.labelChannel8, 0, 7);
        this.tableLayoutPanelFilters.Controls.Add(this.textBoxFilterId8, 1, 7);
        this.tableLayoutPanelFilters.Dock = DockStyle.Fill;
        this.tableLayoutPanelFilters.Location = new Point(3, 72);
        this.tableLayoutPanelFilters.Name = "tableLayoutPanelFilters";
        this.tableLayoutPanelFilters.RowCount = 9;
        this.tableLayoutPanelFilters.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        this.tableLayoutPanelFilters.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        this.tableLayoutPanelFilters.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        this.tableLayoutPanelFilters.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        this.tableLayoutPanelFilters.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        this.tableLayoutPanelFilters.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        this.tableLayoutPanelFilters.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        this.tableLayoutPanelFilters.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        this.tableLayoutPanelFilters.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        this.tableLayoutPanelFilters.Size = new Size(194, 209);
        this.tableLayoutPanelFilters.TabIndex = 5;
        //
        // labelChannel1
        //
        this.labelChannel1.Dock = DockStyle.Fill;
        this.labelChannel1.Location = new Point(3, 0);
        this.labelChannel1.Name = "labelChannel1";
        this.labelChannel1.Size = new Size(64, 26);
        this.labelChannel1.TabIndex = 0;
        this.labelChannel1.Text = "Channel 1";
        resources.ApplyResources(this.labelChannel1, "labelChannel1");
        this.labelChannel1.TextAlign = ContentAlignment.MiddleLeft;
        //
        // textBoxFilterId1
        //
        this.textBoxFilterId1.CharacterCasing = CharacterCasing.Upper;
        this.textBoxFilterId1.Dock = DockStyle.Fill;
        this.textBoxFilterId1.Location = new Point(73, 3);
        this.textBoxFilterId1.MaxLength = 12;
        this.textBoxFilterId1.Name = "textBoxFilterId1";
        this.textBoxFilterId1.Size = new Size(118, 23);
        this.textBoxFilterId1.TabIndex = 1;
        //
        // labelChannel2
        //
        this.labelChannel2.Dock = DockStyle.Fill;
        this.labelChannel2.Location = new Point(3, 26);
        this.labelChannel2.Name = "labelChannel2";
        this.labelChannel2.Size = new Size(64, 26);
        this.labelChannel2.TabIndex = 2;
        this.labelChannel2.Text = "Channel 2";
        resources.ApplyResources(this.labelChannel2, "labelChannel2");
        this.labelChannel2.TextAlign = ContentAlignment.MiddleLeft;
        //
        // textBoxFilterId2
        //
        this.textBoxFilterId2.CharacterCasing = CharacterCasing.Upper;
        this.textBoxFilterId2.Dock = DockStyle.Fill;
        this.textBoxFilterId2.Location = new Point(73, 29);
        this.textBoxFilterId2.MaxLength = 12;
        this.textBoxFilterId2.Name = "textBoxFilterId2";
        this.textBoxFilterId2.Size = new Size(118, 23);
        this.textBoxFilterId2.TabIndex = 3;
        //
        // labelChannel3
        //
        this.labelChannel3.Dock = DockStyle.Fill;
        this.labelChannel3.Location = new Point(3, 52);
        this.labelChannel3.Name = "labelChannel3";
        this.labelChannel3.Size = new Size(64, 26);
        this.labelChannel3.TabIndex = 4;
        this.labelChannel3.Text = "Channel 3";
        resources.ApplyResources(this.labelChannel3, "labelChannel3");
        this.labelChannel3.TextAlign = ContentAlignment.MiddleLeft;
        //
        // textBoxFilterId3
        //
        this.textBoxFilterId3.CharacterCasing = CharacterCasing.Upper;
        this.textBoxFilterId3.Dock = DockStyle.Fill;
        this.textBoxFilterId3.Location = new Point(73, 55);
        this.textBoxFilterId3.MaxLength = 12;
        this.textBoxFilterId3.Name = "textBoxFilterId3";
        this.textBoxFilterId3.Size = new Size(118, 23);
        this.textBoxFilterId3.TabIndex = 5;
        //
        // labelChannel4
        //
        this.labelChannel4.Dock = DockStyle.Fill;
        this.labelChannel4.Location = new Point(3, 78);
        this.labelChannel4.Name = "labelChannel4";
        this.labelChannel4.Size = new Size(64, 26);
        this.labelChannel4.TabIndex = 6;
        this.labelChannel4.Text = "Channel 4";
        resources.ApplyResources(this.labelChannel4, "labelChannel4");
        this.labelChannel4.TextAlign = ContentAlignment.MiddleLeft;
        //
        // textBoxFilterId4
        //
        this.textBoxFilterId4.CharacterCasing = CharacterCasing.Upper;
        this.textBoxFilterId4.Dock = DockStyle.Fill;
        this.textBoxFilterId4.Location = new Point(73, 81);
        this.textBoxFilterId4.MaxLength = 12;
        this.textBoxFilterId4.Name = "textBoxFilterId4";
        this.textBoxFilterId4.Size = new Size(118, 23);
        this.textBoxFilterId4.TabIndex = 7;
        //
        // labelChannel5
        //
        this.labelChannel5.Dock = DockStyle.Fill;
        this.labelChannel5.Location = new Point(3, 104);
        this.labelChannel5.Name = "labelChannel5";
        this.labelChannel5.Size = new Size(64, 26);
        this.labelChannel5.TabIndex = 8;
        this.labelChannel5.Text = "Channel 5";
        resources.ApplyResources(this.labelChannel5, "labelChannel5");
        this.labelChannel5.TextAlign = ContentAlignment.MiddleLeft;
        //
        // textBoxFilterId5
        //
        this.textBoxFilterId5.CharacterCasing = CharacterCasing.Upper;
        this.textBoxFilterId5.Dock = DockStyle.Fill;
        this.textBoxFilterId5.Location = new Point(73, 107);
        this.textBoxFilterId5.MaxLength = 12;
        this.textBoxFilterId5.Name = "textBoxFilterId5";
        this.textBoxFilterId5.Size = new Size(118, 23);
        this.textBoxFilterId5.TabIndex = 9;
        //
        // labelChannel6
        //
        this.labelChannel6.Dock = DockStyle.Fill;
        this.labelChannel6.Location = new Point(3, 130);
        this.labelChannel6.Name = "labelChannel6";
        this.labelChannel6.Size = new Size(64, 26);
        this.labelChannel6.TabIndex = 10;
        this.labelChannel6.Text = "Channel 6";
        resources.ApplyResources(this.labelChannel6, "labelChannel6");
        this.labelChannel6.TextAlign = ContentAlignment.MiddleLeft;
        //
        // textBoxFilterId6
        //
        this.textBoxFilterId6.CharacterCasing = CharacterCasing.Upper;
        this.textBoxFilterId6.Dock = DockStyle.Fill;
        this.textBoxFilterId6.Location = new Point(73, 133);
        this.textBoxFilterId6.MaxLength = 12;
        this.textBoxFilterId6.Name = "textBoxFilterId6";
        this.textBoxFilterId6.Size = new Size(118, 23);
        this.textBoxFilterId6.TabIndex = 11;
        //
        // labelChannel7
        //
        this.labelChannel7.Dock = DockStyle.Fill;
        this.labelChannel7.Location = new Point(3, 156);
        this.labelChannel7.Name = "labelChannel7";
        this.labelChannel7.Size = new Size(64, 26);
        this.labelChannel7.TabIndex = 12;
        this.labelChannel7.Text = "Channel 7";
        resources.ApplyResources(this.labelChannel7, "labelChannel7");
        this.labelChannel7.TextAlign = ContentAlignment.MiddleLeft;
        //
        // textBoxFilterId7
        //
        this.textBoxFilterId7.CharacterCasing = CharacterCasing.Upper;
        this.textBoxFilterId7.Dock = DockStyle.Fill;
        this.textBoxFilterId7.Location = new Point(73, 159);
        this.textBoxFilterId7.MaxLength = 12;
        this.textBoxFilterId7.Name = "textBoxFilterId7";
        this.textBoxFilterId7.Size = new Size(118, 23);
        this.textBoxFilterId7.TabIndex = 13;
        //
        // labelChannel8
        //
        this.labelChannel8.Dock = DockStyle.Fill;
        this.labelChannel8.Location = new Point(3, 182);
        this.labelChannel8.Name = "labelChannel8";
        this.labelChannel8.Size = new Size(64, 26);
        this.labelChannel8.TabIndex = 14;
        this.labelChannel8.Text = "Channel 8";
        resources.ApplyResources(this.labelChannel8, "labelChannel8");
        this.labelChannel8.TextAlign = ContentAlignment.MiddleLeft;
        //
        // textBoxFilterId8
        //
        this.textBoxFilterId8.CharacterCasing = CharacterCasing.Upper;
        this.textBoxFilterId8.Dock = DockStyle.Fill;
        this.textBoxFilterId8.Location = new Point(73, 185);
        this.textBoxFilterId8.MaxLength = 12;
        this.textBoxFilterId8.Name = "textBoxFilterId8";
        this.textBoxFilterId8.Size = new Size(118, 23);
        this.textBoxFilterId8.TabIndex = 15;
        //
        // labelFilterHeader
        //
        this.labelFilterHeader.Dock = DockStyle.Top;
        this.labelFilterHeader.Font = new Font("Segoe UI", 12F);
        this.labelFilterHeader.ForeColor = Color.FromArgb(44, 80, 120);
        this.labelFilterHeader.Location = new Point(3, 49);
        this.labelFilterHeader.Name = "labelFilterHeader";
        this.labelFilterHeader.Size = new Size(194, 23);
        this.labelFilterHeader.TabIndex = 4;
        this.labelFilterHeader.Text = "Filter IDs (Channels 1-8)";
        resources.ApplyResources(this.labelFilterHeader, "labelFilterHeader");
        this.labelFilterHeader.TextAlign = ContentAlignment.BottomCenter;
        //
        // textBoxSerialNumber
        //
        this.textBoxSerialNumber.Dock = DockStyle.Top;
        this.textBoxSerialNumber.Location = new Point(3, 26);
        this.textBoxSerialNumber.Name = "textBoxSerialNumber";
        this.textBoxSerialNumber.ReadOnly = true;
        this.textBoxSerialNumber.Size = new Size(194, 23);
        this.textBoxSerialNumber.TabIndex = 1;
        //
        // labelSerialNumber
        //
        this.labelSerialNumber.Dock = DockStyle.Top;
        this.labelSerialNumber.Font = new Font("Segoe UI", 12F);
        this.labelSerialNumber.ForeColor = Color.FromArgb(44, 80, 120);
        this.labelSerialNumber.Location = new Point(3, 3);
        this.labelSerialNumber.Name = "labelSerialNumber";
        this.labelSerialNumber.Size = new Size(194, 23);
        this.labelSerialNumber.TabIndex = 0;
        this.labelSerialNumber.Text = "Serial Number";
        resources.ApplyResources(this.labelSerialNumber, "labelSerialNumber");
        this.labelSerialNumber.TextAlign = ContentAlignment.BottomCenter;
        //
        // panelTime
        //
        this.panelTime.Controls.Add(this.labelStopTime);
        this.panelTime.Controls.Add(this.labelEndTime);
        this.panelTime.Controls.Add(this.panelMinutes);
        this.panelTime.Controls.Add(this.panelHours);
        this.panelTime.Controls.Add(this.panelDays);
        this.panelTime.Controls.Add(this.labelDuration);
        this.panelTime.Controls.Add(this.dateTimePickerStartTime);
        this.panelTime.Controls.Add(this.labelStartTime);
        this.panelTime.Dock = DockStyle.Left;
        this.panelTime.Location = new Point(200, 0);
        this.panelTime.Name = "panelTime";
        this.panelTime.Padding = new Padding(5);
        this.panelTime.Size = new Size(200, 284);
        this.panelTime.TabIndex = 5;
        //
        // labelStopTime
        //
        this.labelStopTime.Dock = DockStyle.Top;
        this.labelStopTime.Location = new Point(5, 169);
        this.labelStopTime.Name = "labelStopTime";
        this.labelStopTime.Size = new Size(190, 23);
        this.labelStopTime.TabIndex = 8;
        this.labelStopTime.Text = "2026-01-01 00:00";
        this.labelStopTime.TextAlign = ContentAlignment.MiddleCenter;
        //
        // labelEndTime
        //
        this.labelEndTime.Dock = DockStyle.Top;
        this.labelEndTime.Font = new Font("Segoe UI", 12F);
        this.labelEndTime.ForeColor = Color.FromArgb(44, 80, 120);
        this.labelEndTime.Location = new Point(5, 146);
        this.labelEndTime.Name = "labelEndTime";
        this.labelEndTime.Size = new Size(190, 23);
        this.labelEndTime.TabIndex = 7;
        this.labelEndTime.Text = "End Time";
        resources.ApplyResources(this.labelEndTime, "labelEndTime");
        this.labelEndTime.TextAlign = ContentAlignment.BottomCenter;
        //
        // panelMinutes
        //
        this.panelMinutes.Controls.Add(this.numericUpDownDurationMinutes);
        this.panelMinutes.Controls.Add(this.labelMinutes);
        this.panelMinutes.Dock = DockStyle.Top;
        this.panelMinutes.Location = new Point(5, 122);
        this.panelMinutes.Name = "panelMinutes";
        this.panelMinutes.Size = new Size(190, 24);
        this.panelMinutes.TabIndex = 6;
        //
        // numericUpDownDurationMinutes
        //
        this.numericUpDownDurationMinutes.Dock = DockStyle.Fill;
        this.numericUpDownDurationMinutes.Location = new Point(66, 0);
        this.numericUpDownDurationMinutes.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
        this.numericUpDownDurationMinutes.Name = "numericUpDownDurationMinutes";
        this.numericUpDownDurationMinutes.Size = new Size(124, 23);
        this.numericUpDownDurationMinutes.TabIndex = 1;
        this.numericUpDownDurationMinutes.TextAlign = HorizontalAlignment.Center;
        //
        // labelMinutes
        //
        this.labelMinutes.Dock = DockStyle.Left;
        this.labelMinutes.Location = new Point(0, 0);
        this.labelMinutes.Name = "labelMinutes";
        this.labelMinutes.Size = new Size(66, 24);
        this.labelMinutes.TabIndex = 0;
        this.labelMinutes.Text = "Minutes";
        resources.ApplyResources(this.labelMinutes, "labelMinutes");
        this.labelMinutes.TextAlign = ContentAlignment.MiddleCenter;
        //
        // panelHours
        //
        this.panelHours.Controls.Add(this.numericUpDownDurationHours);
        this.panelHours.Controls.Add(this.labelHours);
        this.panelHours.Dock = DockStyle.Top;
        this.panelHours.Location = new Point(5, 98);
        this.panelHours.Name = "panelHours";
        this.panelHours.Size = new Size(190, 24);
        this.panelHours.TabIndex = 5;
        //
        // numericUpDownDurationHours
        //
        this.numericUpDownDurationHours.Dock = DockStyle.Fill;
        this.numericUpDownDurationHours.Location = new Point(66, 0);
        this.numericUpDownDurationHours.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
        this.numericUpDownDurationHours.Name = "numericUpDownDurationHours";
        this.numericUpDownDurationHours.Size = new Size(124, 23);
        this.numericUpDownDurationHours.TabIndex = 1;
        this.numericUpDownDurationHours.TextAlign = HorizontalAlignment.Center;
        //
        // labelHours
        //
        this.labelHours.Dock = DockStyle.Left;
        this.labelHours.Location = new Point(0, 0);
        this.labelHours.Name = "labelHours";
        this.labelHours.Size = new Size(66, 24);
        this.labelHours.TabIndex = 0;
        this.labelHours.Text = "Hours";
        resources.ApplyResources(this.labelHours, "labelHours");
        this.labelHours.TextAlign = ContentAlignment.MiddleCenter;
        //
        // panelDays
        //
        this.panelDays.Controls.Add(this.numericUpDownDurationDays);
        this.panelDays.Controls.Add(this.labelDays);
        this.panelDays.Dock = DockStyle.Top;
        this.panelDays.Location = new Point(5, 74);
        this.panelDays.Name = "panelDays";
        this.panelDays.Size = new Size(190, 24);
        this.panelDays.TabIndex = 4;
        //
        // numericUpDownDurationDays
        //
        this.numericUpDownDurationDays.Dock = DockStyle.Fill;
        this.numericUpDownDurationDays.Location = new Point(66, 0);
        this.numericUpDownDurationDays.Maximum = new decimal(new int[] { 365, 0, 0, 0 });
        this.numericUpDownDurationDays.Name = "numericUpDownDurationDays";
        this.numericUpDownDurationDays.Size = new Size(124, 23);
        this.numericUpDownDurationDays.TabIndex = 1;
        this.numericUpDownDurationDays.TextAlign = HorizontalAlignment.Center;
        this.numericUpDownDurationDays.Value = new decimal(new int[] { 1, 0, 0, 0 });
        //
        // labelDays
        //
        this.labelDays.Dock = DockStyle.Left;
        this.labelDays.Location = new Point(0, 0);
        this.labelDays.Name = "labelDays";
        this.labelDays.Size = new Size(66, 24);
        this.labelDays.TabIndex = 0;
        this.labelDays.Text = "Days";
        resources.ApplyResources(this.labelDays, "labelDays");
        this.labelDays.TextAlign = ContentAlignment.MiddleCenter;
        //
        // labelDuration
        //
        this.labelDuration.Dock = DockStyle.Top;
        this.labelDuration.Font = new Font("Segoe UI", 12F);
        this.labelDuration.ForeColor = Color.FromArgb(44, 80, 120);
        this.labelDuration.Location = new Point(5, 51);
        this.labelDuration.Name = "labelDuration";
        this.labelDuration.Size = new Size(190, 23);
        this.labelDuration.TabIndex = 3;
        this.labelDuration.Text = "Duration";
        resources.ApplyResources(this.labelDuration, "labelDuration");
        this.labelDuration.TextAlign = ContentAlignment.BottomCenter;
        //
        // dateTimePickerStartTime
        //
        this.dateTimePickerStartTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
        this.dateTimePickerStartTime.Dock = DockStyle.Top;
        this.dateTimePickerStartTime.Format = DateTimePickerFormat.Custom;
        this.dateTimePickerStartTime.Location = new Point(5, 28);
        this.dateTimePickerStartTime.Name = "dateTimePickerStartTime";
        this.dateTimePickerStartTime.Size = new Size(190, 23);
        this.dateTimePickerStartTime.TabIndex = 2;
        //
        // labelStartTime
        //
        this.labelStartTime.Dock = DockStyle.Top;
        this.labelStartTime.Font = new Font("Segoe UI", 12F);
        this.labelStartTime.ForeColor = Color.FromArgb(44, 80, 120);
        this.labelStartTime.Location = new Point(5, 5);
        this.labelStartTime.Name = "labelStartTime";
        this.labelStartTime.Size = new Size(190, 23);
        this.labelStartTime.TabIndex = 1;
        this.labelStartTime.Text = "Start Time";
        resources.ApplyResources(this.labelStartTime, "labelStartTime");
        this.labelStartTime.TextAlign = ContentAlignment.BottomCenter;
        //
        // panelTop
        //
        this.panelTop.Controls.Add(this.buttonSaveToUSB);
        this.panelTop.Dock = DockStyle.Top;
        this.panelTop.Location = new Point(400, 0);
        this.panelTop.Name = "panelTop";
        this.panelTop.Padding = new Padding(5);
        this.panelTop.Size = new Size(449, 60);
        this.panelTop.TabIndex = 7;
        //
        // buttonSaveToUSB
        //
        this.buttonSaveToUSB.Dock = DockStyle.Right;
        this.buttonSaveToUSB.FlatAppearance.BorderColor = Color.FromArgb(44, 80, 120);
        this.buttonSaveToUSB.FlatStyle = FlatStyle.Flat;
        this.buttonSaveToUSB.ForeColor = Color.FromArgb(44, 80, 120);
        this.buttonSaveToUSB.Image = (Image)resources.GetObject("buttonSaveToUSB.Image");
        this.buttonSaveToUSB.Location = new Point(334, 5);
        this.buttonSaveToUSB.Name = "buttonSaveToUSB";
        this.buttonSaveToUSB.Size = new Size(110, 50);
        this.buttonSaveToUSB.TabIndex = 1;
        this.buttonSaveToUSB.Text = "Save to USB";
        resources.ApplyResources(this.buttonSaveToUSB, "buttonSaveToUSB");
        this.buttonSaveToUSB.TextImageRelation = TextImageRelation.ImageAboveText;
        this.buttonSaveToUSB.UseVisualStyleBackColor = true;
        //
        // panelBottom
        //
        this.panelBottom.Controls.Add(this.buttonClearAll);
        this.panelBottom.Controls.Add(this.buttonAddEvent);
        this.panelBottom.Dock = DockStyle.Bottom;
        this.panelBottom.Location = new Point(400, 224);
        this.panelBottom.Name = "panelBottom";
        this.panelBottom.Padding = new Padding(5);
        this.panelBottom.Size = new Size(449, 60);
        this.panelBottom.TabIndex = 8;
        //
        // buttonClearAll
        //
        this.buttonClearAll.Dock = DockStyle.Right;
        this.buttonClearAll.FlatAppearance.BorderColor = Color.FromArgb(44, 80, 120);
        this.buttonClearAll.FlatStyle = FlatStyle.Flat;
        this.buttonClearAll.ForeColor = Color.FromArgb(44, 80, 120);
        this.buttonClearAll.Image = (Image)resources.GetObject("buttonClearAll.Image");
        this.buttonClearAll.Location = new Point(334, 5);
        this.buttonClearAll.Name = "buttonClearAll";
        this.buttonClearAll.Size = new Size(110, 50);
        this.buttonClearAll.TabIndex = 1;
        this.buttonClearAll.Text = "Clear All";
        resources.ApplyResources(this.buttonClearAll, "buttonClearAll");
        this.buttonClearAll.TextImageRelation = TextImageRelation.ImageAboveText;
        this.buttonClearAll.UseVisualStyleBackColor = true;
        //
        // buttonAddEvent
        //
        this.buttonAddEvent.Dock = DockStyle.Left;
        this.buttonAddEvent.FlatAppearance.BorderColor = Color.FromArgb(44, 80, 120);
        this.buttonAddEvent.FlatStyle = FlatStyle.Flat;
        this.buttonAddEvent.ForeColor = Color.FromArgb(44, 80, 120);
        this.buttonAddEvent.Image = (Image)resources.GetObject("buttonAddEvent.Image");
        this.buttonAddEvent.Location = new Point(5, 5);
        this.buttonAddEvent.Name = "buttonAddEvent";
        this.buttonAddEvent.Size = new Size(110, 50);
        this.buttonAddEvent.TabIndex = 0;
        this.buttonAddEvent.Text = "Add Event";
        resources.ApplyResources(this.buttonAddEvent, "buttonAddEvent");
        this.buttonAddEvent.TextImageRelation = TextImageRelation.ImageAboveText;
        this.buttonAddEvent.UseVisualStyleBackColor = true;
        //
        // splitter1
        //
        this.splitter1.Dock = DockStyle.Bottom;
        this.splitter1.Location = new Point(0, 284);
        this.splitter1.Name = "splitter1";
        this.splitter1.Size = new Size(849, 3);
        this.splitter1.TabIndex = 9;
        this.splitter1.TabStop = false;
        //
        // ISASSEventSchedulerUserControl
        //
        this.AutoScaleDimensions = new SizeF(7F, 15F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.White;
        this.Controls.Add(this.panelBottom);
        this.Controls.Add(this.panelTop);
        this.Controls.Add(this.panelTime);
        this.Controls.Add(this.panelLeft);
        this.Controls.Add(this.splitter1);
        this.Controls.Add(this.panelGrid);
        this.Name = "ISASSEventSchedulerUserControl";
        this.Size = new Size(849, 537);
        this.panelGrid.ResumeLayout(false);
        ((ISupportInitialize)this.dataGridViewEvents).EndInit();
        this.panelLeft.ResumeLayout(false);
        this.panelLeft.PerformLayout();
        this.tableLayoutPanelFilters.ResumeLayout(false);
        this.tableLayoutPanelFilters.PerformLayout();
        this.panelTime.ResumeLayout(false);
        this.panelMinutes.ResumeLayout(false);
        ((ISupportInitialize)this.numericUpDownDurationMinutes).EndInit();
        this.panelHours.ResumeLayout(false);
        ((ISupportInitialize)this.numericUpDownDurationHours).EndInit();
        this.panelDays.ResumeLayout(false);
        ((ISupportInitialize)this.numericUpDownDurationDays).EndInit();
        this.panelTop.ResumeLayout(false);
        this.panelBottom.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    /// <summary>
    /// This is the shape of one event in the JSON file. FilterIDs is keyed by channel number, and
    /// Canisters is its sorted key list written as text.
    /// </summary>
    private class SassEventDto
    {
        public Guid ID { get; set; }
        /// <summary>
        /// Text, not an array, so it serializes as one quoted string such as "{1,2,3}".
        /// </summary>
        public string Canisters { get; set; } = "";
        public Dictionary<int, string> FilterIDs { get; set; } = new();
        public DateTime StartTime { get; set; }
        /// <summary>
        /// Built from the parsed duration cell, so it always holds whole minutes.
        /// </summary>
        public TimeSpan Duration { get; set; }
    }
}
