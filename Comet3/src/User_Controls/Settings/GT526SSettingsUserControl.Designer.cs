namespace Comet3.User_Controls.Settings
{
    partial class GT526SSettingsUserControl
    {
        /// <summary> Required designer variable. </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Panel panel1;

        // UI Controls
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericUpDownLocationId;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDownSampleTime;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numericUpDownHoldTime;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericUpDownSampleCount;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBoxCountUnit;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboBoxTempUnit;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBoxPortMode;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox checkBoxAlarmMode;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comboBoxAlarmSize1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown numericUpDownAlarmLimit1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox comboBoxAlarmSize2;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown numericUpDownAlarmLimit2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.CheckBox checkBoxSyncClock;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GT526SSettingsUserControl));
            this.panelMain = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.checkBoxSyncClock = new System.Windows.Forms.CheckBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.numericUpDownAlarmLimit2 = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.comboBoxAlarmSize2 = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.numericUpDownAlarmLimit1 = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBoxAlarmSize1 = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.checkBoxAlarmMode = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.comboBoxPortMode = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxTempUnit = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxCountUnit = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.numericUpDownSampleCount = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDownHoldTime = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.numericUpDownSampleTime = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDownLocationId = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.panelMain.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarmLimit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarmLimit1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSampleCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHoldTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSampleTime)).BeginInit();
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
            this.panel2.Controls.Add(this.numericUpDownAlarmLimit2);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Controls.Add(this.comboBoxAlarmSize2);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.numericUpDownAlarmLimit1);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.comboBoxAlarmSize1);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.checkBoxAlarmMode);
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
            this.checkBoxSyncClock.Location = new System.Drawing.Point(5, 228);
            this.checkBoxSyncClock.Name = "checkBoxSyncClock";
            this.checkBoxSyncClock.Size = new System.Drawing.Size(190, 24);
            this.checkBoxSyncClock.TabIndex = 21;
            this.checkBoxSyncClock.Text = "Sync Device Clock with PC";
            this.checkBoxSyncClock.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.checkBoxSyncClock, "checkBoxSyncClock");
            // 
            // panel4
            // 
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(5, 223);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(190, 5);
            this.panel4.TabIndex = 20;
            // 
            // numericUpDownAlarmLimit2
            // 
            this.numericUpDownAlarmLimit2.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownAlarmLimit2.Location = new System.Drawing.Point(5, 200);
            this.numericUpDownAlarmLimit2.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.numericUpDownAlarmLimit2.Name = "numericUpDownAlarmLimit2";
            this.numericUpDownAlarmLimit2.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownAlarmLimit2.TabIndex = 19;
            this.numericUpDownAlarmLimit2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label11
            // 
            this.label11.Dock = System.Windows.Forms.DockStyle.Top;
            this.label11.Location = new System.Drawing.Point(5, 177);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(190, 23);
            this.label11.TabIndex = 18;
            this.label11.Text = "Alarm Limit 2";
            this.label11.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label11, "label11");
            // 
            // comboBoxAlarmSize2
            // 
            this.comboBoxAlarmSize2.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBoxAlarmSize2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAlarmSize2.FormattingEnabled = true;
            this.comboBoxAlarmSize2.Location = new System.Drawing.Point(5, 154);
            this.comboBoxAlarmSize2.Name = "comboBoxAlarmSize2";
            this.comboBoxAlarmSize2.Size = new System.Drawing.Size(190, 23);
            this.comboBoxAlarmSize2.TabIndex = 17;
            // 
            // label10
            // 
            this.label10.Dock = System.Windows.Forms.DockStyle.Top;
            this.label10.Location = new System.Drawing.Point(5, 131);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(190, 23);
            this.label10.TabIndex = 16;
            this.label10.Text = "Alarm Size 2";
            this.label10.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label10, "label10");
            // 
            // numericUpDownAlarmLimit1
            // 
            this.numericUpDownAlarmLimit1.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownAlarmLimit1.Location = new System.Drawing.Point(5, 108);
            this.numericUpDownAlarmLimit1.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.numericUpDownAlarmLimit1.Name = "numericUpDownAlarmLimit1";
            this.numericUpDownAlarmLimit1.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownAlarmLimit1.TabIndex = 15;
            this.numericUpDownAlarmLimit1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label9
            // 
            this.label9.Dock = System.Windows.Forms.DockStyle.Top;
            this.label9.Location = new System.Drawing.Point(5, 85);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(190, 23);
            this.label9.TabIndex = 14;
            this.label9.Text = "Alarm Limit 1";
            this.label9.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label9, "label9");
            // 
            // comboBoxAlarmSize1
            // 
            this.comboBoxAlarmSize1.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBoxAlarmSize1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAlarmSize1.FormattingEnabled = true;
            this.comboBoxAlarmSize1.Location = new System.Drawing.Point(5, 62);
            this.comboBoxAlarmSize1.Name = "comboBoxAlarmSize1";
            this.comboBoxAlarmSize1.Size = new System.Drawing.Size(190, 23);
            this.comboBoxAlarmSize1.TabIndex = 13;
            // 
            // label8
            // 
            this.label8.Dock = System.Windows.Forms.DockStyle.Top;
            this.label8.Location = new System.Drawing.Point(5, 39);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(190, 23);
            this.label8.TabIndex = 12;
            this.label8.Text = "Alarm Size 1";
            this.label8.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label8, "label8");
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(5, 29);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(190, 10);
            this.panel3.TabIndex = 11;
            // 
            // checkBoxAlarmMode
            // 
            this.checkBoxAlarmMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxAlarmMode.Location = new System.Drawing.Point(5, 5);
            this.checkBoxAlarmMode.Name = "checkBoxAlarmMode";
            this.checkBoxAlarmMode.Size = new System.Drawing.Size(190, 24);
            this.checkBoxAlarmMode.TabIndex = 10;
            this.checkBoxAlarmMode.Text = "Alarm Mode";
            this.checkBoxAlarmMode.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.checkBoxAlarmMode, "checkBoxAlarmMode");
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.comboBoxPortMode);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.comboBoxTempUnit);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.comboBoxCountUnit);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.numericUpDownSampleCount);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.numericUpDownHoldTime);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.numericUpDownSampleTime);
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
            // comboBoxPortMode
            // 
            this.comboBoxPortMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBoxPortMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPortMode.FormattingEnabled = true;
            this.comboBoxPortMode.Items.AddRange(new object[] {
            "0-RS-232",
            "1-RS-485",
            "2-Printer"});
            this.comboBoxPortMode.Location = new System.Drawing.Point(5, 304);
            this.comboBoxPortMode.Name = "comboBoxPortMode";
            this.comboBoxPortMode.Size = new System.Drawing.Size(190, 23);
            this.comboBoxPortMode.TabIndex = 13;
            // 
            // label7
            // 
            this.label7.Dock = System.Windows.Forms.DockStyle.Top;
            this.label7.Location = new System.Drawing.Point(5, 281);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(190, 23);
            this.label7.TabIndex = 12;
            this.label7.Text = "Port Mode";
            this.label7.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label7, "label7");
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
            this.comboBoxTempUnit.TabIndex = 11;
            // 
            // label6
            // 
            this.label6.Dock = System.Windows.Forms.DockStyle.Top;
            this.label6.Location = new System.Drawing.Point(5, 235);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(190, 23);
            this.label6.TabIndex = 10;
            this.label6.Text = "Temperature Unit";
            this.label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label6, "label6");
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
            this.comboBoxCountUnit.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.Dock = System.Windows.Forms.DockStyle.Top;
            this.label5.Location = new System.Drawing.Point(5, 189);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(190, 23);
            this.label5.TabIndex = 8;
            this.label5.Text = "Count Unit";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label5, "label5");
            // 
            // numericUpDownSampleCount
            // 
            this.numericUpDownSampleCount.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownSampleCount.Location = new System.Drawing.Point(5, 166);
            this.numericUpDownSampleCount.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.numericUpDownSampleCount.Name = "numericUpDownSampleCount";
            this.numericUpDownSampleCount.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownSampleCount.TabIndex = 7;
            this.numericUpDownSampleCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label4
            // 
            this.label4.Dock = System.Windows.Forms.DockStyle.Top;
            this.label4.Location = new System.Drawing.Point(5, 143);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(190, 23);
            this.label4.TabIndex = 6;
            this.label4.Text = "Number of Samples (0 = Repeat)";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label4, "label4");
            // 
            // numericUpDownHoldTime
            // 
            this.numericUpDownHoldTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownHoldTime.Location = new System.Drawing.Point(5, 120);
            this.numericUpDownHoldTime.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.numericUpDownHoldTime.Name = "numericUpDownHoldTime";
            this.numericUpDownHoldTime.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownHoldTime.TabIndex = 5;
            this.numericUpDownHoldTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Top;
            this.label3.Location = new System.Drawing.Point(5, 97);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(190, 23);
            this.label3.TabIndex = 4;
            this.label3.Text = "Hold Time (sec)";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label3, "label3");
            // 
            // numericUpDownSampleTime
            // 
            this.numericUpDownSampleTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownSampleTime.Location = new System.Drawing.Point(5, 74);
            this.numericUpDownSampleTime.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.numericUpDownSampleTime.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownSampleTime.Name = "numericUpDownSampleTime";
            this.numericUpDownSampleTime.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownSampleTime.TabIndex = 3;
            this.numericUpDownSampleTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownSampleTime.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Location = new System.Drawing.Point(5, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(190, 23);
            this.label2.TabIndex = 2;
            this.label2.Text = "Sample Time (sec)";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label2, "label2");
            // 
            // numericUpDownLocationId
            // 
            this.numericUpDownLocationId.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownLocationId.Location = new System.Drawing.Point(5, 28);
            this.numericUpDownLocationId.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.numericUpDownLocationId.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownLocationId.Name = "numericUpDownLocationId";
            this.numericUpDownLocationId.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownLocationId.TabIndex = 1;
            this.numericUpDownLocationId.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownLocationId.Value = new decimal(new int[] { 1, 0, 0, 0 });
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
            // GT526SSettingsUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelMain);
            this.Name = "GT526SSettingsUserControl";
            this.Size = new System.Drawing.Size(644, 586);
            this.panelMain.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarmLimit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarmLimit1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSampleCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHoldTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSampleTime)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
