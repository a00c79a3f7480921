namespace BCLCDRemoteControl
{
    partial class BC1060Control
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
            this.pictureBoxLCD = new System.Windows.Forms.PictureBox();
            this.buttonSetup = new BCLCDRemoteControl.BC1060Button();
            this.buttonOperate = new BCLCDRemoteControl.BC1060Button();
            this.buttonTest = new BCLCDRemoteControl.BC1060Button();
            this.buttonTape = new BCLCDRemoteControl.BC1060Button();
            this.buttonF1 = new BCLCDRemoteControl.BC1060Button();
            this.buttonF2 = new BCLCDRemoteControl.BC1060Button();
            this.buttonF3 = new BCLCDRemoteControl.BC1060Button();
            this.buttonF4 = new BCLCDRemoteControl.BC1060Button();
            this.buttonF5 = new BCLCDRemoteControl.BC1060Button();
            this.buttonF6 = new BCLCDRemoteControl.BC1060Button();
            this.buttonUp = new BCLCDRemoteControl.BC1060Button();
            this.buttonLeft = new BCLCDRemoteControl.BC1060Button();
            this.buttonRight = new BCLCDRemoteControl.BC1060Button();
            this.buttonDown = new BCLCDRemoteControl.BC1060Button();
            this.timerPoll = new System.Windows.Forms.Timer(this.components);
            this.timerReconnect = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLCD)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBoxLCD
            // 
            this.pictureBoxLCD.BackColor = System.Drawing.Color.DodgerBlue;
            this.pictureBoxLCD.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxLCD.Font = new System.Drawing.Font("Courier New", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pictureBoxLCD.ForeColor = System.Drawing.Color.White;
            this.pictureBoxLCD.Location = new System.Drawing.Point(18, 17);
            this.pictureBoxLCD.Name = "pictureBoxLCD";
            this.pictureBoxLCD.Size = new System.Drawing.Size(647, 250);
            this.pictureBoxLCD.TabIndex = 1;
            this.pictureBoxLCD.TabStop = false;
            this.pictureBoxLCD.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxLCD_Paint);
            // 
            // buttonSetup
            // 
            this.buttonSetup.BackColor = System.Drawing.Color.White;
            this.buttonSetup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonSetup.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonSetup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSetup.ForeColor = System.Drawing.Color.Red;
            this.buttonSetup.Location = new System.Drawing.Point(60, 276);
            this.buttonSetup.Name = "buttonSetup";
            this.buttonSetup.Size = new System.Drawing.Size(75, 75);
            this.buttonSetup.TabIndex = 2;
            this.buttonSetup.Tag = '7';
            this.buttonSetup.Text = "Setup";
            this.buttonSetup.UseVisualStyleBackColor = false;
            this.buttonSetup.Click += new System.EventHandler(this.buttonKey_Click);
            // 
            // buttonOperate
            // 
            this.buttonOperate.BackColor = System.Drawing.Color.White;
            this.buttonOperate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonOperate.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonOperate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonOperate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonOperate.ForeColor = System.Drawing.Color.Red;
            this.buttonOperate.Location = new System.Drawing.Point(222, 276);
            this.buttonOperate.Name = "buttonOperate";
            this.buttonOperate.Size = new System.Drawing.Size(75, 75);
            this.buttonOperate.TabIndex = 3;
            this.buttonOperate.Tag = '8';
            this.buttonOperate.Text = "Operate";
            this.buttonOperate.UseVisualStyleBackColor = false;
            this.buttonOperate.Click += new System.EventHandler(this.buttonKey_Click);
            // 
            // buttonTest
            // 
            this.buttonTest.BackColor = System.Drawing.Color.White;
            this.buttonTest.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonTest.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonTest.ForeColor = System.Drawing.Color.Red;
            this.buttonTest.Location = new System.Drawing.Point(383, 276);
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.Size = new System.Drawing.Size(75, 75);
            this.buttonTest.TabIndex = 4;
            this.buttonTest.Tag = '9';
            this.buttonTest.Text = "Test";
            this.buttonTest.UseVisualStyleBackColor = false;
            this.buttonTest.Click += new System.EventHandler(this.buttonKey_Click);
            // 
            // buttonTape
            // 
            this.buttonTape.BackColor = System.Drawing.Color.White;
            this.buttonTape.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonTape.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonTape.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonTape.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonTape.ForeColor = System.Drawing.Color.Red;
            this.buttonTape.Location = new System.Drawing.Point(545, 276);
            this.buttonTape.Name = "buttonTape";
            this.buttonTape.Size = new System.Drawing.Size(75, 75);
            this.buttonTape.TabIndex = 5;
            this.buttonTape.Tag = '0';
            this.buttonTape.Text = "Tape";
            this.buttonTape.UseVisualStyleBackColor = false;
            this.buttonTape.Click += new System.EventHandler(this.buttonKey_Click);
            // 
            // buttonF1
            // 
            this.buttonF1.BackColor = System.Drawing.Color.LightGray;
            this.buttonF1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonF1.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonF1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonF1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonF1.ForeColor = System.Drawing.Color.FromArgb(47, 47, 47);
            this.buttonF1.Location = new System.Drawing.Point(22, 396);
            this.buttonF1.Name = "buttonF1";
            this.buttonF1.Size = new System.Drawing.Size(75, 75);
            this.buttonF1.TabIndex = 6;
            this.buttonF1.Tag = '1';
            this.buttonF1.Text = "F1";
            this.buttonF1.UseVisualStyleBackColor = false;
            this.buttonF1.Click += new System.EventHandler(this.buttonKey_Click);
            // 
            // buttonF2
            // 
            this.buttonF2.BackColor = System.Drawing.Color.LightGray;
            this.buttonF2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonF2.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonF2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonF2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonF2.ForeColor = System.Drawing.Color.FromArgb(47, 47, 47);
            this.buttonF2.Location = new System.Drawing.Point(135, 396);
            this.buttonF2.Name = "buttonF2";
            this.buttonF2.Size = new System.Drawing.Size(75, 75);
            this.buttonF2.TabIndex = 7;
            this.buttonF2.Tag = '2';
            this.buttonF2.Text = "F2";
            this.buttonF2.UseVisualStyleBackColor = false;
            this.buttonF2.Click += new System.EventHandler(this.buttonKey_Click);
            // 
            // buttonF3
            // 
            this.buttonF3.BackColor = System.Drawing.Color.LightGray;
            this.buttonF3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonF3.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonF3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonF3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonF3.ForeColor = System.Drawing.Color.FromArgb(47, 47, 47);
            this.buttonF3.Location = new System.Drawing.Point(250, 396);
            this.buttonF3.Name = "buttonF3";
            this.buttonF3.Size = new System.Drawing.Size(75, 75);
            this.buttonF3.TabIndex = 8;
            this.buttonF3.Tag = '3';
            this.buttonF3.Text = "F3";
            this.buttonF3.UseVisualStyleBackColor = false;
            this.buttonF3.Click += new System.EventHandler(this.buttonKey_Click);
            // 
            // buttonF4
            // 
            this.buttonF4.BackColor = System.Drawing.Color.LightGray;
            this.buttonF4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonF4.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonF4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonF4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonF4.ForeColor = System.Drawing.Color.FromArgb(47, 47, 47);
            this.buttonF4.Location = new System.Drawing.Point(22, 495);
            this.buttonF4.Name = "buttonF4";
            this.buttonF4.Size = new System.Drawing.Size(75, 75);
            this.buttonF4.TabIndex = 9;
            this.buttonF4.Tag = '4';
            this.buttonF4.Text = "F4";
            this.buttonF4.UseVisualStyleBackColor = false;
            this.buttonF4.Click += new System.EventHandler(this.buttonKey_Click);
            // 
            // buttonF5
            // 
            this.buttonF5.BackColor = System.Drawing.Color.LightGray;
            this.buttonF5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonF5.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonF5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonF5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonF5.ForeColor = System.Drawing.Color.FromArgb(47, 47, 47);
            this.buttonF5.Location = new System.Drawing.Point(135, 495);
            this.buttonF5.Name = "buttonF5";
            this.buttonF5.Size = new System.Drawing.Size(75, 75);
            this.buttonF5.TabIndex = 10;
            this.buttonF5.Tag = '5';
            this.buttonF5.Text = "F5";
            this.buttonF5.UseVisualStyleBackColor = false;
            this.buttonF5.Click += new System.EventHandler(this.buttonKey_Click);
            // 
            // buttonF6
            // 
            this.buttonF6.BackColor = System.Drawing.Color.LightGray;
            this.buttonF6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonF6.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonF6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonF6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonF6.ForeColor = System.Drawing.Color.FromArgb(47, 47, 47);
            this.buttonF6.Location = new System.Drawing.Point(250, 495);
            this.buttonF6.Name = "buttonF6";
            this.buttonF6.Size = new System.Drawing.Size(75, 75);
            this.buttonF6.TabIndex = 11;
            this.buttonF6.Tag = '6';
            this.buttonF6.Text = "F6";
            this.buttonF6.UseVisualStyleBackColor = false;
            this.buttonF6.Click += new System.EventHandler(this.buttonKey_Click);
            // 
            // buttonUp
            // 
            this.buttonUp.BackColor = System.Drawing.Color.Red;
            this.buttonUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonUp.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonUp.ForeColor = System.Drawing.Color.White;
            this.buttonUp.Location = new System.Drawing.Point(465, 366);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new System.Drawing.Size(75, 75);
            this.buttonUp.TabIndex = 12;
            this.buttonUp.Tag = 'i';
            this.buttonUp.Text = "▲";
            this.buttonUp.UseVisualStyleBackColor = false;
            this.buttonUp.Click += new System.EventHandler(this.buttonKey_Click);
            // 
            // buttonLeft
            // 
            this.buttonLeft.BackColor = System.Drawing.Color.Red;
            this.buttonLeft.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLeft.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonLeft.ForeColor = System.Drawing.Color.White;
            this.buttonLeft.Location = new System.Drawing.Point(384, 447);
            this.buttonLeft.Name = "buttonLeft";
            this.buttonLeft.Size = new System.Drawing.Size(75, 75);
            this.buttonLeft.TabIndex = 13;
            this.buttonLeft.Tag = 'j';
            this.buttonLeft.Text = "◄";
            this.buttonLeft.UseVisualStyleBackColor = false;
            this.buttonLeft.Click += new System.EventHandler(this.buttonKey_Click);
            // 
            // buttonRight
            // 
            this.buttonRight.BackColor = System.Drawing.Color.Red;
            this.buttonRight.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonRight.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRight.ForeColor = System.Drawing.Color.White;
            this.buttonRight.Location = new System.Drawing.Point(545, 447);
            this.buttonRight.Name = "buttonRight";
            this.buttonRight.Size = new System.Drawing.Size(75, 75);
            this.buttonRight.TabIndex = 14;
            this.buttonRight.Tag = 'k';
            this.buttonRight.Text = "►";
            this.buttonRight.UseVisualStyleBackColor = false;
            this.buttonRight.Click += new System.EventHandler(this.buttonKey_Click);
            // 
            // buttonDown
            // 
            this.buttonDown.BackColor = System.Drawing.Color.Red;
            this.buttonDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonDown.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDown.ForeColor = System.Drawing.Color.White;
            this.buttonDown.Location = new System.Drawing.Point(465, 528);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new System.Drawing.Size(75, 75);
            this.buttonDown.TabIndex = 15;
            this.buttonDown.Tag = 'm';
            this.buttonDown.Text = "▼";
            this.buttonDown.UseVisualStyleBackColor = false;
            this.buttonDown.Click += new System.EventHandler(this.buttonKey_Click);
            // 
            // timerPoll
            // 
            this.timerPoll.Interval = 60000;
            this.timerPoll.Tick += new System.EventHandler(this.timerPoll_Tick);
            // 
            // timerReconnect
            // 
            this.timerReconnect.Interval = 1000;
            this.timerReconnect.Tick += new System.EventHandler(this.timerReconnect_Tick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pictureBoxLCD);
            this.panel1.Controls.Add(this.buttonSetup);
            this.panel1.Controls.Add(this.buttonOperate);
            this.panel1.Controls.Add(this.buttonTest);
            this.panel1.Controls.Add(this.buttonTape);
            this.panel1.Controls.Add(this.buttonF1);
            this.panel1.Controls.Add(this.buttonF2);
            this.panel1.Controls.Add(this.buttonF3);
            this.panel1.Controls.Add(this.buttonF4);
            this.panel1.Controls.Add(this.buttonF5);
            this.panel1.Controls.Add(this.buttonF6);
            this.panel1.Controls.Add(this.buttonUp);
            this.panel1.Controls.Add(this.buttonLeft);
            this.panel1.Controls.Add(this.buttonRight);
            this.panel1.Controls.Add(this.buttonDown);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(677, 618);
            this.panel1.TabIndex = 0;
            // 
            // BC1060Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DarkGray;
            this.Controls.Add(this.panel1);
            this.Name = "BC1060Control";
            this.Size = new System.Drawing.Size(677, 618);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLCD)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxLCD;
        private BC1060Button buttonSetup;
        private BC1060Button buttonOperate;
        private BC1060Button buttonTest;
        private BC1060Button buttonTape;
        private BC1060Button buttonF1;
        private BC1060Button buttonF2;
        private BC1060Button buttonF3;
        private BC1060Button buttonF4;
        private BC1060Button buttonF5;
        private BC1060Button buttonF6;
        private BC1060Button buttonUp;
        private BC1060Button buttonLeft;
        private BC1060Button buttonRight;
        private BC1060Button buttonDown;
        private System.Windows.Forms.Timer timerPoll;
        private System.Windows.Forms.Timer timerReconnect;
        private System.Windows.Forms.Panel panel1;
    }
}
