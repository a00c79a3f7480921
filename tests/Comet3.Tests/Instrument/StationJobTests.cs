using Comet3.Helpers;
using Comet3.Objects;
using Comet3.RetrieveData;
using Comet3.RetrieveData.Profiles;
using Comet3.Services;
using Instrument;
using Xunit;

namespace Comet3.Tests.Instrument;

/// <summary>The program's station jobs run against the stand-in instrument (stubs/Instrument).</summary>
public class StationJobTests
{
    [Fact]
    public async Task DetectionReadsTheIdentityAndTheBamProtocol()
    {
        using var instrument = InstrumentServer.Start("bam1020", 0);
        using var transport = new TcpStationTransport("127.0.0.1", instrument.Port);

        DeviceInfo info = await new StationDiscoveryService().DiscoverAsync(transport, null, CancellationToken.None);

        Assert.Equal(("BAM-1020", instrument.State.Serial, BamProtocolMode.Standard), (info.Model, info.SerialNumber, info.Protocol));
    }

    [Fact]
    public async Task SettingsSetOverTcpAreReadBack()
    {
        using var instrument = InstrumentServer.Start("bam1020", 0);
        var transport = new TcpTerminalTransport("127.0.0.1", instrument.Port);
        await transport.ConnectAsync();
        var profile = new BAM1020Gen3SettingsProfile();

        var settings = await profile.GetSettingsAsync(cmd => ReplyAfterEcho(transport, cmd));
        settings["ST"] = "2";
        await profile.SetSettingsAsync(settings, cmd => ReplyAfterEcho(transport, cmd));
        var readBack = await profile.GetSettingsAsync(cmd => ReplyAfterEcho(transport, cmd));
        await transport.DisconnectAsync();

        Assert.Equal(15, readBack.Count);
        Assert.Equal("2", readBack["ST"]);
    }

    [Fact]
    public async Task SamplerUserDataAndEventLogComeOverXmodemAndAreDecoded()
    {
        using var instrument = InstrumentServer.Start("eseqfrm", 0);
        var transport = new TcpTerminalTransport("127.0.0.1", instrument.Port);
        await transport.ConnectAsync();
        string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        var request = new RetrieveRequest { Device = new DeviceInfo { Model = "E-SEQ-FRM", StationName = "S" }, Items = { RetrieveItem.UserData, RetrieveItem.EventLog } };
        try
        {
            List<string> saved = await new RetrieveExecutor().ExecuteAsync(request, transport, root);

            Assert.Equal(new[] { "UserData.dat", "UserData.csv", "EventLog.dat", "EventLog.txt" }, saved.Select(Path.GetFileName));
            Assert.Equal(289, File.ReadAllLines(saved[1]).Length); // header and a day of five-minute records
            Assert.StartsWith("E-SEQ-FRM Event Summary", File.ReadAllText(saved[3]));
        }
        finally
        {
            await transport.DisconnectAsync();
            if (Directory.Exists(root)) Directory.Delete(root, true);
        }
    }

    /// <summary>As the settings buttons drive a profile: the first line after the command's echo.</summary>
    private static async Task<string?> ReplyAfterEcho(ITerminalTransport transport, string command)
    {
        var reply = new TaskCompletionSource<string?>();
        bool echoSeen = false;
        EventHandler<string> handler = (_, line) =>
        {
            if (line.Trim().Length == 0) return;
            if (!echoSeen && line.Trim() == command) echoSeen = true;
            else reply.TrySetResult(line.Trim());
        };
        transport.DataReceived += handler;
        await transport.SendAsync(command);
        await Task.WhenAny(reply.Task, Task.Delay(2000));
        transport.DataReceived -= handler;
        return reply.Task.IsCompleted ? reply.Task.Result : null;
    }
}
