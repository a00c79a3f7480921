namespace Comet3.User_Controls.Settings;

partial class GT324SettingsUserControl
{
    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GT324SettingsUserControl));
        this.panelMain = new Panel();
        this.panel1 = new Panel();
        this.checkBoxSyncClock = new CheckBox();
        this.panelSpacer = new Panel();
        this.numericUpDownSampleTime = new NumericUpDown();
        this.labelSampleTime = new Label();
        this.comboBoxTempUnit = new ComboBox();
        this.labelTempUnit = new Label();
        this.comboBoxCountUnit = new ComboBox();
        this.labelCountUnit = new Label();
        this.comboBoxSampleMode = new ComboBox();
        this.labelSampleMode = new Label();
        this.comboBoxChannel4Size = new ComboBox();
        this.labelChannel4Size = new Label();
        this.comboBoxChannel3Size = new ComboBox();
        this.labelChannel3Size = new Label();
        this.comboBoxChannel2Size = new ComboBox();
        this.labelChannel2Size = new Label();
        this.comboBoxChannel1Size = new ComboBox();
        this.labelChannel1Size = new Label();
        this.numericUpDownLocationId = new NumericUpDown();
        this.labelLocationId = new Label();
        this.panelMain.SuspendLayout();
        this.panel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)this.numericUpDownSampleTime).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this.numericUpDownLocationId).BeginInit();
        SuspendLayout();
        //
        // panelMain
        //
        this.panelMain.Controls.Add(this.panel1);
        this.panelMain.Dock = DockStyle.Fill;
        this.panelMain.Location = new System.Drawing.Point(0, 0);
        this.panelMain.Name = "panelMain";
        this.panelMain.Padding = new Padding(5);
        this.panelMain.Size = new System.Drawing.Size(644, 586);
        this.panelMain.TabIndex = 0;
        //
        // panel1
        //
        this.panel1.Controls.Add(this.checkBoxSyncClock);
        this.panel1.Controls.Add(this.panelSpacer);
        this.panel1.Controls.Add(this.numericUpDownSampleTime);
        this.panel1.Controls.Add(this.labelSampleTime);
        this.panel1.Controls.Add(this.comboBoxTempUnit);
        this.panel1.Controls.Add(this.labelTempUnit);
        this.panel1.Controls.Add(this.comboBoxCountUnit);
        this.panel1.Controls.Add(this.labelCountUnit);
        this.panel1.Controls.Add(this.comboBoxSampleMode);
        this.panel1.Controls.Add(this.labelSampleMode);
        this.panel1.Controls.Add(this.comboBoxChannel4Size);
        this.panel1.Controls.Add(this.labelChannel4Size);
        this.panel1.Controls.Add(this.comboBoxChannel3Size);
        this.panel1.Controls.Add(this.labelChannel3Size);
        this.panel1.Controls.Add(this.comboBoxChannel2Size);
        this.panel1.Controls.Add(this.labelChannel2Size);
        this.panel1.Controls.Add(this.comboBoxChannel1Size);
        this.panel1.Controls.Add(this.labelChannel1Size);
        this.panel1.Controls.Add(this.numericUpDownLocationId);
        this.panel1.Controls.Add(this.labelLocationId);
        this.panel1.Dock = DockStyle.Left;
        this.panel1.Location = new System.Drawing.Point(5, 5);
        this.panel1.Name = "panel1";
        this.panel1.Padding = new Padding(5);
        this.panel1.Size = new System.Drawing.Size(200, 576);
        this.panel1.TabIndex = 0;
        //
        // labelLocationId
        //
        this.labelLocationId.Dock = DockStyle.Top;
        this.labelLocationId.Location = new System.Drawing.Point(5, 5);
        this.labelLocationId.Name = "labelLocationId";
        this.labelLocationId.Size = new System.Drawing.Size(190, 23);
        this.labelLocationId.TabIndex = 0;
        this.labelLocationId.Text = "Location ID";
        this.labelLocationId.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        resources.ApplyResources(this.labelLocationId, "labelLocationId");
        //
        // numericUpDownLocationId
        //
        this.numericUpDownLocationId.Dock = DockStyle.Top;
        this.numericUpDownLocationId.Location = new System.Drawing.Point(5, 28);
        this.numericUpDownLocationId.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
        this.numericUpDownLocationId.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        this.numericUpDownLocationId.Name = "numericUpDownLocationId";
        this.numericUpDownLocationId.Size = new System.Drawing.Size(190, 23);
        this.numericUpDownLocationId.TabIndex = 1;
        this.numericUpDownLocationId.TextAlign = HorizontalAlignment.Center;
        this.numericUpDownLocationId.Value = new decimal(new int[] { 1, 0, 0, 0 });
        //
        // labelChannel1Size
        //
        this.labelChannel1Size.Dock = DockStyle.Top;
        this.labelChannel1Size.Location = new System.Drawing.Point(5, 51);
        this.labelChannel1Size.Name = "labelChannel1Size";
        this.labelChannel1Size.Size = new System.Drawing.Size(190, 23);
        this.labelChannel1Size.TabIndex = 2;
        this.labelChannel1Size.Text = "Channel 1 Size";
        this.labelChannel1Size.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        resources.ApplyResources(this.labelChannel1Size, "labelChannel1Size");
        //
        // comboBoxChannel1Size
        //
        this.comboBoxChannel1Size.Dock = DockStyle.Top;
        this.comboBoxChannel1Size.DropDownStyle = ComboBoxStyle.DropDownList;
        this.comboBoxChannel1Size.FormattingEnabled = true;
        this.comboBoxChannel1Size.Location = new System.Drawing.Point(5, 74);
        this.comboBoxChannel1Size.Name = "comboBoxChannel1Size";
        this.comboBoxChannel1Size.Size = new System.Drawing.Size(190, 23);
        this.comboBoxChannel1Size.TabIndex = 3;
        //
        // labelChannel2Size
        //
        this.labelChannel2Size.Dock = DockStyle.Top;
        this.labelChannel2Size.Location = new System.Drawing.Point(5, 97);
        this.labelChannel2Size.Name = "labelChannel2Size";
        this.labelChannel2Size.Size = new System.Drawing.Size(190, 23);
        this.labelChannel2Size.TabIndex = 4;
        this.labelChannel2Size.Text = "Channel 2 Size";
        this.labelChannel2Size.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        resources.ApplyResources(this.labelChannel2Size, "labelChannel2Size");
        //
        // comboBoxChannel2Size
        //
        this.comboBoxChannel2Size.Dock = DockStyle.Top;
        this.comboBoxChannel2Size.DropDownStyle = ComboBoxStyle.DropDownList;
        this.comboBoxChannel2Size.FormattingEnabled = true;
        this.comboBoxChannel2Size.Location = new System.Drawing.Point(5, 120);
        this.comboBoxChannel2Size.Name = "comboBoxChannel2Size";
        this.comboBoxChannel2Size.Size = new System.Drawing.Size(190, 23);
        this.comboBoxChannel2Size.TabIndex = 5;
        //
        // labelChannel3Size
        //
        this.labelChannel3Size.Dock = DockStyle.Top;
        this.labelChannel3Size.Location = new System.Drawing.Point(5, 143);
        this.labelChannel3Size.Name = "labelChannel3Size";
        this.labelChannel3Size.Size = new System.Drawing.Size(190, 23);
        this.labelChannel3Size.TabIndex = 6;
        this.labelChannel3Size.Text = "Channel 3 Size";
        this.labelChannel3Size.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        resources.ApplyResources(this.labelChannel3Size, "labelChannel3Size");
        //
        // comboBoxChannel3Size
        //
        this.comboBoxChannel3Size.Dock = DockStyle.Top;
        this.comboBoxChannel3Size.DropDownStyle = ComboBoxStyle.DropDownList;
        this.comboBoxChannel3Size.FormattingEnabled = true;
        this.comboBoxChannel3Size.Location = new System.Drawing.Point(5, 166);
        this.comboBoxChannel3Size.Name = "comboBoxChannel3Size";
        this.comboBoxChannel3Size.Size = new System.Drawing.Size(190, 23);
        this.comboBoxChannel3Size.TabIndex = 7;
        //
        // labelChannel4Size
        //
        this.labelChannel4Size.Dock = DockStyle.Top;
        this.labelChannel4Size.Location = new System.Drawing.Point(5, 189);
        this.labelChannel4Size.Name = "labelChannel4Size";
        this.labelChannel4Size.Size = new System.Drawing.Size(190, 23);
        this.labelChannel4Size.TabIndex = 8;
        this.labelChannel4Size.Text = "Channel 4 Size";
        this.labelChannel4Size.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        resources.ApplyResources(this.labelChannel4Size, "labelChannel4Size");
        //
        // comboBoxChannel4Size
        //
        this.comboBoxChannel4Size.Dock = DockStyle.Top;
        this.comboBoxChannel4Size.DropDownStyle = ComboBoxStyle.DropDownList;
        this.comboBoxChannel4Size.FormattingEnabled = true;
        this.comboBoxChannel4Size.Location = new System.Drawing.Point(5, 212);
        this.comboBoxChannel4Size.Name = "comboBoxChannel4Size";
        this.comboBoxChannel4Size.Size = new System.Drawing.Size(190, 23);
        this.comboBoxChannel4Size.TabIndex = 9;
        //
        // labelSampleMode
        //
        this.labelSampleMode.Dock = DockStyle.Top;
        this.labelSampleMode.Location = new System.Drawing.Point(5, 235);
        this.labelSampleMode.Name = "labelSampleMode";
        this.labelSampleMode.Size = new System.Drawing.Size(190, 23);
        this.labelSampleMode.TabIndex = 10;
        this.labelSampleMode.Text = "Sample Mode";
        this.labelSampleMode.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        resources.ApplyResources(this.labelSampleMode, "labelSampleMode");
        //
        // comboBoxSampleMode
        //
        this.comboBoxSampleMode.Dock = DockStyle.Top;
        this.comboBoxSampleMode.DropDownStyle = ComboBoxStyle.DropDownList;
        this.comboBoxSampleMode.FormattingEnabled = true;
        this.comboBoxSampleMode.Items.AddRange(new object[] { "0-Manual", "1-Continuous" });
        this.comboBoxSampleMode.Location = new System.Drawing.Point(5, 258);
        this.comboBoxSampleMode.Name = "comboBoxSampleMode";
        this.comboBoxSampleMode.Size = new System.Drawing.Size(190, 23);
        this.comboBoxSampleMode.TabIndex = 11;
        //
        // labelCountUnit
        //
        this.labelCountUnit.Dock = DockStyle.Top;
        this.labelCountUnit.Location = new System.Drawing.Point(5, 281);
        this.labelCountUnit.Name = "labelCountUnit";
        this.labelCountUnit.Size = new System.Drawing.Size(190, 23);
        this.labelCountUnit.TabIndex = 12;
        this.labelCountUnit.Text = "Count Unit";
        this.labelCountUnit.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        resources.ApplyResources(this.labelCountUnit, "labelCountUnit");
        //
        // comboBoxCountUnit
        //
        this.comboBoxCountUnit.Dock = DockStyle.Top;
        this.comboBoxCountUnit.DropDownStyle = ComboBoxStyle.DropDownList;
        this.comboBoxCountUnit.FormattingEnabled = true;
        this.comboBoxCountUnit.Items.AddRange(new object[] { "0-CF", "1-/L", "2-TC" });
        this.comboBoxCountUnit.Location = new System.Drawing.Point(5, 304);
        this.comboBoxCountUnit.Name = "comboBoxCountUnit";
        this.comboBoxCountUnit.Size = new System.Drawing.Size(190, 23);
        this.comboBoxCountUnit.TabIndex = 13;
        //
        // labelTempUnit
        //
        this.labelTempUnit.Dock = DockStyle.Top;
        this.labelTempUnit.Location = new System.Drawing.Point(5, 327);
        this.labelTempUnit.Name = "labelTempUnit";
        this.labelTempUnit.Size = new System.Drawing.Size(190, 23);
        this.labelTempUnit.TabIndex = 14;
        this.labelTempUnit.Text = "Temperature Unit";
        this.labelTempUnit.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        resources.ApplyResources(this.labelTempUnit, "labelTempUnit");
        //
        // comboBoxTempUnit
        //
        this.comboBoxTempUnit.Dock = DockStyle.Top;
        this.comboBoxTempUnit.DropDownStyle = ComboBoxStyle.DropDownList;
        this.comboBoxTempUnit.FormattingEnabled = true;
        this.comboBoxTempUnit.Items.AddRange(new object[] { "0-C", "1-F" });
        this.comboBoxTempUnit.Location = new System.Drawing.Point(5, 350);
        this.comboBoxTempUnit.Name = "comboBoxTempUnit";
        this.comboBoxTempUnit.Size = new System.Drawing.Size(190, 23);
        this.comboBoxTempUnit.TabIndex = 15;
        //
        // labelSampleTime
        //
        this.labelSampleTime.Dock = DockStyle.Top;
        this.labelSampleTime.Location = new System.Drawing.Point(5, 373);
        this.labelSampleTime.Name = "labelSampleTime";
        this.labelSampleTime.Size = new System.Drawing.Size(190, 23);
        this.labelSampleTime.TabIndex = 16;
        this.labelSampleTime.Text = "Sample Time (Sec.)";
        this.labelSampleTime.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        resources.ApplyResources(this.labelSampleTime, "labelSampleTime");
        //
        // numericUpDownSampleTime
        //
        this.numericUpDownSampleTime.Dock = DockStyle.Top;
        this.numericUpDownSampleTime.Location = new System.Drawing.Point(5, 396);
        this.numericUpDownSampleTime.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
        this.numericUpDownSampleTime.Minimum = new decimal(new int[] { 3, 0, 0, 0 });
        this.numericUpDownSampleTime.Name = "numericUpDownSampleTime";
        this.numericUpDownSampleTime.Size = new System.Drawing.Size(190, 23);
        this.numericUpDownSampleTime.TabIndex = 17;
        this.numericUpDownSampleTime.TextAlign = HorizontalAlignment.Center;
        this.numericUpDownSampleTime.Value = new decimal(new int[] { 3, 0, 0, 0 });
        //
        // panelSpacer
        //
        this.panelSpacer.Dock = DockStyle.Top;
        this.panelSpacer.Location = new System.Drawing.Point(5, 419);
        this.panelSpacer.Name = "panelSpacer";
        this.panelSpacer.Size = new System.Drawing.Size(190, 5);
        this.panelSpacer.TabIndex = 18;
        //
        // checkBoxSyncClock
        //
        this.checkBoxSyncClock.Checked = true;
        this.checkBoxSyncClock.CheckState = CheckState.Checked;
        this.checkBoxSyncClock.Dock = DockStyle.Top;
        this.checkBoxSyncClock.Location = new System.Drawing.Point(5, 424);
        this.checkBoxSyncClock.Name = "checkBoxSyncClock";
        this.checkBoxSyncClock.Size = new System.Drawing.Size(190, 24);
        this.checkBoxSyncClock.TabIndex = 19;
        this.checkBoxSyncClock.Text = "Sync Device Clock with PC";
        this.checkBoxSyncClock.UseVisualStyleBackColor = true;
        resources.ApplyResources(this.checkBoxSyncClock, "checkBoxSyncClock");
        //
        // GT324SettingsUserControl
        //
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.White;
        this.Controls.Add(this.panelMain);
        this.Name = "GT324SettingsUserControl";
        this.Size = new System.Drawing.Size(644, 586);
        this.panelMain.ResumeLayout(false);
        this.panel1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)this.numericUpDownSampleTime).EndInit();
        ((System.ComponentModel.ISupportInitialize)this.numericUpDownLocationId).EndInit();
        ResumeLayout(false);


    }
    #endregion
}
