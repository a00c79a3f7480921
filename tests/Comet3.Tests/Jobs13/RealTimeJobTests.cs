/*
 * Drives the Real Time tab of the main form against an instrument server that records each line it
 * receives (prefixed RX) and sends (prefixed TX) into a shared log. Each test starts the server,
 * writes a station pointing at it, and runs the form. Detect opens the tab and waits until channel
 * detection finishes, and every later step depends on that. The tests then tick channels to build
 * tiles, start and stop polling, and check the tiles and the wind dial against the replies found
 * in the log.
 */
using System.Collections.Concurrent;
using System.Globalization;
using Comet3.Helpers;
using Comet3.Services;
using Comet3.Tests.MainWindow;
using Comet3.Tests.Shell;
using Instrument;
using Xunit;
using static Comet3.Tests.MainWindow.MainWindow;

namespace Comet3.Tests.Jobs13;

/// <summary>The Real Time tab, driven as its buttons and the channel list do, against the stand-in instrument.</summary>
public class RealTimeJobTests
{
    [Fact]
    public void DetectPollsTheTickedChannelsIntoTilesUntilStop()
    {
        var log = new ConcurrentQueue<string>();
        using var instrument = InstrumentServer.Start("bam1020", 0, log.Enqueue);
        using var folder = new DataFolder();
        string station = folder.AddTcpStation(instrument, "Ridge");
        Run(folder.Root, async form =>
        {
            var channels = await Detect(form, station);
            Assert.Equal(new[] { "ConcRT", "ConcHR", "Flow", "WS", "WD", "AT", "RH", "BP", "Wind" }, channels.Items.Cast<string>());
            // Detection sends exactly these three requests in this order, and nothing is sent
            // before Detect is pressed.
            Assert.Equal(new[] { "RX <ESC>PT", "RX <ESC>#", "RX <ESC>QH" }, log.Where(l => l.StartsWith("RX")));

            Get<NumericUpDown>(form, "numericUpDownRTSamplePeriod").Value = 1;
            Get<NumericUpDown>(form, "numericUpDownSamples").Value = 5;
            var tiles = Get<FlowLayoutPanel>(form, "flowLayoutPanelTiles");
            foreach (string channel in new[] { "ConcRT", "AT", "Wind" })
            {
                channels.SetItemChecked(channels.Items.IndexOf(channel), true);
                // The wait after each tick makes sure the tile for one channel exists before the
                // next is ticked, so the tile order follows the order of ticking.
                await Until(() => tiles.Controls.Count == channels.CheckedItems.Count);
            }
            Click(form, "buttonStart");
            // Six polls is more than the five samples kept, so each tile has dropped its oldest
            // value and holds a rolling window of five.
            await Until(() => log.Count(l => l == "RX <ESC>RQ") >= 6);
            Click(form, "buttonStop");
            await Until(() => !Get<bool>(form, "_rtPollingActive"));
            int polls = log.Count(l => l == "RX <ESC>RQ");
            // With a one-second sample period, 1.5 seconds of silence would let at least one more
            // poll through if Stop had not ended polling.
            await Task.Delay(1500);
            Assert.Equal(polls, log.Count(l => l == "RX <ESC>RQ"));

            // Each tile holds its column of the last five replies; the dial the last speed and direction.
            string[][] replies = log.SkipWhile(l => l != "RX <ESC>RQ").Where(l => l.StartsWith("TX")).Select(l => l.Substring(3).Split(',')).ToArray();
            // With six or more replies this keeps the last five, for example replies 3 to 7 of 7,
            // and last[4] is the newest.
            var last = replies.Skip(replies.Length - 5).ToArray();
            var byCode = Get<Dictionary<string, RealTimeTile>>(form, "_tiles");
            // Field 1 of a reply is ConcRT and field 6 is AT; fields 4 and 5 are the speed and
            // direction that the wind dial takes.
            Assert.Equal(last.Select(r => Number(r[1])), Values(byCode["ConcRT"]));
            Assert.Equal(last.Select(r => Number(r[6])), Values(byCode["AT"]));
            var wind = Get<WindDialTile>(form, "_windTile");
            Assert.Equal((Number(last[4][4]), Number(last[4][5])), Get<List<(double, double)>>(wind, "_samples").Last());

            // A tile dropped on another takes its place.
            var target = byCode["ConcRT"];
            // DragEventArgs carries screen coordinates, so a point 20 pixels inside the ConcRT
            // tile is converted from the panel's client space.
            var drop = tiles.PointToScreen(new Point(target.Left + 20, target.Top + 20));
            Call(form, "flowLayoutPanelTiles_DragDrop", tiles, new DragEventArgs(new DataObject(byCode["AT"]), 0, drop.X, drop.Y, DragDropEffects.Move, DragDropEffects.Move));
            // Before the drop the order was ConcRT, AT, wind dial; AT moves in front of the tile
            // it was dropped on, and the dial keeps its place at the end.
            Assert.Equal(new Control[] { byCode["AT"], target, wind }, tiles.Controls.Cast<Control>());

            Click(form, "buttonClear");
            // Clear empties the tiles' values and the dial's samples but leaves the tiles
            // themselves in place.
            Assert.Empty(Values(byCode["ConcRT"]).Concat(Values(byCode["AT"])));
            Assert.Empty(Get<List<(double, double)>>(wind, "_samples"));
        });
    }

