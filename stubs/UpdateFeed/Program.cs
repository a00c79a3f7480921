// Stand-in for the program's release feed, which has no address in the code and no server here.
// A console program serving plain HTTP on 127.0.0.1, for the UpdateFeedUrl setting to point at:
//   GET /                         -> {"version":"x.y.z","url":"http://127.0.0.1:port/packages/Comet3-x.y.z.zip"}
//   GET /packages/Comet3-x.y.z.zip -> the package: a few bytes naming the version (nothing to install)
// Usage: UpdateFeed.exe [port] [version]; defaults 8760 and 99.0.0.
using System.Net;
using System.Text;

namespace UpdateFeed
{
    /// <summary>Announces one version and serves its package on 127.0.0.1.</summary>
    public sealed class FeedServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Action<string> _log;

        public int Port { get; }
        public string Version { get; }
        /// <summary>The address to put in the UpdateFeedUrl setting.</summary>
        public string Url => $"http://127.0.0.1:{Port}/";
        public string PackageUrl => $"{Url}packages/Comet3-{Version}.zip";

        private FeedServer(int port, string version, Action<string> log)
        {
            Port = port == 0 ? FreePort() : port;
            Version = version;
            _log = log;
            _listener.Prefixes.Add(Url);
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>Starts the feed on a port, 0 for any free one.</summary>
        public static FeedServer Start(int port = 8760, string version = "99.0.0", Action<string>? log = null)
            => new FeedServer(port, version, log ?? (_ => { }));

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
                string path = context.Request.Url.AbsolutePath;
                int status = 200;
                byte[] body;
                if (path == "/")
                {
                    context.Response.ContentType = "application/json";
                    body = Encoding.UTF8.GetBytes($"{{\"version\":\"{Version}\",\"url\":\"{PackageUrl}\"}}");
                }
                else if (Url + path.TrimStart('/') == PackageUrl)
                {
                    context.Response.ContentType = "application/octet-stream";
                    body = Encoding.ASCII.GetBytes($"Comet3 {Version} stand-in package\n");
                }
                else
                {
                    status = 404;
                    body = new byte[0];
                }
                _log($"{context.Request.HttpMethod} {path} -> {status}");
                context.Response.StatusCode = status;
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        public void Dispose() => _listener.Close();
    }

    internal static class Program
    {
        private static void Main(string[] args)
        {
            using var feed = FeedServer.Start(args.Length > 0 ? int.Parse(args[0]) : 8760, args.Length > 1 ? args[1] : "99.0.0", Console.WriteLine);
            Console.WriteLine($"Update feed on {feed.Url} (set UpdateFeedUrl to it) announcing {feed.Version} at {feed.PackageUrl}. Ctrl+C stops it.");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
