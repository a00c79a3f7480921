/*
 * Copies a device settings dictionary, keyed by short codes, into numeric boxes, drop-down lists
 * and a check box, then reads the controls back into a new dictionary of string values. Only
 * BindSettings fills the two alarm-size lists, from the "RZ" value, and it must do so before
 * binding "FS1" and "FS2", since binding only searches items already present. GetPendingChanges
 * throws if any list has no selection, so an empty alarm-size list blocks every save.
 */
using Comet3.RetrieveData;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Comet3.User_Controls.Settings
{
    /// <summary>
    /// GT526-S Settings Control
    /// </summary>
    public partial class GT526SSettingsUserControl : UserControl, ISettingsControl
    {
        public GT526SSettingsUserControl()
        {
            InitializeComponent();
        }

        // ==========================================
        // LOAD LOGIC (Populate UI with Current Dictionary)
        // ==========================================
        public void BindSettings(Dictionary<string, string> settings)
        {
            // Each numeric key is parsed with decimal.TryParse; a missing or unparsable value
            // leaves the control as it was.
            BindNumeric(settings, "ID", numericUpDownLocationId);
            BindNumeric(settings, "ST", numericUpDownSampleTime);
            BindNumeric(settings, "SH", numericUpDownHoldTime);
            BindNumeric(settings, "SN", numericUpDownSampleCount);
            BindNumeric(settings, "FA1", numericUpDownAlarmLimit1);
            BindNumeric(settings, "FA2", numericUpDownAlarmLimit2);

            BindComboBox(settings, "CU", comboBoxCountUnit);
            BindComboBox(settings, "TU", comboBoxTempUnit);
            BindComboBox(settings, "SR", comboBoxPortMode);

            // Populate Alarm Sizes from Read Value ("RZ")
            if (settings.TryGetValue("RZ", out string alarmSizesStr) && !string.IsNullOrWhiteSpace(alarmSizesStr))
            {
                // Empty entries are dropped and each size gets its position as a prefix, so
                // "0.3,0.5" yields "0-0.3u" and "1-0.5u" in both lists.
                string[] sizes = alarmSizesStr.Split(',', StringSplitOptions.RemoveEmptyEntries);
                comboBoxAlarmSize1.Items.Clear();
                comboBoxAlarmSize2.Items.Clear();
                for (int i = 0; i < sizes.Length; i++)
                {
                    string item = $"{i}-{sizes[i].Trim()}u";
                    comboBoxAlarmSize1.Items.Add(item);
                    comboBoxAlarmSize2.Items.Add(item);
                }
            }

            BindComboBox(settings, "FS1", comboBoxAlarmSize1);
            BindComboBox(settings, "FS2", comboBoxAlarmSize2);

            BindCheckBox(settings, "SF", checkBoxAlarmMode);
        }

        // Helpers for Load
        private void BindNumeric(Dictionary<string, string> settings, string key, NumericUpDown nud)
        {
            if (settings.TryGetValue(key, out string val) && decimal.TryParse(val, out decimal d))
            {
                // NumericUpDown.Value throws outside Minimum..Maximum, so out-of-range values are
                // skipped; "ST" of "0" keeps the sample time at 1.
                if (d >= nud.Minimum && d <= nud.Maximum) nud.Value = d;
            }
        }

        private void BindComboBox(Dictionary<string, string> settings, string key, ComboBox cb)
        {
            if (!settings.TryGetValue(key, out string val) || string.IsNullOrWhiteSpace(val)) return;

            // Only the text before the first dash is matched, so "1" and "1-RS-485" both search
            // for "1-" and select "1-RS-485". Exact text is a fallback, and with no match the
            // selection stays unchanged.
            string searchPattern = val.Contains("-") ? val.Split('-')[0] + "-" : val + "-";
            for (int i = 0; i < cb.Items.Count; i++)
            {
                if (cb.Items[i].ToString().StartsWith(searchPattern) || cb.Items[i].ToString() == val)
                {
                    cb.SelectedIndex = i;
                    break;
                }
            }
        }

        private void BindCheckBox(Dictionary<string, string> settings, string key, CheckBox cb)
        {
            if (!settings.TryGetValue(key, out string val) || string.IsNullOrWhiteSpace(val)) return;
            // Only the text before the first dash or comma counts: "1-On" checks the box, and any
            // other value unchecks it.
            cb.Checked = val.Split('-', ',')[0].Trim() == "1";
        }

        // ==========================================
        // SAVE LOGIC (Extract Changes to Dictionary)
        // ==========================================
        public Dictionary<string, string> GetPendingChanges()
        {
            var changes = new Dictionary<string, string>();

            // Format "0" writes whole numbers without decimals.
            changes["ID"] = numericUpDownLocationId.Value.ToString("0");
            changes["ST"] = numericUpDownSampleTime.Value.ToString("0");
            changes["SH"] = numericUpDownHoldTime.Value.ToString("0");
            changes["SN"] = numericUpDownSampleCount.Value.ToString("0");
            changes["FA1"] = numericUpDownAlarmLimit1.Value.ToString("0");
            changes["FA2"] = numericUpDownAlarmLimit2.Value.ToString("0");

            // The resource string only names the field in the error message; the stored value is
            // the item's leading code.
            changes["CU"] = GetComboValue(comboBoxCountUnit, Comet3.Properties.Resources.Settings_Field_CountUnit);
            changes["TU"] = GetComboValue(comboBoxTempUnit, Comet3.Properties.Resources.Settings_Field_TemperatureUnit);
            changes["SR"] = GetComboValue(comboBoxPortMode, Comet3.Properties.Resources.Settings_Field_PortMode);
            changes["FS1"] = GetComboValue(comboBoxAlarmSize1, Comet3.Properties.Resources.Settings_Field_AlarmSize1);
            changes["FS2"] = GetComboValue(comboBoxAlarmSize2, Comet3.Properties.Resources.Settings_Field_AlarmSize2);

            changes["SF"] = checkBoxAlarmMode.Checked ? "1" : "0";

            // When unchecked, the key is left out rather than set to "false".
            if (checkBoxSyncClock.Checked)
            {
                changes["SyncClock"] = "true"; // Tells the logic pipeline to update the device clock
            }

            return changes;
        }

        private string GetComboValue(ComboBox cb, string fieldName)
        {
            // The exception aborts the whole call, so no partial dictionary is returned.
            if (cb.SelectedItem == null || cb.SelectedIndex == -1)
                throw new InvalidOperationException($"Please select a valid option for '{fieldName}' before setting.");

            // "2-Printer" gives "2" and "0-0.3u" gives "0".
            return cb.SelectedItem.ToString().Split('-')[0];
        }
    }
}
