namespace Comet3.User_Controls.Settings
{
    partial class TSASSEventSchedulerUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel panelGrid;
        private System.Windows.Forms.DataGridView dataGridViewEvents;
        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelFilters;
        private System.Windows.Forms.CheckBox checkBoxChannel1;
        private System.Windows.Forms.TextBox textBoxFilterId1;
        private System.Windows.Forms.CheckBox checkBoxChannel2;
        private System.Windows.Forms.TextBox textBoxFilterId2;
        private System.Windows.Forms.CheckBox checkBoxChannel3;
        private System.Windows.Forms.TextBox textBoxFilterId3;
        private System.Windows.Forms.CheckBox checkBoxChannel4;
        private System.Windows.Forms.TextBox textBoxFilterId4;
        private System.Windows.Forms.Label labelFilterHeader;
        private System.Windows.Forms.TextBox textBoxSerialNumber;
        private System.Windows.Forms.Label labelSerialNumber;
        private System.Windows.Forms.Panel panelTime;
        private System.Windows.Forms.Label labelStopTime;
        private System.Windows.Forms.Label labelEndTime;
        private System.Windows.Forms.Panel panelMinutes;
        private System.Windows.Forms.NumericUpDown numericUpDownDurationMinutes;
        private System.Windows.Forms.Label labelMinutes;
        private System.Windows.Forms.Panel panelHours;
        private System.Windows.Forms.NumericUpDown numericUpDownDurationHours;
        private System.Windows.Forms.Label labelHours;
        private System.Windows.Forms.Panel panelDays;
        private System.Windows.Forms.NumericUpDown numericUpDownDurationDays;
        private System.Windows.Forms.Label labelDays;
        private System.Windows.Forms.Label labelDuration;
        private System.Windows.Forms.DateTimePicker dateTimePickerStartTime;
        private System.Windows.Forms.Label labelStartTime;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Button buttonSaveToUSB;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Button buttonClearAll;
        private System.Windows.Forms.Button buttonAddEvent;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnGroup;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnStartTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDuration;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnStopTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFilterNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFilterID;
        private System.Windows.Forms.DataGridViewButtonColumn ColumnRemove;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TSASSEventSchedulerUserControl));
            this.panelGrid = new System.Windows.Forms.Panel();
            this.dataGridViewEvents = new System.Windows.Forms.DataGridView();
            this.ColumnGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStartTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDuration = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStopTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFilterNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFilterID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnRemove = new System.Windows.Forms.DataGridViewButtonColumn();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.tableLayoutPanelFilters = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxChannel1 = new System.Windows.Forms.CheckBox();
            this.textBoxFilterId1 = new System.Windows.Forms.TextBox();
            this.checkBoxChannel2 = new System.Windows.Forms.CheckBox();
            this.textBoxFilterId2 = new System.Windows.Forms.TextBox();
            this.checkBoxChannel3 = new System.Windows.Forms.CheckBox();
            this.textBoxFilterId3 = new System.Windows.Forms.TextBox();
            this.checkBoxChannel4 = new System.Windows.Forms.CheckBox();
            this.textBoxFilterId4 = new System.Windows.Forms.TextBox();
            this.labelFilterHeader = new System.Windows.Forms.Label();
            this.textBoxSerialNumber = new System.Windows.Forms.TextBox();
            this.labelSerialNumber = new System.Windows.Forms.Label();
            this.panelTime = new System.Windows.Forms.Panel();
            this.labelStopTime = new System.Windows.Forms.Label();
            this.labelEndTime = new System.Windows.Forms.Label();
            this.panelMinutes = new System.Windows.Forms.Panel();
            this.numericUpDownDurationMinutes = new System.Windows.Forms.NumericUpDown();
            this.labelMinutes = new System.Windows.Forms.Label();
            this.panelHours = new System.Windows.Forms.Panel();
            this.numericUpDownDurationHours = new System.Windows.Forms.NumericUpDown();
            this.labelHours = new System.Windows.Forms.Label();
            this.panelDays = new System.Windows.Forms.Panel();
            this.numericUpDownDurationDays = new System.Windows.Forms.NumericUpDown();
            this.labelDays = new System.Windows.Forms.Label();
            this.labelDuration = new System.Windows.Forms.Label();
            this.dateTimePickerStartTime = new System.Windows.Forms.DateTimePicker();
            this.labelStartTime = new System.Windows.Forms.Label();
            this.panelTop = new System.Windows.Forms.Panel();
            this.buttonSaveToUSB = new System.Windows.Forms.Button();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.buttonClearAll = new System.Windows.Forms.Button();
            this.buttonAddEvent = new System.Windows.Forms.Button();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEvents)).BeginInit();
            this.panelLeft.SuspendLayout();
            this.tableLayoutPanelFilters.SuspendLayout();
            this.panelTime.SuspendLayout();
            this.panelMinutes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDurationMinutes)).BeginInit();
            this.panelHours.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDurationHours)).BeginInit();
            this.panelDays.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDurationDays)).BeginInit();
            this.panelTop.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();

            // 
            // panelGrid
            // 
            this.panelGrid.Controls.Add(this.dataGridViewEvents);
            this.panelGrid.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelGrid.Location = new System.Drawing.Point(0, 287);
            this.panelGrid.Name = "panelGrid";
            this.panelGrid.Padding = new System.Windows.Forms.Padding(5);
            this.panelGrid.Size = new System.Drawing.Size(849, 250);
            this.panelGrid.TabIndex = 3;

            // 
            // dataGridViewEvents
            // 
            this.dataGridViewEvents.AllowUserToAddRows = false;
            this.dataGridViewEvents.AllowUserToDeleteRows = false;
            this.dataGridViewEvents.AllowUserToResizeColumns = false;
            this.dataGridViewEvents.AllowUserToResizeRows = false;
            this.dataGridViewEvents.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewEvents.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnGroup,
            this.ColumnStartTime,
            this.ColumnDuration,
            this.ColumnStopTime,
            this.ColumnFilterNumber,
            this.ColumnFilterID,
            this.ColumnRemove});
            this.dataGridViewEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewEvents.Location = new System.Drawing.Point(5, 5);
            this.dataGridViewEvents.Name = "dataGridViewEvents";
            this.dataGridViewEvents.ReadOnly = true;
            this.dataGridViewEvents.RowHeadersVisible = false;
            this.dataGridViewEvents.RowHeadersWidth = 10;
            this.dataGridViewEvents.Size = new System.Drawing.Size(839, 240);
            this.dataGridViewEvents.TabIndex = 0;

            // 
            // ColumnGroup
            // 
            this.ColumnGroup.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnGroup.HeaderText = "Group";
            resources.ApplyResources(this.ColumnGroup, "ColumnGroup");
            this.ColumnGroup.Name = "ColumnGroup";
            this.ColumnGroup.ReadOnly = true;
            this.ColumnGroup.Width = 65;
            // 
            // ColumnStartTime
            // 
            this.ColumnStartTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnStartTime.HeaderText = "Start Time";
            resources.ApplyResources(this.ColumnStartTime, "ColumnStartTime");
            this.ColumnStartTime.Name = "ColumnStartTime";
            this.ColumnStartTime.ReadOnly = true;
            this.ColumnStartTime.Width = 79;
            // 
            // ColumnDuration
            // 
            this.ColumnDuration.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnDuration.HeaderText = "Duration";
            resources.ApplyResources(this.ColumnDuration, "ColumnDuration");
            this.ColumnDuration.Name = "ColumnDuration";
            this.ColumnDuration.ReadOnly = true;
            this.ColumnDuration.Width = 78;
            // 
            // ColumnStopTime
            // 
            this.ColumnStopTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnStopTime.HeaderText = "Stop Time";
            resources.ApplyResources(this.ColumnStopTime, "ColumnStopTime");
            this.ColumnStopTime.Name = "ColumnStopTime";
            this.ColumnStopTime.ReadOnly = true;
            this.ColumnStopTime.Width = 79;
            // 
            // ColumnFilterNumber
            // 
            this.ColumnFilterNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnFilterNumber.HeaderText = "Filter Channel";
            resources.ApplyResources(this.ColumnFilterNumber, "ColumnFilterNumber");
            this.ColumnFilterNumber.Name = "ColumnFilterNumber";
            this.ColumnFilterNumber.ReadOnly = true;
            this.ColumnFilterNumber.Width = 97;
            // 
            // ColumnFilterID
            // 
            this.ColumnFilterID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnFilterID.HeaderText = "Filter ID";
            resources.ApplyResources(this.ColumnFilterID, "ColumnFilterID");
            this.ColumnFilterID.Name = "ColumnFilterID";
            this.ColumnFilterID.ReadOnly = true;
            // 
            // ColumnRemove
            // 
            this.ColumnRemove.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnRemove.HeaderText = "Remove";
            resources.ApplyResources(this.ColumnRemove, "ColumnRemove");
            this.ColumnRemove.Name = "ColumnRemove";
            this.ColumnRemove.ReadOnly = true;
            this.ColumnRemove.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnRemove.Width = 75;

            // 
            // panelLeft
            // 
            this.panelLeft.Controls.Add(this.tableLayoutPanelFilters);
            this.panelLeft.Controls.Add(this.labelFilterHeader);
            this.panelLeft.Controls.Add(this.textBoxSerialNumber);
            this.panelLeft.Controls.Add(this.labelSerialNumber);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.Location = new System.Drawing.Point(0, 0);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Padding = new System.Windows.Forms.Padding(3);
            this.panelLeft.Size = new System.Drawing.Size(200, 284);
            this.panelLeft.TabIndex = 4;

            // 
            // tableLayoutPanelFilters
            // 
            this.tableLayoutPanelFilters.ColumnCount = 2;
            this.tableLayoutPanelFilters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanelFilters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelFilters.Controls.Add(this.checkBoxChannel1, 0, 0);
            this.tableLayoutPanelFilters.Controls.Add(this.textBoxFilterId1, 1, 0);
            this.tableLayoutPanelFilters.Controls.Add(this.checkBoxChannel2, 0, 1);
            this.tableLayoutPanelFilters.Controls.Add(this.textBoxFilterId2, 1, 1);
            this.tableLayoutPanelFilters.Controls.Add(this.checkBoxChannel3, 0, 2);
            this.tableLayoutPanelFilters.Controls.Add(this.textBoxFilterId3, 1, 2);
            this.tableLayoutPanelFilters.Controls.Add(this.checkBoxChannel4, 0, 3);
            this.tableLayoutPanelFilters.Controls.Add(this.textBoxFilterId4, 1, 3);
            this.tableLayoutPanelFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelFilters.Location = new System.Drawing.Point(3, 72);
            this.tableLayoutPanelFilters.Name = "tableLayoutPanelFilters";
            this.tableLayoutPanelFilters.RowCount = 5;
            this.tableLayoutPanelFilters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelFilters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelFilters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelFilters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelFilters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelFilters.Size = new System.Drawing.Size(194, 209);
            this.tableLayoutPanelFilters.TabIndex = 5;
            // 
            // checkBoxChannel1
            //
            this.checkBoxChannel1.AutoSize = true;
            this.checkBoxChannel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxChannel1.Location = new System.Drawing.Point(3, 3);
            this.checkBoxChannel1.Name = "checkBoxChannel1";
            this.checkBoxChannel1.Size = new System.Drawing.Size(84, 20);
            this.checkBoxChannel1.TabIndex = 0;
            this.checkBoxChannel1.Text = "Channel 1";
            this.checkBoxChannel1.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.checkBoxChannel1, "checkBoxChannel1");
            //
            // textBoxFilterId1
            //
            this.textBoxFilterId1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBoxFilterId1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxFilterId1.Location = new System.Drawing.Point(93, 3);
            this.textBoxFilterId1.MaxLength = 12;
            this.textBoxFilterId1.Name = "textBoxFilterId1";
            this.textBoxFilterId1.Size = new System.Drawing.Size(98, 23);
            this.textBoxFilterId1.TabIndex = 1;
            // 
            // checkBoxChannel2
            //
            this.checkBoxChannel2.AutoSize = true;
            this.checkBoxChannel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxChannel2.Location = new System.Drawing.Point(3, 29);
            this.checkBoxChannel2.Name = "checkBoxChannel2";
            this.checkBoxChannel2.Size = new System.Drawing.Size(84, 20);
            this.checkBoxChannel2.TabIndex = 2;
            this.checkBoxChannel2.Text = "Channel 2";
            this.checkBoxChannel2.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.checkBoxChannel2, "checkBoxChannel2");
            //
            // textBoxFilterId2
            //
            this.textBoxFilterId2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBoxFilterId2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxFilterId2.Location = new System.Drawing.Point(93, 29);
            this.textBoxFilterId2.MaxLength = 12;
            this.textBoxFilterId2.Name = "textBoxFilterId2";
            this.textBoxFilterId2.Size = new System.Drawing.Size(98, 23);
            this.textBoxFilterId2.TabIndex = 3;
            // 
            // checkBoxChannel3
            //
            this.checkBoxChannel3.AutoSize = true;
            this.checkBoxChannel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxChannel3.Location = new System.Drawing.Point(3, 55);
            this.checkBoxChannel3.Name = "checkBoxChannel3";
            this.checkBoxChannel3.Size = new System.Drawing.Size(84, 20);
            this.checkBoxChannel3.TabIndex = 4;
            this.checkBoxChannel3.Text = "Channel 3";
            this.checkBoxChannel3.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.checkBoxChannel3, "checkBoxChannel3");
            //
            // textBoxFilterId3
            //
            this.textBoxFilterId3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBoxFilterId3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxFilterId3.Location = new System.Drawing.Point(93, 55);
            this.textBoxFilterId3.MaxLength = 12;
            this.textBoxFilterId3.Name = "textBoxFilterId3";
            this.textBoxFilterId3.Size = new System.Drawing.Size(98, 23);
            this.textBoxFilterId3.TabIndex = 5;
            // 
            // checkBoxChannel4
            //
            this.checkBoxChannel4.AutoSize = true;
            this.checkBoxChannel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxChannel4.Location = new System.Drawing.Point(3, 81);
            this.checkBoxChannel4.Name = "checkBoxChannel4";
            this.checkBoxChannel4.Size = new System.Drawing.Size(84, 20);
            this.checkBoxChannel4.TabIndex = 6;
            this.checkBoxChannel4.Text = "Channel 4";
            this.checkBoxChannel4.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.checkBoxChannel4, "checkBoxChannel4");
            //
            // textBoxFilterId4
            //
            this.textBoxFilterId4.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBoxFilterId4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxFilterId4.Location = new System.Drawing.Point(93, 81);
            this.textBoxFilterId4.MaxLength = 12;
            this.textBoxFilterId4.Name = "textBoxFilterId4";
            this.textBoxFilterId4.Size = new System.Drawing.Size(98, 23);
            this.textBoxFilterId4.TabIndex = 7;

            // 
            // labelFilterHeader
            // 
            this.labelFilterHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelFilterHeader.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.labelFilterHeader.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
            this.labelFilterHeader.Location = new System.Drawing.Point(3, 49);
            this.labelFilterHeader.Name = "labelFilterHeader";
            this.labelFilterHeader.Size = new System.Drawing.Size(194, 23);
            this.labelFilterHeader.TabIndex = 4;
            this.labelFilterHeader.Text = "Filter Channel Options";
            this.labelFilterHeader.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            resources.ApplyResources(this.labelFilterHeader, "labelFilterHeader");

            // 
            // textBoxSerialNumber
            // 
            this.textBoxSerialNumber.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxSerialNumber.Location = new System.Drawing.Point(3, 26);
            this.textBoxSerialNumber.Name = "textBoxSerialNumber";
            this.textBoxSerialNumber.ReadOnly = true;
            this.textBoxSerialNumber.Size = new System.Drawing.Size(194, 23);
            this.textBoxSerialNumber.TabIndex = 1;

            // 
            // labelSerialNumber
            // 
            this.labelSerialNumber.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSerialNumber.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.labelSerialNumber.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
            this.labelSerialNumber.Location = new System.Drawing.Point(3, 3);
            this.labelSerialNumber.Name = "labelSerialNumber";
            this.labelSerialNumber.Size = new System.Drawing.Size(194, 23);
            this.labelSerialNumber.TabIndex = 0;
            this.labelSerialNumber.Text = "Serial Number";
            this.labelSerialNumber.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            resources.ApplyResources(this.labelSerialNumber, "labelSerialNumber");

            // 
            // panelTime
            // 
            this.panelTime.Controls.Add(this.labelStopTime);
            this.panelTime.Controls.Add(this.labelEndTime);
            this.panelTime.Controls.Add(this.panelMinutes);
            this.panelTime.Controls.Add(this.panelHours);
            this.panelTime.Controls.Add(this.panelDays);
            this.panelTime.Controls.Add(this.labelDuration);
            this.panelTime.Controls.Add(this.dateTimePickerStartTime);
            this.panelTime.Controls.Add(this.labelStartTime);
            this.panelTime.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelTime.Location = new System.Drawing.Point(200, 0);
            this.panelTime.Name = "panelTime";
            this.panelTime.Padding = new System.Windows.Forms.Padding(5);
            this.panelTime.Size = new System.Drawing.Size(200, 284);
            this.panelTime.TabIndex = 5;

            // 
            // labelStopTime
            // 
            this.labelStopTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelStopTime.Location = new System.Drawing.Point(5, 169);
            this.labelStopTime.Name = "labelStopTime";
            this.labelStopTime.Size = new System.Drawing.Size(190, 23);
            this.labelStopTime.TabIndex = 8;
            this.labelStopTime.Text = "2026-01-01 00:00";
            this.labelStopTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // 
            // labelEndTime
            // 
            this.labelEndTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelEndTime.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.labelEndTime.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
            this.labelEndTime.Location = new System.Drawing.Point(5, 146);
            this.labelEndTime.Name = "labelEndTime";
            this.labelEndTime.Size = new System.Drawing.Size(190, 23);
            this.labelEndTime.TabIndex = 7;
            this.labelEndTime.Text = "End Time";
            this.labelEndTime.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            resources.ApplyResources(this.labelEndTime, "labelEndTime");

            // 
            // panelMinutes
            // 
            this.panelMinutes.Controls.Add(this.numericUpDownDurationMinutes);
            this.panelMinutes.Controls.Add(this.labelMinutes);
            this.panelMinutes.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMinutes.Location = new System.Drawing.Point(5, 122);
            this.panelMinutes.Name = "panelMinutes";
            this.panelMinutes.Size = new System.Drawing.Size(190, 24);
            this.panelMinutes.TabIndex = 6;

            // 
            // numericUpDownDurationMinutes
            // 
            this.numericUpDownDurationMinutes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numericUpDownDurationMinutes.Location = new System.Drawing.Point(66, 0);
            this.numericUpDownDurationMinutes.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numericUpDownDurationMinutes.Name = "numericUpDownDurationMinutes";
            this.numericUpDownDurationMinutes.Size = new System.Drawing.Size(124, 23);
            this.numericUpDownDurationMinutes.TabIndex = 1;
            this.numericUpDownDurationMinutes.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            // 
            // labelMinutes
            // 
            this.labelMinutes.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelMinutes.Location = new System.Drawing.Point(0, 0);
            this.labelMinutes.Name = "labelMinutes";
            this.labelMinutes.Size = new System.Drawing.Size(66, 24);
            this.labelMinutes.TabIndex = 0;
            this.labelMinutes.Text = "Minutes";
            this.labelMinutes.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            resources.ApplyResources(this.labelMinutes, "labelMinutes");

            // 
            // panelHours
            // 
            this.panelHours.Controls.Add(this.numericUpDownDurationHours);
            this.panelHours.Controls.Add(this.labelHours);
            this.panelHours.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHours.Location = new System.Drawing.Point(5, 98);
            this.panelHours.Name = "panelHours";
            this.panelHours.Size = new System.Drawing.Size(190, 24);
            this.panelHours.TabIndex = 5;

            // 
            // numericUpDownDurationHours
            // 
            this.numericUpDownDurationHours.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numericUpDownDurationHours.Location = new System.Drawing.Point(66, 0);
            this.numericUpDownDurationHours.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.numericUpDownDurationHours.Name = "numericUpDownDurationHours";
            this.numericUpDownDurationHours.Size = new System.Drawing.Size(124, 23);
            this.numericUpDownDurationHours.TabIndex = 1;
            this.numericUpDownDurationHours.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            // 
            // labelHours
            // 
            this.labelHours.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelHours.Location = new System.Drawing.Point(0, 0);
            this.labelHours.Name = "labelHours";
            this.labelHours.Size = new System.Drawing.Size(66, 24);
            this.labelHours.TabIndex = 0;
            this.labelHours.Text = "Hours";
            this.labelHours.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            resources.ApplyResources(this.labelHours, "labelHours");

            // 
            // panelDays
            // 
            this.panelDays.Controls.Add(this.numericUpDownDurationDays);
            this.panelDays.Controls.Add(this.labelDays);
            this.panelDays.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDays.Location = new System.Drawing.Point(5, 74);
            this.panelDays.Name = "panelDays";
            this.panelDays.Size = new System.Drawing.Size(190, 24);
            this.panelDays.TabIndex = 4;

            // 
            // numericUpDownDurationDays
            // 
            this.numericUpDownDurationDays.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numericUpDownDurationDays.Location = new System.Drawing.Point(66, 0);
            this.numericUpDownDurationDays.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.numericUpDownDurationDays.Name = "numericUpDownDurationDays";
            this.numericUpDownDurationDays.Size = new System.Drawing.Size(124, 23);
            this.numericUpDownDurationDays.TabIndex = 1;
            this.numericUpDownDurationDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownDurationDays.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});

            // 
            // labelDays
            // 
            this.labelDays.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelDays.Location = new System.Drawing.Point(0, 0);
            this.labelDays.Name = "labelDays";
            this.labelDays.Size = new System.Drawing.Size(66, 24);
            this.labelDays.TabIndex = 0;
            this.labelDays.Text = "Days";
            this.labelDays.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            resources.ApplyResources(this.labelDays, "labelDays");

            // 
            // labelDuration
            // 
            this.labelDuration.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelDuration.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.labelDuration.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
            this.labelDuration.Location = new System.Drawing.Point(5, 51);
            this.labelDuration.Name = "labelDuration";
            this.labelDuration.Size = new System.Drawing.Size(190, 23);
            this.labelDuration.TabIndex = 3;
            this.labelDuration.Text = "Duration";
            this.labelDuration.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            resources.ApplyResources(this.labelDuration, "labelDuration");

            // 
            // dateTimePickerStartTime
            // 
            this.dateTimePickerStartTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dateTimePickerStartTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.dateTimePickerStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerStartTime.Location = new System.Drawing.Point(5, 28);
            this.dateTimePickerStartTime.Name = "dateTimePickerStartTime";
            this.dateTimePickerStartTime.Size = new System.Drawing.Size(190, 23);
            this.dateTimePickerStartTime.TabIndex = 2;

            // 
            // labelStartTime
            // 
            this.labelStartTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelStartTime.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.labelStartTime.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
            this.labelStartTime.Location = new System.Drawing.Point(5, 5);
            this.labelStartTime.Name = "labelStartTime";
            this.labelStartTime.Size = new System.Drawing.Size(190, 23);
            this.labelStartTime.TabIndex = 1;
            this.labelStartTime.Text = "Start Time";
            this.labelStartTime.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            resources.ApplyResources(this.labelStartTime, "labelStartTime");

            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.buttonSaveToUSB);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(400, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Padding = new System.Windows.Forms.Padding(5);
            this.panelTop.Size = new System.Drawing.Size(449, 60);
            this.panelTop.TabIndex = 7;

            // 
            // buttonSaveToUSB
            // 
            this.buttonSaveToUSB.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonSaveToUSB.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(44, 80, 120);
            this.buttonSaveToUSB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSaveToUSB.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
            this.buttonSaveToUSB.Image = ((System.Drawing.Image)(resources.GetObject("buttonSaveToUSB.Image")));
            this.buttonSaveToUSB.Location = new System.Drawing.Point(334, 5);
            this.buttonSaveToUSB.Name = "buttonSaveToUSB";
            this.buttonSaveToUSB.Size = new System.Drawing.Size(110, 50);
            this.buttonSaveToUSB.TabIndex = 1;
            this.buttonSaveToUSB.Text = "Save to USB";
            this.buttonSaveToUSB.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonSaveToUSB.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.buttonSaveToUSB, "buttonSaveToUSB");

            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.buttonClearAll);
            this.panelBottom.Controls.Add(this.buttonAddEvent);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(400, 224);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Padding = new System.Windows.Forms.Padding(5);
            this.panelBottom.Size = new System.Drawing.Size(449, 60);
            this.panelBottom.TabIndex = 8;

            // 
            // buttonClearAll
            // 
            this.buttonClearAll.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonClearAll.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(44, 80, 120);
            this.buttonClearAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonClearAll.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
            this.buttonClearAll.Image = ((System.Drawing.Image)(resources.GetObject("buttonClearAll.Image")));
            this.buttonClearAll.Location = new System.Drawing.Point(334, 5);
            this.buttonClearAll.Name = "buttonClearAll";
            this.buttonClearAll.Size = new System.Drawing.Size(110, 50);
            this.buttonClearAll.TabIndex = 1;
            this.buttonClearAll.Text = "Clear All";
            this.buttonClearAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonClearAll.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.buttonClearAll, "buttonClearAll");

            // 
            // buttonAddEvent
            // 
            this.buttonAddEvent.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonAddEvent.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(44, 80, 120);
            this.buttonAddEvent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonAddEvent.ForeColor = System.Drawing.Color.FromArgb(44, 80, 120);
            this.buttonAddEvent.Image = ((System.Drawing.Image)(resources.GetObject("buttonAddEvent.Image")));
            this.buttonAddEvent.Location = new System.Drawing.Point(5, 5);
            this.buttonAddEvent.Name = "buttonAddEvent";
            this.buttonAddEvent.Size = new System.Drawing.Size(110, 50);
            this.buttonAddEvent.TabIndex = 0;
            this.buttonAddEvent.Text = "Add Event";
            this.buttonAddEvent.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonAddEvent.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.buttonAddEvent, "buttonAddEvent");

            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 284);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(849, 3);
            this.splitter1.TabIndex = 9;
            this.splitter1.TabStop = false;

            // ------------------------------------------------------------------
            // MAIN CONTAINER PROPERTIES
            // ------------------------------------------------------------------
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelTime);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panelGrid);
            this.Name = "TSASSEventSchedulerUserControl";
            this.Size = new System.Drawing.Size(849, 537);
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEvents)).EndInit();
            this.panelLeft.ResumeLayout(false);
            this.panelLeft.PerformLayout();
            this.tableLayoutPanelFilters.ResumeLayout(false);
            this.tableLayoutPanelFilters.PerformLayout();
            this.panelTime.ResumeLayout(false);
            this.panelMinutes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDurationMinutes)).EndInit();
            this.panelHours.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDurationHours)).EndInit();
            this.panelDays.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDurationDays)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
