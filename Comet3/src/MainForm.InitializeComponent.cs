/*
 * Builds the main window's control tree: a borderless form with a title bar of section buttons, a
 * station tree with a delete menu, a status bar, and a wizard control whose pages hold the
 * station, retrieval, settings, terminal, remote-control and real-time views.
 */
using Comet3;
using Comet3.User_Controls;
using Comet3.Controls;
using Comet3.Objects;
using LiveChartsCore;
using LiveChartsCore.SkiaSharpView;
using LiveChartsCore.SkiaSharpView.SKCharts;
using LiveChartsCore.SkiaSharpView.WinForms;
using Microsoft.VisualBasic;
using RemoteViewing.Vnc;
using RemoteViewing.Windows.Forms;
using SkiaSharp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.IO.Ports;
using System.Net.Http;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Runtime.CompilerServices;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Windows.Forms;
using System.Windows.Forms.Layout;

namespace Comet3;

public partial class MainForm : Form
{
	/// <summary>
	/// Layout is suspended and the numeric boxes enter BeginInit before any property is set, so
	/// bounds and values can be assigned in any order and only checked and laid out on resume.
	/// </summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
		RemoteViewing.Vnc.VncClient vncClient1 = new RemoteViewing.Vnc.VncClient();
		wizardControlMain = new Comet3.Controls.WizardControl();
		tabPageBlank = new System.Windows.Forms.TabPage();
		tabPageEdit = new System.Windows.Forms.TabPage();
		panelStationTabsHost = new System.Windows.Forms.Panel();
		tabControlStation = new Comet3.Controls.WizardControl();
		tabPageInfo = new System.Windows.Forms.TabPage();
		panel10 = new System.Windows.Forms.Panel();
		panel9 = new System.Windows.Forms.Panel();
		buttonUpdateStation = new System.Windows.Forms.Button();
		panelSettings = new System.Windows.Forms.Panel();
		panelCloud = new System.Windows.Forms.Panel();
		textBoxAPIKey = new System.Windows.Forms.TextBox();
		label16 = new System.Windows.Forms.Label();
		panelTCP = new System.Windows.Forms.Panel();
		numericUpDownPort = new System.Windows.Forms.NumericUpDown();
		label9 = new System.Windows.Forms.Label();
		panel6 = new System.Windows.Forms.Panel();
		textBoxIP = new System.Windows.Forms.TextBox();
		label10 = new System.Windows.Forms.Label();
		panelSerial = new System.Windows.Forms.Panel();
		comboBoxBaud = new System.Windows.Forms.ComboBox();
		label11 = new System.Windows.Forms.Label();
		panel7 = new System.Windows.Forms.Panel();
		comboBoxCOM = new System.Windows.Forms.ComboBox();
		label12 = new System.Windows.Forms.Label();
		panel8 = new System.Windows.Forms.Panel();
		radioButtonCloud = new System.Windows.Forms.RadioButton();
		radioButtonTCP = new System.Windows.Forms.RadioButton();
		radioButtonSerial = new System.Windows.Forms.RadioButton();
		label13 = new System.Windows.Forms.Label();
		panel1 = new System.Windows.Forms.Panel();
		textBoxRevision = new System.Windows.Forms.TextBox();
		label14 = new System.Windows.Forms.Label();
		panel2 = new System.Windows.Forms.Panel();
		textBoxSerial = new System.Windows.Forms.TextBox();
		label8 = new System.Windows.Forms.Label();
		panel5 = new System.Windows.Forms.Panel();
		textBoxModel = new System.Windows.Forms.TextBox();
		label6 = new System.Windows.Forms.Label();
		panel4 = new System.Windows.Forms.Panel();
		textBoxStation = new System.Windows.Forms.TextBox();
		label7 = new System.Windows.Forms.Label();
		tabPageData = new System.Windows.Forms.TabPage();
		tabControlDataFiles = new Comet3.Controls.WizardControl();
		tabPage1 = new System.Windows.Forms.TabPage();
		tabPage2 = new System.Windows.Forms.TabPage();
		tabPageCharts = new System.Windows.Forms.TabPage();
		tabControlChartFiles = new Comet3.Controls.WizardControl();
		tabPage3 = new System.Windows.Forms.TabPage();
		tabPage4 = new System.Windows.Forms.TabPage();
		panel11 = new System.Windows.Forms.Panel();
		panel15 = new System.Windows.Forms.Panel();
		verticalTabButtonStationCharts = new Comet3.Controls.VerticalTabButton();
		panel17 = new System.Windows.Forms.Panel();
		verticalTabButtonStationData = new Comet3.Controls.VerticalTabButton();
		panel16 = new System.Windows.Forms.Panel();
		verticalTabButtonStationInfo = new Comet3.Controls.VerticalTabButton();
		tabPageRetrieve = new System.Windows.Forms.TabPage();
		retrieveData1 = new DataRetrieval();
		tabPageSettings = new System.Windows.Forms.TabPage();
		panelSettingsTab = new System.Windows.Forms.Panel();
		panel14 = new System.Windows.Forms.Panel();
		buttonSetSettings = new System.Windows.Forms.Button();
		buttonGetSettings = new System.Windows.Forms.Button();
		tabPageTerminal = new System.Windows.Forms.TabPage();
		panel13 = new System.Windows.Forms.Panel();
		terminalControl1 = new Comet3.User_Controls.TerminalControl();
		panel34 = new System.Windows.Forms.Panel();
		labelTerminalConnection = new System.Windows.Forms.Label();
		buttonCopyTerminal = new System.Windows.Forms.Button();
		panel29 = new System.Windows.Forms.Panel();
		buttonClearTerminal = new System.Windows.Forms.Button();
		btnCancelRetrieve = new System.Windows.Forms.Button();
		btnTerminalConnect = new System.Windows.Forms.Button();
		tabPageRC = new System.Windows.Forms.TabPage();
		wizardControlRC = new Comet3.Controls.WizardControl();
		tabPageNone = new System.Windows.Forms.TabPage();
		tabPageVNC = new System.Windows.Forms.TabPage();
		panel18 = new System.Windows.Forms.Panel();
		vncControl1 = new RemoteViewing.Windows.Forms.VncControl();
		panel22 = new System.Windows.Forms.Panel();
		panel23 = new System.Windows.Forms.Panel();
		textBoxPassword = new System.Windows.Forms.TextBox();
		label34 = new System.Windows.Forms.Label();
		panel25 = new System.Windows.Forms.Panel();
		numericUpDownVNCPort = new System.Windows.Forms.NumericUpDown();
		label36 = new System.Windows.Forms.Label();
		panel24 = new System.Windows.Forms.Panel();
		textBoxVNCIP = new System.Windows.Forms.TextBox();
		label35 = new System.Windows.Forms.Label();
		buttonConnect = new System.Windows.Forms.Button();
		tabPageGUI = new System.Windows.Forms.TabPage();
		panel20 = new System.Windows.Forms.Panel();
		baM1022rc1 = new BAM1022RemoteControlPlugin.BAM1022RC();
		panel12 = new System.Windows.Forms.Panel();
		buttonConnectGUIRC = new System.Windows.Forms.Button();
		tabPageLCD = new System.Windows.Forms.TabPage();
		remoteControlInterface1 = new RemoteControl.RemoteControlInterface();
		panel19 = new System.Windows.Forms.Panel();
		buttonConnectLCDRC = new System.Windows.Forms.Button();
		tabPageBCLCD = new System.Windows.Forms.TabPage();
		panel31 = new System.Windows.Forms.Panel();
		buttonConnectBCLCDRC = new System.Windows.Forms.Button();
		bC1060Control1 = new BCLCDRemoteControl.BC1060Control();
		tabPageRT = new System.Windows.Forms.TabPage();
		flowLayoutPanelTiles = new System.Windows.Forms.FlowLayoutPanel();
		splitter2 = new System.Windows.Forms.Splitter();
		panel37 = new System.Windows.Forms.Panel();
		checkedListBoxChannels = new System.Windows.Forms.CheckedListBox();
		panel26 = new System.Windows.Forms.Panel();
		panelRTSamplePeriod = new System.Windows.Forms.Panel();
		numericUpDownRTSamplePeriod = new System.Windows.Forms.NumericUpDown();
		label1 = new System.Windows.Forms.Label();
		buttonDetect = new System.Windows.Forms.Button();
		buttonClear = new System.Windows.Forms.Button();
		panelSamples = new System.Windows.Forms.Panel();
		numericUpDownSamples = new System.Windows.Forms.NumericUpDown();
		label37 = new System.Windows.Forms.Label();
		buttonStop = new System.Windows.Forms.Button();
		buttonStart = new System.Windows.Forms.Button();
		panelTitleBar = new System.Windows.Forms.Panel();
		panelTabs = new System.Windows.Forms.Panel();
		panelRealTime = new System.Windows.Forms.Panel();
		panel43 = new System.Windows.Forms.Panel();
		buttonRealTime = new System.Windows.Forms.Button();
		panel44 = new System.Windows.Forms.Panel();
		panelRemoteControl = new System.Windows.Forms.Panel();
		panel41 = new System.Windows.Forms.Panel();
		buttonRemote = new System.Windows.Forms.Button();
		panel42 = new System.Windows.Forms.Panel();
		panelTerminal = new System.Windows.Forms.Panel();
		panel38 = new System.Windows.Forms.Panel();
		buttonTerminal = new System.Windows.Forms.Button();
		panel39 = new System.Windows.Forms.Panel();
		panelDeviceSettings = new System.Windows.Forms.Panel();
		panel35 = new System.Windows.Forms.Panel();
		buttonSettings = new System.Windows.Forms.Button();
		panel36 = new System.Windows.Forms.Panel();
		panelRetrieve = new System.Windows.Forms.Panel();
		panel32 = new System.Windows.Forms.Panel();
		buttonRetrieve = new System.Windows.Forms.Button();
		panel33 = new System.Windows.Forms.Panel();
		panelStation = new System.Windows.Forms.Panel();
		panel30 = new System.Windows.Forms.Panel();
		buttonStation = new System.Windows.Forms.Button();
		panel28 = new System.Windows.Forms.Panel();
		buttonMinimize = new System.Windows.Forms.Button();
		buttonMaximize = new System.Windows.Forms.Button();
		buttonClose = new System.Windows.Forms.Button();
		labelVersion = new System.Windows.Forms.Label();
		labelTitle = new System.Windows.Forms.Label();
		buttonMenuToggle = new System.Windows.Forms.Button();
		statusStrip1 = new System.Windows.Forms.StatusStrip();
		toolStripStatusLabelPath = new System.Windows.Forms.ToolStripStatusLabel();
		treeViewStations = new System.Windows.Forms.TreeView();
		treeContextMenu = new System.Windows.Forms.ContextMenuStrip(components);
		deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		panel3 = new System.Windows.Forms.Panel();
		buttonUpdates = new System.Windows.Forms.Button();
		buttonAbout = new System.Windows.Forms.Button();
		buttonOptions = new System.Windows.Forms.Button();
		buttonNewStation = new System.Windows.Forms.Button();
		panelDescription = new System.Windows.Forms.Panel();
		buttonCU = new System.Windows.Forms.Button();
		buttonA = new System.Windows.Forms.Button();
		buttonO = new System.Windows.Forms.Button();
		buttonNS = new System.Windows.Forms.Button();
		splitter1 = new System.Windows.Forms.Splitter();
		toolTipMain = new System.Windows.Forms.ToolTip(components);
		panel21 = new System.Windows.Forms.Panel();
		panel27 = new System.Windows.Forms.Panel();
		wizardControlMain.SuspendLayout();
		tabPageEdit.SuspendLayout();
		panelStationTabsHost.SuspendLayout();
		tabControlStation.SuspendLayout();
		tabPageInfo.SuspendLayout();
		panel10.SuspendLayout();
		panel9.SuspendLayout();
		panelSettings.SuspendLayout();
		panelCloud.SuspendLayout();
		panelTCP.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)numericUpDownPort).BeginInit();
		panelSerial.SuspendLayout();
		panel8.SuspendLayout();
		panel1.SuspendLayout();
		tabPageData.SuspendLayout();
		tabControlDataFiles.SuspendLayout();
		tabPageCharts.SuspendLayout();
		tabControlChartFiles.SuspendLayout();
		panel11.SuspendLayout();
		panel15.SuspendLayout();
		tabPageRetrieve.SuspendLayout();
		tabPageSettings.SuspendLayout();
		panel14.SuspendLayout();
		tabPageTerminal.SuspendLayout();
		panel13.SuspendLayout();
		panel34.SuspendLayout();
		tabPageRC.SuspendLayout();
		wizardControlRC.SuspendLayout();
		tabPageVNC.SuspendLayout();
		panel18.SuspendLayout();
		panel22.SuspendLayout();
		panel23.SuspendLayout();
		panel25.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)numericUpDownVNCPort).BeginInit();
		panel24.SuspendLayout();
		tabPageGUI.SuspendLayout();
		panel20.SuspendLayout();
		panel12.SuspendLayout();
		tabPageLCD.SuspendLayout();
		panel19.SuspendLayout();
		tabPageBCLCD.SuspendLayout();
		panel31.SuspendLayout();
		tabPageRT.SuspendLayout();
		panel37.SuspendLayout();
		panel26.SuspendLayout();
		panelRTSamplePeriod.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)numericUpDownRTSamplePeriod).BeginInit();
		panelSamples.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)numericUpDownSamples).BeginInit();
		panelTitleBar.SuspendLayout();
		panelTabs.SuspendLayout();
		panelRealTime.SuspendLayout();
		panel43.SuspendLayout();
		panelRemoteControl.SuspendLayout();
		panel41.SuspendLayout();
		panelTerminal.SuspendLayout();
		panel38.SuspendLayout();
		panelDeviceSettings.SuspendLayout();
		panel35.SuspendLayout();
		panelRetrieve.SuspendLayout();
		panel32.SuspendLayout();
		panelStation.SuspendLayout();
		panel30.SuspendLayout();
		statusStrip1.SuspendLayout();
		treeContextMenu.SuspendLayout();
		panel3.SuspendLayout();
		panelDescription.SuspendLayout();
		panel21.SuspendLayout();
		panel27.SuspendLayout();
		SuspendLayout();
		// 
		// wizardControlMain
		// 
		wizardControlMain.Controls.Add(tabPageBlank);
		wizardControlMain.Controls.Add(tabPageEdit);
		wizardControlMain.Controls.Add(tabPageRetrieve);
		wizardControlMain.Controls.Add(tabPageSettings);
		wizardControlMain.Controls.Add(tabPageTerminal);
		wizardControlMain.Controls.Add(tabPageRC);
		wizardControlMain.Controls.Add(tabPageRT);
		resources.ApplyResources(wizardControlMain, "wizardControlMain");
		wizardControlMain.Name = "wizardControlMain";
		wizardControlMain.SelectedIndex = 0;
		// 
		// tabPageBlank
		// 
		tabPageBlank.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(tabPageBlank, "tabPageBlank");
		tabPageBlank.Name = "tabPageBlank";
		// 
		// tabPageEdit
		// 
		tabPageEdit.BackColor = System.Drawing.Color.White;
		tabPageEdit.Controls.Add(panelStationTabsHost);
		resources.ApplyResources(tabPageEdit, "tabPageEdit");
		tabPageEdit.Name = "tabPageEdit";
		// 
		// panelStationTabsHost
		// 
		panelStationTabsHost.BackColor = System.Drawing.Color.White;
		panelStationTabsHost.Controls.Add(tabControlStation);
		panelStationTabsHost.Controls.Add(panel11);
		resources.ApplyResources(panelStationTabsHost, "panelStationTabsHost");
		panelStationTabsHost.Name = "panelStationTabsHost";
		// 
		// tabControlStation
		// 
		resources.ApplyResources(tabControlStation, "tabControlStation");
		tabControlStation.Controls.Add(tabPageInfo);
		tabControlStation.Controls.Add(tabPageData);
		tabControlStation.Controls.Add(tabPageCharts);
		tabControlStation.Multiline = true;
		tabControlStation.Name = "tabControlStation";
		tabControlStation.SelectedIndex = 0;
		tabControlStation.DrawItem += new System.Windows.Forms.DrawItemEventHandler(tabControlStation_DrawItem);
		// 
		// tabPageInfo
		// 
		tabPageInfo.BackColor = System.Drawing.Color.White;
		tabPageInfo.Controls.Add(panel10);
		tabPageInfo.Controls.Add(panelSettings);
		tabPageInfo.Controls.Add(panel1);
		resources.ApplyResources(tabPageInfo, "tabPageInfo");
		tabPageInfo.Name = "tabPageInfo";
		// 
		// panel10
		// 
		panel10.Controls.Add(panel9);
		resources.ApplyResources(panel10, "panel10");
		panel10.Name = "panel10";
		// 
		// panel9
		// 
		panel9.Controls.Add(buttonUpdateStation);
		resources.ApplyResources(panel9, "panel9");
		panel9.Name = "panel9";
		// 
		// buttonUpdateStation
		// 
		buttonUpdateStation.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(buttonUpdateStation, "buttonUpdateStation");
		buttonUpdateStation.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(44, 80, 120);
		buttonUpdateStation.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
		buttonUpdateStation.Name = "buttonUpdateStation";
		buttonUpdateStation.UseVisualStyleBackColor = false;
		buttonUpdateStation.Click += new System.EventHandler(buttonUpdateStation_Click);
		// 
		// panelSettings
		// 
		panelSettings.BackColor = System.Drawing.Color.Transparent;
		panelSettings.Controls.Add(panelCloud);
		panelSettings.Controls.Add(panelTCP);
		panelSettings.Controls.Add(panelSerial);
		panelSettings.Controls.Add(panel8);
		panelSettings.Controls.Add(label13);
		resources.ApplyResources(panelSettings, "panelSettings");
		panelSettings.Name = "panelSettings";
		// 
		// panelCloud
		// 
		panelCloud.Controls.Add(textBoxAPIKey);
		panelCloud.Controls.Add(label16);
		resources.ApplyResources(panelCloud, "panelCloud");
		panelCloud.Name = "panelCloud";
		// 
		// textBoxAPIKey
		// 
		resources.ApplyResources(textBoxAPIKey, "textBoxAPIKey");
		textBoxAPIKey.Name = "textBoxAPIKey";
		// 
		// label16
		// 
		label16.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(label16, "label16");
		label16.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
		label16.Name = "label16";
		// 
		// panelTCP
		// 
		panelTCP.Controls.Add(numericUpDownPort);
		panelTCP.Controls.Add(label9);
		panelTCP.Controls.Add(panel6);
		panelTCP.Controls.Add(textBoxIP);
		panelTCP.Controls.Add(label10);
		resources.ApplyResources(panelTCP, "panelTCP");
		panelTCP.Name = "panelTCP";
		// 
		// numericUpDownPort
		// 
		resources.ApplyResources(numericUpDownPort, "numericUpDownPort");
		numericUpDownPort.Maximum = new decimal([999999, 0, 0, 0]);
		numericUpDownPort.Name = "numericUpDownPort";
		numericUpDownPort.Value = new decimal([7500, 0, 0, 0]);
		// 
		// label9
		// 
		label9.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(label9, "label9");
		label9.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
		label9.Name = "label9";
		// 
		// panel6
		// 
		resources.ApplyResources(panel6, "panel6");
		panel6.Name = "panel6";
		// 
		// textBoxIP
		// 
		resources.ApplyResources(textBoxIP, "textBoxIP");
		textBoxIP.Name = "textBoxIP";
		// 
		// label10
		// 
		label10.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(label10, "label10");
		label10.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
		label10.Name = "label10";
		// 
		// panelSerial
		// 
		panelSerial.Controls.Add(comboBoxBaud);
		panelSerial.Controls.Add(label11);
		panelSerial.Controls.Add(panel7);
		panelSerial.Controls.Add(comboBoxCOM);
		panelSerial.Controls.Add(label12);
		resources.ApplyResources(panelSerial, "panelSerial");
		panelSerial.Name = "panelSerial";
		// 
		// comboBoxBaud
		// 
		resources.ApplyResources(comboBoxBaud, "comboBoxBaud");
		comboBoxBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		comboBoxBaud.FormattingEnabled = true;
		comboBoxBaud.Items.AddRange(new object[] { resources.GetString("comboBoxBaud.Items"), resources.GetString("comboBoxBaud.Items1"), resources.GetString("comboBoxBaud.Items2"), resources.GetString("comboBoxBaud.Items3"), resources.GetString("comboBoxBaud.Items4"), resources.GetString("comboBoxBaud.Items5"), resources.GetString("comboBoxBaud.Items6"), resources.GetString("comboBoxBaud.Items7"), resources.GetString("comboBoxBaud.Items8"), resources.GetString("comboBoxBaud.Items9") });
		comboBoxBaud.Name = "comboBoxBaud";
		// 
		// label11
		// 
		label11.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(label11, "label11");
		label11.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
		label11.Name = "label11";
		// 
		// panel7
		// 
		resources.ApplyResources(panel7, "panel7");
		panel7.Name = "panel7";
		// 
		// comboBoxCOM
		// 
		resources.ApplyResources(comboBoxCOM, "comboBoxCOM");
		comboBoxCOM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		comboBoxCOM.FormattingEnabled = true;
		comboBoxCOM.Name = "comboBoxCOM";
		comboBoxCOM.Click += new System.EventHandler(comboBoxCOM_Click);
		// 
		// label12
		// 
		label12.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(label12, "label12");
		label12.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
		label12.Name = "label12";
		// 
		// panel8
		// 
		panel8.Controls.Add(radioButtonCloud);
		panel8.Controls.Add(radioButtonTCP);
		panel8.Controls.Add(radioButtonSerial);
		resources.ApplyResources(panel8, "panel8");
		panel8.Name = "panel8";
		// 
		// radioButtonCloud
		// 
		radioButtonCloud.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(radioButtonCloud, "radioButtonCloud");
		radioButtonCloud.Name = "radioButtonCloud";
		radioButtonCloud.UseVisualStyleBackColor = false;
		radioButtonCloud.CheckedChanged += new System.EventHandler(radioButtonCloud_CheckedChanged);
		// 
		// radioButtonTCP
		// 
		radioButtonTCP.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(radioButtonTCP, "radioButtonTCP");
		radioButtonTCP.Name = "radioButtonTCP";
		radioButtonTCP.UseVisualStyleBackColor = false;
		radioButtonTCP.CheckedChanged += new System.EventHandler(radioButtonTCP_CheckedChanged);
		// 
		// radioButtonSerial
		// 
		radioButtonSerial.BackColor = System.Drawing.Color.White;
		radioButtonSerial.Checked = true;
		resources.ApplyResources(radioButtonSerial, "radioButtonSerial");
		radioButtonSerial.Name = "radioButtonSerial";
		radioButtonSerial.TabStop = true;
		radioButtonSerial.UseVisualStyleBackColor = false;
		radioButtonSerial.CheckedChanged += new System.EventHandler(radioButtonSerial_CheckedChanged);
		// 
		// label13
		// 
		label13.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(label13, "label13");
		label13.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
		label13.Name = "label13";
		// 
		// panel1
		// 
		panel1.BackColor = System.Drawing.Color.Transparent;
		panel1.Controls.Add(textBoxRevision);
		panel1.Controls.Add(label14);
		panel1.Controls.Add(panel2);
		panel1.Controls.Add(textBoxSerial);
		panel1.Controls.Add(label8);
		panel1.Controls.Add(panel5);
		panel1.Controls.Add(textBoxModel);
		panel1.Controls.Add(label6);
		panel1.Controls.Add(panel4);
		panel1.Controls.Add(textBoxStation);
		panel1.Controls.Add(label7);
		resources.ApplyResources(panel1, "panel1");
		panel1.Name = "panel1";
		// 
		// textBoxRevision
		// 
		resources.ApplyResources(textBoxRevision, "textBoxRevision");
		textBoxRevision.Name = "textBoxRevision";
		textBoxRevision.ReadOnly = true;
		// 
		// label14
		// 
		label14.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(label14, "label14");
		label14.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
		label14.Name = "label14";
		// 
		// panel2
		// 
		resources.ApplyResources(panel2, "panel2");
		panel2.Name = "panel2";
		// 
		// textBoxSerial
		// 
		resources.ApplyResources(textBoxSerial, "textBoxSerial");
		textBoxSerial.Name = "textBoxSerial";
		textBoxSerial.ReadOnly = true;
		// 
		// label8
		// 
		label8.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(label8, "label8");
		label8.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
		label8.Name = "label8";
		// 
		// panel5
		// 
		resources.ApplyResources(panel5, "panel5");
		panel5.Name = "panel5";
		// 
		// textBoxModel
		// 
		resources.ApplyResources(textBoxModel, "textBoxModel");
		textBoxModel.Name = "textBoxModel";
		textBoxModel.ReadOnly = true;
		// 
		// label6
		// 
		label6.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(label6, "label6");
		label6.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
		label6.Name = "label6";
		// 
		// panel4
		// 
		resources.ApplyResources(panel4, "panel4");
		panel4.Name = "panel4";
		// 
		// textBoxStation
		// 
		resources.ApplyResources(textBoxStation, "textBoxStation");
		textBoxStation.Name = "textBoxStation";
		// 
		// label7
		// 
		label7.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(label7, "label7");
		label7.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
		label7.Name = "label7";
		// 
		// tabPageData
		// 
		tabPageData.BackColor = System.Drawing.Color.White;
		tabPageData.Controls.Add(tabControlDataFiles);
		resources.ApplyResources(tabPageData, "tabPageData");
		tabPageData.Name = "tabPageData";
		// 
		// tabControlDataFiles
		// 
		tabControlDataFiles.Controls.Add(tabPage1);
		tabControlDataFiles.Controls.Add(tabPage2);
		resources.ApplyResources(tabControlDataFiles, "tabControlDataFiles");
		tabControlDataFiles.Name = "tabControlDataFiles";
		tabControlDataFiles.SelectedIndex = 0;
		// 
		// tabPage1
		// 
		resources.ApplyResources(tabPage1, "tabPage1");
		tabPage1.Name = "tabPage1";
		tabPage1.UseVisualStyleBackColor = true;
		// 
		// tabPage2
		// 
		resources.ApplyResources(tabPage2, "tabPage2");
		tabPage2.Name = "tabPage2";
		tabPage2.UseVisualStyleBackColor = true;
		// 
		// tabPageCharts
		// 
		tabPageCharts.BackColor = System.Drawing.Color.White;
		tabPageCharts.Controls.Add(tabControlChartFiles);
		resources.ApplyResources(tabPageCharts, "tabPageCharts");
		tabPageCharts.Name = "tabPageCharts";
		// 
		// tabControlChartFiles
		// 
		tabControlChartFiles.Controls.Add(tabPage3);
		tabControlChartFiles.Controls.Add(tabPage4);
		resources.ApplyResources(tabControlChartFiles, "tabControlChartFiles");
		tabControlChartFiles.Name = "tabControlChartFiles";
		tabControlChartFiles.SelectedIndex = 0;
		// 
		// tabPage3
		// 
		resources.ApplyResources(tabPage3, "tabPage3");
		tabPage3.Name = "tabPage3";
		toolTipMain.SetToolTip(tabPage3, resources.GetString("tabPage3.ToolTip"));
		tabPage3.UseVisualStyleBackColor = true;
		// 
		// tabPage4
		// 
		resources.ApplyResources(tabPage4, "tabPage4");
		tabPage4.Name = "tabPage4";
		tabPage4.UseVisualStyleBackColor = true;
		// 
		// panel11
		// 
		panel11.BackColor = System.Drawing.Color.FromArgb(44, 80, 120);
		panel11.Controls.Add(panel15);
		resources.ApplyResources(panel11, "panel11");
		panel11.Name = "panel11";
		// 
		// panel15
		// 
		panel15.Controls.Add(verticalTabButtonStationCharts);
		panel15.Controls.Add(panel17);
		panel15.Controls.Add(verticalTabButtonStationData);
		panel15.Controls.Add(panel16);
		panel15.Controls.Add(verticalTabButtonStationInfo);
		resources.ApplyResources(panel15, "panel15");
		panel15.Name = "panel15";
		// 
		// verticalTabButtonStationCharts
		// 
		verticalTabButtonStationCharts.BackColor = System.Drawing.Color.FromArgb(60, 109, 163);
		resources.ApplyResources(verticalTabButtonStationCharts, "verticalTabButtonStationCharts");
		verticalTabButtonStationCharts.FlatAppearance.BorderSize = 0;
		verticalTabButtonStationCharts.ForeColor = System.Drawing.Color.White;
		verticalTabButtonStationCharts.Name = "verticalTabButtonStationCharts";
		verticalTabButtonStationCharts.UseVisualStyleBackColor = false;
		verticalTabButtonStationCharts.Click += new System.EventHandler(verticalTabButtonStationCharts_Click);
		// 
		// panel17
		// 
		resources.ApplyResources(panel17, "panel17");
		panel17.Name = "panel17";
		// 
		// verticalTabButtonStationData
		// 
		verticalTabButtonStationData.BackColor = System.Drawing.Color.FromArgb(60, 109, 163);
		resources.ApplyResources(verticalTabButtonStationData, "verticalTabButtonStationData");
		verticalTabButtonStationData.FlatAppearance.BorderSize = 0;
		verticalTabButtonStationData.ForeColor = System.Drawing.Color.White;
		verticalTabButtonStationData.Name = "verticalTabButtonStationData";
		verticalTabButtonStationData.UseVisualStyleBackColor = false;
		verticalTabButtonStationData.Click += new System.EventHandler(verticalTabButtonStationData_Click);
		// 
		// panel16
		// 
		resources.ApplyResources(panel16, "panel16");
		panel16.Name = "panel16";
		// 
		// verticalTabButtonStationInfo
		// 
		verticalTabButtonStationInfo.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(verticalTabButtonStationInfo, "verticalTabButtonStationInfo");
		verticalTabButtonStationInfo.FlatAppearance.BorderSize = 0;
		verticalTabButtonStationInfo.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
		verticalTabButtonStationInfo.Name = "verticalTabButtonStationInfo";
		verticalTabButtonStationInfo.UseVisualStyleBackColor = false;
		verticalTabButtonStationInfo.Click += new System.EventHandler(verticalTabButtonStationInfo_Click);
		// 
		// tabPageRetrieve
		// 
		tabPageRetrieve.BackColor = System.Drawing.Color.White;
		tabPageRetrieve.Controls.Add(retrieveData1);
		resources.ApplyResources(tabPageRetrieve, "tabPageRetrieve");
		tabPageRetrieve.Name = "tabPageRetrieve";
		// 
		// retrieveData1
		// 
		retrieveData1.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(retrieveData1, "retrieveData1");
		retrieveData1.Name = "retrieveData1";
		retrieveData1.RetrieveRequested += new System.EventHandler<RetrieveRequest>(RetrieveData1_RetrieveRequested);
		// 
		// tabPageSettings
		// 
		tabPageSettings.BackColor = System.Drawing.Color.White;
		tabPageSettings.Controls.Add(panelSettingsTab);
		tabPageSettings.Controls.Add(panel14);
		resources.ApplyResources(tabPageSettings, "tabPageSettings");
		tabPageSettings.Name = "tabPageSettings";
		// 
		// panelSettingsTab
		// 
		resources.ApplyResources(panelSettingsTab, "panelSettingsTab");
		panelSettingsTab.Name = "panelSettingsTab";
		// 
		// panel14
		// 
		panel14.Controls.Add(buttonSetSettings);
		panel14.Controls.Add(buttonGetSettings);
		resources.ApplyResources(panel14, "panel14");
		panel14.Name = "panel14";
		// 
		// buttonSetSettings
		// 
		buttonSetSettings.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(buttonSetSettings, "buttonSetSettings");
		buttonSetSettings.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(44, 80, 120);
		buttonSetSettings.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
		buttonSetSettings.Name = "buttonSetSettings";
		buttonSetSettings.UseVisualStyleBackColor = false;
		buttonSetSettings.Click += new System.EventHandler(buttonSetSettings_Click);
		// 
		// buttonGetSettings
		// 
		buttonGetSettings.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(buttonGetSettings, "buttonGetSettings");
		buttonGetSettings.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(44, 80, 120);
		buttonGetSettings.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
		buttonGetSettings.Name = "buttonGetSettings";
		buttonGetSettings.UseVisualStyleBackColor = false;
		buttonGetSettings.Click += new System.EventHandler(buttonGetSettings_Click);
		// 
		// tabPageTerminal
		// 
		tabPageTerminal.BackColor = System.Drawing.Color.White;
		tabPageTerminal.Controls.Add(panel13);
		tabPageTerminal.Controls.Add(panel34);
		resources.ApplyResources(tabPageTerminal, "tabPageTerminal");
		tabPageTerminal.Name = "tabPageTerminal";
		// 
		// panel13
		// 
		panel13.Controls.Add(terminalControl1);
		resources.ApplyResources(panel13, "panel13");
		panel13.Name = "panel13";
		// 
		// terminalControl1
		// 
		resources.ApplyResources(terminalControl1, "terminalControl1");
		terminalControl1.Name = "terminalControl1";
		// 
		// panel34
		// 
		panel34.Controls.Add(labelTerminalConnection);
		panel34.Controls.Add(buttonCopyTerminal);
		panel34.Controls.Add(panel29);
		panel34.Controls.Add(buttonClearTerminal);
		panel34.Controls.Add(btnCancelRetrieve);
		panel34.Controls.Add(btnTerminalConnect);
		resources.ApplyResources(panel34, "panel34");
		panel34.Name = "panel34";
		// 
		// labelTerminalConnection
		// 
		resources.ApplyResources(labelTerminalConnection, "labelTerminalConnection");
		labelTerminalConnection.Name = "labelTerminalConnection";
		// 
		// buttonCopyTerminal
		// 
		buttonCopyTerminal.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(buttonCopyTerminal, "buttonCopyTerminal");
		buttonCopyTerminal.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(44, 80, 120);
		buttonCopyTerminal.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
		buttonCopyTerminal.Name = "buttonCopyTerminal";
		buttonCopyTerminal.UseVisualStyleBackColor = false;
		buttonCopyTerminal.Click += new System.EventHandler(buttonCopyTerminal_Click);
		// 
		// panel29
		// 
		resources.ApplyResources(panel29, "panel29");
		panel29.Name = "panel29";
		// 
		// buttonClearTerminal
		// 
		buttonClearTerminal.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(buttonClearTerminal, "buttonClearTerminal");
		buttonClearTerminal.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(44, 80, 120);
		buttonClearTerminal.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
		buttonClearTerminal.Name = "buttonClearTerminal";
		buttonClearTerminal.UseVisualStyleBackColor = false;
		buttonClearTerminal.Click += new System.EventHandler(buttonClearTerminal_Click);
		// 
		// btnCancelRetrieve
		// 
		btnCancelRetrieve.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(btnCancelRetrieve, "btnCancelRetrieve");
		btnCancelRetrieve.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(44, 80, 120);
		btnCancelRetrieve.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
		btnCancelRetrieve.Name = "btnCancelRetrieve";
		btnCancelRetrieve.UseVisualStyleBackColor = false;
		btnCancelRetrieve.Click += new System.EventHandler(btnCancelRetrieve_Click);
		// 
		// btnTerminalConnect
		// 
		btnTerminalConnect.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(btnTerminalConnect, "btnTerminalConnect");
		btnTerminalConnect.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(44, 80, 120);
		btnTerminalConnect.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
		btnTerminalConnect.Name = "btnTerminalConnect";
		btnTerminalConnect.UseVisualStyleBackColor = false;
		btnTerminalConnect.Click += new System.EventHandler(btnTerminalConnect_Click);
		// 
		// tabPageRC
		// 
		tabPageRC.BackColor = System.Drawing.Color.White;
		tabPageRC.Controls.Add(wizardControlRC);
		resources.ApplyResources(tabPageRC, "tabPageRC");
		tabPageRC.Name = "tabPageRC";
		// 
		// wizardControlRC
		// 
		wizardControlRC.Controls.Add(tabPageNone);
		wizardControlRC.Controls.Add(tabPageVNC);
		wizardControlRC.Controls.Add(tabPageGUI);
		wizardControlRC.Controls.Add(tabPageLCD);
		wizardControlRC.Controls.Add(tabPageBCLCD);
		resources.ApplyResources(wizardControlRC, "wizardControlRC");
		wizardControlRC.Name = "wizardControlRC";
		wizardControlRC.SelectedIndex = 0;
		// 
		// tabPageNone
		// 
		tabPageNone.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(tabPageNone, "tabPageNone");
		tabPageNone.Name = "tabPageNone";
		// 
		// tabPageVNC
		// 
		tabPageVNC.BackColor = System.Drawing.Color.White;
		tabPageVNC.Controls.Add(panel18);
		tabPageVNC.Controls.Add(panel22);
		resources.ApplyResources(tabPageVNC, "tabPageVNC");
		tabPageVNC.Name = "tabPageVNC";
		// 
		// panel18
		// 
		panel18.Controls.Add(vncControl1);
		resources.ApplyResources(panel18, "panel18");
		panel18.Name = "panel18";
		// 
		// vncControl1
		// 
		vncControl1.AllowClipboardSharingFromServer = false;
		vncControl1.AllowClipboardSharingToServer = false;
		vncControl1.AllowInput = true;
		vncControl1.AllowRemoteCursor = false;
		vncControl1.BackColor = System.Drawing.Color.Black;
		vncClient1.MaxUpdateRate = 15D;
		vncClient1.UserData = null;
		vncControl1.Client = vncClient1;
		resources.ApplyResources(vncControl1, "vncControl1");
		vncControl1.HideLocalCursor = true;
		vncControl1.Name = "vncControl1";
		// 
		// panel22
		// 
		panel22.Controls.Add(panel23);
		panel22.Controls.Add(panel25);
		panel22.Controls.Add(panel24);
		panel22.Controls.Add(buttonConnect);
		resources.ApplyResources(panel22, "panel22");
		panel22.Name = "panel22";
		// 
		// panel23
		// 
		panel23.Controls.Add(textBoxPassword);
		panel23.Controls.Add(label34);
		resources.ApplyResources(panel23, "panel23");
		panel23.Name = "panel23";
		// 
		// textBoxPassword
		// 
		resources.ApplyResources(textBoxPassword, "textBoxPassword");
		textBoxPassword.Name = "textBoxPassword";
		textBoxPassword.UseSystemPasswordChar = true;
		// 
		// label34
		// 
		label34.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(label34, "label34");
		label34.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
		label34.Name = "label34";
		// 
		// panel25
		// 
		panel25.Controls.Add(numericUpDownVNCPort);
		panel25.Controls.Add(label36);
		resources.ApplyResources(panel25, "panel25");
		panel25.Name = "panel25";
		// 
		// numericUpDownVNCPort
		// 
		resources.ApplyResources(numericUpDownVNCPort, "numericUpDownVNCPort");
		numericUpDownVNCPort.Maximum = new decimal([65535, 0, 0, 0]);
		numericUpDownVNCPort.Minimum = new decimal([1, 0, 0, 0]);
		numericUpDownVNCPort.Name = "numericUpDownVNCPort";
		numericUpDownVNCPort.Value = new decimal([5900, 0, 0, 0]);
		// 
		// label36
		// 
		label36.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(label36, "label36");
		label36.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
		label36.Name = "label36";
		// 
		// panel24
		// 
		panel24.Controls.Add(textBoxVNCIP);
		panel24.Controls.Add(label35);
		resources.ApplyResources(panel24, "panel24");
		panel24.Name = "panel24";
		// 
		// textBoxVNCIP
		// 
		resources.ApplyResources(textBoxVNCIP, "textBoxVNCIP");
		textBoxVNCIP.Name = "textBoxVNCIP";
		// 
		// label35
		// 
		label35.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(label35, "label35");
		label35.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
		label35.Name = "label35";
		// 
		// buttonConnect
		// 
		buttonConnect.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(buttonConnect, "buttonConnect");
		buttonConnect.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(44, 80, 120);
		buttonConnect.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
		buttonConnect.Name = "buttonConnect";
		buttonConnect.UseVisualStyleBackColor = false;
		buttonConnect.Click += new System.EventHandler(buttonConnect_Click);
		// 
		// tabPageGUI
		// 
		tabPageGUI.BackColor = System.Drawing.Color.White;
		tabPageGUI.Controls.Add(panel20);
		tabPageGUI.Controls.Add(panel12);
		resources.ApplyResources(tabPageGUI, "tabPageGUI");
		tabPageGUI.Name = "tabPageGUI";
		// 
		// panel20
		// 
		panel20.Controls.Add(baM1022rc1);
		resources.ApplyResources(panel20, "panel20");
		panel20.Name = "panel20";
		// 
		// baM1022rc1
		// 
		baM1022rc1.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(baM1022rc1, "baM1022rc1");
		baM1022rc1.Name = "baM1022rc1";
		// 
		// panel12
		// 
		panel12.Controls.Add(buttonConnectGUIRC);
		resources.ApplyResources(panel12, "panel12");
		panel12.Name = "panel12";
		// 
		// buttonConnectGUIRC
		// 
		buttonConnectGUIRC.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(buttonConnectGUIRC, "buttonConnectGUIRC");
		buttonConnectGUIRC.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(44, 80, 120);
		buttonConnectGUIRC.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
		buttonConnectGUIRC.Name = "buttonConnectGUIRC";
		buttonConnectGUIRC.UseVisualStyleBackColor = false;
		buttonConnectGUIRC.Click += new System.EventHandler(buttonConnectGUIRC_Click);
		// 
		// tabPageLCD
		// 
		tabPageLCD.BackColor = System.Drawing.Color.White;
		tabPageLCD.Controls.Add(remoteControlInterface1);
		tabPageLCD.Controls.Add(panel19);
		resources.ApplyResources(tabPageLCD, "tabPageLCD");
		tabPageLCD.Name = "tabPageLCD";
		// 
		// remoteControlInterface1
		// 
		remoteControlInterface1.BackColor = System.Drawing.Color.DarkGray;
		resources.ApplyResources(remoteControlInterface1, "remoteControlInterface1");
		remoteControlInterface1.Name = "remoteControlInterface1";
		// 
		// panel19
		// 
		panel19.Controls.Add(buttonConnectLCDRC);
		resources.ApplyResources(panel19, "panel19");
		panel19.Name = "panel19";
		// 
		// buttonConnectLCDRC
		// 
		buttonConnectLCDRC.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(buttonConnectLCDRC, "buttonConnectLCDRC");
		buttonConnectLCDRC.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(44, 80, 120);
		buttonConnectLCDRC.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
		buttonConnectLCDRC.Name = "buttonConnectLCDRC";
		buttonConnectLCDRC.UseVisualStyleBackColor = false;
		buttonConnectLCDRC.Click += new System.EventHandler(buttonConnectLCDRC_Click);
		// 
		// tabPageBCLCD
		// 
		tabPageBCLCD.BackColor = System.Drawing.Color.White;
		tabPageBCLCD.Controls.Add(panel31);
		tabPageBCLCD.Controls.Add(bC1060Control1);
		resources.ApplyResources(tabPageBCLCD, "tabPageBCLCD");
		tabPageBCLCD.Name = "tabPageBCLCD";
		// 
		// panel31
		// 
		panel31.Controls.Add(buttonConnectBCLCDRC);
		resources.ApplyResources(panel31, "panel31");
		panel31.Name = "panel31";
		// 
		// buttonConnectBCLCDRC
		// 
		buttonConnectBCLCDRC.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(buttonConnectBCLCDRC, "buttonConnectBCLCDRC");
		buttonConnectBCLCDRC.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(44, 80, 120);
		buttonConnectBCLCDRC.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
		buttonConnectBCLCDRC.Name = "buttonConnectBCLCDRC";
		buttonConnectBCLCDRC.UseVisualStyleBackColor = false;
		buttonConnectBCLCDRC.Click += new System.EventHandler(buttonConnectBCLCDRC_Click);
		// 
		// bC1060Control1
		// 
		resources.ApplyResources(bC1060Control1, "bC1060Control1");
		bC1060Control1.Name = "bC1060Control1";
		// 
		// tabPageRT
		// 
		tabPageRT.BackColor = System.Drawing.Color.White;
		tabPageRT.Controls.Add(flowLayoutPanelTiles);
		tabPageRT.Controls.Add(splitter2);
		tabPageRT.Controls.Add(panel37);
		tabPageRT.Controls.Add(panel26);
		resources.ApplyResources(tabPageRT, "tabPageRT");
		tabPageRT.Name = "tabPageRT";
		// 
		// flowLayoutPanelTiles
		// 
		flowLayoutPanelTiles.AllowDrop = true;
		resources.ApplyResources(flowLayoutPanelTiles, "flowLayoutPanelTiles");
		flowLayoutPanelTiles.Name = "flowLayoutPanelTiles";
		flowLayoutPanelTiles.DragDrop += new DragEventHandler(flowLayoutPanelTiles_DragDrop);
		flowLayoutPanelTiles.DragEnter += new DragEventHandler(flowLayoutPanelTiles_DragEnter);
		flowLayoutPanelTiles.DragOver += new DragEventHandler(flowLayoutPanelTiles_DragOver);
		flowLayoutPanelTiles.DragLeave += new EventHandler(flowLayoutPanelTiles_DragLeave);
		// 
		// splitter2
		// 
		resources.ApplyResources(splitter2, "splitter2");
		splitter2.Name = "splitter2";
		splitter2.TabStop = false;
		// 
		// panel37
		// 
		panel37.Controls.Add(checkedListBoxChannels);
		resources.ApplyResources(panel37, "panel37");
		panel37.Name = "panel37";
		// 
		// checkedListBoxChannels
		// 
		checkedListBoxChannels.CheckOnClick = true;
		resources.ApplyResources(checkedListBoxChannels, "checkedListBoxChannels");
		checkedListBoxChannels.FormattingEnabled = true;
		checkedListBoxChannels.Name = "checkedListBoxChannels";
		checkedListBoxChannels.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(checkedListBoxChannels_ItemCheck);
		// 
		// panel26
		// 
		panel26.Controls.Add(panelRTSamplePeriod);
		panel26.Controls.Add(buttonDetect);
		panel26.Controls.Add(buttonClear);
		panel26.Controls.Add(panelSamples);
		panel26.Controls.Add(buttonStop);
		panel26.Controls.Add(buttonStart);
		resources.ApplyResources(panel26, "panel26");
		panel26.Name = "panel26";
		// 
		// panelRTSamplePeriod
		// 
		panelRTSamplePeriod.Controls.Add(numericUpDownRTSamplePeriod);
		panelRTSamplePeriod.Controls.Add(label1);
		resources.ApplyResources(panelRTSamplePeriod, "panelRTSamplePeriod");
		panelRTSamplePeriod.Name = "panelRTSamplePeriod";
		// 
		// numericUpDownRTSamplePeriod
		// 
		resources.ApplyResources(numericUpDownRTSamplePeriod, "numericUpDownRTSamplePeriod");
		numericUpDownRTSamplePeriod.Maximum = new decimal([3600, 0, 0, 0]);
		numericUpDownRTSamplePeriod.Minimum = new decimal([1, 0, 0, 0]);
		numericUpDownRTSamplePeriod.Name = "numericUpDownRTSamplePeriod";
		numericUpDownRTSamplePeriod.Value = new decimal([15, 0, 0, 0]);
		// 
		// label1
		// 
		label1.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(label1, "label1");
		label1.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
		label1.Name = "label1";
		// 
		// buttonDetect
		// 
		buttonDetect.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(buttonDetect, "buttonDetect");
		buttonDetect.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(44, 80, 120);
		buttonDetect.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
		buttonDetect.Name = "buttonDetect";
		buttonDetect.UseVisualStyleBackColor = false;
		buttonDetect.Click += new System.EventHandler(buttonDetect_Click);
		// 
		// buttonClear
		// 
		buttonClear.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(buttonClear, "buttonClear");
		buttonClear.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(44, 80, 120);
		buttonClear.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
		buttonClear.Name = "buttonClear";
		buttonClear.UseVisualStyleBackColor = false;
		buttonClear.Click += new System.EventHandler(buttonClear_Click);
		// 
		// panelSamples
		// 
		panelSamples.Controls.Add(numericUpDownSamples);
		panelSamples.Controls.Add(label37);
		resources.ApplyResources(panelSamples, "panelSamples");
		panelSamples.Name = "panelSamples";
		// 
		// numericUpDownSamples
		// 
		resources.ApplyResources(numericUpDownSamples, "numericUpDownSamples");
		numericUpDownSamples.Maximum = new decimal([360, 0, 0, 0]);
		numericUpDownSamples.Minimum = new decimal([5, 0, 0, 0]);
		numericUpDownSamples.Name = "numericUpDownSamples";
		numericUpDownSamples.Value = new decimal([15, 0, 0, 0]);
		numericUpDownSamples.ValueChanged += new System.EventHandler(numericUpDownSamples_ValueChanged);
		// 
		// label37
		// 
		label37.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(label37, "label37");
		label37.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
		label37.Name = "label37";
		// 
		// buttonStop
		// 
		buttonStop.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(buttonStop, "buttonStop");
		buttonStop.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(44, 80, 120);
		buttonStop.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
		buttonStop.Name = "buttonStop";
		buttonStop.UseVisualStyleBackColor = false;
		buttonStop.Click += new System.EventHandler(buttonStop_Click);
		// 
		// buttonStart
		// 
		buttonStart.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(buttonStart, "buttonStart");
		buttonStart.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(44, 80, 120);
		buttonStart.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
		buttonStart.Name = "buttonStart";
		buttonStart.UseVisualStyleBackColor = false;
		buttonStart.Click += new System.EventHandler(buttonStart_Click);
		// 
		// panelTitleBar
		// 
		panelTitleBar.Controls.Add(panelTabs);
		panelTitleBar.Controls.Add(buttonMinimize);
		panelTitleBar.Controls.Add(buttonMaximize);
		panelTitleBar.Controls.Add(buttonClose);
		resources.ApplyResources(panelTitleBar, "panelTitleBar");
		panelTitleBar.Name = "panelTitleBar";
		panelTitleBar.MouseDown += new System.Windows.Forms.MouseEventHandler(GenericMouseDown);
		// 
		// panelTabs
		// 
		panelTabs.Controls.Add(panelRealTime);
		panelTabs.Controls.Add(panelRemoteControl);
		panelTabs.Controls.Add(panelTerminal);
		panelTabs.Controls.Add(panelDeviceSettings);
		panelTabs.Controls.Add(panelRetrieve);
		panelTabs.Controls.Add(panelStation);
		resources.ApplyResources(panelTabs, "panelTabs");
		panelTabs.Name = "panelTabs";
		panelTabs.MouseDown += new System.Windows.Forms.MouseEventHandler(GenericMouseDown);
		// 
		// panelRealTime
		// 
		panelRealTime.Controls.Add(panel43);
		panelRealTime.Controls.Add(panel44);
		resources.ApplyResources(panelRealTime, "panelRealTime");
		panelRealTime.Name = "panelRealTime";
		panelRealTime.MouseDown += new System.Windows.Forms.MouseEventHandler(GenericMouseDown);
		// 
		// panel43
		// 
		panel43.BackColor = System.Drawing.Color.White;
		panel43.Controls.Add(buttonRealTime);
		resources.ApplyResources(panel43, "panel43");
		panel43.Name = "panel43";
		// 
		// buttonRealTime
		// 
		buttonRealTime.BackColor = System.Drawing.Color.FromArgb(60, 109, 163);
		resources.ApplyResources(buttonRealTime, "buttonRealTime");
		buttonRealTime.FlatAppearance.BorderSize = 0;
		buttonRealTime.ForeColor = System.Drawing.Color.White;
		buttonRealTime.Name = "buttonRealTime";
		buttonRealTime.UseVisualStyleBackColor = false;
		buttonRealTime.Click += new System.EventHandler(buttonRealTime_Click);
		// 
		// panel44
		// 
		resources.ApplyResources(panel44, "panel44");
		panel44.Name = "panel44";
		// 
		// panelRemoteControl
		// 
		panelRemoteControl.Controls.Add(panel41);
		panelRemoteControl.Controls.Add(panel42);
		resources.ApplyResources(panelRemoteControl, "panelRemoteControl");
		panelRemoteControl.Name = "panelRemoteControl";
		panelRemoteControl.MouseDown += new System.Windows.Forms.MouseEventHandler(GenericMouseDown);
		// 
		// panel41
		// 
		panel41.BackColor = System.Drawing.Color.White;
		panel41.Controls.Add(buttonRemote);
		resources.ApplyResources(panel41, "panel41");
		panel41.Name = "panel41";
		// 
		// buttonRemote
		// 
		buttonRemote.BackColor = System.Drawing.Color.FromArgb(60, 109, 163);
		resources.ApplyResources(buttonRemote, "buttonRemote");
		buttonRemote.FlatAppearance.BorderSize = 0;
		buttonRemote.ForeColor = System.Drawing.Color.White;
		buttonRemote.Name = "buttonRemote";
		buttonRemote.UseVisualStyleBackColor = false;
		buttonRemote.Click += new System.EventHandler(buttonRemote_Click);
		// 
		// panel42
		// 
		resources.ApplyResources(panel42, "panel42");
		panel42.Name = "panel42";
		// 
		// panelTerminal
		// 
		panelTerminal.Controls.Add(panel38);
		panelTerminal.Controls.Add(panel39);
		resources.ApplyResources(panelTerminal, "panelTerminal");
		panelTerminal.Name = "panelTerminal";
		panelTerminal.MouseDown += new System.Windows.Forms.MouseEventHandler(GenericMouseDown);
		// 
		// panel38
		// 
		panel38.BackColor = System.Drawing.Color.White;
		panel38.Controls.Add(buttonTerminal);
		resources.ApplyResources(panel38, "panel38");
		panel38.Name = "panel38";
		// 
		// buttonTerminal
		// 
		buttonTerminal.BackColor = System.Drawing.Color.FromArgb(60, 109, 163);
		resources.ApplyResources(buttonTerminal, "buttonTerminal");
		buttonTerminal.FlatAppearance.BorderSize = 0;
		buttonTerminal.ForeColor = System.Drawing.Color.White;
		buttonTerminal.Name = "buttonTerminal";
		buttonTerminal.UseVisualStyleBackColor = false;
		buttonTerminal.Click += new System.EventHandler(buttonTerminal_Click);
		// 
		// panel39
		// 
		resources.ApplyResources(panel39, "panel39");
		panel39.Name = "panel39";
		// 
		// panelDeviceSettings
		// 
		panelDeviceSettings.Controls.Add(panel35);
		panelDeviceSettings.Controls.Add(panel36);
		resources.ApplyResources(panelDeviceSettings, "panelDeviceSettings");
		panelDeviceSettings.Name = "panelDeviceSettings";
		panelDeviceSettings.MouseDown += new System.Windows.Forms.MouseEventHandler(GenericMouseDown);
		// 
		// panel35
		// 
		panel35.BackColor = System.Drawing.Color.White;
		panel35.Controls.Add(buttonSettings);
		resources.ApplyResources(panel35, "panel35");
		panel35.Name = "panel35";
		// 
		// buttonSettings
		// 
		buttonSettings.BackColor = System.Drawing.Color.FromArgb(60, 109, 163);
		resources.ApplyResources(buttonSettings, "buttonSettings");
		buttonSettings.FlatAppearance.BorderSize = 0;
		buttonSettings.ForeColor = System.Drawing.Color.White;
		buttonSettings.Name = "buttonSettings";
		buttonSettings.UseVisualStyleBackColor = false;
		buttonSettings.Click += new System.EventHandler(buttonSettings_Click);
		// 
		// panel36
		// 
		resources.ApplyResources(panel36, "panel36");
		panel36.Name = "panel36";
		// 
		// panelRetrieve
		// 
		panelRetrieve.Controls.Add(panel32);
		panelRetrieve.Controls.Add(panel33);
		resources.ApplyResources(panelRetrieve, "panelRetrieve");
		panelRetrieve.Name = "panelRetrieve";
		panelRetrieve.MouseDown += new System.Windows.Forms.MouseEventHandler(GenericMouseDown);
		// 
		// panel32
		// 
		panel32.BackColor = System.Drawing.Color.White;
		panel32.Controls.Add(buttonRetrieve);
		resources.ApplyResources(panel32, "panel32");
		panel32.Name = "panel32";
		// 
		// buttonRetrieve
		// 
		buttonRetrieve.BackColor = System.Drawing.Color.FromArgb(60, 109, 163);
		resources.ApplyResources(buttonRetrieve, "buttonRetrieve");
		buttonRetrieve.FlatAppearance.BorderSize = 0;
		buttonRetrieve.ForeColor = System.Drawing.Color.White;
		buttonRetrieve.Name = "buttonRetrieve";
		buttonRetrieve.UseVisualStyleBackColor = false;
		buttonRetrieve.Click += new System.EventHandler(buttonRetrieve_Click);
		// 
		// panel33
		// 
		resources.ApplyResources(panel33, "panel33");
		panel33.Name = "panel33";
		// 
		// panelStation
		// 
		panelStation.Controls.Add(panel30);
		panelStation.Controls.Add(panel28);
		resources.ApplyResources(panelStation, "panelStation");
		panelStation.Name = "panelStation";
		panelStation.MouseDown += new System.Windows.Forms.MouseEventHandler(GenericMouseDown);
		// 
		// panel30
		// 
		panel30.BackColor = System.Drawing.Color.White;
		panel30.Controls.Add(buttonStation);
		resources.ApplyResources(panel30, "panel30");
		panel30.Name = "panel30";
		// 
		// buttonStation
		// 
		buttonStation.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(buttonStation, "buttonStation");
		buttonStation.FlatAppearance.BorderSize = 0;
		buttonStation.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
		buttonStation.Name = "buttonStation";
		buttonStation.UseVisualStyleBackColor = false;
		buttonStation.Click += new System.EventHandler(buttonStation_Click);
		// 
		// panel28
		// 
		resources.ApplyResources(panel28, "panel28");
		panel28.Name = "panel28";
		// 
		// buttonMinimize
		// 
		resources.ApplyResources(buttonMinimize, "buttonMinimize");
		buttonMinimize.FlatAppearance.BorderSize = 0;
		buttonMinimize.Name = "buttonMinimize";
		buttonMinimize.UseVisualStyleBackColor = true;
		buttonMinimize.Click += new System.EventHandler(buttonMinimize_Click);
		// 
		// buttonMaximize
		// 
		resources.ApplyResources(buttonMaximize, "buttonMaximize");
		buttonMaximize.FlatAppearance.BorderSize = 0;
		buttonMaximize.Name = "buttonMaximize";
		buttonMaximize.UseVisualStyleBackColor = true;
		buttonMaximize.Click += new System.EventHandler(buttonMaximize_Click);
		// 
		// buttonClose
		// 
		resources.ApplyResources(buttonClose, "buttonClose");
		buttonClose.FlatAppearance.BorderSize = 0;
		buttonClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Crimson;
		buttonClose.Name = "buttonClose";
		buttonClose.UseVisualStyleBackColor = true;
		buttonClose.Click += new System.EventHandler(buttonClose_Click);
		// 
		// labelVersion
		// 
		resources.ApplyResources(labelVersion, "labelVersion");
		labelVersion.ForeColor = System.Drawing.Color.White;
		labelVersion.Name = "labelVersion";
		labelVersion.MouseDown += new System.Windows.Forms.MouseEventHandler(GenericMouseDown);
		// 
		// labelTitle
		// 
		resources.ApplyResources(labelTitle, "labelTitle");
		labelTitle.ForeColor = System.Drawing.Color.White;
		labelTitle.Name = "labelTitle";
		labelTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(GenericMouseDown);
		// 
		// buttonMenuToggle
		// 
		buttonMenuToggle.BackColor = System.Drawing.Color.FromArgb(44, 80, 120);
		resources.ApplyResources(buttonMenuToggle, "buttonMenuToggle");
		buttonMenuToggle.FlatAppearance.BorderSize = 0;
		buttonMenuToggle.ForeColor = System.Drawing.Color.White;
		buttonMenuToggle.Name = "buttonMenuToggle";
		toolTipMain.SetToolTip(buttonMenuToggle, resources.GetString("buttonMenuToggle.ToolTip"));
		buttonMenuToggle.UseVisualStyleBackColor = false;
		buttonMenuToggle.Click += new System.EventHandler(buttonMenuToggle_Click);
		// 
		// statusStrip1
		// 
		statusStrip1.BackColor = System.Drawing.Color.White;
		statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripStatusLabelPath });
		resources.ApplyResources(statusStrip1, "statusStrip1");
		statusStrip1.Name = "statusStrip1";
		// 
		// toolStripStatusLabelPath
		// 
		toolStripStatusLabelPath.IsLink = true;
		toolStripStatusLabelPath.Name = "toolStripStatusLabelPath";
		resources.ApplyResources(toolStripStatusLabelPath, "toolStripStatusLabelPath");
		toolStripStatusLabelPath.Spring = true;
		toolStripStatusLabelPath.Click += new System.EventHandler(toolStripStatusLabelPath_Click);
		// 
		// treeViewStations
		// 
		treeViewStations.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		treeViewStations.ContextMenuStrip = treeContextMenu;
		resources.ApplyResources(treeViewStations, "treeViewStations");
		treeViewStations.HideSelection = false;
		treeViewStations.HotTracking = true;
		treeViewStations.Name = "treeViewStations";
		treeViewStations.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(treeViewStations_AfterSelect);
		treeViewStations.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(treeViewStations_NodeMouseClick);
		// 
		// treeContextMenu
		// 
		treeContextMenu.BackColor = System.Drawing.Color.White;
		treeContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { deleteMenuItem });
		treeContextMenu.Name = "treeContextMenu";
		resources.ApplyResources(treeContextMenu, "treeContextMenu");
		// 
		// deleteMenuItem
		// 
		resources.ApplyResources(deleteMenuItem, "deleteMenuItem");
		deleteMenuItem.Name = "deleteMenuItem";
		deleteMenuItem.Click += new System.EventHandler(deleteMenuItem_Click);
		// 
		// panel3
		// 
		panel3.Controls.Add(buttonUpdates);
		panel3.Controls.Add(buttonAbout);
		panel3.Controls.Add(buttonOptions);
		panel3.Controls.Add(buttonNewStation);
		panel3.Controls.Add(buttonMenuToggle);
		resources.ApplyResources(panel3, "panel3");
		panel3.Name = "panel3";
		// 
		// buttonUpdates
		// 
		buttonUpdates.BackColor = System.Drawing.Color.FromArgb(44, 80, 120);
		resources.ApplyResources(buttonUpdates, "buttonUpdates");
		buttonUpdates.FlatAppearance.BorderSize = 0;
		buttonUpdates.ForeColor = System.Drawing.Color.White;
		buttonUpdates.Name = "buttonUpdates";
		toolTipMain.SetToolTip(buttonUpdates, resources.GetString("buttonUpdates.ToolTip"));
		buttonUpdates.UseVisualStyleBackColor = false;
		buttonUpdates.Click += new System.EventHandler(buttonUpdates_Click);
		// 
		// buttonAbout
		// 
		buttonAbout.BackColor = System.Drawing.Color.FromArgb(44, 80, 120);
		resources.ApplyResources(buttonAbout, "buttonAbout");
		buttonAbout.FlatAppearance.BorderSize = 0;
		buttonAbout.ForeColor = System.Drawing.Color.White;
		buttonAbout.Name = "buttonAbout";
		toolTipMain.SetToolTip(buttonAbout, resources.GetString("buttonAbout.ToolTip"));
		buttonAbout.UseVisualStyleBackColor = false;
		buttonAbout.Click += new System.EventHandler(buttonAbout_Click);
		// 
		// buttonOptions
		// 
		buttonOptions.BackColor = System.Drawing.Color.FromArgb(44, 80, 120);
		resources.ApplyResources(buttonOptions, "buttonOptions");
		buttonOptions.FlatAppearance.BorderSize = 0;
		buttonOptions.ForeColor = System.Drawing.Color.White;
		buttonOptions.Name = "buttonOptions";
		toolTipMain.SetToolTip(buttonOptions, resources.GetString("buttonOptions.ToolTip"));
		buttonOptions.UseVisualStyleBackColor = false;
		buttonOptions.Click += new System.EventHandler(buttonOptions_Click);
		// 
		// buttonNewStation
		// 
		buttonNewStation.BackColor = System.Drawing.Color.FromArgb(44, 80, 120);
		resources.ApplyResources(buttonNewStation, "buttonNewStation");
		buttonNewStation.FlatAppearance.BorderSize = 0;
		buttonNewStation.ForeColor = System.Drawing.Color.White;
		buttonNewStation.Name = "buttonNewStation";
		toolTipMain.SetToolTip(buttonNewStation, resources.GetString("buttonNewStation.ToolTip"));
		buttonNewStation.UseVisualStyleBackColor = false;
		buttonNewStation.Click += new System.EventHandler(buttonNewStation_Click);
		// 
		// panelDescription
		// 
		panelDescription.Controls.Add(buttonCU);
		panelDescription.Controls.Add(buttonA);
		panelDescription.Controls.Add(buttonO);
		panelDescription.Controls.Add(buttonNS);
		resources.ApplyResources(panelDescription, "panelDescription");
		panelDescription.Name = "panelDescription";
		// 
		// buttonCU
		// 
		resources.ApplyResources(buttonCU, "buttonCU");
		buttonCU.FlatAppearance.BorderSize = 0;
		buttonCU.ForeColor = System.Drawing.Color.White;
		buttonCU.Name = "buttonCU";
		buttonCU.UseVisualStyleBackColor = true;
		buttonCU.Click += new System.EventHandler(buttonUpdates_Click);
		// 
		// buttonA
		// 
		resources.ApplyResources(buttonA, "buttonA");
		buttonA.FlatAppearance.BorderSize = 0;
		buttonA.ForeColor = System.Drawing.Color.White;
		buttonA.Name = "buttonA";
		buttonA.UseVisualStyleBackColor = true;
		buttonA.Click += new System.EventHandler(buttonAbout_Click);
		// 
		// buttonO
		// 
		resources.ApplyResources(buttonO, "buttonO");
		buttonO.FlatAppearance.BorderSize = 0;
		buttonO.ForeColor = System.Drawing.Color.White;
		buttonO.Name = "buttonO";
		buttonO.UseVisualStyleBackColor = true;
		buttonO.Click += new System.EventHandler(buttonOptions_Click);
		// 
		// buttonNS
		// 
		resources.ApplyResources(buttonNS, "buttonNS");
		buttonNS.FlatAppearance.BorderSize = 0;
		buttonNS.ForeColor = System.Drawing.Color.White;
		buttonNS.Name = "buttonNS";
		buttonNS.UseVisualStyleBackColor = true;
		buttonNS.Click += new System.EventHandler(buttonNewStation_Click);
		// 
		// splitter1
		// 
		resources.ApplyResources(splitter1, "splitter1");
		splitter1.Name = "splitter1";
		splitter1.TabStop = false;
		// 
		// toolTipMain
		// 
		toolTipMain.BackColor = System.Drawing.Color.White;
		toolTipMain.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
		// 
		// panel21
		// 
		panel21.Controls.Add(treeViewStations);
		panel21.Controls.Add(panelDescription);
		panel21.Controls.Add(panel27);
		panel21.Controls.Add(panel3);
		resources.ApplyResources(panel21, "panel21");
		panel21.Name = "panel21";
		// 
		// panel27
		// 
		panel27.Controls.Add(labelVersion);
		panel27.Controls.Add(labelTitle);
		resources.ApplyResources(panel27, "panel27");
		panel27.Name = "panel27";
		// 
		// MainForm
		// 
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		BackColor = System.Drawing.Color.FromArgb(44, 80, 120);
		resources.ApplyResources(this, "$this");
		Controls.Add(wizardControlMain);
		Controls.Add(splitter1);
		Controls.Add(panelTitleBar);
		Controls.Add(panel21);
		Controls.Add(statusStrip1);
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
		Name = "MainForm";
		FormClosing += new System.Windows.Forms.FormClosingEventHandler(MainForm_FormClosing);
		Load += new System.EventHandler(MainForm_Load);
		wizardControlMain.ResumeLayout(false);
		tabPageEdit.ResumeLayout(false);
		panelStationTabsHost.ResumeLayout(false);
		tabControlStation.ResumeLayout(false);
		tabPageInfo.ResumeLayout(false);
		panel10.ResumeLayout(false);
		panel9.ResumeLayout(false);
		panelSettings.ResumeLayout(false);
		panelCloud.ResumeLayout(false);
		panelCloud.PerformLayout();
		panelTCP.ResumeLayout(false);
		panelTCP.PerformLayout();
		((System.ComponentModel.ISupportInitialize)numericUpDownPort).EndInit();
		panelSerial.ResumeLayout(false);
		panel8.ResumeLayout(false);
		panel1.ResumeLayout(false);
		panel1.PerformLayout();
		tabPageData.ResumeLayout(false);
		tabControlDataFiles.ResumeLayout(false);
		tabPageCharts.ResumeLayout(false);
		tabControlChartFiles.ResumeLayout(false);
		panel11.ResumeLayout(false);
		panel15.ResumeLayout(false);
		tabPageRetrieve.ResumeLayout(false);
		tabPageSettings.ResumeLayout(false);
		panel14.ResumeLayout(false);
		tabPageTerminal.ResumeLayout(false);
		panel13.ResumeLayout(false);
		panel34.ResumeLayout(false);
		tabPageRC.ResumeLayout(false);
		wizardControlRC.ResumeLayout(false);
		tabPageVNC.ResumeLayout(false);
		panel18.ResumeLayout(false);
		panel22.ResumeLayout(false);
		panel23.ResumeLayout(false);
		panel23.PerformLayout();
		panel25.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)numericUpDownVNCPort).EndInit();
		panel24.ResumeLayout(false);
		panel24.PerformLayout();
		tabPageGUI.ResumeLayout(false);
		panel20.ResumeLayout(false);
		panel12.ResumeLayout(false);
		tabPageLCD.ResumeLayout(false);
		panel19.ResumeLayout(false);
		tabPageBCLCD.ResumeLayout(false);
		panel31.ResumeLayout(false);
		tabPageRT.ResumeLayout(false);
		panel37.ResumeLayout(false);
		panel26.ResumeLayout(false);
		panelRTSamplePeriod.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)numericUpDownRTSamplePeriod).EndInit();
		panelSamples.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)numericUpDownSamples).EndInit();
		panelTitleBar.ResumeLayout(false);
		panelTabs.ResumeLayout(false);
		panelRealTime.ResumeLayout(false);
		panel43.ResumeLayout(false);
		panelRemoteControl.ResumeLayout(false);
		panel41.ResumeLayout(false);
		panelTerminal.ResumeLayout(false);
		panel38.ResumeLayout(false);
		panelDeviceSettings.ResumeLayout(false);
		panel35.ResumeLayout(false);
		panelRetrieve.ResumeLayout(false);
		panel32.ResumeLayout(false);
		panelStation.ResumeLayout(false);
		panel30.ResumeLayout(false);
		statusStrip1.ResumeLayout(false);
		statusStrip1.PerformLayout();
		treeContextMenu.ResumeLayout(false);
		panel3.ResumeLayout(false);
		panelDescription.ResumeLayout(false);
		panel21.ResumeLayout(false);
		panel27.ResumeLayout(false);
		ResumeLayout(false);
		PerformLayout();
	}
}
