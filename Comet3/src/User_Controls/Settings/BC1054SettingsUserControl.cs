/*
 * Loads a dictionary of device settings, keyed by name with string values, into numeric and
 * drop-down controls, and reads those controls back out as a dictionary with the same keys.
 * BindSettings fills the controls and GetPendingChanges collects them, so the keys used in each
 * must stay paired. Drop-down values travel as the code before the first hyphen of the item text.
 * GetPendingChanges throws if any drop-down has no selection.
 */
using Comet3.RetrieveData;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace Comet3.User_Controls.Settings
{
    public partial class BC1054SettingsUserControl : UserControl, ISettingsControl
    {
        public BC1054SettingsUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A missing key or a value that fails to parse or match leaves that control as it was;
        /// nothing is cleared or reset.
        /// </summary>
        public void BindSettings(Dictionary<string, string> settings)
        {
            BindNumeric(settings, "K1", numericUpDownKFactorChannel1);
            BindNumeric(settings, "K2", numericUpDownKFactorChannel2);
            BindNumeric(settings, "K3", numericUpDownKFactorChannel3);
            BindNumeric(settings, "K4", numericUpDownKFactorChannel4);
            BindNumeric(settings, "K5", numericUpDownKFactorChannel5);
            BindNumeric(settings, "K6", numericUpDownKFactorChannel6);
            BindNumeric(settings, "K7", numericUpDownKFactorChannel7);
            BindNumeric(settings, "K8", numericUpDownKFactorChannel8);
            BindNumeric(settings, "K9", numericUpDownKFactorChannel9);
            BindNumeric(settings, "K10", numericUpDownKFactorChannel10);
            BindNumeric(settings, "LocationID", numericUpDownLocationID);
            BindNumeric(settings, "FlowTempSP", numericUpDownFlowTempSP);
            BindNumeric(settings, "LoadingLevel", numericUpDownLoadingLevel);

            BindComboBox(settings, "FlowRateSP", comboBoxFlowRateSP);
            BindComboBox(settings, "TapeAdvance", comboBoxTapeAdvance);
            BindComboBox(settings, "LoadingEnable", comboBoxLoadingEnable);
            BindComboBox(settings, "SpotAdvance", comboBoxSpotAdvance);
            BindComboBox(settings, "CarbonType", comboBoxCarbonType);
        }

        private void BindNumeric(Dictionary<string, string> settings, string key, NumericUpDown nud)
        {
            // Parsing uses the invariant culture so "1.250" reads as 1.25 on any locale;
            // NumberStyles.Number also accepts a sign and thousands separators.
            if (settings.TryGetValue(key, out string? val) && decimal.TryParse(val, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal dVal))
            {
                // Setting NumericUpDown.Value outside Minimum..Maximum throws, so out-of-range
                // values are skipped rather than clamped. For the K-factor boxes the range is 0.1
                // to 9.99, so a stored "12.5" is ignored.
                if (dVal >= nud.Minimum && dVal <= nud.Maximum)
                {
                    nud.Value = dVal;
                }
            }
        }

        private void BindComboBox(Dictionary<string, string> settings, string key, ComboBox cb)
        {
            if (settings.TryGetValue(key, out string? val) && !string.IsNullOrWhiteSpace(val))
            {
                // "3-BC4" gives prefix "3-", which matches only the item starting "3-". A value
                // without a hyphen, such as "1", is used whole, so the first item in list order
                // that starts with it wins. For TapeAdvance that is "1-1 HR".
                string prefix = val.Contains("-") ? val.Split('-')[0] + "-" : val;
                for (int i = 0; i < cb.Items.Count; i++)
                {
                    if (cb.Items[i].ToString()!.StartsWith(prefix) || cb.Items[i].ToString() == val)
                    {
                        cb.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Every field is returned on each call, whether or not it was edited. K-factors are
        /// written with three decimals, so 1 becomes "1.000".
        /// </summary>
        public Dictionary<string, string> GetPendingChanges()
        {
            Dictionary<string, string> changes = new Dictionary<string, string>();

            changes["K1"] = numericUpDownKFactorChannel1.Value.ToString("0.000", CultureInfo.InvariantCulture);
            changes["K2"] = numericUpDownKFactorChannel2.Value.ToString("0.000", CultureInfo.InvariantCulture);
            changes["K3"] = numericUpDownKFactorChannel3.Value.ToString("0.000", CultureInfo.InvariantCulture);
            changes["K4"] = numericUpDownKFactorChannel4.Value.ToString("0.000", CultureInfo.InvariantCulture);
            changes["K5"] = numericUpDownKFactorChannel5.Value.ToString("0.000", CultureInfo.InvariantCulture);
            changes["K6"] = numericUpDownKFactorChannel6.Value.ToString("0.000", CultureInfo.InvariantCulture);
            changes["K7"] = numericUpDownKFactorChannel7.Value.ToString("0.000", CultureInfo.InvariantCulture);
            changes["K8"] = numericUpDownKFactorChannel8.Value.ToString("0.000", CultureInfo.InvariantCulture);
            changes["K9"] = numericUpDownKFactorChannel9.Value.ToString("0.000", CultureInfo.InvariantCulture);
            changes["K10"] = numericUpDownKFactorChannel10.Value.ToString("0.000", CultureInfo.InvariantCulture);

            // LocationID and LoadingLevel are written as whole numbers, so the "0" format rounds
            // away LoadingLevel's single displayed decimal place.
            changes["LocationID"] = numericUpDownLocationID.Value.ToString("0");
            changes["FlowTempSP"] = numericUpDownFlowTempSP.Value.ToString("0.0", CultureInfo.InvariantCulture);
            changes["LoadingLevel"] = numericUpDownLoadingLevel.Value.ToString("0");

            changes["FlowRateSP"] = GetComboValue(comboBoxFlowRateSP, Comet3.Properties.Resources.Settings_Field_FlowRateSetPoint);
            changes["TapeAdvance"] = GetComboValue(comboBoxTapeAdvance, Comet3.Properties.Resources.Settings_Field_TapeAdvancePeriod);
            changes["LoadingEnable"] = GetComboValue(comboBoxLoadingEnable, Comet3.Properties.Resources.Settings_Field_LoadingEnable);
            changes["SpotAdvance"] = GetComboValue(comboBoxSpotAdvance, Comet3.Properties.Resources.Settings_Field_SpotAdvance);
            changes["CarbonType"] = GetComboValue(comboBoxCarbonType, Comet3.Properties.Resources.Settings_Field_CarbonType);

            // An unchecked box adds no SyncClock key at all, rather than "false".
            if (checkBoxSyncClock.Checked)
            {
                changes["SyncClock"] = "true";
            }

            return changes;
        }

        /// <summary>
        /// Returns the code before the first hyphen: "5-6 HR" gives "5", and a hyphenless item such
        /// as "2" is returned as is. If there is no selection, it throws with a localized message
        /// naming the field. This can happen when BindSettings found no match and no default was
        /// set, and it aborts the whole of GetPendingChanges.
        /// </summary>
        private string GetComboValue(ComboBox cb, string fieldName)
        {
            if (cb.SelectedItem == null || cb.SelectedIndex == -1)
            {
                throw new InvalidOperationException(string.Format(Comet3.Properties.Resources.Settings_SelectValidOption, fieldName));
            }
            return cb.SelectedItem.ToString()!.Split('-')[0];
        }
    }
}
