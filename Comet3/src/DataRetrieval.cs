/*
 * A WinForms control for choosing which items to retrieve from a device and which records to
 * fetch: all, new, the last N, or from a date. It raises RetrieveRequested with the result. The
 * constructor builds the designer controls, moves them into two styled cards, and resets them to
 * defaults. LoadDevice sets which boxes are shown and ticked from the device's resolved profile
 * and its stored choices, and picks a record mode. A click reads the controls back through
 * BuildRequest and raises the event. SetBusy locks the button while a retrieval runs. Every method
 * keys off _deviceInfo, where null means no device is loaded.
 */
namespace Comet3 {

  public class DataRetrieval : System.Windows.Forms.UserControl {

    #region "Constructor & Public Members"

    /// <summary>
    /// Null until LoadDevice receives a device, and reset to null by ClearDevice. While it is null,
    /// a click only shows a message and BuildRequest returns null.
    /// </summary>
    private Comet3.Objects.DeviceInfo _deviceInfo;
    /// <summary>
    /// Captured once in the constructor so that SetBusy(false) can put the button caption back
    /// after the busy text.
    /// </summary>
    private readonly string _retrieveButtonDefaultText;

    /// <summary>
    /// Raised only from the button click, and only once a device is loaded and at least one item is
    /// ticked. Handlers run synchronously on the UI thread.
    /// </summary>
    public event System.EventHandler<Comet3.Objects.RetrieveRequest> RetrieveRequested;

    /// <summary>
    /// This check box is not a designer control, and its field initializer runs before the
    /// constructor body. It therefore already exists when BuildDownloadTypeCard places it in the
    /// table's fifth row.
    /// </summary>
    private readonly System.Windows.Forms.CheckBox checkBoxDaylightSaving = new System.Windows.Forms.CheckBox {
      Text = Comet3.Properties.Resources.RetrieveData_DaylightSaving,
      Visible = false
    };

    /// <summary>
    /// The order matters: ApplyRetrieveStyle moves controls that InitializeComponent creates, the
    /// caption is read after that styling, and the defaults are applied last.
    /// </summary>
    public DataRetrieval() {
      InitializeComponent();
      ApplyRetrieveStyle();
      _retrieveButtonDefaultText = buttonRetrieveData.Text;
      ApplyDefaultVisibility();
    }

