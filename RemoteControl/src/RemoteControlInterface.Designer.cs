namespace RemoteControl
{
    partial class RemoteControlInterface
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
            this.components = new System.ComponentModel.Container();
            this.buttonDown = new System.Windows.Forms.Button();
            this.buttonLeft = new System.Windows.Forms.Button();
            this.buttonOperate = new System.Windows.Forms.Button();
            this.buttonRight = new System.Windows.Forms.Button();
            this.buttonTest = new System.Windows.Forms.Button();
            this.buttonUp = new System.Windows.Forms.Button();
            this.buttonTape = new System.Windows.Forms.Button();
            this.buttonSetup = new System.Windows.Forms.Button();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonF6 = new RemoteControl.RButton();
            this.buttonF5 = new RemoteControl.RButton();
            this.buttonF4 = new RemoteControl.RButton();
            this.buttonF3 = new RemoteControl.RButton();
            this.buttonF2 = new RemoteControl.RButton();
            this.buttonF1 = new RemoteControl.RButton();
            this.timerReconnect = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonDown
            // 
            this.buttonDown.BackColor = System.Drawing.Color.Red;
            this.buttonDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonDown.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDown.Font = new System.Drawing.Font("Courier New", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDown.ForeColor = System.Drawing.Color.White;
            this.buttonDown.Location = new System.Drawing.Point(465, 528);
            this.buttonDown.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new System.Drawing.Size(75, 75);
            this.buttonDown.TabIndex = 40;
            this.buttonDown.Text = "▼";
            this.buttonDown.UseVisualStyleBackColor = false;
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // buttonLeft
            // 
            this.buttonLeft.BackColor = System.Drawing.Color.Red;
            this.buttonLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonLeft.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLeft.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLeft.Font = new System.Drawing.Font("Courier New", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonLeft.ForeColor = System.Drawing.Color.White;
            this.buttonLeft.Location = new System.Drawing.Point(384, 447);
            this.buttonLeft.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonLeft.Name = "buttonLeft";
            this.buttonLeft.Size = new System.Drawing.Size(75, 75);
            this.buttonLeft.TabIndex = 39;
            this.buttonLeft.Text = "◄";
            this.buttonLeft.UseVisualStyleBackColor = false;
            this.buttonLeft.Click += new System.EventHandler(this.buttonLeft_Click);
            // 
            // buttonOperate
            // 
            this.buttonOperate.BackColor = System.Drawing.Color.White;
            this.buttonOperate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonOperate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonOperate.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonOperate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonOperate.Font = new System.Drawing.Font("Courier New", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonOperate.ForeColor = System.Drawing.Color.Red;
            this.buttonOperate.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonOperate.Location = new System.Drawing.Point(222, 276);
            this.buttonOperate.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonOperate.Name = "buttonOperate";
            this.buttonOperate.Size = new System.Drawing.Size(75, 75);
            this.buttonOperate.TabIndex = 38;
            this.buttonOperate.Text = "▲";
            this.buttonOperate.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonOperate.UseVisualStyleBackColor = false;
            this.buttonOperate.Click += new System.EventHandler(this.buttonOperate_Click);
            // 
            // buttonRight
            // 
            this.buttonRight.BackColor = System.Drawing.Color.Red;
            this.buttonRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonRight.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonRight.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonRight.Font = new System.Drawing.Font("Courier New", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRight.ForeColor = System.Drawing.Color.White;
            this.buttonRight.Location = new System.Drawing.Point(545, 447);
            this.buttonRight.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonRight.Name = "buttonRight";
            this.buttonRight.Size = new System.Drawing.Size(75, 75);
            this.buttonRight.TabIndex = 37;
            this.buttonRight.Text = "►";
            this.buttonRight.UseVisualStyleBackColor = false;
            this.buttonRight.Click += new System.EventHandler(this.buttonRight_Click);
            // 
            // buttonTest
            // 
            this.buttonTest.BackColor = System.Drawing.Color.White;
            this.buttonTest.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonTest.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonTest.Font = new System.Drawing.Font("Courier New", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonTest.ForeColor = System.Drawing.Color.Red;
            this.buttonTest.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonTest.Location = new System.Drawing.Point(383, 276);
            this.buttonTest.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.Size = new System.Drawing.Size(75, 75);
            this.buttonTest.TabIndex = 36;
            this.buttonTest.Text = "▲";
            this.buttonTest.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonTest.UseVisualStyleBackColor = false;
            this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
            // 
            // buttonUp
            // 
            this.buttonUp.BackColor = System.Drawing.Color.Red;
            this.buttonUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.buttonUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonUp.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonUp.Font = new System.Drawing.Font("Courier New", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonUp.ForeColor = System.Drawing.Color.White;
            this.buttonUp.Location = new System.Drawing.Point(465, 366);
            this.buttonUp.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new System.Drawing.Size(75, 75);
            this.buttonUp.TabIndex = 35;
            this.buttonUp.Text = "▲";
            this.buttonUp.UseVisualStyleBackColor = false;
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // buttonTape
            // 
            this.buttonTape.BackColor = System.Drawing.Color.White;
            this.buttonTape.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonTape.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonTape.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonTape.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonTape.Font = new System.Drawing.Font("Courier New", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonTape.ForeColor = System.Drawing.Color.Red;
            this.buttonTape.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonTape.Location = new System.Drawing.Point(545, 276);
            this.buttonTape.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonTape.Name = "buttonTape";
            this.buttonTape.Size = new System.Drawing.Size(75, 75);
            this.buttonTape.TabIndex = 34;
            this.buttonTape.Text = "▲";
            this.buttonTape.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonTape.UseVisualStyleBackColor = false;
            this.buttonTape.Click += new System.EventHandler(this.buttonTape_Click);
            // 
            // buttonSetup
            // 
            this.buttonSetup.BackColor = System.Drawing.Color.White;
            this.buttonSetup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonSetup.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonSetup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSetup.Font = new System.Drawing.Font("Courier New", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSetup.ForeColor = System.Drawing.Color.Red;
            this.buttonSetup.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonSetup.Location = new System.Drawing.Point(60, 276);
            this.buttonSetup.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonSetup.Name = "buttonSetup";
            this.buttonSetup.Size = new System.Drawing.Size(75, 75);
            this.buttonSetup.TabIndex = 33;
            this.buttonSetup.Text = "▲";
            this.buttonSetup.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonSetup.UseVisualStyleBackColor = false;
            this.buttonSetup.Click += new System.EventHandler(this.buttonSetup_Click);
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.Color.DodgerBlue;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.richTextBox1.DetectUrls = false;
            this.richTextBox1.Font = new System.Drawing.Font("Courier New", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBox1.ForeColor = System.Drawing.Color.White;
            this.richTextBox1.Location = new System.Drawing.Point(18, 17);
            this.richTextBox1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.richTextBox1.Size = new System.Drawing.Size(647, 250);
            this.richTextBox1.TabIndex = 1;
            this.richTextBox1.Text = "1234567890123456789012345678901234567890\n2\n3\n4\n5\n6\n7\n8234567890123456789012345678901" +
    "234567890";
            this.richTextBox1.Enter += new System.EventHandler(this.richTextBox1_Enter);
            // 
            // timer1
            // 
            this.timer1.Interval = 60000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonF6);
            this.panel1.Controls.Add(this.buttonF5);
            this.panel1.Controls.Add(this.buttonF4);
            this.panel1.Controls.Add(this.buttonF3);
            this.panel1.Controls.Add(this.buttonF2);
            this.panel1.Controls.Add(this.buttonF1);
            this.panel1.Controls.Add(this.richTextBox1);
            this.panel1.Controls.Add(this.buttonSetup);
            this.panel1.Controls.Add(this.buttonTape);
            this.panel1.Controls.Add(this.buttonUp);
            this.panel1.Controls.Add(this.buttonTest);
            this.panel1.Controls.Add(this.buttonRight);
            this.panel1.Controls.Add(this.buttonOperate);
            this.panel1.Controls.Add(this.buttonLeft);
            this.panel1.Controls.Add(this.buttonDown);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(677, 618);
            this.panel1.TabIndex = 47;
            // 
            // buttonF6
            // 
            this.buttonF6.BackColor = System.Drawing.Color.LightGray;
            this.buttonF6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonF6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonF6.ForeColor = System.Drawing.Color.FromArgb(47, 47, 47);
            this.buttonF6.Location = new System.Drawing.Point(250, 495);
            this.buttonF6.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonF6.Name = "buttonF6";
            this.buttonF6.Size = new System.Drawing.Size(75, 75);
            this.buttonF6.TabIndex = 55;
            this.buttonF6.Text2 = "F6";
            this.buttonF6.UseVisualStyleBackColor = false;
            this.buttonF6.Click += new System.EventHandler(this.buttonF6_Click);
            // 
            // buttonF5
            // 
            this.buttonF5.BackColor = System.Drawing.Color.LightGray;
            this.buttonF5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonF5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonF5.ForeColor = System.Drawing.Color.FromArgb(47, 47, 47);
            this.buttonF5.Location = new System.Drawing.Point(135, 495);
            this.buttonF5.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonF5.Name = "buttonF5";
            this.buttonF5.Size = new System.Drawing.Size(75, 75);
            this.buttonF5.TabIndex = 54;
            this.buttonF5.Text = "Transfer Module";
            this.buttonF5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonF5.Text2 = "F5";
            this.buttonF5.UseVisualStyleBackColor = false;
            this.buttonF5.Click += new System.EventHandler(this.buttonF5_Click);
            // 
            // buttonF4
            // 
            this.buttonF4.BackColor = System.Drawing.Color.LightGray;
            this.buttonF4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonF4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonF4.ForeColor = System.Drawing.Color.FromArgb(47, 47, 47);
            this.buttonF4.Location = new System.Drawing.Point(22, 495);
            this.buttonF4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonF4.Name = "buttonF4";
            this.buttonF4.Size = new System.Drawing.Size(75, 75);
            this.buttonF4.TabIndex = 53;
            this.buttonF4.Text = "Data Recall";
            this.buttonF4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonF4.Text2 = "F4";
            this.buttonF4.UseVisualStyleBackColor = false;
            this.buttonF4.Click += new System.EventHandler(this.buttonF4_Click);
            // 
            // buttonF3
            // 
            this.buttonF3.BackColor = System.Drawing.Color.LightGray;
            this.buttonF3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonF3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonF3.ForeColor = System.Drawing.Color.FromArgb(47, 47, 47);
            this.buttonF3.Location = new System.Drawing.Point(250, 396);
            this.buttonF3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonF3.Name = "buttonF3";
            this.buttonF3.Size = new System.Drawing.Size(75, 75);
            this.buttonF3.TabIndex = 52;
            this.buttonF3.Text = "Error Recall";
            this.buttonF3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonF3.Text2 = "F3";
            this.buttonF3.UseVisualStyleBackColor = false;
            this.buttonF3.Click += new System.EventHandler(this.buttonF3_Click);
            // 
            // buttonF2
            // 
            this.buttonF2.BackColor = System.Drawing.Color.LightGray;
            this.buttonF2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonF2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonF2.ForeColor = System.Drawing.Color.FromArgb(47, 47, 47);
            this.buttonF2.Location = new System.Drawing.Point(135, 396);
            this.buttonF2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonF2.Name = "buttonF2";
            this.buttonF2.Size = new System.Drawing.Size(75, 75);
            this.buttonF2.TabIndex = 51;
            this.buttonF2.Text = "Average";
            this.buttonF2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonF2.Text2 = "F2";
            this.buttonF2.UseVisualStyleBackColor = false;
            this.buttonF2.Click += new System.EventHandler(this.buttonF2_Click);
            // 
            // buttonF1
            // 
            this.buttonF1.BackColor = System.Drawing.Color.LightGray;
            this.buttonF1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonF1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonF1.ForeColor = System.Drawing.Color.FromArgb(47, 47, 47);
            this.buttonF1.Location = new System.Drawing.Point(22, 396);
            this.buttonF1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonF1.Name = "buttonF1";
            this.buttonF1.Size = new System.Drawing.Size(75, 75);
            this.buttonF1.TabIndex = 50;
            this.buttonF1.Text = "Current";
            this.buttonF1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonF1.Text2 = "F1";
            this.buttonF1.UseVisualStyleBackColor = false;
            this.buttonF1.Click += new System.EventHandler(this.buttonF1_Click);
            // 
            // timerReconnect
            // 
            this.timerReconnect.Interval = 1000;
            this.timerReconnect.Tick += new System.EventHandler(this.timerReconnect_Tick);
            // 
            // RemoteControlInterface
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DarkGray;
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "RemoteControlInterface";
            this.Size = new System.Drawing.Size(677, 618);
            this.Load += new System.EventHandler(this.RemoteControlInterface_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Button buttonDown;
        private System.Windows.Forms.Button buttonLeft;
        private System.Windows.Forms.Button buttonOperate;
        private System.Windows.Forms.Button buttonRight;
        private System.Windows.Forms.Button buttonTest;
        private System.Windows.Forms.Button buttonUp;
        private System.Windows.Forms.Button buttonTape;
        private System.Windows.Forms.Button buttonSetup;
        private System.Windows.Forms.Timer timer1;
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "LockWindowUpdate")]
        private static extern bool LockWindowUpdateNative(System.IntPtr hWndLock);
        // Mono has no LockWindowUpdate; the display then simply paints as it changes.
        public static bool LockWindowUpdate(System.IntPtr hWndLock)
        {
            try { return LockWindowUpdateNative(hWndLock); }
            catch (System.EntryPointNotFoundException) { return false; }
        }
        private System.Windows.Forms.Panel panel1;
        private RButton buttonF1;
        private RButton buttonF6;
        private RButton buttonF5;
        private RButton buttonF4;
        private RButton buttonF3;
        private RButton buttonF2;
        private System.Windows.Forms.Timer timerReconnect;

    }
}
