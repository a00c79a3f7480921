using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comet3.UI;

namespace Comet3
{
    partial class Options
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button buttonBrowseDataFolder;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TextBox textBoxDataFolder;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton radioButtonChinese;
        private System.Windows.Forms.RadioButton radioButtonEnglish;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.RadioButton radioButtonTerminalLogOff;
        private System.Windows.Forms.RadioButton radioButtonTerminalLogFormatted;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.NumericUpDown numericUpDownTimeout;
        private System.Windows.Forms.RadioButton radioButtonTerminalLogRaw;
        private System.Windows.Forms.CheckBox checkBoxTerminalWordWrap;
        private System.Windows.Forms.Label label3;

        #region Styling constants

        private const int CardSpacing = 12;
        private const int TitleBarIconSize = 18;
        private const int RowHeight = 26;
        private const int FieldRowHeight = 32;
        private const int TimeoutFieldWidth = 96;
        private const int LanguageGap = 28;
        private const int ChoiceGlyphWidth = 22;
        private const int FooterGap = 10;

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(Options));
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkBoxTerminalWordWrap = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.numericUpDownTimeout = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.panel5 = new System.Windows.Forms.Panel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panel7 = new System.Windows.Forms.Panel();
            this.radioButtonTerminalLogOff = new System.Windows.Forms.RadioButton();
            this.radioButtonTerminalLogRaw = new System.Windows.Forms.RadioButton();
            this.radioButtonTerminalLogFormatted = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.radioButtonChinese = new System.Windows.Forms.RadioButton();
            this.radioButtonEnglish = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.textBoxDataFolder = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.buttonBrowseDataFolder = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeout)).BeginInit();
            this.panel4.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel6.SuspendLayout();
            this.SuspendLayout();
            //
            // panel1
            //
            this.panel1.Controls.Add(this.checkBoxTerminalWordWrap);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.panel8);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.panel7);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.radioButtonChinese);
            this.panel1.Controls.Add(this.radioButtonEnglish);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.label1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            //
            // checkBoxTerminalWordWrap
            //
            resources.ApplyResources(this.checkBoxTerminalWordWrap, "checkBoxTerminalWordWrap");
            this.checkBoxTerminalWordWrap.Name = "checkBoxTerminalWordWrap";
            this.checkBoxTerminalWordWrap.UseVisualStyleBackColor = true;
            //
            // label3
            //
            this.label3.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(80)))), ((int)(((byte)(120)))));
            this.label3.Name = "label3";
            //
            // panel8
            //
            this.panel8.Controls.Add(this.numericUpDownTimeout);
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            //
            // numericUpDownTimeout
            //
            resources.ApplyResources(this.numericUpDownTimeout, "numericUpDownTimeout");
            this.numericUpDownTimeout.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownTimeout.Name = "numericUpDownTimeout";
            this.numericUpDownTimeout.Value = new decimal(new int[] { 10, 0, 0, 0 });
            //
            // label5
            //
            this.label5.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(80)))), ((int)(((byte)(120)))));
            this.label5.Name = "label5";
            //
            // panel4
            //
            this.panel4.Controls.Add(this.buttonOK);
            this.panel4.Controls.Add(this.panel5);
            this.panel4.Controls.Add(this.buttonCancel);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            //
            // buttonOK
            //
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(80)))), ((int)(((byte)(120)))));
            this.buttonOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(80)))), ((int)(((byte)(120)))));
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            //
            // panel5
            //
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            //
            // buttonCancel
            //
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(80)))), ((int)(((byte)(120)))));
            this.buttonCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(80)))), ((int)(((byte)(120)))));
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            //
            // panel7
            //
            this.panel7.Controls.Add(this.radioButtonTerminalLogOff);
            this.panel7.Controls.Add(this.radioButtonTerminalLogRaw);
            this.panel7.Controls.Add(this.radioButtonTerminalLogFormatted);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            //
            // radioButtonTerminalLogOff
            //
            this.radioButtonTerminalLogOff.Checked = true;
            resources.ApplyResources(this.radioButtonTerminalLogOff, "radioButtonTerminalLogOff");
            this.radioButtonTerminalLogOff.Name = "radioButtonTerminalLogOff";
            this.radioButtonTerminalLogOff.TabStop = true;
            this.radioButtonTerminalLogOff.UseVisualStyleBackColor = true;
            this.radioButtonTerminalLogOff.CheckedChanged += new System.EventHandler(this.radioButtonTerminalLogOff_CheckedChanged);
            //
            // radioButtonTerminalLogRaw
            //
            resources.ApplyResources(this.radioButtonTerminalLogRaw, "radioButtonTerminalLogRaw");
            this.radioButtonTerminalLogRaw.Name = "radioButtonTerminalLogRaw";
            this.radioButtonTerminalLogRaw.UseVisualStyleBackColor = true;
            this.radioButtonTerminalLogRaw.CheckedChanged += new System.EventHandler(this.radioButtonTerminalLogRaw_CheckedChanged);
            //
            // radioButtonTerminalLogFormatted
            //
            resources.ApplyResources(this.radioButtonTerminalLogFormatted, "radioButtonTerminalLogFormatted");
            this.radioButtonTerminalLogFormatted.Name = "radioButtonTerminalLogFormatted";
            this.radioButtonTerminalLogFormatted.UseVisualStyleBackColor = true;
            this.radioButtonTerminalLogFormatted.CheckedChanged += new System.EventHandler(this.radioButtonTerminalLogOn_CheckedChanged);
            //
            // label4
            //
            this.label4.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(80)))), ((int)(((byte)(120)))));
            this.label4.Name = "label4";
            //
            // radioButtonChinese
            //
            resources.ApplyResources(this.radioButtonChinese, "radioButtonChinese");
            this.radioButtonChinese.ForeColor = System.Drawing.Color.Black;
            this.radioButtonChinese.Name = "radioButtonChinese";
            this.radioButtonChinese.UseVisualStyleBackColor = true;
            this.radioButtonChinese.Click += new System.EventHandler(this.radioButtonChinese_Click);
            //
            // radioButtonEnglish
            //
            resources.ApplyResources(this.radioButtonEnglish, "radioButtonEnglish");
            this.radioButtonEnglish.Checked = true;
            this.radioButtonEnglish.ForeColor = System.Drawing.Color.Black;
            this.radioButtonEnglish.Name = "radioButtonEnglish";
            this.radioButtonEnglish.TabStop = true;
            this.radioButtonEnglish.UseVisualStyleBackColor = true;
            this.radioButtonEnglish.Click += new System.EventHandler(this.radioButtonEnglish_Click);
            //
            // label2
            //
            this.label2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(80)))), ((int)(((byte)(120)))));
            this.label2.Name = "label2";
            //
            // panel2
            //
            this.panel2.Controls.Add(this.textBoxDataFolder);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.buttonBrowseDataFolder);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            //
            // textBoxDataFolder
            //
            resources.ApplyResources(this.textBoxDataFolder, "textBoxDataFolder");
            this.textBoxDataFolder.Name = "textBoxDataFolder";
            //
            // panel3
            //
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            //
            // buttonBrowseDataFolder
            //
            resources.ApplyResources(this.buttonBrowseDataFolder, "buttonBrowseDataFolder");
            this.buttonBrowseDataFolder.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(80)))), ((int)(((byte)(120)))));
            this.buttonBrowseDataFolder.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(80)))), ((int)(((byte)(120)))));
            this.buttonBrowseDataFolder.Name = "buttonBrowseDataFolder";
            this.buttonBrowseDataFolder.UseVisualStyleBackColor = true;
            this.buttonBrowseDataFolder.Click += new System.EventHandler(this.buttonBrowseDataFolder_Click);
            //
            // label1
            //
            this.label1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(80)))), ((int)(((byte)(120)))));
            this.label1.Name = "label1";
            //
            // panel6
            //
            this.panel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(80)))), ((int)(((byte)(120)))));
            this.panel6.Controls.Add(this.labelTitle);
            this.panel6.Controls.Add(this.buttonClose);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            this.panel6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GenericMouseDown);
            //
            // labelTitle
            //
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.ForeColor = System.Drawing.Color.White;
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GenericMouseDown);
            //
            // buttonClose
            //
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.FlatAppearance.BorderSize = 0;
            this.buttonClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Crimson;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonCancel_Click);
            //
            // Options
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel6);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Options";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeout)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region Options form restyle (applied at runtime so the designer stays loadable)

        private void ApplyOptionsStyle()
        {
            StyleTitleBar();

            panel1.BackColor = Color.White;
            panel1.Padding = new Padding(16, 12, 16, 0);

            StyleFields();
            BuildFooter();
            BuildCards();
        }

        // Widen the window to fit its content and footer, then size its height
        // to the stacked cards, keeping it on the working area.
        private void FitOptionsWindow()
        {
            int chromeWidth = Width - ClientSize.Width;
            int requiredWidth = Math.Max(RequiredContentWidth(), RequiredFooterWidth());
            if (ClientSize.Width < requiredWidth)
                Width = requiredWidth + chromeWidth;

            panel1.PerformLayout();
            int stackedHeight = panel1.Controls.Cast<Control>()
                .Where(c => c.Visible && c.Dock == DockStyle.Top)
                .Sum(c => c.Height);
            int chromeHeight = Height - ClientSize.Height;
            int contentHeight = panel6.Height + panel1.Padding.Vertical + stackedHeight + panel4.Height;
            var workingArea = Screen.FromControl(this).WorkingArea;
            Height = Math.Min(contentHeight + chromeHeight, workingArea.Height);
            if (Bottom > workingArea.Bottom)
                Top = Math.Max(workingArea.Top, workingArea.Bottom - Height);
        }

        private int RequiredContentWidth()
        {
            int widestChoice = 0;
            foreach (var choice in AllDescendants(this).OfType<ButtonBase>())
            {
                if ((choice is RadioButton || choice is CheckBox) && !string.IsNullOrEmpty(choice.Text))
                    widestChoice = Math.Max(widestChoice, TextRenderer.MeasureText(choice.Text, choice.Font).Width + ChoiceGlyphWidth);
            }
            return widestChoice + 24 + 32;
        }

        private int RequiredFooterWidth()
        {
            int otherButtonsWidth = panel4.Controls.OfType<Button>()
                .Where(b => b != buttonOK && b != buttonCancel)
                .Sum(b => b.PreferredSize.Width);
            return 32 + otherButtonsWidth + FooterGap + Theme.ActionButtonSize.Width + FooterGap + Theme.ActionButtonSize.Width;
        }

        private void StyleTitleBar()
        {
            panel6.BackColor = Theme.Navy;
            labelTitle.ForeColor = Color.White;
            buttonClose.Image = AppIcons.Get(AppIcons.Glyph.Close, TitleBarIconSize, Color.White);
            buttonClose.Text = string.Empty;
            buttonClose.FlatStyle = FlatStyle.Flat;
            buttonClose.FlatAppearance.BorderSize = 0;
            buttonClose.BackColor = Theme.Navy;
            buttonClose.FlatAppearance.MouseOverBackColor = Color.Crimson;
            buttonClose.UseVisualStyleBackColor = false;
            buttonClose.Cursor = Cursors.Hand;
        }

        private void StyleFields()
        {
            PageStyle.StyleInput(textBoxDataFolder);
            panel2.Height = FieldRowHeight;
            panel2.BackColor = Theme.CardBg;

            PageStyle.StyleSecondary(buttonBrowseDataFolder);
            buttonBrowseDataFolder.Text = Properties.Resources.Options_Browse;
            buttonBrowseDataFolder.AutoSize = true;
            buttonBrowseDataFolder.AutoSizeMode = AutoSizeMode.GrowAndShrink;

            PageStyle.StyleInput(numericUpDownTimeout);
            numericUpDownTimeout.Width = TimeoutFieldWidth;
            panel8.Height = FieldRowHeight;
            panel8.BackColor = Theme.CardBg;

            foreach (var choice in new ButtonBase[] { radioButtonEnglish, radioButtonChinese,
                radioButtonTerminalLogFormatted, radioButtonTerminalLogRaw, radioButtonTerminalLogOff })
            {
                PageStyle.StyleChoice(choice);
                choice.Image = null;
            }

            panel7.BackColor = Theme.CardBg;
            foreach (var radio in panel7.Controls.OfType<RadioButton>())
                radio.Height = RowHeight;
            panel7.Height = panel7.Controls.OfType<RadioButton>().Count() * RowHeight;

            PageStyle.StyleChoice(checkBoxTerminalWordWrap);
            checkBoxTerminalWordWrap.Height = RowHeight;

            // The section labels are shown as card headings instead.
            foreach (var heading in SectionHeadings)
                heading.Visible = false;
        }

        private Label[] SectionHeadings => new[] { label1, label2, label4, label5, label3 };

        // Group each section's controls into a card under its heading.
        private void BuildCards()
        {
            var layoutOrder = new[]
            {
                (heading: label1, content: new Control[] { panel2 }),
                (heading: label2, content: new Control[] { BuildLanguageRow() }),
                (heading: label4, content: new Control[] { panel7 }),
                (heading: label5, content: new Control[] { panel8 }),
                (heading: label3, content: TerminalContent()),
            };

            var cards = new List<Panel>();
            foreach (var section in layoutOrder)
            {
                var card = PageStyle.NewCard(null);
                foreach (var control in section.content)
                {
                    panel1.Controls.Remove(control);
                    control.Dock = DockStyle.Top;
                    card.Controls.Add(control);
                }
                PageStyle.AddSectionHeading(card, section.heading.Text, 8);
                cards.Add(card);
            }

            // Stack the cards top-down, each followed by a gap.
            foreach (var card in Enumerable.Reverse(cards))
            {
                var gap = new Panel
                {
                    Dock = DockStyle.Top,
                    Height = CardSpacing,
                    BackColor = Color.White,
                    Margin = new Padding(0),
                };
                panel1.Controls.Add(gap);
                panel1.Controls.Add(card);
            }
        }

        // The language pair shares one card row: English / Chinese side by side.
        private Control BuildLanguageRow()
        {
            var row = new FlowLayoutPanel
            {
                Dock = DockStyle.Top,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                WrapContents = false,
                FlowDirection = FlowDirection.LeftToRight,
                BackColor = Theme.CardBg,
                Margin = new Padding(0),
            };
            foreach (var radio in new[] { radioButtonEnglish, radioButtonChinese })
            {
                panel1.Controls.Remove(radio);
                radio.Dock = DockStyle.None;
                radio.AutoSize = true;
                radio.Margin = new Padding(0, 0, LanguageGap, 0);
                row.Controls.Add(radio);
            }
            return row;
        }

        // The terminal color rows move into the Terminal card; each swatch gets
        // an outline and a hex readout.
        private Control[] TerminalContent()
        {
            var colorRows = new[] { _swatchTerminalTextColor.Parent, _swatchTerminalBackColor.Parent }.Distinct().ToArray();
            foreach (var row in colorRows)
            {
                row.BackColor = Theme.CardBg;
                row.Padding = new Padding(0);
                foreach (var label in row.Controls.OfType<Label>())
                {
                    label.Font = PageStyle.BodyFont;
                    label.ForeColor = Theme.Ink;
                    label.BackColor = Theme.CardBg;
                }
            }
            StyleSwatch(_swatchTerminalTextColor);
            StyleSwatch(_swatchTerminalBackColor);

            return panel1.Controls.Cast<Control>()
                .Where(c => c == checkBoxTerminalWordWrap || colorRows.Contains(c))
                .OrderBy(panel1.Controls.GetChildIndex)
                .ToArray();
        }

        private static void StyleSwatch(Button swatch)
        {
            swatch.FlatAppearance.BorderSize = 1;
            swatch.FlatAppearance.BorderColor = Theme.FieldBorder;
            AddHexReadout(swatch);
        }

        // Shows the swatch color as #RRGGBB and keeps it current.
        private static void AddHexReadout(Button swatch)
        {
            var readout = new Label
            {
                Dock = DockStyle.Left,
                Width = 90,
                TextAlign = ContentAlignment.MiddleLeft,
                Font = new Font("Consolas", 8.5f),
                ForeColor = Theme.MutedGray,
                BackColor = Theme.CardBg,
                Padding = new Padding(10, 0, 0, 0),
            };
            Refresh(null, EventArgs.Empty);
            swatch.BackColorChanged += Refresh;
            var row = swatch.Parent;
            row.Controls.Add(readout);
            row.Controls.SetChildIndex(readout, 0); // Left-docked: tucks in right of the swatch
            void Refresh(object? sender, EventArgs e)
                => readout.Text = $"#{swatch.BackColor.R:X2}{swatch.BackColor.G:X2}{swatch.BackColor.B:X2}";
        }

        // Action bar at the bottom of the window.
        private void BuildFooter()
        {
            panel4.BackColor = Color.White;
            panel4.Padding = new Padding(0, 0, 0, CardSpacing);
            panel4.Height = Theme.ActionButtonSize.Height + CardSpacing;

            var actions = new FlowLayoutPanel
            {
                Dock = DockStyle.Right,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                WrapContents = false,
                FlowDirection = FlowDirection.LeftToRight,
                BackColor = Color.White,
                Margin = new Padding(0),
            };
            PageStyle.StylePrimary(buttonOK, Theme.ActionButtonSize);
            PageStyle.StyleDismiss(buttonCancel, Theme.ActionButtonSize);
            buttonOK.Margin = new Padding(0, 0, FooterGap, 0);
            buttonCancel.Margin = new Padding(0);
            panel4.Controls.Remove(buttonOK);
            panel4.Controls.Remove(buttonCancel);
            actions.Controls.Add(buttonOK);
            actions.Controls.Add(buttonCancel);
            panel4.Controls.Add(actions);
            panel5.Visible = false;

            // Remaining footer buttons get the secondary style.
            foreach (var button in panel4.Controls.OfType<Button>())
            {
                PageStyle.StyleSecondary(button);
                button.AutoSize = true;
                button.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            }
        }

        #endregion
    }
}
