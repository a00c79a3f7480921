using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Comet3.User_Controls
{
    /// <summary>
    /// The terminal: a transcript of received text, sent commands and status lines, over an input
    /// line. In line mode Enter submits the line; in character mode every key goes out as typed
    /// and the instrument's echo shows what arrived. Word wrap and colours follow the settings
    /// that Options edits.
    /// </summary>
    public class TerminalControl : UserControl
    {
        private static readonly Color SentColor = Color.Yellow;
        private static readonly Color InfoColor = Color.DodgerBlue;

        private readonly RichTextBox _transcript;
        private readonly TextBox _input;
        private bool _isLocked;

        public TerminalControl()
        {
            _transcript = new RichTextBox
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                BorderStyle = BorderStyle.None,
                ScrollBars = RichTextBoxScrollBars.Both,
                HideSelection = false,
                TabStop = false
            };
            _input = new TextBox
            {
                Dock = DockStyle.Bottom,
                BorderStyle = BorderStyle.FixedSingle
            };
            _input.KeyDown += Input_KeyDown;
            _input.KeyPress += Input_KeyPress;

            Font = new Font(FontFamily.GenericMonospace, 10F);
            Controls.Add(_transcript);
            Controls.Add(_input);

            ApplySettings();
            Properties.Settings.Default.PropertyChanged += Settings_PropertyChanged;
        }

        /// <summary>A line typed and confirmed with Enter (line mode).</summary>
        public event EventHandler<string> CommandSubmitted;

        /// <summary>The characters of one key press (character mode): Enter gives "\r", Esc "\x1b".</summary>
        public event EventHandler<string> KeyTyped;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CharacterMode { get; private set; }

        /// <summary>True while something else holds the shared transport: typing sends nothing.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsLocked
        {
            get => _isLocked;
            set
            {
                _isLocked = value;
                _input.ReadOnly = value;
            }
        }

        public void SetCharacterMode(bool enabled)
        {
            CharacterMode = enabled;
            _input.Clear();
        }

        public void WriteSent(string text) => Append(text + Environment.NewLine, SentColor);

        public void WriteReceived(string text) => Append(text, _transcript.ForeColor);

        public void WriteInfo(string text) => Append(text, InfoColor);

        public void FocusInput() => _input.Focus();

        public void ClearTerminal() => _transcript.Clear();

        public string GetAllText() => _transcript.Text;

        private void Append(string text, Color color) => Helpers.RichTextBoxHelper.AppendColoredText(_transcript, text, color);

        private void Input_KeyDown(object sender, KeyEventArgs e)
        {
            if (CharacterMode || e.KeyCode != Keys.Enter)
            {
                return;
            }

            // Enter never reaches the text box, so it does not beep or add a line.
            e.SuppressKeyPress = true;
            if (IsLocked)
            {
                return;
            }

            string line = _input.Text;
            _input.Clear();
            CommandSubmitted?.Invoke(this, line);
        }

        private void Input_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!CharacterMode)
            {
                return;
            }

            // Nothing is typed into the box; the instrument's echo shows in the transcript.
            e.Handled = true;
            if (!IsLocked)
            {
                KeyTyped?.Invoke(this, e.KeyChar.ToString());
            }
        }

        private void Settings_PropertyChanged(object sender, PropertyChangedEventArgs e) => ApplySettings();

        private void ApplySettings()
        {
            var settings = Properties.Settings.Default;
            _transcript.WordWrap = settings.TerminalWordWrap;
            _transcript.ForeColor = settings.TerminalTextColor;
            _transcript.BackColor = settings.TerminalBackColor;
            _input.ForeColor = settings.TerminalTextColor;
            _input.BackColor = settings.TerminalBackColor;
            BackColor = settings.TerminalBackColor;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Properties.Settings.Default.PropertyChanged -= Settings_PropertyChanged;
            }
            base.Dispose(disposing);
        }
    }
}
