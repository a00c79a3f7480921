/*
 * Moves BAM 1020 Gen 3 device settings between a string dictionary and the form controls.
 * BindSettings fills the controls from the device's key/value pairs, and GetPendingChanges later
 * reads them back into a fresh dictionary under the same keys. Drop-down items start with a
 * numeric code and a dash, such as "2-PM2.5". Only that code is matched when binding and only that
 * code is returned.
 */
using Comet3.Properties;
using Comet3.RetrieveData;
using System.Globalization;

namespace Comet3.User_Controls.Settings
{
    public partial class BAM1020Gen3SettingsUserControl : UserControl, ISettingsControl
    {
        public BAM1020Gen3SettingsUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A key that is missing or can't be parsed leaves that control's current value as it is,
        /// so partial settings are fine.
        /// </summary>
        public void BindSettings(Dictionary<string, string> settings)
        {
            BindNumeric(settings, "ID", numericUpDownLocationID);
            BindNumeric(settings, "K", numericUpDownK);

            BindComboBox(settings, "ST", comboBoxST);
            BindComboBox(settings, "CU", comboBoxCU);
            BindComboBox(settings, "PU", comboBoxPU);
            BindComboBox(settings, "AR1", comboBoxAR1);
            BindComboBox(settings, "AR2", comboBoxAR2);
            BindComboBox(settings, "CM", comboBoxCM);
            BindComboBox(settings, "CO", comboBoxCO);
            BindComboBox(settings, "CR", comboBoxCR);
            BindComboBox(settings, "HS", comboBoxHS);
            BindComboBox(settings, "IT", comboBoxIT);
            BindComboBox(settings, "LG", comboBoxLG);
            BindComboBox(settings, "PT", comboBoxPT);
            BindComboBox(settings, "TS", comboBoxTS);
        }

        private void BindNumeric(Dictionary<string, string> settings, string key, NumericUpDown nud)
        {
            // Parsing uses the invariant culture, so "1.250" reads as 1.25 on any machine locale.
            if (settings.TryGetValue(key, out var vStr) && decimal.TryParse(vStr, NumberStyles.Number, CultureInfo.InvariantCulture, out var val))
            {
                // Out-of-range values are skipped rather than clamped, because setting
                // NumericUpDown.Value outside its limits throws. For example, K = "2.5" exceeds
                // the maximum of 2 and is ignored.
                if (val >= nud.Minimum && val <= nud.Maximum)
                {
                    nud.Value = val;
                }
            }
        }

        private void BindComboBox(Dictionary<string, string> settings, string key, ComboBox cb)
        {
            if (settings.TryGetValue(key, out var vStr) && !string.IsNullOrWhiteSpace(vStr))
            {
                // "2-PM2.5" becomes the search prefix "2-", while a bare "2" is searched as is and
                // matches the item "2-PM2.5" by prefix. Only the first match is selected, and no
                // match leaves the selection unchanged.
                var searchStr = vStr.Contains("-") ? vStr.Split('-')[0] + "-" : vStr;
                for (int i = 0; i < cb.Items.Count; i++)
                {
                    if (cb.Items[i].ToString().StartsWith(searchStr) || cb.Items[i].ToString() == vStr)
                    {
                        cb.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// If any drop-down has no selection, GetComboValue throws here and no dictionary is
        /// returned.
        /// </summary>
        public Dictionary<string, string> GetPendingChanges()
        {
            var changes = new Dictionary<string, string>();

            changes["ID"] = numericUpDownLocationID.Value.ToString("0");
            // The value 1 is written as "1.000", with three decimals to match the control's
            // DecimalPlaces.
            changes["K"] = numericUpDownK.Value.ToString("0.000", CultureInfo.InvariantCulture);

            changes["ST"] = GetComboValue(comboBoxST, Resources.Settings_Field_DataLogPeriod);
            changes["CU"] = GetComboValue(comboBoxCU, Resources.Settings_Field_ConcentrationUnits);
            changes["PU"] = GetComboValue(comboBoxPU, Resources.Settings_Field_PressureUnits);
            changes["AR1"] = GetComboValue(comboBoxAR1, Resources.Settings_Field_AnalogOutputRange1);
            changes["AR2"] = GetComboValue(comboBoxAR2, Resources.Settings_Field_AnalogOutputRange2);
            changes["CM"] = GetComboValue(comboBoxCM, Resources.Settings_Field_CycleMode);
            changes["CO"] = GetComboValue(comboBoxCO, Resources.Settings_Field_AnalogConcentrationOffset);
            changes["CR"] = GetComboValue(comboBoxCR, Resources.Settings_Field_AnalogConcentrationRange);
            changes["HS"] = GetComboValue(comboBoxHS, Resources.Settings_Field_RS232Handshake);
            changes["IT"] = GetComboValue(comboBoxIT, Resources.Settings_Field_InletType);
            changes["LG"] = GetComboValue(comboBoxLG, Resources.Settings_Field_Language);
            changes["PT"] = GetComboValue(comboBoxPT, Resources.Settings_Field_ProtocolType);
            changes["TS"] = GetComboValue(comboBoxTS, Resources.Settings_Field_TimestampMode);

            // These action flags are only present when their boxes are checked. Otherwise the key
            // is absent, never "false".
            if (checkBoxSyncClock.Checked) changes["SyncClock"] = "true";
            if (checkBoxClearData.Checked) changes["ClearData"] = "true";
            if (checkBoxCA.Checked) changes["ClearAlarms"] = "true";

            return changes;
        }

        private string GetComboValue(ComboBox cb, string fieldName)
        {
            if (cb.SelectedItem == null || cb.SelectedIndex == -1)
                throw new InvalidOperationException(string.Format(Resources.Settings_SelectValidOption, fieldName));

            // Only the text before the first dash is returned. For example, "3-15 MIN" gives "3"
            // and "0--15 ug/m3" gives "0".
            return cb.SelectedItem.ToString().Split('-')[0];
        }
    }
}
