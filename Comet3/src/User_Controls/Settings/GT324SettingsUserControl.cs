using Comet3.Properties;
using Comet3.RetrieveData;

using System.ComponentModel;
using System.Globalization;

namespace Comet3.User_Controls.Settings;

/// <summary>
/// Provides a user control interface for configuring GT324 particle counter device settings, allowing users to view and
/// modify parameters such as location ID, channel sizes, sample modes, and more.
/// </summary>
/// <remarks>This control is intended for use in applications that require interaction with GT324 particle counter
/// devices. It allows users to adjust device settings through a panel, supporting both reading and writing
/// configurations. The control is designed to be integrated into larger user interfaces and can be used within forms or
/// other container controls.</remarks>
public partial class GT324SettingsUserControl : UserControl, ISettingsControl
{
    #region Components

    private readonly IContainer? components;
    private Panel panelMain;
    private Panel panel1;
    private Label labelLocationId;
    private NumericUpDown numericUpDownLocationId;
    private Label labelChannel1Size;
    private ComboBox comboBoxChannel1Size;
    private Label labelChannel2Size;
    private ComboBox comboBoxChannel2Size;
    private Label labelChannel3Size;
    private ComboBox comboBoxChannel3Size;
    private Label labelChannel4Size;
    private ComboBox comboBoxChannel4Size;
    private Label labelSampleMode;
    private ComboBox comboBoxSampleMode;
    private Label labelCountUnit;
    private ComboBox comboBoxCountUnit;
    private Label labelTempUnit;
    private ComboBox comboBoxTempUnit;
    private Label labelSampleTime;
    private NumericUpDown numericUpDownSampleTime;
    private Panel panelSpacer;
    private CheckBox checkBoxSyncClock;

    private static readonly double[] DefaultAvailableSizes = [0.3, 0.5, 0.7, 1.0, 2.5, 5.0, 10.0];

    public GT324SettingsUserControl()
    {
        this.InitializeComponent();
    }

    #endregion

    /// <summary>
    /// Every binder leaves its control unchanged when a key is missing or its value is invalid, so
    /// those controls keep their designer defaults or earlier values.
    /// </summary>
    public void BindSettings(Dictionary<string, string> settings)
    {
        this.BindNumeric(settings, "ID", this.numericUpDownLocationId);
        this.BindNumeric(settings, "ST", this.numericUpDownSampleTime);

        var availableSizes = ParseAvailableSizes(settings);

        // The size combos must be filled before BindSizeSelection runs, because that method
        // ignores any index beyond the current item count.
        PopulateSizeCombo(this.comboBoxChannel1Size, availableSizes);
        PopulateSizeCombo(this.comboBoxChannel2Size, availableSizes);
        PopulateSizeCombo(this.comboBoxChannel3Size, availableSizes);
        PopulateSizeCombo(this.comboBoxChannel4Size, availableSizes);

        BindSizeSelection(settings, "CS1", this.comboBoxChannel1Size);
        BindSizeSelection(settings, "CS2", this.comboBoxChannel2Size);
        BindSizeSelection(settings, "CS3", this.comboBoxChannel3Size);
        BindSizeSelection(settings, "CS4", this.comboBoxChannel4Size);

        this.BindComboBox(settings, "SM", this.comboBoxSampleMode);
        this.BindComboBox(settings, "CU", this.comboBoxCountUnit);
        this.BindComboBox(settings, "TU", this.comboBoxTempUnit);
    }

    private static List<double> ParseAvailableSizes(Dictionary<string, string> settings)
    {
        var sizes = new List<double>();

        if (settings.TryGetValue("RZ", out var rz) && !string.IsNullOrWhiteSpace(rz))
        {
            var values = rz.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // RZ holds alternating tokens; only odd positions (1, 3, 5, ...) are read as sizes.
            // Example: "1,0.3u,2,0.5u" splits to four tokens and yields sizes 0.3 and 0.5.
            for (var i = 1; i < values.Length; i += 2)
            {
                // Values look like "0.3u", "0.5u", etc.
                if (double.TryParse(values[i].TrimEnd('u', 'U'), NumberStyles.Float, CultureInfo.InvariantCulture,
                        out var sizeValue))
                {
                    sizes.Add(sizeValue);
                }
            }
        }

        // An absent RZ, a blank RZ, or one with no parsable odd-position token all fall back to
        // the default list, so the size combos are never left empty.
        if (sizes.Count == 0)
        {
            // Fallback if parsing failed
            sizes.AddRange(DefaultAvailableSizes);
        }

        return sizes;
    }

    private static void PopulateSizeCombo(ComboBox cb, List<double> sizes)
    {
        cb.Items.Clear();
        foreach (var s in sizes)
        {
            // Invariant culture keeps the decimal point regardless of the PC's locale. "0.0#"
            // shows at least one and at most two decimals: 10 becomes "10.0 u" and 2.5 becomes
            // "2.5 u".
            cb.Items.Add(s.ToString("0.0#", CultureInfo.InvariantCulture) + " u");
        }
    }

    private static void BindSizeSelection(Dictionary<string, string> settings, string key, ComboBox cb)
    {
        if (settings.TryGetValue(key, out var val) && int.TryParse(val, out var intVal))
        {
            // Device size selections are 1-based positions in the size list, so CS1 = "3" selects
            // the third entry. Values outside the list leave the current selection unchanged.
            var index = intVal - 1;
            if (index >= 0 && index < cb.Items.Count)
            {
                cb.SelectedIndex = index;
            }
        }
    }

