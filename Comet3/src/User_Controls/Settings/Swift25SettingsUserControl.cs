/*
 * Moves device settings between a string dictionary and the form's controls. BindSettings fills
 * the location number box and the three unit combo boxes from the dictionary. GetPendingChanges
 * reads them back under the same keys, keeping only the code before each combo item's hyphen, and
 * adds three flags only when their boxes are ticked. It throws if a combo has no selection, so
 * each combo must have been bound or picked first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection.Emit;
using System.Text.Json;
using System.Windows.Forms;
using Comet3.RetrieveData;
using Comet3.Properties;

namespace Comet3.User_Controls.Settings
{
    public partial class Swift25SettingsUserControl : UserControl, ISettingsControl
    {
        public Swift25SettingsUserControl()
        {
            InitializeComponent();
        }

        public void BindSettings(Dictionary<string, string> settings)
        {
            BindNumeric(settings, "LocationID", numericUpDownLocationID);
            BindComboBox(settings, "TempUnits", comboBoxTU);
            BindComboBox(settings, "PressureUnits", comboBoxPU);
            BindComboBox(settings, "FlowType", comboBoxFT);
        }

        private void BindNumeric(Dictionary<string, string> settings, string key, NumericUpDown nud)
        {
            // A missing key, unparsable text or an out-of-range value leaves the box unchanged;
            // for example "1000" is ignored because the maximum is 999.
            if (settings.TryGetValue(key, out var value) && decimal.TryParse(value, out decimal num))
            {
                if (num >= nud.Minimum && num <= nud.Maximum)
                    nud.Value = num;
            }
        }

        private void BindComboBox(Dictionary<string, string> settings, string key, ComboBox cb)
        {
            if (!settings.TryGetValue(key, out var val) || string.IsNullOrWhiteSpace(val)) return;

            // "1-mmHG" gives prefix "1-", which matches item "1-mmHG". A value without a hyphen,
            // such as "2", is used whole and matches any item starting with "2".
            string prefix = val.Contains("-") ? val.Split('-')[0] + "-" : val;
            
            for (int i = 0; i < cb.Items.Count; i++)
            {
                // The first matching item wins; if none matches, the current selection stays.
                if (cb.Items[i].ToString().StartsWith(prefix) || cb.Items[i].ToString() == val)
                {
                    cb.SelectedIndex = i;
                    return;
                }
            }
        }

        public Dictionary<string, string> GetPendingChanges()
        {
            var changes = new Dictionary<string, string>();

            // Format "0" writes the value with no decimal places.
            changes["LocationID"] = numericUpDownLocationID.Value.ToString("0");
            changes["TempUnits"] = GetComboValue(comboBoxTU, Resources.Settings_Field_TemperatureUnits);
            changes["PressureUnits"] = GetComboValue(comboBoxPU, Resources.Settings_Field_PressureUnits);
            changes["FlowType"] = GetComboValue(comboBoxFT, Resources.Settings_Field_FlowType);
            // An unticked box adds no key at all, not "false".
            if (checkBoxSyncClock.Checked) changes["SyncClock"] = "true";
            if (checkBoxClearMemory.Checked) changes["ClearMemory"] = "true";
            if (checkBoxZero.Checked) changes["Zero"] = "true";

            return changes;
        }

        private string GetComboValue(ComboBox cb, string fieldName)
        {
            if (cb.SelectedItem == null || cb.SelectedIndex == -1)
                throw new InvalidOperationException(string.Format(Resources.Settings_SelectValidOption, fieldName));

            // Keeps only the code before the first hyphen, so "4-kPa" gives "4", a form that
            // BindComboBox accepts again.
            return cb.SelectedItem.ToString().Split('-')[0];
        }
    }
}
