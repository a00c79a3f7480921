/*
 * Shows a device's settings in a three-column form and turns them back into a key/value map.
 * BindSettings fills number boxes and drop-down lists from a string dictionary keyed by short
 * codes. GetPendingChanges reads the same controls back under the same keys, plus flags for any
 * ticked action boxes. Each list item holds a numeric code before its first dash, and that code is
 * what binding matches on and what is sent back. The constructor must build the controls before
 * either method is called.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using static Comet3.Properties.Resources;

namespace Comet3.User_Controls.Settings
{
    public class EBamSettingsUserControl : UserControl, RetrieveData.ISettingsControl
    {
        public EBamSettingsUserControl()
        {
            // Creates every child control. The control fields stay null until this runs, so no
            // other member may be used before it.
            InitializeComponent();
        }

        /// <summary>
        /// Keys missing from the device data, or values that won't parse, leave the field at its
        /// designer default or previous value.
        /// </summary>
        public void BindSettings(Dictionary<string, string> settings)
        {
            // Each key is read on its own, so one missing or bad key does not stop the rest from
            // binding.
            BindNumeric(settings, "ID", numericUpDownLocationID);
            BindNumeric(settings, "K", numericUpDownK);
            BindNumeric(settings, "RTPER", numericUpDownRTPER);
            BindNumeric(settings, "TPRES", numericUpDownTPRES);

            BindComboBox(settings, "ST", comboBoxST);
            BindComboBox(settings, "TPER", comboBoxTPER);
            BindComboBox(settings, "CU", comboBoxCU);
            BindComboBox(settings, "CO", comboBoxCO);
            BindComboBox(settings, "CR", comboBoxCR);
            BindComboBox(settings, "AR1", comboBoxAR1);
            BindComboBox(settings, "AR2", comboBoxAR2);
            BindComboBox(settings, "HS", comboBoxHS);
            BindComboBox(settings, "TS", comboBoxTS);
        }

        /// <summary>
        /// A number outside the control's Minimum..Maximum is skipped, because assigning it to
        /// Value would throw ArgumentOutOfRangeException. For example, a K of 2.000 is ignored,
        /// since K is limited to 0.5..1.5.
        /// </summary>
        private void BindNumeric(Dictionary<string, string> settings, string key, NumericUpDown nud)
        {
            // The invariant culture always treats a dot as the decimal point, whatever the PC's
            // locale, which matches how K is written back.
            if (settings.TryGetValue(key, out string? val) && decimal.TryParse(val, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal num))
            {
                // Both bounds are inclusive. For TPRES, 50 and 350 are taken and 351 is dropped.
                if (num >= nud.Minimum && num <= nud.Maximum)
                    nud.Value = num;
            }
        }

        /// <summary>
        /// Matches the device value to a list item by its leading code. The first matching item
        /// wins. If nothing matches, the previous selection stays, which may still be none.
        /// </summary>
        private void BindComboBox(Dictionary<string, string> settings, string key, ComboBox cb)
        {
            // A missing, null, empty or blank value returns before any search, so the current
            // selection is kept.
            if (!settings.TryGetValue(key, out string? val) || string.IsNullOrWhiteSpace(val)) return;
            
            // Format is typically "ID-Description" or just "ID"
            string searchPrefix = val.Contains("-") ? val.Split('-')[0] + "-" : val;
            // For a CO value of "0--15 ug/m3", Split gives "0" and the prefix becomes "0-", which
            // matches item 0.
            for (int i = 0; i < cb.Items.Count; i++)
            {
                // With a dash, "3-0 ug/m3" becomes "3-", so a different description still matches
                // item "3-0 ug/m3". Without one, "3" is matched as a prefix.
                if (cb.Items[i].ToString()!.StartsWith(searchPrefix) || cb.Items[i].ToString() == val)
                {
                    // Setting SelectedIndex also makes SelectedItem non-null, which GetComboValue
                    // needs.
                    cb.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Every field is always returned, changed or not. The three action keys appear only when
        /// their box is ticked, so callers must test for the key rather than for "false".
        /// </summary>
        public Dictionary<string, string> GetPendingChanges()
        {
            // A new dictionary is built on every call, and nothing is cached between calls.
            Dictionary<string, string> ret = new();
            
            // Whole numbers are sent without decimals. K keeps three, so 1.2345 becomes "1.235".
            ret["ID"] = numericUpDownLocationID.Value.ToString("0");
            // The invariant culture keeps a dot as the separator, so "0.975" is sent on any PC.
            ret["K"] = numericUpDownK.Value.ToString("0.000", CultureInfo.InvariantCulture);
            // ToString("0") rounds any fraction, so a bound RTPER of "30.6" is sent back as "31".
            ret["RTPER"] = numericUpDownRTPER.Value.ToString("0");
            ret["TPRES"] = numericUpDownTPRES.Value.ToString("0");
            
            // Each combo call throws if its list has no selection. That happens when BindSettings
            // found no match, because DropDownList combos start with nothing selected.
            ret["ST"] = GetComboValue(comboBoxST, Settings_Field_DataLogPeriod);
            // The fields are read in sequence, starting with ST above. The first list with no
            // selection is the one named in the exception, and the lists after it are never
            // checked.
            ret["TPER"] = GetComboValue(comboBoxTPER, Settings_Field_TapeAdvancePeriod);
            ret["CU"] = GetComboValue(comboBoxCU, Settings_Field_ConcentrationUnits);
            ret["CO"] = GetComboValue(comboBoxCO, Settings_Field_AnalogConcentrationOffset);
            ret["CR"] = GetComboValue(comboBoxCR, Settings_Field_AnalogConcentrationRange);
            ret["AR1"] = GetComboValue(comboBoxAR1, Settings_Field_AnalogOutputRange1);
            ret["AR2"] = GetComboValue(comboBoxAR2, Settings_Field_AnalogOutputRange2);
            ret["HS"] = GetComboValue(comboBoxHS, Settings_Field_RS232Handshake);
            ret["TS"] = GetComboValue(comboBoxTS, Settings_Field_TimestampMode);

            // The boxes are not cleared here, so a ticked action is sent again on every later call
            // until it is unticked.
            if (checkBoxSyncClock.Checked) ret["SyncClock"] = "true";
            if (checkBoxClearData.Checked) ret["ClearData"] = "true";
            if (checkBoxClearAlarms.Checked) ret["ClearAlarms"] = "true";

            // The map holds 13 value keys plus zero to three action keys.
            return ret;
        }

        /// <summary>
        /// Returns only the code before the first dash. "0--15 ug/m3" gives "0", and "1-0-2.5 V"
        /// gives "1", so dashes inside the description are dropped.
        /// </summary>
        private string GetComboValue(ComboBox cb, string fieldName)
        {
            // fieldName is only used to name the field in the error message.
            if (cb.SelectedItem == null || cb.SelectedIndex == -1)
            {
                // fieldName is the only format argument given to the resource string.
                throw new System.InvalidOperationException(
                    string.Format(Settings_SelectValidOption, fieldName));
            }
            // Split returns the whole text when there is no dash, so an item without one would be
            // sent unchanged.
            return cb.SelectedItem.ToString()!.Split('-')[0];
        }

        /// <summary>
        /// Base Dispose also disposes the child controls held in Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three 200-pixel columns docked left inside a padded panel. Docked controls are
        /// laid out in reverse order of Controls.Add, so each panel adds its items bottom-up and
        /// the label added last sits at the top. In each decimal bit array, the scale sits in bits
        /// 16 to 23 of the last element: 65536 means one decimal place (15 is 1.5) and 131072 means
        /// two (1 is 0.01). ApplyResources runs after each Text assignment and may replace that
        /// text.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new(typeof(EBamSettingsUserControl));
            panelMain = new Panel();
            panelRight = new Panel();
            comboBoxTS = new ComboBox();
            labelTS = new Label();
            numericUpDownK = new NumericUpDown();
            labelK = new Label();
            numericUpDownTPRES = new NumericUpDown();
            labelTPRES = new Label();
            comboBoxTPER = new ComboBox();
            labelTPER = new Label();
            panelMiddle = new Panel();
            comboBoxHS = new ComboBox();
            labelHS = new Label();
            comboBoxAR2 = new ComboBox();
            labelAR2 = new Label();
            comboBoxAR1 = new ComboBox();
            labelAR1 = new Label();
            comboBoxCR = new ComboBox();
            labelCR = new Label();
            comboBoxCO = new ComboBox();
            labelCO = new Label();
            comboBoxCU = new ComboBox();
            labelCU = new Label();
            panelLeft = new Panel();
            checkBoxClearAlarms = new CheckBox();
            panelSpacer3 = new Panel();
            checkBoxClearData = new CheckBox();
            panelSpacer2 = new Panel();
            checkBoxSyncClock = new CheckBox();
            panelSpacer1 = new Panel();
            numericUpDownRTPER = new NumericUpDown();
            labelRTPER = new Label();
            comboBoxST = new ComboBox();
            labelST = new Label();
            numericUpDownLocationID = new NumericUpDown();
            labelID = new Label();
            
            panelMain.SuspendLayout();
            panelRight.SuspendLayout();
            ((ISupportInitialize)numericUpDownK).BeginInit();
            ((ISupportInitialize)numericUpDownTPRES).BeginInit();
            panelMiddle.SuspendLayout();
            panelLeft.SuspendLayout();
            ((ISupportInitialize)numericUpDownRTPER).BeginInit();
            ((ISupportInitialize)numericUpDownLocationID).BeginInit();
            SuspendLayout();
            
            // panelMain
            panelMain.Controls.Add(panelRight);
            panelMain.Controls.Add(panelMiddle);
            panelMain.Controls.Add(panelLeft);
            panelMain.Dock = DockStyle.Fill;
            panelMain.Location = new System.Drawing.Point(0, 0);
            panelMain.Name = "panelMain";
            panelMain.Padding = new Padding(5);
            panelMain.Size = new System.Drawing.Size(644, 586);
            panelMain.TabIndex = 0;
            
            // panelRight
            panelRight.Controls.Add(comboBoxTS);
            panelRight.Controls.Add(labelTS);
            panelRight.Controls.Add(numericUpDownK);
            panelRight.Controls.Add(labelK);
            panelRight.Controls.Add(numericUpDownTPRES);
            panelRight.Controls.Add(labelTPRES);
            panelRight.Controls.Add(comboBoxTPER);
            panelRight.Controls.Add(labelTPER);
            panelRight.Dock = DockStyle.Left;
            panelRight.Location = new System.Drawing.Point(405, 5);
            panelRight.Name = "panelRight";
            panelRight.Padding = new Padding(5);
            panelRight.Size = new System.Drawing.Size(200, 576);
            panelRight.TabIndex = 2;

            // labelTPER
            labelTPER.Dock = DockStyle.Top;
            labelTPER.Location = new System.Drawing.Point(5, 5);
            labelTPER.Name = "labelTPER";
            labelTPER.Size = new System.Drawing.Size(190, 23);
            labelTPER.TabIndex = 0;
            labelTPER.Text = "Tape Advance Period";
            labelTPER.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            resources.ApplyResources(labelTPER, "labelTPER");
            // comboBoxTPER
            comboBoxTPER.Dock = DockStyle.Top;
            comboBoxTPER.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxTPER.FormattingEnabled = true;
            comboBoxTPER.Items.AddRange(new object[] { "0-AUTO", "1-1 HR", "2-2 HR", "3-3 HR", "4-4 HR", "5-6 HR", "6-8 HR", "7-12 HR", "8-24 HR" });
            comboBoxTPER.Location = new System.Drawing.Point(5, 28);
            comboBoxTPER.Name = "comboBoxTPER";
            comboBoxTPER.Size = new System.Drawing.Size(190, 23);
            comboBoxTPER.TabIndex = 1;

            // labelTPRES
            labelTPRES.Dock = DockStyle.Top;
            labelTPRES.Location = new System.Drawing.Point(5, 51);
            labelTPRES.Name = "labelTPRES";
            labelTPRES.Size = new System.Drawing.Size(190, 23);
            labelTPRES.TabIndex = 2;
            labelTPRES.Text = "Tape Pressure";
            labelTPRES.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            resources.ApplyResources(labelTPRES, "labelTPRES");
            // numericUpDownTPRES
            numericUpDownTPRES.Dock = DockStyle.Top;
            numericUpDownTPRES.Location = new System.Drawing.Point(5, 74);
            numericUpDownTPRES.Maximum = new decimal(new int[] { 350, 0, 0, 0 });
            numericUpDownTPRES.Minimum = new decimal(new int[] { 50, 0, 0, 0 });
            numericUpDownTPRES.Name = "numericUpDownTPRES";
            numericUpDownTPRES.Size = new System.Drawing.Size(190, 23);
            numericUpDownTPRES.TabIndex = 3;
            numericUpDownTPRES.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            numericUpDownTPRES.Value = new decimal(new int[] { 250, 0, 0, 0 });

            // labelK
            labelK.Dock = DockStyle.Top;
            labelK.Location = new System.Drawing.Point(5, 97);
            labelK.Name = "labelK";
            labelK.Size = new System.Drawing.Size(190, 23);
            labelK.TabIndex = 4;
            labelK.Text = "K-Factor";
            labelK.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            resources.ApplyResources(labelK, "labelK");
            // numericUpDownK
            numericUpDownK.DecimalPlaces = 3;
            numericUpDownK.Dock = DockStyle.Top;
            numericUpDownK.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            numericUpDownK.Location = new System.Drawing.Point(5, 120);
            numericUpDownK.Maximum = new decimal(new int[] { 15, 0, 0, 65536 });
            numericUpDownK.Minimum = new decimal(new int[] { 5, 0, 0, 65536 });
            numericUpDownK.Name = "numericUpDownK";
            numericUpDownK.Size = new System.Drawing.Size(190, 23);
            numericUpDownK.TabIndex = 5;
            numericUpDownK.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            numericUpDownK.Value = new decimal(new int[] { 1, 0, 0, 0 });

            // labelTS
            labelTS.Dock = DockStyle.Top;
            labelTS.Location = new System.Drawing.Point(5, 143);
            labelTS.Name = "labelTS";
            labelTS.Size = new System.Drawing.Size(190, 23);
            labelTS.TabIndex = 6;
            labelTS.Text = "Timestamp Mode";
            labelTS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            resources.ApplyResources(labelTS, "labelTS");
            // comboBoxTS
            comboBoxTS.Dock = DockStyle.Top;
            comboBoxTS.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxTS.FormattingEnabled = true;
            comboBoxTS.Items.AddRange(new object[] { "0-ENDING", "1-BEGINNING" });
            comboBoxTS.Location = new System.Drawing.Point(5, 166);
            comboBoxTS.Name = "comboBoxTS";
            comboBoxTS.Size = new System.Drawing.Size(190, 23);
            comboBoxTS.TabIndex = 7;

            // panelMiddle
            panelMiddle.Controls.Add(comboBoxHS);
            panelMiddle.Controls.Add(labelHS);
            panelMiddle.Controls.Add(comboBoxAR2);
            panelMiddle.Controls.Add(labelAR2);
            panelMiddle.Controls.Add(comboBoxAR1);
            panelMiddle.Controls.Add(labelAR1);
            panelMiddle.Controls.Add(comboBoxCR);
            panelMiddle.Controls.Add(labelCR);
            panelMiddle.Controls.Add(comboBoxCO);
            panelMiddle.Controls.Add(labelCO);
            panelMiddle.Controls.Add(comboBoxCU);
            panelMiddle.Controls.Add(labelCU);
            panelMiddle.Dock = DockStyle.Left;
            panelMiddle.Location = new System.Drawing.Point(205, 5);
            panelMiddle.Name = "panelMiddle";
            panelMiddle.Padding = new Padding(5);
            panelMiddle.Size = new System.Drawing.Size(200, 576);
            panelMiddle.TabIndex = 1;

            // labelCU
            labelCU.Dock = DockStyle.Top;
            labelCU.Location = new System.Drawing.Point(5, 5);
            labelCU.Name = "labelCU";
            labelCU.Size = new System.Drawing.Size(190, 23);
            labelCU.TabIndex = 0;
            labelCU.Text = "Concentration Units";
            labelCU.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            resources.ApplyResources(labelCU, "labelCU");
            // comboBoxCU
            comboBoxCU.Dock = DockStyle.Top;
            comboBoxCU.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxCU.FormattingEnabled = true;
            comboBoxCU.Items.AddRange(new object[] { "0-ug/m3", "1-mg/m3" });
            comboBoxCU.Location = new System.Drawing.Point(5, 28);
            comboBoxCU.Name = "comboBoxCU";
            comboBoxCU.Size = new System.Drawing.Size(190, 23);
            comboBoxCU.TabIndex = 1;

            // labelCO
            labelCO.Dock = DockStyle.Top;
            labelCO.Location = new System.Drawing.Point(5, 51);
            labelCO.Name = "labelCO";
            labelCO.Size = new System.Drawing.Size(190, 23);
            labelCO.TabIndex = 2;
            labelCO.Text = "Analog Concentration Offset";
            labelCO.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            resources.ApplyResources(labelCO, "labelCO");
            // comboBoxCO
            comboBoxCO.Dock = DockStyle.Top;
            comboBoxCO.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxCO.FormattingEnabled = true;
            comboBoxCO.Items.AddRange(new object[] { "0--15 ug/m3", "1--10 ug/m3", "2--5 ug/m3", "3-0 ug/m3", "4-5 ug/m3" });
            comboBoxCO.Location = new System.Drawing.Point(5, 74);
            comboBoxCO.Name = "comboBoxCO";
            comboBoxCO.Size = new System.Drawing.Size(190, 23);
            comboBoxCO.TabIndex = 3;

            // labelCR
            labelCR.Dock = DockStyle.Top;
            labelCR.Location = new System.Drawing.Point(5, 97);
            labelCR.Name = "labelCR";
            labelCR.Size = new System.Drawing.Size(190, 23);
            labelCR.TabIndex = 4;
            labelCR.Text = "Analog Concentration Range";
            labelCR.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            resources.ApplyResources(labelCR, "labelCR");
            // comboBoxCR
            comboBoxCR.Dock = DockStyle.Top;
            comboBoxCR.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxCR.FormattingEnabled = true;
            comboBoxCR.Items.AddRange(new object[] { "0-100 ug/m3", "1-200 ug/m3", "2-500 ug/m3", "3-1000 ug/m3", "4-2000 ug/m3", "5-5000 ug/m3", "6-10000 ug/m3" });
            comboBoxCR.Location = new System.Drawing.Point(5, 120);
            comboBoxCR.Name = "comboBoxCR";
            comboBoxCR.Size = new System.Drawing.Size(190, 23);
            comboBoxCR.TabIndex = 5;

            // labelAR1
            labelAR1.Dock = DockStyle.Top;
            labelAR1.Location = new System.Drawing.Point(5, 143);
            labelAR1.Name = "labelAR1";
            labelAR1.Size = new System.Drawing.Size(190, 23);
            labelAR1.TabIndex = 6;
            labelAR1.Text = "Analog Output Range 1";
            labelAR1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            resources.ApplyResources(labelAR1, "labelAR1");
            // comboBoxAR1
            comboBoxAR1.Dock = DockStyle.Top;
            comboBoxAR1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxAR1.FormattingEnabled = true;
            comboBoxAR1.Items.AddRange(new object[] { "0-0-1.0 V", "1-0-2.5 V", "2-0-5.0 V" });
            comboBoxAR1.Location = new System.Drawing.Point(5, 166);
            comboBoxAR1.Name = "comboBoxAR1";
            comboBoxAR1.Size = new System.Drawing.Size(190, 23);
            comboBoxAR1.TabIndex = 7;

            // labelAR2
            labelAR2.Dock = DockStyle.Top;
            labelAR2.Location = new System.Drawing.Point(5, 189);
            labelAR2.Name = "labelAR2";
            labelAR2.Size = new System.Drawing.Size(190, 23);
            labelAR2.TabIndex = 8;
            labelAR2.Text = "Analog Output Range 2";
            labelAR2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            resources.ApplyResources(labelAR2, "labelAR2");
            // comboBoxAR2
            comboBoxAR2.Dock = DockStyle.Top;
            comboBoxAR2.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxAR2.FormattingEnabled = true;
            comboBoxAR2.Items.AddRange(new object[] { "0-0-1.0 V", "1-0-2.5 V", "2-0-5.0 V" });
            comboBoxAR2.Location = new System.Drawing.Point(5, 212);
            comboBoxAR2.Name = "comboBoxAR2";
            comboBoxAR2.Size = new System.Drawing.Size(190, 23);
            comboBoxAR2.TabIndex = 9;

            // labelHS
            labelHS.Dock = DockStyle.Top;
            labelHS.Location = new System.Drawing.Point(5, 235);
            labelHS.Name = "labelHS";
            labelHS.Size = new System.Drawing.Size(190, 23);
            labelHS.TabIndex = 10;
            labelHS.Text = "RS-232 Handshake";
            labelHS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            resources.ApplyResources(labelHS, "labelHS");
            // comboBoxHS
            comboBoxHS.Dock = DockStyle.Top;
            comboBoxHS.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxHS.FormattingEnabled = true;
            comboBoxHS.Items.AddRange(new object[] { "0-NONE", "1-XON/XOFF" });
            comboBoxHS.Location = new System.Drawing.Point(5, 258);
            comboBoxHS.Name = "comboBoxHS";
            comboBoxHS.Size = new System.Drawing.Size(190, 23);
            comboBoxHS.TabIndex = 11;

            // panelLeft
            panelLeft.Controls.Add(checkBoxClearAlarms);
            panelLeft.Controls.Add(panelSpacer3);
            panelLeft.Controls.Add(checkBoxClearData);
            panelLeft.Controls.Add(panelSpacer2);
            panelLeft.Controls.Add(checkBoxSyncClock);
            panelLeft.Controls.Add(panelSpacer1);
            panelLeft.Controls.Add(numericUpDownRTPER);
            panelLeft.Controls.Add(labelRTPER);
            panelLeft.Controls.Add(comboBoxST);
            panelLeft.Controls.Add(labelST);
            panelLeft.Controls.Add(numericUpDownLocationID);
            panelLeft.Controls.Add(labelID);
            panelLeft.Dock = DockStyle.Left;
            panelLeft.Location = new System.Drawing.Point(5, 5);
            panelLeft.Name = "panelLeft";
            panelLeft.Padding = new Padding(5);
            panelLeft.Size = new System.Drawing.Size(200, 576);
            panelLeft.TabIndex = 0;

            // labelID
            labelID.Dock = DockStyle.Top;
            labelID.Location = new System.Drawing.Point(5, 5);
            labelID.Name = "labelID";
            labelID.Size = new System.Drawing.Size(190, 23);
            labelID.TabIndex = 0;
            labelID.Text = "Location ID";
            labelID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            resources.ApplyResources(labelID, "labelID");
            // numericUpDownLocationID
            numericUpDownLocationID.Dock = DockStyle.Top;
            numericUpDownLocationID.Location = new System.Drawing.Point(5, 28);
            numericUpDownLocationID.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            numericUpDownLocationID.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDownLocationID.Name = "numericUpDownLocationID";
            numericUpDownLocationID.Size = new System.Drawing.Size(190, 23);
            numericUpDownLocationID.TabIndex = 1;
            numericUpDownLocationID.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            numericUpDownLocationID.Value = new decimal(new int[] { 1, 0, 0, 0 });

            // labelST
            labelST.Dock = DockStyle.Top;
            labelST.Location = new System.Drawing.Point(5, 51);
            labelST.Name = "labelST";
            labelST.Size = new System.Drawing.Size(190, 23);
            labelST.TabIndex = 2;
            labelST.Text = "Data Log Period";
            labelST.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            resources.ApplyResources(labelST, "labelST");
            // comboBoxST
            comboBoxST.Dock = DockStyle.Top;
            comboBoxST.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxST.FormattingEnabled = true;
            comboBoxST.Items.AddRange(new object[] { "0-1 MIN", "1-5 MIN", "2-10 MIN", "3-15 MIN", "4-30 MIN", "5-1 HR" });
            comboBoxST.Location = new System.Drawing.Point(5, 74);
            comboBoxST.Name = "comboBoxST";
            comboBoxST.Size = new System.Drawing.Size(190, 23);
            comboBoxST.TabIndex = 3;

            // labelRTPER
            labelRTPER.Dock = DockStyle.Top;
            labelRTPER.Location = new System.Drawing.Point(5, 97);
            labelRTPER.Name = "labelRTPER";
            labelRTPER.Size = new System.Drawing.Size(190, 23);
            labelRTPER.TabIndex = 4;
            labelRTPER.Text = "Real-Time Average Period";
            labelRTPER.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            resources.ApplyResources(labelRTPER, "labelRTPER");
            // numericUpDownRTPER
            numericUpDownRTPER.Dock = DockStyle.Top;
            numericUpDownRTPER.Location = new System.Drawing.Point(5, 120);
            numericUpDownRTPER.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            numericUpDownRTPER.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            numericUpDownRTPER.Name = "numericUpDownRTPER";
            numericUpDownRTPER.Size = new System.Drawing.Size(190, 23);
            numericUpDownRTPER.TabIndex = 5;
            numericUpDownRTPER.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            numericUpDownRTPER.Value = new decimal(new int[] { 60, 0, 0, 0 });

            // panelSpacer1
            panelSpacer1.Dock = DockStyle.Top;
            panelSpacer1.Location = new System.Drawing.Point(5, 143);
            panelSpacer1.Name = "panelSpacer1";
            panelSpacer1.Size = new System.Drawing.Size(190, 5);
            panelSpacer1.TabIndex = 6;

            // checkBoxSyncClock
            checkBoxSyncClock.Dock = DockStyle.Top;
            checkBoxSyncClock.Location = new System.Drawing.Point(5, 148);
            checkBoxSyncClock.Name = "checkBoxSyncClock";
            checkBoxSyncClock.Size = new System.Drawing.Size(190, 24);
            checkBoxSyncClock.TabIndex = 7;
            checkBoxSyncClock.Text = "Sync Device Clock with PC";
            checkBoxSyncClock.UseVisualStyleBackColor = true;
            resources.ApplyResources(checkBoxSyncClock, "checkBoxSyncClock");
            // panelSpacer2
            panelSpacer2.Dock = DockStyle.Top;
            panelSpacer2.Location = new System.Drawing.Point(5, 172);
            panelSpacer2.Name = "panelSpacer2";
            panelSpacer2.Size = new System.Drawing.Size(190, 5);
            panelSpacer2.TabIndex = 8;

            // checkBoxClearData
            checkBoxClearData.Dock = DockStyle.Top;
            checkBoxClearData.Location = new System.Drawing.Point(5, 177);
            checkBoxClearData.Name = "checkBoxClearData";
            checkBoxClearData.Size = new System.Drawing.Size(190, 24);
            checkBoxClearData.TabIndex = 9;
            checkBoxClearData.Text = "Clear All Data";
            checkBoxClearData.UseVisualStyleBackColor = true;
            resources.ApplyResources(checkBoxClearData, "checkBoxClearData");
            // panelSpacer3
            panelSpacer3.Dock = DockStyle.Top;
            panelSpacer3.Location = new System.Drawing.Point(5, 201);
            panelSpacer3.Name = "panelSpacer3";
            panelSpacer3.Size = new System.Drawing.Size(190, 5);
            panelSpacer3.TabIndex = 10;

            // checkBoxClearAlarms
            checkBoxClearAlarms.Dock = DockStyle.Top;
            checkBoxClearAlarms.Location = new System.Drawing.Point(5, 206);
            checkBoxClearAlarms.Name = "checkBoxClearAlarms";
            checkBoxClearAlarms.Size = new System.Drawing.Size(190, 24);
            checkBoxClearAlarms.TabIndex = 11;
            checkBoxClearAlarms.Text = "Clear Alarms";
            checkBoxClearAlarms.UseVisualStyleBackColor = true;
            resources.ApplyResources(checkBoxClearAlarms, "checkBoxClearAlarms");

            // eBamSettingsUserControl
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            Controls.Add(panelMain);
            Name = "EBamSettingsUserControl";
            Size = new System.Drawing.Size(644, 586);
            
            panelMain.ResumeLayout(false);
            panelRight.ResumeLayout(false);
            ((ISupportInitialize)numericUpDownK).EndInit();
            ((ISupportInitialize)numericUpDownTPRES).EndInit();
            panelMiddle.ResumeLayout(false);
            panelLeft.ResumeLayout(false);
            ((ISupportInitialize)numericUpDownRTPER).EndInit();
            ((ISupportInitialize)numericUpDownLocationID).EndInit();
            ResumeLayout(false);
        }

        private IContainer? components = null;
        /// <summary>
        /// null! stops nullable warnings. InitializeComponent assigns this field and every field
        /// below it.
        /// </summary>
        private Panel panelMain = null!;
        private Panel panelLeft = null!;
        private Panel panelMiddle = null!;
        private Panel panelRight = null!;
        private Panel panelSpacer1 = null!;
        private Panel panelSpacer2 = null!;
        private Panel panelSpacer3 = null!;
        private Label labelID = null!;
        private NumericUpDown numericUpDownLocationID = null!;
        private Label labelST = null!;
        private ComboBox comboBoxST = null!;
        private Label labelRTPER = null!;
        private NumericUpDown numericUpDownRTPER = null!;
        /// <summary>
        /// BindSettings never sets these boxes. They only add keys in GetPendingChanges.
        /// </summary>
        private CheckBox checkBoxSyncClock = null!;
        private CheckBox checkBoxClearData = null!;
        private CheckBox checkBoxClearAlarms = null!;
        private Label labelCU = null!;
        private ComboBox comboBoxCU = null!;
        private Label labelCO = null!;
        private ComboBox comboBoxCO = null!;
        private Label labelCR = null!;
        private ComboBox comboBoxCR = null!;
        private Label labelAR1 = null!;
        private ComboBox comboBoxAR1 = null!;
        private Label labelAR2 = null!;
        private ComboBox comboBoxAR2 = null!;
        private Label labelHS = null!;
        private ComboBox comboBoxHS = null!;
        private Label labelTPER = null!;
        private ComboBox comboBoxTPER = null!;
        private Label labelTPRES = null!;
        private NumericUpDown numericUpDownTPRES = null!;
        private Label labelK = null!;
        /// <summary>
        /// K is the only number box with DecimalPlaces set, at three. The others show whole
        /// numbers.
        /// </summary>
        private NumericUpDown numericUpDownK = null!;
        private Label labelTS = null!;
        private ComboBox comboBoxTS = null!;
    }
}
