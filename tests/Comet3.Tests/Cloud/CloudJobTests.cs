using CloudServer;
using Comet3.Objects;
using AppSettings = Comet3.Properties.Settings;
using Comet3.RetrieveData;
using Comet3.Services;
using Xunit;

namespace Comet3.Tests.Cloud;

/// <summary>The program's cloud discovery and retrieve against the stand-in cloud service (stubs/CloudServer).</summary>
public sealed class CloudJobTests : IDisposable
{
    private readonly FeedServer _cloud = FeedServer.Start(0);
    private readonly string _savedUrl = AppSettings.Default.CloudBaseUrl;

    public CloudJobTests() => AppSettings.Default.CloudBaseUrl = _cloud.Url;

    public void Dispose()
    {
        AppSettings.Default.CloudBaseUrl = _savedUrl;
        _cloud.Dispose();
    }

    [Fact]
    public async Task DiscoveryNamesTheStationFromTheComponent()
    {
        DeviceInfo info = await new CloudDiscoveryService().DiscoverAsync("CS-1001", _cloud.ApiKey, null, CancellationToken.None);

        Assert.Equal(("MelvoZa Cloud", "Cloud Station CS-1001"), (info.Model, info.StationName));
    }

    [Fact]
    public async Task RetrieveAllPagesEveryStreamIntoUserDataCsv()
    {
        string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        var device = new DeviceInfo { Model = "MelvoZa Cloud", StationName = "S", SerialNumber = "CS-1001", ApiKey = _cloud.ApiKey, ConnectType = "DISABLED" };
        var request = new RetrieveRequest { Device = device, Items = { RetrieveItem.UserData }, Mode = RetrieveMode.All };
        try
        {
            List<string> saved = await new CloudRetrieveExecutor().ExecuteAsync(request, root);

            string[] lines = File.ReadAllLines(Assert.Single(saved));
            Assert.Equal("UserData.csv", Path.GetFileName(saved[0]));
            Assert.Equal("Time,PM2.5 (ug/m3),AT (C),WS (m/s),WD (Deg)", lines[0]);
            // The row count must exceed twice the feed's PageSize, so a retrieve that read only
            // the first page fails here.
            Assert.True(lines.Length > 2 * FeedServer.PageSize, "two days of five-minute rows over several pages");
            // A doubled or trailing comma would be an empty cell, so every stream needs a value in
            // every row.
            Assert.DoesNotContain(lines, line => line.Contains(",,") || line.EndsWith(","));
        }
        finally
        {
            if (Directory.Exists(root)) Directory.Delete(root, true);
        }
    }
}
