/*
 * Logs one redacted TX line and one RX line under each TerminalLogMode into a fresh temporary
 * station folder, then compares the file's lines with the expected text. The mode setting is put
 * back and the folder deleted afterwards.
 */
using Comet3.Helpers;
using Comet3.Properties;
using Xunit;

namespace Comet3.Tests.Links;

public class TerminalLoggerTests
{
    /// <summary>
    /// Expected lines are joined by '|'. Mode 0 writes no folder at all, mode 1 shows ESC as
    /// &lt;ESC&gt; after a "] TX:" or "] RX:" marker, and mode 2 writes the raw text.
    /// </summary>
    [Theory]
    [InlineData(0, null)]
    [InlineData(1, "] TX: <ESC>PW ****|] RX: PT 0")]
    [InlineData(2, "\u001BPW ****|PT 0")]
    public void TrafficIsLoggedAsTheModeSays(int mode, string? expected)
    {
        var station = Path.Combine(Path.GetTempPath(), "comet3-log-" + Guid.NewGuid().ToString("N"));
        var savedMode = Comet3.Properties.Settings.Default.TerminalLogMode;
        try
        {
            Comet3.Properties.Settings.Default.TerminalLogMode = mode;
            TerminalLogger.SetActiveStation(station);

            // The digits after PW are masked as "****" before logging, so no mode ever sees them.
            TerminalLogger.LogTraffic("TX", TerminalRedactor.RedactSensitiveCommands("\u001BPW 7111"));
            TerminalLogger.LogTraffic("RX", "PT 0");

            var folder = TerminalLogger.CurrentLogFolder;
            // The log folder lies under the active station even when nothing is written.
            Assert.StartsWith(station, folder);
            if (expected == null)
            {
                Assert.False(Directory.Exists(folder));
                return;
            }
            var lines = File.ReadAllLines(Directory.GetFiles(folder).Single());
            var wanted = expected.Split('|');
            Assert.Equal(wanted.Length, lines.Length);
            for (var i = 0; i < lines.Length; i++)
                Assert.EndsWith(wanted[i], lines[i]);
        }
        finally
        {
            Comet3.Properties.Settings.Default.TerminalLogMode = savedMode;
            // Clears the station set above so later logging does not go to the deleted folder.
            TerminalLogger.SetActiveStation(null);
            if (Directory.Exists(station))
                Directory.Delete(station, true);
        }
    }
}