    /// <summary>
    /// The first step resets every control to its defaults, so nothing carries over from the
    /// previous device; passing null therefore acts like ClearDevice. The profile decides which
    /// item boxes are shown. Only the first four items take a ticked state from the device's saved
    /// flags, and the others stay unticked from the reset.
    /// </summary>
    public void LoadDevice(Comet3.Objects.DeviceInfo deviceInfo) {
      _deviceInfo = deviceInfo;
      ApplyDefaultVisibility();
      if (_deviceInfo == null) return;
      Comet3.RetrieveData.IRetrieveProfile profile = Comet3.RetrieveData.RetrieveProfileResolver.Resolve(_deviceInfo);
      checkBoxSettingsFile.Visible = profile.SupportsItem(Comet3.Objects.RetrieveItem.SettingsReport);
      checkBoxUserData.Visible = profile.SupportsItem(Comet3.Objects.RetrieveItem.UserData);
      checkBoxDiagnosticData.Visible = profile.SupportsItem(Comet3.Objects.RetrieveItem.DiagnosticData);
      checkBoxAlarms.Visible = profile.SupportsItem(Comet3.Objects.RetrieveItem.Alarms);
      checkBoxFlowStatistics.Visible = profile.SupportsItem(Comet3.Objects.RetrieveItem.FlowStats);
      checkBox5MinuteFlow.Visible = profile.SupportsItem(Comet3.Objects.RetrieveItem.FiveMinuteFlow);
      checkBoxChangeLog.Visible = profile.SupportsItem(Comet3.Objects.RetrieveItem.ChangeLog);
      checkBoxEventLog.Visible = profile.SupportsItem(Comet3.Objects.RetrieveItem.EventLog);
      checkBoxHourlyConc.Visible = false;
      // The AND with SupportsItem keeps a box unticked when it is hidden, even if the device's
      // saved flag is true.
      checkBoxSettingsFile.Checked = profile.SupportsItem(Comet3.Objects.RetrieveItem.SettingsReport) && _deviceInfo.RetrieveSettingsChecked;
      checkBoxUserData.Checked = profile.SupportsItem(Comet3.Objects.RetrieveItem.UserData) && _deviceInfo.RetrieveDataChecked;
      checkBoxDiagnosticData.Checked = profile.SupportsItem(Comet3.Objects.RetrieveItem.DiagnosticData) && _deviceInfo.RetrieveDiagnosticChecked;
      checkBoxAlarms.Checked = profile.SupportsItem(Comet3.Objects.RetrieveItem.Alarms) && _deviceInfo.RetrieveAlarmsChecked;
      // The daylight saving option exists only for the cloud profile. For any other profile it
      // stays hidden and unticked.
      bool cloudProfile = profile is Comet3.RetrieveData.Profiles.CloudRetrieveProfile;
      checkBoxDaylightSaving.Visible = cloudProfile;
      checkBoxDaylightSaving.Checked = cloudProfile && _deviceInfo.RetrieveDaylightSavingChecked;

      // Record modes are tried in order of precedence: a positive LastCount, then SinceDate, then
      // LastUpdated, then All. For example, LastCount = 50 together with a valid SinceDate gives
      // Last with 50, and the date picker is still filled from LastUpdated.
      if (_deviceInfo.LastCount.HasValue && _deviceInfo.LastCount.Value > 0) {
        radioButtonLastRecords.Checked = true;
        // NumericUpDown throws when Value falls outside Minimum..Maximum, which is 1..9999 here,
        // so the count is clamped first. For example, 20000 becomes 9999.
        numericUpDownLastCount.Value = System.Math.Max(numericUpDownLastCount.Minimum, System.Math.Min(numericUpDownLastCount.Maximum, _deviceInfo.LastCount.Value));
        // DateTimePicker throws on a value outside MinDate..MaxDate, so an out-of-range date falls
        // back to yesterday.
        dateTimePickerFromDate.Value = _deviceInfo.LastUpdated >= dateTimePickerFromDate.MinDate && _deviceInfo.LastUpdated <= dateTimePickerFromDate.MaxDate ? _deviceInfo.LastUpdated : System.DateTime.Today.AddDays(-1d);
      } else if (_deviceInfo.SinceDate.HasValue && _deviceInfo.SinceDate.Value.Year > 2000) {
        radioButtonFromDate.Checked = true;
        dateTimePickerFromDate.Value = _deviceInfo.SinceDate.Value >= dateTimePickerFromDate.MinDate && _deviceInfo.SinceDate.Value <= dateTimePickerFromDate.MaxDate ? _deviceInfo.SinceDate.Value : System.DateTime.Today.AddDays(-1d);
      } else if (_deviceInfo.LastUpdated.Year > 2000) {
        radioButtonNewRecords.Checked = true;
        dateTimePickerFromDate.Value = _deviceInfo.LastUpdated;
      } else {
        radioButtonAllRecords.Checked = true;
        dateTimePickerFromDate.Value = System.DateTime.Today.AddDays(-1d);
      }
    }

    /// <summary>
    /// Drops the device so that clicks report no station, and returns the controls to their
    /// defaults.
    /// </summary>
    public void ClearDevice() {
      _deviceInfo = null;
      ApplyDefaultVisibility();
    }

    /// <summary>
    /// Shows the four base item boxes and hides the rest, clears every tick, selects All and sets
    /// the count to 1. The date picker keeps its current value.
    /// </summary>
    private void ApplyDefaultVisibility() {
      checkBoxSettingsFile.Visible = true;
      checkBoxUserData.Visible = true;
      checkBoxDiagnosticData.Visible = true;
      checkBoxAlarms.Visible = true;
      checkBoxChangeLog.Visible = false;
      checkBoxHourlyConc.Visible = false;
      checkBoxFlowStatistics.Visible = false;
      checkBox5MinuteFlow.Visible = false;
      checkBoxEventLog.Visible = false;
      checkBoxDaylightSaving.Visible = false;
      checkBoxDaylightSaving.Checked = false;

      checkBoxSettingsFile.Checked = false;
      checkBoxUserData.Checked = false;
      checkBoxDiagnosticData.Checked = false;
      checkBoxAlarms.Checked = false;
      checkBoxChangeLog.Checked = false;
      checkBoxHourlyConc.Checked = false;
      checkBoxFlowStatistics.Checked = false;
      checkBox5MinuteFlow.Checked = false;
      checkBoxEventLog.Checked = false;
      radioButtonAllRecords.Checked = true;
      numericUpDownLastCount.Value = 1;
    }

