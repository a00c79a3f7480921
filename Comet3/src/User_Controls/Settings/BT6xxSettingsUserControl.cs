/*
 * Shows device settings as labelled fields in two docked columns and converts between those fields
 * and a dictionary of short string keys. BindSettings loads an incoming key/value dictionary into
 * the controls, and GetPendingChanges reads the controls back into a dictionary. Combo items use
 * an "N-label" form, where the code before the dash is what gets matched on load and what gets
 * sent back. Keys that are missing, blank or unparsable leave their controls unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Comet3.Properties;
using Comet3.RetrieveData;

namespace Comet3.User_Controls.Settings;

public class BT6xxSettingsUserControl : UserControl, ISettingsControl {
	private IContainer components = null;

	private Panel panelMain;

	private Panel panel1;

	private Label labelLocationId;

	private NumericUpDown numericUpDownLocationId;

	private Label labelCountUnit;

	private ComboBox comboBoxCountUnit;

	private Label labelTempUnit;

	private ComboBox comboBoxTempUnit;

	private Label labelSampleTime;

	private NumericUpDown numericUpDownSampleTime;

	private Label labelHoldTime;

	private NumericUpDown numericUpDownHoldTime;

	private Label labelSampleCount;

	private NumericUpDown numericUpDownSampleCount;

	private Label labelReportMode;

	private ComboBox comboBoxReportMode;

	private Label labelPrinter;

	private ComboBox comboBoxPrinter;

	private Panel panel4;

	private CheckBox checkBoxSyncClock;

	private Panel panel2;

	private CheckBox checkBoxFavoritesMode;

	private Label labelFavAlarm1;

	private NumericUpDown numericUpDownFavAlarm1;

	private Label labelFavSize1;

	private ComboBox comboBoxFavSize1;

	private Label labelFavDac1;

	private NumericUpDown numericUpDownFavDac1;

	private Label labelFavAlarm2;

	private NumericUpDown numericUpDownFavAlarm2;

	private Label labelFavSize2;

	private ComboBox comboBoxFavSize2;

	private Label labelFavDac2;

	private NumericUpDown numericUpDownFavDac2;

	public BT6xxSettingsUserControl() {
		InitializeComponent();
	}

	public void BindSettings(Dictionary<string, string> settings) {
		// Runs first because it can replace the favorites size items, and the FS1/FS2 bindings
		// below must match against the rebuilt list.
		BindChannelSizes(settings);

		BindNumeric(settings, "ID", numericUpDownLocationId);
		BindNumeric(settings, "ST", numericUpDownSampleTime);
		BindNumeric(settings, "SH", numericUpDownHoldTime);
		BindNumeric(settings, "SN", numericUpDownSampleCount);

		BindComboBox(settings, "CU", comboBoxCountUnit);
		BindComboBox(settings, "TU", comboBoxTempUnit);
		BindComboBox(settings, "SR", comboBoxReportMode);
		BindComboBox(settings, "PRT", comboBoxPrinter);

		BindCheckBox(settings, "SF", checkBoxFavoritesMode);
		BindNumeric(settings, "FA1", numericUpDownFavAlarm1);
		BindNumeric(settings, "FA2", numericUpDownFavAlarm2);
		BindComboBox(settings, "FS1", comboBoxFavSize1);
		BindComboBox(settings, "FS2", comboBoxFavSize2);
		BindNumeric(settings, "FD1", numericUpDownFavDac1);
		BindNumeric(settings, "FD2", numericUpDownFavDac2);
	}

	private void BindChannelSizes(Dictionary<string, string> settings) {
		// Example: "0.3u,0.5u 1.0u" becomes the items "0-0.3u", "1-0.5u" and "2-1.0u" in both size
		// combos. Each index is the item's position in the list.
		if (!settings.TryGetValue("RZ", out var rz) || string.IsNullOrWhiteSpace(rz)) return;

		var sizes = new List<string>();
		var rawSizes = rz.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);

		foreach (var s in rawSizes) {
			var clean = s.Trim().TrimEnd('u', 'U');
			if (decimal.TryParse(clean, out _)) {
				sizes.Add(clean);
			}
		}

		// If no size parses, the designer's six default items stay in place.
		if (sizes.Count == 0) return; // keep whatever was initialized

		// Clearing the items also drops any current selection, so a size must be bound again
		// afterwards.
		comboBoxFavSize1.Items.Clear();
		comboBoxFavSize2.Items.Clear();

		for (var i = 0; i < sizes.Count; i++) {
			comboBoxFavSize1.Items.Add($"{i}-{sizes[i]}u");
			comboBoxFavSize2.Items.Add($"{i}-{sizes[i]}u");
		}
	}

	private void BindNumeric(Dictionary<string, string> settings, string key, NumericUpDown nud) {
		if (settings.TryGetValue(key, out var val) && !string.IsNullOrWhiteSpace(val)) {
			var cleanVal = FirstToken(val);
			if (decimal.TryParse(cleanVal, out var num)) {
				// A value outside the control's range is ignored rather than clamped. For example,
				// "0" for ST stays at its previous value because ST's Minimum is 1.
				if (num >= nud.Minimum && num <= nud.Maximum)
					nud.Value = num;
			}
		}
	}

	private void BindComboBox(Dictionary<string, string> settings, string key, ComboBox cb) {
		if (settings.TryGetValue(key, out var val) && !string.IsNullOrWhiteSpace(val)) {
			var cleanVal = FirstToken(val);
			// Example: a value of "1" gives the prefix "1-", which selects "1-CSV" in the report
			// mode list. If no item matches, the selection is left as it was.
			var targetPrefix = cleanVal.Split('-')[0].Trim() + "-";
			for (var i = 0; i < cb.Items.Count; i++) {
				if (cb.Items[i].ToString()!.StartsWith(targetPrefix) || cb.Items[i].ToString() == val) {
					cb.SelectedIndex = i;
					break;
				}
			}
		}
	}

	private void BindCheckBox(Dictionary<string, string> settings, string key, CheckBox chk) {
		if (settings.TryGetValue(key, out var val) && !string.IsNullOrWhiteSpace(val)) {
			var cleanVal = FirstToken(val);
			// "1" or "1-On" checks the box, and any other code unchecks it.
			chk.Checked = cleanVal.Split('-')[0].Trim() == "1";
		}
	}

	private static string FirstToken(string val) {
		var tokens = val.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// Example: "60 sec" yields "60". A string made only of separators is returned unchanged.
		return tokens.Length > 0 ? tokens[0] : val;
	}

	/// <summary>
	/// Entries are built in order, so the first combo with no selection throws
	/// InvalidOperationException and nothing is returned.
	/// </summary>
	public Dictionary<string, string> GetPendingChanges() {
		var changes = new Dictionary<string, string>
		{
			["ID"] = numericUpDownLocationId.Value.ToString("0"),
			["ST"] = numericUpDownSampleTime.Value.ToString("0"),
			["SH"] = numericUpDownHoldTime.Value.ToString("0"),
			["SN"] = numericUpDownSampleCount.Value.ToString("0"),
			["CU"] = GetComboValue(comboBoxCountUnit, Resources.Settings_Field_CountUnit),
			["TU"] = GetComboValue(comboBoxTempUnit, Resources.Settings_Field_TemperatureUnit),
			["SR"] = GetComboValue(comboBoxReportMode, Resources.Settings_Field_ReportMode),
			["PRT"] = GetComboValue(comboBoxPrinter, Resources.Settings_Field_Printer),
			["SF"] = checkBoxFavoritesMode.Checked ? "1" : "0",
			["FA1"] = numericUpDownFavAlarm1.Value.ToString("0"),
			["FA2"] = numericUpDownFavAlarm2.Value.ToString("0"),
			["FS1"] = GetComboValue(comboBoxFavSize1, Resources.Settings_Field_FavoritesSize1),
			["FS2"] = GetComboValue(comboBoxFavSize2, Resources.Settings_Field_FavoritesSize2),
			["FD1"] = numericUpDownFavDac1.Value.ToString("0"),
			["FD2"] = numericUpDownFavDac2.Value.ToString("0")
		};

		// Defaults to checked, so SyncClock is sent unless the user clears it.
		if (checkBoxSyncClock.Checked) {
			changes["SyncClock"] = "true";
		}

		return changes;
	}

	private string GetComboValue(ComboBox cb, string fieldName) {
		if (cb.SelectedItem == null || cb.SelectedIndex == -1) {
			throw new InvalidOperationException($"Please select a valid option for '{fieldName}' before setting.");
		}

		var selected = cb.SelectedItem.ToString();
		// Returns only the code before the first dash. For example, "3-M3" gives "3", and a size
		// item gives its list index.
		return selected!.Split('-')[0];
	}

	protected override void Dispose(bool disposing) {
		if (disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Controls docked Top are laid out in reverse order of addition, so the last added appears
	/// topmost. ApplyResources runs after each Text is set and can replace it with a localized
	/// value.
	/// </summary>
	private void InitializeComponent() {
		var resources = new ComponentResourceManager(typeof(BT6xxSettingsUserControl));
		panelMain = new Panel();
		panel2 = new Panel();
		numericUpDownFavDac2 = new NumericUpDown();
		labelFavDac2 = new Label();
		comboBoxFavSize2 = new ComboBox();
		labelFavSize2 = new Label();
		numericUpDownFavAlarm2 = new NumericUpDown();
		labelFavAlarm2 = new Label();
		numericUpDownFavDac1 = new NumericUpDown();
		labelFavDac1 = new Label();
		comboBoxFavSize1 = new ComboBox();
		labelFavSize1 = new Label();
		numericUpDownFavAlarm1 = new NumericUpDown();
		labelFavAlarm1 = new Label();
		checkBoxFavoritesMode = new CheckBox();
		panel1 = new Panel();
		checkBoxSyncClock = new CheckBox();
		panel4 = new Panel();
		comboBoxPrinter = new ComboBox();
		labelPrinter = new Label();
		comboBoxReportMode = new ComboBox();
		labelReportMode = new Label();
		numericUpDownSampleCount = new NumericUpDown();
		labelSampleCount = new Label();
		numericUpDownHoldTime = new NumericUpDown();
		labelHoldTime = new Label();
		numericUpDownSampleTime = new NumericUpDown();
		labelSampleTime = new Label();
		comboBoxTempUnit = new ComboBox();
		labelTempUnit = new Label();
		comboBoxCountUnit = new ComboBox();
		labelCountUnit = new Label();
		numericUpDownLocationId = new NumericUpDown();
		labelLocationId = new Label();
		panelMain.SuspendLayout();
		panel2.SuspendLayout();
		((ISupportInitialize)numericUpDownFavDac2).BeginInit();
		((ISupportInitialize)numericUpDownFavAlarm2).BeginInit();
		((ISupportInitialize)numericUpDownFavDac1).BeginInit();
		((ISupportInitialize)numericUpDownFavAlarm1).BeginInit();
		panel1.SuspendLayout();
		((ISupportInitialize)numericUpDownSampleCount).BeginInit();
		((ISupportInitialize)numericUpDownHoldTime).BeginInit();
		((ISupportInitialize)numericUpDownSampleTime).BeginInit();
		((ISupportInitialize)numericUpDownLocationId).BeginInit();
		SuspendLayout();
		panelMain.Controls.Add(panel2);
		panelMain.Controls.Add(panel1);
		panelMain.Dock = DockStyle.Fill;
		panelMain.Location = new Point(0, 0);
		panelMain.Name = "panelMain";
		panelMain.Padding = new Padding(5);
		panelMain.Size = new Size(644, 586);
		panelMain.TabIndex = 0;
		panel2.Controls.Add(numericUpDownFavDac2);
		panel2.Controls.Add(labelFavDac2);
		panel2.Controls.Add(comboBoxFavSize2);
		panel2.Controls.Add(labelFavSize2);
		panel2.Controls.Add(numericUpDownFavAlarm2);
		panel2.Controls.Add(labelFavAlarm2);
		panel2.Controls.Add(numericUpDownFavDac1);
		panel2.Controls.Add(labelFavDac1);
		panel2.Controls.Add(comboBoxFavSize1);
		panel2.Controls.Add(labelFavSize1);
		panel2.Controls.Add(numericUpDownFavAlarm1);
		panel2.Controls.Add(labelFavAlarm1);
		panel2.Controls.Add(checkBoxFavoritesMode);
		panel2.Dock = DockStyle.Left;
		panel2.Location = new Point(205, 5);
		panel2.Name = "panel2";
		panel2.Padding = new Padding(5);
		panel2.Size = new Size(200, 576);
		panel2.TabIndex = 2;
		numericUpDownFavDac2.Dock = DockStyle.Top;
		numericUpDownFavDac2.Location = new Point(5, 282);
		numericUpDownFavDac2.Maximum = new decimal(new int[4] { 9999999, 0, 0, 0 });
		numericUpDownFavDac2.Name = "numericUpDownFavDac2";
		numericUpDownFavDac2.Size = new Size(190, 23);
		numericUpDownFavDac2.TabIndex = 23;
		numericUpDownFavDac2.TextAlign = HorizontalAlignment.Right;
		labelFavDac2.Dock = DockStyle.Top;
		labelFavDac2.Location = new Point(5, 259);
		labelFavDac2.Name = "labelFavDac2";
		labelFavDac2.Size = new Size(190, 23);
		labelFavDac2.TabIndex = 22;
		labelFavDac2.Text = "Favorites DAC Range 2";
		labelFavDac2.TextAlign = ContentAlignment.MiddleRight;
		resources.ApplyResources(labelFavDac2, "labelFavDac2");
		comboBoxFavSize2.Dock = DockStyle.Top;
		comboBoxFavSize2.DropDownStyle = ComboBoxStyle.DropDownList;
		comboBoxFavSize2.FormattingEnabled = true;
		comboBoxFavSize2.Items.AddRange(new object[6] { "0-0.3u", "1-0.5u", "2-0.7u", "3-1.0u", "4-2.0u", "5-5.0u" });
		comboBoxFavSize2.Location = new Point(5, 236);
		comboBoxFavSize2.Name = "comboBoxFavSize2";
		comboBoxFavSize2.Size = new Size(190, 23);
		comboBoxFavSize2.TabIndex = 21;
		labelFavSize2.Dock = DockStyle.Top;
		labelFavSize2.Location = new Point(5, 213);
		labelFavSize2.Name = "labelFavSize2";
		labelFavSize2.Size = new Size(190, 23);
		labelFavSize2.TabIndex = 20;
		labelFavSize2.Text = "Favorites Size 2";
		labelFavSize2.TextAlign = ContentAlignment.MiddleRight;
		resources.ApplyResources(labelFavSize2, "labelFavSize2");
		numericUpDownFavAlarm2.Dock = DockStyle.Top;
		numericUpDownFavAlarm2.Location = new Point(5, 190);
		numericUpDownFavAlarm2.Maximum = new decimal(new int[4] { 9999999, 0, 0, 0 });
		numericUpDownFavAlarm2.Name = "numericUpDownFavAlarm2";
		numericUpDownFavAlarm2.Size = new Size(190, 23);
		numericUpDownFavAlarm2.TabIndex = 19;
		numericUpDownFavAlarm2.TextAlign = HorizontalAlignment.Right;
		labelFavAlarm2.Dock = DockStyle.Top;
		labelFavAlarm2.Location = new Point(5, 167);
		labelFavAlarm2.Name = "labelFavAlarm2";
		labelFavAlarm2.Size = new Size(190, 23);
		labelFavAlarm2.TabIndex = 18;
		labelFavAlarm2.Text = "Favorites Alarm Limit 2";
		labelFavAlarm2.TextAlign = ContentAlignment.MiddleRight;
		resources.ApplyResources(labelFavAlarm2, "labelFavAlarm2");
		numericUpDownFavDac1.Dock = DockStyle.Top;
		numericUpDownFavDac1.Location = new Point(5, 144);
		numericUpDownFavDac1.Maximum = new decimal(new int[4] { 9999999, 0, 0, 0 });
		numericUpDownFavDac1.Name = "numericUpDownFavDac1";
		numericUpDownFavDac1.Size = new Size(190, 23);
		numericUpDownFavDac1.TabIndex = 17;
		numericUpDownFavDac1.TextAlign = HorizontalAlignment.Right;
		labelFavDac1.Dock = DockStyle.Top;
		labelFavDac1.Location = new Point(5, 121);
		labelFavDac1.Name = "labelFavDac1";
		labelFavDac1.Size = new Size(190, 23);
		labelFavDac1.TabIndex = 16;
		labelFavDac1.Text = "Favorites DAC Range 1";
		labelFavDac1.TextAlign = ContentAlignment.MiddleRight;
		resources.ApplyResources(labelFavDac1, "labelFavDac1");
		comboBoxFavSize1.Dock = DockStyle.Top;
		comboBoxFavSize1.DropDownStyle = ComboBoxStyle.DropDownList;
		comboBoxFavSize1.FormattingEnabled = true;
		comboBoxFavSize1.Items.AddRange(new object[6] { "0-0.3u", "1-0.5u", "2-0.7u", "3-1.0u", "4-2.0u", "5-5.0u" });
		comboBoxFavSize1.Location = new Point(5, 98);
		comboBoxFavSize1.Name = "comboBoxFavSize1";
		comboBoxFavSize1.Size = new Size(190, 23);
		comboBoxFavSize1.TabIndex = 15;
		labelFavSize1.Dock = DockStyle.Top;
		labelFavSize1.Location = new Point(5, 75);
		labelFavSize1.Name = "labelFavSize1";
		labelFavSize1.Size = new Size(190, 23);
		labelFavSize1.TabIndex = 14;
		labelFavSize1.Text = "Favorites Size 1";
		labelFavSize1.TextAlign = ContentAlignment.MiddleRight;
		resources.ApplyResources(labelFavSize1, "labelFavSize1");
		numericUpDownFavAlarm1.Dock = DockStyle.Top;
		numericUpDownFavAlarm1.Location = new Point(5, 52);
		numericUpDownFavAlarm1.Maximum = new decimal(new int[4] { 9999999, 0, 0, 0 });
		numericUpDownFavAlarm1.Name = "numericUpDownFavAlarm1";
		numericUpDownFavAlarm1.Size = new Size(190, 23);
		numericUpDownFavAlarm1.TabIndex = 13;
		numericUpDownFavAlarm1.TextAlign = HorizontalAlignment.Right;
		labelFavAlarm1.Dock = DockStyle.Top;
		labelFavAlarm1.Location = new Point(5, 29);
		labelFavAlarm1.Name = "labelFavAlarm1";
		labelFavAlarm1.Size = new Size(190, 23);
		labelFavAlarm1.TabIndex = 12;
		labelFavAlarm1.Text = "Favorites Alarm Limit 1";
		labelFavAlarm1.TextAlign = ContentAlignment.MiddleRight;
		resources.ApplyResources(labelFavAlarm1, "labelFavAlarm1");
		checkBoxFavoritesMode.Dock = DockStyle.Top;
		checkBoxFavoritesMode.Location = new Point(5, 5);
		checkBoxFavoritesMode.Name = "checkBoxFavoritesMode";
		checkBoxFavoritesMode.Size = new Size(190, 24);
		checkBoxFavoritesMode.TabIndex = 11;
		checkBoxFavoritesMode.Text = "Favorites Mode";
		checkBoxFavoritesMode.UseVisualStyleBackColor = true;
		resources.ApplyResources(checkBoxFavoritesMode, "checkBoxFavoritesMode");
		panel1.Controls.Add(checkBoxSyncClock);
		panel1.Controls.Add(panel4);
		panel1.Controls.Add(comboBoxPrinter);
		panel1.Controls.Add(labelPrinter);
		panel1.Controls.Add(comboBoxReportMode);
		panel1.Controls.Add(labelReportMode);
		panel1.Controls.Add(numericUpDownSampleCount);
		panel1.Controls.Add(labelSampleCount);
		panel1.Controls.Add(numericUpDownHoldTime);
		panel1.Controls.Add(labelHoldTime);
		panel1.Controls.Add(numericUpDownSampleTime);
		panel1.Controls.Add(labelSampleTime);
		panel1.Controls.Add(comboBoxTempUnit);
		panel1.Controls.Add(labelTempUnit);
		panel1.Controls.Add(comboBoxCountUnit);
		panel1.Controls.Add(labelCountUnit);
		panel1.Controls.Add(numericUpDownLocationId);
		panel1.Controls.Add(labelLocationId);
		panel1.Dock = DockStyle.Left;
		panel1.Location = new Point(5, 5);
		panel1.Name = "panel1";
		panel1.Padding = new Padding(5);
		panel1.Size = new Size(200, 576);
		panel1.TabIndex = 1;
		checkBoxSyncClock.Checked = true;
		checkBoxSyncClock.CheckState = CheckState.Checked;
		checkBoxSyncClock.Dock = DockStyle.Top;
		checkBoxSyncClock.Location = new Point(5, 378);
		checkBoxSyncClock.Name = "checkBoxSyncClock";
		checkBoxSyncClock.Size = new Size(190, 24);
		checkBoxSyncClock.TabIndex = 10;
		checkBoxSyncClock.Text = "Sync Device Clock with PC";
		checkBoxSyncClock.UseVisualStyleBackColor = true;
		resources.ApplyResources(checkBoxSyncClock, "checkBoxSyncClock");
		panel4.Dock = DockStyle.Top;
		panel4.Location = new Point(5, 373);
		panel4.Name = "panel4";
		panel4.Size = new Size(190, 5);
		panel4.TabIndex = 9;
		comboBoxPrinter.Dock = DockStyle.Top;
		comboBoxPrinter.DropDownStyle = ComboBoxStyle.DropDownList;
		comboBoxPrinter.FormattingEnabled = true;
		comboBoxPrinter.Items.AddRange(new object[2] { "0-Disabled", "1-Enabled" });
		comboBoxPrinter.Location = new Point(5, 350);
		comboBoxPrinter.Name = "comboBoxPrinter";
		comboBoxPrinter.Size = new Size(190, 23);
		comboBoxPrinter.TabIndex = 8;
		labelPrinter.Dock = DockStyle.Top;
		labelPrinter.Location = new Point(5, 327);
		labelPrinter.Name = "labelPrinter";
		labelPrinter.Size = new Size(190, 23);
		labelPrinter.TabIndex = 7;
		labelPrinter.Text = "Printer";
		labelPrinter.TextAlign = ContentAlignment.MiddleRight;
		resources.ApplyResources(labelPrinter, "labelPrinter");
		comboBoxReportMode.Dock = DockStyle.Top;
		comboBoxReportMode.DropDownStyle = ComboBoxStyle.DropDownList;
		comboBoxReportMode.FormattingEnabled = true;
		comboBoxReportMode.Items.AddRange(new object[3] { "0-None", "1-CSV", "2-Printer" });
		comboBoxReportMode.Location = new Point(5, 304);
		comboBoxReportMode.Name = "comboBoxReportMode";
		comboBoxReportMode.Size = new Size(190, 23);
		comboBoxReportMode.TabIndex = 6;
		labelReportMode.Dock = DockStyle.Top;
		labelReportMode.Location = new Point(5, 281);
		labelReportMode.Name = "labelReportMode";
		labelReportMode.Size = new Size(190, 23);
		labelReportMode.TabIndex = 5;
		labelReportMode.Text = "Report Mode";
		labelReportMode.TextAlign = ContentAlignment.MiddleRight;
		resources.ApplyResources(labelReportMode, "labelReportMode");
		numericUpDownSampleCount.Dock = DockStyle.Top;
		numericUpDownSampleCount.Location = new Point(5, 258);
		numericUpDownSampleCount.Maximum = new decimal(new int[4] { 999, 0, 0, 0 });
		numericUpDownSampleCount.Name = "numericUpDownSampleCount";
		numericUpDownSampleCount.Size = new Size(190, 23);
		numericUpDownSampleCount.TabIndex = 4;
		numericUpDownSampleCount.TextAlign = HorizontalAlignment.Right;
		labelSampleCount.Dock = DockStyle.Top;
		labelSampleCount.Location = new Point(5, 235);
		labelSampleCount.Name = "labelSampleCount";
		labelSampleCount.Size = new Size(190, 23);
		labelSampleCount.TabIndex = 4;
		labelSampleCount.Text = "Sample Count (0 = Repeat)";
		labelSampleCount.TextAlign = ContentAlignment.MiddleRight;
		resources.ApplyResources(labelSampleCount, "labelSampleCount");
		numericUpDownHoldTime.Dock = DockStyle.Top;
		numericUpDownHoldTime.Location = new Point(5, 212);
		numericUpDownHoldTime.Maximum = new decimal(new int[4] { 999, 0, 0, 0 });
		numericUpDownHoldTime.Name = "numericUpDownHoldTime";
		numericUpDownHoldTime.Size = new Size(190, 23);
		numericUpDownHoldTime.TabIndex = 3;
		numericUpDownHoldTime.TextAlign = HorizontalAlignment.Right;
		labelHoldTime.Dock = DockStyle.Top;
		labelHoldTime.Location = new Point(5, 189);
		labelHoldTime.Name = "labelHoldTime";
		labelHoldTime.Size = new Size(190, 23);
		labelHoldTime.TabIndex = 3;
		labelHoldTime.Text = "Hold Time (Sec.)";
		labelHoldTime.TextAlign = ContentAlignment.MiddleRight;
		resources.ApplyResources(labelHoldTime, "labelHoldTime");
		numericUpDownSampleTime.Dock = DockStyle.Top;
		numericUpDownSampleTime.Location = new Point(5, 166);
		numericUpDownSampleTime.Maximum = new decimal(new int[4] { 999, 0, 0, 0 });
		numericUpDownSampleTime.Minimum = new decimal(new int[4] { 1, 0, 0, 0 });
		numericUpDownSampleTime.Name = "numericUpDownSampleTime";
		numericUpDownSampleTime.Size = new Size(190, 23);
		numericUpDownSampleTime.TabIndex = 2;
		numericUpDownSampleTime.TextAlign = HorizontalAlignment.Right;
		numericUpDownSampleTime.Value = new decimal(new int[4] { 60, 0, 0, 0 });
		labelSampleTime.Dock = DockStyle.Top;
		labelSampleTime.Location = new Point(5, 143);
		labelSampleTime.Name = "labelSampleTime";
		labelSampleTime.Size = new Size(190, 23);
		labelSampleTime.TabIndex = 2;
		labelSampleTime.Text = "Sample Time (Sec.)";
		labelSampleTime.TextAlign = ContentAlignment.MiddleRight;
		resources.ApplyResources(labelSampleTime, "labelSampleTime");
		comboBoxTempUnit.Dock = DockStyle.Top;
		comboBoxTempUnit.DropDownStyle = ComboBoxStyle.DropDownList;
		comboBoxTempUnit.FormattingEnabled = true;
		comboBoxTempUnit.Items.AddRange(new object[2] { "0-C", "1-F" });
		comboBoxTempUnit.Location = new Point(5, 120);
		comboBoxTempUnit.Name = "comboBoxTempUnit";
		comboBoxTempUnit.Size = new Size(190, 23);
		comboBoxTempUnit.TabIndex = 1;
		labelTempUnit.Dock = DockStyle.Top;
		labelTempUnit.Location = new Point(5, 97);
		labelTempUnit.Name = "labelTempUnit";
		labelTempUnit.Size = new Size(190, 23);
		labelTempUnit.TabIndex = 1;
		labelTempUnit.Text = "Temperature Unit";
		labelTempUnit.TextAlign = ContentAlignment.MiddleRight;
		resources.ApplyResources(labelTempUnit, "labelTempUnit");
		comboBoxCountUnit.Dock = DockStyle.Top;
		comboBoxCountUnit.DropDownStyle = ComboBoxStyle.DropDownList;
		comboBoxCountUnit.FormattingEnabled = true;
		comboBoxCountUnit.Items.AddRange(new object[4] { "0-CF", "1-/L", "2-TC", "3-M3" });
		comboBoxCountUnit.Location = new Point(5, 74);
		comboBoxCountUnit.Name = "comboBoxCountUnit";
		comboBoxCountUnit.Size = new Size(190, 23);
		comboBoxCountUnit.TabIndex = 0;
		labelCountUnit.Dock = DockStyle.Top;
		labelCountUnit.Location = new Point(5, 51);
		labelCountUnit.Name = "labelCountUnit";
		labelCountUnit.Size = new Size(190, 23);
		labelCountUnit.TabIndex = 0;
		labelCountUnit.Text = "Count Unit";
		labelCountUnit.TextAlign = ContentAlignment.MiddleRight;
		resources.ApplyResources(labelCountUnit, "labelCountUnit");
		numericUpDownLocationId.Dock = DockStyle.Top;
		numericUpDownLocationId.Location = new Point(5, 28);
		numericUpDownLocationId.Maximum = new decimal(new int[4] { 999, 0, 0, 0 });
		numericUpDownLocationId.Minimum = new decimal(new int[4] { 1, 0, 0, 0 });
		numericUpDownLocationId.Name = "numericUpDownLocationId";
		numericUpDownLocationId.Size = new Size(190, 23);
		numericUpDownLocationId.TabIndex = 0;
		numericUpDownLocationId.TextAlign = HorizontalAlignment.Right;
		numericUpDownLocationId.Value = new decimal(new int[4] { 1, 0, 0, 0 });
		labelLocationId.Dock = DockStyle.Top;
		labelLocationId.Location = new Point(5, 5);
		labelLocationId.Name = "labelLocationId";
		labelLocationId.Size = new Size(190, 23);
		labelLocationId.TabIndex = 0;
		labelLocationId.Text = "Location ID";
		labelLocationId.TextAlign = ContentAlignment.MiddleRight;
		resources.ApplyResources(labelLocationId, "labelLocationId");
		AutoScaleDimensions = new SizeF(7f, 15f);
		AutoScaleMode = AutoScaleMode.Font;
		BackColor = Color.White;
		Controls.Add(panelMain);
		Name = "BT6xxSettingsUserControl";
		Size = new Size(644, 586);
		panelMain.ResumeLayout(false);
		panel2.ResumeLayout(false);
		((ISupportInitialize)numericUpDownFavDac2).EndInit();
		((ISupportInitialize)numericUpDownFavAlarm2).EndInit();
		((ISupportInitialize)numericUpDownFavDac1).EndInit();
		((ISupportInitialize)numericUpDownFavAlarm1).EndInit();
		panel1.ResumeLayout(false);
		((ISupportInitialize)numericUpDownSampleCount).EndInit();
		((ISupportInitialize)numericUpDownHoldTime).EndInit();
		((ISupportInitialize)numericUpDownSampleTime).EndInit();
		((ISupportInitialize)numericUpDownLocationId).EndInit();
		ResumeLayout(false);
	}
}
