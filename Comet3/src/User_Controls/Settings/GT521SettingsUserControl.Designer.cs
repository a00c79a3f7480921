namespace Comet3.User_Controls.Settings
{
    partial class GT521SettingsUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GT521SettingsUserControl));
            this.panelMain = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.labelTempAlarmUnit = new System.Windows.Forms.Label();
            this.numericUpDownTempAlarm = new System.Windows.Forms.NumericUpDown();
            this.labelTempAlarm = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.numericUpDownCh2HighHigh = new System.Windows.Forms.NumericUpDown();
            this.labelCh2HighHigh = new System.Windows.Forms.Label();
            this.numericUpDownCh2High = new System.Windows.Forms.NumericUpDown();
            this.labelCh2High = new System.Windows.Forms.Label();
            this.labelCh2SizeValue = new System.Windows.Forms.Label();
            this.labelCh2Size = new System.Windows.Forms.Label();
            this.numericUpDownCh1HighHigh = new System.Windows.Forms.NumericUpDown();
            this.labelCh1HighHigh = new System.Windows.Forms.Label();
            this.numericUpDownCh1High = new System.Windows.Forms.NumericUpDown();
            this.labelCh1High = new System.Windows.Forms.Label();
            this.labelCh1SizeValue = new System.Windows.Forms.Label();
            this.labelCh1Size = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkBoxSyncClock = new System.Windows.Forms.CheckBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.checkBoxAutoRecordReport = new System.Windows.Forms.CheckBox();
            this.numericUpDownHoldTime = new System.Windows.Forms.NumericUpDown();
            this.labelHoldTime = new System.Windows.Forms.Label();
            this.numericUpDownSampleTime = new System.Windows.Forms.NumericUpDown();
            this.labelSampleTime = new System.Windows.Forms.Label();
            this.labelFirmwareValue = new System.Windows.Forms.Label();
            this.labelFirmware = new System.Windows.Forms.Label();
            this.numericUpDownLocationId = new System.Windows.Forms.NumericUpDown();
            this.labelLocationId = new System.Windows.Forms.Label();
            this.panelMain.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTempAlarm)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCh2HighHigh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCh2High)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCh1HighHigh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCh1High)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHoldTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSampleTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLocationId)).BeginInit();
            this.SuspendLayout();
            //
            // panelMain
            //
            this.panelMain.Controls.Add(this.panel3);
            this.panelMain.Controls.Add(this.panel2);
            this.panelMain.Controls.Add(this.panel1);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Padding = new System.Windows.Forms.Padding(5);
            this.panelMain.Size = new System.Drawing.Size(644, 586);
            this.panelMain.TabIndex = 0;
            //
            // panel3
            //
            this.panel3.Controls.Add(this.labelTempAlarmUnit);
            this.panel3.Controls.Add(this.numericUpDownTempAlarm);
            this.panel3.Controls.Add(this.labelTempAlarm);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(405, 5);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(5);
            this.panel3.Size = new System.Drawing.Size(200, 576);
            this.panel3.TabIndex = 3;
            //
            // labelTempAlarmUnit
            //
            this.labelTempAlarmUnit.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTempAlarmUnit.Location = new System.Drawing.Point(5, 51);
            this.labelTempAlarmUnit.Name = "labelTempAlarmUnit";
            this.labelTempAlarmUnit.Size = new System.Drawing.Size(190, 23);
            this.labelTempAlarmUnit.TabIndex = 2;
            this.labelTempAlarmUnit.Text = "";
            this.labelTempAlarmUnit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // numericUpDownTempAlarm
            //
            this.numericUpDownTempAlarm.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownTempAlarm.Location = new System.Drawing.Point(5, 28);
            this.numericUpDownTempAlarm.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericUpDownTempAlarm.Name = "numericUpDownTempAlarm";
            this.numericUpDownTempAlarm.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownTempAlarm.TabIndex = 1;
            this.numericUpDownTempAlarm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // labelTempAlarm
            //
            this.labelTempAlarm.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTempAlarm.Location = new System.Drawing.Point(5, 5);
            this.labelTempAlarm.Name = "labelTempAlarm";
            this.labelTempAlarm.Size = new System.Drawing.Size(190, 23);
            this.labelTempAlarm.TabIndex = 0;
            this.labelTempAlarm.Text = "Temperature Alarm";
            this.labelTempAlarm.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.labelTempAlarm, "labelTempAlarm");
            //
            // panel2
            //
            this.panel2.Controls.Add(this.numericUpDownCh2HighHigh);
            this.panel2.Controls.Add(this.labelCh2HighHigh);
            this.panel2.Controls.Add(this.numericUpDownCh2High);
            this.panel2.Controls.Add(this.labelCh2High);
            this.panel2.Controls.Add(this.labelCh2SizeValue);
            this.panel2.Controls.Add(this.labelCh2Size);
            this.panel2.Controls.Add(this.numericUpDownCh1HighHigh);
            this.panel2.Controls.Add(this.labelCh1HighHigh);
            this.panel2.Controls.Add(this.numericUpDownCh1High);
            this.panel2.Controls.Add(this.labelCh1High);
            this.panel2.Controls.Add(this.labelCh1SizeValue);
            this.panel2.Controls.Add(this.labelCh1Size);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(205, 5);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(5);
            this.panel2.Size = new System.Drawing.Size(200, 576);
            this.panel2.TabIndex = 2;
            //
            // numericUpDownCh2HighHigh
            //
            this.numericUpDownCh2HighHigh.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownCh2HighHigh.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericUpDownCh2HighHigh.Location = new System.Drawing.Point(5, 258);
            this.numericUpDownCh2HighHigh.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.numericUpDownCh2HighHigh.Name = "numericUpDownCh2HighHigh";
            this.numericUpDownCh2HighHigh.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownCh2HighHigh.TabIndex = 11;
            this.numericUpDownCh2HighHigh.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // labelCh2HighHigh
            //
            this.labelCh2HighHigh.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelCh2HighHigh.Location = new System.Drawing.Point(5, 235);
            this.labelCh2HighHigh.Name = "labelCh2HighHigh";
            this.labelCh2HighHigh.Size = new System.Drawing.Size(190, 23);
            this.labelCh2HighHigh.TabIndex = 10;
            this.labelCh2HighHigh.Text = "Ch2 HighHigh Alarm";
            this.labelCh2HighHigh.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.labelCh2HighHigh, "labelCh2HighHigh");
            //
            // numericUpDownCh2High
            //
            this.numericUpDownCh2High.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownCh2High.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericUpDownCh2High.Location = new System.Drawing.Point(5, 212);
            this.numericUpDownCh2High.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.numericUpDownCh2High.Name = "numericUpDownCh2High";
            this.numericUpDownCh2High.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownCh2High.TabIndex = 9;
            this.numericUpDownCh2High.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // labelCh2High
            //
            this.labelCh2High.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelCh2High.Location = new System.Drawing.Point(5, 189);
            this.labelCh2High.Name = "labelCh2High";
            this.labelCh2High.Size = new System.Drawing.Size(190, 23);
            this.labelCh2High.TabIndex = 8;
            this.labelCh2High.Text = "Ch2 High Alarm";
            this.labelCh2High.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.labelCh2High, "labelCh2High");
            //
            // labelCh2SizeValue
            //
            this.labelCh2SizeValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelCh2SizeValue.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelCh2SizeValue.Location = new System.Drawing.Point(5, 166);
            this.labelCh2SizeValue.Name = "labelCh2SizeValue";
            this.labelCh2SizeValue.Size = new System.Drawing.Size(190, 23);
            this.labelCh2SizeValue.TabIndex = 7;
            this.labelCh2SizeValue.Text = "-";
            this.labelCh2SizeValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // labelCh2Size
            //
            this.labelCh2Size.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelCh2Size.Location = new System.Drawing.Point(5, 143);
            this.labelCh2Size.Name = "labelCh2Size";
            this.labelCh2Size.Size = new System.Drawing.Size(190, 23);
            this.labelCh2Size.TabIndex = 6;
            this.labelCh2Size.Text = "Channel 2 Size";
            this.labelCh2Size.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.labelCh2Size, "labelCh2Size");
            //
            // numericUpDownCh1HighHigh
            //
            this.numericUpDownCh1HighHigh.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownCh1HighHigh.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericUpDownCh1HighHigh.Location = new System.Drawing.Point(5, 120);
            this.numericUpDownCh1HighHigh.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.numericUpDownCh1HighHigh.Name = "numericUpDownCh1HighHigh";
            this.numericUpDownCh1HighHigh.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownCh1HighHigh.TabIndex = 5;
            this.numericUpDownCh1HighHigh.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // labelCh1HighHigh
            //
            this.labelCh1HighHigh.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelCh1HighHigh.Location = new System.Drawing.Point(5, 97);
            this.labelCh1HighHigh.Name = "labelCh1HighHigh";
            this.labelCh1HighHigh.Size = new System.Drawing.Size(190, 23);
            this.labelCh1HighHigh.TabIndex = 4;
            this.labelCh1HighHigh.Text = "Ch1 HighHigh Alarm";
            this.labelCh1HighHigh.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.labelCh1HighHigh, "labelCh1HighHigh");
            //
            // numericUpDownCh1High
            //
            this.numericUpDownCh1High.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownCh1High.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericUpDownCh1High.Location = new System.Drawing.Point(5, 74);
            this.numericUpDownCh1High.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.numericUpDownCh1High.Name = "numericUpDownCh1High";
            this.numericUpDownCh1High.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownCh1High.TabIndex = 3;
            this.numericUpDownCh1High.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // labelCh1High
            //
            this.labelCh1High.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelCh1High.Location = new System.Drawing.Point(5, 51);
            this.labelCh1High.Name = "labelCh1High";
            this.labelCh1High.Size = new System.Drawing.Size(190, 23);
            this.labelCh1High.TabIndex = 2;
            this.labelCh1High.Text = "Ch1 High Alarm";
            this.labelCh1High.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.labelCh1High, "labelCh1High");
            //
            // labelCh1SizeValue
            //
            this.labelCh1SizeValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelCh1SizeValue.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelCh1SizeValue.Location = new System.Drawing.Point(5, 28);
            this.labelCh1SizeValue.Name = "labelCh1SizeValue";
            this.labelCh1SizeValue.Size = new System.Drawing.Size(190, 23);
            this.labelCh1SizeValue.TabIndex = 1;
            this.labelCh1SizeValue.Text = "-";
            this.labelCh1SizeValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // labelCh1Size
            //
            this.labelCh1Size.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelCh1Size.Location = new System.Drawing.Point(5, 5);
            this.labelCh1Size.Name = "labelCh1Size";
            this.labelCh1Size.Size = new System.Drawing.Size(190, 23);
            this.labelCh1Size.TabIndex = 0;
            this.labelCh1Size.Text = "Channel 1 Size";
            this.labelCh1Size.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.labelCh1Size, "labelCh1Size");
            //
            // panel1
            //
            this.panel1.Controls.Add(this.checkBoxSyncClock);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.checkBoxAutoRecordReport);
            this.panel1.Controls.Add(this.numericUpDownHoldTime);
            this.panel1.Controls.Add(this.labelHoldTime);
            this.panel1.Controls.Add(this.numericUpDownSampleTime);
            this.panel1.Controls.Add(this.labelSampleTime);
            this.panel1.Controls.Add(this.labelFirmwareValue);
            this.panel1.Controls.Add(this.labelFirmware);
            this.panel1.Controls.Add(this.numericUpDownLocationId);
            this.panel1.Controls.Add(this.labelLocationId);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(5, 5);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(5);
            this.panel1.Size = new System.Drawing.Size(200, 576);
            this.panel1.TabIndex = 1;
            //
            // checkBoxSyncClock
            //
            this.checkBoxSyncClock.Checked = true;
            this.checkBoxSyncClock.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSyncClock.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxSyncClock.Location = new System.Drawing.Point(5, 221);
            this.checkBoxSyncClock.Name = "checkBoxSyncClock";
            this.checkBoxSyncClock.Size = new System.Drawing.Size(190, 24);
            this.checkBoxSyncClock.TabIndex = 10;
            this.checkBoxSyncClock.Text = "Sync Device Clock with PC";
            this.checkBoxSyncClock.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.checkBoxSyncClock, "checkBoxSyncClock");
            //
            // panel4
            //
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(5, 216);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(190, 5);
            this.panel4.TabIndex = 9;
            //
            // checkBoxAutoRecordReport
            //
            this.checkBoxAutoRecordReport.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxAutoRecordReport.Location = new System.Drawing.Point(5, 192);
            this.checkBoxAutoRecordReport.Name = "checkBoxAutoRecordReport";
            this.checkBoxAutoRecordReport.Size = new System.Drawing.Size(190, 24);
            this.checkBoxAutoRecordReport.TabIndex = 8;
            this.checkBoxAutoRecordReport.Text = "Auto Record Report";
            this.checkBoxAutoRecordReport.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.checkBoxAutoRecordReport, "checkBoxAutoRecordReport");
            //
            // numericUpDownHoldTime
            //
            this.numericUpDownHoldTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownHoldTime.Location = new System.Drawing.Point(5, 166);
            this.numericUpDownHoldTime.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.numericUpDownHoldTime.Name = "numericUpDownHoldTime";
            this.numericUpDownHoldTime.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownHoldTime.TabIndex = 7;
            this.numericUpDownHoldTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // labelHoldTime
            //
            this.labelHoldTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelHoldTime.Location = new System.Drawing.Point(5, 143);
            this.labelHoldTime.Name = "labelHoldTime";
            this.labelHoldTime.Size = new System.Drawing.Size(190, 23);
            this.labelHoldTime.TabIndex = 6;
            this.labelHoldTime.Text = "Hold Time (sec)";
            this.labelHoldTime.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.labelHoldTime, "labelHoldTime");
            //
            // numericUpDownSampleTime
            //
            this.numericUpDownSampleTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownSampleTime.Location = new System.Drawing.Point(5, 120);
            this.numericUpDownSampleTime.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.numericUpDownSampleTime.Minimum = new decimal(new int[] { 6, 0, 0, 0 });
            this.numericUpDownSampleTime.Name = "numericUpDownSampleTime";
            this.numericUpDownSampleTime.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownSampleTime.TabIndex = 5;
            this.numericUpDownSampleTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownSampleTime.Value = new decimal(new int[] { 60, 0, 0, 0 });
            //
            // labelSampleTime
            //
            this.labelSampleTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSampleTime.Location = new System.Drawing.Point(5, 97);
            this.labelSampleTime.Name = "labelSampleTime";
            this.labelSampleTime.Size = new System.Drawing.Size(190, 23);
            this.labelSampleTime.TabIndex = 4;
            this.labelSampleTime.Text = "Sample Time (sec)";
            this.labelSampleTime.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.labelSampleTime, "labelSampleTime");
            //
            // labelFirmwareValue
            //
            this.labelFirmwareValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelFirmwareValue.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelFirmwareValue.Location = new System.Drawing.Point(5, 74);
            this.labelFirmwareValue.Name = "labelFirmwareValue";
            this.labelFirmwareValue.Size = new System.Drawing.Size(190, 23);
            this.labelFirmwareValue.TabIndex = 3;
            this.labelFirmwareValue.Text = "-";
            this.labelFirmwareValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // labelFirmware
            //
            this.labelFirmware.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelFirmware.Location = new System.Drawing.Point(5, 51);
            this.labelFirmware.Name = "labelFirmware";
            this.labelFirmware.Size = new System.Drawing.Size(190, 23);
            this.labelFirmware.TabIndex = 2;
            this.labelFirmware.Text = "Firmware Version";
            this.labelFirmware.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.labelFirmware, "labelFirmware");
            //
            // numericUpDownLocationId
            //
            this.numericUpDownLocationId.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownLocationId.Location = new System.Drawing.Point(5, 28);
            this.numericUpDownLocationId.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.numericUpDownLocationId.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownLocationId.Name = "numericUpDownLocationId";
            this.numericUpDownLocationId.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownLocationId.TabIndex = 1;
            this.numericUpDownLocationId.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownLocationId.Value = new decimal(new int[] { 1, 0, 0, 0 });
            //
            // labelLocationId
            //
            this.labelLocationId.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelLocationId.Location = new System.Drawing.Point(5, 5);
            this.labelLocationId.Name = "labelLocationId";
            this.labelLocationId.Size = new System.Drawing.Size(190, 23);
            this.labelLocationId.TabIndex = 0;
            this.labelLocationId.Text = "Location ID";
            this.labelLocationId.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.labelLocationId, "labelLocationId");
            //
            // GT521SettingsUserControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelMain);
            this.Name = "GT521SettingsUserControl";
            this.Size = new System.Drawing.Size(644, 586);
            this.panelMain.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTempAlarm)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCh2HighHigh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCh2High)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCh1HighHigh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCh1High)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHoldTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSampleTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLocationId)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label labelLocationId;
        private System.Windows.Forms.NumericUpDown numericUpDownLocationId;
        private System.Windows.Forms.Label labelFirmware;
        private System.Windows.Forms.Label labelFirmwareValue;
        private System.Windows.Forms.Label labelSampleTime;
        private System.Windows.Forms.NumericUpDown numericUpDownSampleTime;
        private System.Windows.Forms.Label labelHoldTime;
        private System.Windows.Forms.NumericUpDown numericUpDownHoldTime;
        private System.Windows.Forms.CheckBox checkBoxAutoRecordReport;
        private System.Windows.Forms.CheckBox checkBoxSyncClock;
        private System.Windows.Forms.Label labelCh1Size;
        private System.Windows.Forms.Label labelCh1SizeValue;
        private System.Windows.Forms.Label labelCh1High;
        private System.Windows.Forms.NumericUpDown numericUpDownCh1High;
        private System.Windows.Forms.Label labelCh1HighHigh;
        private System.Windows.Forms.NumericUpDown numericUpDownCh1HighHigh;
        private System.Windows.Forms.Label labelCh2Size;
        private System.Windows.Forms.Label labelCh2SizeValue;
        private System.Windows.Forms.Label labelCh2High;
        private System.Windows.Forms.NumericUpDown numericUpDownCh2High;
        private System.Windows.Forms.Label labelCh2HighHigh;
        private System.Windows.Forms.NumericUpDown numericUpDownCh2HighHigh;
        private System.Windows.Forms.Label labelTempAlarm;
        private System.Windows.Forms.NumericUpDown numericUpDownTempAlarm;
        private System.Windows.Forms.Label labelTempAlarmUnit;
    }
}
