// Stand-in for the GroveStreams cloud service, which cannot be reached from here. A console
// program serving plain HTTP on 127.0.0.1 the two requests CloudDiscoveryService and
// CloudRetrieveExecutor make once the CloudBaseUrl setting points at it:
//   GET /api/component?id={serial}&api_key={key}  -> {"component":[{name, timeZoneId, stream:[…]}]}
//   GET /api/comp/{serial}/stream/{id}/feed?sd={ms}&ed={ms}&api_key={key}  -> [{"time":ms,"data":n},…]
// Every serial number asked for has a component with four streams (PM2.5, temperature, wind speed
// and direction) sampled every 5 minutes by its clock from two days before it started until now.
// A feed answers only the samples with sd <= time <= ed, at most PageSize of the newest, so a
// reader paging backwards ends. A wrong api_key gets 401.
// Usage: CloudServer.exe [port] [api_key]; defaults 8750 and "local-cloud-key".
using System.Globalization;
using System.Net;
using System.Text;

namespace CloudServer
{
    /// <summary>Serves the components and stream feeds on 127.0.0.1.</summary>
    public sealed class FeedServer : IDisposable
    {
        public const string DefaultKey = "local-cloud-key";
        public const int PageSize = 200;
        private const long Step = 5 * 60 * 1000;
        private const double Day = 24 * 3600 * 1000.0;

        // id, name, unit, value at a time (epoch ms)
        private static readonly (string Id, string Name, string Unit, Func<long, double> Value)[] Streams =
        {
            ("pm25", "PM2.5", "ug/m3", t => 15 + 10 * Math.Sin(2 * Math.PI * t / Day) + 3 * Math.Sin(t / 3.7e6)),
            ("at", "AT", "C", t => 18 + 6 * Math.Sin(2 * Math.PI * (t / Day - 0.3))),
            ("ws", "WS", "m/s", t => 4 + 3 * Math.Sin(t / 2.3e7) + Math.Sin(t / 1.1e6)),
            ("wd", "WD", "Deg", t => (200 + 120 * Math.Sin(t / 4.1e7) + 40 * Math.Sin(t / 1.7e6) + 360) % 360),
        };

        private readonly HttpListener _listener = new HttpListener();
        private readonly HashSet<string> _components = new HashSet<string>();
        private readonly long _firstSample;
        private readonly Action<string> _log;

        public int Port { get; }
        public string ApiKey { get; }
        /// <summary>The address to put in the CloudBaseUrl setting.</summary>
        public string Url => $"http://127.0.0.1:{Port}";

        private FeedServer(int port, string apiKey, Action<string> log)
        {
            Port = port == 0 ? FreePort() : port;
            ApiKey = apiKey;
            _log = log;
            long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() - 2 * (long)Day;
            _firstSample = now - now % Step;
            _listener.Prefixes.Add(Url + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>Starts the service on a port, 0 for any free one.</summary>
        public static FeedServer Start(int port = 8750, string apiKey = DefaultKey, Action<string>? log = null)
            => new FeedServer(port, apiKey, log ?? (_ => { }));

        private static int FreePort()
        {
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            int status = 200;
            string body;
            string[] path = request.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
            string? serial = null;
            if (request.QueryString["api_key"] != ApiKey)
            {
                status = 401;
                body = "{\"message\":\"Invalid api_key\"}";
            }
            else if (path.Length == 2 && path[0] == "api" && path[1] == "component" && (serial = request.QueryString["id"]) != null)
            {
                lock (_components) _components.Add(serial);
                body = Component(serial);
            }
            else if (path.Length == 6 && path[0] == "api" && path[1] == "comp" && path[3] == "stream" && path[5] == "feed"
                     && Known(path[2]) && Streams.Any(s => s.Id == path[4])
                     && long.TryParse(request.QueryString["sd"], out long sd) && long.TryParse(request.QueryString["ed"], out long ed))
            {
                body = Feed(Streams.First(s => s.Id == path[4]).Value, sd, ed);
            }
            else
            {
                status = 404;
                body = "{\"message\":\"Not found\"}";
            }
            _log($"{request.HttpMethod} {request.Url.PathAndQuery} -> {status}");
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private bool Known(string serial)
        {
            lock (_components) return _components.Contains(serial);
        }

        private static string Component(string serial)
        {
            var streams = Streams.Select(s =>
                $"{{\"id\":\"{s.Id}\",\"name\":\"{s.Name}\",\"streamType\":\"rdm_stream\",\"valueType\":\"DOUBLE\",\"visuals\":{{\"visible\":true}},\"unit\":{{\"symbol\":\"{s.Unit}\"}}}}");
            return $"{{\"component\":[{{\"id\":\"{Escape(serial)}\",\"name\":\"Cloud Station {Escape(serial)}\",\"timeZoneId\":\"UTC\",\"stream\":[{string.Join(",", streams)}]}}]}}";
        }

        /// <summary>The newest PageSize samples with sd &lt;= time &lt;= ed, oldest first.</summary>
        private string Feed(Func<long, double> value, long sd, long ed)
        {
            long first = Math.Max(sd, _firstSample), last = Math.Min(ed, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
            long hi = (last - _firstSample) / Step;
            long lo = Math.Max((first - _firstSample + Step - 1) / Step, hi - PageSize + 1);
            var samples = new List<string>();
            for (long k = lo; k <= hi && last >= first; k++)
            {
                long t = _firstSample + k * Step;
                samples.Add($"{{\"time\":{t},\"data\":{Math.Round(value(t), 1).ToString(CultureInfo.InvariantCulture)}}}");
            }
            return "[" + string.Join(",", samples) + "]";
        }

        private static string Escape(string text) => text.Replace("\\", "\\\\").Replace("\"", "\\\"");

        public void Dispose() => _listener.Close();
    }

    internal static class Program
    {
        private static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8750;
            string key = args.Length > 1 ? args[1] : FeedServer.DefaultKey;
            using var server = FeedServer.Start(port, key, Console.WriteLine);
            Console.WriteLine($"Cloud stand-in on {server.Url} (set CloudBaseUrl to it), api_key: {server.ApiKey}");
            Console.WriteLine("Any serial number has a component. Ctrl+C stops it.");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
