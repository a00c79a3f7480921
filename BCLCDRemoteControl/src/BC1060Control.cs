using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace BCLCDRemoteControl
{
    /// <summary>
    /// Remote LCD and keypad of the BC 1060 (also used for the C-12 and ES-405). The host hands
    /// the instrument's output to TxSioOutputByte and sends every UserKeyPressed character to the
    /// instrument.
    /// </summary>
    [ToolboxItem(true)]
    public partial class BC1060Control : UserControl
    {
        #region Interface Status Events
        /// <summary> Interface application statuses </summary>
        public enum EventStatus : int
        {
            INIT = -1, STARTING = 0, ONLINE = 1, ONLINEFAILED = 2, STOPPED = 3, OFFLINE = 4
        }
        public event EventHandler<StatusEvent> EStatus;

        /// <summary> Display current status of object </summary>
        public EventStatus currentStatus = EventStatus.INIT;

        /// <summary> Set status and raise an event with the status name, e.g. "ONLINEFAILED" </summary>
        private void SetStatus(EventStatus e)
        {
            currentStatus = e;
            EStatus?.Invoke(this, new StatusEvent(e.ToString()));
        }
        #endregion
        #region Module Delegates
        /// <summary>
        /// Each event carries one key code. The BC 1060's own key codes are not in this code, so
        /// the keypad sends the codes of the LCD keypad in RemoteControl: '1' to '6' for F1-F6,
        /// '7', '8', '9' and '0' for setup, operate, test and tape, 'i', 'j', 'k' and 'm' for the
        /// arrows, 't' for the minute poll, plus the start and stop sequences.
        /// </summary>
        public event EventHandler<CommandEventArgs> UserKeyPressed;

        /// <summary> Interpret received bytes and show the resulting screen </summary>
        /// <param name="data"> Bytes as received; each byte is the char of the same code </param>
        public void TxSioOutputByte(byte[] data)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => TxSioOutputByte(data)));
                return;
            }
            foreach (byte b in data)
            {
                ProcessData((char)b);
            }
            ShowScreen();
        }
        #endregion
        #region Private Local Variables
        /// <summary> Display size: as the LCD in RemoteControl, 40 characters by 8 rows </summary>
        private const int Columns = 40, Rows = 8;
        private const char ESC = (char)0x1B;
        private const char CR = (char)0x0D;
        private const char LF = (char)0x0A;

        private readonly char[,] screen = new char[Rows, Columns];
        private readonly bool[,] inverse = new bool[Rows, Columns];
        private int row, column;
        private bool IsTextInverted;

        /// <summary> Where the parser is: plain text, after ESC, after ESC ( or ESC ), after ESC [ </summary>
        private enum ParseState { Text, Escape, Charset, Command }
        private ParseState state = ParseState.Text;
        private readonly StringBuilder commandParameters = new StringBuilder();

        private DateTime lastCharReceived;
        private int StartingRetries;
        private const int StartingRetriesLimit = 3;
        #endregion

        /// <summary> Create this object </summary>
        public BC1060Control()
        {
            InitializeComponent();
            ClearScreen(0, 0);
            ShowScreen();
        }

        #region Data processing
        /// <summary> Take a received character and apply it to the screen </summary>
        private void ProcessData(char c)
        {
            lastCharReceived = DateTime.Now;
            if (currentStatus == EventStatus.STARTING)
            {
                SetStatus(EventStatus.ONLINE);
            }
            // The instrument has answered: the silence watchdog is only for the start.
            timerReconnect.Enabled = false;

            switch (state)
            {
                case ParseState.Escape:
                    state = c == '[' ? ParseState.Command : (c == '(' || c == ')') ? ParseState.Charset : ParseState.Text;
                    commandParameters.Clear();
                    return;
                case ParseState.Charset:
                    // Character set selection (Esc(B, Esc)3 ...): nothing to show.
                    state = ParseState.Text;
                    return;
                case ParseState.Command:
                    if (char.IsDigit(c) || c == ';')
                    {
                        commandParameters.Append(c);
                        return;
                    }
                    RunCommand(c, commandParameters.ToString().Split(';'));
                    state = ParseState.Text;
                    return;
            }

            switch (c)
            {
                case ESC: state = ParseState.Escape; break;
                case CR: column = 0; break;
                case LF: row = Math.Min(row + 1, Rows - 1); break;
                // Box characters, mapped as in RemoteControl
                case (char)0xB3: WriteToScreen((char)0x2502); break;
                case (char)0xBF: WriteToScreen((char)0x25BC); break;
                case (char)0xD9: WriteToScreen((char)0x25B2); break;
                default:
                    if (c >= ' ')
                    {
                        WriteToScreen(c);
                    }
                    break;
            }
        }

        /// <summary> Run a command Esc[p1;p2x </summary>
        private void RunCommand(char command, string[] parameters)
        {
            int first = Number(parameters, 0);
            switch (command)
            {
                case 'H':
                case 'f':
                    {
                        /// Cursor to row;column (from 1) - command: Esc[r;cH
                        row = Math.Min(Math.Max(first, 1), Rows) - 1;
                        column = Math.Min(Math.Max(Number(parameters, 1), 1), Columns) - 1;
                        // As in RemoteControl, Esc[1;1 starts a new frame and clears the display.
                        if (row == 0 && column == 0)
                        {
                            ClearScreen(0, 0);
                        }
                        break;
                    }
                case 'J':
                    /// Clear from the cursor to the end, or all with 2 - command: Esc[J, Esc[2J
                    if (first == 2) ClearScreen(0, 0); else ClearScreen(row, column);
                    break;
                case 'm':
                    /// Inverse text on - command: Esc[7m; normal text - command: Esc[m or Esc[0m
                    foreach (string p in parameters)
                    {
                        if (p == "7") IsTextInverted = true;
                        else if (p == "" || p == "0") IsTextInverted = false;
                    }
                    break;
            }
        }

        /// <summary> Parameter i of a command, 0 when absent or not a number </summary>
        private static int Number(string[] parameters, int i)
        {
            return i < parameters.Length && int.TryParse(parameters[i], out int n) ? n : 0;
        }

        /// <summary> Write character to the screen at the cursor; past column 40 it is dropped </summary>
        private void WriteToScreen(char c)
        {
            if (column >= Columns)
            {
                return;
            }
            screen[row, column] = c;
            inverse[row, column] = IsTextInverted;
            column++;
        }

        /// <summary> Blank the screen from the given position to the end </summary>
        private void ClearScreen(int fromRow, int fromColumn)
        {
            for (int r = fromRow; r < Rows; r++)
            {
                for (int c = r == fromRow ? fromColumn : 0; c < Columns; c++)
                {
                    screen[r, c] = ' ';
                    inverse[r, c] = false;
                }
            }
        }

        /// <summary> Show the screen: its text becomes the display's Text, and the display repaints </summary>
        private void ShowScreen()
        {
            var text = new StringBuilder();
            for (int r = 0; r < Rows; r++)
            {
                for (int c = 0; c < Columns; c++)
                {
                    text.Append(screen[r, c]);
                }
                if (r < Rows - 1)
                {
                    text.Append('\n');
                }
            }
            pictureBoxLCD.Text = text.ToString();
            pictureBoxLCD.Invalidate();
        }

        /// <summary> Paint the screen as a 40 by 8 grid of cells, inverse cells in swapped colours </summary>
        private void pictureBoxLCD_Paint(object sender, PaintEventArgs e)
        {
            float width = pictureBoxLCD.ClientSize.Width / (float)Columns;
            float height = pictureBoxLCD.ClientSize.Height / (float)Rows;
            using (var inverseBack = new SolidBrush(pictureBoxLCD.ForeColor))
            using (var normalText = new SolidBrush(pictureBoxLCD.ForeColor))
            using (var inverseText = new SolidBrush(pictureBoxLCD.BackColor))
            {
                for (int r = 0; r < Rows; r++)
                {
                    for (int c = 0; c < Columns; c++)
                    {
                        var cell = new RectangleF(c * width, r * height, width, height);
                        if (inverse[r, c])
                        {
                            e.Graphics.FillRectangle(inverseBack, cell);
                        }
                        if (screen[r, c] != ' ')
                        {
                            e.Graphics.DrawString(screen[r, c].ToString(), pictureBoxLCD.Font,
                                inverse[r, c] ? inverseText : normalText, cell.Location, StringFormat.GenericTypographic);
                        }
                    }
                }
            }
        }
        #endregion

        #region Object control methods
        /// <summary> Start this object; a silent instrument gets the start sequence again </summary>
        public void Start()
        {
            timerPoll.Enabled = true;
            timerReconnect.Enabled = true;
            // The watchdog counts silence from now, so its first tick does not count as silence.
            lastCharReceived = DateTime.Now;
            SetStatus(EventStatus.STARTING);
            // The BC 1060's start sequence is not in this code: this is RemoteControl's,
            // ESC CR ESC 'Z' CR, sent as five events in order.
            RaiseKeys(ESC, CR, ESC, 'Z', CR);
        }

        /// <summary> Stop this object; on a control never started (or stopped) it only stops the timers </summary>
        public void Stop()
        {
            timerPoll.Enabled = false;
            timerReconnect.Enabled = false;
            StartingRetries = 0;
            if (currentStatus == EventStatus.INIT || currentStatus == EventStatus.STOPPED)
            {
                return;
            }
            // RemoteControl's stop sequence, as the BC 1060's is not in this code.
            RaiseKeys(ESC, CR, ESC, CR);
            ClearScreen(0, 0);
            ShowScreen();
            SetStatus(EventStatus.STOPPED);
        }

        private void RaiseKeys(params char[] keys)
        {
            foreach (char key in keys)
            {
                UserKeyPressed?.Invoke(this, new CommandEventArgs(key));
            }
        }
        #endregion

        #region Keyboard event handlers
        /// <summary> Every key sends the character in its Tag </summary>
        private void buttonKey_Click(object sender, EventArgs e)
        {
            RaiseKeys((char)((Control)sender).Tag);
        }
        #endregion

        #region Miscellaneous
        /// <summary> While the control is started, this sends 't' every 60 seconds </summary>
        private void timerPoll_Tick(object sender, EventArgs e)
        {
            RaiseKeys('t');
        }

        /// <summary>
        /// Until the first character arrives: after 25 s of silence, start again, up to three
        /// times; then report ONLINEFAILED and stop.
        /// </summary>
        private void timerReconnect_Tick(object sender, EventArgs e)
        {
            if (lastCharReceived >= DateTime.Now.AddSeconds(-25))
            {
                return;
            }
            StartingRetries++;
            if (StartingRetries <= StartingRetriesLimit)
            {
                Start();
                return;
            }
            SetStatus(EventStatus.ONLINEFAILED);
            Stop();
        }
        #endregion
    }
}
