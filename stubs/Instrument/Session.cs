// Part of the stand-in instrument (see Program.cs), which plays an instrument for the program's
// own code on 127.0.0.1. Here: one connection: the instrument's command parser and answers.
using System.Globalization;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace Instrument
{
    /// <summary>
    /// One connection to the instrument: splits what comes in into commands and keys, and answers
    /// each from what the instrument holds. A line ends at CR or LF and is echoed (retrieve
    /// commands are not); a command of a no-CR instrument and a lone ESC (the GUI Esc key) end
    /// when the line goes quiet for 300 ms. LCD keys, Gen 2 menu keys and VT100 arrows act at once.
    /// </summary>
    public sealed class Session
    {
        private const char Esc = '\x1B';
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        private readonly Socket _socket;
        private readonly InstrumentState _state;
        private readonly Family _family;
        private readonly Action<string> _log;
        private readonly StringBuilder _line = new StringBuilder();
        private readonly object _writeLock = new object();
        private bool _lastWasCr, _gui, _lcd, _dataMenu;
        private volatile bool _abort;
        private int _emptyEscapes, _abortEscapes;
        private Task _printing = Task.CompletedTask;
        private string _password = "";
        private Menu? _menu;
        private XmodemSender? _xmodem;

        public Session(Socket socket, InstrumentState state, Action<string> log)
        {
            _socket = socket;
            _state = state;
            _family = state.Family;
            _log = log;
        }

        public void Run()
        {
            var buffer = new byte[4096];
            try
            {
                while (true)
                {
                    if (!_socket.Poll(300_000, SelectMode.SelectRead))
                    {
                        OnQuiet();
                        continue;
                    }
                    int read = _socket.Receive(buffer);
                    if (read == 0) break;
                    for (int i = 0; i < read; i++) OnByte(buffer[i]);
                }
            }
            catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException)
            {
                // The other end went away.
            }
        }

        public void Close() => _socket.Close();

        /// <summary>Writes text, each char as the byte of the same code.</summary>
        public void Write(string text)
        {
            var bytes = new byte[text.Length];
            for (int i = 0; i < text.Length; i++) bytes[i] = (byte)text[i];
            WriteBytes(bytes);
        }

        private void WriteBytes(byte[] bytes)
        {
            try
            {
                lock (_writeLock) _socket.Send(bytes);
            }
            catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException)
            {
            }
        }

        private void OnByte(byte b)
        {
            // While a report prints, input is ignored but for ESC ESC ESC, which aborts it.
            if (!_printing.IsCompleted)
            {
                _abortEscapes = b == Esc ? _abortEscapes + 1 : 0;
                if (_abortEscapes == 3) { _abort = true; _log("Abort"); }
                return;
            }
            if (_xmodem != null)
            {
                bool taken = _xmodem.OnByte(b);
                if (_xmodem.Done) { _log("XMODEM transfer " + (taken ? "complete" : "dropped")); _xmodem = null; }
                if (taken) return;
            }
            char c = (char)b;
            if (c == '\n' && _lastWasCr) { _lastWasCr = false; return; }
            _lastWasCr = c == '\r';
            if (_line.Length == 0 && _lcd && "0123456789ijkmt".IndexOf(c) >= 0)
            {
                LcdKey(c);
                return;
            }
            if (_line.Length == 0 && char.IsDigit(c) && Gen2Menus())
            {
                MenuKey(c);
                return;
            }
            if (_line.Length == 2 && _line[0] == Esc && _line[1] == '[' && c >= 'A' && c <= 'D')
            {
                _line.Clear();
                GuiKey(c == 'A' ? "up" : c == 'B' ? "down" : c == 'C' ? "right" : "left");
                return;
            }
            if (c == '\r' || c == '\n')
            {
                string text = _line.ToString();
                _line.Clear();
                Command(text, true);
                return;
            }
            _line.Append(c);
        }

        private void OnQuiet()
        {
            _xmodem?.OnQuiet();
            if (_xmodem?.Done == true) _xmodem = null;
            if (_line.Length == 0) return;
            string text = _line.ToString();
            if (text == Esc.ToString() && _gui)
            {
                _line.Clear();
                GuiKey("back");
            }
            else if (_family.NoCr)
            {
                _line.Clear();
                Command(text, false);
            }
        }

        private bool Gen2Menus()
        {
            lock (_state.Sync) return _state.InGen2Protocol;
        }

        /// <summary>A command line: echo, unframe, answer, frame the answer.</summary>
        private void Command(string text, bool terminated)
        {
            bool esc = text.Length > 0 && text[0] == Esc;
            string cmd = (esc ? text.Substring(1) : text).Trim();
            _log("RX " + text.Replace(Esc.ToString(), "<ESC>"));
            bool framed = false;
            if (_family.Framed && esc)
            {
                // Unframed commands (ESC IDN) are answered unframed; a wrong checksum gets "?".
                var frame = Regex.Match(cmd, @"^(.*)\*(\d{5})$");
                if (frame.Success && Checksum(frame.Groups[1].Value) != int.Parse(frame.Groups[2].Value, Inv))
                {
                    Reply("?", false);
                    return;
                }
                framed = frame.Success;
                if (framed) cmd = frame.Groups[1].Value.Trim();
            }
            // A command line is echoed; a retrieve command's output and the LCD screen come without it.
            if (terminated && !_lcd && cmd.Length > 0 && !(esc && cmd == "Z") && !Regex.IsMatch(cmd, @"^([0-9]( \d+)?|PR( .*)?|REL|RCL)$", RegexOptions.IgnoreCase))
                Write(text + "\r\n");
            string? reply;
            lock (_state.Sync) reply = Answer(cmd, esc);
            if (reply != null) Reply(reply, framed);
        }

        private void Reply(string reply, bool framed)
        {
            if (framed) reply += "*" + Checksum(reply).ToString("00000", Inv);
            _log("TX " + reply.Replace(Esc.ToString(), "<ESC>"));
            Write(reply + "\r\n");
        }

        private static int Checksum(string text) => text.Sum(c => (byte)c);

        /// <summary>The answer to one command, or null when it answers by itself (reports, screens, XMODEM) or not at all.</summary>
        private string? Answer(string cmd, bool esc)
        {
            string upper = cmd.ToUpperInvariant();
            if (cmd.Length == 0) return Empty(esc);
            _emptyEscapes = 0;
            if (upper == "IDN") return $"IDN {_family.Model},{_state.Serial},{_family.Part},{_family.Firmware}";
            if (_family.Mode == Mode.Tacmet)
                return cmd == "?" ? $"CFG,m/s,C,mbar,{_state.Settings["INTERVAL"]}" : "Invalid Command";
            if (esc && upper == "Z" && _family.Screen == Screen.Lcd)
            {
                _lcd = true;
                _menu ??= new Menu(_state, true);
                Write(_menu.Lcd());
                return null;
            }
            if (upper.StartsWith("PW"))
            {
                _password = cmd.Substring(2).Trim();
                return "PW OK";
            }
            if (upper == "PT" && !_family.HasProtocol) return "Invalid Command";
            if (upper.StartsWith("PR ") || upper == "PR") return PrintCommand(upper);
            if (_state.InGen2Protocol && upper != "PT" && !upper.StartsWith("PT ")) return "Invalid Command";
            if (upper == "#") return "7500 COMPLIANT";
            if (upper == "QH") return "Time," + _family.Channels;
            if (upper == "RQ") return $"{_state.Now:yyyy-MM-dd HH:mm:ss}," + _state.Values(_state.Headers(Log.Data), _state.Now);
            if (Regex.IsMatch(upper, @"^[0-9]( \d+)?$")) return MenuCommand(upper);
            if (upper == "REL" || upper == "RCL") return LogCommand(upper);
            if (_family.Layout == Layout.Eseq && (upper.StartsWith("RSCH") || upper.StartsWith("ADD ") || upper.StartsWith("DEL"))) return Schedule(cmd);
            if (_family.Name == "gt521" && Regex.IsMatch(cmd, "^[A-Za-z]")) return Gt521(cmd);
            if (upper == "C Y") { _state.ClearData(); return "Data log cleared"; }
            if (upper == "CA Y") { _state.ClearAlarms(); return "Alarm log cleared"; }
            if (upper == "SFZ") return _password == "17111" ? "Zero complete" : "Invalid Password";
            string? clock = Clock(cmd);
            if (clock != null) return clock;
            return Setting(cmd);
        }

        /// <summary>
        /// An empty line wakes the instrument, or is the GUI Enter key. An empty ESC command
        /// asks a GUI instrument for its screen; on the LCD two in a row end the session.
        /// </summary>
        private string? Empty(bool esc)
        {
            if (!esc)
            {
                if (_gui) GuiKey("enter");
                return null;
            }
            if (_family.Screen == Screen.Gui)
            {
                _gui = true;
                _menu ??= new Menu(_state, false);
                Write(_menu.Gui());
            }
            else if (_lcd && ++_emptyEscapes == 2)
            {
                _lcd = false;
                _emptyEscapes = 0;
                _log("LCD session stopped");
            }
            return null;
        }

        private void GuiKey(string key)
        {
            if (!_gui || _menu == null) return;
            _log("KEY " + key);
            lock (_state.Sync) _menu.Key(key);
            Write(_menu.Gui());
        }

        private void LcdKey(char c)
        {
            string key = c switch
            {
                '7' => "setup", '8' => "operate", '9' => "test", '0' => "tape",
                'i' => "up", 'm' => "down", 'j' => "left", 'k' => "right", 't' => "refresh",
                _ => "F" + c,
            };
            _log("KEY " + key);
            lock (_state.Sync) _menu!.Key(key);
            Write(_menu.Lcd());
        }

        /// <summary>
        /// Gen 2 single keys: 4 the settings report, 6 the data menu, whose next key picks
        /// 2 all data, 3 new, 4 the last day, 5/6 flow statistics, 7/8 five-minute flow, 9 alarms.
        /// </summary>
        private void MenuKey(char c)
        {
            _log("KEY " + c);
            string? reply;
            lock (_state.Sync)
            {
                if (!_dataMenu)
                {
                    _dataMenu = c == '6';
                    reply = c == '4' ? _state.SettingsReport()
                        : c == '6' ? "DATA MENU: 2 ALL DATA, 3 NEW DATA, 4 LAST DAY, 5/6 FLOW STATS, 7/8 5-MIN FLOW, 9 ALARMS"
                        : "MAIN MENU: 4 SETTINGS REPORT, 6 DATA MENU";
                }
                else
                {
                    _dataMenu = false;
                    reply = c switch
                    {
                        '2' => Report(Log.Data, Range.All),
                        '3' => Report(Log.Data, Range.New),
                        '4' => Report(Log.Data, Range.Last, count: 86400 / _family.Period),
                        '5' => Report(Log.FlowStats, Range.All),
                        '6' => Report(Log.FlowStats, Range.New),
                        '7' => Report(Log.FiveMinute, Range.All),
                        '8' => Report(Log.FiveMinute, Range.New),
                        '9' => Report(Log.Alarms, Range.All),
                        _ => "MAIN MENU: 4 SETTINGS REPORT, 6 DATA MENU",
                    };
                }
            }
            if (Long(reply) is string line) Write(line + "\r\n");
        }

        private string Report(Log log, Range range, DateTime from = default, int count = 0)
            => _state.Csv(log, _state.Select(log, range, from, count), range);

        /// <summary>
        /// Menu keys sent as lines: 0 diagnostics, 1 settings report, 2 all data, 3 new data,
        /// "4 n" the last n records, 5/6 flow statistics, 7 alarms, 8/9 five-minute flow. A
        /// sampler sends its user data over XMODEM.
        /// </summary>
        private string? MenuCommand(string cmd)
        {
            if (cmd == "2" && _family.Mode == Mode.Sampler) return StartXmodem(Sampler.UserData(_state), "user data");
            string text = cmd switch
            {
                "0" => Report(Log.Diagnostic, Range.All),
                "1" => _state.SettingsReport(),
                "2" => Report(Log.Data, Range.All),
                "3" => Report(Log.Data, Range.New),
                "5" => Report(Log.FlowStats, Range.All),
                "6" => Report(Log.FlowStats, Range.New),
                "7" => Report(Log.Alarms, Range.All),
                "8" => Report(Log.FiveMinute, Range.All),
                "9" => Report(Log.FiveMinute, Range.New),
                _ => cmd.StartsWith("4 ") ? Report(Log.Data, Range.Last, count: int.Parse(cmd.Substring(2), Inv)) : "Invalid Command",
            };
            return Long(text);
        }

        /// <summary>A one-line reply goes back as the answer; a longer one is printed (Printout).</summary>
        private string? Long(string text)
        {
            if (!text.Contains("\r\n")) return text;
            Printout(text);
            return null;
        }

        /// <summary>
        /// Prints a report ten lines every 100 ms, about as fast as a serial line, until ESC ESC
        /// ESC aborts it.
        /// </summary>
        private void Printout(string text)
        {
            string[] lines = text.Split(new[] { "\r\n" }, StringSplitOptions.None);
            _log($"TX {lines.Length - 1} lines");
            _abort = false;
            _printing = Task.Run(() =>
            {
                for (int i = 0; i < lines.Length - 1 && !_abort; i += 10)
                {
                    Write(string.Join("", lines.Skip(i).Take(Math.Min(10, lines.Length - 1 - i)).Select(l => l + "\r\n")));
                    Thread.Sleep(100);
                }
            });
        }

        /// <summary>
        /// PR n [yyyy-MM-dd HH:mm:ss | count | -1]: 1 data, 2 alarms, 3 diagnostics (4 on a Gen 2
        /// protocol, after PW 7111), 4 flow statistics, 5 five-minute flow.
        /// </summary>
        private string? PrintCommand(string cmd)
        {
            var m = Regex.Match(cmd, @"^PR\s+(\d)\s*(.*)$");
            if (!m.Success) return "Invalid Command";
            bool gen2 = _state.InGen2Protocol;
            Log? log = (m.Groups[1].Value, gen2) switch
            {
                ("1", false) => Log.Data,
                ("2", false) => Log.Alarms,
                ("3", false) => Log.Diagnostic,
                ("4", false) => Log.FlowStats,
                ("5", false) => Log.FiveMinute,
                ("4", true) => Log.Diagnostic,
                _ => null,
            };
            if (log == null) return "Invalid Command";
            if (gen2 && _password != "7111") return "Invalid Password";
            string arg = m.Groups[2].Value.Trim();
            if (arg.Length == 0) return Long(Report(log.Value, Range.All));
            if (arg == "-1") return Long(Report(log.Value, Range.New));
            if (DateTime.TryParseExact(arg, "yyyy-MM-dd HH:mm:ss", Inv, DateTimeStyles.None, out DateTime from)) return Long(Report(log.Value, Range.From, from));
            if (int.TryParse(arg, out int count) && count > 0) return Long(Report(log.Value, Range.Last, count: count));
            return "Invalid Command";
        }

        /// <summary>REL: a sampler's event log over XMODEM; RCL: the settings changed so far.</summary>
        private string? LogCommand(string cmd)
        {
            if (cmd == "REL") return _family.Mode == Mode.Sampler ? StartXmodem(Sampler.EventLog(_state), "event log") : "Invalid Command";
            if (_state.Changes.Count == 0) return "No Change Records Available";
            return Long("Time,Setting,Old,New\r\n" + string.Join("", _state.Changes.Select(c => c + "\r\n")));
        }

        private string StartXmodem(byte[] payload, string what)
        {
            _xmodem = new XmodemSender(payload, WriteBytes);
            return $"Sending {what} by XMODEM ({payload.Length} bytes), start the receiver";
        }

        /// <summary>RSCH 99 the event count, RSCH n the n-th event, DEL 0 / DEL n, ADD (Sampler.Add).</summary>
        private string Schedule(string cmd)
        {
            string upper = cmd.ToUpperInvariant();
            if (upper.StartsWith("ADD ")) return Sampler.Add(_state, cmd.Substring(4));
            var m = Regex.Match(upper, @"^(RSCH|DEL)\s+(\d+)$");
            if (!m.Success) return "Invalid Command";
            int n = int.Parse(m.Groups[2].Value, Inv);
            var events = _state.Schedule.OrderBy(e => e.Start).ThenBy(e => e.FilterId, StringComparer.Ordinal).ToList();
            if (m.Groups[1].Value == "DEL")
            {
                if (n == 0) _state.Schedule.Clear();
                else if (n <= events.Count) _state.Schedule.Remove(events[n - 1]);
                return $"DEL {n}";
            }
            if (n == 99) return $"RSCH {events.Count}";
            return n >= 1 && n <= events.Count ? $"RSCH {n},{events[n - 1]}" : "Invalid Command";
        }

        /// <summary>
        /// DT (read, or set from yyyy-MM-dd HH:mm:ss or yyyyMMddHHmmss), and the GT-526S ESC D
        /// MM/dd/yy and ESC T HH:mm:ss; null for anything else.
        /// </summary>
        private string? Clock(string cmd)
        {
            string upper = cmd.ToUpperInvariant();
            if (upper == "DT") return $"DT {_state.Now:yyyy-MM-dd HH:mm:ss}";
            DateTime now = _state.Now;
            if (upper.StartsWith("DT ") && DateTime.TryParseExact(cmd.Substring(3).Trim(), new[] { "yyyy-MM-dd HH:mm:ss", "yyyyMMddHHmmss" }, Inv, DateTimeStyles.None, out DateTime t))
                _state.SetClock(t);
            else if (Regex.IsMatch(upper, @"^D \d\d/\d\d/\d\d$") && DateTime.TryParseExact(cmd.Substring(2), "MM/dd/yy", Inv, DateTimeStyles.None, out DateTime d))
                _state.SetClock(d + now.TimeOfDay);
            else if (Regex.IsMatch(upper, @"^T \d\d:\d\d:\d\d$") && TimeSpan.TryParse(cmd.Substring(2), Inv, out TimeSpan time))
                _state.SetClock(now.Date + time);
            else
                return null;
            return $"DT {_state.Now:yyyy-MM-dd HH:mm:ss}";
        }

        /// <summary>
        /// A setting: the command alone reads it ("KEY value"), followed by a value it sets it.
        /// The longest key the command starts with wins, so "AR 1 2" sets "AR 1".
        /// </summary>
        private string Setting(string cmd)
        {
            string? key = _state.Settings.Keys.FirstOrDefault(k => k.Equals(cmd, StringComparison.OrdinalIgnoreCase));
            if (key == null)
            {
                key = _state.Settings.Keys.Where(k => cmd.StartsWith(k + " ", StringComparison.OrdinalIgnoreCase)).OrderByDescending(k => k.Length).FirstOrDefault();
                if (key == null) return "Invalid Command";
                if (_family.SetNeedsPassword && _password != "7111") return "Invalid Password";
                _state.Change(key, SetValue(key, cmd.Substring(key.Length + 1).Trim()));
            }
            string reply = $"{key} {_state.Settings[key]}";
            return _family.Name == "model831" ? $"*{reply} *" : reply;
        }

        /// <summary>
        /// The value as stored: a code set where a code-suffix value was keeps the suffix (PT 1
        /// gives "1-3"); the 804/GT-324 CS positions get their sizes from RZ; the 831 pads its ID.
        /// </summary>
        private string SetValue(string key, string value)
        {
            string old = _state.Settings[key];
            if (Regex.IsMatch(old, @"^\d+-\w+$") && Regex.IsMatch(value, @"^\d+$")) return value + old.Substring(old.IndexOf('-'));
            if (key == "CS" && _state.Settings.TryGetValue("RZ", out string rz))
            {
                string[] sizes = rz.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                return string.Join(", ", value.Split(' ').Where(p => p.Length > 0).Select(p =>
                    int.TryParse(p, out int n) && n >= 1 && 2 * n - 1 < sizes.Length ? $"{n} {sizes[2 * n - 1]}" : p));
            }
            if (_family.Name == "model831" && key == "ID" && int.TryParse(value, out int id)) return id.ToString("00000", Inv);
            return value;
        }

        private static readonly (char Letter, string Key, string Format)[] Gt521Letters =
        {
            ('I', "ID", "ID Number {0}"), ('T', "ST", "{0} Second Time"), ('H', "HT", "{0} Second Hold"),
            ('D', "ARR", "Automatic Records {0}"), ('F', "CS1", "Ch1 Size {0}"), ('G', "CS2", "Ch2 Size {0}"),
            ('r', "H1", "Alarm 1 Hi {0}"), ('s', "HH1", "Alarm 1 HiHi {0}"), ('t', "H2", "Alarm 2 Hi {0}"),
            ('u', "HH2", "Alarm 2 HiHi {0}"), ('v', "TA", "Temp Alarm {0} deg c"),
        };

        /// <summary>
        /// The GT-521's one-letter commands: V selects it, Q its status, a letter alone reads,
        /// a letter and a value sets; J MM/dd/yyyy and K HH:mm set its clock.
        /// </summary>
        private string Gt521(string cmd)
        {
            char letter = cmd[0];
            string value = cmd.Substring(1).Trim();
            if (letter == 'V') return "GT-521 Comm selected";
            if (letter == 'Q') return $"Status OK, firmware ver: {_family.Firmware}";
            if (letter == 'J' && DateTime.TryParseExact(value, "MM/dd/yyyy", Inv, DateTimeStyles.None, out DateTime d)) { _state.SetClock(d + _state.Now.TimeOfDay); return "Date " + value; }
            if (letter == 'K' && TimeSpan.TryParse(value, Inv, out TimeSpan t)) { _state.SetClock(_state.Now.Date + t); return "Time " + value; }
            var entry = Gt521Letters.FirstOrDefault(e => e.Letter == letter);
            if (entry.Key == null) return "Invalid Command";
            if (value.Length > 0 && letter != 'F' && letter != 'G')
            {
                if (!int.TryParse(value, out int number)) return "Invalid Command";
                _state.Change(entry.Key, number.ToString(Inv));
            }
            string stored = _state.Settings[entry.Key];
            if (letter == 'I') stored = int.Parse(stored, Inv).ToString("00", Inv);
            if (letter == 'D') stored = stored == "1" ? "On" : "Off";
            return string.Format(Inv, entry.Format, stored);
        }
    }
}
