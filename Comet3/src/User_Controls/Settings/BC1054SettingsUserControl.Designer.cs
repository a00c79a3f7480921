using System.ComponentModel;

namespace Comet3.User_Controls.Settings
{
    partial class BC1054SettingsUserControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BC1054SettingsUserControl));
            this.panelMain = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.comboBoxCarbonType = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.comboBoxSpotAdvance = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.numericUpDownLoadingLevel = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.comboBoxLoadingEnable = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.comboBoxTapeAdvance = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.numericUpDownFlowTempSP = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.comboBoxFlowRateSP = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.numericUpDownKFactorChannel10 = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.numericUpDownKFactorChannel9 = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.numericUpDownKFactorChannel8 = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.numericUpDownKFactorChannel7 = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.numericUpDownKFactorChannel6 = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.numericUpDownKFactorChannel5 = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.numericUpDownKFactorChannel4 = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDownKFactorChannel3 = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.numericUpDownKFactorChannel2 = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDownKFactorChannel1 = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.checkBoxSyncClock = new System.Windows.Forms.CheckBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.numericUpDownLocationID = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.panelMain.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLoadingLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFlowTempSP)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKFactorChannel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKFactorChannel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKFactorChannel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKFactorChannel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKFactorChannel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKFactorChannel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKFactorChannel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKFactorChannel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKFactorChannel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKFactorChannel1)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLocationID)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.panel3);
            this.panelMain.Controls.Add(this.panel1);
            this.panelMain.Controls.Add(this.panel2);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Padding = new System.Windows.Forms.Padding(5);
            this.panelMain.Size = new System.Drawing.Size(644, 586);
            this.panelMain.TabIndex = 0;

            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.comboBoxCarbonType);
            this.panel3.Controls.Add(this.label18);
            this.panel3.Controls.Add(this.comboBoxSpotAdvance);
            this.panel3.Controls.Add(this.label17);
            this.panel3.Controls.Add(this.numericUpDownLoadingLevel);
            this.panel3.Controls.Add(this.label16);
            this.panel3.Controls.Add(this.comboBoxLoadingEnable);
            this.panel3.Controls.Add(this.label15);
            this.panel3.Controls.Add(this.comboBoxTapeAdvance);
            this.panel3.Controls.Add(this.label14);
            this.panel3.Controls.Add(this.numericUpDownFlowTempSP);
            this.panel3.Controls.Add(this.label13);
            this.panel3.Controls.Add(this.comboBoxFlowRateSP);
            this.panel3.Controls.Add(this.label12);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(405, 5);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(5);
            this.panel3.Size = new System.Drawing.Size(200, 576);
            this.panel3.TabIndex = 2;

            // 
            // comboBoxCarbonType
            // 
            this.comboBoxCarbonType.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBoxCarbonType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCarbonType.FormattingEnabled = true;
            this.comboBoxCarbonType.Items.AddRange(new object[] { "0-BC1", "1-BC2", "2-BC3", "3-BC4", "4-BC5", "5-BC6", "6-BC7", "7-BC8", "8-BC9", "9-BC10" });
            this.comboBoxCarbonType.Location = new System.Drawing.Point(5, 304);
            this.comboBoxCarbonType.Name = "comboBoxCarbonType";
            this.comboBoxCarbonType.Size = new System.Drawing.Size(190, 23);
            this.comboBoxCarbonType.TabIndex = 14;
            // 
            // label18
            // 
            this.label18.Dock = System.Windows.Forms.DockStyle.Top;
            this.label18.Location = new System.Drawing.Point(5, 281);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(190, 23);
            this.label18.TabIndex = 13;
            this.label18.Text = "Carbon Type";
            this.label18.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label18, "label18");
            // 
            // comboBoxSpotAdvance
            // 
            this.comboBoxSpotAdvance.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBoxSpotAdvance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSpotAdvance.FormattingEnabled = true;
            this.comboBoxSpotAdvance.Items.AddRange(new object[] { "1", "2" });
            this.comboBoxSpotAdvance.Location = new System.Drawing.Point(5, 258);
            this.comboBoxSpotAdvance.Name = "comboBoxSpotAdvance";
            this.comboBoxSpotAdvance.Size = new System.Drawing.Size(190, 23);
            this.comboBoxSpotAdvance.TabIndex = 12;
            // 
            // label17
            // 
            this.label17.Dock = System.Windows.Forms.DockStyle.Top;
            this.label17.Location = new System.Drawing.Point(5, 235);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(190, 23);
            this.label17.TabIndex = 11;
            this.label17.Text = "Spot Advance";
            this.label17.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label17, "label17");
            // 
            // numericUpDownLoadingLevel
            // 
            this.numericUpDownLoadingLevel.DecimalPlaces = 1;
            this.numericUpDownLoadingLevel.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownLoadingLevel.Location = new System.Drawing.Point(5, 212);
            this.numericUpDownLoadingLevel.Name = "numericUpDownLoadingLevel";
            this.numericUpDownLoadingLevel.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownLoadingLevel.TabIndex = 10;
            this.numericUpDownLoadingLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownLoadingLevel.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // label16
            // 
            this.label16.Dock = System.Windows.Forms.DockStyle.Top;
            this.label16.Location = new System.Drawing.Point(5, 189);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(190, 23);
            this.label16.TabIndex = 9;
            this.label16.Text = "Loading Level";
            this.label16.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label16, "label16");
            // 
            // comboBoxLoadingEnable
            // 
            this.comboBoxLoadingEnable.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBoxLoadingEnable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLoadingEnable.FormattingEnabled = true;
            this.comboBoxLoadingEnable.Items.AddRange(new object[] { "0-OFF", "1-ON" });
            this.comboBoxLoadingEnable.Location = new System.Drawing.Point(5, 166);
            this.comboBoxLoadingEnable.Name = "comboBoxLoadingEnable";
            this.comboBoxLoadingEnable.Size = new System.Drawing.Size(190, 23);
            this.comboBoxLoadingEnable.TabIndex = 8;
            // 
            // label15
            // 
            this.label15.Dock = System.Windows.Forms.DockStyle.Top;
            this.label15.Location = new System.Drawing.Point(5, 143);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(190, 23);
            this.label15.TabIndex = 7;
            this.label15.Text = "Loading Enable";
            this.label15.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label15, "label15");
            // 
            // comboBoxTapeAdvance
            // 
            this.comboBoxTapeAdvance.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBoxTapeAdvance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTapeAdvance.FormattingEnabled = true;
            this.comboBoxTapeAdvance.Items.AddRange(new object[] {
            "0-AUTO",
            "1-1 HR",
            "2-2 HR",
            "3-3 HR",
            "4-4 HR",
            "5-6 HR",
            "6-8 HR",
            "7-12 HR",
            "8-24 HR"});
            this.comboBoxTapeAdvance.Location = new System.Drawing.Point(5, 120);
            this.comboBoxTapeAdvance.Name = "comboBoxTapeAdvance";
            this.comboBoxTapeAdvance.Size = new System.Drawing.Size(190, 23);
            this.comboBoxTapeAdvance.TabIndex = 6;
            // 
            // label14
            // 
            this.label14.Dock = System.Windows.Forms.DockStyle.Top;
            this.label14.Location = new System.Drawing.Point(5, 97);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(190, 23);
            this.label14.TabIndex = 5;
            this.label14.Text = "Tape Advance";
            this.label14.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label14, "label14");
            // 
            // numericUpDownFlowTempSP
            // 
            this.numericUpDownFlowTempSP.DecimalPlaces = 1;
            this.numericUpDownFlowTempSP.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownFlowTempSP.Location = new System.Drawing.Point(5, 74);
            this.numericUpDownFlowTempSP.Name = "numericUpDownFlowTempSP";
            this.numericUpDownFlowTempSP.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownFlowTempSP.TabIndex = 4;
            this.numericUpDownFlowTempSP.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownFlowTempSP.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // label13
            // 
            this.label13.Dock = System.Windows.Forms.DockStyle.Top;
            this.label13.Location = new System.Drawing.Point(5, 51);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(190, 23);
            this.label13.TabIndex = 3;
            this.label13.Text = "Flow Temp Set Point";
            this.label13.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label13, "label13");
            // 
            // comboBoxFlowRateSP
            // 
            this.comboBoxFlowRateSP.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBoxFlowRateSP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFlowRateSP.FormattingEnabled = true;
            this.comboBoxFlowRateSP.Items.AddRange(new object[] { "0-2 LPM", "1-5 LPM" });
            this.comboBoxFlowRateSP.Location = new System.Drawing.Point(5, 28);
            this.comboBoxFlowRateSP.Name = "comboBoxFlowRateSP";
            this.comboBoxFlowRateSP.Size = new System.Drawing.Size(190, 23);
            this.comboBoxFlowRateSP.TabIndex = 2;
            // 
            // label12
            // 
            this.label12.Dock = System.Windows.Forms.DockStyle.Top;
            this.label12.Location = new System.Drawing.Point(5, 5);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(190, 23);
            this.label12.TabIndex = 1;
            this.label12.Text = "Flow Rate Set Point";
            this.label12.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label12, "label12");
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.numericUpDownKFactorChannel10);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.numericUpDownKFactorChannel9);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.numericUpDownKFactorChannel8);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.numericUpDownKFactorChannel7);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.numericUpDownKFactorChannel6);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.numericUpDownKFactorChannel5);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.numericUpDownKFactorChannel4);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.numericUpDownKFactorChannel3);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.numericUpDownKFactorChannel2);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.numericUpDownKFactorChannel1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(205, 5);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(5);
            this.panel1.Size = new System.Drawing.Size(200, 576);
            this.panel1.TabIndex = 0;

            this.numericUpDownKFactorChannel10.DecimalPlaces = 3;
            this.numericUpDownKFactorChannel10.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownKFactorChannel10.Location = new System.Drawing.Point(5, 442);
            this.numericUpDownKFactorChannel10.Maximum = new decimal(new int[] { 999, 0, 0, 131072 });
            this.numericUpDownKFactorChannel10.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numericUpDownKFactorChannel10.Name = "numericUpDownKFactorChannel10";
            this.numericUpDownKFactorChannel10.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownKFactorChannel10.TabIndex = 19;
            this.numericUpDownKFactorChannel10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownKFactorChannel10.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.label10.Dock = System.Windows.Forms.DockStyle.Top;
            this.label10.Location = new System.Drawing.Point(5, 419);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(190, 23);
            this.label10.TabIndex = 18;
            this.label10.Text = "K-Factor Channel 10";
            this.label10.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label10, "label10");

            this.numericUpDownKFactorChannel9.DecimalPlaces = 3;
            this.numericUpDownKFactorChannel9.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownKFactorChannel9.Location = new System.Drawing.Point(5, 396);
            this.numericUpDownKFactorChannel9.Maximum = new decimal(new int[] { 999, 0, 0, 131072 });
            this.numericUpDownKFactorChannel9.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numericUpDownKFactorChannel9.Name = "numericUpDownKFactorChannel9";
            this.numericUpDownKFactorChannel9.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownKFactorChannel9.TabIndex = 17;
            this.numericUpDownKFactorChannel9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownKFactorChannel9.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.label9.Dock = System.Windows.Forms.DockStyle.Top;
            this.label9.Location = new System.Drawing.Point(5, 373);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(190, 23);
            this.label9.TabIndex = 16;
            this.label9.Text = "K-Factor Channel 9";
            this.label9.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label9, "label9");

            this.numericUpDownKFactorChannel8.DecimalPlaces = 3;
            this.numericUpDownKFactorChannel8.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownKFactorChannel8.Location = new System.Drawing.Point(5, 350);
            this.numericUpDownKFactorChannel8.Maximum = new decimal(new int[] { 999, 0, 0, 131072 });
            this.numericUpDownKFactorChannel8.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numericUpDownKFactorChannel8.Name = "numericUpDownKFactorChannel8";
            this.numericUpDownKFactorChannel8.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownKFactorChannel8.TabIndex = 15;
            this.numericUpDownKFactorChannel8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownKFactorChannel8.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.label8.Dock = System.Windows.Forms.DockStyle.Top;
            this.label8.Location = new System.Drawing.Point(5, 327);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(190, 23);
            this.label8.TabIndex = 14;
            this.label8.Text = "K-Factor Channel 8";
            this.label8.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label8, "label8");

            this.numericUpDownKFactorChannel7.DecimalPlaces = 3;
            this.numericUpDownKFactorChannel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownKFactorChannel7.Location = new System.Drawing.Point(5, 304);
            this.numericUpDownKFactorChannel7.Maximum = new decimal(new int[] { 999, 0, 0, 131072 });
            this.numericUpDownKFactorChannel7.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numericUpDownKFactorChannel7.Name = "numericUpDownKFactorChannel7";
            this.numericUpDownKFactorChannel7.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownKFactorChannel7.TabIndex = 13;
            this.numericUpDownKFactorChannel7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownKFactorChannel7.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.label7.Dock = System.Windows.Forms.DockStyle.Top;
            this.label7.Location = new System.Drawing.Point(5, 281);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(190, 23);
            this.label7.TabIndex = 12;
            this.label7.Text = "K-Factor Channel 7";
            this.label7.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label7, "label7");

            this.numericUpDownKFactorChannel6.DecimalPlaces = 3;
            this.numericUpDownKFactorChannel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownKFactorChannel6.Location = new System.Drawing.Point(5, 258);
            this.numericUpDownKFactorChannel6.Maximum = new decimal(new int[] { 999, 0, 0, 131072 });
            this.numericUpDownKFactorChannel6.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numericUpDownKFactorChannel6.Name = "numericUpDownKFactorChannel6";
            this.numericUpDownKFactorChannel6.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownKFactorChannel6.TabIndex = 11;
            this.numericUpDownKFactorChannel6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownKFactorChannel6.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.label6.Dock = System.Windows.Forms.DockStyle.Top;
            this.label6.Location = new System.Drawing.Point(5, 235);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(190, 23);
            this.label6.TabIndex = 10;
            this.label6.Text = "K-Factor Channel 6";
            this.label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label6, "label6");

            this.numericUpDownKFactorChannel5.DecimalPlaces = 3;
            this.numericUpDownKFactorChannel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownKFactorChannel5.Location = new System.Drawing.Point(5, 212);
            this.numericUpDownKFactorChannel5.Maximum = new decimal(new int[] { 999, 0, 0, 131072 });
            this.numericUpDownKFactorChannel5.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numericUpDownKFactorChannel5.Name = "numericUpDownKFactorChannel5";
            this.numericUpDownKFactorChannel5.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownKFactorChannel5.TabIndex = 9;
            this.numericUpDownKFactorChannel5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownKFactorChannel5.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.label5.Dock = System.Windows.Forms.DockStyle.Top;
            this.label5.Location = new System.Drawing.Point(5, 189);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(190, 23);
            this.label5.TabIndex = 8;
            this.label5.Text = "K-Factor Channel 5";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label5, "label5");

            this.numericUpDownKFactorChannel4.DecimalPlaces = 3;
            this.numericUpDownKFactorChannel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownKFactorChannel4.Location = new System.Drawing.Point(5, 166);
            this.numericUpDownKFactorChannel4.Maximum = new decimal(new int[] { 999, 0, 0, 131072 });
            this.numericUpDownKFactorChannel4.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numericUpDownKFactorChannel4.Name = "numericUpDownKFactorChannel4";
            this.numericUpDownKFactorChannel4.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownKFactorChannel4.TabIndex = 7;
            this.numericUpDownKFactorChannel4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownKFactorChannel4.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.label4.Dock = System.Windows.Forms.DockStyle.Top;
            this.label4.Location = new System.Drawing.Point(5, 143);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(190, 23);
            this.label4.TabIndex = 6;
            this.label4.Text = "K-Factor Channel 4";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label4, "label4");

            this.numericUpDownKFactorChannel3.DecimalPlaces = 3;
            this.numericUpDownKFactorChannel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownKFactorChannel3.Location = new System.Drawing.Point(5, 120);
            this.numericUpDownKFactorChannel3.Maximum = new decimal(new int[] { 999, 0, 0, 131072 });
            this.numericUpDownKFactorChannel3.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numericUpDownKFactorChannel3.Name = "numericUpDownKFactorChannel3";
            this.numericUpDownKFactorChannel3.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownKFactorChannel3.TabIndex = 5;
            this.numericUpDownKFactorChannel3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownKFactorChannel3.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.label3.Dock = System.Windows.Forms.DockStyle.Top;
            this.label3.Location = new System.Drawing.Point(5, 97);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(190, 23);
            this.label3.TabIndex = 4;
            this.label3.Text = "K-Factor Channel 3";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label3, "label3");

            this.numericUpDownKFactorChannel2.DecimalPlaces = 3;
            this.numericUpDownKFactorChannel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownKFactorChannel2.Location = new System.Drawing.Point(5, 74);
            this.numericUpDownKFactorChannel2.Maximum = new decimal(new int[] { 999, 0, 0, 131072 });
            this.numericUpDownKFactorChannel2.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numericUpDownKFactorChannel2.Name = "numericUpDownKFactorChannel2";
            this.numericUpDownKFactorChannel2.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownKFactorChannel2.TabIndex = 3;
            this.numericUpDownKFactorChannel2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownKFactorChannel2.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Location = new System.Drawing.Point(5, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(190, 23);
            this.label2.TabIndex = 2;
            this.label2.Text = "K-Factor Channel 2";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label2, "label2");

            this.numericUpDownKFactorChannel1.DecimalPlaces = 3;
            this.numericUpDownKFactorChannel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownKFactorChannel1.Location = new System.Drawing.Point(5, 28);
            this.numericUpDownKFactorChannel1.Maximum = new decimal(new int[] { 999, 0, 0, 131072 });
            this.numericUpDownKFactorChannel1.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numericUpDownKFactorChannel1.Name = "numericUpDownKFactorChannel1";
            this.numericUpDownKFactorChannel1.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownKFactorChannel1.TabIndex = 1;
            this.numericUpDownKFactorChannel1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownKFactorChannel1.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(5, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(190, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "K-Factor Channel 1";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label1, "label1");

            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.checkBoxSyncClock);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.numericUpDownLocationID);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(5, 5);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(5);
            this.panel2.Size = new System.Drawing.Size(200, 576);
            this.panel2.TabIndex = 1;
            //
            // checkBoxSyncClock
            // 
            this.checkBoxSyncClock.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxSyncClock.Location = new System.Drawing.Point(5, 56);
            this.checkBoxSyncClock.Name = "checkBoxSyncClock";
            this.checkBoxSyncClock.Size = new System.Drawing.Size(190, 24);
            this.checkBoxSyncClock.TabIndex = 3;
            this.checkBoxSyncClock.Text = "Sync Device Clock with PC";
            this.checkBoxSyncClock.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.checkBoxSyncClock, "checkBoxSyncClock");
            // 
            // panel4
            // 
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(5, 51);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(190, 5);
            this.panel4.TabIndex = 4;
            // 
            // numericUpDownLocationID
            // 
            this.numericUpDownLocationID.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownLocationID.Location = new System.Drawing.Point(5, 28);
            this.numericUpDownLocationID.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.numericUpDownLocationID.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownLocationID.Name = "numericUpDownLocationID";
            this.numericUpDownLocationID.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownLocationID.TabIndex = 2;
            this.numericUpDownLocationID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownLocationID.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label11
            // 
            this.label11.Dock = System.Windows.Forms.DockStyle.Top;
            this.label11.Location = new System.Drawing.Point(5, 5);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(190, 23);
            this.label11.TabIndex = 1;
            this.label11.Text = "Location ID";
            this.label11.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.label11, "label11");

            // 
            // BC1054SettingsUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelMain);
            this.Name = "BC1054SettingsUserControl";
            this.Size = new System.Drawing.Size(644, 586);
            this.panelMain.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLoadingLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFlowTempSP)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKFactorChannel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKFactorChannel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKFactorChannel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKFactorChannel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKFactorChannel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKFactorChannel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKFactorChannel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKFactorChannel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKFactorChannel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKFactorChannel1)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLocationID)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.NumericUpDown numericUpDownKFactorChannel10;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown numericUpDownKFactorChannel9;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown numericUpDownKFactorChannel8;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown numericUpDownKFactorChannel7;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown numericUpDownKFactorChannel6;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numericUpDownKFactorChannel5;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numericUpDownKFactorChannel4;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericUpDownKFactorChannel3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numericUpDownKFactorChannel2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDownKFactorChannel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.NumericUpDown numericUpDownFlowTempSP;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox comboBoxFlowRateSP;
        private System.Windows.Forms.Label label12;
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
        private System.Windows.Forms.CheckBox checkBoxSyncClock;
        private System.Windows.Forms.Panel panel4;
    }
}