    #endregion

    #region "Events"

    /// <summary>
    /// Stops at the first failing check, showing an information box: first no device, then no
    /// ticked item. Only a request that passes both checks is raised.
    /// </summary>
    private void buttonRetrieveData_Click(object sender, System.EventArgs e) {
      if (_deviceInfo == null) {
        System.Windows.Forms.MessageBox.Show(
          Comet3.Properties.Resources.RetrieveData_NoStation,
          Comet3.Properties.Resources.RetrieveData_Caption,
          System.Windows.Forms.MessageBoxButtons.OK,
          System.Windows.Forms.MessageBoxIcon.Information);
        return;
      }

      Comet3.Objects.RetrieveRequest request = BuildRequest();
      if (request == null || request.Items.Count == 0) {
        System.Windows.Forms.MessageBox.Show(
          Comet3.Properties.Resources.RetrieveData_NoItems,
          Comet3.Properties.Resources.RetrieveData_Caption,
          System.Windows.Forms.MessageBoxButtons.OK,
          System.Windows.Forms.MessageBoxIcon.Information);
        return;
      }

      // Copying the delegate to a local makes the null check and the invocation use the same
      // value.
      System.EventHandler<Comet3.Objects.RetrieveRequest> handler = RetrieveRequested;
      if (handler != null) handler(this, request);
    }

    /// <summary>
    /// Reads the current control state into a new request. Items are added in a fixed order, one
    /// for each ticked box. Radio buttons are tested in order and the first ticked one wins; if
    /// none is ticked, Mode keeps its default. CountOrHours is set only for Last, and FromDate only
    /// for FromDate.
    /// </summary>
    public Comet3.Objects.RetrieveRequest BuildRequest() {
      if (_deviceInfo == null) return null;
      Comet3.Objects.RetrieveRequest request = new Comet3.Objects.RetrieveRequest {
        Device = _deviceInfo,
        RequestedAt = System.DateTime.Now,
        DaylightSaving = checkBoxDaylightSaving.Visible && checkBoxDaylightSaving.Checked
      };
      if (checkBoxSettingsFile.Checked) request.Items.Add(Comet3.Objects.RetrieveItem.SettingsReport);
      if (checkBoxUserData.Checked) request.Items.Add(Comet3.Objects.RetrieveItem.UserData);
      if (checkBoxDiagnosticData.Checked) request.Items.Add(Comet3.Objects.RetrieveItem.DiagnosticData);
      if (checkBoxAlarms.Checked) request.Items.Add(Comet3.Objects.RetrieveItem.Alarms);
      if (checkBoxFlowStatistics.Checked) request.Items.Add(Comet3.Objects.RetrieveItem.FlowStats);
      if (checkBox5MinuteFlow.Checked) request.Items.Add(Comet3.Objects.RetrieveItem.FiveMinuteFlow);
      if (checkBoxChangeLog.Checked) request.Items.Add(Comet3.Objects.RetrieveItem.ChangeLog);
      if (checkBoxEventLog.Checked) request.Items.Add(Comet3.Objects.RetrieveItem.EventLog);

      if (radioButtonAllRecords.Checked) {
        request.Mode = Comet3.Objects.RetrieveMode.All;
      } else if (radioButtonNewRecords.Checked) {
        request.Mode = Comet3.Objects.RetrieveMode.New;
      } else if (radioButtonLastRecords.Checked) {
        request.Mode = Comet3.Objects.RetrieveMode.Last;
        // The value is already limited to 1..9999 by the control's range, so the cast cannot
        // overflow.
        request.CountOrHours = (int)numericUpDownLastCount.Value;
      } else if (radioButtonFromDate.Checked) {
        request.Mode = Comet3.Objects.RetrieveMode.FromDate;
        request.FromDate = dateTimePickerFromDate.Value;
      }
      return request;
    }

    /// <summary>
    /// True disables the button and shows the busy caption; false re-enables it and restores the
    /// caption saved in the constructor.
    /// </summary>
    public void SetBusy(bool busy) {
      buttonRetrieveData.Enabled = !busy;
      buttonRetrieveData.Text = busy ? Comet3.Properties.Resources.RetrieveData_Busy : _retrieveButtonDefaultText;
    }

    #endregion

