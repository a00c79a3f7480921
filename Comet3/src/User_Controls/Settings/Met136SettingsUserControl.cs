/*
 * Shows a device's location ID, a read-only serial number and a sample period, and hands edited
 * values back. BindSettings fills the controls from a dictionary under "ID", "SS" and "ST",
 * skipping entries that are missing or don't fit. GetPendingChanges builds a new dictionary with
 * "ID" and "ST", plus "SyncClock" when that box is checked. Sample-period items are "code-label"
 * strings, and only the code before the dash is sent.
 */
using System.ComponentModel;
using Comet3.RetrieveData;

namespace Comet3.User_Controls.Settings;

#pragma warning disable 8618
public class Met136SettingsUserControl : UserControl, ISettingsControl
{
    private System.ComponentModel.IContainer? components;
    private Panel panelMain;
    private Panel panel1;
    private Label labelLocationId;
    private NumericUpDown numericUpDownLocationId;
    private Label labelSerialNumber;
    private TextBox textBoxSerialNumber;
    private Label labelSampleTime;
    private ComboBox comboBoxSampleTime;
    private Panel panelSpacer;
    private CheckBox checkBoxSyncClock;

    public Met136SettingsUserControl()
    {
        InitializeComponent();
    }

    public void BindSettings(Dictionary<string, string> settings)
    {
        BindNumeric(settings, "ID", numericUpDownLocationId);
        if (settings.TryGetValue("SS", out var serial))
            textBoxSerialNumber.Text = serial;
        BindComboBox(settings, "ST", comboBoxSampleTime);
    }

    private void BindNumeric(Dictionary<string, string> settings, string key, NumericUpDown nud)
    {
        // A missing, non-numeric or out-of-range value (outside 1–999) is skipped, so the Value
        // setter cannot throw, and the control keeps its current value.
        if (settings.TryGetValue(key, out string? value) &&
            decimal.TryParse(value, out decimal result) &&
            result >= nud.Minimum && result <= nud.Maximum)
        {
            nud.Value = result;
        }
    }

    private void BindComboBox(Dictionary<string, string> settings, string key, ComboBox cb)
    {
        if (settings.TryGetValue(key, out var val) && !string.IsNullOrWhiteSpace(val))
        {
            // We just attempt to match the prefix before the dash if possible
            // e.g. "1-1 MIN" -> "1-" means sample period 1.
            string searchVal = val.Contains("-") ? val.Split('-')[0] + "-" : val;
            
            for (int i = 0; i < cb.Items.Count; i++)
            {
                // The first match wins. For example, "2" has no dash and matches "2-10 Min"
                // through StartsWith. If nothing matches, the list stays unselected.
                if (cb.Items[i].ToString()!.StartsWith(searchVal) || cb.Items[i].ToString() == val)
                {
                    cb.SelectedIndex = i;
                    break;
                }
            }
        }
    }

    public Dictionary<string, string> GetPendingChanges()
    {
        // The "0" format prints the decimal as a whole number, so 42 becomes "42".
        Dictionary<string, string> changes = new()
        {
            ["ID"] = numericUpDownLocationId.Value.ToString("0"),
            ["ST"] = GetComboValue(comboBoxSampleTime, Properties.Resources.Settings_Field_SamplePeriod)
        };
        // The box starts checked, so the key is sent unless the user clears it. "false" is never
        // written.
        if (checkBoxSyncClock.Checked) changes["SyncClock"] = "true";
        return changes;
    }

