/*
 * Copies a dictionary of short setting keys into the form's controls, and reads the controls back
 * into a dictionary with the same keys. BindSettings sends numeric keys through BindNumeric and
 * choice keys through BindComboBox. The alarm and location controls are found by name.
 * GetPendingChanges emits every key whether or not it was edited, and adds SyncClock only when the
 * box is checked. If a combo box has no selection, GetComboValue throws, so no partial dictionary
 * is returned.
 */
using Comet3.RetrieveData;
using Comet3.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Comet3.User_Controls.Settings {
    public partial class DR324SettingsUserControl : UserControl, ISettingsControl {
        public DR324SettingsUserControl() {
            InitializeComponent();
        }

        /// <summary>
        /// A key that is absent or unparsable leaves its control at its current value, so earlier
        /// or designer defaults survive.
        /// </summary>
        public void BindSettings(Dictionary<string, string> settings) {
            // NumericUpDowns
            BindNumeric(settings, "ST", numericUpDownSampleTime);
            BindNumeric(settings, "SH", numericUpDownHoldTime);
            BindNumeric(settings, "SN", numericUpDownSampleCount);

            // ComboBoxes (matched by value index prefix)
            BindComboBox(settings, "CM", comboBoxCountMode);
            BindComboBox(settings, "CU", comboBoxCountUnit);
            BindComboBox(settings, "TU", comboBoxTempUnit);
            BindComboBox(settings, "AB", comboBoxAlarmBeep);

            // Alarms and Locations
            for (int i = 1; i <= 4; i++) {
                // The lookup is by control name and searches child containers, so renaming a
                // designer field such as numericUpDownAlarm3 silently skips AL3 here and in
                // GetPendingChanges.
                var alarmUpDown = Controls.Find($"numericUpDownAlarm{i}", true).FirstOrDefault() as NumericUpDown;
                if (alarmUpDown != null) {
                    BindNumeric(settings, $"AL{i}", alarmUpDown);
                }
            }

            for (int i = 1; i <= 30; i++) {
                var locTextBox = Controls.Find($"textBoxLocation{i}", true).FirstOrDefault() as TextBox;
                // Location text is copied as is; length and character limits are applied only when
                // the values are read back.
                if (locTextBox != null && settings.TryGetValue($"LN{i}", out string val)) {
                    locTextBox.Text = val;
                }
            }
        }

        private void BindNumeric(Dictionary<string, string> settings, string key, NumericUpDown nud) {
            if (settings.TryGetValue(key, out string val) && decimal.TryParse(val, out decimal decVal)) {
                // Assigning Value outside Minimum..Maximum would throw, so such values are ignored
                // rather than clamped. For example, ST "0" is below the minimum of 1 and leaves
                // sample time at 60.
                if (decVal >= nud.Minimum && decVal <= nud.Maximum) {
                    nud.Value = decVal;
                }
            }
        }

        private void BindComboBox(Dictionary<string, string> settings, string key, ComboBox cb) {
            if (settings.TryGetValue(key, out string val) && !string.IsNullOrWhiteSpace(val)) {
                // Find the item that starts with the value index
                string targetPrefix = val.Contains("-") ? val.Split('-')[0] + "-" : val;
                for (int i = 0; i < cb.Items.Count; i++) {
                    if (cb.Items[i].ToString().StartsWith(targetPrefix) || cb.Items[i].ToString() == val) {
                        cb.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        public Dictionary<string, string> GetPendingChanges() {
            var changes = new Dictionary<string, string>();

            // Extract NumericUpDown values
            changes["ST"] = numericUpDownSampleTime.Value.ToString("0");
            changes["SH"] = numericUpDownHoldTime.Value.ToString("0");
            changes["SN"] = numericUpDownSampleCount.Value.ToString("0");

            // Extract ComboBox values (prefix index)
            changes["CM"] = GetComboValue(comboBoxCountMode, Resources.Settings_Field_CountMode);
            changes["CU"] = GetComboValue(comboBoxCountUnit, Resources.Settings_Field_CountUnit);
            changes["TU"] = GetComboValue(comboBoxTempUnit, Resources.Settings_Field_TemperatureUnit);
            changes["AB"] = GetComboValue(comboBoxAlarmBeep, Resources.Settings_Field_AlarmBeep);

            // Extract Alarms
            for (int i = 1; i <= 4; i++) {
                var alarmUpDown = Controls.Find($"numericUpDownAlarm{i}", true).FirstOrDefault() as NumericUpDown;
                if (alarmUpDown != null) {
                    changes[$"AL{i}"] = alarmUpDown.Value.ToString("0");
                }
            }

            // Extract Locations
            for (int i = 1; i <= 30; i++) {
                var locTextBox = Controls.Find($"textBoxLocation{i}", true).FirstOrDefault() as TextBox;
                if (locTextBox != null) {
                    // Sanitize (max 7 chars, no commas or asterisks)
                    string val = locTextBox.Text.Replace(",", "").Replace("*", "").Trim();
                    if (val.Length > 7) val = val.Substring(0, 7);
                    if (string.IsNullOrWhiteSpace(val)) val = "EMPTY";

                    changes[$"LN{i}"] = val;
                }
            }

            // When the box is unchecked the key is omitted entirely rather than set to "false".
            if (checkBoxSyncClock.Checked) {
                changes["SyncClock"] = "true";
            }

            return changes;
        }

        private string GetComboValue(ComboBox cb, string fieldName) {
            if (cb.SelectedItem == null || cb.SelectedIndex == -1)
                throw new System.InvalidOperationException($"Please select a valid option for '{fieldName}' before setting.");

            // Returns the text before the first '-', e.g. "3-M3" yields "3".
            return cb.SelectedItem.ToString().Split('-')[0];
        }
    }
}
