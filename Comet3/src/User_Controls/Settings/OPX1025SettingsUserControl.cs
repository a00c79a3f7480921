/*
 * Moves the OPX 1025 settings between a key-to-string dictionary and the form's controls, in both
 * directions. BindSettings fills the controls from what was read, and GetPendingChanges reads them
 * back into a new dictionary. Combo items hold "code-label" text, and only the code travels in
 * either direction. The constructor builds every control, so both methods can be called right
 * away.
 */
using System.Globalization;
using Comet3.Properties;
using Comet3.RetrieveData;
using Comet3.UI;

namespace Comet3.User_Controls.Settings;

/// <summary>
/// OPX 1025 settings: location ID, pressure units, report averaging, temperature units and
/// standard temperature, under the descriptive keys of Opx1025SettingsProfile.
/// </summary>
#pragma warning disable 8618
public class OPX1025SettingsUserControl : UserControl, ISettingsControl
{
    private Panel panelMain;
    private Panel panel1;
    private NumericUpDown numericUpDownLocationId;
    private ComboBox comboBoxPressureUnits;
    private TextBox textBoxReportAveraging;
    private ComboBox comboBoxTempUnits;
    private ComboBox comboBoxStandardTemp;
    private CheckBox checkBoxSyncClock;

    public OPX1025SettingsUserControl()
    {
        InitializeComponent();
    }

    public void BindSettings(Dictionary<string, string> settings)
    {
        // An unparsable value, or one outside 1 to 999, is ignored, so the box keeps its current
        // value (1 at first).
        if (settings.TryGetValue("LocationID", out var id)
            && decimal.TryParse(id, NumberStyles.Number, CultureInfo.InvariantCulture, out var num)
            && num >= numericUpDownLocationId.Minimum && num <= numericUpDownLocationId.Maximum)
        {
            numericUpDownLocationId.Value = num;
        }
        BindComboBox(settings, "PressureUnits", comboBoxPressureUnits);
        // The averaging value has no item list in the profile, so it is shown and sent as read.
        if (settings.TryGetValue("ReportAveraging", out var averaging)) textBoxReportAveraging.Text = averaging;
        BindComboBox(settings, "TempUnits", comboBoxTempUnits);
        BindComboBox(settings, "StandardTemp", comboBoxStandardTemp);
    }

    private static void BindComboBox(Dictionary<string, string> settings, string key, ComboBox cb)
    {
        // A missing or blank value leaves the combo as it is. NewCombo selects nothing, so until a
        // value binds or the user picks one, GetPendingChanges throws for that combo.
        if (!settings.TryGetValue(key, out var val) || string.IsNullOrWhiteSpace(val)) return;

        // Items read "code-label"; the value's code (before any dash) picks the item with that
        // code, so "2" and "2-inHg" both select "2-inHg".
        string prefix = val.Contains("-") ? val.Split('-')[0] + "-" : val + "-";
        for (int i = 0; i < cb.Items.Count; i++)
        {
            // Only the code is compared, so "3-x" still selects "3-Pa". The exact-text test also
            // accepts a full item string. With no match the selection is unchanged.
            if (cb.Items[i].ToString()!.StartsWith(prefix) || cb.Items[i].ToString() == val)
            {
                cb.SelectedIndex = i;
                return;
            }
        }
    }

    /// <summary>
    /// Throws InvalidOperationException when a combo has no selection. A blank report averaging
    /// is left out rather than sent empty.
    /// </summary>
    public Dictionary<string, string> GetPendingChanges()
    {
        var changes = new Dictionary<string, string>
        {
            ["LocationID"] = numericUpDownLocationId.Value.ToString("0"),
            ["PressureUnits"] = GetComboValue(comboBoxPressureUnits, Resources.Settings_Field_PressureUnits),
            ["TempUnits"] = GetComboValue(comboBoxTempUnits, Resources.Settings_Field_TemperatureUnits),
            ["StandardTemp"] = GetComboValue(comboBoxStandardTemp, Resources.Settings_Field_StandardTemperature)
        };
        string averaging = textBoxReportAveraging.Text.Trim();
        if (averaging.Length > 0) changes["ReportAveraging"] = averaging;
        // An unchecked box adds no SyncClock key at all rather than "false". The box starts
        // checked.
        if (checkBoxSyncClock.Checked) changes["SyncClock"] = "true";
        return changes;
    }

    private static string GetComboValue(ComboBox cb, string fieldName)
    {
        // DropDownList allows no free text, so a null item or index -1 means nothing was picked.
        if (cb.SelectedItem == null || cb.SelectedIndex == -1)
            throw new InvalidOperationException(string.Format(Resources.Settings_SelectValidOption, fieldName));
        // Only the code before the dash is sent, e.g. "2-inHg" becomes "2".
        return cb.SelectedItem.ToString()!.Split('-')[0];
    }

    private void InitializeComponent()
    {
        panelMain = new Panel { Dock = DockStyle.Fill, Padding = new Padding(5), Name = "panelMain" };
        panel1 = new Panel { Dock = DockStyle.Left, Padding = new Padding(5), Width = 200, Name = "panel1" };
        numericUpDownLocationId = new NumericUpDown
        {
            Minimum = 1, Maximum = 999, Value = 1, TextAlign = HorizontalAlignment.Center, Name = "numericUpDownLocationId"
        };
        comboBoxPressureUnits = NewCombo("comboBoxPressureUnits", "0-mbar", "1-mmHG", "2-inHg", "3-Pa", "4-kPa");
        textBoxReportAveraging = new TextBox { TextAlign = HorizontalAlignment.Center, Name = "textBoxReportAveraging" };
        comboBoxTempUnits = NewCombo("comboBoxTempUnits", "0-C", "1-F");
        comboBoxStandardTemp = NewCombo("comboBoxStandardTemp", "0-0 C", "1-20 C", "2-25 C");
        checkBoxSyncClock = new CheckBox
        {
            Checked = true, Dock = DockStyle.Top, Height = 24, Text = "Sync Device Clock with PC",
            UseVisualStyleBackColor = true, Name = "checkBoxSyncClock"
        };

        SuspendLayout();
        // Top-docked controls stack in reverse order of adding, so the last field is added first.
        panel1.Controls.Add(checkBoxSyncClock);
        panel1.Controls.Add(new Panel { Dock = DockStyle.Top, Height = 5 });
        DeviceSettingsStyle.AddField(panel1, Resources.Settings_Field_StandardTemperature, comboBoxStandardTemp);
        DeviceSettingsStyle.AddField(panel1, Resources.Settings_Field_TemperatureUnits, comboBoxTempUnits);
        DeviceSettingsStyle.AddField(panel1, Resources.Settings_Field_ReportAveraging, textBoxReportAveraging);
        DeviceSettingsStyle.AddField(panel1, Resources.Settings_Field_PressureUnits, comboBoxPressureUnits);
        DeviceSettingsStyle.AddField(panel1, "Location ID", numericUpDownLocationId);
        panelMain.Controls.Add(panel1);

        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = Color.White;
        Controls.Add(panelMain);
        Name = "OPX1025SettingsUserControl";
        Size = new Size(644, 586);
        ResumeLayout(false);
    }

    /// <summary>
    /// DropDownList limits the user to the listed "code-label" items, which is the form that
    /// GetComboValue and BindComboBox rely on.
    /// </summary>
    private static ComboBox NewCombo(string name, params object[] items)
    {
        var cb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, FormattingEnabled = true, Name = name };
        cb.Items.AddRange(items);
        return cb;
    }
}
#pragma warning restore 8618
