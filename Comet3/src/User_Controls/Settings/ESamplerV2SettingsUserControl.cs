/*
 * Shows a device's settings for editing and reads the edits back. BindSettings fills the controls
 * from a dictionary of device values, and GetPendingChanges builds a new dictionary with the same
 * keys from whatever the controls now hold. Both directions use TryLeadingIndex, so each combo
 * item's text must start with the device code followed by a dash. The serial number only flows in,
 * and the three action check boxes only flow out. Numbers are parsed and formatted with the
 * invariant culture.
 */
using Comet3.RetrieveData;
using System.Globalization;

namespace Comet3.User_Controls.Settings
{
    /// <summary>
    /// The controls are its only state, so what they show at any moment is the whole pending change
    /// set.
    /// </summary>
    public class ESamplerV2SettingsUserControl : UserControl, ISettingsControl
    {
        public ESamplerV2SettingsUserControl()
        {
            InitializeComponent();
        }

        public void BindSettings(Dictionary<string, string> settings)
        {
            // The serial is shown as received, without parsing; if the key is missing, the box
            // keeps whatever text it already had.
            if (settings.TryGetValue("SS", out var serial))
                textBoxSS.Text = serial;

            // Each key is bound on its own, so a bad value affects only its own combo and the rest
            // still bind.
            BindCombo(settings, "ST", comboBoxST);
            BindCombo(settings, "STPER", comboBoxSTPER);
            BindCombo(settings, "SM", comboBoxSM);
            BindCombo(settings, "SPAN", comboBoxSPAN);
            BindCombo(settings, "CU", comboBoxCU);
            BindCombo(settings, "TU", comboBoxTU);
            BindCombo(settings, "PU", comboBoxPU);
            BindCombo(settings, "SU", comboBoxSU);
            BindCombo(settings, "CR", comboBoxCR);
            BindCombo(settings, "AR", comboBoxAR);
            BindCombo(settings, "ASRC", comboBoxASRC);
            BindCombo(settings, "DISPTO", comboBoxDISPTO);

            // A device ID of 0 is dropped because numericUpDownID has a Minimum of 1.
            BindNumeric(settings, "ID", numericUpDownID);
            BindNumeric(settings, "SK", numericUpDownSK);
            BindNumeric(settings, "ALVL", numericUpDownALVL);
            BindNumeric(settings, "AACT", numericUpDownAACT);
            BindNumeric(settings, "ADLY", numericUpDownADLY);
            BindNumeric(settings, "BL", numericUpDownBL);

            // The one-off actions are cleared on every bind, so a request already sent is not
            // repeated the next time changes are read.
            checkBoxSyncClock.Checked = false;
            checkBoxClearData.Checked = false;
            checkBoxClearAlarms.Checked = false;
        }