    [Theory]
    [InlineData("model804", "MainForm_RealTimeHandheld")]
    [InlineData("esamplergen1", "MainForm_RealTimeNotSupported")]
    public void ModelsWithoutRealTimeSaySoAndAreNotAsked(string family, string message)
    {
        var log = new ConcurrentQueue<string>();
        using var instrument = InstrumentServer.Start(family, 0, log.Enqueue);
        using var folder = new DataFolder();
        string station = folder.AddTcpStation(instrument, "Blocked");
        Run(folder.Root, async form =>
        {
            await SelectStation(form, station);
            using var user = new User(form).AnswerAll(DialogResult.OK);
            Click(form, "buttonDetect");
            // Detect is enabled again only after the refusal, so waiting for both means the
            // attempt has finished.
            await Until(() => user.Messages.Count > 0 && Get<Button>(form, "buttonDetect").Enabled);

            Assert.Equal(new[] { Properties.Resources.ResourceManager.GetString(message) }, user.Messages.Select(m => m.Text));
            // No RX line means the form refused from the model alone and never sent the instrument
            // a request.
            Assert.DoesNotContain(log, l => l.StartsWith("RX"));
            Assert.Empty(Get<CheckedListBox>(form, "checkedListBoxChannels").Items);
        });
    }

    [Fact]
    public void TacmetChannelsComeFromTheStreamAndStartSendsNothing()
    {
        var log = new ConcurrentQueue<string>();
        using var instrument = InstrumentServer.Start("tacmet", 0, log.Enqueue);
        using var folder = new DataFolder();
        string station = folder.AddTcpStation(instrument, "Mast");
        Run(folder.Root, async form =>
        {
            var channels = await Detect(form, station);
            Assert.Equal(new[] { "WS", "WD", "AT", "BP", "Wind" }, channels.Items.Cast<string>());
            Assert.Equal(2, Get<NumericUpDown>(form, "numericUpDownRTSamplePeriod").Value); // the sensor's output interval
            // A streaming sensor is only sent a single "?" during detection, and its channels are
            // read from the lines it streams.
            Assert.Equal(new[] { "RX ?" }, log.Where(l => l.StartsWith("RX")));

            var received = new ConcurrentQueue<string>();
            // Recording what the form's transport delivers lets the tile values be matched against
            // the raw stream, because no request and reply pairs exist here.
            Get<ITerminalTransport>(form, "_transport").DataReceived += (_, line) => received.Enqueue(line);
            channels.SetItemChecked(channels.Items.IndexOf("AT"), true);
            channels.SetItemChecked(channels.Items.IndexOf("Wind"), true);
            await Until(() => Get<FlowLayoutPanel>(form, "flowLayoutPanelTiles").Controls.Count == 2);
            Click(form, "buttonStart");
            var at = Get<Dictionary<string, RealTimeTile>>(form, "_tiles")["AT"];
            await Until(() => Values(at).Count() >= 2);
            Click(form, "buttonStop");
            await Until(() => !Get<bool>(form, "_rtPollingActive"));

            Assert.Equal(new[] { "RX ?" }, log.Where(l => l.StartsWith("RX")));
            var lines = received.Select(l => l.Trim().Split(',')).ToList();
            // Field 3 of a streamed line is AT, and fields 1 and 2 are wind speed and direction.
            Assert.All(Values(at), v => Assert.Contains(lines, f => Number(f[3]) == v));
            var (speed, direction) = Get<List<(double, double)>>(Get<WindDialTile>(form, "_windTile"), "_samples").Last();
            Assert.Contains(lines, f => Number(f[1]) == speed && Number(f[2]) == direction);
        });
    }

    [Fact]
    public void StartWithNoChannelTickedPollsIntoNoTile()
    {
        var log = new ConcurrentQueue<string>();
        using var instrument = InstrumentServer.Start("bam1020", 0, log.Enqueue);
        using var folder = new DataFolder();
        string station = folder.AddTcpStation(instrument, "Ridge");
        Run(folder.Root, async form =>
        {
            await Detect(form, station);
            Get<NumericUpDown>(form, "numericUpDownRTSamplePeriod").Value = 1;
            Click(form, "buttonStart");
            await Until(() => log.Count(l => l == "RX <ESC>RQ") >= 2);
            Click(form, "buttonStop");
            await Until(() => !Get<bool>(form, "_rtPollingActive"));

            // Polling with nothing ticked builds no tile, and Stop still returns the Start button.
            Assert.Empty(Get<FlowLayoutPanel>(form, "flowLayoutPanelTiles").Controls);
            Assert.True(Get<Button>(form, "buttonStart").Visible);
        });
    }

    /// <summary>Selects the station, opens Real Time and presses Detect; returns the channel list once filled.</summary>
    private static async Task<CheckedListBox> Detect(MainForm form, string station)
    {
        await SelectStation(form, station);
        Get<TabControl>(form, "wizardControlMain").SelectedTab = Get<TabPage>(form, "tabPageRT");
        Click(form, "buttonDetect");
        var channels = Get<CheckedListBox>(form, "checkedListBoxChannels");
        // Waiting for Detect to be enabled as well shows that detection has finished, not just
        // that it has started filling the list.
        await Until(() => channels.Items.Count > 0 && Get<Button>(form, "buttonDetect").Enabled, 15);
        return channels;
    }

    /// <summary>
    /// Reads the tile's private value list through reflection.
    /// </summary>
    private static IEnumerable<double> Values(RealTimeTile tile) => Get<List<double>>(tile, "_values");

    /// <summary>
    /// Invariant culture keeps the decimal point parsing the same whatever UI culture another test
    /// left on the thread.
    /// </summary>
    private static double Number(string text) => double.Parse(text, CultureInfo.InvariantCulture);
}
