/*
 * Moves device settings between a string-keyed dictionary and the form's controls, using the same
 * keys in both directions. BindSettings fills the controls from the dictionary, and
 * GetPendingChanges reads them back into a new dictionary. Each combo box item has the form
 * "code-label", and only the code before the dash is sent back. If a combo box never got a
 * selection, because no matching key or item was found, GetPendingChanges throws instead of
 * returning partial settings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Comet3.RetrieveData;

namespace Comet3.User_Controls.Settings
{
    public partial class Aerocet531SSettingsUserControl : UserControl, ISettingsControl
    {
        public Aerocet531SSettingsUserControl()
        {
            InitializeComponent();
        }

        public void BindSettings(Dictionary<string, string> settings)
        {
            BindNumeric(settings, "ID", numericUpDownLocationId);
            BindNumeric(settings, "SK1", numericUpDownKFactorPM1);
            BindNumeric(settings, "SK2", numericUpDownKFactorPM25);
            BindNumeric(settings, "SK3", numericUpDownKFactorPM4);
            BindNumeric(settings, "SK4", numericUpDownKFactorPM7);
            BindNumeric(settings, "SK5", numericUpDownKFactorPM10);
            BindNumeric(settings, "SK6", numericUpDownKFactorTSP);

            BindComboBox(settings, "SR", comboBoxReportMode);
            BindComboBox(settings, "MM", comboBoxMeasurementMode);
            BindNumeric(settings, "SH", numericUpDownHoldTime);
            BindComboBox(settings, "SM", comboBoxSampleMode);
            BindComboBox(settings, "CU", comboBoxCountUnit);
            BindComboBox(settings, "TU", comboBoxTempUnit);
        }

        private void BindNumeric(Dictionary<string, string> settings, string key, NumericUpDown nud)
        {
            // Parsing uses the invariant culture, so "1.25" is read the same under any locale. A
            // missing key, text that won't parse, or a value outside the control's limits leaves
            // the control as it was, for example a K-factor stays at its default of 1. The range
            // check matters because NumericUpDown throws if Value is set outside Minimum and
            // Maximum.
            if (settings.TryGetValue(key, out string val) && decimal.TryParse(val, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out decimal d))
            {
                if (d >= nud.Minimum && d <= nud.Maximum)
                {
                    nud.Value = d;
                }
            }
        }

        private void BindComboBox(Dictionary<string, string> settings, string key, ComboBox cb)
        {
            if (!settings.TryGetValue(key, out string val) || string.IsNullOrWhiteSpace(val)) return;
            // "1-Auto" gives the search key "1-", which matches the item "1-Auto". A bare "2"
            // stays "2", so for count units it matches "2-TC" through StartsWith.
            string searchKey = val.Contains("-") ? val.Split('-')[0] + "-" : val;
            for (int i = 0; i < cb.Items.Count; i++)
            {
                // The first matching item wins. If nothing matches, the current selection is left
                // unchanged.
                if (cb.Items[i].ToString().StartsWith(searchKey) || cb.Items[i].ToString() == val)
                {
                    cb.SelectedIndex = i;
                    break;
                }
            }
        }

        public Dictionary<string, string> GetPendingChanges()
        {
            var changes = new Dictionary<string, string>();

            // The "0" format rounds to a whole number, since this value carries no decimals.
            changes["ID"] = numericUpDownLocationId.Value.ToString("0");
            changes["SK1"] = numericUpDownKFactorPM1.Value.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            changes["SK2"] = numericUpDownKFactorPM25.Value.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            changes["SK3"] = numericUpDownKFactorPM4.Value.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            changes["SK4"] = numericUpDownKFactorPM7.Value.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            changes["SK5"] = numericUpDownKFactorPM10.Value.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            changes["SK6"] = numericUpDownKFactorTSP.Value.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);

            changes["SR"] = GetComboValue(comboBoxReportMode, Comet3.Properties.Resources.Settings_Field_ReportMode);
            changes["MM"] = GetComboValue(comboBoxMeasurementMode, Comet3.Properties.Resources.Settings_Field_MeasurementMode);
            changes["SH"] = numericUpDownHoldTime.Value.ToString("0");
            changes["SM"] = GetComboValue(comboBoxSampleMode, Comet3.Properties.Resources.Settings_Field_SampleMode);
            changes["CU"] = GetComboValue(comboBoxCountUnit, Comet3.Properties.Resources.Settings_Field_CountUnit);
            changes["TU"] = GetComboValue(comboBoxTempUnit, Comet3.Properties.Resources.Settings_Field_TemperatureUnit);

            // The key is only added when the box is checked. When it is unchecked, the key is left
            // out rather than set to "false".
            if (checkBoxSyncClock.Checked)
                changes["SyncClock"] = "true";

            return changes;
        }

        private string GetComboValue(ComboBox cb, string fieldName)
        {
            // The message includes the localized field name, so the caller can show it to the
            // user.
            if (cb.SelectedItem == null || cb.SelectedIndex == -1)
                throw new InvalidOperationException($"Please select a valid option for '{fieldName}' before setting.");
            // For example, "2-Printer" gives "2".
            return cb.SelectedItem.ToString().Split('-')[0];
        }
    }
}
