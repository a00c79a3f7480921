using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RemoteControl
{
    [ToolboxItem(true)]
    public partial class RemoteControlInterface : UserControl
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
       
        /// <summary> Set status and raise an event on the event set </summary>
        private void SetStatus(EventStatus e)
        {
            currentStatus = e;
            if (EStatus != null)
            {
                // Listeners get the enum name as text, e.g. "ONLINEFAILED", not its number.
                EStatus(this, new StatusEvent(EventStatus.GetName(typeof(EventStatus), currentStatus)));
            }
        }
        #endregion
        #region Module Delegates

        /// <summary>
        /// Each event carries one key code: '1' to '6' for the function keys, '7', '8', '9' and '0'
        /// for setup, operate, test and tape, 'i', 'j', 'k' and 'm' for the arrows, 't' for the
        /// minute poll, plus the start and stop sequences.
        /// </summary>
        public event EventHandler<CommandEventArgs> UserKeyPressed;

        /// <summary> Send received characters for processing </summary>
        /// <param name="data"> Characters to be interpreted and deisplayed </param>
        public void TxSioOutputString(string data)
        {
            foreach (char c in data)
            {
                ProcessData(c);
            }
        }

        public void TxSioOutputChar(char[] data)
        {
            foreach (char c in data)
            {
                ProcessData(c);
            }
        }
        public void TxSioOutputByte(byte[] data)
        {
            foreach (byte b in data)
            {
                // Each byte becomes the char with the same code, e.g. 0xB3 becomes U+00B3, which
                // is what lets the switch match the instrument's box characters.
                char c = (char)b;
                ProcessData(c);
            }
        }

        #endregion
        #region Private Local Variables
        private DateTime lastCharRecieved;

        /// <summary> Last character processed </summary>
        private char charPrevious;
        /// <summary> 2nd last character processed </summary>
        private char charPreviousPrevious;
        /// <summary> 3rd last character processed </summary>
        private char charPreviousPreviousPrevious;

        /// <summary> Character to indicate command sequence </summary>
        private const char ESC = (char)0x1B;
        /// <summary> Character to indicate text to be displayed </summary>
        private const char CR = (char)0x0D;

        /// <summary>
        /// Count of characters written on the last row; once it passes forty
        /// the display is unlocked so it can be redrawn.
        /// </summary>
        private int FortyChars;
        #endregion
        /// <summary> Create this object </summary>
        public RemoteControlInterface()
        {
            InitializeComponent();
            richTextBox1.LanguageOption = RichTextBoxLanguageOptions.UIFonts;
        }
        /// <summary> Get value of False to verify closing of interface </summary>
        public bool CloseCmdSent = false;

        /// <summary>
        /// Bool value for text display highlight selection.  True if message at
        /// bottom assessed of display;  False otherwise.
        /// </summary>
        private bool IsTextInverted = false;

        /// <summary>
        /// Colour of inverted text. Mono's RichTextBox paints no selection background, so there
        /// blue text on the white background would vanish into the blue display: it is yellow.
        /// </summary>
        private static readonly Color InverseTextColor = Type.GetType("Mono.Runtime") != null ? Color.Yellow : Color.DodgerBlue;

        #region Data processing
        /// <summary>
        /// Insert text into display while processing commands.
        /// </summary>
        char ucCurrentRow = '1';

        /// <summary>
        /// Take received character and process commands and any text to display.
        /// </summary>
        /// <param name="c"></param>
        private void ProcessData(char c)
        {
            lastCharRecieved = DateTime.Now;

            /// To indicate current object is displaying characters
            if (currentStatus == EventStatus.STARTING)
            {
                SetStatus(EventStatus.ONLINE);
            }
            // Any received character stops the silence watchdog and only Start turns it back on,
            // so timerReconnect does not notice silence after the instrument has answered once.
            timerReconnect.Enabled = false;

            /// Process current character
            switch (c)
            {
                case (char)0xB3:
                    {
                        /// Box sent as vertical line - command: Esc(B or Esc)3
                        WriteToBox((char)0x2502);
                        break;
                    }
                case (char)0xBF:
                    {
                        /// Box sent as arrow-down - command: Esc)?
                        WriteToBox((char)0x25BC);
                        break;
                    }
                case (char)0xD9:
                    {
                        /// Box sent as arrow-up - command: Esc(A or Esc)Y
                        WriteToBox((char)0x25B2);
                        break;
                    }
                case ';':
                    {
                        // Only a single digit between '[' and ';' is treated as a row; with two
                        // digits the second digit and the ';' are displayed.
                        if (charPreviousPrevious == '[')
                        {
                            /// Start of a command - command: Esc[x;y
                            if (charPrevious == '8')
                            {
                                break;
                            }
                            break;
                        }
                        WriteToBox(c);
                        break;
                    }
                case 'm':   //  Esc[0m mode off on bar and sensor shows "OK" here. so reset inverted
                    {
                        /// Kind of a start query - command: Esc[7m
                        if ((charPrevious == '7') && (charPreviousPrevious == '[')
                            && (charPreviousPreviousPrevious == ESC))
                        {
                            /// To invert background text - command: Esc[7m
                            IsTextInverted = true;
                            break;
                        }
                        /// Start a refresh - command: Esc[m
                        if (((charPrevious == '[') && (charPreviousPrevious == ESC))
                            || ((charPrevious == '0') && (charPreviousPrevious == '[')
                            && (charPreviousPreviousPrevious == ESC)))
                        {
                            /// Reset to normal text - command: Esc[m or Esc[0m
                            IsTextInverted = false;
                            break;
                        }
                        WriteToBox(c);
                        break;
                    }
                case 'J':
                    {
                        /// Clear screen - command: Esc[J
                        if (charPrevious == '[')
                        {
                            this.Invoke(new MethodInvoker(delegate()
                            {
                            }));
                            break;
                        }
                        else
                        {
                            WriteToBox(c);
                            break;
                        }
                    }
                case 'H':
                    {
                        /// Start a new row - command: Esc[x;yH
                        if ((charPreviousPrevious == ';' || (charPreviousPreviousPrevious == ';'
                            && charPrevious != 'H')))
                        {
                            break;
                        }
                        WriteToBox(c);
                        break;
                    }
                case '1':
                    {
                        /// New first row - command: Esc[1;1
                        if (charPrevious == ';' && charPreviousPrevious == '1')
                        {
                            ucCurrentRow = '1';
                            // Painting of the display stays frozen from here until row 8 passes
                            // forty characters or Stop runs, so a frame that never fills row 8 is
                            // not shown.
                            this.Invoke(new MethodInvoker(delegate()
                            {
                                LockWindowUpdate(richTextBox1.Handle);
                                richTextBox1.Clear();
                            }));
                        }
                        /// New row - add carriage return
                        if (charPrevious == ';' && charPreviousPrevious == '2'
                            && ucCurrentRow != '2') { WriteToBox(CR); ucCurrentRow = '2'; }
                        if (charPrevious == ';' && charPreviousPrevious == '3'
                            && ucCurrentRow != '3') { WriteToBox(CR); ucCurrentRow = '3'; }
                        if (charPrevious == ';' && charPreviousPrevious == '4'
                            && ucCurrentRow != '4') { WriteToBox(CR); ucCurrentRow = '4'; }
                        if (charPrevious == ';' && charPreviousPrevious == '5'
                            && ucCurrentRow != '5') { WriteToBox(CR); ucCurrentRow = '5'; }
                        if (charPrevious == ';' && charPreviousPrevious == '6'
                            && ucCurrentRow != '6') { WriteToBox(CR); ucCurrentRow = '6'; }
                        if (charPrevious == ';' && charPreviousPrevious == '7'
                            && ucCurrentRow != '7') { WriteToBox(CR); ucCurrentRow = '7'; }
                        // Row 8 sets ucCurrentRow before writing its CR, so that CR counts toward
                        // FortyChars; the 40th text character on row 8 then makes the count 41 and
                        // releases the window lock taken by Esc[1;1.
                        if (charPrevious == ';' && charPreviousPrevious == '8'
                            && ucCurrentRow != '8') { ucCurrentRow = '8'; WriteToBox(CR); }
                        /// Start a new command
                        if (charPrevious == '[' || charPreviousPrevious == ';' || charPrevious == ';')
                        {
                            break;
                        }
                        WriteToBox(c);
                        break;
                    }
                case '0':
                case '2':
                case '3':
                case '4':
                case '5':
                case '6':
                case '7':
                case '8':
                case '9':
                    {
                        /// Start a new command
                        if (charPrevious == '[' || charPreviousPrevious == ';' || charPrevious == ';')
                        {
                            // Same parameter rule as for '1', without the row handling.
                            break;
                        }
                        WriteToBox(c);
                        break;
                    }
                // ESC is never displayed.
                case ESC:
                    {
                        /// Start a new command
                        break;
                    }
                // '[' is never displayed, even inside ordinary text.
                case '[':
                    {
                        /// Start a new command
                        break;
                    }
                default:
                    {
                        WriteToBox(c);
                        break;
                    }
            }
            // The history shifts after every character, including swallowed ones, so each case
            // must end in break rather than return or the three-character window falls out of step
            // with the stream.
            charPreviousPreviousPrevious = charPreviousPrevious;
            charPreviousPrevious = charPrevious;
            charPrevious = c;
        }
        #endregion
        /// <summary> Write character to display </summary>
        /// <param name="c"> Character to display </param>
        private void WriteToBox(char c)
        {
            if (ucCurrentRow == '8')
            {
                FortyChars++;
            }

            // LockWindowUpdate with IntPtr.Zero releases the single window that Windows allows to
            // be locked at a time.
            if (FortyChars > 40)
            {
                LockWindowUpdate(IntPtr.Zero);
                FortyChars = 0;
            }

            // A row break goes in as LF: a lone CR starts no new line in Mono's RichTextBox,
            // while the Windows one takes either.
            string text = c == CR ? "\n" : c.ToString();

            // Colours are set on the empty selection before appending so that the new character
            // takes them. Each character goes through its own Invoke, which blocks the calling
            // thread until the UI thread has appended it.
            if (IsTextInverted)
            {
                this.Invoke(new MethodInvoker(delegate()
                {
                    richTextBox1.SelectionBackColor = Color.White;
                    richTextBox1.SelectionColor = InverseTextColor;
                    richTextBox1.AppendText(text);

                }));
                return;
            }

            this.Invoke(new MethodInvoker(delegate()
            {
                richTextBox1.SelectionBackColor = Color.DodgerBlue;
                richTextBox1.SelectionColor = Color.White;
                richTextBox1.AppendText(text);
            }));
        }

        #region Object control methods
        /// <summary> Start this object </summary>
        public void Start()
        {
            // Start is called by the host and again by each watchdog retry. STARTING makes the
            // next received character raise ONLINE.
            timer1.Enabled = true;
            timerReconnect.Enabled = true;
            CloseCmdSent = false;
            SetStatus(EventStatus.STARTING);
            // The start sequence goes out as five separate events, and a handler must forward them
            // in the order they are raised.
            if (UserKeyPressed != null)
            {
                UserKeyPressed(this, new CommandEventArgs(ESC));
                UserKeyPressed(this, new CommandEventArgs(CR));
                UserKeyPressed(this, new CommandEventArgs(ESC));
                UserKeyPressed(this, new CommandEventArgs('Z'));
                UserKeyPressed(this, new CommandEventArgs(CR));
            }
        }

        /// <summary> Stop this object </summary>
        public void Stop()
        {
            timer1.Enabled = false;
            timerReconnect.Enabled = false;
            if (UserKeyPressed != null)
            {
                UserKeyPressed(this, new CommandEventArgs(ESC));
                UserKeyPressed(this, new CommandEventArgs(CR));
                UserKeyPressed(this, new CommandEventArgs(ESC));
                UserKeyPressed(this, new CommandEventArgs(CR));
            }
            CloseCmdSent = true;
            // Releases any lock that Esc[1;1 left on the display before it is cleared.
            LockWindowUpdate(IntPtr.Zero);
            Clear_TextBox();
            SetStatus(EventStatus.STOPPED);
            StartingRetries = 0;
        }
        #endregion



        #region Keyboard event handlers
        private void buttonSetup_Click(object sender, EventArgs e)
        {
            if (UserKeyPressed != null)
            {
                UserKeyPressed(this, new CommandEventArgs('7'));
            }
        }

        private void buttonOperate_Click(object sender, EventArgs e)
        {
            if (UserKeyPressed != null)
            {
                UserKeyPressed(this, new CommandEventArgs('8'));
            }
        }

        private void buttonTest_Click(object sender, EventArgs e)
        {
            if (UserKeyPressed != null)
            {
                UserKeyPressed(this, new CommandEventArgs('9'));
            }
        }

        private void buttonTape_Click(object sender, EventArgs e)
        {
            if (UserKeyPressed != null)
            {
                UserKeyPressed(this, new CommandEventArgs('0'));
            }
        }

        private void buttonF1_Click(object sender, EventArgs e)
        {
            if (UserKeyPressed != null)
            {
                UserKeyPressed(this, new CommandEventArgs('1'));
            }
        }

        private void buttonF2_Click(object sender, EventArgs e)
        {
            if (UserKeyPressed != null)
            {
                UserKeyPressed(this, new CommandEventArgs('2'));
            }
        }

        private void buttonF3_Click(object sender, EventArgs e)
        {
            if (UserKeyPressed != null)
            {
                UserKeyPressed(this, new CommandEventArgs('3'));
            }
        }

        private void buttonF4_Click(object sender, EventArgs e)
        {
            if (UserKeyPressed != null)
            {
                UserKeyPressed(this, new CommandEventArgs('4'));
            }
        }

        private void buttonF5_Click(object sender, EventArgs e)
        {
            if (UserKeyPressed != null)
            {
                UserKeyPressed(this, new CommandEventArgs('5'));
            }

        }

        private void buttonF6_Click(object sender, EventArgs e)
        {
            if (UserKeyPressed != null)
            {
                UserKeyPressed(this, new CommandEventArgs('6'));
            }
        }

        private void buttonUp_Click(object sender, EventArgs e)
        {
            if (UserKeyPressed != null)
            {
                UserKeyPressed(this, new CommandEventArgs('i'));
            }
        }

        private void buttonLeft_Click(object sender, EventArgs e)
        {
            if (UserKeyPressed != null)
            {
                UserKeyPressed(this, new CommandEventArgs('j'));
            }
        }

        private void buttonRight_Click(object sender, EventArgs e)
        {
            if (UserKeyPressed != null)
            {
                UserKeyPressed(this, new CommandEventArgs('k'));
            }
        }

        private void buttonDown_Click(object sender, EventArgs e)
        {
            if (UserKeyPressed != null)
            {
                UserKeyPressed(this, new CommandEventArgs('m'));
            }
        }


        #endregion

        /// <summary> Set the auto-scale mode of this window </summary>
        private void RemoteControlInterface_Load(object sender, EventArgs e)
        {
            this.AutoScaleMode = AutoScaleMode.Dpi;
            richTextBox1.Clear();
            DoubleBuffered = true;
            // Set directly rather than through SetStatus, so loading raises no status event.
            currentStatus = EventStatus.INIT;
        }

        #region Miscellaneous
        /// <summary> Clear all display data from the text box </summary>
        public void Clear_TextBox()
        {
            richTextBox1.Clear();
        }

        /// <summary> Block forced focus on the display </summary>
        private void richTextBox1_Enter(object sender, EventArgs e)
        {
            try
            {
                // Hands focus back to the control so the read-only display never keeps it; a
                // failure to move focus is ignored.
                this.ActiveControl = this;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// While the control is started, this sends 't' every 60 seconds.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (UserKeyPressed != null)
            {
                UserKeyPressed(this, new CommandEventArgs('t'));
            }
        }
        int StartingRetries = 0;
        int StartingRetriesLimit = 3;
        private void timerReconnect_Tick(object sender, EventArgs e)
        {
            // Before any character has arrived, lastCharRecieved is DateTime.MinValue, so the
            // first tick after the first Start already counts as silence and uses up one retry.
            if (lastCharRecieved < DateTime.Now.AddSeconds(-25))
            {
                // StartingRetries is reset only in Stop, so the limit of three covers every silent
                // restart since the last Stop. The fourth silent check raises ONLINEFAILED, and
                // Stop then raises STOPPED straight after it.
                StartingRetries++;
                if(StartingRetries <= StartingRetriesLimit)
                {
                    Start();
                    // Restarting the clock here makes the next retry wait another 25 seconds
                    // instead of firing on the next one-second tick.
                    lastCharRecieved = DateTime.Now;
                    return;
                }
                SetStatus(EventStatus.ONLINEFAILED);
                this.Stop();
           }

        }
        #endregion
        
        #region Save & Load
        public void LogResponse(string Response)
        {
            try
            {
                // The name is relative, so the log lands in the process's current directory. Each
                // entry is a timestamped line followed by a blank line, and any I/O error is
                // dropped.
                string logFileName = "Log.txt";

                DateTime now = System.DateTime.Now;
                StreamWriter wr;
                if (!File.Exists(logFileName))
                {
                    wr = new StreamWriter(logFileName);
                }
                else
                {
                    wr = File.AppendText(logFileName);
                };
                wr.WriteLine("[" + now.ToString() + "] " + Response);
                wr.WriteLine("");

                wr.Close();
            }
            catch (Exception)
            {

            }
        }
        #endregion
    }
}
