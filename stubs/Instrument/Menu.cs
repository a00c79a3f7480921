// Part of the stand-in instrument (see Program.cs), which plays an instrument for the program's
// own code on 127.0.0.1. Here: the instrument's front-panel menu as its remote GUI and LCD screens show it.
using System.Text;

namespace Instrument
{
    /// <summary>
    /// The instrument's front-panel menu, shown on its remote screen: pages of live values, the
    /// settings it holds, its logs; keys move the selection and open or leave a page. The LCD
    /// form is 40 by 8 in the VT100 subset the LCD controls read (ESC[r;cH rows, ESC[7m inverse,
    /// 0xB3 bars, 0xD9/0xBF scroll marks); the GUI form is text lines after ESC[2J ESC[H.
    /// </summary>
    public sealed class Menu
    {
        private const char Esc = '\x1B';
        private static readonly string[] MainItems = { "OPERATE", "SETUP", "TEST", "DATA", "ALARMS" };
        private readonly InstrumentState _state;
        private readonly bool _lcd;
        private string _page;
        private int _selected;
        private string? _detail;
        private DateTime? _tapeAdvanced;

        public Menu(InstrumentState state, bool lcd)
        {
            _state = state;
            _lcd = lcd;
            _page = lcd ? "OPERATE" : "MAIN";
        }

        /// <summary>
        /// Keys: up, down, left, right, enter, back, F1-F6, setup, operate, test, tape; anything
        /// else only redraws.
        /// </summary>
        public void Key(string key)
        {
            int items = Items().Count;
            switch (key)
            {
                case "up": if (items > 0) _selected = (_selected + items - 1) % items; break;
                case "down": if (items > 0) _selected = (_selected + 1) % items; break;
                case "enter":
                case "right":
                    if (_page == "MAIN") Open(MainItems[_selected]);
                    else if (_page == "SETUP" && items > 0) { _detail = Items()[_selected]; _page = "DETAIL"; }
                    break;
                case "back":
                case "left":
                    if (_page == "DETAIL") { _page = "SETUP"; break; }
                    Open(_lcd ? "OPERATE" : "MAIN");
                    break;
                case "F1": case "operate": Open("OPERATE"); break;
                case "F2": Open("AVERAGE"); break;
                case "F3": Open("ALARMS"); break;
                case "F4": Open("DATA"); break;
                case "F5": Open("TRANSFER"); break;
                case "setup": Open("SETUP"); break;
                case "test": Open("TEST"); break;
                case "tape": _tapeAdvanced = _state.Now; Open("TAPE"); break;
            }
        }

        private void Open(string page)
        {
            _page = page;
            _selected = 0;
        }

        /// <summary>The page's selectable lines (main menu or settings), empty for the others.</summary>
        private List<string> Items()
        {
            if (_page == "MAIN") return MainItems.ToList();
            if (_page != "SETUP") return new List<string>();
            lock (_state.Sync) return _state.Settings.Select(s => $"{s.Key,-8}{s.Value}").ToList();
        }

        private List<string> Lines()
        {
            DateTime now = _state.Now;
            string[] channels = _state.Headers(Log.Data);
            List<string> Values(DateTime t) => channels.Select((h, i) => $"{h.Split('(')[0],-8}{InstrumentState.Value(h, i, t),10:F2} {(h.Contains("(") ? h.Split('(')[1].TrimEnd(')') : "")}").ToList();
            switch (_page)
            {
                case "MAIN":
                case "SETUP": return Items();
                case "DETAIL": return new List<string> { _detail ?? "", "", "Change it with its command,", "Left or Esc goes back" };
                case "OPERATE": return Values(now);
                case "AVERAGE":
                    List<DateTime> last;
                    lock (_state.Sync) last = _state.Select(Log.Data, Range.Last, count: 1, retrieve: false);
                    return last.Count == 0 ? new List<string> { "No data" } : new[] { $"Average {last[0]:HH:mm}" }.Concat(Values(last[0])).ToList();
                case "DATA":
                case "ALARMS":
                    string csv;
                    lock (_state.Sync) { var log = _page == "DATA" ? Log.Data : Log.Alarms; csv = _state.Csv(log, _state.Select(log, Range.Last, count: 5, retrieve: false), Range.Last); }
                    return csv.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Length > 5 && l[4] == '-' ? l.Substring(11) : l).ToList();
                case "TEST": return Values(now).Where(l => l.StartsWith("Flow") || l.StartsWith("AT") || l.StartsWith("BP")).Concat(new[] { "Pump ON", "Nozzle DOWN" }).ToList();
                case "TAPE": return new List<string> { "Tape advanced at " + _tapeAdvanced?.ToString("HH:mm:ss") };
                default: return new List<string> { "Use the Retrieve tab of the", "program to transfer the data" };
            }
        }

        /// <summary>The GUI screen: clear, title, page, the selection marked with '>'.</summary>
        public string Gui()
        {
            var text = new StringBuilder($"{Esc}[2J{Esc}[H{_state.Family.Model}  S/N {_state.Serial}  {_state.Now:yyyy-MM-dd HH:mm:ss}\r\n");
            text.Append(new string('-', 48)).Append("\r\n").Append(_page).Append("\r\n");
            bool selectable = Items().Count > 0;
            List<string> lines = Lines();
            for (int i = 0; i < lines.Count; i++) text.Append(selectable ? (i == _selected ? "> " : "  ") : "").Append(lines[i]).Append("\r\n");
            return text.Append("\r\nArrows move, Enter opens, Esc goes back\r\n").ToString();
        }

        /// <summary>The LCD frame: title row, six page rows scrolled to the selection, key labels.</summary>
        public string Lcd()
        {
            List<string> lines = Lines();
            bool selectable = Items().Count > 0;
            int top = selectable ? Math.Max(0, Math.Min(_selected - 2, lines.Count - 6)) : 0;
            var frame = new StringBuilder($"{Esc}[1;1H");
            frame.Append(Row($"{_page,-12}{_state.Family.Model,-18}{_state.Now:HH:mm:ss}"));
            for (int row = 0; row < 6; row++)
            {
                int i = top + row;
                string text = i < lines.Count ? lines[i] : "";
                char mark = row == 0 && top > 0 ? (char)0xD9 : row == 5 && i < lines.Count - 1 ? (char)0xBF : ' ';
                frame.Append($"{Esc}[{row + 2};1H");
                if (selectable && i == _selected) frame.Append($"{Esc}[7m").Append(Row(text).Substring(0, 39)).Append($"{Esc}[m").Append(mark);
                else frame.Append(Row(text).Substring(0, 39)).Append(mark);
            }
            string bar = ((char)0xB3).ToString();
            frame.Append($"{Esc}[8;1H").Append(Row("CURRENT" + bar + "AVERAGE" + bar + "ERRORS" + bar + "DATA" + bar + "XFER" + bar + "SETUP"));
            return frame.ToString();
        }

        /// <summary>Exactly 40 characters, without the ';' and '[' the LCD parser takes as commands.</summary>
        private static string Row(string text)
        {
            text = text.Replace(';', ',').Replace('[', '(');
            return text.Length >= 40 ? text.Substring(0, 40) : text.PadRight(40);
        }
    }
}
