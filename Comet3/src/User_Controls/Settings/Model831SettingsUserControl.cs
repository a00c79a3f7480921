/*
 * Shows a panel of six numeric fields and a clock-sync checkbox, and converts between them and a
 * string dictionary keyed "ID" and "SK1" to "SK5". BindSettings writes incoming values into the
 * fields, and GetPendingChanges reads every field back out. Each key is tied to one field in both
 * methods, so a key renamed in one method must be renamed in the other.
 */
using Comet3.RetrieveData;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Comet3.User_Controls.Settings
{
    public class Model831SettingsUserControl : UserControl, ISettingsControl
    {
        #region Designer

        private IContainer components;
        private Panel panelMain;
        private Panel panel1;
        private Panel panel2;
        private Label labelLocationId;
        private NumericUpDown numericUpDownLocationId;
        private Label labelKFactorPm1;
        private NumericUpDown numericUpDownKFactorPm1;
        private Label labelKFactorPm25;
        private NumericUpDown numericUpDownKFactorPm25;
        private Label labelKFactorPm4;
        private NumericUpDown numericUpDownKFactorPm4;
        private Label labelKFactorPm10;
        private NumericUpDown numericUpDownKFactorPm10;
        private Label labelKFactorTsp;
        private NumericUpDown numericUpDownKFactorTsp;
        private CheckBox checkBoxSyncClock;

        public Model831SettingsUserControl()
        {
            InitializeComponent();
        }

        #endregion

        #region ISettingsControl

        /// <summary>
        /// Fields whose key is missing or invalid keep their current value, which is 1 after
        /// InitializeComponent.
        /// </summary>
        public void BindSettings(Dictionary<string, string> settings)
        {
            BindNumeric(settings, "ID", numericUpDownLocationId);
            BindNumeric(settings, "SK1", numericUpDownKFactorPm1);
            BindNumeric(settings, "SK2", numericUpDownKFactorPm25);
            BindNumeric(settings, "SK3", numericUpDownKFactorPm4);
            BindNumeric(settings, "SK4", numericUpDownKFactorPm10);
            BindNumeric(settings, "SK5", numericUpDownKFactorTsp);
        }

        private void BindNumeric(Dictionary<string, string> settings, string key, NumericUpDown nud)
        {
            // A value is applied only if it parses as an invariant-culture number and lies within
            // the field's Minimum and Maximum. For example, an "ID" of "1000" exceeds the maximum
            // of 999 and is ignored instead of throwing.
            if (settings.TryGetValue(key, out string? val) &&
                decimal.TryParse(val, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal v) &&
                v >= nud.Minimum && v <= nud.Maximum)
            {
                nud.Value = v;
            }
        }

        /// <summary>
        /// All six keys are always returned, even if nothing was edited.
        /// </summary>
        public Dictionary<string, string> GetPendingChanges()
        {
            var changes = new Dictionary<string, string>();

            // The location ID is written as a whole number, and the K-factors with two decimals,
            // so 1 becomes "1.00".
            changes["ID"] = numericUpDownLocationId.Value.ToString("0", CultureInfo.InvariantCulture);
            changes["SK1"] = numericUpDownKFactorPm1.Value.ToString("0.00", CultureInfo.InvariantCulture);
            changes["SK2"] = numericUpDownKFactorPm25.Value.ToString("0.00", CultureInfo.InvariantCulture);
            changes["SK3"] = numericUpDownKFactorPm4.Value.ToString("0.00", CultureInfo.InvariantCulture);
            changes["SK4"] = numericUpDownKFactorPm10.Value.ToString("0.00", CultureInfo.InvariantCulture);
            changes["SK5"] = numericUpDownKFactorTsp.Value.ToString("0.00", CultureInfo.InvariantCulture);

            // When the box is unchecked, the key is left out instead of being set to "false".
            if (checkBoxSyncClock.Checked)
                changes["SyncClock"] = "true";

            return changes;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The K-factor spinners use a decimal of scale 2 for Minimum and Increment, so they step
        /// by 0.01 and cannot go below 0.01.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Model831SettingsUserControl));
            panelMain = new Panel();
            panel1 = new Panel();
            checkBoxSyncClock = new CheckBox();
            panel2 = new Panel();
            numericUpDownKFactorTsp = new NumericUpDown();
            labelKFactorTsp = new Label();
            numericUpDownKFactorPm10 = new NumericUpDown();
            labelKFactorPm10 = new Label();
            numericUpDownKFactorPm4 = new NumericUpDown();
            labelKFactorPm4 = new Label();
            numericUpDownKFactorPm25 = new NumericUpDown();
            labelKFactorPm25 = new Label();
            numericUpDownKFactorPm1 = new NumericUpDown();
            labelKFactorPm1 = new Label();
            numericUpDownLocationId = new NumericUpDown();
            labelLocationId = new Label();
            panelMain.SuspendLayout();
            panel1.SuspendLayout();
            ((ISupportInitialize)numericUpDownKFactorTsp).BeginInit();
            ((ISupportInitialize)numericUpDownKFactorPm10).BeginInit();
            ((ISupportInitialize)numericUpDownKFactorPm4).BeginInit();
            ((ISupportInitialize)numericUpDownKFactorPm25).BeginInit();
            ((ISupportInitialize)numericUpDownKFactorPm1).BeginInit();
            ((ISupportInitialize)numericUpDownLocationId).BeginInit();
            SuspendLayout();
            // 
            // panelMain
            // 
            panelMain.Controls.Add(panel1);
            panelMain.Dock = DockStyle.Fill;
            panelMain.Location = new Point(0, 0);
            panelMain.Name = "panelMain";
            panelMain.Padding = new Padding(5);
            panelMain.Size = new Size(644, 586);
            panelMain.TabIndex = 0;
            // 
            // panel1
            // 
            panel1.Controls.Add(checkBoxSyncClock);
            panel1.Controls.Add(panel2);
            panel1.Controls.Add(numericUpDownKFactorTsp);
            panel1.Controls.Add(labelKFactorTsp);
            panel1.Controls.Add(numericUpDownKFactorPm10);
            panel1.Controls.Add(labelKFactorPm10);
            panel1.Controls.Add(numericUpDownKFactorPm4);
            panel1.Controls.Add(labelKFactorPm4);
            panel1.Controls.Add(numericUpDownKFactorPm25);
            panel1.Controls.Add(labelKFactorPm25);
            panel1.Controls.Add(numericUpDownKFactorPm1);
            panel1.Controls.Add(labelKFactorPm1);
            panel1.Controls.Add(numericUpDownLocationId);
            panel1.Controls.Add(labelLocationId);
            panel1.Dock = DockStyle.Left;
            panel1.Location = new Point(5, 5);
            panel1.Name = "panel1";
            panel1.Padding = new Padding(5);
            panel1.Size = new Size(200, 576);
            panel1.TabIndex = 1;
            // 
            // checkBoxSyncClock
            // 
            checkBoxSyncClock.Checked = true;
            checkBoxSyncClock.CheckState = CheckState.Checked;
            checkBoxSyncClock.Dock = DockStyle.Top;
            checkBoxSyncClock.Location = new Point(5, 286);
            checkBoxSyncClock.Name = "checkBoxSyncClock";
            checkBoxSyncClock.Size = new Size(190, 24);
            checkBoxSyncClock.TabIndex = 13;
            checkBoxSyncClock.Text = "Sync Device Clock with PC";
            checkBoxSyncClock.UseVisualStyleBackColor = true;
            resources.ApplyResources(checkBoxSyncClock, "checkBoxSyncClock");
            // 
            // panel2
            // 
            panel2.Dock = DockStyle.Top;
            panel2.Location = new Point(5, 281);
            panel2.Name = "panel2";
            panel2.Size = new Size(190, 5);
            panel2.TabIndex = 12;
            // 
            // numericUpDownKFactorTsp
            // 
            numericUpDownKFactorTsp.DecimalPlaces = 2;
            numericUpDownKFactorTsp.Dock = DockStyle.Top;
            numericUpDownKFactorTsp.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            numericUpDownKFactorTsp.Location = new Point(5, 258);
            numericUpDownKFactorTsp.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            numericUpDownKFactorTsp.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
            numericUpDownKFactorTsp.Name = "numericUpDownKFactorTsp";
            numericUpDownKFactorTsp.Size = new Size(190, 23);
            numericUpDownKFactorTsp.TabIndex = 11;
            numericUpDownKFactorTsp.TextAlign = HorizontalAlignment.Center;
            numericUpDownKFactorTsp.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // labelKFactorTsp
            // 
            labelKFactorTsp.Dock = DockStyle.Top;
            labelKFactorTsp.Location = new Point(5, 235);
            labelKFactorTsp.Name = "labelKFactorTsp";
            labelKFactorTsp.Size = new Size(190, 23);
            labelKFactorTsp.TabIndex = 10;
            labelKFactorTsp.Text = "K-Factor TSP";
            labelKFactorTsp.TextAlign = ContentAlignment.BottomLeft;
            resources.ApplyResources(labelKFactorTsp, "labelKFactorTsp");
            // 
            // numericUpDownKFactorPm10
            // 
            numericUpDownKFactorPm10.DecimalPlaces = 2;
            numericUpDownKFactorPm10.Dock = DockStyle.Top;
            numericUpDownKFactorPm10.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            numericUpDownKFactorPm10.Location = new Point(5, 212);
            numericUpDownKFactorPm10.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            numericUpDownKFactorPm10.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
            numericUpDownKFactorPm10.Name = "numericUpDownKFactorPm10";
            numericUpDownKFactorPm10.Size = new Size(190, 23);
            numericUpDownKFactorPm10.TabIndex = 9;
            numericUpDownKFactorPm10.TextAlign = HorizontalAlignment.Center;
            numericUpDownKFactorPm10.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // labelKFactorPm10
            // 
            labelKFactorPm10.Dock = DockStyle.Top;
            labelKFactorPm10.Location = new Point(5, 189);
            labelKFactorPm10.Name = "labelKFactorPm10";
            labelKFactorPm10.Size = new Size(190, 23);
            labelKFactorPm10.TabIndex = 8;
            labelKFactorPm10.Text = "K-Factor PM10";
            labelKFactorPm10.TextAlign = ContentAlignment.BottomLeft;
            resources.ApplyResources(labelKFactorPm10, "labelKFactorPm10");
            // 
            // numericUpDownKFactorPm4
            // 
            numericUpDownKFactorPm4.DecimalPlaces = 2;
            numericUpDownKFactorPm4.Dock = DockStyle.Top;
            numericUpDownKFactorPm4.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            numericUpDownKFactorPm4.Location = new Point(5, 166);
            numericUpDownKFactorPm4.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            numericUpDownKFactorPm4.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
            numericUpDownKFactorPm4.Name = "numericUpDownKFactorPm4";
            numericUpDownKFactorPm4.Size = new Size(190, 23);
            numericUpDownKFactorPm4.TabIndex = 7;
            numericUpDownKFactorPm4.TextAlign = HorizontalAlignment.Center;
            numericUpDownKFactorPm4.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // labelKFactorPm4
            // 
            labelKFactorPm4.Dock = DockStyle.Top;
            labelKFactorPm4.Location = new Point(5, 143);
            labelKFactorPm4.Name = "labelKFactorPm4";
            labelKFactorPm4.Size = new Size(190, 23);
            labelKFactorPm4.TabIndex = 6;
            labelKFactorPm4.Text = "K-Factor PM4";
            labelKFactorPm4.TextAlign = ContentAlignment.BottomLeft;
            resources.ApplyResources(labelKFactorPm4, "labelKFactorPm4");
            // 
            // numericUpDownKFactorPm25
            // 
            numericUpDownKFactorPm25.DecimalPlaces = 2;
            numericUpDownKFactorPm25.Dock = DockStyle.Top;
            numericUpDownKFactorPm25.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            numericUpDownKFactorPm25.Location = new Point(5, 120);
            numericUpDownKFactorPm25.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            numericUpDownKFactorPm25.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
            numericUpDownKFactorPm25.Name = "numericUpDownKFactorPm25";
            numericUpDownKFactorPm25.Size = new Size(190, 23);
            numericUpDownKFactorPm25.TabIndex = 5;
            numericUpDownKFactorPm25.TextAlign = HorizontalAlignment.Center;
            numericUpDownKFactorPm25.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // labelKFactorPm25
            // 
            labelKFactorPm25.Dock = DockStyle.Top;
            labelKFactorPm25.Location = new Point(5, 97);
            labelKFactorPm25.Name = "labelKFactorPm25";
            labelKFactorPm25.Size = new Size(190, 23);
            labelKFactorPm25.TabIndex = 4;
            labelKFactorPm25.Text = "K-Factor PM2.5";
            labelKFactorPm25.TextAlign = ContentAlignment.BottomLeft;
            resources.ApplyResources(labelKFactorPm25, "labelKFactorPm25");
            // 
            // numericUpDownKFactorPm1
            // 
            numericUpDownKFactorPm1.DecimalPlaces = 2;
            numericUpDownKFactorPm1.Dock = DockStyle.Top;
            numericUpDownKFactorPm1.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            numericUpDownKFactorPm1.Location = new Point(5, 74);
            numericUpDownKFactorPm1.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            numericUpDownKFactorPm1.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
            numericUpDownKFactorPm1.Name = "numericUpDownKFactorPm1";
            numericUpDownKFactorPm1.Size = new Size(190, 23);
            numericUpDownKFactorPm1.TabIndex = 3;
            numericUpDownKFactorPm1.TextAlign = HorizontalAlignment.Center;
            numericUpDownKFactorPm1.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // labelKFactorPm1
            // 
            labelKFactorPm1.Dock = DockStyle.Top;
            labelKFactorPm1.Location = new Point(5, 51);
            labelKFactorPm1.Name = "labelKFactorPm1";
            labelKFactorPm1.Size = new Size(190, 23);
            labelKFactorPm1.TabIndex = 2;
            labelKFactorPm1.Text = "K-Factor PM1";
            labelKFactorPm1.TextAlign = ContentAlignment.BottomLeft;
            resources.ApplyResources(labelKFactorPm1, "labelKFactorPm1");
            // 
            // numericUpDownLocationId
            // 
            numericUpDownLocationId.Dock = DockStyle.Top;
            numericUpDownLocationId.Location = new Point(5, 28);
            numericUpDownLocationId.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            numericUpDownLocationId.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDownLocationId.Name = "numericUpDownLocationId";
            numericUpDownLocationId.Size = new Size(190, 23);
            numericUpDownLocationId.TabIndex = 1;
            numericUpDownLocationId.TextAlign = HorizontalAlignment.Center;
            numericUpDownLocationId.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // labelLocationId
            // 
            labelLocationId.Dock = DockStyle.Top;
            labelLocationId.Location = new Point(5, 5);
            labelLocationId.Name = "labelLocationId";
            labelLocationId.Size = new Size(190, 23);
            labelLocationId.TabIndex = 0;
            labelLocationId.Text = "Location ID";
            labelLocationId.TextAlign = ContentAlignment.BottomLeft;
            resources.ApplyResources(labelLocationId, "labelLocationId");
            // 
            // Model831SettingsUserControl
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(panelMain);
            Name = "Model831SettingsUserControl";
            Size = new Size(644, 586);
            panelMain.ResumeLayout(false);
            panel1.ResumeLayout(false);
            ((ISupportInitialize)numericUpDownKFactorTsp).EndInit();
            ((ISupportInitialize)numericUpDownKFactorPm10).EndInit();
            ((ISupportInitialize)numericUpDownKFactorPm4).EndInit();
            ((ISupportInitialize)numericUpDownKFactorPm25).EndInit();
            ((ISupportInitialize)numericUpDownKFactorPm1).EndInit();
            ((ISupportInitialize)numericUpDownLocationId).EndInit();
            ResumeLayout(false);
        }
    }
}
