/*
 * Stands a loopback TCP listener in for the instrument and sends one command through
 * TcpTerminalTransport. It checks that the transport appends CR to the command, raises the CRLF
 * reply as one line without its terminator, and cancels its session token on disconnect.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using Comet3.Services;
using Xunit;

namespace Comet3.Tests.Links;

public class TerminalTransportTests
{
    [Fact]
    public async Task TcpTransportSendsACommandAndRaisesItsCrLfReply()
    {
        // Port 0 lets the system choose a free port, which is read back on the next lines.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        var instrument = Task.Run(async () =>
        {
            using var client = await listener.AcceptTcpClientAsync();
            var stream = client.GetStream();
            var request = new StringBuilder();
            var buffer = new byte[64];
            // Reads until the request ends in CR, however the bytes arrive split.
            while (!request.ToString().EndsWith("\r"))
                request.Append(Encoding.ASCII.GetString(buffer, 0, await stream.ReadAsync(buffer, 0, buffer.Length)));
            var reply = Encoding.ASCII.GetBytes("PT 0\r\n");
            await stream.WriteAsync(reply, 0, reply.Length);
            // Keeps the connection open after the reply so the transport can read it before the
            // socket closes.
            await Task.Delay(500);
            return request.ToString();
        });

        var lines = new List<string>();
        var replied = new TaskCompletionSource<string>();
        using var transport = new TcpTerminalTransport("127.0.0.1", port);
        // The lock guards the list, since the event may be raised off the test's thread.
        transport.DataReceived += (_, line) => { lock (lines) lines.Add(line); replied.TrySetResult(line); };
        await transport.ConnectAsync();
        var session = transport.CancellationToken;

        await transport.SendAsync("\u001BPT");

        // Waits up to 5 s; WhenAny returns the reply task only if a line arrived first.
        Assert.Same(replied.Task, await Task.WhenAny(replied.Task, Task.Delay(5000)));
        Assert.Equal("\u001BPT\r", await instrument);
        Assert.Equal(new[] { "PT 0" }, lines);

        await transport.DisconnectAsync();
        // The token taken before DisconnectAsync is cancelled by it.
        Assert.True(session.IsCancellationRequested);
        listener.Stop();
    }
}
