/*
 * Moves device settings between a dictionary of short string keys and the form's controls.
 * BindSettings fills controls from the dictionary and skips keys that are missing or can't be
 * used. GetPendingChanges reads every control back into a new dictionary and reduces each combo
 * value to the code before its dash. Alarm and location controls are looked up by name at runtime,
 * so renaming one of those designer fields silently drops its key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Comet3.Properties;
using Comet3.RetrieveData;

namespace Comet3.User_Controls.Settings
{
	public partial class DR528SettingsUserControl : UserControl, ISettingsControl
	{
		public DR528SettingsUserControl()
		{
			InitializeComponent();
		}

		public void BindSettings(Dictionary<string, string> settings)
		{
			BindNumeric(settings, "ST", numericUpDownSampleTime);
			BindNumeric(settings, "SH", numericUpDownHoldTime);
			BindNumeric(settings, "SN", numericUpDownSampleCount);

			BindComboBox(settings, "CM", comboBoxCountMode);
			BindComboBox(settings, "CU", comboBoxCountUnit);
			BindComboBox(settings, "TU", comboBoxTempUnit);
			BindComboBox(settings, "AB", comboBoxAlarmBeep);

			for (int i = 1; i <= 8; i++)
			{
				if (Controls.Find($"numericUpDownAlarm{i}", true).FirstOrDefault() is NumericUpDown num)
				{
					BindNumeric(settings, $"AL{i}", num);
				}
			}

			for (int i = 1; i <= 30; i++)
			{
				if (Controls.Find($"textBoxLocation{i}", true).FirstOrDefault() is TextBox tb)
				{
					if (settings.TryGetValue($"LN{i}", out string val))
					{
						tb.Text = val;
					}
				}
			}
		}

		private void BindNumeric(Dictionary<string, string> settings, string key, NumericUpDown nud)
		{
			// Values that are not numeric or fall outside Minimum..Maximum are ignored rather than
			// clamped, because assigning an out-of-range Value throws ArgumentOutOfRangeException.
			if (settings.TryGetValue(key, out string strVal) &&
				decimal.TryParse(strVal, out decimal val) &&
				val >= nud.Minimum && val <= nud.Maximum)
			{
				nud.Value = val;
			}
		}

		private void BindComboBox(Dictionary<string, string> settings, string key, ComboBox cb)
		{
			if (!settings.TryGetValue(key, out string val) || string.IsNullOrWhiteSpace(val)) return;

			// Example: "2-TC" gives the prefix "2-", which matches the item "2-TC". A bare "2" is
			// used as it is and matches the first item starting with "2".
			string codePrefix = val.Contains("-") ? val.Split('-')[0] + "-" : val;
			for (int i = 0; i < cb.Items.Count; i++)
			{
				if (cb.Items[i].ToString().StartsWith(codePrefix) || cb.Items[i].ToString() == val)
				{
					cb.SelectedIndex = i;
					return;
				}
			}
		}

		public Dictionary<string, string> GetPendingChanges()
		{
			Dictionary<string, string> changes = new Dictionary<string, string>();

			changes["ST"] = numericUpDownSampleTime.Value.ToString("0");
			changes["SH"] = numericUpDownHoldTime.Value.ToString("0");
			changes["SN"] = numericUpDownSampleCount.Value.ToString("0");

			changes["CM"] = GetComboValue(comboBoxCountMode, Resources.Settings_Field_CountMode);
			changes["CU"] = GetComboValue(comboBoxCountUnit, Resources.Settings_Field_CountUnit);
			changes["TU"] = GetComboValue(comboBoxTempUnit, Resources.Settings_Field_TemperatureUnit);
			changes["AB"] = GetComboValue(comboBoxAlarmBeep, Resources.Settings_Field_AlarmBeep);

			for (int i = 1; i <= 8; i++)
			{
				if (Controls.Find($"numericUpDownAlarm{i}", true).FirstOrDefault() is NumericUpDown num)
				{
					changes[$"AL{i}"] = num.Value.ToString("0");
				}
			}

			for (int i = 1; i <= 30; i++)
			{
				if (Controls.Find($"textBoxLocation{i}", true).FirstOrDefault() is TextBox tb)
				{
					// Example: " A,B*C " becomes "ABC". Results longer than 7 characters are cut
					// to 7, and a blank result is sent as "EMPTY".
					string val = tb.Text.Replace(",", "").Replace("*", "").Trim();
					if (val.Length > 7) val = val.Substring(0, 7);
					if (string.IsNullOrWhiteSpace(val)) val = "EMPTY";

					changes[$"LN{i}"] = val;
				}
			}

			// The key is only added when the box is checked; an unchecked box sends nothing rather
			// than "false".
			if (checkBoxSyncClock.Checked)
			{
				changes["SyncClock"] = "true";
			}

			return changes;
		}

		private string GetComboValue(ComboBox cb, string fieldName)
		{
			// The designer sets no initial selection, so this throws whenever BindSettings found
			// no matching item for the combo.
			if (cb.SelectedItem == null || cb.SelectedIndex == -1)
				throw new InvalidOperationException($"Please select a valid option for '{fieldName}' before setting.");

			// Returns the code before the first dash, e.g. "1-Differential" yields "1".
			return cb.SelectedItem.ToString().Split('-')[0];
		}
	}
}
