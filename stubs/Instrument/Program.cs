// Stand-in instrument. No instrument is at hand, so this console program plays one on
// 127.0.0.1 (port 7500 by default, the program's default TCP port) for the program's own code:
// it answers ESC IDN and ESC PT as StationDiscoveryService asks them, the settings commands of
// the settings profiles from a store of values (a read gives the value held, a set changes it),
// the retrieve commands of the retrieve profiles with logs made from its clock (CSV from a
// "Time," line, a settings report with its Base64 factory block, XMODEM-CRC user data and event
// records in the layouts ReportDecoder and TSassReportDecoder read), the real-time commands
// (ESC #, QH, RQ), the E-SEQ-FRM schedule commands, a Tacmet data stream with its "?" query,
// and the remote screens: the GUI text screen (ESC CR, VT100 arrows, Enter, Esc) and the 40x8
// LCD of the 136 Multi-Met and BC 1060 (ESC Z starts it, single keys move its menu).
// Usage: Instrument.exe <family> [port]; run without arguments for the families.
using System.Net;

namespace Instrument
{
    /// <summary>Listens on 127.0.0.1 and serves each connection as the instrument.</summary>
    public sealed class InstrumentServer : IDisposable
    {
        private readonly System.Net.Sockets.TcpListener _listener;
        private readonly List<Session> _sessions = new List<Session>();
        private readonly Timer? _stream;
        private readonly Action<string> _log;
        public InstrumentState State { get; }
        public int Port { get; }

        private InstrumentServer(Family family, int port, Action<string> log)
        {
            State = new InstrumentState(family);
            _log = log;
            _listener = new System.Net.Sockets.TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            new Thread(AcceptLoop) { IsBackground = true }.Start();
            if (family.Mode == Mode.Tacmet)
            {
                int interval = int.Parse(State.Settings["INTERVAL"]) * 1000;
                _stream = new Timer(_ => StreamTacmet(), null, interval, interval);
            }
        }

        /// <summary>Starts the instrument of a family (see Family.All) on a port, 0 for any free one.</summary>
        public static InstrumentServer Start(string family, int port = 7500, Action<string>? log = null)
            => new InstrumentServer(Family.Find(family) ?? throw new ArgumentException("Unknown family: " + family), port, log ?? (_ => { }));

        private void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    var socket = _listener.AcceptSocket();
                    var session = new Session(socket, State, _log);
                    lock (_sessions) _sessions.Add(session);
                    _log("Connected: " + socket.RemoteEndPoint);
                    new Thread(() =>
                    {
                        session.Run();
                        lock (_sessions) _sessions.Remove(session);
                        socket.Close();
                        _log("Disconnected");
                    }) { IsBackground = true }.Start();
                }
            }
            catch (System.Net.Sockets.SocketException)
            {
                // The listener was stopped.
            }
        }

        /// <summary>"$id,wind speed,wind direction,temperature,pressure" to every connection.</summary>
        private void StreamTacmet()
        {
            DateTime now = State.Now;
            string[] headers = State.Headers(Log.Data);
            string line = $"${State.Settings["SID"]},{State.Values(headers, now)}\r\n";
            lock (_sessions) foreach (var session in _sessions) session.Write(line);
        }

        /// <summary>Stops listening and ends the open connections, as switching the instrument off does.</summary>
        public void Dispose()
        {
            _stream?.Dispose();
            _listener.Stop();
            lock (_sessions) foreach (var session in _sessions) session.Close();
        }
    }

    internal static class Program
    {
        private static int Main(string[] args)
        {
            Family? family = args.Length > 0 ? Family.Find(args[0]) : null;
            if (family == null || (args.Length > 1 && !int.TryParse(args[1], out _)))
            {
                Console.WriteLine("Usage: Instrument.exe <family> [port]   (port 7500 by default)");
                foreach (var group in Family.All.GroupBy(f => f.Mode))
                    Console.WriteLine($"  {group.Key}: " + string.Join(", ", group.Select(f => $"{f.Name} ({f.Model})")));
                return 1;
            }
            int port = args.Length > 1 ? int.Parse(args[1]) : 7500;
            using var server = InstrumentServer.Start(family.Name, port, line => Console.WriteLine($"{DateTime.Now:HH:mm:ss} {line}"));
            Console.WriteLine($"{family.Model} (serial {server.State.Serial}) listening on 127.0.0.1:{server.Port}");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
