/*
 * Copies a flat string dictionary of device settings into numeric and drop-down fields, and reads
 * them back as a dictionary of strings. BindSettings fills each field from its key, and a field
 * keeps its designer default when the key is absent, unparsable or out of range. GetPendingChanges
 * formats the numbers with fixed decimals, sends only the code before the dash for drop-downs, and
 * adds SyncClock only when the box is ticked.
 */
using System.Globalization;
using Comet3.Properties;

namespace Comet3.User_Controls.Settings;

public partial class BC1060SettingsUserControl : UserControl, RetrieveData.ISettingsControl
{
    public BC1060SettingsUserControl()
    {
        InitializeComponent();
    }

    public void BindSettings(Dictionary<string, string> settings)
    {
        BindNumeric(settings, "K1", numericUpDownKFactorChannel1);
        BindNumeric(settings, "K2", numericUpDownKFactorChannel2);
        BindNumeric(settings, "LocationID", numericUpDownLocationID);
        BindNumeric(settings, "FlowTempSP", numericUpDownFlowTempSP);
        BindNumeric(settings, "LoadingLevel", numericUpDownLoadingLevel);
        BindComboBox(settings, "TapeAdvance",     comboBoxTapeAdvance);
        BindComboBox(settings, "LoadingEnable",   comboBoxLoadingEnable);
        BindComboBox(settings, "SpotAdvance",     comboBoxSpotAdvance);
        BindComboBox(settings, "CarbonType",      comboBoxCarbonType);
    }

    private void BindNumeric(Dictionary<string, string> settings, string key, NumericUpDown nud)
    {
        // The value is parsed with the invariant culture, so "1.250" reads the same on any locale.
        // Values outside the control's Minimum and Maximum are skipped, not clamped, because
        // assigning them to Value would throw.
        if (settings.TryGetValue(key, out var raw)
            && decimal.TryParse(raw, NumberStyles.Number, CultureInfo.InvariantCulture, out var val)
            && val >= nud.Minimum
            && val <= nud.Maximum)
        {
            nud.Value = val;
        }
    }

    private void BindComboBox(Dictionary<string, string> settings, string key, ComboBox cb)
    {
        if (!settings.TryGetValue(key, out var raw) || string.IsNullOrWhiteSpace(raw))
            return;

        // For example, "3-3 HR" gives the prefix "3-" and selects "3-3 HR", while "2" stays "2"
        // and selects the first item that starts with "2". The first match wins.
        var comboItemPrefix = raw.Contains("-") ? raw.Split('-')[0] + "-" : raw;

        for (var i = 0; i < cb.Items.Count; i++)
        {
            if (cb.Items[i].ToString()!.StartsWith(comboItemPrefix) ||
                cb.Items[i].ToString() == raw)
            {
                cb.SelectedIndex = i;
                return;
            }
        }
    }

    public Dictionary<string, string> GetPendingChanges()
    {
        var changes = new Dictionary<string, string>
        {
            ["K1"]          = numericUpDownKFactorChannel1.Value.ToString("0.000", CultureInfo.InvariantCulture),
            ["K2"]          = numericUpDownKFactorChannel2.Value.ToString("0.000", CultureInfo.InvariantCulture),
            ["LocationID"]   = numericUpDownLocationID.Value.ToString("0"),
            ["FlowTempSP"]     = numericUpDownFlowTempSP.Value.ToString("0.0", CultureInfo.InvariantCulture),
            ["LoadingLevel"] = numericUpDownLoadingLevel.Value.ToString("0"),
            ["TapeAdvance"]  = GetComboValue(comboBoxTapeAdvance, Resources.Settings_Field_TapeAdvancePeriod),
            ["LoadingEnable"] = GetComboValue(comboBoxLoadingEnable, Resources.Settings_Field_LoadingEnable),
            ["SpotAdvance"]    = GetComboValue(comboBoxSpotAdvance, Resources.Settings_Field_SpotAdvance),
            ["CarbonType"]     = GetComboValue(comboBoxCarbonType, Resources.Settings_Field_CarbonType),
        };

        if (checkBoxSyncClock.Checked)
            changes["SyncClock"] = "true";

        return changes;
    }

    private string GetComboValue(ComboBox cb, string fieldName)
    {
        // A drop-down whose key was missing or matched no item has no selection, so saving stops
        // with a localized message that names the field.
        if (cb.SelectedItem == null || cb.SelectedIndex == -1)
            throw new InvalidOperationException(string.Format(Resources.Settings_SelectValidOption, fieldName));
        // Only the code before the first dash is kept, so "1-BC" becomes "1", and "2" stays "2".
        return cb.SelectedItem.ToString()!.Split('-')[0];
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }
}
