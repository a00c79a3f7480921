namespace Comet3.User_Controls.Settings {
	partial class DR528SettingsUserControl {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DR528SettingsUserControl));
			this.panelMain = new System.Windows.Forms.Panel();
			this.tabControl1 = new Comet3.Controls.WizardControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.textBoxLocation10 = new System.Windows.Forms.TextBox();
			this.label24 = new System.Windows.Forms.Label();
			this.textBoxLocation9 = new System.Windows.Forms.TextBox();
			this.label23 = new System.Windows.Forms.Label();
			this.textBoxLocation8 = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.textBoxLocation7 = new System.Windows.Forms.TextBox();
			this.label21 = new System.Windows.Forms.Label();
			this.textBoxLocation6 = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.textBoxLocation5 = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.textBoxLocation4 = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.textBoxLocation3 = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.textBoxLocation2 = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.textBoxLocation1 = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.textBoxLocation20 = new System.Windows.Forms.TextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.textBoxLocation19 = new System.Windows.Forms.TextBox();
			this.label26 = new System.Windows.Forms.Label();
			this.textBoxLocation18 = new System.Windows.Forms.TextBox();
			this.label27 = new System.Windows.Forms.Label();
			this.textBoxLocation17 = new System.Windows.Forms.TextBox();
			this.label28 = new System.Windows.Forms.Label();
			this.textBoxLocation16 = new System.Windows.Forms.TextBox();
			this.label29 = new System.Windows.Forms.Label();
			this.textBoxLocation15 = new System.Windows.Forms.TextBox();
			this.label30 = new System.Windows.Forms.Label();
			this.textBoxLocation14 = new System.Windows.Forms.TextBox();
			this.label31 = new System.Windows.Forms.Label();
			this.textBoxLocation13 = new System.Windows.Forms.TextBox();
			this.label32 = new System.Windows.Forms.Label();
			this.textBoxLocation12 = new System.Windows.Forms.TextBox();
			this.label33 = new System.Windows.Forms.Label();
			this.textBoxLocation11 = new System.Windows.Forms.TextBox();
			this.label34 = new System.Windows.Forms.Label();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.textBoxLocation30 = new System.Windows.Forms.TextBox();
			this.label35 = new System.Windows.Forms.Label();
			this.textBoxLocation29 = new System.Windows.Forms.TextBox();
			this.label36 = new System.Windows.Forms.Label();
			this.textBoxLocation28 = new System.Windows.Forms.TextBox();
			this.label37 = new System.Windows.Forms.Label();
			this.textBoxLocation27 = new System.Windows.Forms.TextBox();
			this.label38 = new System.Windows.Forms.Label();
			this.textBoxLocation26 = new System.Windows.Forms.TextBox();
			this.label39 = new System.Windows.Forms.Label();
			this.textBoxLocation25 = new System.Windows.Forms.TextBox();
			this.label40 = new System.Windows.Forms.Label();
			this.textBoxLocation24 = new System.Windows.Forms.TextBox();
			this.label41 = new System.Windows.Forms.Label();
			this.textBoxLocation23 = new System.Windows.Forms.TextBox();
			this.label42 = new System.Windows.Forms.Label();
			this.textBoxLocation22 = new System.Windows.Forms.TextBox();
			this.label43 = new System.Windows.Forms.Label();
			this.textBoxLocation21 = new System.Windows.Forms.TextBox();
			this.label44 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.numericUpDownAlarm8 = new System.Windows.Forms.NumericUpDown();
			this.label14 = new System.Windows.Forms.Label();
			this.numericUpDownAlarm7 = new System.Windows.Forms.NumericUpDown();
			this.label13 = new System.Windows.Forms.Label();
			this.numericUpDownAlarm6 = new System.Windows.Forms.NumericUpDown();
			this.label12 = new System.Windows.Forms.Label();
			this.numericUpDownAlarm5 = new System.Windows.Forms.NumericUpDown();
			this.label11 = new System.Windows.Forms.Label();
			this.numericUpDownAlarm4 = new System.Windows.Forms.NumericUpDown();
			this.label10 = new System.Windows.Forms.Label();
			this.numericUpDownAlarm3 = new System.Windows.Forms.NumericUpDown();
			this.label9 = new System.Windows.Forms.Label();
			this.numericUpDownAlarm2 = new System.Windows.Forms.NumericUpDown();
			this.label8 = new System.Windows.Forms.Label();
			this.numericUpDownAlarm1 = new System.Windows.Forms.NumericUpDown();
			this.label7 = new System.Windows.Forms.Label();
			this.comboBoxAlarmBeep = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.comboBoxTempUnit = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.comboBoxCountUnit = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.labelCountMode = new System.Windows.Forms.Label();
			this.comboBoxCountMode = new System.Windows.Forms.ComboBox();
			this.numericUpDownSampleCount = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.numericUpDownHoldTime = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.numericUpDownSampleTime = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.checkBoxSyncClock = new System.Windows.Forms.CheckBox();
			this.panel4 = new System.Windows.Forms.Panel();
			this.panelMain.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarm8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarm7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarm6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarm5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarm4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarm3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarm2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarm1)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSampleCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHoldTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSampleTime)).BeginInit();
			this.SuspendLayout();
			// 
			// panelMain
			// 
			this.panelMain.Controls.Add(this.tabControl1);
			this.panelMain.Controls.Add(this.panel2);
			this.panelMain.Controls.Add(this.panel1);
			this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMain.Location = new System.Drawing.Point(0, 0);
			this.panelMain.Name = "panelMain";
			this.panelMain.Padding = new System.Windows.Forms.Padding(5);
			this.panelMain.Size = new System.Drawing.Size(644, 586);
			this.panelMain.TabIndex = 0;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Left;
			this.tabControl1.Location = new System.Drawing.Point(405, 5);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(200, 576);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.BackColor = System.Drawing.Color.White;
			this.tabPage1.Controls.Add(this.textBoxLocation10);
			this.tabPage1.Controls.Add(this.label24);
			this.tabPage1.Controls.Add(this.textBoxLocation9);
			this.tabPage1.Controls.Add(this.label23);
			this.tabPage1.Controls.Add(this.textBoxLocation8);
			this.tabPage1.Controls.Add(this.label22);
			this.tabPage1.Controls.Add(this.textBoxLocation7);
			this.tabPage1.Controls.Add(this.label21);
			this.tabPage1.Controls.Add(this.textBoxLocation6);
			this.tabPage1.Controls.Add(this.label20);
			this.tabPage1.Controls.Add(this.textBoxLocation5);
			this.tabPage1.Controls.Add(this.label19);
			this.tabPage1.Controls.Add(this.textBoxLocation4);
			this.tabPage1.Controls.Add(this.label18);
			this.tabPage1.Controls.Add(this.textBoxLocation3);
			this.tabPage1.Controls.Add(this.label17);
			this.tabPage1.Controls.Add(this.textBoxLocation2);
			this.tabPage1.Controls.Add(this.label16);
			this.tabPage1.Controls.Add(this.textBoxLocation1);
			this.tabPage1.Controls.Add(this.label15);
			this.tabPage1.Location = new System.Drawing.Point(4, 24);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(5);
			this.tabPage1.Size = new System.Drawing.Size(192, 548);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "1-10";
			// 
			// textBoxLocation10
			// 
			this.textBoxLocation10.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxLocation10.Location = new System.Drawing.Point(5, 442);
			this.textBoxLocation10.Name = "textBoxLocation10";
			this.textBoxLocation10.Size = new System.Drawing.Size(182, 23);
			this.textBoxLocation10.TabIndex = 21;
			// 
			// label24
			// 
			this.label24.Dock = System.Windows.Forms.DockStyle.Top;
			this.label24.Location = new System.Drawing.Point(5, 419);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(182, 23);
			this.label24.TabIndex = 20;
			this.label24.Text = "Location 10";
			this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label24, "label24");
			// 
			// textBoxLocation9
			// 
			this.textBoxLocation9.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxLocation9.Location = new System.Drawing.Point(5, 396);
			this.textBoxLocation9.Name = "textBoxLocation9";
			this.textBoxLocation9.Size = new System.Drawing.Size(182, 23);
			this.textBoxLocation9.TabIndex = 19;
			// 
			// label23
			// 
			this.label23.Dock = System.Windows.Forms.DockStyle.Top;
			this.label23.Location = new System.Drawing.Point(5, 373);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(182, 23);
			this.label23.TabIndex = 18;
			this.label23.Text = "Location 9";
			this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label23, "label23");
			// 
			// textBoxLocation8
			// 
			this.textBoxLocation8.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxLocation8.Location = new System.Drawing.Point(5, 350);
			this.textBoxLocation8.Name = "textBoxLocation8";
			this.textBoxLocation8.Size = new System.Drawing.Size(182, 23);
			this.textBoxLocation8.TabIndex = 17;
			// 
			// label22
			// 
			this.label22.Dock = System.Windows.Forms.DockStyle.Top;
			this.label22.Location = new System.Drawing.Point(5, 327);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(182, 23);
			this.label22.TabIndex = 16;
			this.label22.Text = "Location 8";
			this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label22, "label22");
			// 
			// textBoxLocation7
			// 
			this.textBoxLocation7.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxLocation7.Location = new System.Drawing.Point(5, 304);
			this.textBoxLocation7.Name = "textBoxLocation7";
			this.textBoxLocation7.Size = new System.Drawing.Size(182, 23);
			this.textBoxLocation7.TabIndex = 15;
			// 
			// label21
			// 
			this.label21.Dock = System.Windows.Forms.DockStyle.Top;
			this.label21.Location = new System.Drawing.Point(5, 281);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(182, 23);
			this.label21.TabIndex = 14;
			this.label21.Text = "Location 7";
			this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label21, "label21");
			// 
			// textBoxLocation6
			// 
			this.textBoxLocation6.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxLocation6.Location = new System.Drawing.Point(5, 258);
			this.textBoxLocation6.Name = "textBoxLocation6";
			this.textBoxLocation6.Size = new System.Drawing.Size(182, 23);
			this.textBoxLocation6.TabIndex = 13;
			// 
			// label20
			// 
			this.label20.Dock = System.Windows.Forms.DockStyle.Top;
			this.label20.Location = new System.Drawing.Point(5, 235);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(182, 23);
			this.label20.TabIndex = 12;
			this.label20.Text = "Location 6";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label20, "label20");
			// 
			// textBoxLocation5
			// 
			this.textBoxLocation5.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxLocation5.Location = new System.Drawing.Point(5, 212);
			this.textBoxLocation5.Name = "textBoxLocation5";
			this.textBoxLocation5.Size = new System.Drawing.Size(182, 23);
			this.textBoxLocation5.TabIndex = 11;
			// 
			// label19
			// 
			this.label19.Dock = System.Windows.Forms.DockStyle.Top;
			this.label19.Location = new System.Drawing.Point(5, 189);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(182, 23);
			this.label19.TabIndex = 10;
			this.label19.Text = "Location 5";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label19, "label19");
			// 
			// textBoxLocation4
			// 
			this.textBoxLocation4.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxLocation4.Location = new System.Drawing.Point(5, 166);
			this.textBoxLocation4.Name = "textBoxLocation4";
			this.textBoxLocation4.Size = new System.Drawing.Size(182, 23);
			this.textBoxLocation4.TabIndex = 9;
			// 
			// label18
			// 
			this.label18.Dock = System.Windows.Forms.DockStyle.Top;
			this.label18.Location = new System.Drawing.Point(5, 143);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(182, 23);
			this.label18.TabIndex = 8;
			this.label18.Text = "Location 4";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label18, "label18");
			// 
			// textBoxLocation3
			// 
			this.textBoxLocation3.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxLocation3.Location = new System.Drawing.Point(5, 120);
			this.textBoxLocation3.Name = "textBoxLocation3";
			this.textBoxLocation3.Size = new System.Drawing.Size(182, 23);
			this.textBoxLocation3.TabIndex = 7;
			// 
			// label17
			// 
			this.label17.Dock = System.Windows.Forms.DockStyle.Top;
			this.label17.Location = new System.Drawing.Point(5, 97);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(182, 23);
			this.label17.TabIndex = 6;
			this.label17.Text = "Location 3";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label17, "label17");
			// 
			// textBoxLocation2
			// 
			this.textBoxLocation2.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxLocation2.Location = new System.Drawing.Point(5, 74);
			this.textBoxLocation2.Name = "textBoxLocation2";
			this.textBoxLocation2.Size = new System.Drawing.Size(182, 23);
			this.textBoxLocation2.TabIndex = 5;
			// 
			// label16
			// 
			this.label16.Dock = System.Windows.Forms.DockStyle.Top;
			this.label16.Location = new System.Drawing.Point(5, 51);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(182, 23);
			this.label16.TabIndex = 4;
			this.label16.Text = "Location 2";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label16, "label16");
			// 
			// textBoxLocation1
			// 
			this.textBoxLocation1.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxLocation1.Location = new System.Drawing.Point(5, 28);
			this.textBoxLocation1.Name = "textBoxLocation1";
			this.textBoxLocation1.Size = new System.Drawing.Size(182, 23);
			this.textBoxLocation1.TabIndex = 3;
			// 
			// label15
			// 
			this.label15.Dock = System.Windows.Forms.DockStyle.Top;
			this.label15.Location = new System.Drawing.Point(5, 5);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(182, 23);
			this.label15.TabIndex = 2;
			this.label15.Text = "Location 1";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label15, "label15");
			// 
			// tabPage2
			// 
			this.tabPage2.BackColor = System.Drawing.Color.White;
			this.tabPage2.Controls.Add(this.textBoxLocation20);
			this.tabPage2.Controls.Add(this.label25);
			this.tabPage2.Controls.Add(this.textBoxLocation19);
			this.tabPage2.Controls.Add(this.label26);
			this.tabPage2.Controls.Add(this.textBoxLocation18);
			this.tabPage2.Controls.Add(this.label27);
			this.tabPage2.Controls.Add(this.textBoxLocation17);
			this.tabPage2.Controls.Add(this.label28);
			this.tabPage2.Controls.Add(this.textBoxLocation16);
			this.tabPage2.Controls.Add(this.label29);
			this.tabPage2.Controls.Add(this.textBoxLocation15);
			this.tabPage2.Controls.Add(this.label30);
			this.tabPage2.Controls.Add(this.textBoxLocation14);
			this.tabPage2.Controls.Add(this.label31);
			this.tabPage2.Controls.Add(this.textBoxLocation13);
			this.tabPage2.Controls.Add(this.label32);
			this.tabPage2.Controls.Add(this.textBoxLocation12);
			this.tabPage2.Controls.Add(this.label33);
			this.tabPage2.Controls.Add(this.textBoxLocation11);
			this.tabPage2.Controls.Add(this.label34);
			this.tabPage2.Location = new System.Drawing.Point(4, 24);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(5);
			this.tabPage2.Size = new System.Drawing.Size(192, 548);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "11-20";
			// 
			// textBoxLocation20
			// 
			this.textBoxLocation20.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxLocation20.Location = new System.Drawing.Point(5, 442);
			this.textBoxLocation20.Name = "textBoxLocation20";
			this.textBoxLocation20.Size = new System.Drawing.Size(182, 23);
			this.textBoxLocation20.TabIndex = 41;
			// 
			// label25
			// 
			this.label25.Dock = System.Windows.Forms.DockStyle.Top;
			this.label25.Location = new System.Drawing.Point(5, 419);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(182, 23);
			this.label25.TabIndex = 40;
			this.label25.Text = "Location 20";
			this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label25, "label25");
			// 
			// textBoxLocation19
			// 
			this.textBoxLocation19.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxLocation19.Location = new System.Drawing.Point(5, 396);
			this.textBoxLocation19.Name = "textBoxLocation19";
			this.textBoxLocation19.Size = new System.Drawing.Size(182, 23);
			this.textBoxLocation19.TabIndex = 39;
			// 
			// label26
			// 
			this.label26.Dock = System.Windows.Forms.DockStyle.Top;
			this.label26.Location = new System.Drawing.Point(5, 373);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(182, 23);
			this.label26.TabIndex = 38;
			this.label26.Text = "Location 19";
			this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label26, "label26");
			// 
			// textBoxLocation18
			// 
			this.textBoxLocation18.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxLocation18.Location = new System.Drawing.Point(5, 350);
			this.textBoxLocation18.Name = "textBoxLocation18";
			this.textBoxLocation18.Size = new System.Drawing.Size(182, 23);
			this.textBoxLocation18.TabIndex = 37;
			// 
			// label27
			// 
			this.label27.Dock = System.Windows.Forms.DockStyle.Top;
			this.label27.Location = new System.Drawing.Point(5, 327);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(182, 23);
			this.label27.TabIndex = 36;
			this.label27.Text = "Location 18";
			this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label27, "label27");
			// 
			// textBoxLocation17
			// 
			this.textBoxLocation17.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxLocation17.Location = new System.Drawing.Point(5, 304);
			this.textBoxLocation17.Name = "textBoxLocation17";
			this.textBoxLocation17.Size = new System.Drawing.Size(182, 23);
			this.textBoxLocation17.TabIndex = 35;
			// 
			// label28
			// 
			this.label28.Dock = System.Windows.Forms.DockStyle.Top;
			this.label28.Location = new System.Drawing.Point(5, 281);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(182, 23);
			this.label28.TabIndex = 34;
			this.label28.Text = "Location 17";
			this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label28, "label28");
			// 
			// textBoxLocation16
			// 
			this.textBoxLocation16.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxLocation16.Location = new System.Drawing.Point(5, 258);
			this.textBoxLocation16.Name = "textBoxLocation16";
			this.textBoxLocation16.Size = new System.Drawing.Size(182, 23);
			this.textBoxLocation16.TabIndex = 33;
			// 
			// label29
			// 
			this.label29.Dock = System.Windows.Forms.DockStyle.Top;
			this.label29.Location = new System.Drawing.Point(5, 235);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(182, 23);
			this.label29.TabIndex = 32;
			this.label29.Text = "Location 16";
			this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label29, "label29");
			// 
			// textBoxLocation15
			// 
			this.textBoxLocation15.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxLocation15.Location = new System.Drawing.Point(5, 212);
			this.textBoxLocation15.Name = "textBoxLocation15";
			this.textBoxLocation15.Size = new System.Drawing.Size(182, 23);
			this.textBoxLocation15.TabIndex = 31;
			// 
			// label30
			// 
			this.label30.Dock = System.Windows.Forms.DockStyle.Top;
			this.label30.Location = new System.Drawing.Point(5, 189);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(182, 23);
			this.label30.TabIndex = 30;
			this.label30.Text = "Location 15";
			this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label30, "label30");
			// 
			// textBoxLocation14
			// 
			this.textBoxLocation14.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxLocation14.Location = new System.Drawing.Point(5, 166);
			this.textBoxLocation14.Name = "textBoxLocation14";
			this.textBoxLocation14.Size = new System.Drawing.Size(182, 23);
			this.textBoxLocation14.TabIndex = 29;
			// 
			// label31
			// 
			this.label31.Dock = System.Windows.Forms.DockStyle.Top;
			this.label31.Location = new System.Drawing.Point(5, 143);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(182, 23);
			this.label31.TabIndex = 28;
			this.label31.Text = "Location 14";
			this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label31, "label31");
			// 
			// textBoxLocation13
			// 
			this.textBoxLocation13.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxLocation13.Location = new System.Drawing.Point(5, 120);
			this.textBoxLocation13.Name = "textBoxLocation13";
			this.textBoxLocation13.Size = new System.Drawing.Size(182, 23);
			this.textBoxLocation13.TabIndex = 27;
			// 
			// label32
			// 
			this.label32.Dock = System.Windows.Forms.DockStyle.Top;
			this.label32.Location = new System.Drawing.Point(5, 97);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(182, 23);
			this.label32.TabIndex = 26;
			this.label32.Text = "Location 13";
			this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label32, "label32");
			// 
			// textBoxLocation12
			// 
			this.textBoxLocation12.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxLocation12.Location = new System.Drawing.Point(5, 74);
			this.textBoxLocation12.Name = "textBoxLocation12";
			this.textBoxLocation12.Size = new System.Drawing.Size(182, 23);
			this.textBoxLocation12.TabIndex = 25;
			// 
			// label33
			// 
			this.label33.Dock = System.Windows.Forms.DockStyle.Top;
			this.label33.Location = new System.Drawing.Point(5, 51);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(182, 23);
			this.label33.TabIndex = 24;
			this.label33.Text = "Location 12";
			this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label33, "label33");
			// 
			// textBoxLocation11
			// 
			this.textBoxLocation11.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxLocation11.Location = new System.Drawing.Point(5, 28);
			this.textBoxLocation11.Name = "textBoxLocation11";
			this.textBoxLocation11.Size = new System.Drawing.Size(182, 23);
			this.textBoxLocation11.TabIndex = 23;
			// 
			// label34
			// 
			this.label34.Dock = System.Windows.Forms.DockStyle.Top;
			this.label34.Location = new System.Drawing.Point(5, 5);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(182, 23);
			this.label34.TabIndex = 22;
			this.label34.Text = "Location 11";
			this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label34, "label34");
			// 
			// tabPage3
			// 
			this.tabPage3.BackColor = System.Drawing.Color.White;
			this.tabPage3.Controls.Add(this.textBoxLocation30);
			this.tabPage3.Controls.Add(this.label35);
			this.tabPage3.Controls.Add(this.textBoxLocation29);
			this.tabPage3.Controls.Add(this.label36);
			this.tabPage3.Controls.Add(this.textBoxLocation28);
			this.tabPage3.Controls.Add(this.label37);
			this.tabPage3.Controls.Add(this.textBoxLocation27);
			this.tabPage3.Controls.Add(this.label38);
			this.tabPage3.Controls.Add(this.textBoxLocation26);
			this.tabPage3.Controls.Add(this.label39);
			this.tabPage3.Controls.Add(this.textBoxLocation25);
			this.tabPage3.Controls.Add(this.label40);
			this.tabPage3.Controls.Add(this.textBoxLocation24);
			this.tabPage3.Controls.Add(this.label41);
			this.tabPage3.Controls.Add(this.textBoxLocation23);
			this.tabPage3.Controls.Add(this.label42);
			this.tabPage3.Controls.Add(this.textBoxLocation22);
			this.tabPage3.Controls.Add(this.label43);
			this.tabPage3.Controls.Add(this.textBoxLocation21);
			this.tabPage3.Controls.Add(this.label44);
			this.tabPage3.Location = new System.Drawing.Point(4, 24);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Padding = new System.Windows.Forms.Padding(5);
			this.tabPage3.Size = new System.Drawing.Size(192, 548);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "21-30";
			// 
			// textBoxLocation30
			// 
			this.textBoxLocation30.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxLocation30.Location = new System.Drawing.Point(5, 442);
			this.textBoxLocation30.Name = "textBoxLocation30";
			this.textBoxLocation30.Size = new System.Drawing.Size(182, 23);
			this.textBoxLocation30.TabIndex = 41;
			// 
			// label35
			// 
			this.label35.Dock = System.Windows.Forms.DockStyle.Top;
			this.label35.Location = new System.Drawing.Point(5, 419);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(182, 23);
			this.label35.TabIndex = 40;
			this.label35.Text = "Location 30";
			this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label35, "label35");
			// 
			// textBoxLocation29
			// 
			this.textBoxLocation29.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxLocation29.Location = new System.Drawing.Point(5, 396);
			this.textBoxLocation29.Name = "textBoxLocation29";
			this.textBoxLocation29.Size = new System.Drawing.Size(182, 23);
			this.textBoxLocation29.TabIndex = 39;
			// 
			// label36
			// 
			this.label36.Dock = System.Windows.Forms.DockStyle.Top;
			this.label36.Location = new System.Drawing.Point(5, 373);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(182, 23);
			this.label36.TabIndex = 38;
			this.label36.Text = "Location 29";
			this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label36, "label36");
			// 
			// textBoxLocation28
			// 
			this.textBoxLocation28.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxLocation28.Location = new System.Drawing.Point(5, 350);
			this.textBoxLocation28.Name = "textBoxLocation28";
			this.textBoxLocation28.Size = new System.Drawing.Size(182, 23);
			this.textBoxLocation28.TabIndex = 37;
			// 
			// label37
			// 
			this.label37.Dock = System.Windows.Forms.DockStyle.Top;
			this.label37.Location = new System.Drawing.Point(5, 327);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(182, 23);
			this.label37.TabIndex = 36;
			this.label37.Text = "Location 28";
			this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label37, "label37");
			// 
			// textBoxLocation27
			// 
			this.textBoxLocation27.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxLocation27.Location = new System.Drawing.Point(5, 304);
			this.textBoxLocation27.Name = "textBoxLocation27";
			this.textBoxLocation27.Size = new System.Drawing.Size(182, 23);
			this.textBoxLocation27.TabIndex = 35;
			// 
			// label38
			// 
			this.label38.Dock = System.Windows.Forms.DockStyle.Top;
			this.label38.Location = new System.Drawing.Point(5, 281);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(182, 23);
			this.label38.TabIndex = 34;
			this.label38.Text = "Location 27";
			this.label38.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label38, "label38");
			// 
			// textBoxLocation26
			// 
			this.textBoxLocation26.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxLocation26.Location = new System.Drawing.Point(5, 258);
			this.textBoxLocation26.Name = "textBoxLocation26";
			this.textBoxLocation26.Size = new System.Drawing.Size(182, 23);
			this.textBoxLocation26.TabIndex = 33;
			// 
			// label39
			// 
			this.label39.Dock = System.Windows.Forms.DockStyle.Top;
			this.label39.Location = new System.Drawing.Point(5, 235);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(182, 23);
			this.label39.TabIndex = 32;
			this.label39.Text = "Location 26";
			this.label39.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label39, "label39");
			// 
			// textBoxLocation25
			// 
			this.textBoxLocation25.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxLocation25.Location = new System.Drawing.Point(5, 212);
			this.textBoxLocation25.Name = "textBoxLocation25";
			this.textBoxLocation25.Size = new System.Drawing.Size(182, 23);
			this.textBoxLocation25.TabIndex = 31;
			// 
			// label40
			// 
			this.label40.Dock = System.Windows.Forms.DockStyle.Top;
			this.label40.Location = new System.Drawing.Point(5, 189);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(182, 23);
			this.label40.TabIndex = 30;
			this.label40.Text = "Location 25";
			this.label40.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label40, "label40");
			// 
			// textBoxLocation24
			// 
			this.textBoxLocation24.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxLocation24.Location = new System.Drawing.Point(5, 166);
			this.textBoxLocation24.Name = "textBoxLocation24";
			this.textBoxLocation24.Size = new System.Drawing.Size(182, 23);
			this.textBoxLocation24.TabIndex = 29;
			// 
			// label41
			// 
			this.label41.Dock = System.Windows.Forms.DockStyle.Top;
			this.label41.Location = new System.Drawing.Point(5, 143);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(182, 23);
			this.label41.TabIndex = 28;
			this.label41.Text = "Location 24";
			this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label41, "label41");
			// 
			// textBoxLocation23
			// 
			this.textBoxLocation23.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxLocation23.Location = new System.Drawing.Point(5, 120);
			this.textBoxLocation23.Name = "textBoxLocation23";
			this.textBoxLocation23.Size = new System.Drawing.Size(182, 23);
			this.textBoxLocation23.TabIndex = 27;
			// 
			// label42
			// 
			this.label42.Dock = System.Windows.Forms.DockStyle.Top;
			this.label42.Location = new System.Drawing.Point(5, 97);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(182, 23);
			this.label42.TabIndex = 26;
			this.label42.Text = "Location 23";
			this.label42.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label42, "label42");
			// 
			// textBoxLocation22
			// 
			this.textBoxLocation22.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxLocation22.Location = new System.Drawing.Point(5, 74);
			this.textBoxLocation22.Name = "textBoxLocation22";
			this.textBoxLocation22.Size = new System.Drawing.Size(182, 23);
			this.textBoxLocation22.TabIndex = 25;
			// 
			// label43
			// 
			this.label43.Dock = System.Windows.Forms.DockStyle.Top;
			this.label43.Location = new System.Drawing.Point(5, 51);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(182, 23);
			this.label43.TabIndex = 24;
			this.label43.Text = "Location 22";
			this.label43.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label43, "label43");
			// 
			// textBoxLocation21
			// 
			this.textBoxLocation21.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxLocation21.Location = new System.Drawing.Point(5, 28);
			this.textBoxLocation21.Name = "textBoxLocation21";
			this.textBoxLocation21.Size = new System.Drawing.Size(182, 23);
			this.textBoxLocation21.TabIndex = 23;
			// 
			// label44
			// 
			this.label44.Dock = System.Windows.Forms.DockStyle.Top;
			this.label44.Location = new System.Drawing.Point(5, 5);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(182, 23);
			this.label44.TabIndex = 22;
			this.label44.Text = "Location 21";
			this.label44.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label44, "label44");
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.numericUpDownAlarm8);
			this.panel2.Controls.Add(this.label14);
			this.panel2.Controls.Add(this.numericUpDownAlarm7);
			this.panel2.Controls.Add(this.label13);
			this.panel2.Controls.Add(this.numericUpDownAlarm6);
			this.panel2.Controls.Add(this.label12);
			this.panel2.Controls.Add(this.numericUpDownAlarm5);
			this.panel2.Controls.Add(this.label11);
			this.panel2.Controls.Add(this.numericUpDownAlarm4);
			this.panel2.Controls.Add(this.label10);
			this.panel2.Controls.Add(this.numericUpDownAlarm3);
			this.panel2.Controls.Add(this.label9);
			this.panel2.Controls.Add(this.numericUpDownAlarm2);
			this.panel2.Controls.Add(this.label8);
			this.panel2.Controls.Add(this.numericUpDownAlarm1);
			this.panel2.Controls.Add(this.label7);
			this.panel2.Controls.Add(this.comboBoxAlarmBeep);
			this.panel2.Controls.Add(this.label6);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel2.Location = new System.Drawing.Point(205, 5);
			this.panel2.Name = "panel2";
			this.panel2.Padding = new System.Windows.Forms.Padding(5);
			this.panel2.Size = new System.Drawing.Size(200, 576);
			this.panel2.TabIndex = 2;
			// 
			// numericUpDownAlarm8
			// 
			this.numericUpDownAlarm8.Dock = System.Windows.Forms.DockStyle.Top;
			this.numericUpDownAlarm8.Location = new System.Drawing.Point(5, 396);
			this.numericUpDownAlarm8.Maximum = new decimal(new int[] {
			9999999,
			0,
			0,
			0});
			this.numericUpDownAlarm8.Name = "numericUpDownAlarm8";
			this.numericUpDownAlarm8.Size = new System.Drawing.Size(190, 23);
			this.numericUpDownAlarm8.TabIndex = 24;
			this.numericUpDownAlarm8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label14
			// 
			this.label14.Dock = System.Windows.Forms.DockStyle.Top;
			this.label14.Location = new System.Drawing.Point(5, 373);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(190, 23);
			this.label14.TabIndex = 23;
			this.label14.Text = "Alarm 8 (0 = OFF)";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label14, "label14");
			// 
			// numericUpDownAlarm7
			// 
			this.numericUpDownAlarm7.Dock = System.Windows.Forms.DockStyle.Top;
			this.numericUpDownAlarm7.Location = new System.Drawing.Point(5, 350);
			this.numericUpDownAlarm7.Maximum = new decimal(new int[] {
			9999999,
			0,
			0,
			0});
			this.numericUpDownAlarm7.Name = "numericUpDownAlarm7";
			this.numericUpDownAlarm7.Size = new System.Drawing.Size(190, 23);
			this.numericUpDownAlarm7.TabIndex = 22;
			this.numericUpDownAlarm7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label13
			// 
			this.label13.Dock = System.Windows.Forms.DockStyle.Top;
			this.label13.Location = new System.Drawing.Point(5, 327);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(190, 23);
			this.label13.TabIndex = 21;
			this.label13.Text = "Alarm 7 (0 = OFF)";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label13, "label13");
			// 
			// numericUpDownAlarm6
			// 
			this.numericUpDownAlarm6.Dock = System.Windows.Forms.DockStyle.Top;
			this.numericUpDownAlarm6.Location = new System.Drawing.Point(5, 304);
			this.numericUpDownAlarm6.Maximum = new decimal(new int[] {
			9999999,
			0,
			0,
			0});
			this.numericUpDownAlarm6.Name = "numericUpDownAlarm6";
			this.numericUpDownAlarm6.Size = new System.Drawing.Size(190, 23);
			this.numericUpDownAlarm6.TabIndex = 20;
			this.numericUpDownAlarm6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label12
			// 
			this.label12.Dock = System.Windows.Forms.DockStyle.Top;
			this.label12.Location = new System.Drawing.Point(5, 281);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(190, 23);
			this.label12.TabIndex = 19;
			this.label12.Text = "Alarm 6 (0 = OFF)";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label12, "label12");
			// 
			// numericUpDownAlarm5
			// 
			this.numericUpDownAlarm5.Dock = System.Windows.Forms.DockStyle.Top;
			this.numericUpDownAlarm5.Location = new System.Drawing.Point(5, 258);
			this.numericUpDownAlarm5.Maximum = new decimal(new int[] {
			9999999,
			0,
			0,
			0});
			this.numericUpDownAlarm5.Name = "numericUpDownAlarm5";
			this.numericUpDownAlarm5.Size = new System.Drawing.Size(190, 23);
			this.numericUpDownAlarm5.TabIndex = 18;
			this.numericUpDownAlarm5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label11
			// 
			this.label11.Dock = System.Windows.Forms.DockStyle.Top;
			this.label11.Location = new System.Drawing.Point(5, 235);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(190, 23);
			this.label11.TabIndex = 17;
			this.label11.Text = "Alarm 5 (0 = OFF)";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label11, "label11");
			// 
			// numericUpDownAlarm4
			// 
			this.numericUpDownAlarm4.Dock = System.Windows.Forms.DockStyle.Top;
			this.numericUpDownAlarm4.Location = new System.Drawing.Point(5, 212);
			this.numericUpDownAlarm4.Maximum = new decimal(new int[] {
			9999999,
			0,
			0,
			0});
			this.numericUpDownAlarm4.Name = "numericUpDownAlarm4";
			this.numericUpDownAlarm4.Size = new System.Drawing.Size(190, 23);
			this.numericUpDownAlarm4.TabIndex = 16;
			this.numericUpDownAlarm4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label10
			// 
			this.label10.Dock = System.Windows.Forms.DockStyle.Top;
			this.label10.Location = new System.Drawing.Point(5, 189);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(190, 23);
			this.label10.TabIndex = 15;
			this.label10.Text = "Alarm 4 (0 = OFF)";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label10, "label10");
			// 
			// numericUpDownAlarm3
			// 
			this.numericUpDownAlarm3.Dock = System.Windows.Forms.DockStyle.Top;
			this.numericUpDownAlarm3.Location = new System.Drawing.Point(5, 166);
			this.numericUpDownAlarm3.Maximum = new decimal(new int[] {
			9999999,
			0,
			0,
			0});
			this.numericUpDownAlarm3.Name = "numericUpDownAlarm3";
			this.numericUpDownAlarm3.Size = new System.Drawing.Size(190, 23);
			this.numericUpDownAlarm3.TabIndex = 14;
			this.numericUpDownAlarm3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label9
			// 
			this.label9.Dock = System.Windows.Forms.DockStyle.Top;
			this.label9.Location = new System.Drawing.Point(5, 143);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(190, 23);
			this.label9.TabIndex = 13;
			this.label9.Text = "Alarm 3 (0 = OFF)";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label9, "label9");
			// 
			// numericUpDownAlarm2
			// 
			this.numericUpDownAlarm2.Dock = System.Windows.Forms.DockStyle.Top;
			this.numericUpDownAlarm2.Location = new System.Drawing.Point(5, 120);
			this.numericUpDownAlarm2.Maximum = new decimal(new int[] {
			9999999,
			0,
			0,
			0});
			this.numericUpDownAlarm2.Name = "numericUpDownAlarm2";
			this.numericUpDownAlarm2.Size = new System.Drawing.Size(190, 23);
			this.numericUpDownAlarm2.TabIndex = 12;
			this.numericUpDownAlarm2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label8
			// 
			this.label8.Dock = System.Windows.Forms.DockStyle.Top;
			this.label8.Location = new System.Drawing.Point(5, 97);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(190, 23);
			this.label8.TabIndex = 11;
			this.label8.Text = "Alarm 2 (0 = OFF)";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label8, "label8");
			// 
			// numericUpDownAlarm1
			// 
			this.numericUpDownAlarm1.Dock = System.Windows.Forms.DockStyle.Top;
			this.numericUpDownAlarm1.Location = new System.Drawing.Point(5, 74);
			this.numericUpDownAlarm1.Maximum = new decimal(new int[] {
			9999999,
			0,
			0,
			0});
			this.numericUpDownAlarm1.Name = "numericUpDownAlarm1";
			this.numericUpDownAlarm1.Size = new System.Drawing.Size(190, 23);
			this.numericUpDownAlarm1.TabIndex = 10;
			this.numericUpDownAlarm1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label7
			// 
			this.label7.Dock = System.Windows.Forms.DockStyle.Top;
			this.label7.Location = new System.Drawing.Point(5, 51);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(190, 23);
			this.label7.TabIndex = 9;
			this.label7.Text = "Alarm 1 (0 = OFF)";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label7, "label7");
			// 
			// comboBoxAlarmBeep
			// 
			this.comboBoxAlarmBeep.Dock = System.Windows.Forms.DockStyle.Top;
			this.comboBoxAlarmBeep.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAlarmBeep.FormattingEnabled = true;
			this.comboBoxAlarmBeep.Items.AddRange(new object[] {
			"0-Disabled",
			"1-Enabled"});
			this.comboBoxAlarmBeep.Location = new System.Drawing.Point(5, 28);
			this.comboBoxAlarmBeep.Name = "comboBoxAlarmBeep";
			this.comboBoxAlarmBeep.Size = new System.Drawing.Size(190, 23);
			this.comboBoxAlarmBeep.TabIndex = 8;
			// 
			// label6
			// 
			this.label6.Dock = System.Windows.Forms.DockStyle.Top;
			this.label6.Location = new System.Drawing.Point(5, 5);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(190, 23);
			this.label6.TabIndex = 1;
			this.label6.Text = "Alarm Beep";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label6, "label6");
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.checkBoxSyncClock);
			this.panel1.Controls.Add(this.panel4);
			this.panel1.Controls.Add(this.comboBoxTempUnit);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.comboBoxCountUnit);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.comboBoxCountMode);
			this.panel1.Controls.Add(this.labelCountMode);
			this.panel1.Controls.Add(this.numericUpDownSampleCount);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.numericUpDownHoldTime);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.numericUpDownSampleTime);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Location = new System.Drawing.Point(5, 5);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new System.Windows.Forms.Padding(5);
			this.panel1.Size = new System.Drawing.Size(200, 576);
			this.panel1.TabIndex = 1;
			// 
			// comboBoxTempUnit
			// 
			this.comboBoxTempUnit.Dock = System.Windows.Forms.DockStyle.Top;
			this.comboBoxTempUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTempUnit.FormattingEnabled = true;
			this.comboBoxTempUnit.Items.AddRange(new object[] {
			"0-C",
			"1-F"});
			this.comboBoxTempUnit.Location = new System.Drawing.Point(5, 212);
			this.comboBoxTempUnit.Name = "comboBoxTempUnit";
			this.comboBoxTempUnit.Size = new System.Drawing.Size(190, 23);
			this.comboBoxTempUnit.TabIndex = 9;
			// 
			// label5
			// 
			this.label5.Dock = System.Windows.Forms.DockStyle.Top;
			this.label5.Location = new System.Drawing.Point(5, 189);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(190, 23);
			this.label5.TabIndex = 8;
			this.label5.Text = "Temperature Units";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label5, "label5");
			// 
			// comboBoxCountMode
			// 
			this.comboBoxCountMode.Dock = System.Windows.Forms.DockStyle.Top;
			this.comboBoxCountMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCountMode.FormattingEnabled = true;
			this.comboBoxCountMode.Items.AddRange(new object[] {
			"0-Cumulative",
			"1-Differential"});
			this.comboBoxCountMode.Location = new System.Drawing.Point(5, 166);
			this.comboBoxCountMode.Name = "comboBoxCountMode";
			this.comboBoxCountMode.Size = new System.Drawing.Size(190, 23);
			this.comboBoxCountMode.TabIndex = 7;
			// 
			// labelCountMode
			// 
			this.labelCountMode.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelCountMode.Location = new System.Drawing.Point(5, 143);
			this.labelCountMode.Name = "labelCountMode";
			this.labelCountMode.Size = new System.Drawing.Size(190, 23);
			this.labelCountMode.TabIndex = 6;
			this.labelCountMode.Text = "Count Mode";
			this.labelCountMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.labelCountMode, "labelCountMode");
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
			this.comboBoxCountUnit.Location = new System.Drawing.Point(5, 166);
			this.comboBoxCountUnit.Name = "comboBoxCountUnit";
			this.comboBoxCountUnit.Size = new System.Drawing.Size(190, 23);
			this.comboBoxCountUnit.TabIndex = 7;
			// 
			// label4
			// 
			this.label4.Dock = System.Windows.Forms.DockStyle.Top;
			this.label4.Location = new System.Drawing.Point(5, 143);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(190, 23);
			this.label4.TabIndex = 6;
			this.label4.Text = "Count Units";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label4, "label4");
			// 
			// numericUpDownSampleCount
			// 
			this.numericUpDownSampleCount.Dock = System.Windows.Forms.DockStyle.Top;
			this.numericUpDownSampleCount.Location = new System.Drawing.Point(5, 120);
			this.numericUpDownSampleCount.Maximum = new decimal(new int[] {
			999,
			0,
			0,
			0});
			this.numericUpDownSampleCount.Name = "numericUpDownSampleCount";
			this.numericUpDownSampleCount.Size = new System.Drawing.Size(190, 23);
			this.numericUpDownSampleCount.TabIndex = 5;
			this.numericUpDownSampleCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label3
			// 
			this.label3.Dock = System.Windows.Forms.DockStyle.Top;
			this.label3.Location = new System.Drawing.Point(5, 97);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(190, 23);
			this.label3.TabIndex = 4;
			this.label3.Text = "Sample Number (0 = Continuous)";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label3, "label3");
			// 
			// numericUpDownHoldTime
			// 
			this.numericUpDownHoldTime.Dock = System.Windows.Forms.DockStyle.Top;
			this.numericUpDownHoldTime.Location = new System.Drawing.Point(5, 74);
			this.numericUpDownHoldTime.Maximum = new decimal(new int[] {
			9999,
			0,
			0,
			0});
			this.numericUpDownHoldTime.Name = "numericUpDownHoldTime";
			this.numericUpDownHoldTime.Size = new System.Drawing.Size(190, 23);
			this.numericUpDownHoldTime.TabIndex = 3;
			this.numericUpDownHoldTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label2
			// 
			this.label2.Dock = System.Windows.Forms.DockStyle.Top;
			this.label2.Location = new System.Drawing.Point(5, 51);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(190, 23);
			this.label2.TabIndex = 2;
			this.label2.Text = "Hold Time";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label2, "label2");
			// 
			// numericUpDownSampleTime
			// 
			this.numericUpDownSampleTime.Dock = System.Windows.Forms.DockStyle.Top;
			this.numericUpDownSampleTime.Location = new System.Drawing.Point(5, 28);
			this.numericUpDownSampleTime.Maximum = new decimal(new int[] {
			9999,
			0,
			0,
			0});
			this.numericUpDownSampleTime.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numericUpDownSampleTime.Name = "numericUpDownSampleTime";
			this.numericUpDownSampleTime.Size = new System.Drawing.Size(190, 23);
			this.numericUpDownSampleTime.TabIndex = 1;
			this.numericUpDownSampleTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDownSampleTime.Value = new decimal(new int[] {
			60,
			0,
			0,
			0});
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Location = new System.Drawing.Point(5, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(190, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Sample Time";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			resources.ApplyResources(this.label1, "label1");
			// 
			// checkBoxSyncClock
			// 
			this.checkBoxSyncClock.Checked = true;
			this.checkBoxSyncClock.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxSyncClock.Dock = System.Windows.Forms.DockStyle.Top;
			this.checkBoxSyncClock.Location = new System.Drawing.Point(5, 240);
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
			this.panel4.Location = new System.Drawing.Point(5, 235);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(190, 5);
			this.panel4.TabIndex = 11;
			// 
			// DR528SettingsUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.panelMain);
			this.Name = "DR528SettingsUserControl";
			this.Size = new System.Drawing.Size(644, 586);
			this.panelMain.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarm8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarm7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarm6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarm5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarm4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarm3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarm2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarm1)).EndInit();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSampleCount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHoldTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSampleTime)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Panel panelMain;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private Controls.WizardControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox comboBoxCountUnit;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label labelCountMode;
		private System.Windows.Forms.ComboBox comboBoxCountMode;
		private System.Windows.Forms.NumericUpDown numericUpDownSampleCount;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown numericUpDownHoldTime;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown numericUpDownSampleTime;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.ComboBox comboBoxTempUnit;
		// Tab 1
		private System.Windows.Forms.TextBox textBoxLocation10;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.TextBox textBoxLocation9;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.TextBox textBoxLocation8;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.TextBox textBoxLocation7;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.TextBox textBoxLocation6;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TextBox textBoxLocation5;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.TextBox textBoxLocation4;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox textBoxLocation3;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox textBoxLocation2;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox textBoxLocation1;
		private System.Windows.Forms.Label label15;

		// Tab 2
		private System.Windows.Forms.TextBox textBoxLocation20;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.TextBox textBoxLocation19;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.TextBox textBoxLocation18;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.TextBox textBoxLocation17;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.TextBox textBoxLocation16;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.TextBox textBoxLocation15;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.TextBox textBoxLocation14;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.TextBox textBoxLocation13;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.TextBox textBoxLocation12;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.TextBox textBoxLocation11;
		private System.Windows.Forms.Label label34;

		// Tab 3
		private System.Windows.Forms.TextBox textBoxLocation30;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.TextBox textBoxLocation29;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.TextBox textBoxLocation28;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.TextBox textBoxLocation27;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.TextBox textBoxLocation26;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.TextBox textBoxLocation25;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.TextBox textBoxLocation24;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.TextBox textBoxLocation23;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.TextBox textBoxLocation22;
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.TextBox textBoxLocation21;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.NumericUpDown numericUpDownAlarm8;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.NumericUpDown numericUpDownAlarm7;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.NumericUpDown numericUpDownAlarm6;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.NumericUpDown numericUpDownAlarm5;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.NumericUpDown numericUpDownAlarm4;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.NumericUpDown numericUpDownAlarm3;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.NumericUpDown numericUpDownAlarm2;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.NumericUpDown numericUpDownAlarm1;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox comboBoxAlarmBeep;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.CheckBox checkBoxSyncClock;
		private System.Windows.Forms.Panel panel4;
	}
}
