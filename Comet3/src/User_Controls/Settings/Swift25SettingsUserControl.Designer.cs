using System.Windows.Forms;

namespace Comet3.User_Controls.Settings
{
    partial class Swift25SettingsUserControl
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
            if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Swift25SettingsUserControl));
            panelMain = new Panel();
            panel3 = new Panel();
            panel1 = new Panel();
            comboBoxFT = new ComboBox();
            label5 = new Label();
            comboBoxPU = new ComboBox();
            label4 = new Label();
            comboBoxTU = new ComboBox();
            label1 = new Label();
            panel2 = new Panel();
            checkBoxSyncClock = new CheckBox();
            panel4 = new Panel();
            numericUpDownLocationID = new NumericUpDown();
            label11 = new Label();
            checkBoxZero = new CheckBox();
            checkBoxClearMemory = new CheckBox();
            panelMain.SuspendLayout();
            panel3.SuspendLayout();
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
            panelMain.Location = new System.Drawing.Point(0, 0);
            panelMain.Name = "panelMain";
            panelMain.Padding = new Padding(5);
            panelMain.Size = new System.Drawing.Size(644, 586);
            panelMain.TabIndex = 0;
            // 
            // panel3
            // 
            panel3.Controls.Add(checkBoxZero);
            panel3.Controls.Add(checkBoxClearMemory);
            panel3.Dock = DockStyle.Left;
            panel3.Location = new System.Drawing.Point(405, 5);
            panel3.Name = "panel3";
            panel3.Padding = new Padding(5);
            panel3.Size = new System.Drawing.Size(200, 576);
            panel3.TabIndex = 2;
            // 
            // panel1
            // 
            panel1.Controls.Add(comboBoxFT);
            panel1.Controls.Add(label5);
            panel1.Controls.Add(comboBoxPU);
            panel1.Controls.Add(label4);
            panel1.Controls.Add(comboBoxTU);
            panel1.Controls.Add(label1);
            panel1.Dock = DockStyle.Left;
            panel1.Location = new System.Drawing.Point(205, 5);
            panel1.Name = "panel1";
            panel1.Padding = new Padding(5);
            panel1.Size = new System.Drawing.Size(200, 576);
            panel1.TabIndex = 0;
            // 
            // comboBoxFT
            // 
            comboBoxFT.Dock = DockStyle.Top;
            comboBoxFT.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxFT.FormattingEnabled = true;
            comboBoxFT.Items.AddRange(new object[] { "0-ACTUAL", "1-MASS" });
            comboBoxFT.Location = new System.Drawing.Point(5, 120);
            comboBoxFT.Name = "comboBoxFT";
            comboBoxFT.Size = new System.Drawing.Size(190, 23);
            comboBoxFT.TabIndex = 11;
            // 
            // label5
            // 
            label5.Dock = DockStyle.Top;
            label5.Location = new System.Drawing.Point(5, 97);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(190, 23);
            label5.TabIndex = 10;
            label5.Text = "Flow Type";
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            resources.ApplyResources(label5, "label5");
            // 
            // comboBoxPU
            // 
            comboBoxPU.Dock = DockStyle.Top;
            comboBoxPU.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxPU.FormattingEnabled = true;
            comboBoxPU.Items.AddRange(new object[] { "0-mbar", "1-mmHG", "2-inHg", "3-Pa", "4-kPa" });
            comboBoxPU.Location = new System.Drawing.Point(5, 74);
            comboBoxPU.Name = "comboBoxPU";
            comboBoxPU.Size = new System.Drawing.Size(190, 23);
            comboBoxPU.TabIndex = 9;
            // 
            // label4
            // 
            label4.Dock = DockStyle.Top;
            label4.Location = new System.Drawing.Point(5, 51);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(190, 23);
            label4.TabIndex = 8;
            label4.Text = "Pressure Units";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            resources.ApplyResources(label4, "label4");
            // 
            // comboBoxTU
            // 
            comboBoxTU.Dock = DockStyle.Top;
            comboBoxTU.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxTU.FormattingEnabled = true;
            comboBoxTU.Items.AddRange(new object[] { "0-C", "1-F" });
            comboBoxTU.Location = new System.Drawing.Point(5, 28);
            comboBoxTU.Name = "comboBoxTU";
            comboBoxTU.Size = new System.Drawing.Size(190, 23);
            comboBoxTU.TabIndex = 7;
            // 
            // label1
            // 
            label1.Dock = DockStyle.Top;
            label1.Location = new System.Drawing.Point(5, 5);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(190, 23);
            label1.TabIndex = 0;
            label1.Text = "Temperature Units";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            resources.ApplyResources(label1, "label1");
            // 
            // panel2
            // 
            panel2.Controls.Add(checkBoxSyncClock);
            panel2.Controls.Add(panel4);
            panel2.Controls.Add(numericUpDownLocationID);
            panel2.Controls.Add(label11);
            panel2.Dock = DockStyle.Left;
            panel2.Location = new System.Drawing.Point(5, 5);
            panel2.Name = "panel2";
            panel2.Padding = new Padding(5);
            panel2.Size = new System.Drawing.Size(200, 576);
            panel2.TabIndex = 1;
            // 
            // checkBoxSyncClock
            // 
            checkBoxSyncClock.Checked = true;
            checkBoxSyncClock.CheckState = CheckState.Checked;
            checkBoxSyncClock.Dock = DockStyle.Top;
            checkBoxSyncClock.Location = new System.Drawing.Point(5, 56);
            checkBoxSyncClock.Name = "checkBoxSyncClock";
            checkBoxSyncClock.Size = new System.Drawing.Size(190, 24);
            checkBoxSyncClock.TabIndex = 12;
            checkBoxSyncClock.Text = "Sync Device Clock with PC";
            checkBoxSyncClock.UseVisualStyleBackColor = true;
            resources.ApplyResources(checkBoxSyncClock, "checkBoxSyncClock");
            // 
            // panel4
            // 
            panel4.Dock = DockStyle.Top;
            panel4.Location = new System.Drawing.Point(5, 51);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(190, 5);
            panel4.TabIndex = 13;
            // 
            // numericUpDownLocationID
            // 
            numericUpDownLocationID.Dock = DockStyle.Top;
            numericUpDownLocationID.Location = new System.Drawing.Point(5, 28);
            numericUpDownLocationID.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            numericUpDownLocationID.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDownLocationID.Name = "numericUpDownLocationID";
            numericUpDownLocationID.Size = new System.Drawing.Size(190, 23);
            numericUpDownLocationID.TabIndex = 2;
            numericUpDownLocationID.TextAlign = HorizontalAlignment.Right;
            numericUpDownLocationID.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label11
            // 
            label11.Dock = DockStyle.Top;
            label11.Location = new System.Drawing.Point(5, 5);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(190, 23);
            label11.TabIndex = 1;
            label11.Text = "Location ID";
            label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            resources.ApplyResources(label11, "label11");
            // 
            // checkBoxZero
            // 
            checkBoxZero.Dock = DockStyle.Top;
            checkBoxZero.Location = new System.Drawing.Point(5, 29);
            checkBoxZero.Name = "checkBoxZero";
            checkBoxZero.Size = new System.Drawing.Size(190, 24);
            checkBoxZero.TabIndex = 14;
            checkBoxZero.Text = "Zero the Device's Flow";
            checkBoxZero.UseVisualStyleBackColor = true;
            resources.ApplyResources(checkBoxZero, "checkBoxZero");
            // 
            // checkBoxClearMemory
            // 
            checkBoxClearMemory.Dock = DockStyle.Top;
            checkBoxClearMemory.Location = new System.Drawing.Point(5, 5);
            checkBoxClearMemory.Name = "checkBoxClearMemory";
            checkBoxClearMemory.Size = new System.Drawing.Size(190, 24);
            checkBoxClearMemory.TabIndex = 13;
            checkBoxClearMemory.Text = "Clear Memory";
            checkBoxClearMemory.UseVisualStyleBackColor = true;
            resources.ApplyResources(checkBoxClearMemory, "checkBoxClearMemory");
            // 
            // Swift25SettingsUserControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            Controls.Add(panelMain);
            Name = "Swift25SettingsUserControl";
            Size = new System.Drawing.Size(644, 586);
            panelMain.ResumeLayout(false);
            panel3.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)numericUpDownLocationID).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.NumericUpDown numericUpDownLocationID;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox comboBoxTU;
        private System.Windows.Forms.ComboBox comboBoxPU;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.CheckBox checkBoxSyncClock;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ComboBox comboBoxFT;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox checkBoxZero;
        private System.Windows.Forms.CheckBox checkBoxClearMemory;
    }
}
