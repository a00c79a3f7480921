/*
 * Maps a dictionary of device setting strings onto the form's controls and back again.
 * BindSettings fills the K-factor spinners, mode combo boxes, hold time, sample count and thirty
 * location text boxes from keys such as SK1 to SK6, MM and LN1 to LN30, and skips any key that is
 * missing or won't parse. GetPendingChanges reads the same controls back into a new dictionary
 * under the same keys, and adds SyncClock only when its checkbox is ticked. Combo values travel as
 * the number before the dash in each item's text.
 */
using System.Globalization;
using Comet3.RetrieveData;

namespace Comet3.User_Controls.Settings;

public partial class Aerocet532SettingsUserControl : UserControl, ISettingsControl {
    public Aerocet532SettingsUserControl() {
        InitializeComponent();
    }

    public void BindSettings(Dictionary<string, string> settings) {
        BindNumeric(settings, "SK1", numericUpDownKFactorPM1);
        BindNumeric(settings, "SK2", numericUpDownKFactorPM25);
        BindNumeric(settings, "SK3", numericUpDownKFactorPM4);
        BindNumeric(settings, "SK4", numericUpDownKFactorPM7);
        BindNumeric(settings, "SK5", numericUpDownKFactorPM10);
        BindNumeric(settings, "SK6", numericUpDownKFactorTSP);

        BindComboBox(settings, "MM", comboBoxMeasurementMode);
        BindComboBox(settings, "CM", comboBoxCountMode);
        BindComboBox(settings, "ST", comboBoxSampleTime);
        BindNumeric(settings, "SH", numericUpDownHoldTime);
        BindNumeric(settings, "SM", numericUpDownSampleCount);
        BindComboBox(settings, "CU", comboBoxCountUnit);
        BindComboBox(settings, "TU", comboBoxTempUnit);

        // Location boxes are found by name across the nested tab pages. A missing LN key leaves
        // that box's text as it was.
        for (int i = 1; i <= 30; i++) {
            if (Controls.Find($"textBoxLocation{i}", true).FirstOrDefault() is TextBox textBox) {
                if (settings.TryGetValue($"LN{i}", out string? fn)) textBox.Text = fn;
            }
        }
    }

    /// <summary>
    /// Value is set only when the string parses with the invariant culture and lies within
    /// Minimum..Maximum, because an out-of-range Value assignment throws. For a K-factor, "12.5" is
    /// applied, while "-1" is ignored and the designer default of 1 stays.
    /// </summary>
    private void BindNumeric(Dictionary<string, string> settings, string key, NumericUpDown nud) {
        if (settings.TryGetValue(key, out string? val) && 
            decimal.TryParse(val, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal dVal) && 
            dVal >= nud.Minimum && dVal <= nud.Maximum) {
            nud.Value = dVal;
        }
    }

    private void BindComboBox(Dictionary<string, string> settings, string key, ComboBox cb) {
        if (!settings.TryGetValue(key, out string? val) || string.IsNullOrWhiteSpace(val)) return;

        // "2-5 Min" becomes the prefix "2-", which matches item "2-5 Min". A bare "2" is used as
        // it is and picks the first item starting with "2". If nothing matches, the current
        // selection is kept.
        string matchPrefix = val.Contains("-") ? val.Split('-')[0] + "-" : val;
        for (int i = 0; i < cb.Items.Count; i++) {
            if (cb.Items[i].ToString()!.StartsWith(matchPrefix) || cb.Items[i].ToString() == val) {
                cb.SelectedIndex = i;
                break;
            }
        }
    }

    public Dictionary<string, string> GetPendingChanges() {
        Dictionary<string, string> changes = new();

        changes["SK1"] = numericUpDownKFactorPM1.Value.ToString("0.00", CultureInfo.InvariantCulture);
        changes["SK2"] = numericUpDownKFactorPM25.Value.ToString("0.00", CultureInfo.InvariantCulture);
        changes["SK3"] = numericUpDownKFactorPM4.Value.ToString("0.00", CultureInfo.InvariantCulture);
        changes["SK4"] = numericUpDownKFactorPM7.Value.ToString("0.00", CultureInfo.InvariantCulture);
        changes["SK5"] = numericUpDownKFactorPM10.Value.ToString("0.00", CultureInfo.InvariantCulture);
        changes["SK6"] = numericUpDownKFactorTSP.Value.ToString("0.00", CultureInfo.InvariantCulture);

        changes["MM"] = GetComboValue(comboBoxMeasurementMode, Properties.Resources.Settings_Field_MeasurementMode);
        changes["CM"] = GetComboValue(comboBoxCountMode, Properties.Resources.Settings_Field_CountMode);
        changes["ST"] = GetComboValue(comboBoxSampleTime, Properties.Resources.Settings_Field_SampleTime);
        // These spinners have no decimal places, so the "0" format writes whole numbers such as
        // "30".
        changes["SH"] = numericUpDownHoldTime.Value.ToString("0");
        changes["SM"] = numericUpDownSampleCount.Value.ToString("0");
        changes["CU"] = GetComboValue(comboBoxCountUnit, Properties.Resources.Settings_Field_CountUnit);
        changes["TU"] = GetComboValue(comboBoxTempUnit, Properties.Resources.Settings_Field_TemperatureUnit);

        for (int i = 1; i <= 30; i++) {
            if (Controls.Find($"textBoxLocation{i}", true).FirstOrDefault() is TextBox textBox) {
                // Commas and asterisks are removed, the text is trimmed and then cut to 7
                // characters. For example, " Lab,A*12345 " becomes "LabA123". Blank text is sent
                // as the literal "EMPTY".
                string val = textBox.Text.Replace(",", "").Replace("*", "").Trim();
                if (val.Length > 7) val = val.Substring(0, 7);
                if (string.IsNullOrWhiteSpace(val)) val = "EMPTY";
                changes[$"LN{i}"] = val;
            }
        }

        if (checkBoxSyncClock.Checked) {
            changes["SyncClock"] = "true";
        }

        return changes;
    }

    /// <summary>
    /// Throws when nothing is selected, which aborts GetPendingChanges with a message naming the
    /// field. Otherwise "3-10 Min" yields "3".
    /// </summary>
    private string GetComboValue(ComboBox cb, string fieldName) {
        if (cb.SelectedItem == null || cb.SelectedIndex == -1) {
            throw new InvalidOperationException($"Please select a valid option for '{fieldName}' before setting.");
        }
        return cb.SelectedItem.ToString()!.Split('-')[0];
    }
}
