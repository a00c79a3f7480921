using System.ComponentModel;
using System.Windows.Forms;

namespace Comet3.User_Controls.Settings
{
    partial class Aerocet531SSettingsUserControl
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Aerocet531SSettingsUserControl));
            this.panelMain = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.checkBoxSyncClock = new System.Windows.Forms.CheckBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.comboBoxTempUnit = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.comboBoxCountUnit = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.comboBoxSampleMode = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.numericUpDownHoldTime = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.comboBoxMeasurementMode = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBoxReportMode = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.numericUpDownKFactorTSP = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.numericUpDownKFactorPM10 = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.numericUpDownKFactorPM7 = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.numericUpDownKFactorPM4 = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDownKFactorPM25 = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.numericUpDownKFactorPM1 = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDownLocationId = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.panelMain.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHoldTime)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKFactorTSP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKFactorPM10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKFactorPM7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKFactorPM4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKFactorPM25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKFactorPM1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLocationId)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.panel2);
            this.panelMain.Controls.Add(this.panel1);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Padding = new System.Windows.Forms.Padding(5);
            this.panelMain.Size = new System.Drawing.Size(644, 586);
            this.panelMain.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.checkBoxSyncClock);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.comboBoxTempUnit);
            this.panel2.Controls.Add(this.label13);
            this.panel2.Controls.Add(this.comboBoxCountUnit);
            this.panel2.Controls.Add(this.label12);
            this.panel2.Controls.Add(this.comboBoxSampleMode);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Controls.Add(this.numericUpDownHoldTime);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.comboBoxMeasurementMode);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.comboBoxReportMode);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(205, 5);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(5);
            this.panel2.Size = new System.Drawing.Size(200, 576);
            this.panel2.TabIndex = 2;
            // 
            // checkBoxSyncClock
            // 
            this.checkBoxSyncClock.Checked = true;
            this.checkBoxSyncClock.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSyncClock.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxSyncClock.Location = new System.Drawing.Point(5, 286);
            this.checkBoxSyncClock.Name = "checkBoxSyncClock";
            this.checkBoxSyncClock.Size = new System.Drawing.Size(190, 24);
            this.checkBoxSyncClock.TabIndex = 15;
            this.checkBoxSyncClock.Text = "Sync Device Clock with PC";
            this.checkBoxSyncClock.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.checkBoxSyncClock, "checkBoxSyncClock");
            // 
            // panel4
            // 
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(5, 281);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(190, 5);
            this.panel4.TabIndex = 14;
            // 
            // comboBoxTempUnit
            // 
            this.comboBoxTempUnit.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBoxTempUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTempUnit.FormattingEnabled = true;
            this.comboBoxTempUnit.Items.AddRange(new object[] { 
            "0-C",
            "1-F"});
            this.comboBoxTempUnit.Location = new System.Drawing.Point(5, 258);
            this.comboBoxTempUnit.Name = "comboBoxTempUnit";
            this.comboBoxTempUnit.Size = new System.Drawing.Size(190, 23);
            this.comboBoxTempUnit.TabIndex = 13;
            // 
            // label13
            // 
            this.label13.Dock = System.Windows.Forms.DockStyle.Top;
            this.label13.Location = new System.Drawing.Point(5, 235);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(190, 23);
            this.label13.TabIndex = 12;
            this.label13.Text = "Temperature Units";
            this.label13.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label13, "label13");
            // 
            // comboBoxCountUnit
            // 
            this.comboBoxCountUnit.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBoxCountUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCountUnit.FormattingEnabled = true;
            this.comboBoxCountUnit.Items.AddRange(new object[] {
            "0-CF",
            "1-/L",
            "2-TC",
            "3-M3"});
            this.comboBoxCountUnit.Location = new System.Drawing.Point(5, 212);
            this.comboBoxCountUnit.Name = "comboBoxCountUnit";
            this.comboBoxCountUnit.Size = new System.Drawing.Size(190, 23);
            this.comboBoxCountUnit.TabIndex = 11;
            // 
            // label12
            // 
            this.label12.Dock = System.Windows.Forms.DockStyle.Top;
            this.label12.Location = new System.Drawing.Point(5, 189);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(190, 23);
            this.label12.TabIndex = 10;
            this.label12.Text = "Count Units";
            this.label12.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label12, "label12");
            // 
            // comboBoxSampleMode
            // 
            this.comboBoxSampleMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBoxSampleMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSampleMode.FormattingEnabled = true;
            this.comboBoxSampleMode.Items.AddRange(new object[] { 
            "0-Manual",
            "1-Auto"});
            this.comboBoxSampleMode.Location = new System.Drawing.Point(5, 166);
            this.comboBoxSampleMode.Name = "comboBoxSampleMode";
            this.comboBoxSampleMode.Size = new System.Drawing.Size(190, 23);
            this.comboBoxSampleMode.TabIndex = 9;
            // 
            // label11
            // 
            this.label11.Dock = System.Windows.Forms.DockStyle.Top;
            this.label11.Location = new System.Drawing.Point(5, 143);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(190, 23);
            this.label11.TabIndex = 8;
            this.label11.Text = "Sample Mode";
            this.label11.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label11, "label11");
            // 
            // numericUpDownHoldTime
            // 
            this.numericUpDownHoldTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownHoldTime.Location = new System.Drawing.Point(5, 120);
            this.numericUpDownHoldTime.Maximum = new decimal(new int[] { 999, 0, 0, 0});
            this.numericUpDownHoldTime.Name = "numericUpDownHoldTime";
            this.numericUpDownHoldTime.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownHoldTime.TabIndex = 7;
            this.numericUpDownHoldTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label10
            // 
            this.label10.Dock = System.Windows.Forms.DockStyle.Top;
            this.label10.Location = new System.Drawing.Point(5, 97);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(190, 23);
            this.label10.TabIndex = 6;
            this.label10.Text = "Hold Time (Sec.)";
            this.label10.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label10, "label10");
            // 
            // comboBoxMeasurementMode
            // 
            this.comboBoxMeasurementMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBoxMeasurementMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMeasurementMode.FormattingEnabled = true;
            this.comboBoxMeasurementMode.Items.AddRange(new object[] {
            "0-Count",
            "1-Mass"});
            this.comboBoxMeasurementMode.Location = new System.Drawing.Point(5, 74);
            this.comboBoxMeasurementMode.Name = "comboBoxMeasurementMode";
            this.comboBoxMeasurementMode.Size = new System.Drawing.Size(190, 23);
            this.comboBoxMeasurementMode.TabIndex = 5;
            // 
            // label9
            // 
            this.label9.Dock = System.Windows.Forms.DockStyle.Top;
            this.label9.Location = new System.Drawing.Point(5, 51);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(190, 23);
            this.label9.TabIndex = 4;
            this.label9.Text = "Measurement Mode";
            this.label9.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label9, "label9");
            // 
            // comboBoxReportMode
            // 
            this.comboBoxReportMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBoxReportMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxReportMode.FormattingEnabled = true;
            this.comboBoxReportMode.Items.AddRange(new object[] { 
            "0-None",
            "1-CSV",
            "2-Printer"});
            this.comboBoxReportMode.Location = new System.Drawing.Point(5, 28);
            this.comboBoxReportMode.Name = "comboBoxReportMode";
            this.comboBoxReportMode.Size = new System.Drawing.Size(190, 23);
            this.comboBoxReportMode.TabIndex = 3;
            // 
            // label8
            // 
            this.label8.Dock = System.Windows.Forms.DockStyle.Top;
            this.label8.Location = new System.Drawing.Point(5, 5);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(190, 23);
            this.label8.TabIndex = 2;
            this.label8.Text = "Report Mode";
            this.label8.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label8, "label8");
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.numericUpDownKFactorTSP);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.numericUpDownKFactorPM10);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.numericUpDownKFactorPM7);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.numericUpDownKFactorPM4);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.numericUpDownKFactorPM25);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.numericUpDownKFactorPM1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.numericUpDownLocationId);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(5, 5);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(5);
            this.panel1.Size = new System.Drawing.Size(200, 576);
            this.panel1.TabIndex = 1;
            // 
            // numericUpDownKFactorTSP
            // 
            this.numericUpDownKFactorTSP.DecimalPlaces = 2;
            this.numericUpDownKFactorTSP.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownKFactorTSP.Increment = new decimal(new int[] { 1, 0, 0, 131072});
            this.numericUpDownKFactorTSP.Location = new System.Drawing.Point(5, 304);
            this.numericUpDownKFactorTSP.Maximum = new decimal(new int[] { 999999999, 0, 0, 0});
            this.numericUpDownKFactorTSP.Name = "numericUpDownKFactorTSP";
            this.numericUpDownKFactorTSP.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownKFactorTSP.TabIndex = 13;
            this.numericUpDownKFactorTSP.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownKFactorTSP.Value = new decimal(new int[] { 1, 0, 0, 0});
            // 
            // label7
            // 
            this.label7.Dock = System.Windows.Forms.DockStyle.Top;
            this.label7.Location = new System.Drawing.Point(5, 281);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(190, 23);
            this.label7.TabIndex = 12;
            this.label7.Text = "K-Factor TSP";
            this.label7.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label7, "label7");
            // 
            // numericUpDownKFactorPM10
            // 
            this.numericUpDownKFactorPM10.DecimalPlaces = 2;
            this.numericUpDownKFactorPM10.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownKFactorPM10.Increment = new decimal(new int[] { 1, 0, 0, 131072});
            this.numericUpDownKFactorPM10.Location = new System.Drawing.Point(5, 258);
            this.numericUpDownKFactorPM10.Maximum = new decimal(new int[] { 999999999, 0, 0, 0});
            this.numericUpDownKFactorPM10.Name = "numericUpDownKFactorPM10";
            this.numericUpDownKFactorPM10.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownKFactorPM10.TabIndex = 11;
            this.numericUpDownKFactorPM10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownKFactorPM10.Value = new decimal(new int[] { 1, 0, 0, 0});
            // 
            // label6
            // 
            this.label6.Dock = System.Windows.Forms.DockStyle.Top;
            this.label6.Location = new System.Drawing.Point(5, 235);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(190, 23);
            this.label6.TabIndex = 10;
            this.label6.Text = "K-Factor PM10";
            this.label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label6, "label6");
            // 
            // numericUpDownKFactorPM7
            // 
            this.numericUpDownKFactorPM7.DecimalPlaces = 2;
            this.numericUpDownKFactorPM7.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownKFactorPM7.Increment = new decimal(new int[] { 1, 0, 0, 131072});
            this.numericUpDownKFactorPM7.Location = new System.Drawing.Point(5, 212);
            this.numericUpDownKFactorPM7.Maximum = new decimal(new int[] { 999999999, 0, 0, 0});
            this.numericUpDownKFactorPM7.Name = "numericUpDownKFactorPM7";
            this.numericUpDownKFactorPM7.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownKFactorPM7.TabIndex = 9;
            this.numericUpDownKFactorPM7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownKFactorPM7.Value = new decimal(new int[] { 1, 0, 0, 0});
            // 
            // label5
            // 
            this.label5.Dock = System.Windows.Forms.DockStyle.Top;
            this.label5.Location = new System.Drawing.Point(5, 189);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(190, 23);
            this.label5.TabIndex = 8;
            this.label5.Text = "K-Factor PM7";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label5, "label5");
            // 
            // numericUpDownKFactorPM4
            // 
            this.numericUpDownKFactorPM4.DecimalPlaces = 2;
            this.numericUpDownKFactorPM4.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownKFactorPM4.Increment = new decimal(new int[] { 1, 0, 0, 131072});
            this.numericUpDownKFactorPM4.Location = new System.Drawing.Point(5, 166);
            this.numericUpDownKFactorPM4.Maximum = new decimal(new int[] { 999999999, 0, 0, 0});
            this.numericUpDownKFactorPM4.Name = "numericUpDownKFactorPM4";
            this.numericUpDownKFactorPM4.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownKFactorPM4.TabIndex = 7;
            this.numericUpDownKFactorPM4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownKFactorPM4.Value = new decimal(new int[] { 1, 0, 0, 0});
            // 
            // label4
            // 
            this.label4.Dock = System.Windows.Forms.DockStyle.Top;
            this.label4.Location = new System.Drawing.Point(5, 143);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(190, 23);
            this.label4.TabIndex = 6;
            this.label4.Text = "K-Factor PM4";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label4, "label4");
            // 
            // numericUpDownKFactorPM25
            // 
            this.numericUpDownKFactorPM25.DecimalPlaces = 2;
            this.numericUpDownKFactorPM25.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownKFactorPM25.Increment = new decimal(new int[] { 1, 0, 0, 131072});
            this.numericUpDownKFactorPM25.Location = new System.Drawing.Point(5, 120);
            this.numericUpDownKFactorPM25.Maximum = new decimal(new int[] { 999999999, 0, 0, 0});
            this.numericUpDownKFactorPM25.Name = "numericUpDownKFactorPM25";
            this.numericUpDownKFactorPM25.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownKFactorPM25.TabIndex = 5;
            this.numericUpDownKFactorPM25.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownKFactorPM25.Value = new decimal(new int[] { 1, 0, 0, 0});
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Top;
            this.label3.Location = new System.Drawing.Point(5, 97);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(190, 23);
            this.label3.TabIndex = 4;
            this.label3.Text = "K-Factor PM2.5";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label3, "label3");
            // 
            // numericUpDownKFactorPM1
            // 
            this.numericUpDownKFactorPM1.DecimalPlaces = 2;
            this.numericUpDownKFactorPM1.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownKFactorPM1.Increment = new decimal(new int[] { 1, 0, 0, 131072});
            this.numericUpDownKFactorPM1.Location = new System.Drawing.Point(5, 74);
            this.numericUpDownKFactorPM1.Maximum = new decimal(new int[] { 999999999, 0, 0, 0});
            this.numericUpDownKFactorPM1.Name = "numericUpDownKFactorPM1";
            this.numericUpDownKFactorPM1.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownKFactorPM1.TabIndex = 3;
            this.numericUpDownKFactorPM1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownKFactorPM1.Value = new decimal(new int[] { 1, 0, 0, 0});
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Location = new System.Drawing.Point(5, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(190, 23);
            this.label2.TabIndex = 2;
            this.label2.Text = "K-Factor PM1";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label2, "label2");
            // 
            // numericUpDownLocationId
            // 
            this.numericUpDownLocationId.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownLocationId.Location = new System.Drawing.Point(5, 28);
            this.numericUpDownLocationId.Maximum = new decimal(new int[] { 999, 0, 0, 0});
            this.numericUpDownLocationId.Minimum = new decimal(new int[] { 1, 0, 0, 0});
            this.numericUpDownLocationId.Name = "numericUpDownLocationId";
            this.numericUpDownLocationId.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownLocationId.TabIndex = 1;
            this.numericUpDownLocationId.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownLocationId.Value = new decimal(new int[] { 1, 0, 0, 0});
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(5, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(190, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Location ID";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label1, "label1");
            // 
            // Aerocet531SSettingsUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelMain);
            this.Name = "Aerocet531SSettingsUserControl";
            this.Size = new System.Drawing.Size(644, 586);
            this.panelMain.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHoldTime)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKFactorTSP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKFactorPM10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKFactorPM7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKFactorPM4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKFactorPM25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKFactorPM1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLocationId)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private IContainer components;
        private Panel panelMain;
        private Panel panel1;
        private Label label1;
        private NumericUpDown numericUpDownLocationId;
        private Label label2;
        private NumericUpDown numericUpDownKFactorPM1;
        private Label label3;
        private NumericUpDown numericUpDownKFactorPM25;
        private Label label4;
        private NumericUpDown numericUpDownKFactorPM4;
        private Label label5;
        private NumericUpDown numericUpDownKFactorPM7;
        private Label label6;
        private NumericUpDown numericUpDownKFactorPM10;
        private Label label7;
        private NumericUpDown numericUpDownKFactorTSP;
        private Panel panel2;
        private Label label8;
        private ComboBox comboBoxReportMode;
        private Label label9;
        private ComboBox comboBoxMeasurementMode;
        private Label label10;
        private NumericUpDown numericUpDownHoldTime;
        private Label label11;
        private ComboBox comboBoxSampleMode;
        private Label label12;
        private ComboBox comboBoxCountUnit;
        private Label label13;
        private ComboBox comboBoxTempUnit;
        private Panel panel4;
        private CheckBox checkBoxSyncClock;
    }
}
