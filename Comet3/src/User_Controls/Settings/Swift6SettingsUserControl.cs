/*
 * Fills a location-ID spinner and three unit combo boxes from a settings dictionary, and reads
 * them back under the same four keys. BindSettings leaves a control unchanged when its key is
 * missing or its value is unusable. GetPendingChanges throws if any combo box has no selection.
 * Combo items are saved as the code before the hyphen, and that code is matched back on load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Comet3.RetrieveData;
using Comet3.Properties;

namespace Comet3.User_Controls.Settings
{
    public partial class Swift6SettingsUserControl : UserControl, ISettingsControl
    {
        public Swift6SettingsUserControl()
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
            // Values that don't parse, or that fall outside the spinner's 1–999 range, are
            // skipped, because setting an out-of-range Value throws.
            if (settings.TryGetValue(key, out var val) &&
                decimal.TryParse(val, out var dVal) &&
                dVal >= nud.Minimum && dVal <= nud.Maximum)
            {
                nud.Value = dVal;
            }
        }

        private void BindComboBox(Dictionary<string, string> settings, string key, ComboBox cb)
        {
            if (!settings.TryGetValue(key, out var val) || string.IsNullOrWhiteSpace(val))
                return;

            // A saved "2" has no hyphen, so it is matched as a prefix and selects "2-inHg". A
            // value such as "1-SLPM" is cut to "1-", which selects "1-SLPM".
            string searchValue = val.Contains("-") ? val.Split('-')[0] + "-" : val;
            for (int i = 0; i < cb.Items.Count; i++)
            {
                if (cb.Items[i].ToString().StartsWith(searchValue) || cb.Items[i].ToString() == val)
                {
                    cb.SelectedIndex = i;
                    break;
                }
            }
        }

        public Dictionary<string, string> GetPendingChanges()
        {
            return new Dictionary<string, string>
            {
                { "LocationID", numericUpDownLocationID.Value.ToString("0") },
                { "TempUnits", GetComboValue(comboBoxTU, Resources.Settings_Field_TemperatureUnits) },
                { "PressureUnits", GetComboValue(comboBoxPU, Resources.Settings_Field_PressureUnits) },
                { "FlowType", GetComboValue(comboBoxFT, Resources.Settings_Field_FlowType) }
            };
        }

        private string GetComboValue(ComboBox cb, string fieldName)
        {
            if (cb.SelectedItem == null || cb.SelectedIndex == -1)
                throw new InvalidOperationException(string.Format(Resources.Settings_SelectValidOption, fieldName));
            
            // Keeps only the leading code, so "4-kPa" is stored as "4".
            return cb.SelectedItem.ToString().Split('-')[0];
        }
    }
}