    /// <summary>
    /// Attempts to bind a numeric value from the specified settings dictionary to the given NumericUpDown control.
    /// </summary>
    /// <remarks>If the key is not present in the settings dictionary, the value cannot be parsed to a
    /// decimal, or the value is outside the range defined by the control's Minimum and Maximum properties, the control
    /// retains its current value.</remarks>
    /// <param name="settings">A dictionary containing configuration values indexed by key. The value associated with the specified key
    /// should be a string representation of a decimal number.</param>
    /// <param name="key">The key used to retrieve the numeric value from the settings dictionary.</param>
    /// <param name="nud">The NumericUpDown control to which the parsed numeric value will be assigned, provided it falls within the
    /// control's valid range.</param>
    private void BindNumeric(Dictionary<string, string> settings, string key, NumericUpDown nud)
    {
        // This parse uses the current culture, unlike the invariant parse used for RZ sizes.
        if (settings.TryGetValue(key, out var val) && decimal.TryParse(val, out var num))
        {
            // Bounds check
            if (num >= nud.Minimum && num <= nud.Maximum)
                nud.Value = num;
        }
    }

    /// <summary>
    /// Attempts to bind a value from the specified settings dictionary to the selected item of the given combo box
    /// control.
    /// </summary>
    /// <remarks>If the specified key is not present in the settings dictionary, or the value is null,
    /// empty, or consists only of whitespace, the combo box is not modified. The binding process selects the first
    /// combo box item whose text starts with the settings value; if the value contains a hyphen, only the portion
    /// before the hyphen is used for matching. If no suitable match is found, the combo box selection remains
    /// unchanged.</remarks>
    /// <param name="settings">A dictionary containing configuration values, where each key represents a setting name and each value
    /// represents the setting's value as a string.</param>
    /// <param name="key">The key used to retrieve the desired value from the settings dictionary.</param>
    /// <param name="cb">The combo box control whose selected item will be set based on the settings value associated with the specified
    /// key.</param>
    private void BindComboBox(Dictionary<string, string> settings, string key, ComboBox cb)
    {
        if (!settings.TryGetValue(key, out var val) || string.IsNullOrWhiteSpace(val)) return;

        // Format is "0-Parameter" so we select based on string start
        var searchVal = val.Contains("-") ? val.Split('-')[0] + "-" : val;

        for (var i = 0; i < cb.Items.Count; i++)
        {
            if (cb.Items[i].ToString()!.StartsWith(searchVal) || cb.Items[i].ToString() == val)
            {
                cb.SelectedIndex = i;
                break;
            }
        }
    }

    /// <summary>
    /// Throws InvalidOperationException when a combo has no selection or when channel sizes repeat.
    /// The message is meant to be shown to the user.
    /// </summary>
    public Dictionary<string, string> GetPendingChanges()
    {
        var changes = new Dictionary<string, string>();

        // ID
        changes["ID"] = this.numericUpDownLocationId.Value.ToString("0");

        // Sample Time
        changes["ST"] = this.numericUpDownSampleTime.Value.ToString("0");

        // Channel sizes
        var cs1 = GetSizeIndex(this.comboBoxChannel1Size, 1);
        var cs2 = GetSizeIndex(this.comboBoxChannel2Size, 2);
        var cs3 = GetSizeIndex(this.comboBoxChannel3Size, 3);
        var cs4 = GetSizeIndex(this.comboBoxChannel4Size, 4);

        // All six pairs are compared so no two channels share a size position; the exception stops
        // the whole change set from being returned.
        if (cs1 == cs2 || cs1 == cs3 || cs1 == cs4 ||
            cs2 == cs3 || cs2 == cs4 ||
            cs3 == cs4)
        {
            throw new InvalidOperationException("Each '" + Resources.Settings_Field_ChannelSize +
                                                "' must be different. Please select four distinct channel sizes before setting.");
        }

        changes["CS1"] = cs1.ToString();
        changes["CS2"] = cs2.ToString();
        changes["CS3"] = cs3.ToString();
        changes["CS4"] = cs4.ToString();

        // SM, CU, TU
        changes["SM"] = GetComboValue(this.comboBoxSampleMode, Resources.Settings_Field_SampleMode);
        changes["CU"] = GetComboValue(this.comboBoxCountUnit, Resources.Settings_Field_CountUnit);
        changes["TU"] = GetComboValue(this.comboBoxTempUnit, Resources.Settings_Field_TemperatureUnit);

        // The SyncClock key is added only when the box is checked; it is never sent as "false".
        // The box starts checked.
        if (this.checkBoxSyncClock.Checked)
        {
            changes["SyncClock"] = "true";
        }

        return changes;
    }

    private int GetSizeIndex(ComboBox cb, int channelNumber)
    {
        if (cb.SelectedIndex < 0)
        {
            throw new InvalidOperationException(
                $"Please select a valid option for '{Resources.Settings_Field_ChannelSize} {channelNumber}' before setting.");
        }

        // Converts back to the 1-based position the device uses; selected index 0 is sent as "1".
        return cb.SelectedIndex + 1;
    }

    private string GetComboValue(ComboBox cb, string fieldName)
    {
        if (cb.SelectedItem == null || cb.SelectedIndex == -1)
        {
            throw new InvalidOperationException("Please select a valid option for '" + fieldName +
                                                "' before setting.");
        }

        var item = cb.SelectedItem.ToString();
        // Only the code before the first hyphen is sent, so "2-TC" becomes "2". This matches the
        // prefix that BindComboBox searches for.
        return item!.Split('-')[0];
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }
}
