using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Comet3.User_Controls.Settings
{
    partial class Swift6SettingsUserControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Swift6SettingsUserControl));
            panelMain = new Panel();
            panel1 = new Panel();
            comboBoxFT = new ComboBox();
            label5 = new Label();
            comboBoxPU = new ComboBox();
            label4 = new Label();
            comboBoxTU = new ComboBox();
            label1 = new Label();
            panel2 = new Panel();
            panel4 = new Panel();
            numericUpDownLocationID = new NumericUpDown();
            label11 = new Label();
            panelMain.SuspendLayout();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            ((ISupportInitialize)numericUpDownLocationID).BeginInit();
            SuspendLayout();
            // 
            // panelMain
            // 
            panelMain.Controls.Add(panel1);
            panelMain.Controls.Add(panel2);
            panelMain.Dock = DockStyle.Fill;
            panelMain.Location = new Point(0, 0);
            panelMain.Name = "panelMain";
            panelMain.Padding = new Padding(5);
            panelMain.Size = new Size(644, 586);
            panelMain.TabIndex = 0;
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
            panel1.Location = new Point(205, 5);
            panel1.Name = "panel1";
            panel1.Padding = new Padding(5);
            panel1.Size = new Size(200, 576);
            panel1.TabIndex = 0;
            // 
            // comboBoxFT
            // 
            comboBoxFT.Dock = DockStyle.Top;
            comboBoxFT.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxFT.FormattingEnabled = true;
            comboBoxFT.Items.AddRange(new object[] { "0-LPM", "1-SLPM" });
            comboBoxFT.Location = new Point(5, 120);
            comboBoxFT.Name = "comboBoxFT";
            comboBoxFT.Size = new Size(190, 23);
            comboBoxFT.TabIndex = 11;
            // 
            // label5
            // 
            label5.Dock = DockStyle.Top;
            label5.Location = new Point(5, 97);
            label5.Name = "label5";
            label5.Size = new Size(190, 23);
            label5.TabIndex = 10;
            label5.Text = "Flow Type";
            label5.TextAlign = ContentAlignment.BottomLeft;
            resources.ApplyResources(label5, "label5");
            // 
            // comboBoxPU
            // 
            comboBoxPU.Dock = DockStyle.Top;
            comboBoxPU.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxPU.FormattingEnabled = true;
            comboBoxPU.Items.AddRange(new object[] { "0-mbar", "1-mmHG", "2-inHg", "3-Pa", "4-kPa" });
            comboBoxPU.Location = new Point(5, 74);
            comboBoxPU.Name = "comboBoxPU";
            comboBoxPU.Size = new Size(190, 23);
            comboBoxPU.TabIndex = 9;
            // 
            // label4
            // 
            label4.Dock = DockStyle.Top;
            label4.Location = new Point(5, 51);
            label4.Name = "label4";
            label4.Size = new Size(190, 23);
            label4.TabIndex = 8;
            label4.Text = "Pressure Units";
            label4.TextAlign = ContentAlignment.BottomLeft;
            resources.ApplyResources(label4, "label4");
            // 
            // comboBoxTU
            // 
            comboBoxTU.Dock = DockStyle.Top;
            comboBoxTU.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxTU.FormattingEnabled = true;
            comboBoxTU.Items.AddRange(new object[] { "0-C", "1-F" });
            comboBoxTU.Location = new Point(5, 28);
            comboBoxTU.Name = "comboBoxTU";
            comboBoxTU.Size = new Size(190, 23);
            comboBoxTU.TabIndex = 7;
            // 
            // label1
            // 
            label1.Dock = DockStyle.Top;
            label1.Location = new Point(5, 5);
            label1.Name = "label1";
            label1.Size = new Size(190, 23);
            label1.TabIndex = 0;
            label1.Text = "Temperature Units";
            label1.TextAlign = ContentAlignment.BottomLeft;
            resources.ApplyResources(label1, "label1");
            // 
            // panel2
            // 
            panel2.Controls.Add(panel4);
            panel2.Controls.Add(numericUpDownLocationID);
            panel2.Controls.Add(label11);
            panel2.Dock = DockStyle.Left;
            panel2.Location = new Point(5, 5);
            panel2.Name = "panel2";
            panel2.Padding = new Padding(5);
            panel2.Size = new Size(200, 576);
            panel2.TabIndex = 1;
            // 
            // panel4
            // 
            panel4.Dock = DockStyle.Top;
            panel4.Location = new Point(5, 51);
            panel4.Name = "panel4";
            panel4.Size = new Size(190, 5);
            panel4.TabIndex = 13;
            // 
            // numericUpDownLocationID
            // 
            numericUpDownLocationID.Dock = DockStyle.Top;
            numericUpDownLocationID.Location = new Point(5, 28);
            numericUpDownLocationID.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            numericUpDownLocationID.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDownLocationID.Name = "numericUpDownLocationID";
            numericUpDownLocationID.Size = new Size(190, 23);
            numericUpDownLocationID.TabIndex = 2;
            numericUpDownLocationID.TextAlign = HorizontalAlignment.Center;
            numericUpDownLocationID.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label11
            // 
            label11.Dock = DockStyle.Top;
            label11.Location = new Point(5, 5);
            label11.Name = "label11";
            label11.Size = new Size(190, 23);
            label11.TabIndex = 1;
            label11.Text = "Location ID";
            label11.TextAlign = ContentAlignment.BottomLeft;
            resources.ApplyResources(label11, "label11");
            // 
            // Swift6SettingsUserControl
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(panelMain);
            Name = "Swift6SettingsUserControl";
            Size = new Size(644, 586);
            panelMain.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            ((ISupportInitialize)numericUpDownLocationID).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private Panel panelMain;
        private Panel panel1;
        private Label label1;
        private Panel panel2;
        private NumericUpDown numericUpDownLocationID;
        private Label label11;
        private ComboBox comboBoxTU;
        private ComboBox comboBoxPU;
        private Label label4;
        private Panel panel4;
        private ComboBox comboBoxFT;
        private Label label5;
    }
}
