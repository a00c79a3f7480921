namespace Comet3.User_Controls.Settings
{
    partial class BC1060SettingsUserControl
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Panel panelMain;

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.NumericUpDown numericUpDownKFactorChannel2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDownKFactorChannel1;
        private System.Windows.Forms.Label label1;

        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.NumericUpDown numericUpDownFlowTempSP;
        private System.Windows.Forms.Label label13;

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.NumericUpDown numericUpDownLocationID;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox comboBoxCarbonType;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox comboBoxSpotAdvance;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.NumericUpDown numericUpDownLoadingLevel;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox comboBoxLoadingEnable;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox comboBoxTapeAdvance;
        private System.Windows.Forms.Label label14;

        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.CheckBox checkBoxSyncClock;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BC1060SettingsUserControl));
            panelMain = new System.Windows.Forms.Panel();
            panel3 = new System.Windows.Forms.Panel();
            comboBoxCarbonType = new System.Windows.Forms.ComboBox();
            label18 = new System.Windows.Forms.Label();
            comboBoxSpotAdvance = new System.Windows.Forms.ComboBox();
            label17 = new System.Windows.Forms.Label();
            numericUpDownLoadingLevel = new System.Windows.Forms.NumericUpDown();
            label16 = new System.Windows.Forms.Label();
            comboBoxLoadingEnable = new System.Windows.Forms.ComboBox();
            label15 = new System.Windows.Forms.Label();
            comboBoxTapeAdvance = new System.Windows.Forms.ComboBox();
            label14 = new System.Windows.Forms.Label();
            numericUpDownFlowTempSP = new System.Windows.Forms.NumericUpDown();
            label13 = new System.Windows.Forms.Label();
            panel1 = new System.Windows.Forms.Panel();
            numericUpDownKFactorChannel2 = new System.Windows.Forms.NumericUpDown();
            label2 = new System.Windows.Forms.Label();
            numericUpDownKFactorChannel1 = new System.Windows.Forms.NumericUpDown();
            label1 = new System.Windows.Forms.Label();
            panel2 = new System.Windows.Forms.Panel();
            numericUpDownLocationID = new System.Windows.Forms.NumericUpDown();
            label11 = new System.Windows.Forms.Label();
            checkBoxSyncClock = new System.Windows.Forms.CheckBox();
            panel4 = new System.Windows.Forms.Panel();
            panelMain.SuspendLayout();
            panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDownLoadingLevel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDownFlowTempSP).BeginInit();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDownKFactorChannel2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDownKFactorChannel1).BeginInit();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDownLocationID).BeginInit();
            SuspendLayout();
            // 
            // panelMain
            // 
            panelMain.Controls.Add(panel3);
            panelMain.Controls.Add(panel1);
            panelMain.Controls.Add(panel2);
            panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            panelMain.Location = new System.Drawing.Point(0, 0);
            panelMain.Name = "panelMain";
            panelMain.Padding = new System.Windows.Forms.Padding(5);
            panelMain.Size = new System.Drawing.Size(644, 586);
            panelMain.TabIndex = 0;
            // 
            // panel3
            // 
            panel3.Controls.Add(comboBoxCarbonType);
            panel3.Controls.Add(label18);
            panel3.Controls.Add(comboBoxSpotAdvance);
            panel3.Controls.Add(label17);
            panel3.Controls.Add(numericUpDownLoadingLevel);
            panel3.Controls.Add(label16);
            panel3.Controls.Add(comboBoxLoadingEnable);
            panel3.Controls.Add(label15);
            panel3.Controls.Add(comboBoxTapeAdvance);
            panel3.Controls.Add(label14);
            panel3.Controls.Add(numericUpDownFlowTempSP);
            panel3.Controls.Add(label13);
            panel3.Dock = System.Windows.Forms.DockStyle.Left;
            panel3.Location = new System.Drawing.Point(405, 5);
            panel3.Name = "panel3";
            panel3.Padding = new System.Windows.Forms.Padding(5);
            panel3.Size = new System.Drawing.Size(200, 576);
            panel3.TabIndex = 2;
            // 
            // comboBoxCarbonType
            // 
            comboBoxCarbonType.Dock = System.Windows.Forms.DockStyle.Top;
            comboBoxCarbonType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxCarbonType.FormattingEnabled = true;
            comboBoxCarbonType.Items.AddRange(new object[] { "0-UVPM", "1-BC" });
            comboBoxCarbonType.Location = new System.Drawing.Point(5, 258);
            comboBoxCarbonType.Name = "comboBoxCarbonType";
            comboBoxCarbonType.Size = new System.Drawing.Size(190, 23);
            comboBoxCarbonType.TabIndex = 14;
            // 
            // label18
            // 
            label18.Dock = System.Windows.Forms.DockStyle.Top;
            label18.Location = new System.Drawing.Point(5, 235);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(190, 23);
            label18.TabIndex = 13;
            label18.Text = "Carbon Type";
            label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            resources.ApplyResources(label18, "label18");
            // 
            // comboBoxSpotAdvance
            // 
            comboBoxSpotAdvance.Dock = System.Windows.Forms.DockStyle.Top;
            comboBoxSpotAdvance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxSpotAdvance.FormattingEnabled = true;
            comboBoxSpotAdvance.Items.AddRange(new object[] { "1", "2" });
            comboBoxSpotAdvance.Location = new System.Drawing.Point(5, 212);
            comboBoxSpotAdvance.Name = "comboBoxSpotAdvance";
            comboBoxSpotAdvance.Size = new System.Drawing.Size(190, 23);
            comboBoxSpotAdvance.TabIndex = 12;
            // 
            // label17
            // 
            label17.Dock = System.Windows.Forms.DockStyle.Top;
            label17.Location = new System.Drawing.Point(5, 189);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(190, 23);
            label17.TabIndex = 11;
            label17.Text = "Spot Advance";
            label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            resources.ApplyResources(label17, "label17");
            // 
            // numericUpDownLoadingLevel
            // 
            numericUpDownLoadingLevel.DecimalPlaces = 1;
            numericUpDownLoadingLevel.Dock = System.Windows.Forms.DockStyle.Top;
            numericUpDownLoadingLevel.Location = new System.Drawing.Point(5, 166);
            numericUpDownLoadingLevel.Name = "numericUpDownLoadingLevel";
            numericUpDownLoadingLevel.Size = new System.Drawing.Size(190, 23);
            numericUpDownLoadingLevel.TabIndex = 10;
            numericUpDownLoadingLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            numericUpDownLoadingLevel.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // label16
            // 
            label16.Dock = System.Windows.Forms.DockStyle.Top;
            label16.Location = new System.Drawing.Point(5, 143);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(190, 23);
            label16.TabIndex = 9;
            label16.Text = "Loading Level";
            label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            resources.ApplyResources(label16, "label16");
            // 
            // comboBoxLoadingEnable
            // 
            comboBoxLoadingEnable.Dock = System.Windows.Forms.DockStyle.Top;
            comboBoxLoadingEnable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxLoadingEnable.FormattingEnabled = true;
            comboBoxLoadingEnable.Items.AddRange(new object[] { "0-OFF", "1-ON" });
            comboBoxLoadingEnable.Location = new System.Drawing.Point(5, 120);
            comboBoxLoadingEnable.Name = "comboBoxLoadingEnable";
            comboBoxLoadingEnable.Size = new System.Drawing.Size(190, 23);
            comboBoxLoadingEnable.TabIndex = 8;
            // 
            // label15
            // 
            label15.Dock = System.Windows.Forms.DockStyle.Top;
            label15.Location = new System.Drawing.Point(5, 97);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(190, 23);
            label15.TabIndex = 7;
            label15.Text = "Loading Enable";
            label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            resources.ApplyResources(label15, "label15");
            // 
            // comboBoxTapeAdvance
            // 
            comboBoxTapeAdvance.Dock = System.Windows.Forms.DockStyle.Top;
            comboBoxTapeAdvance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxTapeAdvance.FormattingEnabled = true;
            comboBoxTapeAdvance.Items.AddRange(new object[] { "0-AUTO", "1-1 HR", "2-2 HR", "3-3 HR", "4-4 HR", "5-6 HR", "6-8 HR", "7-12 HR", "8-24 HR" });
            comboBoxTapeAdvance.Location = new System.Drawing.Point(5, 74);
            comboBoxTapeAdvance.Name = "comboBoxTapeAdvance";
            comboBoxTapeAdvance.Size = new System.Drawing.Size(190, 23);
            comboBoxTapeAdvance.TabIndex = 6;
            // 
            // label14
            // 
            label14.Dock = System.Windows.Forms.DockStyle.Top;
            label14.Location = new System.Drawing.Point(5, 51);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(190, 23);
            label14.TabIndex = 5;
            label14.Text = "Tape Advance";
            label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            resources.ApplyResources(label14, "label14");
            // 
            // numericUpDownFlowTempSP
            // 
            numericUpDownFlowTempSP.DecimalPlaces = 1;
            numericUpDownFlowTempSP.Dock = System.Windows.Forms.DockStyle.Top;
            numericUpDownFlowTempSP.Location = new System.Drawing.Point(5, 28);
            numericUpDownFlowTempSP.Name = "numericUpDownFlowTempSP";
            numericUpDownFlowTempSP.Size = new System.Drawing.Size(190, 23);
            numericUpDownFlowTempSP.TabIndex = 4;
            numericUpDownFlowTempSP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            numericUpDownFlowTempSP.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // label13
            // 
            label13.Dock = System.Windows.Forms.DockStyle.Top;
            label13.Location = new System.Drawing.Point(5, 5);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(190, 23);
            label13.TabIndex = 3;
            label13.Text = "Flow Temp Set Point";
            label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            resources.ApplyResources(label13, "label13");
            // 
            // panel1
            // 
            panel1.Controls.Add(numericUpDownKFactorChannel2);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(numericUpDownKFactorChannel1);
            panel1.Controls.Add(label1);
            panel1.Dock = System.Windows.Forms.DockStyle.Left;
            panel1.Location = new System.Drawing.Point(205, 5);
            panel1.Name = "panel1";
            panel1.Padding = new System.Windows.Forms.Padding(5);
            panel1.Size = new System.Drawing.Size(200, 576);
            panel1.TabIndex = 0;
            // 
            // numericUpDownKFactorChannel2
            // 
            numericUpDownKFactorChannel2.DecimalPlaces = 3;
            numericUpDownKFactorChannel2.Dock = System.Windows.Forms.DockStyle.Top;
            numericUpDownKFactorChannel2.Location = new System.Drawing.Point(5, 74);
            numericUpDownKFactorChannel2.Maximum = new decimal(new int[] { 999, 0, 0, 131072 });
            numericUpDownKFactorChannel2.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            numericUpDownKFactorChannel2.Name = "numericUpDownKFactorChannel2";
            numericUpDownKFactorChannel2.Size = new System.Drawing.Size(190, 23);
            numericUpDownKFactorChannel2.TabIndex = 3;
            numericUpDownKFactorChannel2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            numericUpDownKFactorChannel2.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label2
            // 
            label2.Dock = System.Windows.Forms.DockStyle.Top;
            label2.Location = new System.Drawing.Point(5, 51);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(190, 23);
            label2.TabIndex = 2;
            label2.Text = "K-Factor Channel 2";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            resources.ApplyResources(label2, "label2");
            // 
            // numericUpDownKFactorChannel1
            // 
            numericUpDownKFactorChannel1.DecimalPlaces = 3;
            numericUpDownKFactorChannel1.Dock = System.Windows.Forms.DockStyle.Top;
            numericUpDownKFactorChannel1.Location = new System.Drawing.Point(5, 28);
            numericUpDownKFactorChannel1.Maximum = new decimal(new int[] { 999, 0, 0, 131072 });
            numericUpDownKFactorChannel1.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            numericUpDownKFactorChannel1.Name = "numericUpDownKFactorChannel1";
            numericUpDownKFactorChannel1.Size = new System.Drawing.Size(190, 23);
            numericUpDownKFactorChannel1.TabIndex = 1;
            numericUpDownKFactorChannel1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            numericUpDownKFactorChannel1.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label1
            // 
            label1.Dock = System.Windows.Forms.DockStyle.Top;
            label1.Location = new System.Drawing.Point(5, 5);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(190, 23);
            label1.TabIndex = 0;
            label1.Text = "K-Factor Channel 1";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            resources.ApplyResources(label1, "label1");
            // 
            // panel2
            // 
            panel2.Controls.Add(checkBoxSyncClock);
            panel2.Controls.Add(panel4);
            panel2.Controls.Add(numericUpDownLocationID);
            panel2.Controls.Add(label11);
            panel2.Dock = System.Windows.Forms.DockStyle.Left;
            panel2.Location = new System.Drawing.Point(5, 5);
            panel2.Name = "panel2";
            panel2.Padding = new System.Windows.Forms.Padding(5);
            panel2.Size = new System.Drawing.Size(200, 576);
            panel2.TabIndex = 1;
            // 
            // numericUpDownLocationID
            // 
            numericUpDownLocationID.Dock = System.Windows.Forms.DockStyle.Top;
            numericUpDownLocationID.Location = new System.Drawing.Point(5, 28);
            numericUpDownLocationID.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            numericUpDownLocationID.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDownLocationID.Name = "numericUpDownLocationID";
            numericUpDownLocationID.Size = new System.Drawing.Size(190, 23);
            numericUpDownLocationID.TabIndex = 2;
            numericUpDownLocationID.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            numericUpDownLocationID.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label11
            // 
            label11.Dock = System.Windows.Forms.DockStyle.Top;
            label11.Location = new System.Drawing.Point(5, 5);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(190, 23);
            label11.TabIndex = 1;
            label11.Text = "Location ID";
            label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            resources.ApplyResources(label11, "label11");
            // 
            // checkBoxSyncClock
            // 
            checkBoxSyncClock.Checked = true;
            checkBoxSyncClock.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxSyncClock.Dock = System.Windows.Forms.DockStyle.Top;
            checkBoxSyncClock.Location = new System.Drawing.Point(5, 56);
            checkBoxSyncClock.Name = "checkBoxSyncClock";
            checkBoxSyncClock.Size = new System.Drawing.Size(190, 24);
            checkBoxSyncClock.TabIndex = 4;
            checkBoxSyncClock.Text = "Sync Device Clock with PC";
            checkBoxSyncClock.UseVisualStyleBackColor = true;
            resources.ApplyResources(checkBoxSyncClock, "checkBoxSyncClock");
            // 
            // panel4
            // 
            panel4.Dock = System.Windows.Forms.DockStyle.Top;
            panel4.Location = new System.Drawing.Point(5, 51);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(190, 5);
            panel4.TabIndex = 5;
            // 
            // BC1060SettingsUserControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            Controls.Add(panelMain);
            Name = "BC1060SettingsUserControl";
            Size = new System.Drawing.Size(644, 586);
            panelMain.ResumeLayout(false);
            panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)numericUpDownLoadingLevel).EndInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDownFlowTempSP).EndInit();
            panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)numericUpDownKFactorChannel2).EndInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDownKFactorChannel1).EndInit();
            panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)numericUpDownLocationID).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