        /// <summary>
        /// Selects the item whose leading code equals the device value, not the item at that list
        /// position, so items can be reordered without changing the mapping. A missing, blank,
        /// unparsable or unmatched value leaves the current selection as it was.
        /// </summary>
        private void BindCombo(Dictionary<string, string> settings, string key, ComboBox cb)
        {
            if (!settings.TryGetValue(key, out var raw) || string.IsNullOrWhiteSpace(raw))
                return;
            if (!TryLeadingIndex(raw, out var index))
                return;
            // The scan stops at the first matching item, so if two items shared a code, the
            // earlier one would be selected.
            for (int i = 0; i < cb.Items.Count; i++)
            {
                // Items without a leading code are skipped. A device value "3" on comboBoxPU
                // matches "3-inHg" and selects position 3.
                if (TryLeadingIndex(cb.Items[i]?.ToString(), out var itemIndex) && itemIndex == index)
                {
                    cb.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Reads the code before the first dash, so "4-30 MIN" gives 4 and "1-0-2.5 V" gives 1, not
        /// 0. A bare device value such as "3" has no dash and parses whole. A value starting with a
        /// dash, such as "-1", leaves an empty head and returns false.
        /// </summary>
        private static bool TryLeadingIndex(string? value, out int index)
        {
            index = -1;
            if (string.IsNullOrWhiteSpace(value))
                return false;
            var t = value.Trim();
            // Only the first dash counts, so "2-REAL-TIME" gives 2 and "0-0-1.0 V" gives 0.
            int dash = t.IndexOf('-');
            var head = dash < 0 ? t : t.Substring(0, dash);
            // NumberStyles.Integer allows a leading sign and surrounding spaces, so "+2" gives 2,
            // while "1.5" fails. On failure TryParse sets index to 0, so callers must check the
            // return value rather than the index.
            return int.TryParse(head.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out index);
        }

        /// <summary>
        /// A missing key or unparsable text leaves the control unchanged. NumberStyles.Number
        /// accepts thousands separators, so "1,500" reads as 1500.
        /// </summary>
        private static void BindNumeric(Dictionary<string, string> settings, string key, NumericUpDown nud)
        {
            // Parsed with the invariant culture so that "0.5" reads the same on every PC locale.
            if (settings.TryGetValue(key, out var raw) && decimal.TryParse(raw, NumberStyles.Number, CultureInfo.InvariantCulture, out var d))
            {
                // Setting Value outside Minimum..Maximum throws, so an out-of-range device value
                // is dropped and the control keeps its previous value.
                if (d >= nud.Minimum && d <= nud.Maximum)
                    nud.Value = d;
            }
        }

        /// <summary>
        /// Returns a fresh dictionary on each call. Every numeric value is always included, a combo
        /// key only when an item is selected and its code parses, and the action flags only when
        /// they are checked. The serial number is never returned.
        /// </summary>
        public Dictionary<string, string> GetPendingChanges()
        {
            // A new dictionary is built on each call, so editing a returned one does not affect
            // later calls.
            var d = new Dictionary<string, string>();

            // If a combo has no selection, its key is left out, so the caller cannot tell
            // "unchanged" from "never bound".
            AddCombo(d, "ST", comboBoxST, labelST);
            AddCombo(d, "STPER", comboBoxSTPER, labelSTPER);
            AddCombo(d, "SM", comboBoxSM, labelSM);
            AddCombo(d, "SPAN", comboBoxSPAN, labelSPAN);
            AddCombo(d, "CU", comboBoxCU, labelCU);
            AddCombo(d, "TU", comboBoxTU, labelTU);
            AddCombo(d, "PU", comboBoxPU, labelPU);
            AddCombo(d, "SU", comboBoxSU, labelSU);
            AddCombo(d, "CR", comboBoxCR, labelCR);
            AddCombo(d, "AR", comboBoxAR, labelAR);
            AddCombo(d, "ASRC", comboBoxASRC, labelASRC);
            AddCombo(d, "DISPTO", comboBoxDISPTO, labelDISPTO);

            // With the "0" format, a station ID of 42 is sent as "42".
            d["ID"] = numericUpDownID.Value.ToString("0", CultureInfo.InvariantCulture);
            // Fixed invariant formats mean 1.5 is sent as "1.50" and an alarm level of 2 as
            // "2.000", with a '.' separator whatever the PC culture.
            d["SK"] = numericUpDownSK.Value.ToString("0.00", CultureInfo.InvariantCulture);
            d["ALVL"] = numericUpDownALVL.Value.ToString("0.000", CultureInfo.InvariantCulture);
            // These three controls have DecimalPlaces 0, so the "0" format has no fraction to
            // round.
            d["AACT"] = numericUpDownAACT.Value.ToString("0", CultureInfo.InvariantCulture);
            d["ADLY"] = numericUpDownADLY.Value.ToString("0", CultureInfo.InvariantCulture);
            d["BL"] = numericUpDownBL.Value.ToString("0", CultureInfo.InvariantCulture);

            // An unchecked box sends no key at all rather than "false"; a checked box sends the
            // literal "true".
            if (checkBoxSyncClock.Checked)
                d["SyncClock"] = "true";
            if (checkBoxClearData.Checked)
                d["ClearData"] = "true";
            if (checkBoxClearAlarms.Checked)
                d["ClearAlarms"] = "true";

            return d;
        }

        /// <summary>
        /// The label argument is not read; only the combo's selected item decides the output.
        /// </summary>
        private static void AddCombo(Dictionary<string, string> settings, string key, ComboBox cb, Label label)
        {
            // DropDownList style means no text can be typed, so a selection is the only source of
            // a value; with none, the key is omitted.
            if (cb.SelectedItem == null || cb.SelectedIndex == -1)
                return;
            // Only the numeric code is sent, so "2-mmHg" becomes "2".
            if (TryLeadingIndex(cb.SelectedItem.ToString(), out var idx))
                settings[key] = idx.ToString(CultureInfo.InvariantCulture);
        }

        #region Designer fields

        /// <summary>
        /// The container is created lazily and can stay null, which is why Dispose checks it before
        /// use.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// panelMain fills the control and holds three left-docked columns, each 230 pixels wide.
        /// They are added in reverse so panelCol0 ends up leftmost, and AutoScroll lets them scroll
        /// when the control is narrower than the columns.
        /// </summary>
        private Panel panelMain;
        private Panel panelCol0;
        private Panel panelCol1;
        private Panel panelCol2;
        private Label labelSS;
        /// <summary>
        /// The box is read-only, which matches GetPendingChanges never returning the serial.
        /// </summary>
        private TextBox textBoxSS;
        private Label labelID;
        private NumericUpDown numericUpDownID;
        private Label labelST;
        private ComboBox comboBoxST;
        private Label labelSTPER;
        private ComboBox comboBoxSTPER;
        private Label labelSM;
        private ComboBox comboBoxSM;
        private Label labelSPAN;
        private ComboBox comboBoxSPAN;
        private Label labelCU;
        private ComboBox comboBoxCU;
        private Label labelTU;
        private ComboBox comboBoxTU;
        private Label labelPU;
        private ComboBox comboBoxPU;
        private Label labelSU;
        private ComboBox comboBoxSU;
        private Label labelCR;
        private ComboBox comboBoxCR;
        private Label labelAR;
        private ComboBox comboBoxAR;
        private Label labelSK;
        /// <summary>
        /// Its Minimum of 0 and Maximum of 100 bound what BindNumeric will accept for SK.
        /// </summary>
        private NumericUpDown numericUpDownSK;
        private Label labelASRC;
        private ComboBox comboBoxASRC;
        private Label labelALVL;
        /// <summary>
        /// ALVL shows three decimals, matching the "0.000" format used when it is sent.
        /// </summary>
        private NumericUpDown numericUpDownALVL;
        private Label labelAACT;
        private NumericUpDown numericUpDownAACT;
        private Label labelADLY;
        private NumericUpDown numericUpDownADLY;
        private Label labelBL;
        private NumericUpDown numericUpDownBL;
        private Label labelDISPTO;
        private ComboBox comboBoxDISPTO;
        /// <summary>
        /// These boxes are placed last in panelCol2, below the alarm and display settings.
        /// </summary>
        private CheckBox checkBoxSyncClock;
        private CheckBox checkBoxClearData;
        private CheckBox checkBoxClearAlarms;

        /// <summary>
        /// Releases the designer's component container before the base class disposes the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Controls docked to Top are laid out from the last one added, which is why each column
        /// adds its controls in reverse: the label added last ends up at the top.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ESamplerV2SettingsUserControl));
            panelMain = new Panel();
            panelCol0 = new Panel();
            panelCol1 = new Panel();
            panelCol2 = new Panel();
            labelSS = new Label();
            textBoxSS = new TextBox();
            labelID = new Label();
            numericUpDownID = new NumericUpDown();
            labelST = new Label();
            comboBoxST = new ComboBox();
            labelSTPER = new Label();
            comboBoxSTPER = new ComboBox();
            labelSM = new Label();
            comboBoxSM = new ComboBox();
            labelSPAN = new Label();
            comboBoxSPAN = new ComboBox();
            labelCU = new Label();
            comboBoxCU = new ComboBox();
            labelTU = new Label();
            comboBoxTU = new ComboBox();
            labelPU = new Label();
            comboBoxPU = new ComboBox();
            labelSU = new Label();
            comboBoxSU = new ComboBox();
            labelCR = new Label();
            comboBoxCR = new ComboBox();
            labelAR = new Label();
            comboBoxAR = new ComboBox();
            labelSK = new Label();
            numericUpDownSK = new NumericUpDown();
            labelASRC = new Label();
            comboBoxASRC = new ComboBox();
            labelALVL = new Label();
            numericUpDownALVL = new NumericUpDown();
            labelAACT = new Label();
            numericUpDownAACT = new NumericUpDown();
            labelADLY = new Label();
            numericUpDownADLY = new NumericUpDown();
            labelBL = new Label();
            numericUpDownBL = new NumericUpDown();
            labelDISPTO = new Label();
            comboBoxDISPTO = new ComboBox();
            checkBoxSyncClock = new CheckBox();
            checkBoxClearData = new CheckBox();
            checkBoxClearAlarms = new CheckBox();
            panelMain.SuspendLayout();
            panelCol0.SuspendLayout();
            panelCol1.SuspendLayout();
            panelCol2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDownID).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDownSK).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDownALVL).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDownAACT).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDownADLY).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDownBL).BeginInit();
            SuspendLayout();
            //
            // panelMain
            //
            panelMain.AutoScroll = true;
            panelMain.Controls.Add(panelCol2);
            panelMain.Controls.Add(panelCol1);
            panelMain.Controls.Add(panelCol0);
            panelMain.Dock = DockStyle.Fill;
            panelMain.Location = new Point(0, 0);
            panelMain.Name = "panelMain";
            panelMain.Padding = new Padding(5);
            panelMain.Size = new Size(700, 586);
            panelMain.TabIndex = 0;
            //
            // panelCol0
            //
            panelCol0.AutoScroll = true;
            panelCol0.Controls.Add(comboBoxSPAN);
            panelCol0.Controls.Add(labelSPAN);
            panelCol0.Controls.Add(comboBoxSM);
            panelCol0.Controls.Add(labelSM);
            panelCol0.Controls.Add(comboBoxSTPER);
            panelCol0.Controls.Add(labelSTPER);
            panelCol0.Controls.Add(comboBoxST);
            panelCol0.Controls.Add(labelST);
            panelCol0.Controls.Add(numericUpDownID);
            panelCol0.Controls.Add(labelID);
            panelCol0.Controls.Add(textBoxSS);
            panelCol0.Controls.Add(labelSS);
            panelCol0.Dock = DockStyle.Left;
            panelCol0.Name = "panelCol0";
            panelCol0.Padding = new Padding(5);
            panelCol0.Size = new Size(230, 576);
            //
            // labelSS
            //
            labelSS.Dock = DockStyle.Top;
            labelSS.Name = "labelSS";
            labelSS.Size = new Size(220, 23);
            labelSS.Text = "Serial Number";
            labelSS.TextAlign = ContentAlignment.MiddleLeft;
            resources.ApplyResources(labelSS, "labelSS");
            //
            // textBoxSS
            //
            textBoxSS.Dock = DockStyle.Top;
            textBoxSS.Name = "textBoxSS";
            textBoxSS.ReadOnly = true;
            textBoxSS.Size = new Size(220, 23);
            textBoxSS.TextAlign = HorizontalAlignment.Right;
            //
            // labelID
            //
            labelID.Dock = DockStyle.Top;
            labelID.Name = "labelID";
            labelID.Size = new Size(220, 23);
            labelID.Text = "Station ID";
            labelID.TextAlign = ContentAlignment.MiddleLeft;
            resources.ApplyResources(labelID, "labelID");
            //
            // numericUpDownID
            //
            numericUpDownID.DecimalPlaces = 0;
            numericUpDownID.Dock = DockStyle.Top;
            numericUpDownID.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            numericUpDownID.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDownID.Name = "numericUpDownID";
            numericUpDownID.Size = new Size(220, 23);
            numericUpDownID.TextAlign = HorizontalAlignment.Right;
            //
            // labelST
            //
            labelST.Dock = DockStyle.Top;
            labelST.Name = "labelST";
            labelST.Size = new Size(220, 23);
            labelST.Text = "Sample Time";
            labelST.TextAlign = ContentAlignment.MiddleLeft;
            resources.ApplyResources(labelST, "labelST");
            //
            // comboBoxST
            //
            comboBoxST.Dock = DockStyle.Top;
            comboBoxST.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxST.FormattingEnabled = true;
            comboBoxST.Items.AddRange(new object[] { "0-1 MIN", "1-5 MIN", "2-10 MIN", "3-15 MIN", "4-30 MIN", "5-1 HR" });
            comboBoxST.Name = "comboBoxST";
            comboBoxST.Size = new Size(220, 23);
            //
            // labelSTPER
            //
            labelSTPER.Dock = DockStyle.Top;
            labelSTPER.Name = "labelSTPER";
            labelSTPER.Size = new Size(220, 23);
            labelSTPER.Text = "Self-Test Period";
            labelSTPER.TextAlign = ContentAlignment.MiddleLeft;
            resources.ApplyResources(labelSTPER, "labelSTPER");
            //
            // comboBoxSTPER
            //
            comboBoxSTPER.Dock = DockStyle.Top;
            comboBoxSTPER.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxSTPER.FormattingEnabled = true;
            comboBoxSTPER.Items.AddRange(new object[] { "0-1 HR", "1-2 HR", "2-12 HR", "3-24 HR" });
            comboBoxSTPER.Name = "comboBoxSTPER";
            comboBoxSTPER.Size = new Size(220, 23);
            //
            // labelSM
            //
            labelSM.Dock = DockStyle.Top;
            labelSM.Name = "labelSM";
            labelSM.Size = new Size(220, 23);
            labelSM.Text = "Sample Mode";
            labelSM.TextAlign = ContentAlignment.MiddleLeft;
            resources.ApplyResources(labelSM, "labelSM");
            //
            // comboBoxSM
            //
            comboBoxSM.Dock = DockStyle.Top;
            comboBoxSM.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxSM.FormattingEnabled = true;
            comboBoxSM.Items.AddRange(new object[] { "0-Continuous", "1-Timed" });
            comboBoxSM.Name = "comboBoxSM";
            comboBoxSM.Size = new Size(220, 23);
            //
            // labelSPAN
            //
            labelSPAN.Dock = DockStyle.Top;
            labelSPAN.Name = "labelSPAN";
            labelSPAN.Size = new Size(220, 23);
            labelSPAN.Text = "Span Check";
            labelSPAN.TextAlign = ContentAlignment.MiddleLeft;
            resources.ApplyResources(labelSPAN, "labelSPAN");
            //
            // comboBoxSPAN
            //
            comboBoxSPAN.Dock = DockStyle.Top;
            comboBoxSPAN.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxSPAN.FormattingEnabled = true;
            comboBoxSPAN.Items.AddRange(new object[] { "0-No", "1-Yes" });
            comboBoxSPAN.Name = "comboBoxSPAN";
            comboBoxSPAN.Size = new Size(220, 23);
            //
            // panelCol1
            //
            panelCol1.AutoScroll = true;
            panelCol1.Controls.Add(numericUpDownSK);
            panelCol1.Controls.Add(labelSK);
            panelCol1.Controls.Add(comboBoxAR);
            panelCol1.Controls.Add(labelAR);
            panelCol1.Controls.Add(comboBoxCR);
            panelCol1.Controls.Add(labelCR);
            panelCol1.Controls.Add(comboBoxSU);
            panelCol1.Controls.Add(labelSU);
            panelCol1.Controls.Add(comboBoxPU);
            panelCol1.Controls.Add(labelPU);
            panelCol1.Controls.Add(comboBoxTU);
            panelCol1.Controls.Add(labelTU);
            panelCol1.Controls.Add(comboBoxCU);
            panelCol1.Controls.Add(labelCU);
            panelCol1.Dock = DockStyle.Left;
            panelCol1.Name = "panelCol1";
            panelCol1.Padding = new Padding(5);
            panelCol1.Size = new Size(230, 576);
            //
            // labelCU
            //
            labelCU.Dock = DockStyle.Top;
            labelCU.Name = "labelCU";
            labelCU.Size = new Size(220, 23);
            labelCU.Text = "Concentration Units";
            labelCU.TextAlign = ContentAlignment.MiddleLeft;
            resources.ApplyResources(labelCU, "labelCU");
            //
            // comboBoxCU
            //
            comboBoxCU.Dock = DockStyle.Top;
            comboBoxCU.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxCU.FormattingEnabled = true;
            comboBoxCU.Items.AddRange(new object[] { "0-ug/m3", "1-mg/m3" });
            comboBoxCU.Name = "comboBoxCU";
            comboBoxCU.Size = new Size(220, 23);
            //
            // labelTU
            //
            labelTU.Dock = DockStyle.Top;
            labelTU.Name = "labelTU";
            labelTU.Size = new Size(220, 23);
            labelTU.Text = "Temperature Units";
            labelTU.TextAlign = ContentAlignment.MiddleLeft;
            resources.ApplyResources(labelTU, "labelTU");
            //
            // comboBoxTU
            //
            comboBoxTU.Dock = DockStyle.Top;
            comboBoxTU.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxTU.FormattingEnabled = true;
            comboBoxTU.Items.AddRange(new object[] { "0-C", "1-F" });
            comboBoxTU.Name = "comboBoxTU";
            comboBoxTU.Size = new Size(220, 23);
            //
            // labelPU
            //
            labelPU.Dock = DockStyle.Top;
            labelPU.Name = "labelPU";
            labelPU.Size = new Size(220, 23);
            labelPU.Text = "Pressure Units";
            labelPU.TextAlign = ContentAlignment.MiddleLeft;
            resources.ApplyResources(labelPU, "labelPU");
            //
            // comboBoxPU
            //
            comboBoxPU.Dock = DockStyle.Top;
            comboBoxPU.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxPU.FormattingEnabled = true;
            comboBoxPU.Items.AddRange(new object[] { "0-mbar", "1-PA", "2-mmHg", "3-inHg" });
            comboBoxPU.Name = "comboBoxPU";
            comboBoxPU.Size = new Size(220, 23);
            //
            // labelSU
            //
            labelSU.Dock = DockStyle.Top;
            labelSU.Name = "labelSU";
            labelSU.Size = new Size(220, 23);
            labelSU.Text = "Wind Speed Units";
            labelSU.TextAlign = ContentAlignment.MiddleLeft;
            resources.ApplyResources(labelSU, "labelSU");
            //
            // comboBoxSU
            //
            comboBoxSU.Dock = DockStyle.Top;
            comboBoxSU.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxSU.FormattingEnabled = true;
            comboBoxSU.Items.AddRange(new object[] { "0-m/s", "1-mph" });
            comboBoxSU.Name = "comboBoxSU";
            comboBoxSU.Size = new Size(220, 23);
            //
            // labelCR
            //
            labelCR.Dock = DockStyle.Top;
            labelCR.Name = "labelCR";
            labelCR.Size = new Size(220, 23);
            labelCR.Text = "Concentration Range";
            labelCR.TextAlign = ContentAlignment.MiddleLeft;
            resources.ApplyResources(labelCR, "labelCR");
            //
            // comboBoxCR
            //
            comboBoxCR.Dock = DockStyle.Top;
            comboBoxCR.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxCR.FormattingEnabled = true;
            comboBoxCR.Items.AddRange(new object[] { "0-0.1 mg/m3", "1-0.2 mg/m3", "2-0.5 mg/m3", "3-1.0 mg/m3", "4-2.0 mg/m3", "5-5.0 mg/m3", "6-10.0 mg/m3", "7-100.0 mg/m3" });
            comboBoxCR.Name = "comboBoxCR";
            comboBoxCR.Size = new Size(220, 23);
            //
            // labelAR
            //
            labelAR.Dock = DockStyle.Top;
            labelAR.Name = "labelAR";
            labelAR.Size = new Size(220, 23);
            labelAR.Text = "Analog Output Range";
            labelAR.TextAlign = ContentAlignment.MiddleLeft;
            resources.ApplyResources(labelAR, "labelAR");
            //
            // comboBoxAR
            //
            comboBoxAR.Dock = DockStyle.Top;
            comboBoxAR.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxAR.FormattingEnabled = true;
            comboBoxAR.Items.AddRange(new object[] { "0-0-1.0 V", "1-0-2.5 V", "2-0-5.0 V" });
            comboBoxAR.Name = "comboBoxAR";
            comboBoxAR.Size = new Size(220, 23);
            //
            // labelSK
            //
            labelSK.Dock = DockStyle.Top;
            labelSK.Name = "labelSK";
            labelSK.Size = new Size(220, 23);
            labelSK.Text = "K Factor";
            labelSK.TextAlign = ContentAlignment.MiddleLeft;
            resources.ApplyResources(labelSK, "labelSK");
            //
            // numericUpDownSK
            //
            numericUpDownSK.DecimalPlaces = 2;
            numericUpDownSK.Dock = DockStyle.Top;
            numericUpDownSK.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            numericUpDownSK.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            numericUpDownSK.Name = "numericUpDownSK";
            numericUpDownSK.Size = new Size(220, 23);
            numericUpDownSK.TextAlign = HorizontalAlignment.Right;
            //
            // panelCol2
            //
            panelCol2.AutoScroll = true;
            panelCol2.Controls.Add(checkBoxClearAlarms);
            panelCol2.Controls.Add(checkBoxClearData);
            panelCol2.Controls.Add(checkBoxSyncClock);
            panelCol2.Controls.Add(comboBoxDISPTO);
            panelCol2.Controls.Add(labelDISPTO);
            panelCol2.Controls.Add(numericUpDownBL);
            panelCol2.Controls.Add(labelBL);
            panelCol2.Controls.Add(numericUpDownADLY);
            panelCol2.Controls.Add(labelADLY);
            panelCol2.Controls.Add(numericUpDownAACT);
            panelCol2.Controls.Add(labelAACT);
            panelCol2.Controls.Add(numericUpDownALVL);
            panelCol2.Controls.Add(labelALVL);
            panelCol2.Controls.Add(comboBoxASRC);
            panelCol2.Controls.Add(labelASRC);
            panelCol2.Dock = DockStyle.Left;
            panelCol2.Name = "panelCol2";
            panelCol2.Padding = new Padding(5);
            panelCol2.Size = new Size(230, 576);
            //
            // labelASRC
            //
            labelASRC.Dock = DockStyle.Top;
            labelASRC.Name = "labelASRC";
            labelASRC.Size = new Size(220, 23);
            labelASRC.Text = "Alarm Source";
            labelASRC.TextAlign = ContentAlignment.MiddleLeft;
            resources.ApplyResources(labelASRC, "labelASRC");
            //
            // comboBoxASRC
            //
            comboBoxASRC.Dock = DockStyle.Top;
            comboBoxASRC.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxASRC.FormattingEnabled = true;
            comboBoxASRC.Items.AddRange(new object[] { "0-ALARMS", "1-AVERAGE", "2-REAL-TIME" });
            comboBoxASRC.Name = "comboBoxASRC";
            comboBoxASRC.Size = new Size(220, 23);
            //
            // labelALVL
            //
            labelALVL.Dock = DockStyle.Top;
            labelALVL.Name = "labelALVL";
            labelALVL.Size = new Size(220, 23);
            labelALVL.Text = "Alarm Level (mg)";
            labelALVL.TextAlign = ContentAlignment.MiddleLeft;
            resources.ApplyResources(labelALVL, "labelALVL");
            //
            // numericUpDownALVL
            //
            numericUpDownALVL.DecimalPlaces = 3;
            numericUpDownALVL.Dock = DockStyle.Top;
            numericUpDownALVL.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            numericUpDownALVL.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            numericUpDownALVL.Name = "numericUpDownALVL";
            numericUpDownALVL.Size = new Size(220, 23);
            numericUpDownALVL.TextAlign = HorizontalAlignment.Right;
            //
            // labelAACT
            //
            labelAACT.Dock = DockStyle.Top;
            labelAACT.Name = "labelAACT";
            labelAACT.Size = new Size(220, 23);
            labelAACT.Text = "Alarm Active (Sec)";
            labelAACT.TextAlign = ContentAlignment.MiddleLeft;
            resources.ApplyResources(labelAACT, "labelAACT");
            //
            // numericUpDownAACT
            //
            numericUpDownAACT.DecimalPlaces = 0;
            numericUpDownAACT.Dock = DockStyle.Top;
            numericUpDownAACT.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            numericUpDownAACT.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            numericUpDownAACT.Name = "numericUpDownAACT";
            numericUpDownAACT.Size = new Size(220, 23);
            numericUpDownAACT.TextAlign = HorizontalAlignment.Right;
            //
            // labelADLY
            //
            labelADLY.Dock = DockStyle.Top;
            labelADLY.Name = "labelADLY";
            labelADLY.Size = new Size(220, 23);
            labelADLY.Text = "Alarm Delay (Min)";
            labelADLY.TextAlign = ContentAlignment.MiddleLeft;
            resources.ApplyResources(labelADLY, "labelADLY");
            //
            // numericUpDownADLY
            //
            numericUpDownADLY.DecimalPlaces = 0;
            numericUpDownADLY.Dock = DockStyle.Top;
            numericUpDownADLY.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            numericUpDownADLY.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            numericUpDownADLY.Name = "numericUpDownADLY";
            numericUpDownADLY.Size = new Size(220, 23);
            numericUpDownADLY.TextAlign = HorizontalAlignment.Right;
            //
            // labelBL
            //
            labelBL.Dock = DockStyle.Top;
            labelBL.Name = "labelBL";
            labelBL.Size = new Size(220, 23);
            labelBL.Text = "Backlight (%)";
            labelBL.TextAlign = ContentAlignment.MiddleLeft;
            resources.ApplyResources(labelBL, "labelBL");
            //
            // numericUpDownBL
            //
            numericUpDownBL.DecimalPlaces = 0;
            numericUpDownBL.Dock = DockStyle.Top;
            numericUpDownBL.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            numericUpDownBL.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            numericUpDownBL.Name = "numericUpDownBL";
            numericUpDownBL.Size = new Size(220, 23);
            numericUpDownBL.TextAlign = HorizontalAlignment.Right;
            //
            // labelDISPTO
            //
            labelDISPTO.Dock = DockStyle.Top;
            labelDISPTO.Name = "labelDISPTO";
            labelDISPTO.Size = new Size(220, 23);
            labelDISPTO.Text = "Display Timeout";
            labelDISPTO.TextAlign = ContentAlignment.MiddleLeft;
            resources.ApplyResources(labelDISPTO, "labelDISPTO");
            //
            // comboBoxDISPTO
            //
            comboBoxDISPTO.Dock = DockStyle.Top;
            comboBoxDISPTO.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxDISPTO.FormattingEnabled = true;
            comboBoxDISPTO.Items.AddRange(new object[] { "0-None", "1-1 Min", "2-5 Min", "3-10 Min" });
            comboBoxDISPTO.Name = "comboBoxDISPTO";
            comboBoxDISPTO.Size = new Size(220, 23);
            //
            // checkBoxSyncClock
            //
            checkBoxSyncClock.Dock = DockStyle.Top;
            checkBoxSyncClock.Name = "checkBoxSyncClock";
            checkBoxSyncClock.Size = new Size(220, 27);
            checkBoxSyncClock.Text = "Sync Clock to PC";
            checkBoxSyncClock.UseVisualStyleBackColor = true;
            resources.ApplyResources(checkBoxSyncClock, "checkBoxSyncClock");
            //
            // checkBoxClearData
            //
            checkBoxClearData.Dock = DockStyle.Top;
            checkBoxClearData.Name = "checkBoxClearData";
            checkBoxClearData.Size = new Size(220, 27);
            checkBoxClearData.Text = "Clear Data Log";
            checkBoxClearData.UseVisualStyleBackColor = true;
            resources.ApplyResources(checkBoxClearData, "checkBoxClearData");
            //
            // checkBoxClearAlarms
            //
            checkBoxClearAlarms.Dock = DockStyle.Top;
            checkBoxClearAlarms.Name = "checkBoxClearAlarms";
            checkBoxClearAlarms.Size = new Size(220, 27);
            checkBoxClearAlarms.Text = "Clear Alarm Log";
            checkBoxClearAlarms.UseVisualStyleBackColor = true;
            resources.ApplyResources(checkBoxClearAlarms, "checkBoxClearAlarms");
            //
            // ESamplerV2SettingsUserControl
            //
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelMain);
            Name = "ESamplerV2SettingsUserControl";
            Size = new Size(700, 586);
            panelMain.ResumeLayout(false);
            panelCol0.ResumeLayout(false);
            panelCol0.PerformLayout();
            panelCol1.ResumeLayout(false);
            panelCol1.PerformLayout();
            panelCol2.ResumeLayout(false);
            panelCol2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDownID).EndInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDownSK).EndInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDownALVL).EndInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDownAACT).EndInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDownADLY).EndInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDownBL).EndInit();
            ResumeLayout(false);
        }
    }
}
