using System.Windows.Forms;

namespace Comet3.UI;

/// <summary>
/// Restyles a device-settings control, built by the designer with default look, in the page style:
/// captions, inputs, choices, buttons and grids of every nested level; and lays out the fields of
/// a settings control built in code.
/// </summary>
internal static class DeviceSettingsStyle
{
    public static void Apply(Control control)
    {
        switch (control)
        {
            case Label label:
                PageStyle.StyleFieldCaption(label);
                return;
            case TextBox or NumericUpDown or ComboBox or DateTimePicker:
                PageStyle.StyleInput(control);
                return;
            case CheckBox or RadioButton:
                PageStyle.StyleChoice((ButtonBase)control);
                return;
            case Button button:
                PageStyle.StyleSecondary(button);
                return;
            case DataGridView grid:
                PageStyle.StyleDataGrid(grid);
                return;
            case UserControl:
                control.BackColor = System.Drawing.Color.White;
                control.Font = PageStyle.BodyFont;
                break;
        }

        // Only containers are walked: inputs such as NumericUpDown hold inner parts of their own.
        foreach (Control child in control.Controls)
            Apply(child);
    }

    // Adds the input, then its caption above it (both docked to the top), for a settings control
    // laid out in code.
    public static void AddField(Panel host, string caption, Control input)
    {
        input.Dock = DockStyle.Top;
        host.Controls.Add(input);
        host.Controls.Add(new Label
        {
            Dock = DockStyle.Top, Height = 23, Text = caption, TextAlign = System.Drawing.ContentAlignment.BottomLeft
        });
    }
}
