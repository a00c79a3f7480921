/*
 * Shows one device's settings as a two-column WinForms form and converts them to and from
 * dictionaries of short string codes. BindSettings pushes a received dictionary into the controls
 * through helpers for numbers, drop-downs and check boxes. GetPendingChanges reads the same
 * controls back into a new dictionary. The controls are the only state the two share. Each of the
 * three drop-downs needs a selection, from BindSettings or the user, before GetPendingChanges,
 * which otherwise throws.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Comet3.User_Controls.Settings;

/// <summary>
/// Keys round-trip between the two public methods, except CS1 and CS2, which are only read, and
/// SyncClock, which is only written.
/// </summary>
public class GT521SSettingsUserControl : UserControl, RetrieveData.ISettingsControl
{
    private System.ComponentModel.IContainer components = null;
    private Panel panelMain;
    private Panel panel1;
    private Label label1;
    /// <summary>
    /// Accepts 1 to 999 and starts at 1.
    /// </summary>
    private NumericUpDown numericUpDownLocationId;
    private Label label2;
    /// <summary>
    /// Accepts 6 to 999 and starts at 60.
    /// </summary>
    private NumericUpDown numericUpDownSampleTime;
    private Label label3;
    /// <summary>
    /// Hold time and sample count both accept 0 to 999.
    /// </summary>
    private NumericUpDown numericUpDownHoldTime;
    private Label label4;
    private NumericUpDown numericUpDownSampleCount;
    private Label label5;
    private ComboBox comboBoxCountUnit;
    private Label label6;
    private ComboBox comboBoxTempUnit;
    private Label label7;
    private ComboBox comboBoxReportMode;
    private Panel panel2;
    private Label label8;
    private Label labelChannel1SizeValue;
    private Label label9;
    /// <summary>
    /// Both alarm limits accept 0 to 9999999 and step by 100.
    /// </summary>
    private NumericUpDown numericUpDownAlarm1;
    private Label label10;
    private Label labelChannel2SizeValue;
    private Label label11;
    private NumericUpDown numericUpDownAlarm2;
    private Panel panel3;
    private System.Windows.Forms.CheckBox checkBoxAlarmEnabled;
    private Panel panel4;
    /// <summary>
    /// Starts checked and is never set by BindSettings, so only the user's choice decides whether
    /// SyncClock is sent.
    /// </summary>
    private System.Windows.Forms.CheckBox checkBoxSyncClock;

    public GT521SSettingsUserControl()
    {
        // Creates every control field; the bind and read methods use these fields, so this must
        // have run first.
        InitializeComponent();
    }

    /// <summary>
    /// Keys not present in settings leave their controls at their current values, so binding a
    /// partial set keeps earlier or default values.
    /// </summary>
    public void BindSettings(Dictionary<string, string> settings)
    {
        BindNumeric(settings, "ID", numericUpDownLocationId);
        BindNumeric(settings, "ST", numericUpDownSampleTime);
        BindNumeric(settings, "SH", numericUpDownHoldTime);
        BindNumeric(settings, "SN", numericUpDownSampleCount);
        BindNumeric(settings, "FA1", numericUpDownAlarm1);
        BindNumeric(settings, "FA2", numericUpDownAlarm2);

        // With "CU" of "2-TC" the prefix "2-" selects "2-TC". A bare "1" selects "1-/L" through
        // StartsWith. "4" matches nothing and leaves the selection as it was.
        BindComboBox(settings, "CU", comboBoxCountUnit);
        BindComboBox(settings, "TU", comboBoxTempUnit);
        BindComboBox(settings, "SR", comboBoxReportMode);

        // Channel sizes are display-only: a missing or blank value leaves the "---" placeholder,
        // and they are never returned as pending changes.
        if (settings.TryGetValue("CS1", out string? cs1) && !string.IsNullOrWhiteSpace(cs1))
        {
            // A value of "0.3" is shown as "0.3 u".
            labelChannel1SizeValue.Text = cs1 + " u";
        }

        if (settings.TryGetValue("CS2", out string? cs2) && !string.IsNullOrWhiteSpace(cs2))
        {
            labelChannel2SizeValue.Text = cs2 + " u";
        }

        BindCheckBox(settings, "SF", checkBoxAlarmEnabled);
    }

    private void BindNumeric(Dictionary<string, string> settings, string key, NumericUpDown nud)
    {
        // Values that are missing, unparsable or outside the control's Minimum..Maximum are
        // ignored, leaving the current value; e.g. "ST" of "3" is below the minimum of 6 and keeps
        // 60.
        if (settings.TryGetValue(key, out string? value) &&
            decimal.TryParse(value, out decimal val) &&
            val >= nud.Minimum &&
            val <= nud.Maximum)
        {
            nud.Value = val;
        }
    }

    private void BindComboBox(Dictionary<string, string> settings, string key, ComboBox cb)
    {
        if (!settings.TryGetValue(key, out string? value) || string.IsNullOrWhiteSpace(value))
        {
            return;
        }

        // Match the numeric prefix before '-' or the exact value, so an integer-only
        // reply like "1" still selects its item.
        string prefix = value.Contains("-") ? value.Split('-')[0] + "-" : value;
        // Only the first matching item is taken, so an item whose text begins with the prefix wins
        // over a later exact match.
        for (int i = 0; i < cb.Items.Count; i++)
        {
            // Items here are plain strings, so ToString gives the item text itself.
            string? item = cb.Items[i].ToString();
            if (item != null && (item.StartsWith(prefix) || item == value))
            {
                cb.SelectedIndex = i;
                return;
            }
        }
    }

    private void BindCheckBox(Dictionary<string, string> settings, string key, System.Windows.Forms.CheckBox cb)
    {
        if (!settings.TryGetValue(key, out string? value) || string.IsNullOrWhiteSpace(value))
        {
            return;
        }

        // Take the numeric code before any '-' / ',' delimiter.
        string code = value.Split(new[] { '-', ',' })[0].Trim();
        // Only a code of exactly "1" checks the box; "0", "2" or any other text clears it. A
        // missing or blank value leaves it unchanged.
        cb.Checked = code == "1";
    }

    /// <summary>
    /// On a freshly created control this would give ID "1", ST "60", the other numbers "0", SF "0"
    /// and SyncClock "true", but it throws until each drop-down has a selection.
    /// </summary>
    public Dictionary<string, string> GetPendingChanges()
    {
        // ToString("0") rounds to a whole number with no decimals; every field is always included,
        // not just edited ones.
        Dictionary<string, string> pending = new()
        {
            { "ID", numericUpDownLocationId.Value.ToString("0") },
            { "ST", numericUpDownSampleTime.Value.ToString("0") },
            { "SH", numericUpDownHoldTime.Value.ToString("0") },
            { "SN", numericUpDownSampleCount.Value.ToString("0") },
            { "FA1", numericUpDownAlarm1.Value.ToString("0") },
            { "FA2", numericUpDownAlarm2.Value.ToString("0") },
            { "CU", GetComboValue(comboBoxCountUnit, Properties.Resources.Settings_Field_CountUnit) },
            { "TU", GetComboValue(comboBoxTempUnit, Properties.Resources.Settings_Field_TemperatureUnit) },
            { "SR", GetComboValue(comboBoxReportMode, Properties.Resources.Settings_Field_ReportMode) },
            { "SF", checkBoxAlarmEnabled.Checked ? "1" : "0" }
        };

        if (checkBoxSyncClock.Checked)
        {
            // Gives "true" in lowercase; the key is absent, not "false", when the box is cleared.
            pending["SyncClock"] = true.ToString().ToLower();
        }

        return pending;
    }

    /// <summary>
    /// fieldName is used only in the exception message and comes from localized resource text.
    /// </summary>
    private string GetComboValue(ComboBox cb, string fieldName)
    {
        // Throws rather than return an empty code, so a combo never bound or selected stops the
        // whole pending set from being built.
        if (cb.SelectedItem == null || cb.SelectedIndex == -1)
        {
            throw new InvalidOperationException($"Please select a valid option for '{fieldName}' before setting.");
        }
        // Returns only the text before the first '-', so "2-Printer" is sent as "2".
        return cb.SelectedItem.ToString()!.Split('-')[0];
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Top-docked controls stack in reverse order of Controls.Add, so the last added label appears
    /// at the top. panel1 is added after panel2 and so sits to its left. ApplyResources runs after
    /// each Text assignment and can replace that text with localized text.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GT521SSettingsUserControl));
        panelMain = new Panel();
        panel2 = new Panel();
        checkBoxSyncClock = new System.Windows.Forms.CheckBox();
        panel4 = new Panel();
        checkBoxAlarmEnabled = new System.Windows.Forms.CheckBox();
        panel3 = new Panel();
        numericUpDownAlarm2 = new NumericUpDown();
        label11 = new Label();
        labelChannel2SizeValue = new Label();
        label10 = new Label();
        numericUpDownAlarm1 = new NumericUpDown();
        label9 = new Label();
        labelChannel1SizeValue = new Label();
        label8 = new Label();
        panel1 = new Panel();
        comboBoxReportMode = new ComboBox();
        label7 = new Label();
        comboBoxTempUnit = new ComboBox();
        label6 = new Label();
        comboBoxCountUnit = new ComboBox();
        label5 = new Label();
        numericUpDownSampleCount = new NumericUpDown();
        label4 = new Label();
        numericUpDownHoldTime = new NumericUpDown();
        label3 = new Label();
        numericUpDownSampleTime = new NumericUpDown();
        label2 = new Label();
        numericUpDownLocationId = new NumericUpDown();
        label1 = new Label();
        panelMain.SuspendLayout();
        panel2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)numericUpDownAlarm2).BeginInit();
        ((System.ComponentModel.ISupportInitialize)numericUpDownAlarm1).BeginInit();
        panel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)numericUpDownSampleCount).BeginInit();
        ((System.ComponentModel.ISupportInitialize)numericUpDownHoldTime).BeginInit();
        ((System.ComponentModel.ISupportInitialize)numericUpDownSampleTime).BeginInit();
        SuspendLayout();
        //
        // panelMain
        //
        panelMain.Controls.Add(panel2);
        panelMain.Controls.Add(panel1);
        panelMain.Dock = DockStyle.Fill;
        panelMain.Location = new Point(0, 0);
        panelMain.Name = "panelMain";
        panelMain.Padding = new Padding(5);
        panelMain.Size = new Size(644, 586);
        panelMain.TabIndex = 0;
        //
        // panel2
        //
        panel2.Controls.Add(checkBoxSyncClock);
        panel2.Controls.Add(panel4);
        panel2.Controls.Add(checkBoxAlarmEnabled);
        panel2.Controls.Add(panel3);
        panel2.Controls.Add(numericUpDownAlarm2);
        panel2.Controls.Add(label11);
        panel2.Controls.Add(labelChannel2SizeValue);
        panel2.Controls.Add(label10);
        panel2.Controls.Add(numericUpDownAlarm1);
        panel2.Controls.Add(label9);
        panel2.Controls.Add(labelChannel1SizeValue);
        panel2.Controls.Add(label8);
        panel2.Dock = DockStyle.Left;
        panel2.Location = new Point(205, 5);
        panel2.Name = "panel2";
        panel2.Padding = new Padding(5);
        panel2.Size = new Size(200, 576);
        panel2.TabIndex = 2;
        //
        // checkBoxSyncClock
        //
        checkBoxSyncClock.Checked = true;
        checkBoxSyncClock.CheckState = CheckState.Checked;
        checkBoxSyncClock.Dock = DockStyle.Top;
        checkBoxSyncClock.Location = new Point(5, 228);
        checkBoxSyncClock.Name = "checkBoxSyncClock";
        checkBoxSyncClock.Size = new Size(190, 24);
        checkBoxSyncClock.TabIndex = 21;
        checkBoxSyncClock.Text = "Sync Device Clock with PC";
        checkBoxSyncClock.UseVisualStyleBackColor = true;
        resources.ApplyResources(checkBoxSyncClock, "checkBoxSyncClock");
        //
        // panel4
        //
        panel4.Dock = DockStyle.Top;
        panel4.Location = new Point(5, 223);
        panel4.Name = "panel4";
        panel4.Size = new Size(190, 5);
        panel4.TabIndex = 20;
        //
        // checkBoxAlarmEnabled
        //
        checkBoxAlarmEnabled.Dock = DockStyle.Top;
        checkBoxAlarmEnabled.Location = new Point(5, 199);
        checkBoxAlarmEnabled.Name = "checkBoxAlarmEnabled";
        checkBoxAlarmEnabled.Size = new Size(190, 24);
        checkBoxAlarmEnabled.TabIndex = 19;
        checkBoxAlarmEnabled.Text = "Alarm Enabled";
        checkBoxAlarmEnabled.UseVisualStyleBackColor = true;
        resources.ApplyResources(checkBoxAlarmEnabled, "checkBoxAlarmEnabled");
        //
        // panel3
        //
        panel3.Dock = DockStyle.Top;
        panel3.Location = new Point(5, 189);
        panel3.Name = "panel3";
        panel3.Size = new Size(190, 10);
        panel3.TabIndex = 18;
        //
        // numericUpDownAlarm2
        //
        numericUpDownAlarm2.Dock = DockStyle.Top;
        numericUpDownAlarm2.Increment = new decimal(new int[] { 100, 0, 0, 0 });
        numericUpDownAlarm2.Location = new Point(5, 166);
        numericUpDownAlarm2.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
        numericUpDownAlarm2.Name = "numericUpDownAlarm2";
        numericUpDownAlarm2.Size = new Size(190, 23);
        numericUpDownAlarm2.TabIndex = 17;
        numericUpDownAlarm2.TextAlign = HorizontalAlignment.Center;
        //
        // label11
        //
        label11.Dock = DockStyle.Top;
        label11.Location = new Point(5, 143);
        label11.Name = "label11";
        label11.Size = new Size(190, 23);
        label11.TabIndex = 16;
        label11.Text = "Channel 2 Alarm Limit";
        label11.TextAlign = ContentAlignment.BottomLeft;
        resources.ApplyResources(label11, "label11");
        //
        // labelChannel2SizeValue
        //
        labelChannel2SizeValue.BorderStyle = BorderStyle.FixedSingle;
        labelChannel2SizeValue.Dock = DockStyle.Top;
        labelChannel2SizeValue.Location = new Point(5, 120);
        labelChannel2SizeValue.Name = "labelChannel2SizeValue";
        labelChannel2SizeValue.Size = new Size(190, 23);
        labelChannel2SizeValue.TabIndex = 15;
        labelChannel2SizeValue.Text = "---";
        labelChannel2SizeValue.TextAlign = ContentAlignment.MiddleCenter;
        //
        // label10
        //
        label10.Dock = DockStyle.Top;
        label10.Location = new Point(5, 97);
        label10.Name = "label10";
        label10.Size = new Size(190, 23);
        label10.TabIndex = 14;
        label10.Text = "Channel 2 Size";
        label10.TextAlign = ContentAlignment.BottomLeft;
        resources.ApplyResources(label10, "label10");
        //
        // numericUpDownAlarm1
        //
        numericUpDownAlarm1.Dock = DockStyle.Top;
        numericUpDownAlarm1.Increment = new decimal(new int[] { 100, 0, 0, 0 });
        numericUpDownAlarm1.Location = new Point(5, 74);
        numericUpDownAlarm1.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
        numericUpDownAlarm1.Name = "numericUpDownAlarm1";
        numericUpDownAlarm1.Size = new Size(190, 23);
        numericUpDownAlarm1.TabIndex = 13;
        numericUpDownAlarm1.TextAlign = HorizontalAlignment.Center;
        //
        // label9
        //
        label9.Dock = DockStyle.Top;
        label9.Location = new Point(5, 51);
        label9.Name = "label9";
        label9.Size = new Size(190, 23);
        label9.TabIndex = 12;
        label9.Text = "Channel 1 Alarm Limit";
        label9.TextAlign = ContentAlignment.BottomLeft;
        resources.ApplyResources(label9, "label9");
        //
        // labelChannel1SizeValue
        //
        labelChannel1SizeValue.BorderStyle = BorderStyle.FixedSingle;
        labelChannel1SizeValue.Dock = DockStyle.Top;
        labelChannel1SizeValue.Location = new Point(5, 28);
        labelChannel1SizeValue.Name = "labelChannel1SizeValue";
        labelChannel1SizeValue.Size = new Size(190, 23);
        labelChannel1SizeValue.TabIndex = 11;
        labelChannel1SizeValue.Text = "---";
        labelChannel1SizeValue.TextAlign = ContentAlignment.MiddleCenter;
        //
        // label8
        //
        label8.Dock = DockStyle.Top;
        label8.Location = new Point(5, 5);
        label8.Name = "label8";
        label8.Size = new Size(190, 23);
        label8.TabIndex = 10;
        label8.Text = "Channel 1 Size";
        label8.TextAlign = ContentAlignment.BottomLeft;
        resources.ApplyResources(label8, "label8");
        //
        // panel1
        //
        panel1.Controls.Add(comboBoxReportMode);
        panel1.Controls.Add(label7);
        panel1.Controls.Add(comboBoxTempUnit);
        panel1.Controls.Add(label6);
        panel1.Controls.Add(comboBoxCountUnit);
        panel1.Controls.Add(label5);
        panel1.Controls.Add(numericUpDownSampleCount);
        panel1.Controls.Add(label4);
        panel1.Controls.Add(numericUpDownHoldTime);
        panel1.Controls.Add(label3);
        panel1.Controls.Add(numericUpDownSampleTime);
        panel1.Controls.Add(label2);
        panel1.Controls.Add(numericUpDownLocationId);
        panel1.Controls.Add(label1);
        panel1.Dock = DockStyle.Left;
        panel1.Location = new Point(5, 5);
        panel1.Name = "panel1";
        panel1.Padding = new Padding(5);
        panel1.Size = new Size(200, 576);
        panel1.TabIndex = 1;
        //
        // comboBoxReportMode
        //
        comboBoxReportMode.Dock = DockStyle.Top;
        comboBoxReportMode.DropDownStyle = ComboBoxStyle.DropDownList;
        comboBoxReportMode.FormattingEnabled = true;
        comboBoxReportMode.Items.AddRange(new object[] { "0-None", "1-CSV", "2-Printer" });
        comboBoxReportMode.Location = new Point(5, 304);
        comboBoxReportMode.Name = "comboBoxReportMode";
        comboBoxReportMode.Size = new Size(190, 23);
        comboBoxReportMode.TabIndex = 13;
        //
        // label7
        //
        label7.Dock = DockStyle.Top;
        label7.Location = new Point(5, 281);
        label7.Name = "label7";
        label7.Size = new Size(190, 23);
        label7.TabIndex = 12;
        label7.Text = "Report Mode";
        label7.TextAlign = ContentAlignment.BottomLeft;
        resources.ApplyResources(label7, "label7");
        //
        // comboBoxTempUnit
        //
        comboBoxTempUnit.Dock = DockStyle.Top;
        comboBoxTempUnit.DropDownStyle = ComboBoxStyle.DropDownList;
        comboBoxTempUnit.FormattingEnabled = true;
        comboBoxTempUnit.Items.AddRange(new object[] { "0-C", "1-F" });
        comboBoxTempUnit.Location = new Point(5, 258);
        comboBoxTempUnit.Name = "comboBoxTempUnit";
        comboBoxTempUnit.Size = new Size(190, 23);
        comboBoxTempUnit.TabIndex = 11;
        //
        // label6
        //
        label6.Dock = DockStyle.Top;
        label6.Location = new Point(5, 235);
        label6.Name = "label6";
        label6.Size = new Size(190, 23);
        label6.TabIndex = 10;
        label6.Text = "Temperature Unit";
        label6.TextAlign = ContentAlignment.BottomLeft;
        resources.ApplyResources(label6, "label6");
        //
        // comboBoxCountUnit
        //
        comboBoxCountUnit.Dock = DockStyle.Top;
        comboBoxCountUnit.DropDownStyle = ComboBoxStyle.DropDownList;
        comboBoxCountUnit.FormattingEnabled = true;
        comboBoxCountUnit.Items.AddRange(new object[] { "0-CF", "1-/L", "2-TC", "3-M3" });
        comboBoxCountUnit.Location = new Point(5, 212);
        comboBoxCountUnit.Name = "comboBoxCountUnit";
        comboBoxCountUnit.Size = new Size(190, 23);
        comboBoxCountUnit.TabIndex = 9;
        //
        // label5
        //
        label5.Dock = DockStyle.Top;
        label5.Location = new Point(5, 189);
        label5.Name = "label5";
        label5.Size = new Size(190, 23);
        label5.TabIndex = 8;
        label5.Text = "Count Unit";
        label5.TextAlign = ContentAlignment.BottomLeft;
        resources.ApplyResources(label5, "label5");
        //
        // numericUpDownSampleCount
        //
        numericUpDownSampleCount.Dock = DockStyle.Top;
        numericUpDownSampleCount.Location = new Point(5, 166);
        numericUpDownSampleCount.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
        numericUpDownSampleCount.Name = "numericUpDownSampleCount";
        numericUpDownSampleCount.Size = new Size(190, 23);
        numericUpDownSampleCount.TabIndex = 7;
        numericUpDownSampleCount.TextAlign = HorizontalAlignment.Center;
        //
        // label4
        //
        label4.Dock = DockStyle.Top;
        label4.Location = new Point(5, 143);
        label4.Name = "label4";
        label4.Size = new Size(190, 23);
        label4.TabIndex = 6;
        label4.Text = "Number of Samples (0 = Repeat)";
        label4.TextAlign = ContentAlignment.BottomLeft;
        resources.ApplyResources(label4, "label4");
        //
        // numericUpDownHoldTime
        //
        numericUpDownHoldTime.Dock = DockStyle.Top;
        numericUpDownHoldTime.Location = new Point(5, 120);
        numericUpDownHoldTime.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
        numericUpDownHoldTime.Name = "numericUpDownHoldTime";
        numericUpDownHoldTime.Size = new Size(190, 23);
        numericUpDownHoldTime.TabIndex = 5;
        numericUpDownHoldTime.TextAlign = HorizontalAlignment.Center;
        //
        // label3
        //
        label3.Dock = DockStyle.Top;
        label3.Location = new Point(5, 97);
        label3.Name = "label3";
        label3.Size = new Size(190, 23);
        label3.TabIndex = 4;
        label3.Text = "Hold Time (sec)";
        label3.TextAlign = ContentAlignment.BottomLeft;
        resources.ApplyResources(label3, "label3");
        //
        // numericUpDownSampleTime
        //
        numericUpDownSampleTime.Dock = DockStyle.Top;
        numericUpDownSampleTime.Location = new Point(5, 74);
        numericUpDownSampleTime.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
        numericUpDownSampleTime.Minimum = new decimal(new int[] { 6, 0, 0, 0 });
        numericUpDownSampleTime.Name = "numericUpDownSampleTime";
        numericUpDownSampleTime.Size = new Size(190, 23);
        numericUpDownSampleTime.TabIndex = 3;
        numericUpDownSampleTime.TextAlign = HorizontalAlignment.Center;
        numericUpDownSampleTime.Value = new decimal(new int[] { 60, 0, 0, 0 });
        //
        // label2
        //
        label2.Dock = DockStyle.Top;
        label2.Location = new Point(5, 51);
        label2.Name = "label2";
        label2.Size = new Size(190, 23);
        label2.TabIndex = 2;
        label2.Text = "Sample Time (sec)";
        label2.TextAlign = ContentAlignment.BottomLeft;
        resources.ApplyResources(label2, "label2");
        //
        // numericUpDownLocationId
        //
        numericUpDownLocationId.Dock = DockStyle.Top;
        numericUpDownLocationId.Location = new Point(5, 28);
        numericUpDownLocationId.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
        numericUpDownLocationId.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        numericUpDownLocationId.Name = "numericUpDownLocationId";
        numericUpDownLocationId.Size = new Size(190, 23);
        numericUpDownLocationId.TabIndex = 1;
        numericUpDownLocationId.TextAlign = HorizontalAlignment.Center;
        numericUpDownLocationId.Value = new decimal(new int[] { 1, 0, 0, 0 });
        //
        // label1
        //
        label1.Dock = DockStyle.Top;
        label1.Location = new Point(5, 5);
        label1.Name = "label1";
        label1.Size = new Size(190, 23);
        label1.TabIndex = 0;
        label1.Text = "Location ID";
        label1.TextAlign = ContentAlignment.BottomLeft;
        resources.ApplyResources(label1, "label1");
        //
        // GT521SSettingsUserControl
        //
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = Color.White;
        Controls.Add(panelMain);
        Name = "GT521SSettingsUserControl";
        Size = new Size(644, 586);
        panelMain.ResumeLayout(false);
        panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)numericUpDownAlarm2).EndInit();
        ((System.ComponentModel.ISupportInitialize)numericUpDownAlarm1).EndInit();
        panel1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)numericUpDownSampleCount).EndInit();
        ((System.ComponentModel.ISupportInitialize)numericUpDownHoldTime).EndInit();
        ((System.ComponentModel.ISupportInitialize)numericUpDownSampleTime).EndInit();
        ResumeLayout(false);
    }
}
