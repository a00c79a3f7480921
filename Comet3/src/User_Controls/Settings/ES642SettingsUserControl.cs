using System.Globalization;
using Comet3.Properties;
using Comet3.RetrieveData;
using Comet3.UI;

namespace Comet3.User_Controls.Settings;

/// <summary>
/// ES-642 settings under the keys of Es642SettingsProfile: ID, the read-only serial number (SS),
/// K factor (SK), DAC voltage range (AR), averaging (AV) and SPA. The ES-642 has no clock command
/// in its profile, so there is no sync box.
/// </summary>
#pragma warning disable 8618
public class ES642SettingsUserControl : UserControl, ISettingsControl
{
    private Panel panelMain;
    private Panel panel1;
    private NumericUpDown numericUpDownId;
    private TextBox textBoxSerialNumber;
    private NumericUpDown numericUpDownKFactor;
    private ComboBox comboBoxDacVoltage;
    private TextBox textBoxAveraging;
    private TextBox textBoxSpa;

    public ES642SettingsUserControl()
    {
        InitializeComponent();
    }

    public void BindSettings(Dictionary<string, string> settings)
    {
        BindNumeric(settings, "ID", numericUpDownId);
        if (settings.TryGetValue("SS", out var serial)) textBoxSerialNumber.Text = serial;
        BindNumeric(settings, "SK", numericUpDownKFactor);
        if (settings.TryGetValue("AR", out var ar) && !string.IsNullOrWhiteSpace(ar))
        {
            // The code before the first dash picks the item, so "1" selects "1-0-2.5 V".
            string code = ar.Split('-')[0].Trim() + "-";
            for (int i = 0; i < comboBoxDacVoltage.Items.Count; i++)
            {
                if (comboBoxDacVoltage.Items[i].ToString()!.StartsWith(code))
                {
                    comboBoxDacVoltage.SelectedIndex = i;
                    break;
                }
            }
        }
        if (settings.TryGetValue("AV", out var av)) textBoxAveraging.Text = av;
        if (settings.TryGetValue("SPA", out var spa)) textBoxSpa.Text = spa;
    }

    private static void BindNumeric(Dictionary<string, string> settings, string key, NumericUpDown nud)
    {
        // Missing, unparsable or out-of-range values leave the control as it is.
        if (settings.TryGetValue(key, out var val)
            && decimal.TryParse(val, NumberStyles.Number, CultureInfo.InvariantCulture, out var d)
            && d >= nud.Minimum && d <= nud.Maximum)
        {
            nud.Value = d;
        }
    }

    /// <summary>
    /// The serial number is never returned (the profile does not write SS); blank text fields are
    /// left out rather than sent empty. Throws InvalidOperationException when no DAC voltage is
    /// selected.
    /// </summary>
    public Dictionary<string, string> GetPendingChanges()
    {
        if (comboBoxDacVoltage.SelectedItem == null || comboBoxDacVoltage.SelectedIndex == -1)
            throw new InvalidOperationException(string.Format(Resources.Settings_SelectValidOption, Resources.Settings_Field_DacVoltage));

        var changes = new Dictionary<string, string>
        {
            ["ID"] = numericUpDownId.Value.ToString("0", CultureInfo.InvariantCulture),
            ["SK"] = numericUpDownKFactor.Value.ToString("0.00", CultureInfo.InvariantCulture),
            ["AR"] = comboBoxDacVoltage.SelectedItem.ToString()!.Split('-')[0]
        };
        if (textBoxAveraging.Text.Trim().Length > 0) changes["AV"] = textBoxAveraging.Text.Trim();
        if (textBoxSpa.Text.Trim().Length > 0) changes["SPA"] = textBoxSpa.Text.Trim();
        return changes;
    }

    private void InitializeComponent()
    {
        panelMain = new Panel { Dock = DockStyle.Fill, Padding = new Padding(5), Name = "panelMain" };
        panel1 = new Panel { Dock = DockStyle.Left, Padding = new Padding(5), Width = 200, Name = "panel1" };
        numericUpDownId = new NumericUpDown
        {
            Minimum = 1, Maximum = 9999, Value = 1, TextAlign = HorizontalAlignment.Center, Name = "numericUpDownId"
        };
        textBoxSerialNumber = new TextBox { ReadOnly = true, TextAlign = HorizontalAlignment.Center, Name = "textBoxSerialNumber" };
        numericUpDownKFactor = new NumericUpDown
        {
            DecimalPlaces = 2, Minimum = 0, Maximum = 100, Value = 1, TextAlign = HorizontalAlignment.Center,
            Name = "numericUpDownKFactor"
        };
        comboBoxDacVoltage = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, FormattingEnabled = true, Name = "comboBoxDacVoltage" };
        comboBoxDacVoltage.Items.AddRange(new object[] { "0-0-1.0 V", "1-0-2.5 V", "2-0-5.0 V" });
        textBoxAveraging = new TextBox { TextAlign = HorizontalAlignment.Center, Name = "textBoxAveraging" };
        textBoxSpa = new TextBox { TextAlign = HorizontalAlignment.Center, Name = "textBoxSpa" };

        SuspendLayout();
        // Top-docked controls stack in reverse order of adding, so the last field is added first.
        DeviceSettingsStyle.AddField(panel1, "SPA", textBoxSpa);
        DeviceSettingsStyle.AddField(panel1, "Averaging Algorithm", textBoxAveraging);
        DeviceSettingsStyle.AddField(panel1, Resources.Settings_Field_DacVoltage, comboBoxDacVoltage);
        DeviceSettingsStyle.AddField(panel1, "K Factor", numericUpDownKFactor);
        DeviceSettingsStyle.AddField(panel1, "Serial Number", textBoxSerialNumber);
        DeviceSettingsStyle.AddField(panel1, "Station ID", numericUpDownId);
        panelMain.Controls.Add(panel1);

        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = Color.White;
        Controls.Add(panelMain);
        Name = "ES642SettingsUserControl";
        Size = new Size(644, 586);
        ResumeLayout(false);
    }
}
#pragma warning restore 8618
