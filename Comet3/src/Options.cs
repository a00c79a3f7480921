/*
 * Shows a borderless options dialog that loads the current settings, lets the user edit them, and
 * hands the edited values back through read-only properties once OK passes validation. The
 * constructor runs in a fixed order: designer controls, fonts, the extra tour button and color
 * rows, then the runtime restyle, which regroups all of them into cards. OnLoad then widens and
 * sizes the window to fit. Log mode and language are written to the saved settings as soon as they
 * change, so Cancel does not undo them; the other values are only committed on OK.
 */
using Comet3.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Comet3
{
    public partial class Options : Form
    {
        /// <summary>
        /// Win32 message and hit-test codes; WndProc uses WM_NCHITTEST, HT_CLIENT and HT_CAPTION.
        /// </summary>
        public const int WM_VSCROLL = 277;
        public const int SB_BOTTOM = 7;
        public const int WM_NCLBUTTONDOWN = 161;
        public const int HT_CAPTION = 0x2;
        public const int HT_CLIENT = 0x1;
        public const int WM_NCHITTEST = 0x84;
        /// <summary>
        /// Each swatch's BackColor holds the chosen color until OK copies it out; both must exist
        /// before ApplyOptionsStyle, because TerminalContent reads their Parent rows.
        /// </summary>
        private System.Windows.Forms.Button _swatchTerminalTextColor;
        private System.Windows.Forms.Button _swatchTerminalBackColor;

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "LockWindowUpdate")]
        public static extern bool LockWindowUpdate(IntPtr hWndLock);

        protected override void WndProc(ref Message m)
        {
            // The base call must run first so m.Result holds Windows' own hit-test answer before
            // it is rewritten.
            base.WndProc(ref m);
            // Bare form surface that answers HT_CLIENT is reported as caption, so dragging it
            // moves the window; child controls get their own hit tests and are unaffected.
            if (m.Msg == WM_NCHITTEST)
                if ((int)m.Result == HT_CLIENT)
                    m.Result = (IntPtr)HT_CAPTION;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // FormBorderStyle.None leaves the window without a frame; this adds the
                // sizing-frame style back.
                cp.Style |= 0x40000; // WS_THICKFRAME
                return cp;
            }
        }

        /// <summary>
        /// The title panel and its label cover the form surface, so the caption rewrite in WndProc
        /// never reaches them; their MouseDown events start the drag instead.
        /// </summary>
        private void GenericMouseDown(object sender, MouseEventArgs e) => WindowDrag.Begin(this, e);

        #region ========== Control ==========

        /// <summary>
        /// Data folder and timeout are seeded by the constructor; word wrap and both colors keep
        /// their default values until OK succeeds.
        /// </summary>
        public string SelectedDataFolderPath { get; private set; }
        public int IdleTimeout { get; private set; }
        public bool TerminalWordWrap { get; private set; }
        public System.Drawing.Color TerminalTextColor { get; private set; }
        public System.Drawing.Color TerminalBackColor { get; private set; }
        public bool RelaunchTourRequested { get; private set; }

        public Options(string currentDataFolderPath)
        {
            InitializeComponent();
            initializeFonts();
            // Both additions must come before ApplyOptionsStyle: buttonOK.Parent is still the
            // footer panel here, BuildFooter restyles every button left in it, and TerminalContent
            // moves the new color rows into the Terminal card.
            AddShowTourButton();
            AddTerminalColorRows();
            ApplyOptionsStyle();

            textBoxDataFolder.Text = currentDataFolderPath;
            SelectedDataFolderPath = currentDataFolderPath;

            // NumericUpDown throws if the stored value lies outside its range, whose minimum is 1.
            numericUpDownTimeout.Value = Properties.Settings.Default.IdleTimeout;
            IdleTimeout = Properties.Settings.Default.IdleTimeout;

            checkBoxTerminalWordWrap.Checked = Properties.Settings.Default.TerminalWordWrap;
            SyncLanguageRadioButtons();

            // Setting Checked on Formatted or Raw fires its CheckedChanged handler, which saves
            // the same mode back. Any other value leaves the designer's Off choice checked, so no
            // event fires and nothing is saved.
            switch (Properties.Settings.Default.TerminalLogMode)
            {
                case 1: radioButtonTerminalLogFormatted.Checked = true; break;
                case 2: radioButtonTerminalLogRaw.Checked = true;       break;
                default: radioButtonTerminalLogOff.Checked = true;      break;
            }
        }

        private void initializeFonts()
        {
            // The section labels are hidden later, but their Text is reused for the card headings.
            labelTitle.Font   = CustomFonts.Book(20);
            label1.Font       = CustomFonts.Book(12);
            label2.Font       = CustomFonts.Book(12);
            label4.Font       = CustomFonts.Book(12);
            label5.Font       = CustomFonts.Book(12);
            label3.Font       = CustomFonts.Book(12);

            radioButtonEnglish.Font              = CustomFonts.Light(10);
            radioButtonChinese.Font              = CustomFonts.Light(10);
            radioButtonTerminalLogOff.Font       = CustomFonts.Light(10);
            radioButtonTerminalLogFormatted.Font = CustomFonts.Light(10);
            radioButtonTerminalLogRaw.Font       = CustomFonts.Light(10);
            checkBoxTerminalWordWrap.Font        = CustomFonts.Light(10);

            buttonOK.Font     = CustomFonts.Book(12);
            buttonCancel.Font = CustomFonts.Book(12);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs after the constructor's restyle, so measurements see the final card layout;
            // FitOptionsWindow then settles width and height.
            EnsureOptionTextFits();
            FitOptionsWindow();
        }

        private void EnsureOptionTextFits()
        {
            int requiredClientWidth = 0;
            foreach (var c in AllDescendants(this))
            {
                if (c is RadioButton || c is CheckBox || c is Label)
                {
                    int left = 0;
                    // Adds the Left of the control and of each ancestor up to the form, giving its
                    // x position in the client area.
                    for (Control p = c; p != null && p != this; p = p.Parent)
                        left += p.Left;
                    int preferred = c.GetPreferredSize(Size.Empty).Width;
                    requiredClientWidth = Math.Max(requiredClientWidth, left + preferred);
                }
            }

            // Example: a label 36 px in with preferred width 300 needs 336 + 12 = 348; a 320 px
            // client area gives widthNeeded 28. The new width is capped at the working area, then
            // the window is shifted left if it runs off the right edge.
            int widthNeeded = requiredClientWidth + 12 - ClientSize.Width;
            if (widthNeeded > 0)
            {
                var workingArea = Screen.FromControl(this).WorkingArea;
                Width = Math.Min(Width + widthNeeded, workingArea.Width);
                if (Right > workingArea.Right)
                    Left = Math.Max(workingArea.Left, workingArea.Right - Width);
            }
        }

        /// <summary>
        /// Recursive depth-first walk that yields each control before its own children.
        /// </summary>
        private static IEnumerable<Control> AllDescendants(Control root)
        {
            foreach (Control child in root.Controls)
            {
                yield return child;
                foreach (var descendant in AllDescendants(child))
                    yield return descendant;
            }
        }

        private void AddShowTourButton()
        {
            var showTourButton = new Button
            {
                Text = Properties.Resources.Options_ShowTour,
                FlatStyle = FlatStyle.Flat,
                ForeColor = Color.FromArgb(44, 80, 120),
                Font = CustomFonts.Book(10),
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                Padding = new Padding(8, 4, 8, 4),
                Dock = DockStyle.Left,
                UseVisualStyleBackColor = true,
            };
            showTourButton.FlatAppearance.BorderColor = Color.FromArgb(44, 80, 120);
            // The tour request closes with Cancel, so none of the edited values are committed.
            showTourButton.Click += (_, _) =>
            {
                RelaunchTourRequested = true;
                DialogResult = DialogResult.Cancel;
                Close();
            };

            buttonOK.Parent.Controls.Add(showTourButton);
        }

        private void AddTerminalColorRows()
        {
            // Swatches start from the saved colors; MakeColorRow places each one beside its label.
            _swatchTerminalTextColor = MakeColorSwatch(Properties.Settings.Default.TerminalTextColor);
            _swatchTerminalBackColor = MakeColorSwatch(Properties.Settings.Default.TerminalBackColor);
            var rowText = MakeColorRow(Properties.Resources.Options_TerminalTextColor, _swatchTerminalTextColor);
            var rowBack = MakeColorRow(Properties.Resources.Options_TerminalBackColor, _swatchTerminalBackColor);

            panel1.Controls.Add(rowText);
            panel1.Controls.Add(rowBack);
            // Indexes 0 and 1 put the text row above the back row; TerminalContent later orders
            // the Terminal card by these indexes.
            panel1.Controls.SetChildIndex(rowBack, 0);
            panel1.Controls.SetChildIndex(rowText, 1);
            // Each row is 30 px, so the form grows by 60; FitOptionsWindow recomputes Height on
            // load anyway.
            this.Height += rowText.Height + rowBack.Height;
        }

        private Button MakeColorSwatch(Color initialColor)
        {
            var swatch = new Button
            {
                Dock = DockStyle.Left,
                Width = 48,
                BackColor = initialColor,
                FlatStyle = FlatStyle.Flat,
                Cursor = Cursors.Hand,
            };
            swatch.FlatAppearance.BorderColor = Color.FromArgb(44, 80, 120);
            // The dialog opens on the current swatch color, and only OK replaces it; the swatch's
            // BackColorChanged event then refreshes its hex readout.
            swatch.Click += (_, _) =>
            {
                using var colorDialog = new ColorDialog { Color = swatch.BackColor, FullOpen = true };
                if (colorDialog.ShowDialog(this) == DialogResult.OK)
                    swatch.BackColor = colorDialog.Color;
            };
            return swatch;
        }

        private Panel MakeColorRow(string labelText, Button swatch)
        {
            var row = new Panel
            {
                Dock = DockStyle.Top,
                Height = 30,
                BackColor = Color.White,
                Padding = new Padding(5, 4, 5, 4),
            };

            var label = new Label
            {
                Text = labelText,
                Dock = DockStyle.Left,
                Width = 170,
                TextAlign = System.Drawing.ContentAlignment.MiddleLeft,
                BackColor = Color.White,
                Font = CustomFonts.Light(10),
            };

            // The label is added after the swatch, so it docks first and sits at the left edge
            // with the swatch to its right.
            row.Controls.Add(swatch);
            row.Controls.Add(label);
            return row;
        }

        private void buttonBrowseDataFolder_Click(object sender, EventArgs e)
        {
            using (var folderDialog = new FolderBrowserDialog())
            {
                // The dialog is seeded only when the text names an existing directory; cancelling
                // leaves the text unchanged.
                if (!string.IsNullOrWhiteSpace(textBoxDataFolder.Text) && System.IO.Directory.Exists(textBoxDataFolder.Text))
                    folderDialog.SelectedPath = textBoxDataFolder.Text;

                if (folderDialog.ShowDialog(this) == DialogResult.OK)
                    textBoxDataFolder.Text = folderDialog.SelectedPath;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Trimming means "  D:\Work  " is checked and stored as "D:\Work"; blank or missing
            // folders show a warning and keep the dialog open.
            string selectedFolder = textBoxDataFolder.Text.Trim();
            if (string.IsNullOrWhiteSpace(selectedFolder))
            {
                MessageBox.Show(Properties.Resources.Options_NoDataFolder, Properties.Resources.Options_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (!System.IO.Directory.Exists(selectedFolder))
            {
                MessageBox.Show(Properties.Resources.Options_DataFolderMissing, Properties.Resources.Options_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Log mode and language are absent here because their handlers already saved them.
            SelectedDataFolderPath    = selectedFolder;
            IdleTimeout               = (int)numericUpDownTimeout.Value;
            TerminalWordWrap          = checkBoxTerminalWordWrap.Checked;
            TerminalTextColor         = _swatchTerminalTextColor.BackColor;
            TerminalBackColor         = _swatchTerminalBackColor.BackColor;
            this.DialogResult         = DialogResult.OK;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Shared by Cancel and the title-bar close button; the properties keep the values the
            // constructor gave them.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void radioButtonTerminalLogOff_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for the radio losing its check as well, so only the newly
            // selected one writes the mode.
            if (radioButtonTerminalLogOff.Checked)
            {
                Properties.Settings.Default.TerminalLogMode = 0;
                Properties.Settings.Default.Save();
            }
        }

        private void radioButtonTerminalLogOn_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonTerminalLogFormatted.Checked)
            {
                Properties.Settings.Default.TerminalLogMode = 1;
                Properties.Settings.Default.Save();
            }
        }

        private void radioButtonTerminalLogRaw_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonTerminalLogRaw.Checked)
            {
                Properties.Settings.Default.TerminalLogMode = 2;
                Properties.Settings.Default.Save();
            }
        }

        private void radioButtonEnglish_Click(object sender, EventArgs e)
        {
            // Clicking the current language does nothing. Otherwise Yes saves the setting,
            // restarts, and ends this process at once; No calls SyncLanguageRadioButtons to move
            // the check back, since the click has already moved it.
            if (Properties.Settings.Default.Language == "en-US") return;
            var result = MessageBox.Show(Properties.Resources.Restart_Prompt, Properties.Resources.Restart_Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {
                Properties.Settings.Default.Language = "en-US";
                Properties.Settings.Default.Save();
                Application.Restart();
                Environment.Exit(0);
            }
            else
            {
                SyncLanguageRadioButtons();
            }
        }

        private void radioButtonChinese_Click(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.Language == "zh-Hans") return;
            var result = MessageBox.Show(Properties.Resources.Restart_Prompt, Properties.Resources.Restart_Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {
                Properties.Settings.Default.Language = "zh-Hans";
                Properties.Settings.Default.Save();
                Application.Restart();
                Environment.Exit(0);
            }
            else
            {
                SyncLanguageRadioButtons();
            }
        }

        private void SyncLanguageRadioButtons()
        {
            // Any value other than "zh-Hans", including null or empty, shows English as checked.
            switch (Properties.Settings.Default.Language)
            {
                case "zh-Hans": radioButtonChinese.Checked = true; break;
                default:        radioButtonEnglish.Checked = true;  break;
            }
        }
        #endregion
    }
}