    private string GetComboValue(ComboBox cb, string fieldName)
    {
        if (cb.SelectedItem == null || cb.SelectedIndex == -1)
            throw new InvalidOperationException(string.Format(Properties.Resources.Settings_SelectValidOption, fieldName));

        // "3-15 Min" yields "3". This throws when no item is selected.
        return cb.SelectedItem.ToString()!.Split('-')[0];
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Met136SettingsUserControl));
        panelMain = new System.Windows.Forms.Panel();
        panel1 = new System.Windows.Forms.Panel();
        checkBoxSyncClock = new System.Windows.Forms.CheckBox();
        panelSpacer = new System.Windows.Forms.Panel();
        comboBoxSampleTime = new System.Windows.Forms.ComboBox();
        labelSampleTime = new System.Windows.Forms.Label();
        textBoxSerialNumber = new System.Windows.Forms.TextBox();
        labelSerialNumber = new System.Windows.Forms.Label();
        numericUpDownLocationId = new System.Windows.Forms.NumericUpDown();
        labelLocationId = new System.Windows.Forms.Label();
        panelMain.SuspendLayout();
        panel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)numericUpDownLocationId).BeginInit();
        SuspendLayout();
        // 
        // panelMain
        // 
        panelMain.Controls.Add(panel1);
        panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
        panelMain.Location = new System.Drawing.Point(0, 0);
        panelMain.Name = "panelMain";
        panelMain.Padding = new System.Windows.Forms.Padding(5);
        panelMain.Size = new System.Drawing.Size(644, 586);
        panelMain.TabIndex = 0;
        // 
        // panel1
        // 
        panel1.Controls.Add(checkBoxSyncClock);
        panel1.Controls.Add(panelSpacer);
        panel1.Controls.Add(comboBoxSampleTime);
        panel1.Controls.Add(labelSampleTime);
        panel1.Controls.Add(textBoxSerialNumber);
        panel1.Controls.Add(labelSerialNumber);
        panel1.Controls.Add(numericUpDownLocationId);
        panel1.Controls.Add(labelLocationId);
        panel1.Dock = System.Windows.Forms.DockStyle.Left;
        panel1.Location = new System.Drawing.Point(5, 5);
        panel1.Name = "panel1";
        panel1.Padding = new System.Windows.Forms.Padding(5);
        panel1.Size = new System.Drawing.Size(200, 576);
        panel1.TabIndex = 1;
        // 
        // checkBoxSyncClock
        // 
        checkBoxSyncClock.Checked = true;
        checkBoxSyncClock.CheckState = System.Windows.Forms.CheckState.Checked;
        checkBoxSyncClock.Dock = System.Windows.Forms.DockStyle.Top;
        checkBoxSyncClock.Location = new System.Drawing.Point(5, 148);
        checkBoxSyncClock.Name = "checkBoxSyncClock";
        checkBoxSyncClock.Size = new System.Drawing.Size(190, 24);
        checkBoxSyncClock.TabIndex = 7;
        checkBoxSyncClock.Text = "Sync Device Clock with PC";
        checkBoxSyncClock.UseVisualStyleBackColor = true;
        resources.ApplyResources(checkBoxSyncClock, "checkBoxSyncClock");
        // 
        // panelSpacer
        // 
        panelSpacer.Dock = System.Windows.Forms.DockStyle.Top;
        panelSpacer.Location = new System.Drawing.Point(5, 143);
        panelSpacer.Name = "panelSpacer";
        panelSpacer.Size = new System.Drawing.Size(190, 5);
        panelSpacer.TabIndex = 6;
        // 
        // comboBoxSampleTime
        // 
        comboBoxSampleTime.Dock = System.Windows.Forms.DockStyle.Top;
        comboBoxSampleTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        comboBoxSampleTime.FormattingEnabled = true;
        comboBoxSampleTime.Items.AddRange(new object[] { "0-1 Min", "1-5 Min", "2-10 Min", "3-15 Min", "4-30 Min", "5-60 Min" });
        comboBoxSampleTime.Location = new System.Drawing.Point(5, 120);
        comboBoxSampleTime.Name = "comboBoxSampleTime";
        comboBoxSampleTime.Size = new System.Drawing.Size(190, 23);
        comboBoxSampleTime.TabIndex = 5;
        // 
        // labelSampleTime
        // 
        labelSampleTime.Dock = System.Windows.Forms.DockStyle.Top;
        labelSampleTime.Location = new System.Drawing.Point(5, 97);
        labelSampleTime.Name = "labelSampleTime";
        labelSampleTime.Size = new System.Drawing.Size(190, 23);
        labelSampleTime.TabIndex = 4;
        labelSampleTime.Text = "Sample Time";
        labelSampleTime.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        resources.ApplyResources(labelSampleTime, "labelSampleTime");
        // 
        // textBoxSerialNumber
        // 
        textBoxSerialNumber.Dock = System.Windows.Forms.DockStyle.Top;
        textBoxSerialNumber.Location = new System.Drawing.Point(5, 74);
        textBoxSerialNumber.Name = "textBoxSerialNumber";
        textBoxSerialNumber.ReadOnly = true;
        textBoxSerialNumber.Size = new System.Drawing.Size(190, 23);
        textBoxSerialNumber.TabIndex = 3;
        textBoxSerialNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        // 
        // labelSerialNumber
        // 
        labelSerialNumber.Dock = System.Windows.Forms.DockStyle.Top;
        labelSerialNumber.Location = new System.Drawing.Point(5, 51);
        labelSerialNumber.Name = "labelSerialNumber";
        labelSerialNumber.Size = new System.Drawing.Size(190, 23);
        labelSerialNumber.TabIndex = 2;
        labelSerialNumber.Text = "Serial Number";
        labelSerialNumber.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        resources.ApplyResources(labelSerialNumber, "labelSerialNumber");
        // 
        // numericUpDownLocationId
        // 
        numericUpDownLocationId.Dock = System.Windows.Forms.DockStyle.Top;
        numericUpDownLocationId.Location = new System.Drawing.Point(5, 28);
        numericUpDownLocationId.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
        numericUpDownLocationId.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        numericUpDownLocationId.Name = "numericUpDownLocationId";
        numericUpDownLocationId.Size = new System.Drawing.Size(190, 23);
        numericUpDownLocationId.TabIndex = 1;
        numericUpDownLocationId.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        numericUpDownLocationId.Value = new decimal(new int[] { 1, 0, 0, 0 });
        // 
        // labelLocationId
        // 
        labelLocationId.Dock = System.Windows.Forms.DockStyle.Top;
        labelLocationId.Location = new System.Drawing.Point(5, 5);
        labelLocationId.Name = "labelLocationId";
        labelLocationId.Size = new System.Drawing.Size(190, 23);
        labelLocationId.TabIndex = 0;
        labelLocationId.Text = "Location ID";
        labelLocationId.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        resources.ApplyResources(labelLocationId, "labelLocationId");
        // 
        // Met136SettingsUserControl
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.Color.White;
        Controls.Add(panelMain);
        Name = "Met136SettingsUserControl";
        Size = new System.Drawing.Size(644, 586);
        panelMain.ResumeLayout(false);
        panel1.ResumeLayout(false);
        panel1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)numericUpDownLocationId).EndInit();
        ResumeLayout(false);
    }
}
#pragma warning restore 8618
