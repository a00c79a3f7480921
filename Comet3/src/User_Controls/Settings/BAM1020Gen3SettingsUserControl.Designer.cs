namespace Comet3.User_Controls.Settings
{
    partial class BAM1020Gen3SettingsUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BAM1020Gen3SettingsUserControl));
            panelMain = new Panel();
            panel3 = new Panel();
            numericUpDownK = new NumericUpDown();
            label14 = new Label();
            comboBoxTS = new ComboBox();
            label13 = new Label();
            comboBoxPT = new ComboBox();
            label10 = new Label();
            comboBoxLG = new ComboBox();
            label9 = new Label();
            panel1 = new Panel();
            comboBoxIT = new ComboBox();
            label8 = new Label();
            comboBoxHS = new ComboBox();
            label7 = new Label();
            comboBoxCR = new ComboBox();
            label3 = new Label();
            comboBoxCO = new ComboBox();
            label6 = new Label();
            comboBoxCM = new ComboBox();
            label2 = new Label();
            comboBoxAR1 = new ComboBox();
            label5 = new Label();
            comboBoxPU = new ComboBox();
            label4 = new Label();
            comboBoxCU = new ComboBox();
            label1 = new Label();
            panel2 = new Panel();
            checkBoxCA = new CheckBox();
            panel6 = new Panel();
            checkBoxClearData = new CheckBox();
            panel5 = new Panel();
            checkBoxSyncClock = new CheckBox();
            panel4 = new Panel();
            comboBoxST = new ComboBox();
            label12 = new Label();
            numericUpDownLocationID = new NumericUpDown();
            label11 = new Label();
            label15 = new Label();
            comboBoxAR2 = new ComboBox();
            panelMain.SuspendLayout();
            panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDownK).BeginInit();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDownLocationID).BeginInit();
            SuspendLayout();
            // 
            // panelMain
            // 
            panelMain.Controls.Add(panel3);
            panelMain.Controls.Add(panel1);
            panelMain.Controls.Add(panel2);
            panelMain.Dock = DockStyle.Fill;
            panelMain.Location = new Point(0, 0);
            panelMain.Name = "panelMain";
            panelMain.Padding = new Padding(5);
            panelMain.Size = new Size(644, 586);
            panelMain.TabIndex = 0;
            // 
            // panel3
            // 
            panel3.Controls.Add(numericUpDownK);
            panel3.Controls.Add(label14);
            panel3.Controls.Add(comboBoxTS);
            panel3.Controls.Add(label13);
            panel3.Controls.Add(comboBoxPT);
            panel3.Controls.Add(label10);
            panel3.Controls.Add(comboBoxLG);
            panel3.Controls.Add(label9);
            panel3.Dock = DockStyle.Left;
            panel3.Location = new Point(405, 5);
            panel3.Name = "panel3";
            panel3.Padding = new Padding(5);
            panel3.Size = new Size(200, 576);
            panel3.TabIndex = 2;
            // 
            // numericUpDownK
            // 
            numericUpDownK.DecimalPlaces = 3;
            numericUpDownK.Dock = DockStyle.Top;
            numericUpDownK.Location = new Point(5, 166);
            numericUpDownK.Maximum = new decimal(new int[] { 2, 0, 0, 0 });
            numericUpDownK.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            numericUpDownK.Name = "numericUpDownK";
            numericUpDownK.Size = new Size(190, 23);
            numericUpDownK.TabIndex = 14;
            numericUpDownK.TextAlign = HorizontalAlignment.Center;
            numericUpDownK.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label14
            // 
            label14.Dock = DockStyle.Top;
            label14.Location = new Point(5, 143);
            label14.Name = "label14";
            label14.Size = new Size(190, 23);
            label14.TabIndex = 13;
            label14.Text = "K-Factor";
            label14.TextAlign = ContentAlignment.BottomLeft;
            resources.ApplyResources(label14, "label14");
            // 
            // comboBoxTS
            // 
            comboBoxTS.Dock = DockStyle.Top;
            comboBoxTS.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxTS.FormattingEnabled = true;
            comboBoxTS.Items.AddRange(new object[] { "0-ENDING", "1-BEGINNING" });
            comboBoxTS.Location = new Point(5, 120);
            comboBoxTS.Name = "comboBoxTS";
            comboBoxTS.Size = new Size(190, 23);
            comboBoxTS.TabIndex = 12;
            // 
            // label13
            // 
            label13.Dock = DockStyle.Top;
            label13.Location = new Point(5, 97);
            label13.Name = "label13";
            label13.Size = new Size(190, 23);
            label13.TabIndex = 11;
            label13.Text = "Timestamp Mode";
            label13.TextAlign = ContentAlignment.BottomLeft;
            resources.ApplyResources(label13, "label13");
            // 
            // comboBoxPT
            // 
            comboBoxPT.Dock = DockStyle.Top;
            comboBoxPT.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxPT.FormattingEnabled = true;
            comboBoxPT.Items.AddRange(new object[] { "0-STANDARD", "1-GENERATION 2" });
            comboBoxPT.Location = new Point(5, 74);
            comboBoxPT.Name = "comboBoxPT";
            comboBoxPT.Size = new Size(190, 23);
            comboBoxPT.TabIndex = 10;
            // 
            // label10
            // 
            label10.Dock = DockStyle.Top;
            label10.Location = new Point(5, 51);
            label10.Name = "label10";
            label10.Size = new Size(190, 23);
            label10.TabIndex = 9;
            label10.Text = "Protocol Type";
            label10.TextAlign = ContentAlignment.BottomLeft;
            resources.ApplyResources(label10, "label10");
            // 
            // comboBoxLG
            // 
            comboBoxLG.Dock = DockStyle.Top;
            comboBoxLG.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxLG.FormattingEnabled = true;
            comboBoxLG.Items.AddRange(new object[] { "0-English", "1-Chinese" });
            comboBoxLG.Location = new Point(5, 28);
            comboBoxLG.Name = "comboBoxLG";
            comboBoxLG.Size = new Size(190, 23);
            comboBoxLG.TabIndex = 8;
            // 
            // label9
            // 
            label9.Dock = DockStyle.Top;
            label9.Location = new Point(5, 5);
            label9.Name = "label9";
            label9.Size = new Size(190, 23);
            label9.TabIndex = 1;
            label9.Text = "Language";
            label9.TextAlign = ContentAlignment.BottomLeft;
            resources.ApplyResources(label9, "label9");
            // 
            // panel1
            // 
            panel1.Controls.Add(comboBoxAR2);
            panel1.Controls.Add(label15);
            panel1.Controls.Add(comboBoxAR1);
            panel1.Controls.Add(label5);
            panel1.Controls.Add(comboBoxIT);
            panel1.Controls.Add(label8);
            panel1.Controls.Add(comboBoxHS);
            panel1.Controls.Add(label7);
            panel1.Controls.Add(comboBoxCR);
            panel1.Controls.Add(label3);
            panel1.Controls.Add(comboBoxCO);
            panel1.Controls.Add(label6);
            panel1.Controls.Add(comboBoxCM);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(comboBoxPU);
            panel1.Controls.Add(label4);
            panel1.Controls.Add(comboBoxCU);
            panel1.Controls.Add(label1);
            panel1.Dock = DockStyle.Left;
            panel1.Location = new Point(205, 5);
            panel1.Name = "panel1";
            panel1.Padding = new Padding(5);
            panel1.Size = new Size(200, 576);
            panel1.TabIndex = 0;
            // 
            // comboBoxIT
            // 
            comboBoxIT.Dock = DockStyle.Top;
            comboBoxIT.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxIT.FormattingEnabled = true;
            comboBoxIT.Items.AddRange(new object[] { "0-TSP", "1-PM10", "2-PM2.5", "3-PM1" });
            comboBoxIT.Location = new Point(5, 304);
            comboBoxIT.Name = "comboBoxIT";
            comboBoxIT.Size = new Size(190, 23);
            comboBoxIT.TabIndex = 21;
            // 
            // label8
            // 
            label8.Dock = DockStyle.Top;
            label8.Location = new Point(5, 281);
            label8.Name = "label8";
            label8.Size = new Size(190, 23);
            label8.TabIndex = 20;
            label8.Text = "Inlet Type";
            label8.TextAlign = ContentAlignment.BottomLeft;
            resources.ApplyResources(label8, "label8");
            // 
            // comboBoxHS
            // 
            comboBoxHS.Dock = DockStyle.Top;
            comboBoxHS.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxHS.FormattingEnabled = true;
            comboBoxHS.Items.AddRange(new object[] { "0-NONE", "1-XON/XOFF" });
            comboBoxHS.Location = new Point(5, 258);
            comboBoxHS.Name = "comboBoxHS";
            comboBoxHS.Size = new Size(190, 23);
            comboBoxHS.TabIndex = 19;
            // 
            // label7
            // 
            label7.Dock = DockStyle.Top;
            label7.Location = new Point(5, 235);
            label7.Name = "label7";
            label7.Size = new Size(190, 23);
            label7.TabIndex = 18;
            label7.Text = "RS-232 Handshake";
            label7.TextAlign = ContentAlignment.BottomLeft;
            resources.ApplyResources(label7, "label7");
            // 
            // comboBoxCR
            // 
            comboBoxCR.Dock = DockStyle.Top;
            comboBoxCR.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxCR.FormattingEnabled = true;
            comboBoxCR.Items.AddRange(new object[] { "0-100 ug/m3", "1-200 ug/m3", "2-500 ug/m3", "3-1000 ug/m3", "4-2000 ug/m3", "5-5000 ug/m3", "6-10000 ug/m3" });
            comboBoxCR.Location = new Point(5, 212);
            comboBoxCR.Name = "comboBoxCR";
            comboBoxCR.Size = new Size(190, 23);
            comboBoxCR.TabIndex = 17;
            // 
            // label3
            // 
            label3.Dock = DockStyle.Top;
            label3.Location = new Point(5, 189);
            label3.Name = "label3";
            label3.Size = new Size(190, 23);
            label3.TabIndex = 16;
            label3.Text = "Analog Concentration Range";
            label3.TextAlign = ContentAlignment.BottomLeft;
            resources.ApplyResources(label3, "label3");
            // 
            // comboBoxCO
            // 
            comboBoxCO.Dock = DockStyle.Top;
            comboBoxCO.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxCO.FormattingEnabled = true;
            comboBoxCO.Items.AddRange(new object[] { "0--15 ug/m3", "1--10 ug/m3", "2--5 ug/m3", "3-0 ug/m3", "4-5 ug/m3" });
            comboBoxCO.Location = new Point(5, 166);
            comboBoxCO.Name = "comboBoxCO";
            comboBoxCO.Size = new Size(190, 23);
            comboBoxCO.TabIndex = 22;
            // 
            // label6
            // 
            label6.Dock = DockStyle.Top;
            label6.Location = new Point(5, 143);
            label6.Name = "label6";
            label6.Size = new Size(190, 23);
            label6.TabIndex = 12;
            label6.Text = "Analog Concentration Offset";
            label6.TextAlign = ContentAlignment.BottomLeft;
            resources.ApplyResources(label6, "label6");
            // 
            // comboBoxCM
            // 
            comboBoxCM.Dock = DockStyle.Top;
            comboBoxCM.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxCM.FormattingEnabled = true;
            comboBoxCM.Items.AddRange(new object[] { "0-STANDARD", "1-EARLY" });
            comboBoxCM.Location = new Point(5, 120);
            comboBoxCM.Name = "comboBoxCM";
            comboBoxCM.Size = new Size(190, 23);
            comboBoxCM.TabIndex = 15;
            // 
            // label2
            // 
            label2.Dock = DockStyle.Top;
            label2.Location = new Point(5, 97);
            label2.Name = "label2";
            label2.Size = new Size(190, 23);
            label2.TabIndex = 14;
            label2.Text = "Cycle Mode";
            label2.TextAlign = ContentAlignment.BottomLeft;
            resources.ApplyResources(label2, "label2");
            // 
            // comboBoxAR1
            // 
            comboBoxAR1.Dock = DockStyle.Top;
            comboBoxAR1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxAR1.FormattingEnabled = true;
            comboBoxAR1.Items.AddRange(new object[] { "0-0-1.0 V", "1-0-2.5 V", "2-0-5.0 V" });
            comboBoxAR1.Location = new Point(5, 350);
            comboBoxAR1.Name = "comboBoxAR1";
            comboBoxAR1.Size = new Size(190, 23);
            comboBoxAR1.TabIndex = 11;
            // 
            // label5
            // 
            label5.Dock = DockStyle.Top;
            label5.Location = new Point(5, 327);
            label5.Name = "label5";
            label5.Size = new Size(190, 23);
            label5.TabIndex = 10;
            label5.Text = "Analog Output Range 1";
            label5.TextAlign = ContentAlignment.BottomLeft;
            resources.ApplyResources(label5, "label5");
            // 
            // comboBoxPU
            // 
            comboBoxPU.Dock = DockStyle.Top;
            comboBoxPU.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxPU.FormattingEnabled = true;
            comboBoxPU.Items.AddRange(new object[] { "0-mmHg", "1-kPa" });
            comboBoxPU.Location = new Point(5, 74);
            comboBoxPU.Name = "comboBoxPU";
            comboBoxPU.Size = new Size(190, 23);
            comboBoxPU.TabIndex = 9;
            // 
            // label4
            // 
            label4.Dock = DockStyle.Top;
            label4.Location = new Point(5, 51);
            label4.Name = "label4";
            label4.Size = new Size(190, 23);
            label4.TabIndex = 8;
            label4.Text = "Pressure Units";
            label4.TextAlign = ContentAlignment.BottomLeft;
            resources.ApplyResources(label4, "label4");
            // 
            // comboBoxCU
            // 
            comboBoxCU.Dock = DockStyle.Top;
            comboBoxCU.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxCU.FormattingEnabled = true;
            comboBoxCU.Items.AddRange(new object[] { "0-ug/m3", "1-mg/m3" });
            comboBoxCU.Location = new Point(5, 28);
            comboBoxCU.Name = "comboBoxCU";
            comboBoxCU.Size = new Size(190, 23);
            comboBoxCU.TabIndex = 7;
            // 
            // label1
            // 
            label1.Dock = DockStyle.Top;
            label1.Location = new Point(5, 5);
            label1.Name = "label1";
            label1.Size = new Size(190, 23);
            label1.TabIndex = 0;
            label1.Text = "Concentration Units";
            label1.TextAlign = ContentAlignment.BottomLeft;
            resources.ApplyResources(label1, "label1");
            // 
            // panel2
            // 
            panel2.Controls.Add(checkBoxCA);
            panel2.Controls.Add(panel6);
            panel2.Controls.Add(checkBoxClearData);
            panel2.Controls.Add(panel5);
            panel2.Controls.Add(checkBoxSyncClock);
            panel2.Controls.Add(panel4);
            panel2.Controls.Add(comboBoxST);
            panel2.Controls.Add(label12);
            panel2.Controls.Add(numericUpDownLocationID);
            panel2.Controls.Add(label11);
            panel2.Dock = DockStyle.Left;
            panel2.Location = new Point(5, 5);
            panel2.Name = "panel2";
            panel2.Padding = new Padding(5);
            panel2.Size = new Size(200, 576);
            panel2.TabIndex = 1;
            // 
            // checkBoxCA
            // 
            checkBoxCA.Dock = DockStyle.Top;
            checkBoxCA.Location = new Point(5, 160);
            checkBoxCA.Name = "checkBoxCA";
            checkBoxCA.Size = new Size(190, 24);
            checkBoxCA.TabIndex = 16;
            checkBoxCA.Text = "Clear Alarms";
            checkBoxCA.UseVisualStyleBackColor = true;
            resources.ApplyResources(checkBoxCA, "checkBoxCA");
            // 
            // panel6
            // 
            panel6.Dock = DockStyle.Top;
            panel6.Location = new Point(5, 155);
            panel6.Name = "panel6";
            panel6.Size = new Size(190, 5);
            panel6.TabIndex = 17;
            // 
            // checkBoxClearData
            // 
            checkBoxClearData.Dock = DockStyle.Top;
            checkBoxClearData.Location = new Point(5, 131);
            checkBoxClearData.Name = "checkBoxClearData";
            checkBoxClearData.Size = new Size(190, 24);
            checkBoxClearData.TabIndex = 14;
            checkBoxClearData.Text = "Clear All Data";
            checkBoxClearData.UseVisualStyleBackColor = true;
            resources.ApplyResources(checkBoxClearData, "checkBoxClearData");
            // 
            // panel5
            // 
            panel5.Dock = DockStyle.Top;
            panel5.Location = new Point(5, 126);
            panel5.Name = "panel5";
            panel5.Size = new Size(190, 5);
            panel5.TabIndex = 15;
            // 
            // checkBoxSyncClock
            // 
            checkBoxSyncClock.Dock = DockStyle.Top;
            checkBoxSyncClock.Location = new Point(5, 102);
            checkBoxSyncClock.Name = "checkBoxSyncClock";
            checkBoxSyncClock.Size = new Size(190, 24);
            checkBoxSyncClock.TabIndex = 12;
            checkBoxSyncClock.Text = "Sync Device Clock with PC";
            checkBoxSyncClock.UseVisualStyleBackColor = true;
            resources.ApplyResources(checkBoxSyncClock, "checkBoxSyncClock");
            // 
            // panel4
            // 
            panel4.Dock = DockStyle.Top;
            panel4.Location = new Point(5, 97);
            panel4.Name = "panel4";
            panel4.Size = new Size(190, 5);
            panel4.TabIndex = 13;
            // 
            // comboBoxST
            // 
            comboBoxST.Dock = DockStyle.Top;
            comboBoxST.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxST.FormattingEnabled = true;
            comboBoxST.Items.AddRange(new object[] { "0-1 MIN", "1-5 MIN", "2-10 MIN", "3-15 MIN", "4-30 MIN", "5-1 HR" });
            comboBoxST.Location = new Point(5, 74);
            comboBoxST.Name = "comboBoxST";
            comboBoxST.Size = new Size(190, 23);
            comboBoxST.TabIndex = 19;
            // 
            // label12
            // 
            label12.Dock = DockStyle.Top;
            label12.Location = new Point(5, 51);
            label12.Name = "label12";
            label12.Size = new Size(190, 23);
            label12.TabIndex = 18;
            label12.Text = "Data Log Period";
            label12.TextAlign = ContentAlignment.BottomLeft;
            resources.ApplyResources(label12, "label12");
            // 
            // numericUpDownLocationID
            // 
            numericUpDownLocationID.Dock = DockStyle.Top;
            numericUpDownLocationID.Location = new Point(5, 28);
            numericUpDownLocationID.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            numericUpDownLocationID.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDownLocationID.Name = "numericUpDownLocationID";
            numericUpDownLocationID.Size = new Size(190, 23);
            numericUpDownLocationID.TabIndex = 2;
            numericUpDownLocationID.TextAlign = HorizontalAlignment.Center;
            numericUpDownLocationID.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label11
            // 
            label11.Dock = DockStyle.Top;
            label11.Location = new Point(5, 5);
            label11.Name = "label11";
            label11.Size = new Size(190, 23);
            label11.TabIndex = 1;
            label11.Text = "Location ID";
            label11.TextAlign = ContentAlignment.BottomLeft;
            resources.ApplyResources(label11, "label11");
            // 
            // label15
            // 
            label15.Dock = DockStyle.Top;
            label15.Location = new Point(5, 373);
            label15.Name = "label15";
            label15.Size = new Size(190, 23);
            label15.TabIndex = 23;
            label15.Text = "Analog Output Range 2";
            label15.TextAlign = ContentAlignment.BottomLeft;
            resources.ApplyResources(label15, "label15");
            // 
            // comboBoxAR2
            // 
            comboBoxAR2.Dock = DockStyle.Top;
            comboBoxAR2.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxAR2.FormattingEnabled = true;
            comboBoxAR2.Items.AddRange(new object[] { "0-0-1.0 V", "1-0-2.5 V", "2-0-5.0 V" });
            comboBoxAR2.Location = new Point(5, 396);
            comboBoxAR2.Name = "comboBoxAR2";
            comboBoxAR2.Size = new Size(190, 23);
            comboBoxAR2.TabIndex = 24;
            // 
            // BAM1020Gen3SettingsUserControl
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(panelMain);
            Name = "BAM1020Gen3SettingsUserControl";
            Size = new Size(644, 586);
            panelMain.ResumeLayout(false);
            panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)numericUpDownK).EndInit();
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)numericUpDownLocationID).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private Panel panelMain;
        private Panel panel1;
        private Label label1;
        private Panel panel2;
        private NumericUpDown numericUpDownLocationID;
        private Label label11;
        private ComboBox comboBoxCU;
        private ComboBox comboBoxPU;
        private Label label4;
        private Panel panel3;
        private CheckBox checkBoxSyncClock;
        private Panel panel4;
        private CheckBox checkBoxCA;
        private Panel panel6;
        private CheckBox checkBoxClearData;
        private Panel panel5;
        private Label label6;
        private ComboBox comboBoxAR1;
        private Label label5;
        private ComboBox comboBoxCR;
        private Label label3;
        private ComboBox comboBoxCM;
        private Label label2;
        private ComboBox comboBoxHS;
        private Label label7;
        private ComboBox comboBoxPT;
        private Label label10;
        private ComboBox comboBoxLG;
        private Label label9;
        private ComboBox comboBoxIT;
        private Label label8;
        private NumericUpDown numericUpDownK;
        private Label label14;
        private ComboBox comboBoxTS;
        private Label label13;
        private ComboBox comboBoxST;
        private Label label12;
        private ComboBox comboBoxCO;
        private ComboBox comboBoxAR2;
        private Label label15;
    }
}