    #region "Designer"

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Button buttonRetrieveData;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.CheckBox checkBoxFlowStatistics;
    private System.Windows.Forms.CheckBox checkBoxHourlyConc;
    private System.Windows.Forms.CheckBox checkBoxChangeLog;
    private System.Windows.Forms.CheckBox checkBoxAlarms;
    private System.Windows.Forms.CheckBox checkBoxDiagnosticData;
    private System.Windows.Forms.CheckBox checkBoxUserData;
    private System.Windows.Forms.CheckBox checkBoxSettingsFile;
    private System.Windows.Forms.CheckBox checkBox5MinuteFlow;
    private System.Windows.Forms.Panel panel4;
    private System.Windows.Forms.Panel panel8;
    private System.Windows.Forms.Panel panel7;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.NumericUpDown numericUpDownLastCount;
    private System.Windows.Forms.Panel panel6;
    private System.Windows.Forms.Panel panel5;
    private System.Windows.Forms.Panel panel3;
    private System.Windows.Forms.RadioButton radioButtonFromDate;
    private System.Windows.Forms.RadioButton radioButtonLastRecords;
    private System.Windows.Forms.RadioButton radioButtonNewRecords;
    private System.Windows.Forms.RadioButton radioButtonAllRecords;
    private System.Windows.Forms.CheckBox checkBoxEventLog;
    public System.Windows.Forms.DateTimePicker dateTimePickerFromDate;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      // Disposes the components container; child controls are disposed through base.Dispose.
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataRetrieval));
      panel1 = new System.Windows.Forms.Panel();
      buttonRetrieveData = new System.Windows.Forms.Button();
      panel2 = new System.Windows.Forms.Panel();
      groupBox2 = new System.Windows.Forms.GroupBox();
      panel4 = new System.Windows.Forms.Panel();
      panel8 = new System.Windows.Forms.Panel();
      dateTimePickerFromDate = new System.Windows.Forms.DateTimePicker();
      panel7 = new System.Windows.Forms.Panel();
      label1 = new System.Windows.Forms.Label();
      numericUpDownLastCount = new System.Windows.Forms.NumericUpDown();
      panel6 = new System.Windows.Forms.Panel();
      panel5 = new System.Windows.Forms.Panel();
      panel3 = new System.Windows.Forms.Panel();
      radioButtonFromDate = new System.Windows.Forms.RadioButton();
      radioButtonLastRecords = new System.Windows.Forms.RadioButton();
      radioButtonNewRecords = new System.Windows.Forms.RadioButton();
      radioButtonAllRecords = new System.Windows.Forms.RadioButton();
      groupBox1 = new System.Windows.Forms.GroupBox();
      checkBoxEventLog = new System.Windows.Forms.CheckBox();
      checkBox5MinuteFlow = new System.Windows.Forms.CheckBox();
      checkBoxFlowStatistics = new System.Windows.Forms.CheckBox();
      checkBoxHourlyConc = new System.Windows.Forms.CheckBox();
      checkBoxChangeLog = new System.Windows.Forms.CheckBox();
      checkBoxAlarms = new System.Windows.Forms.CheckBox();
      checkBoxDiagnosticData = new System.Windows.Forms.CheckBox();
      checkBoxUserData = new System.Windows.Forms.CheckBox();
      checkBoxSettingsFile = new System.Windows.Forms.CheckBox();
      panel1.SuspendLayout();
      panel2.SuspendLayout();
      groupBox2.SuspendLayout();
      panel4.SuspendLayout();
      panel8.SuspendLayout();
      panel7.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(numericUpDownLastCount)).BeginInit();
      panel3.SuspendLayout();
      groupBox1.SuspendLayout();
      SuspendLayout();
      // 
      // panel1
      // 
      resources.ApplyResources(panel1, "panel1");
      panel1.Controls.Add(buttonRetrieveData);
      panel1.Name = "panel1";
      // 
      // buttonRetrieveData
      // 
      resources.ApplyResources(buttonRetrieveData, "buttonRetrieveData");
      buttonRetrieveData.BackColor = System.Drawing.Color.White;
      buttonRetrieveData.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(44, 80, 120);
      buttonRetrieveData.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
      buttonRetrieveData.Name = "buttonRetrieveData";
      buttonRetrieveData.UseVisualStyleBackColor = false;
      buttonRetrieveData.Click += buttonRetrieveData_Click;
      // 
      // panel2
      // 
      resources.ApplyResources(panel2, "panel2");
      panel2.Controls.Add(panel1);
      panel2.Controls.Add(groupBox2);
      panel2.Controls.Add(groupBox1);
      panel2.Name = "panel2";
      // 
      // groupBox2
      // 
      resources.ApplyResources(groupBox2, "groupBox2");
      groupBox2.Controls.Add(panel4);
      groupBox2.Controls.Add(panel3);
      groupBox2.Name = "groupBox2";
      groupBox2.TabStop = false;
      // 
      // panel4
      // 
      resources.ApplyResources(panel4, "panel4");
      panel4.Controls.Add(panel8);
      panel4.Controls.Add(panel7);
      panel4.Controls.Add(panel6);
      panel4.Controls.Add(panel5);
      panel4.Name = "panel4";
      // 
      // panel8
      // 
      resources.ApplyResources(panel8, "panel8");
      panel8.Controls.Add(dateTimePickerFromDate);
      panel8.Name = "panel8";
      // 
      // dateTimePickerFromDate
      // 
      resources.ApplyResources(dateTimePickerFromDate, "dateTimePickerFromDate");
      dateTimePickerFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      dateTimePickerFromDate.Name = "dateTimePickerFromDate";
      // 
      // panel7
      // 
      resources.ApplyResources(panel7, "panel7");
      panel7.Controls.Add(label1);
      panel7.Controls.Add(numericUpDownLastCount);
      panel7.Name = "panel7";
      // 
      // label1
      // 
      resources.ApplyResources(label1, "label1");
      label1.Name = "label1";
      // 
      // numericUpDownLastCount
      // 
      resources.ApplyResources(numericUpDownLastCount, "numericUpDownLastCount");
      numericUpDownLastCount.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
      numericUpDownLastCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      numericUpDownLastCount.Name = "numericUpDownLastCount";
      numericUpDownLastCount.Value = new decimal(new int[] { 1, 0, 0, 0 });
      // 
      // panel6
      // 
      resources.ApplyResources(panel6, "panel6");
      panel6.Name = "panel6";
      // 
      // panel5
      // 
      resources.ApplyResources(panel5, "panel5");
      panel5.Name = "panel5";
      // 
      // panel3
      // 
      resources.ApplyResources(panel3, "panel3");
      panel3.Controls.Add(radioButtonFromDate);
      panel3.Controls.Add(radioButtonLastRecords);
      panel3.Controls.Add(radioButtonNewRecords);
      panel3.Controls.Add(radioButtonAllRecords);
      panel3.Name = "panel3";
      // 
      // radioButtonFromDate
      // 
      resources.ApplyResources(radioButtonFromDate, "radioButtonFromDate");
      radioButtonFromDate.Name = "radioButtonFromDate";
      radioButtonFromDate.UseVisualStyleBackColor = true;
      // 
      // radioButtonLastRecords
      // 
      resources.ApplyResources(radioButtonLastRecords, "radioButtonLastRecords");
      radioButtonLastRecords.Name = "radioButtonLastRecords";
      radioButtonLastRecords.UseVisualStyleBackColor = true;
      // 
      // radioButtonNewRecords
      // 
      resources.ApplyResources(radioButtonNewRecords, "radioButtonNewRecords");
      radioButtonNewRecords.Name = "radioButtonNewRecords";
      radioButtonNewRecords.UseVisualStyleBackColor = true;
      // 
      // radioButtonAllRecords
      // 
      resources.ApplyResources(radioButtonAllRecords, "radioButtonAllRecords");
      radioButtonAllRecords.Checked = true;
      radioButtonAllRecords.Name = "radioButtonAllRecords";
      radioButtonAllRecords.TabStop = true;
      radioButtonAllRecords.UseVisualStyleBackColor = true;
      // 
      // groupBox1
      // 
      resources.ApplyResources(groupBox1, "groupBox1");
      groupBox1.Controls.Add(checkBoxEventLog);
      groupBox1.Controls.Add(checkBox5MinuteFlow);
      groupBox1.Controls.Add(checkBoxFlowStatistics);
      groupBox1.Controls.Add(checkBoxHourlyConc);
      groupBox1.Controls.Add(checkBoxChangeLog);
      groupBox1.Controls.Add(checkBoxAlarms);
      groupBox1.Controls.Add(checkBoxDiagnosticData);
      groupBox1.Controls.Add(checkBoxUserData);
      groupBox1.Controls.Add(checkBoxSettingsFile);
      groupBox1.Name = "groupBox1";
      groupBox1.TabStop = false;
      // 
      // checkBoxEventLog
      // 
      resources.ApplyResources(checkBoxEventLog, "checkBoxEventLog");
      checkBoxEventLog.Name = "checkBoxEventLog";
      checkBoxEventLog.UseVisualStyleBackColor = true;
      // 
      // checkBox5MinuteFlow
      // 
      resources.ApplyResources(checkBox5MinuteFlow, "checkBox5MinuteFlow");
      checkBox5MinuteFlow.Name = "checkBox5MinuteFlow";
      checkBox5MinuteFlow.UseVisualStyleBackColor = true;
      // 
      // checkBoxFlowStatistics
      // 
      resources.ApplyResources(checkBoxFlowStatistics, "checkBoxFlowStatistics");
      checkBoxFlowStatistics.Name = "checkBoxFlowStatistics";
      checkBoxFlowStatistics.UseVisualStyleBackColor = true;
      // 
      // checkBoxHourlyConc
      // 
      resources.ApplyResources(checkBoxHourlyConc, "checkBoxHourlyConc");
      checkBoxHourlyConc.Name = "checkBoxHourlyConc";
      checkBoxHourlyConc.UseVisualStyleBackColor = true;
      // 
      // checkBoxChangeLog
      // 
      resources.ApplyResources(checkBoxChangeLog, "checkBoxChangeLog");
      checkBoxChangeLog.Name = "checkBoxChangeLog";
      checkBoxChangeLog.UseVisualStyleBackColor = true;
      // 
      // checkBoxAlarms
      // 
      resources.ApplyResources(checkBoxAlarms, "checkBoxAlarms");
      checkBoxAlarms.Name = "checkBoxAlarms";
      checkBoxAlarms.UseVisualStyleBackColor = true;
      // 
      // checkBoxDiagnosticData
      // 
      resources.ApplyResources(checkBoxDiagnosticData, "checkBoxDiagnosticData");
      checkBoxDiagnosticData.Name = "checkBoxDiagnosticData";
      checkBoxDiagnosticData.UseVisualStyleBackColor = true;
      // 
      // checkBoxUserData
      // 
      resources.ApplyResources(checkBoxUserData, "checkBoxUserData");
      checkBoxUserData.Name = "checkBoxUserData";
      checkBoxUserData.UseVisualStyleBackColor = true;
      // 
      // checkBoxSettingsFile
      // 
      resources.ApplyResources(checkBoxSettingsFile, "checkBoxSettingsFile");
      checkBoxSettingsFile.Name = "checkBoxSettingsFile";
      checkBoxSettingsFile.UseVisualStyleBackColor = true;
      // 
      // $this
      // 
      resources.ApplyResources(this, "$this");
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      BackColor = System.Drawing.Color.White;
      Controls.Add(panel2);
      Name = "DataRetrieval";
      panel1.ResumeLayout(false);
      panel2.ResumeLayout(false);
      groupBox2.ResumeLayout(false);
      panel4.ResumeLayout(false);
      panel8.ResumeLayout(false);
      panel7.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(numericUpDownLastCount)).EndInit();
      panel3.ResumeLayout(false);
      groupBox1.ResumeLayout(false);
      groupBox1.PerformLayout();
      ResumeLayout(false);
    }

    #endregion

    #region "Layout"

    /// <summary>
    /// A value of 0 for the maximum height in the cards' MaximumSize means no height limit; only
    /// the width is capped at this value.
    /// </summary>
    private const int CardMaxWidth = 620;
    /// <summary>
    /// Each item box needs 216 + 16 = 232 px. Three boxes need at least 3 × 216 + 2 × 16 = 680 px,
    /// which exceeds the 620 px card width, so at most two item columns fit.
    /// </summary>
    private const int ItemColumnWidth = 216;
    private const int ItemColumnGap = 16;
    /// <summary>
    /// Fixed height of each of the four record-mode rows in the download-type table.
    /// </summary>
    private const int ChoiceRowHeight = 28;
    private const int CountBoxWidth = 96;
    private const int DatePickerWidth = 190;

    // The Designer keeps the original group boxes and check boxes. The retrieve
    // surface joins them behind two outlined cards.
    private void ApplyRetrieveStyle() {
      BackColor = System.Drawing.Color.White;
      panel2.Padding = new System.Windows.Forms.Padding(16, 12, 16, 12);

      System.Windows.Forms.Panel itemsCard = BuildItemsCard();
      System.Windows.Forms.Panel typeCard = BuildDownloadTypeCard();
      System.Windows.Forms.Panel actionRow = BuildActionRow();

      panel2.Controls.Clear();
      // With Dock set to Top, controls added later dock first. The page therefore reads from top
      // to bottom as items card, spacer, download-type card, then the action row.
      panel2.Controls.Add(actionRow);
      panel2.Controls.Add(typeCard);
      panel2.Controls.Add(NewCardSpacer());
      panel2.Controls.Add(itemsCard);

      groupBox1.Dispose();
      groupBox2.Dispose();
      panel1.Dispose();
    }

    /// <summary>
    /// A transparent 12 px strip, docked to the top, that separates the two cards.
    /// </summary>
    private static System.Windows.Forms.Panel NewCardSpacer() {
      return new System.Windows.Forms.Panel {
        Dock = System.Windows.Forms.DockStyle.Top,
        Height = 12,
        BackColor = System.Drawing.Color.Transparent,
        Margin = new System.Windows.Forms.Padding(0)
      };
    }

    /// <summary>
    /// The card is not auto-sized; its height follows the flow panel's bottom edge plus the card's
    /// bottom padding. For example, four shown boxes in two columns make two rows of 22 + 4 = 26
    /// px, a flow height of 52 px.
    /// </summary>
    private System.Windows.Forms.Panel BuildItemsCard() {
      System.Windows.Forms.Panel card = Comet3.UI.PageStyle.NewCard();
      card.AutoSize = false;
      card.MaximumSize = new System.Drawing.Size(CardMaxWidth, 0);

      System.Windows.Forms.FlowLayoutPanel flow = new System.Windows.Forms.FlowLayoutPanel {
        Dock = System.Windows.Forms.DockStyle.Top,
        AutoSize = true,
        AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink,
        WrapContents = true,
        FlowDirection = System.Windows.Forms.FlowDirection.LeftToRight,
        BackColor = System.Drawing.Color.Transparent,
        Margin = new System.Windows.Forms.Padding(0),
        Padding = new System.Windows.Forms.Padding(0)
      };

      foreach (System.Windows.Forms.CheckBox box in new[] {
        checkBoxSettingsFile, checkBoxUserData, checkBoxDiagnosticData, checkBoxAlarms,
        checkBoxHourlyConc, checkBoxChangeLog, checkBoxFlowStatistics, checkBox5MinuteFlow,
        checkBoxEventLog
      }) {
        Comet3.UI.PageStyle.StyleChoice(box);
        // A fixed 216×22 size with no docking keeps the columns aligned. Long captions are cut
        // with an ellipsis instead of widening the column.
        box.Dock = System.Windows.Forms.DockStyle.None;
        box.AutoSize = false;
        box.Size = new System.Drawing.Size(ItemColumnWidth, 22);
        box.Margin = new System.Windows.Forms.Padding(0, 2, ItemColumnGap, 2);
        box.AutoEllipsis = true;
        flow.Controls.Add(box);
      }

      card.Controls.Add(flow);
      Comet3.UI.PageStyle.AddSectionHeading(card, groupBox1.Text, 8);
      // FlowLayoutPanel leaves hidden boxes out of its layout, so when LoadDevice shows or hides
      // items, or the width changes, the flow re-wraps and this handler resizes the card to match.
      flow.SizeChanged += delegate {
        card.Height = flow.Bottom + card.Padding.Bottom;
      };
      // Sets the initial height, since any size change before this point had no handler attached.
      card.Height = flow.Bottom + card.Padding.Bottom;
      return card;
    }

    /// <summary>
    /// Column 0 sizes itself to fit the radio buttons and column 1 takes the remaining width. Rows
    /// 0–3 are fixed at 28 px, one per mode (All, New, Last, FromDate in that order). The count
    /// input sits beside Last in row 2, the date picker beside FromDate in row 3, and the daylight
    /// saving box spans both columns in the auto-sized row 4.
    /// </summary>
    private System.Windows.Forms.Panel BuildDownloadTypeCard() {
      System.Windows.Forms.Panel card = Comet3.UI.PageStyle.NewCard();
      card.MaximumSize = new System.Drawing.Size(CardMaxWidth, 0);

      System.Windows.Forms.TableLayoutPanel table = new System.Windows.Forms.TableLayoutPanel {
        Dock = System.Windows.Forms.DockStyle.Top,
        AutoSize = true,
        AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink,
        ColumnCount = 2,
        RowCount = 5,
        BackColor = System.Drawing.Color.Transparent,
        Margin = new System.Windows.Forms.Padding(0),
        Padding = new System.Windows.Forms.Padding(0)
      };
      table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
      table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      for (int row = 0; row < 4; row++) {
        table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, ChoiceRowHeight));
      }
      table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));

      int choiceRow = 0;
      foreach (System.Windows.Forms.RadioButton choice in new[] {
        radioButtonAllRecords, radioButtonNewRecords, radioButtonLastRecords, radioButtonFromDate
      }) {
        Comet3.UI.PageStyle.StyleChoice(choice);
        choice.Dock = System.Windows.Forms.DockStyle.None;
        choice.AutoSize = true;
        choice.Anchor = System.Windows.Forms.AnchorStyles.Left;
        // The 16 px right padding keeps the radio captions clear of the inputs in column 1.
        choice.Padding = new System.Windows.Forms.Padding(0, 0, ItemColumnGap, 0);
        Comet3.UI.PageStyle.AddCell(table, choice, 0, choiceRow, null);
        choiceRow++;
      }
      Comet3.UI.PageStyle.AddCell(table, BuildCountRow(), 1, 2, null);

      Comet3.UI.PageStyle.StyleInput(dateTimePickerFromDate);
      dateTimePickerFromDate.Dock = System.Windows.Forms.DockStyle.None;
      dateTimePickerFromDate.Width = DatePickerWidth;
      dateTimePickerFromDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
      Comet3.UI.PageStyle.AddCell(table, dateTimePickerFromDate, 1, 3, null);

      Comet3.UI.PageStyle.StyleChoice(checkBoxDaylightSaving);
      checkBoxDaylightSaving.AutoSize = true;
      checkBoxDaylightSaving.Anchor = System.Windows.Forms.AnchorStyles.Left;
      Comet3.UI.PageStyle.AddCell(table, checkBoxDaylightSaving, 0, 4, new System.Windows.Forms.Padding(0, 6, 0, 0));
      table.SetColumnSpan(checkBoxDaylightSaving, 2);

      card.Controls.Add(table);
      Comet3.UI.PageStyle.AddSectionHeading(card, groupBox2.Text, 8);
      return card;
    }

    /// <summary>
    /// The row is 244 px wide: the count box is docked left at 96 px, and the caption fills the
    /// remaining 148 px after an 8 px left pad. The caption is added before the number box on
    /// purpose. Docking lays out the later-added number box first, so the Fill label only takes the
    /// space that remains.
    /// </summary>
    private System.Windows.Forms.Control BuildCountRow() {
      System.Windows.Forms.Panel row = new System.Windows.Forms.Panel {
        Dock = System.Windows.Forms.DockStyle.None,
        Anchor = System.Windows.Forms.AnchorStyles.Left,
        Height = 24,
        Width = 244,
        BackColor = System.Drawing.Color.Transparent
      };
      Comet3.UI.PageStyle.StyleInput(numericUpDownLastCount);
      numericUpDownLastCount.Dock = System.Windows.Forms.DockStyle.Left;
      numericUpDownLastCount.Width = CountBoxWidth;
      Comet3.UI.PageStyle.StyleFieldCaption(label1);
      label1.Dock = System.Windows.Forms.DockStyle.Fill;
      label1.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
      row.Controls.Add(label1);
      row.Controls.Add(numericUpDownLastCount);
      return row;
    }

    /// <summary>
    /// The button is not docked. It sits at y = 14 in a row 18 px taller than the button, leaving
    /// 14 px above it and 4 px below.
    /// </summary>
    private System.Windows.Forms.Panel BuildActionRow() {
      System.Windows.Forms.Panel row = new System.Windows.Forms.Panel {
        Dock = System.Windows.Forms.DockStyle.Top,
        Height = Comet3.UI.Theme.ActionButtonSize.Height + 18,
        BackColor = System.Drawing.Color.Transparent,
        Margin = new System.Windows.Forms.Padding(0)
      };
      Comet3.UI.PageStyle.StylePrimary(buttonRetrieveData, Comet3.UI.Theme.ActionButtonSize);
      buttonRetrieveData.Location = new System.Drawing.Point(0, 14);
      row.Controls.Add(buttonRetrieveData);
      return row;
    }

    #endregion
  }
}
