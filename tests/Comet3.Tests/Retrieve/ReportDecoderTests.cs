/*
 * Decodes saved reports in a temporary folder that is made for each test and deleted by Dispose.
 * It covers the TSASS fixture self-test, a settings report whose base64 block is expanded in the
 * same file, and Super SASS user data that becomes CSV when it is text and stays as it is when
 * binary.
 */
using System.Text;
using Comet3.Objects;
using Comet3.RetrieveData;
using Xunit;

namespace Comet3.Tests.Retrieve;

public class ReportDecoderTests : IDisposable
{
    private readonly string _dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

    public ReportDecoderTests() => Directory.CreateDirectory(_dir);

    public void Dispose() => Directory.Delete(_dir, true);

    [Fact]
    public void TSassFixturesDecodeAsExpected()
    {
        // A null result from the self-test is a pass.
        Assert.Null(TSassTestFixtures.RunSelfTest());
    }

    [Fact]
    public void SettingsReportBase64BlockIsDecodedInPlace()
    {
        string path = Path.Combine(_dir, "SettingsReport.txt");
        string block = Convert.ToBase64String(Encoding.UTF8.GetBytes("K1 0.95\nK2 1.02"));
        File.WriteAllText(path, "Settings\r\nFactory Settings\r\n" + block + "\r\n\r\nEnd");

        // Null is returned for a settings report, which is rewritten in place rather than saved as
        // a new file.
        Assert.Null(ReportDecoder.ProcessSavedReport(path, RetrieveItem.SettingsReport, new DeviceInfo { Model = "BAM-1020" }));

        // The block line becomes a blank line followed by the decoded lines; the blank line and
        // "End" after it are kept.
        Assert.Equal(new[] { "Settings", "Factory Settings", "", "K1 0.95", "K2 1.02", "", "End" }, File.ReadAllLines(path));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void LegacySamplerTextBecomesCsvAndBinaryStaysRaw(bool text)
    {
        string path = Path.Combine(_dir, "UserData.dat");
        byte[] body = text ? Encoding.ASCII.GetBytes("Time,Flow\r\n\r\n2024-03-05 14:00,16.7\r\n") : new byte[] { 0x10, 0x27, 0, 0, 0xFF, 0x01 };
        // Twenty 0x1A bytes follow the body in both cases.
        File.WriteAllBytes(path, body.Concat(Enumerable.Repeat((byte)0x1A, 20)).ToArray());

        string? decoded = ReportDecoder.ProcessSavedReport(path, RetrieveItem.UserData, new DeviceInfo { Model = "Super SASS" });

        string csv = Path.ChangeExtension(path, ".csv");
        // Text gives the .csv path beside the file; binary returns the original path and writes no
        // CSV.
        Assert.Equal(text ? csv : path, decoded);
        Assert.Equal(text, File.Exists(csv));
        // The blank line and the trailing 0x1A bytes do not reach the CSV.
        if (text) Assert.Equal(new[] { "Time,Flow", "2024-03-05 14:00,16.7" }, File.ReadAllLines(csv));
    }
}
