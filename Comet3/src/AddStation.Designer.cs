namespace Comet3
{
    partial class AddStation
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddStation));
            this.panelTitleBar = new System.Windows.Forms.Panel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.wizardControl1 = new Comet3.Controls.WizardControl();
            this.tabPageConnection = new System.Windows.Forms.TabPage();
            this.panel10 = new System.Windows.Forms.Panel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.buttonConnectionNext = new System.Windows.Forms.Button();
            this.panelSettings = new System.Windows.Forms.Panel();
            this.panelCloud = new System.Windows.Forms.Panel();
            this.textBoxAPIKey = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.panel15 = new System.Windows.Forms.Panel();
            this.textBoxCloudSerial = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.panelTCP = new System.Windows.Forms.Panel();
            this.numericUpDownPort = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.textBoxIP = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.panelSerial = new System.Windows.Forms.Panel();
            this.comboBoxBaud = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.comboBoxCOM = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.radioButtonCloud = new System.Windows.Forms.RadioButton();
            this.radioButtonTCP = new System.Windows.Forms.RadioButton();
            this.radioButtonSerial = new System.Windows.Forms.RadioButton();
            this.label13 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.textBoxStationName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPageCheck = new System.Windows.Forms.TabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.richTextBoxTerminal = new System.Windows.Forms.RichTextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.textBoxPartNumber = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panel14 = new System.Windows.Forms.Panel();
            this.textBoxRevision = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.panel11 = new System.Windows.Forms.Panel();
            this.textBoxSerial = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.panel12 = new System.Windows.Forms.Panel();
            this.textBoxStation = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.panel13 = new System.Windows.Forms.Panel();
            this.textBoxModel = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonDetect = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonAddStation = new System.Windows.Forms.Button();
            this.buttonCheckBack = new System.Windows.Forms.Button();
            this.panelTitleBar.SuspendLayout();
            this.wizardControl1.SuspendLayout();
            this.tabPageConnection.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panelSettings.SuspendLayout();
            this.panelCloud.SuspendLayout();
            this.panelTCP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).BeginInit();
            this.panelSerial.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel5.SuspendLayout();
            this.tabPageCheck.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTitleBar
            // 
            resources.ApplyResources(this.panelTitleBar, "panelTitleBar");
            this.panelTitleBar.BackColor = System.Drawing.Color.FromArgb(44, 80, 120);
            this.panelTitleBar.Controls.Add(this.labelTitle);
            this.panelTitleBar.Controls.Add(this.buttonClose);
            this.panelTitleBar.Name = "panelTitleBar";
            // 
            // labelTitle
            // 
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.ForeColor = System.Drawing.Color.White;
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GenericMouseDown);
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.FlatAppearance.BorderSize = 0;
            this.buttonClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Crimson;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.Controls.Add(this.tabPageConnection);
            this.wizardControl1.Controls.Add(this.tabPageCheck);
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.SelectedIndex = 0;
            // 
            // tabPageConnection
            // 
            resources.ApplyResources(this.tabPageConnection, "tabPageConnection");
            this.tabPageConnection.BackColor = System.Drawing.Color.White;
            this.tabPageConnection.Controls.Add(this.panel10);
            this.tabPageConnection.Controls.Add(this.panelSettings);
            this.tabPageConnection.Controls.Add(this.panel5);
            this.tabPageConnection.Name = "tabPageConnection";
            // 
            // panel10
            // 
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Controls.Add(this.panel9);
            this.panel10.Name = "panel10";
            // 
            // panel9
            // 
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Controls.Add(this.buttonConnectionNext);
            this.panel9.Name = "panel9";
            // 
            // buttonConnectionNext
            // 
            resources.ApplyResources(this.buttonConnectionNext, "buttonConnectionNext");
            this.buttonConnectionNext.BackColor = System.Drawing.Color.White;
            this.buttonConnectionNext.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(44, 80, 120);
            this.buttonConnectionNext.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
            this.buttonConnectionNext.Name = "buttonConnectionNext";
            this.buttonConnectionNext.UseVisualStyleBackColor = false;
            this.buttonConnectionNext.Click += new System.EventHandler(this.buttonConnectionNext_Click);
            // 
            // panelSettings
            // 
            resources.ApplyResources(this.panelSettings, "panelSettings");
            this.panelSettings.BackColor = System.Drawing.Color.Transparent;
            this.panelSettings.Controls.Add(this.panelCloud);
            this.panelSettings.Controls.Add(this.panelTCP);
            this.panelSettings.Controls.Add(this.panelSerial);
            this.panelSettings.Controls.Add(this.panel8);
            this.panelSettings.Controls.Add(this.label13);
            this.panelSettings.Name = "panelSettings";
            // 
            // panelCloud
            // 
            resources.ApplyResources(this.panelCloud, "panelCloud");
            this.panelCloud.Controls.Add(this.textBoxAPIKey);
            this.panelCloud.Controls.Add(this.label16);
            this.panelCloud.Controls.Add(this.panel15);
            this.panelCloud.Controls.Add(this.textBoxCloudSerial);
            this.panelCloud.Controls.Add(this.label4);
            this.panelCloud.Name = "panelCloud";
            // 
            // textBoxAPIKey
            // 
            resources.ApplyResources(this.textBoxAPIKey, "textBoxAPIKey");
            this.textBoxAPIKey.Name = "textBoxAPIKey";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
            this.label16.Name = "label16";
            // 
            // panel15
            // 
            resources.ApplyResources(this.panel15, "panel15");
            this.panel15.Name = "panel15";
            // 
            // textBoxCloudSerial
            // 
            resources.ApplyResources(this.textBoxCloudSerial, "textBoxCloudSerial");
            this.textBoxCloudSerial.Name = "textBoxCloudSerial";
            this.textBoxCloudSerial.TextChanged += new System.EventHandler(this.textBoxCloudSerial_TextChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
            this.label4.Name = "label4";
            // 
            // panelTCP
            // 
            resources.ApplyResources(this.panelTCP, "panelTCP");
            this.panelTCP.Controls.Add(this.numericUpDownPort);
            this.panelTCP.Controls.Add(this.label9);
            this.panelTCP.Controls.Add(this.panel6);
            this.panelTCP.Controls.Add(this.textBoxIP);
            this.panelTCP.Controls.Add(this.label10);
            this.panelTCP.Name = "panelTCP";
            // 
            // numericUpDownPort
            // 
            resources.ApplyResources(this.numericUpDownPort, "numericUpDownPort");
            this.numericUpDownPort.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numericUpDownPort.Name = "numericUpDownPort";
            this.numericUpDownPort.Value = new decimal(new int[] { 7500, 0, 0, 0 });
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
            this.label9.Name = "label9";
            // 
            // panel6
            // 
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // textBoxIP
            // 
            resources.ApplyResources(this.textBoxIP, "textBoxIP");
            this.textBoxIP.Name = "textBoxIP";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
            this.label10.Name = "label10";
            // 
            // panelSerial
            // 
            resources.ApplyResources(this.panelSerial, "panelSerial");
            this.panelSerial.Controls.Add(this.comboBoxBaud);
            this.panelSerial.Controls.Add(this.label11);
            this.panelSerial.Controls.Add(this.panel7);
            this.panelSerial.Controls.Add(this.comboBoxCOM);
            this.panelSerial.Controls.Add(this.label12);
            this.panelSerial.Name = "panelSerial";
            // 
            // comboBoxBaud
            // 
            resources.ApplyResources(this.comboBoxBaud, "comboBoxBaud");
            this.comboBoxBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBaud.FormattingEnabled = true;
            this.comboBoxBaud.Items.AddRange(new object[] {
            resources.GetString("comboBoxBaud.Items"),
            resources.GetString("comboBoxBaud.Items1"),
            resources.GetString("comboBoxBaud.Items2"),
            resources.GetString("comboBoxBaud.Items3"),
            resources.GetString("comboBoxBaud.Items4"),
            resources.GetString("comboBoxBaud.Items5"),
            resources.GetString("comboBoxBaud.Items6"),
            resources.GetString("comboBoxBaud.Items7"),
            resources.GetString("comboBoxBaud.Items8"),
            resources.GetString("comboBoxBaud.Items9")});
            this.comboBoxBaud.Name = "comboBoxBaud";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
            this.label11.Name = "label11";
            // 
            // panel7
            // 
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // comboBoxCOM
            // 
            resources.ApplyResources(this.comboBoxCOM, "comboBoxCOM");
            this.comboBoxCOM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCOM.FormattingEnabled = true;
            this.comboBoxCOM.Name = "comboBoxCOM";
            this.comboBoxCOM.Click += new System.EventHandler(this.comboBoxCOM_Click);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
            this.label12.Name = "label12";
            // 
            // panel8
            // 
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Controls.Add(this.radioButtonCloud);
            this.panel8.Controls.Add(this.radioButtonTCP);
            this.panel8.Controls.Add(this.radioButtonSerial);
            this.panel8.Name = "panel8";
            // 
            // radioButtonCloud
            // 
            resources.ApplyResources(this.radioButtonCloud, "radioButtonCloud");
            this.radioButtonCloud.BackColor = System.Drawing.Color.White;
            this.radioButtonCloud.Name = "radioButtonCloud";
            this.radioButtonCloud.UseVisualStyleBackColor = false;
            this.radioButtonCloud.CheckedChanged += new System.EventHandler(this.radioButtonCloud_CheckedChanged);
            // 
            // radioButtonTCP
            // 
            resources.ApplyResources(this.radioButtonTCP, "radioButtonTCP");
            this.radioButtonTCP.BackColor = System.Drawing.Color.White;
            this.radioButtonTCP.Name = "radioButtonTCP";
            this.radioButtonTCP.UseVisualStyleBackColor = false;
            this.radioButtonTCP.CheckedChanged += new System.EventHandler(this.radioButtonTCP_CheckedChanged);
            // 
            // radioButtonSerial
            // 
            resources.ApplyResources(this.radioButtonSerial, "radioButtonSerial");
            this.radioButtonSerial.BackColor = System.Drawing.Color.White;
            this.radioButtonSerial.Checked = true;
            this.radioButtonSerial.Name = "radioButtonSerial";
            this.radioButtonSerial.TabStop = true;
            this.radioButtonSerial.UseVisualStyleBackColor = false;
            this.radioButtonSerial.CheckedChanged += new System.EventHandler(this.radioButtonSerial_CheckedChanged);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
            this.label13.Name = "label13";
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Controls.Add(this.textBoxStationName);
            this.panel5.Controls.Add(this.label1);
            this.panel5.Name = "panel5";
            // 
            // textBoxStationName
            // 
            resources.ApplyResources(this.textBoxStationName, "textBoxStationName");
            this.textBoxStationName.Name = "textBoxStationName";
            this.textBoxStationName.TextChanged += new System.EventHandler(this.textBoxStationName_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
            this.label1.Name = "label1";
            // 
            // tabPageCheck
            // 
            resources.ApplyResources(this.tabPageCheck, "tabPageCheck");
            this.tabPageCheck.BackColor = System.Drawing.Color.White;
            this.tabPageCheck.Controls.Add(this.panel4);
            this.tabPageCheck.Controls.Add(this.panel3);
            this.tabPageCheck.Controls.Add(this.panel2);
            this.tabPageCheck.Controls.Add(this.panel1);
            this.tabPageCheck.Name = "tabPageCheck";
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Controls.Add(this.richTextBoxTerminal);
            this.panel4.Name = "panel4";
            // 
            // richTextBoxTerminal
            // 
            resources.ApplyResources(this.richTextBoxTerminal, "richTextBoxTerminal");
            this.richTextBoxTerminal.BackColor = System.Drawing.Color.Black;
            this.richTextBoxTerminal.ForeColor = System.Drawing.Color.White;
            this.richTextBoxTerminal.Name = "richTextBoxTerminal";
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.textBoxPartNumber);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.panel14);
            this.panel3.Controls.Add(this.textBoxRevision);
            this.panel3.Controls.Add(this.label14);
            this.panel3.Controls.Add(this.panel11);
            this.panel3.Controls.Add(this.textBoxSerial);
            this.panel3.Controls.Add(this.label8);
            this.panel3.Controls.Add(this.panel12);
            this.panel3.Controls.Add(this.textBoxStation);
            this.panel3.Controls.Add(this.label7);
            this.panel3.Controls.Add(this.panel13);
            this.panel3.Controls.Add(this.textBoxModel);
            this.panel3.Controls.Add(this.label6);
            this.panel3.Name = "panel3";
            // 
            // textBoxPartNumber
            // 
            resources.ApplyResources(this.textBoxPartNumber, "textBoxPartNumber");
            this.textBoxPartNumber.Name = "textBoxPartNumber";
            this.textBoxPartNumber.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
            this.label3.Name = "label3";
            // 
            // panel14
            // 
            resources.ApplyResources(this.panel14, "panel14");
            this.panel14.Name = "panel14";
            // 
            // textBoxRevision
            // 
            resources.ApplyResources(this.textBoxRevision, "textBoxRevision");
            this.textBoxRevision.Name = "textBoxRevision";
            this.textBoxRevision.ReadOnly = true;
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
            this.label14.Name = "label14";
            // 
            // panel11
            // 
            resources.ApplyResources(this.panel11, "panel11");
            this.panel11.Name = "panel11";
            // 
            // textBoxSerial
            // 
            resources.ApplyResources(this.textBoxSerial, "textBoxSerial");
            this.textBoxSerial.Name = "textBoxSerial";
            this.textBoxSerial.ReadOnly = true;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
            this.label8.Name = "label8";
            // 
            // panel12
            // 
            resources.ApplyResources(this.panel12, "panel12");
            this.panel12.Name = "panel12";
            // 
            // textBoxStation
            // 
            resources.ApplyResources(this.textBoxStation, "textBoxStation");
            this.textBoxStation.Name = "textBoxStation";
            this.textBoxStation.ReadOnly = true;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
            this.label7.Name = "label7";
            // 
            // panel13
            // 
            resources.ApplyResources(this.panel13, "panel13");
            this.panel13.Name = "panel13";
            // 
            // textBoxModel
            // 
            resources.ApplyResources(this.textBoxModel, "textBoxModel");
            this.textBoxModel.Name = "textBoxModel";
            this.textBoxModel.ReadOnly = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
            this.label6.Name = "label6";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.buttonDetect);
            this.panel2.Name = "panel2";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // buttonDetect
            // 
            resources.ApplyResources(this.buttonDetect, "buttonDetect");
            this.buttonDetect.BackColor = System.Drawing.Color.White;
            this.buttonDetect.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(44, 80, 120);
            this.buttonDetect.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
            this.buttonDetect.Name = "buttonDetect";
            this.buttonDetect.UseVisualStyleBackColor = false;
            this.buttonDetect.Click += new System.EventHandler(this.buttonDetect_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.buttonAddStation);
            this.panel1.Controls.Add(this.buttonCheckBack);
            this.panel1.Name = "panel1";
            // 
            // buttonAddStation
            // 
            resources.ApplyResources(this.buttonAddStation, "buttonAddStation");
            this.buttonAddStation.BackColor = System.Drawing.Color.White;
            this.buttonAddStation.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(44, 80, 120);
            this.buttonAddStation.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
            this.buttonAddStation.Name = "buttonAddStation";
            this.buttonAddStation.UseVisualStyleBackColor = false;
            this.buttonAddStation.Click += new System.EventHandler(this.buttonAddStation_Click);
            // 
            // buttonCheckBack
            // 
            resources.ApplyResources(this.buttonCheckBack, "buttonCheckBack");
            this.buttonCheckBack.BackColor = System.Drawing.Color.White;
            this.buttonCheckBack.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(44, 80, 120);
            this.buttonCheckBack.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
            this.buttonCheckBack.Name = "buttonCheckBack";
            this.buttonCheckBack.UseVisualStyleBackColor = false;
            this.buttonCheckBack.Click += new System.EventHandler(this.buttonCheckBack_Click);
            // 
            // AddStation
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.wizardControl1);
            this.Controls.Add(this.panelTitleBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "AddStation";
            this.Load += new System.EventHandler(this.AddStation_Load);
            this.panelTitleBar.ResumeLayout(false);
            this.wizardControl1.ResumeLayout(false);
            this.tabPageConnection.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panelSettings.ResumeLayout(false);
            this.panelCloud.ResumeLayout(false);
            this.panelCloud.PerformLayout();
            this.panelTCP.ResumeLayout(false);
            this.panelTCP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).EndInit();
            this.panelSerial.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.tabPageCheck.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panelTitleBar;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Button buttonClose;
        private Comet3.Controls.WizardControl wizardControl1;
        private System.Windows.Forms.TabPage tabPageConnection;
        private System.Windows.Forms.TabPage tabPageCheck;
        private System.Windows.Forms.Panel panelSettings;
        private System.Windows.Forms.Panel panelCloud;
        private System.Windows.Forms.TextBox textBoxAPIKey;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Panel panelTCP;
        private System.Windows.Forms.NumericUpDown numericUpDownPort;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.TextBox textBoxIP;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Panel panelSerial;
        private System.Windows.Forms.ComboBox comboBoxBaud;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.ComboBox comboBoxCOM;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.RadioButton radioButtonCloud;
        private System.Windows.Forms.RadioButton radioButtonTCP;
        private System.Windows.Forms.RadioButton radioButtonSerial;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Button buttonConnectionNext;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonCheckBack;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TextBox textBoxStationName;
        private System.Windows.Forms.Button buttonDetect;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RichTextBox richTextBoxTerminal;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TextBox textBoxRevision;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.TextBox textBoxSerial;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.TextBox textBoxStation;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.TextBox textBoxModel;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button buttonAddStation;
        private System.Windows.Forms.TextBox textBoxPartNumber;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxCloudSerial;
    }
}
