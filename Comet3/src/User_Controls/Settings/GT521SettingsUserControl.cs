/*
 * Shows a device's settings, supplied as a string-keyed dictionary, in the designer-built controls
 * and hands edits back under the same keys. BindSettings loads the values and GetPendingChanges
 * reads them back out. The FW, CS1, CS2 and TAU values only fill labels and are never returned.
 * SyncClock appears in the output only while its checkbox is ticked.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Comet3.User_Controls.Settings
{
    public partial class GT521SettingsUserControl : UserControl, Comet3.RetrieveData.ISettingsControl
    {
        public GT521SettingsUserControl()
        {
            // This must run before BindSettings, because it creates the controls and sets the
            // Minimum and Maximum that BindNumeric checks against.
            InitializeComponent();
        }

        /// <summary>
        /// A missing key leaves its control as it was, so Sample Time keeps its designer value of
        /// 60 if "ST" is absent.
        /// </summary>
        public void BindSettings(Dictionary<string, string> settings)
        {
            BindNumeric(settings, "ID", numericUpDownLocationId);
            BindNumeric(settings, "ST", numericUpDownSampleTime);
            BindNumeric(settings, "HT", numericUpDownHoldTime);
            BindNumeric(settings, "H1", numericUpDownCh1High);
            BindNumeric(settings, "HH1", numericUpDownCh1HighHigh);
            BindNumeric(settings, "H2", numericUpDownCh2High);
            BindNumeric(settings, "HH2", numericUpDownCh2HighHigh);
            BindNumeric(settings, "TA", numericUpDownTempAlarm);
            if (settings.TryGetValue("ARR", out string arrValue))
            {
                // Only "1", after trimming, ticks the box; any other value, such as "0" or "true",
                // clears it.
                checkBoxAutoRecordReport.Checked = arrValue.Trim() == "1";
            }
            if (settings.TryGetValue("FW", out string fwValue))
            {
                labelFirmwareValue.Text = fwValue;
            }
            if (settings.TryGetValue("CS1", out string cs1Value))
            {
                labelCh1SizeValue.Text = cs1Value;
            }
            if (settings.TryGetValue("CS2", out string cs2Value))
            {
                labelCh2SizeValue.Text = cs2Value;
            }
            if (settings.TryGetValue("TAU", out string tauValue))
            {
                labelTempAlarmUnit.Text = tauValue;
            }
        }

        /// <summary>
        /// Input that fails to parse or falls outside the control's range is skipped, since setting
        /// Value out of range would throw; for example "5" for ST is ignored because its minimum is
        /// 6.
        /// </summary>
        private void BindNumeric(Dictionary<string, string> settings, string key, NumericUpDown nud)
        {
            if (settings.TryGetValue(key, out string value))
            {
                // The invariant culture makes '.' the decimal point whatever the PC's regional
                // settings are.
                if (decimal.TryParse(value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out decimal parsed))
                {
                    if (parsed >= nud.Minimum && parsed <= nud.Maximum)
                        nud.Value = parsed;
                }
            }
        }

        public Dictionary<string, string> GetPendingChanges()
        {
            var changes = new Dictionary<string, string>();
            // The "0" format writes a whole number with no separators, so 99999999 is sent as
            // "99999999".
            changes["ID"] = numericUpDownLocationId.Value.ToString("0", System.Globalization.CultureInfo.InvariantCulture);
            changes["ST"] = numericUpDownSampleTime.Value.ToString("0", System.Globalization.CultureInfo.InvariantCulture);
            changes["HT"] = numericUpDownHoldTime.Value.ToString("0", System.Globalization.CultureInfo.InvariantCulture);
            changes["ARR"] = checkBoxAutoRecordReport.Checked ? "1" : "0";
            changes["H1"] = numericUpDownCh1High.Value.ToString("0", System.Globalization.CultureInfo.InvariantCulture);
            changes["HH1"] = numericUpDownCh1HighHigh.Value.ToString("0", System.Globalization.CultureInfo.InvariantCulture);
            changes["H2"] = numericUpDownCh2High.Value.ToString("0", System.Globalization.CultureInfo.InvariantCulture);
            changes["HH2"] = numericUpDownCh2HighHigh.Value.ToString("0", System.Globalization.CultureInfo.InvariantCulture);
            changes["TA"] = numericUpDownTempAlarm.Value.ToString("0", System.Globalization.CultureInfo.InvariantCulture);
            if (checkBoxSyncClock.Checked)
            {
                changes["SyncClock"] = "true";
            }
            return changes;
        }
    }
}
