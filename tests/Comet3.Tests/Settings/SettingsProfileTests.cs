using Comet3.Objects;
using Comet3.RetrieveData;
using Comet3.RetrieveData.Profiles;
using Xunit;

namespace Comet3.Tests.Settings;

/// <summary>
/// The reply rules that the settings job tests (Jobs12) do not reach: a reply for another key,
/// asterisks and padding, a wrong checksum, size pairs and trailing text. The profile the
/// resolver picks reads a scripted report into values and writes them back.
/// </summary>
public class SettingsProfileTests
{
    private const string Esc = "\u001B";

    /// <summary>A scripted instrument: known commands get their reply, others none; every command is logged.</summary>
    private sealed class FakeDevice
    {
        private readonly Dictionary<string, string> _replies;
        public List<string> Sent { get; } = new();
        public FakeDevice(Dictionary<string, string> replies) => _replies = replies;
        public Task<string> Execute(string command)
        {
            Sent.Add(command);
            return Task.FromResult(_replies.TryGetValue(command, out var reply) ? reply : null!);
        }
    }

    private static ISettingsProfile Resolve(string model) => SettingsProfileResolver.Resolve(new DeviceInfo { Model = model });

    [Fact]
    public async Task BareFamilyModel831StripsAsterisksAndPadding()
    {
        var device = new FakeDevice(new() { ["ID"] = "*ID 07890 *", ["SK1"] = "*SK1 1 *", ["SK2"] = "*SK3 0 *" });
        var profile = Resolve("AEROCET 831");

        var settings = await profile.GetSettingsAsync(device.Execute);
        Assert.Equal("7890", settings["ID"]);
        Assert.Equal("1", settings["SK1"]);
        Assert.False(settings.ContainsKey("SK2"));

        device.Sent.Clear();
        await profile.SetSettingsAsync(new() { ["ID"] = "07890", ["SK1"] = "1" }, device.Execute);
        Assert.Equal(new[] { "ID 7890", "SK1 1" }, device.Sent);
    }

    [Fact]
    public async Task FramedFamilyEs642ChecksTheChecksum()
    {
        // "ID 5" sums to 73+68+32+53 = 226; the SK reply carries a wrong sum and is dropped.
        var device = new FakeDevice(new()
        {
            [Esc + "ID*00141"] = "ID 5*00226",
            [Esc + "SK*00158"] = "SK 2*00001",
            [Esc + "AV*00151"] = "AV 3,60"
        });
        var profile = Resolve("ES-642");

        var settings = await profile.GetSettingsAsync(device.Execute);
        Assert.Equal("5", settings["ID"]);
        Assert.Equal("3", settings["AV"]);
        Assert.False(settings.ContainsKey("SK"));

        device.Sent.Clear();
        await profile.SetSettingsAsync(new() { ["ID"] = "5" }, device.Execute);
        Assert.Equal(new[] { Esc + "ID 5*00226" }, device.Sent);
    }

    [Fact]
    public async Task NoCrFamilyModel804ReadsClockPairsAndLeadingNumbers()
    {
        var device = new FakeDevice(new()
        {
            ["ID"] = "ID 3",
            ["CS"] = "CS 1,0.3u 2,0.5u 4,1.0u 6,5.0u",
            ["SM"] = "SM On   (v5.0 or later)",
            ["CU"] = "CU 2 TC"
        });
        var profile = Resolve("MODEL 804");

        var settings = await profile.GetSettingsAsync(device.Execute);
        Assert.Equal(new[] { "1", "2", "4", "6" }, new[] { settings["CS1"], settings["CS2"], settings["CS3"], settings["CS4"] });
        Assert.Equal("2", settings["CU"]);
        Assert.False(settings.ContainsKey("SM"));

        device.Sent.Clear();
        var changes = new Dictionary<string, string>
        {
            [nameof(ParameterCode.ID)] = "3", [nameof(ParameterCode.CS1)] = "1", [nameof(ParameterCode.CS2)] = "2",
            [nameof(ParameterCode.CS3)] = "4", [nameof(ParameterCode.CS4)] = "6", [nameof(ParameterCode.CU)] = "2"
        };
        await profile.SetSettingsAsync(changes, device.Execute);
        Assert.Equal(new[] { "ID 3", "CS 1 2 4 6 ", "CU 2" }, device.Sent);
    }
}
