/*
 * Copies instrument settings, keyed by short parameter codes, into the panel's edit controls and
 * collects the edited values back into a dictionary using the same codes. BindSettings must run
 * before GetPendingChanges, because the four channel-size combo boxes have no items until it fills
 * them, and it also decides whether hold time is shown. Channel sizes are passed as 1-based
 * positions in the available-size list. Sample mode and count unit are passed as the digits before
 * '-'. When binding, bad values are ignored and the control keeps what it had. When collecting, a
 * missing or repeated selection throws InvalidOperationException.
 */
using Comet3.RetrieveData;
using System.Globalization;
using Comet3.Properties;
using System.Diagnostics.CodeAnalysis;

namespace Comet3.User_Controls.Settings
{
    [SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression")]
    [SuppressMessage("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break functionality when trimming application code", Justification = "<Pending>")]
    public partial class Model804SettingsUserControl : UserControl, ISettingsControl
    {
        // Default available channel sizes (micrometers): "0.3u, 0.5u, 0.7u, 1u, 2.5u, 5u, 10u"
        private static readonly double[] DefaultAvailableSizes = { 0.3, 0.5, 0.7, 1.0, 2.5, 5.0, 10.0 };

        public Model804SettingsUserControl()
        {
            InitializeComponent();
        }

        public void BindSettings(Dictionary<string, string> settings)
        {
            // A missing, unparsable or out-of-range value leaves the control's current value in
            // place, such as the designer default of 1 for ID or 3 for ST.
            BindNumeric(settings, "ID", numericUpDownLocationId);
            BindNumeric(settings, "ST", numericUpDownSampleTime);

            // Toggle Hold Time visibility based on whether an SH response exists
            bool showHold = settings.ContainsKey("SH");
            // GetPendingChanges only sends SH while this control is visible, so an instrument that
            // gives no SH value never gets one written back.
            labelHoldTime.Visible = showHold;
            numericUpDownHoldTime.Visible = showHold;
            if (showHold)
                BindNumeric(settings, "SH", numericUpDownHoldTime);

            // Populate the four channel size combo boxes from available sizes reported by the instrument (RZ),
            // falling back to the default 804 size set when RZ is unavailable.
            var availableSizes = ParseAvailableSizes(settings);
            // Each call clears the combo first, so earlier selections are lost. These calls must
            // come before BindSizeSelection, which checks the index against Items.Count.
            PopulateSizeCombo(comboBoxChannel1Size, availableSizes);
            PopulateSizeCombo(comboBoxChannel2Size, availableSizes);
            PopulateSizeCombo(comboBoxChannel3Size, availableSizes);
            PopulateSizeCombo(comboBoxChannel4Size, availableSizes);

            // CS values are 1-based. A value outside the list leaves the combo unselected, and
            // GetPendingChanges will then throw for that channel.
            BindSizeSelection(settings, "CS1", comboBoxChannel1Size);
            BindSizeSelection(settings, "CS2", comboBoxChannel2Size);
            BindSizeSelection(settings, "CS3", comboBoxChannel3Size);
            BindSizeSelection(settings, "CS4", comboBoxChannel4Size);

            BindComboBox(settings, "SM", comboBoxSampleMode);
            BindComboBox(settings, "CU", comboBoxCountUnit);
        }

        /// <summary>
        /// Parse the size values out of the response to the RZ command.
        /// The response is split on commas and spaces; every second token starting at the second one
        /// is read as a size value with an optional 'u' suffix.
        /// Returns the default size set if parsing fails or no values are found.
        /// </summary>
        private static List<double> ParseAvailableSizes(Dictionary<string, string> settings)
        {
            var sizes = new List<double>();
            if (settings.TryGetValue("RZ", out var rz) && !string.IsNullOrWhiteSpace(rz))
            {
                // For "1, 0.3u, 2, 0.5u" the tokens are "1", "0.3u", "2" and "0.5u". The odd
                // positions give 0.3 and 0.5, and the even-position tokens are never read.
                var tokens = rz.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // Tokens at odd positions are size values with optional 'u' suffix.
                for (int i = 1; i < tokens.Length; i += 2)
                {
                    // Parsing uses the invariant culture, so '.' is always the decimal separator
                    // whatever the PC's locale. Tokens that fail to parse are skipped.
                    if (double.TryParse(tokens[i].TrimEnd('u', 'U'), NumberStyles.Float, CultureInfo.InvariantCulture, out var size))
                        sizes.Add(size);
                }
            }

            // Falls back to the default set when RZ is missing, blank, or holds no token that
            // parses.
            if (sizes.Count == 0)
                sizes.AddRange(DefaultAvailableSizes);

            return sizes;
        }

        private static void PopulateSizeCombo(ComboBox cb, List<double> sizes)
        {
            cb.Items.Clear();
            foreach (var size in sizes)
                // Presented in micrometers (e.g. 0.3 -> "0.3 u")
                cb.Items.Add($"{size.ToString("0.0#", CultureInfo.InvariantCulture)} u");
        }

        private static void BindSizeSelection(Dictionary<string, string> settings, string key, ComboBox cb)
        {
            if (settings.TryGetValue(key, out string? value) && int.TryParse(value, out int sizeIndex))
            {
                // For example, CS2 = "3" selects item index 2, the third size in the list.
                int selectionIndex = sizeIndex - 1;
                if (selectionIndex >= 0 && selectionIndex < cb.Items.Count)
                    cb.SelectedIndex = selectionIndex;
            }
        }

        private void BindNumeric(Dictionary<string, string> settings, string key, NumericUpDown nud)
        {
            // Out-of-range values are rejected instead of clamped, because assigning a Value
            // outside Minimum..Maximum throws ArgumentOutOfRangeException. Parsing uses the
            // current culture.
            if (settings.TryGetValue(key, out string? value) && decimal.TryParse(value, out decimal d) &&
                d >= nud.Minimum && d <= nud.Maximum)
            {
                nud.Value = d;
            }
        }

        private void BindComboBox(Dictionary<string, string> settings, string key, ComboBox cb)
        {
            if (!settings.TryGetValue(key, out string? value) || string.IsNullOrWhiteSpace(value)) return;

            // For values like CU "0-CF", match on the numeric prefix ("0-")
            string searchPrefix = value.Contains("-") ? value.Split('-')[0] + "-" : value;

            for (int i = 0; i < cb.Items.Count; i++)
            {
                if (cb.Items[i]!.ToString()!.StartsWith(searchPrefix) || cb.Items[i]!.ToString() == value)
                {
                    cb.SelectedIndex = i;
                    break;
                }
            }
        }

        public Dictionary<string, string> GetPendingChanges()
        {
            var settings = new Dictionary<string, string>();
            settings[nameof(ParameterCode.ID)] = numericUpDownLocationId.Value.ToString("0");
            settings[nameof(ParameterCode.ST)] = numericUpDownSampleTime.Value.ToString("0");

            if (numericUpDownHoldTime.Visible)
                settings[nameof(ParameterCode.SH)] = numericUpDownHoldTime.Value.ToString("0");

            // Channels are checked in order 1 to 4, so the first unselected channel is the one
            // named in the exception.
            int size1Index = GetSizeIndex(comboBoxChannel1Size, 1);
            int size2Index = GetSizeIndex(comboBoxChannel2Size, 2);
            int size3Index = GetSizeIndex(comboBoxChannel3Size, 3);
            int size4Index = GetSizeIndex(comboBoxChannel4Size, 4);

            // Validate Channel Sizes are unique
            if (size1Index == size2Index || size1Index == size3Index || size1Index == size4Index ||
                size2Index == size3Index || size2Index == size4Index || size3Index == size4Index)
            {
                throw new InvalidOperationException($"Each '{Resources.Settings_Field_ChannelSize}' must be different. Please select four distinct channel sizes before setting.");
            }

            settings[nameof(ParameterCode.CS1)] = size1Index.ToString();
            settings[nameof(ParameterCode.CS2)] = size2Index.ToString();
            settings[nameof(ParameterCode.CS3)] = size3Index.ToString();
            settings[nameof(ParameterCode.CS4)] = size4Index.ToString();

            settings[nameof(ParameterCode.SM)] = GetComboValue(comboBoxSampleMode, Resources.Settings_Field_SampleMode);
            settings[nameof(ParameterCode.CU)] = GetComboValue(comboBoxCountUnit, Resources.Settings_Field_CountUnit);

            if (checkBoxSyncClock.Checked)
            {
                // SyncClock is a control flag, not a ParameterCode. The key is left out completely
                // when the box is unchecked.
                settings["SyncClock"] = "true";
            }

            return settings;
        }

        private int GetSizeIndex(ComboBox cb, int channelNumber)
        {
            if (cb.SelectedIndex < 0)
            {
                throw new InvalidOperationException($"Please select a valid option for '{Resources.Settings_Field_ChannelSize} {channelNumber}' before setting.");
            }
            // Turns the 0-based list position back into the 1-based index, which is the reverse of
            // BindSizeSelection.
            return cb.SelectedIndex + 1;
        }

        private string GetComboValue(ComboBox cb, string fieldName)
        {
            if (cb.SelectedItem == null || cb.SelectedIndex == -1)
                throw new InvalidOperationException($"Please select a valid option for '{fieldName}' before setting.");

            // Sends only the numeric code, so the item "2-TC" becomes "2", which matches the
            // format BindComboBox reads back.
            return cb.SelectedItem.ToString()!.Split('-')[0];
        }
    }
}
