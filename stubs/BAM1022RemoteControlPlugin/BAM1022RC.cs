// Stand-in for the BAM 1022 remote-control plugin (BAM1022RemoteControlPlugin), which no package
// registry serves. A plain control: it shows the screen text handed to TxSioOutputByte and raises
// CmdToSend from its keys and its command line. The instrument's own screen protocol is not in
// this code; escape sequences are dropped and a clear or a cursor-home starts a new screen.
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace BAM1022RemoteControlPlugin
{
    /// <summary>What to send: <see cref="cmd"/> when not empty, else <see cref="charToSend"/>.</summary>
    public class CommandEventArgs : EventArgs
    {
        public string cmd = "";
        public char charToSend = ' ';

        public CommandEventArgs(char c, string command = "")
        {
            charToSend = c;
            cmd = command;
        }
    }

    /// <summary>Carries the status name, e.g. "ONLINEFAILED".</summary>
    public class StatusEvent : EventArgs
    {
        public string status = "";

        public StatusEvent(string s)
        {
            status = s;
        }
    }

    /// <summary>Remote screen and keys of a GUI instrument.</summary>
    public class BAM1022RC : UserControl
    {
        public enum EventStatus { INIT = -1, STARTING = 0, ONLINE = 1, ONLINEFAILED = 2, STOPPED = 3, OFFLINE = 4 }

        public event EventHandler<CommandEventArgs>? CmdToSend;
        public event EventHandler<StatusEvent>? EStatus;

        private EventStatus currentStatus = EventStatus.INIT;
        private readonly TextBox screen = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 12f), ScrollBars = ScrollBars.Vertical };
        private readonly TextBox commandLine = new TextBox { Width = 220 };
        private readonly StringBuilder text = new StringBuilder();
        private readonly StringBuilder escape = new StringBuilder();
        private readonly System.Windows.Forms.Timer watchdog = new System.Windows.Forms.Timer { Interval = 1000 };
        private DateTime started;

        public BAM1022RC()
        {
            var keys = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            // Arrows go out as VT100 cursor sequences, Enter and Esc as their characters.
            AddKey(keys, "◄", '\x1B', "\x1B[D");
            AddKey(keys, "▲", '\x1B', "\x1B[A");
            AddKey(keys, "▼", '\x1B', "\x1B[B");
            AddKey(keys, "►", '\x1B', "\x1B[C");
            AddKey(keys, "Enter", '\r', "");
            AddKey(keys, "Esc", '\x1B', "");
            keys.Controls.Add(commandLine);
            var send = new Button { Text = "Send", AutoSize = true };
            send.Click += (s, e) => SendCommandLine();
            keys.Controls.Add(send);
            commandLine.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    SendCommandLine();
                    e.SuppressKeyPress = true;
                }
            };
            Controls.Add(screen);
            Controls.Add(keys);
            watchdog.Tick += Watchdog_Tick;
        }

        private void AddKey(Control parent, string caption, char c, string command)
        {
            var key = new Button { Text = caption, AutoSize = true };
            key.Click += (s, e) => CmdToSend?.Invoke(this, new CommandEventArgs(c, command));
            parent.Controls.Add(key);
        }

        /// <summary>Send the typed command followed by CR.</summary>
        private void SendCommandLine()
        {
            CmdToSend?.Invoke(this, new CommandEventArgs('\r', commandLine.Text + "\r"));
            commandLine.Clear();
        }

        private void SetStatus(EventStatus status)
        {
            currentStatus = status;
            EStatus?.Invoke(this, new StatusEvent(status.ToString()));
        }

        /// <summary>
        /// Start: asks the instrument for its screen (ESC CR); STARTING until the first byte
        /// arrives; 25 s of silence reports ONLINEFAILED.
        /// </summary>
        public void Start()
        {
            started = DateTime.Now;
            watchdog.Enabled = true;
            SetStatus(EventStatus.STARTING);
            CmdToSend?.Invoke(this, new CommandEventArgs('\x1B', "\x1B\r"));
        }

        /// <summary>Stop; on a control never started it only stops the watchdog.</summary>
        public void Stop()
        {
            watchdog.Enabled = false;
            if (currentStatus == EventStatus.INIT || currentStatus == EventStatus.STOPPED)
            {
                return;
            }
            text.Clear();
            screen.Text = "";
            SetStatus(EventStatus.STOPPED);
        }

        private void Watchdog_Tick(object? sender, EventArgs e)
        {
            if (currentStatus == EventStatus.STARTING && DateTime.Now - started > TimeSpan.FromSeconds(25))
            {
                watchdog.Enabled = false;
                SetStatus(EventStatus.ONLINEFAILED);
            }
        }

        /// <summary>Show the bytes received, each byte the char of the same code.</summary>
        public void TxSioOutputByte(byte[] data)
        {
            if (currentStatus == EventStatus.STARTING)
            {
                watchdog.Enabled = false;
                SetStatus(EventStatus.ONLINE);
            }
            foreach (byte b in data)
            {
                char c = (char)b;
                if (escape.Length > 0)
                {
                    escape.Append(c);
                    // Esc[...x ends at its letter; any other Esc x pair is two characters.
                    if (escape.Length == 2 ? c != '[' : !char.IsDigit(c) && c != ';')
                    {
                        string sequence = escape.ToString();
                        escape.Clear();
                        if (sequence.EndsWith("J") || sequence == "\x1B[H" || sequence == "\x1B[1;1H")
                        {
                            text.Clear();
                        }
                    }
                }
                else if (c == '\x1B') escape.Append(c);
                else if (c == '\f') text.Clear();
                else if (c == '\n') text.Append("\r\n");
                else if (c >= ' ') text.Append(c);
            }
            // Keep the last screenfuls only.
            if (text.Length > 8000)
            {
                text.Remove(0, text.Length - 8000);
            }
            screen.Text = text.ToString();
            screen.Select(screen.TextLength, 0);
            screen.ScrollToCaret();
        }
    }
}
