namespace Comet3.User_Controls.Settings
{
    partial class Model804SettingsUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(Model804SettingsUserControl));
            this.panelMain = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkBoxSyncClock = new System.Windows.Forms.CheckBox();
            this.panelSpacer = new System.Windows.Forms.Panel();
            this.numericUpDownSampleTime = new System.Windows.Forms.NumericUpDown();
            this.labelHoldTime = new System.Windows.Forms.Label();
            this.numericUpDownHoldTime = new System.Windows.Forms.NumericUpDown();
            this.labelSampleTime = new System.Windows.Forms.Label();
            this.comboBoxCountUnit = new System.Windows.Forms.ComboBox();
            this.labelCountUnit = new System.Windows.Forms.Label();
            this.comboBoxSampleMode = new System.Windows.Forms.ComboBox();
            this.labelSampleMode = new System.Windows.Forms.Label();
            this.comboBoxChannel4Size = new System.Windows.Forms.ComboBox();
            this.labelChannel4Size = new System.Windows.Forms.Label();
            this.comboBoxChannel3Size = new System.Windows.Forms.ComboBox();
            this.labelChannel3Size = new System.Windows.Forms.Label();
            this.comboBoxChannel2Size = new System.Windows.Forms.ComboBox();
            this.labelChannel2Size = new System.Windows.Forms.Label();
            this.comboBoxChannel1Size = new System.Windows.Forms.ComboBox();
            this.labelChannel1Size = new System.Windows.Forms.Label();
            this.numericUpDownLocationId = new System.Windows.Forms.NumericUpDown();
            this.labelLocationId = new System.Windows.Forms.Label();
            this.panelMain.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSampleTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHoldTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLocationId)).BeginInit();
            this.SuspendLayout();
            this.panelMain.Controls.Add(this.panel1);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Padding = new System.Windows.Forms.Padding(5);
            this.panelMain.Size = new System.Drawing.Size(644, 586);
            this.panelMain.TabIndex = 0;
            this.panel1.Controls.Add(this.checkBoxSyncClock);
            this.panel1.Controls.Add(this.panelSpacer);
            this.panel1.Controls.Add(this.numericUpDownHoldTime);
            this.panel1.Controls.Add(this.labelHoldTime);
            this.panel1.Controls.Add(this.numericUpDownSampleTime);
            this.panel1.Controls.Add(this.labelSampleTime);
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
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(5, 5);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(5);
            this.panel1.Size = new System.Drawing.Size(200, 576);
            this.panel1.TabIndex = 0;
            this.labelLocationId.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelLocationId.Location = new System.Drawing.Point(5, 5);
            this.labelLocationId.Name = "labelLocationId";
            this.labelLocationId.Size = new System.Drawing.Size(190, 23);
            this.labelLocationId.TabIndex = 0;
            this.labelLocationId.Text = "Location ID";
            this.labelLocationId.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.labelLocationId, "labelLocationId");
            this.numericUpDownLocationId.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownLocationId.Location = new System.Drawing.Point(5, 28);
            this.numericUpDownLocationId.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numericUpDownLocationId.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownLocationId.Name = "numericUpDownLocationId";
            this.numericUpDownLocationId.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownLocationId.TabIndex = 1;
            this.numericUpDownLocationId.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownLocationId.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.labelChannel1Size.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelChannel1Size.Location = new System.Drawing.Point(5, 51);
            this.labelChannel1Size.Name = "labelChannel1Size";
            this.labelChannel1Size.Size = new System.Drawing.Size(190, 23);
            this.labelChannel1Size.TabIndex = 2;
            this.labelChannel1Size.Text = "Channel 1 Size";
            this.labelChannel1Size.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.labelChannel1Size, "labelChannel1Size");
            this.comboBoxChannel1Size.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBoxChannel1Size.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxChannel1Size.FormattingEnabled = true;
            this.comboBoxChannel1Size.Location = new System.Drawing.Point(5, 74);
            this.comboBoxChannel1Size.Name = "comboBoxChannel1Size";
            this.comboBoxChannel1Size.Size = new System.Drawing.Size(190, 23);
            this.comboBoxChannel1Size.TabIndex = 3;
            this.labelChannel2Size.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelChannel2Size.Location = new System.Drawing.Point(5, 97);
            this.labelChannel2Size.Name = "labelChannel2Size";
            this.labelChannel2Size.Size = new System.Drawing.Size(190, 23);
            this.labelChannel2Size.TabIndex = 4;
            this.labelChannel2Size.Text = "Channel 2 Size";
            this.labelChannel2Size.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.labelChannel2Size, "labelChannel2Size");
            this.comboBoxChannel2Size.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBoxChannel2Size.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxChannel2Size.FormattingEnabled = true;
            this.comboBoxChannel2Size.Location = new System.Drawing.Point(5, 120);
            this.comboBoxChannel2Size.Name = "comboBoxChannel2Size";
            this.comboBoxChannel2Size.Size = new System.Drawing.Size(190, 23);
            this.comboBoxChannel2Size.TabIndex = 5;
            this.labelChannel3Size.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelChannel3Size.Location = new System.Drawing.Point(5, 143);
            this.labelChannel3Size.Name = "labelChannel3Size";
            this.labelChannel3Size.Size = new System.Drawing.Size(190, 23);
            this.labelChannel3Size.TabIndex = 6;
            this.labelChannel3Size.Text = "Channel 3 Size";
            this.labelChannel3Size.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.labelChannel3Size, "labelChannel3Size");
            this.comboBoxChannel3Size.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBoxChannel3Size.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxChannel3Size.FormattingEnabled = true;
            this.comboBoxChannel3Size.Location = new System.Drawing.Point(5, 166);
            this.comboBoxChannel3Size.Name = "comboBoxChannel3Size";
            this.comboBoxChannel3Size.Size = new System.Drawing.Size(190, 23);
            this.comboBoxChannel3Size.TabIndex = 7;
            this.labelChannel4Size.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelChannel4Size.Location = new System.Drawing.Point(5, 189);
            this.labelChannel4Size.Name = "labelChannel4Size";
            this.labelChannel4Size.Size = new System.Drawing.Size(190, 23);
            this.labelChannel4Size.TabIndex = 8;
            this.labelChannel4Size.Text = "Channel 4 Size";
            this.labelChannel4Size.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.labelChannel4Size, "labelChannel4Size");
            this.comboBoxChannel4Size.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBoxChannel4Size.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxChannel4Size.FormattingEnabled = true;
            this.comboBoxChannel4Size.Location = new System.Drawing.Point(5, 212);
            this.comboBoxChannel4Size.Name = "comboBoxChannel4Size";
            this.comboBoxChannel4Size.Size = new System.Drawing.Size(190, 23);
            this.comboBoxChannel4Size.TabIndex = 9;
            this.labelSampleMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSampleMode.Location = new System.Drawing.Point(5, 235);
            this.labelSampleMode.Name = "labelSampleMode";
            this.labelSampleMode.Size = new System.Drawing.Size(190, 23);
            this.labelSampleMode.TabIndex = 10;
            this.labelSampleMode.Text = "Sample Mode";
            this.labelSampleMode.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.labelSampleMode, "labelSampleMode");
            this.comboBoxSampleMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBoxSampleMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSampleMode.FormattingEnabled = true;
            this.comboBoxSampleMode.Items.AddRange(new object[] {
            "0-Manual",
            "1-Continuous"});
            this.comboBoxSampleMode.Location = new System.Drawing.Point(5, 258);
            this.comboBoxSampleMode.Name = "comboBoxSampleMode";
            this.comboBoxSampleMode.Size = new System.Drawing.Size(190, 23);
            this.comboBoxSampleMode.TabIndex = 11;
            this.labelCountUnit.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelCountUnit.Location = new System.Drawing.Point(5, 281);
            this.labelCountUnit.Name = "labelCountUnit";
            this.labelCountUnit.Size = new System.Drawing.Size(190, 23);
            this.labelCountUnit.TabIndex = 12;
            this.labelCountUnit.Text = "Count Unit";
            this.labelCountUnit.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.labelCountUnit, "labelCountUnit");
            this.comboBoxCountUnit.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBoxCountUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCountUnit.FormattingEnabled = true;
            this.comboBoxCountUnit.Items.AddRange(new object[] {
            "0-CF",
            "1-/L",
            "2-TC"});
            this.comboBoxCountUnit.Location = new System.Drawing.Point(5, 304);
            this.comboBoxCountUnit.Name = "comboBoxCountUnit";
            this.comboBoxCountUnit.Size = new System.Drawing.Size(190, 23);
            this.comboBoxCountUnit.TabIndex = 13;
            this.labelSampleTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSampleTime.Location = new System.Drawing.Point(5, 327);
            this.labelSampleTime.Name = "labelSampleTime";
            this.labelSampleTime.Size = new System.Drawing.Size(190, 23);
            this.labelSampleTime.TabIndex = 14;
            this.labelSampleTime.Text = "Sample Time (Sec.)";
            this.labelSampleTime.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.labelSampleTime, "labelSampleTime");
            this.numericUpDownSampleTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownSampleTime.Location = new System.Drawing.Point(5, 350);
            this.numericUpDownSampleTime.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericUpDownSampleTime.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericUpDownSampleTime.Name = "numericUpDownSampleTime";
            this.numericUpDownSampleTime.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownSampleTime.TabIndex = 15;
            this.numericUpDownSampleTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownSampleTime.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.labelHoldTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelHoldTime.Location = new System.Drawing.Point(5, 373);
            this.labelHoldTime.Name = "labelHoldTime";
            this.labelHoldTime.Size = new System.Drawing.Size(190, 23);
            this.labelHoldTime.TabIndex = 16;
            this.labelHoldTime.Text = "Hold Time (Sec.)";
            this.labelHoldTime.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            resources.ApplyResources(this.labelHoldTime, "labelHoldTime");
            this.numericUpDownHoldTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownHoldTime.Location = new System.Drawing.Point(5, 396);
            this.numericUpDownHoldTime.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownHoldTime.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownHoldTime.Name = "numericUpDownHoldTime";
            this.numericUpDownHoldTime.Size = new System.Drawing.Size(190, 23);
            this.numericUpDownHoldTime.TabIndex = 17;
            this.numericUpDownHoldTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownHoldTime.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.panelSpacer.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSpacer.Location = new System.Drawing.Point(5, 373);
            this.panelSpacer.Name = "panelSpacer";
            this.panelSpacer.Size = new System.Drawing.Size(190, 5);
            this.panelSpacer.TabIndex = 18;
            this.checkBoxSyncClock.Checked = true;
            this.checkBoxSyncClock.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSyncClock.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxSyncClock.Location = new System.Drawing.Point(5, 378);
            this.checkBoxSyncClock.Name = "checkBoxSyncClock";
            this.checkBoxSyncClock.Size = new System.Drawing.Size(190, 24);
            this.checkBoxSyncClock.TabIndex = 19;
            this.checkBoxSyncClock.Text = "Sync Device Clock with PC";
            this.checkBoxSyncClock.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.checkBoxSyncClock, "checkBoxSyncClock");
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelMain);
            this.Name = "Model804SettingsUserControl";
            this.Size = new System.Drawing.Size(644, 586);
            this.panelMain.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSampleTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHoldTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLocationId)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelLocationId;
        private System.Windows.Forms.NumericUpDown numericUpDownLocationId;
        private System.Windows.Forms.Label labelChannel1Size;
        private System.Windows.Forms.ComboBox comboBoxChannel1Size;
        private System.Windows.Forms.Label labelChannel2Size;
        private System.Windows.Forms.ComboBox comboBoxChannel2Size;
        private System.Windows.Forms.Label labelChannel3Size;
        private System.Windows.Forms.ComboBox comboBoxChannel3Size;
        private System.Windows.Forms.Label labelChannel4Size;
        private System.Windows.Forms.ComboBox comboBoxChannel4Size;
        private System.Windows.Forms.Label labelSampleMode;
        private System.Windows.Forms.ComboBox comboBoxSampleMode;
        private System.Windows.Forms.Label labelCountUnit;
        private System.Windows.Forms.ComboBox comboBoxCountUnit;
        private System.Windows.Forms.Label labelSampleTime;
        private System.Windows.Forms.NumericUpDown numericUpDownSampleTime;
        private System.Windows.Forms.Label labelHoldTime;
        private System.Windows.Forms.NumericUpDown numericUpDownHoldTime;
        private System.Windows.Forms.Panel panelSpacer;
        private System.Windows.Forms.CheckBox checkBoxSyncClock;
    }
}
