using System.Xml.Linq;
using CloudServer;
using Comet3.Forms;
using Comet3.Helpers;
using Comet3.Objects;
using Comet3.Tests.MainWindow;
using Comet3.Tests.Shell;
using Instrument;
using Xunit;
using static Comet3.Tests.MainWindow.MainWindow;
using AppSettings = Comet3.Properties.Settings;

namespace Comet3.Tests.Jobs11;

/// <summary>
/// Retrieve as the main window runs it: over TCP from the stand-in instrument, from the stand-in
/// cloud, and the Station Data and Charts pages of a retrieval.
/// </summary>
public class RetrieveJobTests
{
    /// <summary>
    /// Each row gives the family, the protocol value the instrument switches to after the connect
    /// (null for none), the boxes to tick, the range radio, the expected file names in ordinal
    /// order, and the request expected after a reload as "items mode".
    /// </summary>
    [Theory]
    // The BAM turns to its Gen 2 protocol after the connect: the retrieve reads it again and sends Gen 2 keys.
    [InlineData("bam1020", "1-3", "checkBoxSettingsFile checkBoxUserData", "radioButtonLastRecords", "SettingsReport.txt UserData.csv", "SettingsReport,UserData Last")]
    [InlineData("aerocet532", null, "checkBoxSettingsFile checkBoxUserData", "radioButtonFromDate", "SettingsReport.txt UserData.csv", "SettingsReport,UserData FromDate")]
    // UserData and EventLog come over XMODEM and are decoded; only the data box has a place in Device.XML.
    [InlineData("eseqfrm", null, "checkBoxUserData checkBoxEventLog", "radioButtonAllRecords", "EventLog.dat EventLog.txt UserData.csv UserData.dat", "UserData New")]
    public void TcpRetrieveLandsInTheStationFolderIsShownAndRemembered(string family, string protocolAfterConnect, string boxes, string range, string files, string remembered)
    {
        using var instrument = InstrumentServer.Start(family, 0);
        using var folder = new DataFolder();
        string station = folder.AddTcpStation(instrument, "Field");
        Run(folder.Root, async form =>
        {
            // An idle timeout of 1 here, against 10 in the cancel test, keeps the run's wait for a
            // quiet line short.
            AppSettings.Default.IdleTimeout = 1;
            await SelectStation(form, station);
            Click(form, "btnTerminalConnect");
            // A non-null _executeCts marks the connection as open; the protocol switch only tests
            // the re-read if it comes after this point.
            await Until(() => Get<CancellationTokenSource>(form, "_executeCts") != null);
            if (protocolAfterConnect != null)
                instrument.State.Settings["PT"] = protocolAfterConnect;

            var retrieve = Get<DataRetrieval>(form, "retrieveData1");
            Choose(retrieve, boxes.Split(' '), range);
            Click(retrieve, "buttonRetrieveData");
            // The result form appears only when the run finishes, so this waits with a longer
            // limit than the default.
            await Until(() => Get<RetrieveStatusForm>(form, "_retrieveResultForm") != null, 40);

            // The only directory under the station whose name holds a space is the retrieval's
            // leaf, such as 2026/01/05 10-00-00, so Single also proves that exactly one retrieval
            // was made.
            string retrieval = Assert.Single(Directory.GetDirectories(station, "* *", SearchOption.AllDirectories));
            Assert.Matches(@"[/\\]\d{4}[/\\]\d{2}[/\\]\d{2} \d{2}-\d{2}-\d{2}$", retrieval);
            // The ordinal sort puts uppercase before lowercase, which fixes the order of the
            // expected list; for example, "EventLog.dat EventLog.txt UserData.csv UserData.dat".
            Assert.Equal(files.Split(' '), Directory.GetFiles(retrieval).Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal));
            // The whole tree is searched, at every depth, for a node whose tag points at the new
            // retrieval folder.
            Assert.Contains(TreeNodes(Get<TreeView>(form, "treeViewStations").Nodes), node => (node.Tag as TreeNodeData)?.FullPath == retrieval);
            Assert.Equal(1, Get<ComboBox>(form, "_retrievalCombo").Items.Count);
            Assert.Contains("UserData.csv", Get<TabControl>(form, "tabControlDataFiles").TabPages.Cast<TabPage>().Select(p => p.Text));
            if (protocolAfterConnect != null)
                Assert.Equal("GEN2", XDocument.Load(Path.Combine(station, "Device.XML")).Root!.Element("Device")!.Element("Protocol")!.Value);

            // Chosen again when the station is read back.
            retrieve.LoadDevice(new CometTreeBuilder().GetDeviceInfo(station));
            RetrieveRequest request = retrieve.BuildRequest();
            Assert.Equal(remembered, string.Join(",", request.Items) + " " + request.Mode);
        });
    }

    [Fact]
    public void CancelStopsTheRunTellsTheInstrumentAndClosesTheLink()
    {
        // A concurrent queue is used because the instrument adds log lines while the test body
        // reads them.
        var heard = new System.Collections.Concurrent.ConcurrentQueue<string>();
        using var instrument = InstrumentServer.Start("bam1020", 0, heard.Enqueue);
        using var folder = new DataFolder();
        string station = folder.AddTcpStation(instrument, "Field");
        Run(folder.Root, async form =>
        {
            AppSettings.Default.IdleTimeout = 10;
            await SelectStation(form, station);
            Click(form, "btnTerminalConnect");
            await Until(() => Get<CancellationTokenSource>(form, "_executeCts") != null);
            var retrieve = Get<DataRetrieval>(form, "retrieveData1");
            Choose(retrieve, new[] { "checkBoxSettingsFile", "checkBoxUserData" }, "radioButtonAllRecords");
            Click(retrieve, "buttonRetrieveData");
            // The settings report has come back; the run waits for the line to go quiet.
            await Until(() => heard.Any(line => line.StartsWith("TX ") && line.EndsWith(" lines")));

            // Cancel belongs to the status form (_retrieveStatusForm), not to the result form that
            // a finished run shows.
            Get<Button>(Get<RetrieveStatusForm>(form, "_retrieveStatusForm"), "_cancelButton").PerformClick();
            // Both conditions are awaited: the run ends and the transport is released, so the link
            // is closed.
            await Until(() => !Get<bool>(form, "_retrieveInProgress") && Get<object>(form, "_transport") == null);

            // The instrument must have heard one of the two stop signals, and the "RX 2" line must
            // never appear in its log.
            Assert.Contains(heard, line => line.Contains("<ESC><ESC><ESC>") || line == "Abort");
            Assert.DoesNotContain(heard, line => line == "RX 2");
            Assert.Null(Get<RetrieveStatusForm>(form, "_retrieveResultForm"));
            // An empty LastRecUtc in Device.XML shows that the cancelled run recorded no retrieval
            // for the station.
            Assert.Equal("", XDocument.Load(Path.Combine(station, "Device.XML")).Root!.Element("Device")!.Element("LastRecUtc")!.Value);
        });
    }

    [Fact]
    public void XmodemTransferCutOffSavesNoFile()
    {
        var heard = new System.Collections.Concurrent.ConcurrentQueue<string>();
        using var instrument = InstrumentServer.Start("eseqfrm", 0, heard.Enqueue);
        using var folder = new DataFolder();
        string station = folder.AddTcpStation(instrument, "Field");
        Run(folder.Root, async form =>
        {
            await SelectStation(form, station);
            Click(form, "btnTerminalConnect");
            await Until(() => Get<CancellationTokenSource>(form, "_executeCts") != null);
            var retrieve = Get<DataRetrieval>(form, "retrieveData1");
            Choose(retrieve, new[] { "checkBoxUserData" }, "radioButtonAllRecords");
            // Every dialog is answered OK so that a message from the broken transfer cannot block
            // the run.
            using var user = new User(form).AnswerAll(DialogResult.OK);
            Click(retrieve, "buttonRetrieveData");
            // The instrument is switched off while the program waits to start the transfer.
            await Until(() => heard.Any(line => line.StartsWith("TX Sending user data")));
            // Disposing the server mid-exchange cuts the link before the XMODEM transfer begins.
            instrument.Dispose();
            await Until(() => !Get<bool>(form, "_retrieveInProgress"), 40);

            // The search covers every depth and both extensions, so neither a partial .dat nor a
            // decoded .csv may remain.
            Assert.Empty(Directory.GetFiles(station, "UserData*", SearchOption.AllDirectories));
        });
    }

    [Fact]
    public void CloudRetrieveDownloadsTheStreamsIntoUserDataWithoutATerminal()
    {
        using var cloud = FeedServer.Start(0);
        using var folder = new DataFolder();
        string station = folder.AddStation(new DeviceInfo { Model = "MelvoZa Cloud", StationName = "Harbor", SerialNumber = "CS-7", ApiKey = cloud.ApiKey, ConnectType = "DISABLED" });
        Run(folder.Root, async form =>
        {
            AppSettings.Default.CloudBaseUrl = cloud.Url;
            await SelectStation(form, station);
            var retrieve = Get<DataRetrieval>(form, "retrieveData1");
            Choose(retrieve, new[] { "checkBoxUserData" }, "radioButtonNewRecords");
            Click(retrieve, "buttonRetrieveData");
            await Until(() => Get<RetrieveStatusForm>(form, "_retrieveResultForm") != null, 30);

            string userData = Assert.Single(Directory.GetFiles(station, "*.csv", SearchOption.AllDirectories));
            Assert.Equal("UserData.csv", Path.GetFileName(userData));
            Assert.Equal("Time,PM2.5 (ug/m3),AT (C),WS (m/s),WD (Deg)", File.ReadLines(userData).First());
            // A null _transport shows that the cloud path never opened an instrument link.
            Assert.Null(Get<object>(form, "_transport"));
            Assert.Contains(TreeNodes(Get<TreeView>(form, "treeViewStations").Nodes), node => (node.Tag as TreeNodeData)?.FullPath == Path.GetDirectoryName(userData));
            Assert.Equal(new[] { "UserData.csv" }, Get<TabControl>(form, "tabControlDataFiles").TabPages.Cast<TabPage>().Select(p => p.Text));
        });
    }

    [Fact]
    public void StationDataAndChartsShowThePickedRetrievalWithItsWindRose()
    {
        using var folder = new DataFolder();
        // Two retrievals are created; their stamps become folders such as 2026/01/05 10-00-00,
        // into which the files below are written.
        string station = folder.AddStation("BAM-1020", "Field", "X1", "2026/01/05 10-00-00", "2026/02/01 08-30-00");
        string older = Path.Combine(station, "2026", "01", "05 10-00-00");
        File.WriteAllText(Path.Combine(older, "UserData.csv"), "Time,ConcRT(mg/m3),WS(m/s),WD(Deg)\r\n2026-01-05 08:00:00,0.010,3.1,90\r\n2026-01-05 09:00:00,0.012,4.2,180\r\n2026-01-05 10:00:00,0.011,5.0,270\r\n");
        File.WriteAllText(Path.Combine(older, "Alarms.txt"), "Time,Code,Alarm\r\n2026-01-05 09:00:00,1,Flow Failure\r\n");
        File.WriteAllText(Path.Combine(station, "2026", "02", "01 08-30-00", "SettingsReport.txt"), "BAM-1020 Settings Report\r\n");
        Run(folder.Root, async form =>
        {
            await SelectStation(form, station);
            var data = Get<TabControl>(form, "tabControlDataFiles");
            // On selection the newest retrieval is shown, and it holds only SettingsReport.txt,
            // hence one tab.
            await Until(() => data.TabPages.Count == 1);
            // Index 1 is the older retrieval, the one holding Alarms.txt and the wind data.
            Get<ComboBox>(form, "_retrievalCombo").SelectedIndex = 1;
            var charts = Get<TabControl>(form, "tabControlChartFiles");
            // Only UserData.csv gets a chart tab, even though the Data tab lists Alarms.txt too.
            await Until(() => charts.TabPages.Count == 1);

            Assert.Equal(new[] { "Alarms.txt", "UserData.csv" }, data.TabPages.Cast<TabPage>().Select(p => p.Text));
            var chart = charts.TabPages[0];
            Assert.Equal("UserData.csv", chart.Text);
            // The channel list holds every column except Time.
            Assert.Equal(new[] { "ConcRT(mg/m3)", "WS(m/s)", "WD(Deg)" }, Descendants(chart).OfType<CheckedListBox>().First().Items.Cast<object>().Select(i => i.ToString()));
            // Index 1 of the toggle brings up the wind rose, whose data loads asynchronously,
            // hence the wait.
            Descendants(chart).OfType<Comet3.UI.SegmentedToggle>().First().SelectedIndex = 1;
            var rose = Descendants(chart).OfType<WindRoseControl>().First();
            await Until(() => rose.Data != null);
            // All three wind rows of the older UserData.csv must be counted.
            Assert.Equal(3, rose.Data!.TotalRows);
        });
    }

    [Fact]
    public void ChartsManualRangeStartsFromCountsOfAMillionAndMore()
    {
        using var folder = new DataFolder();
        string station = folder.AddStation("GT-526S", "Field", "X1", "2026/01/05 10-00-00");
        // Two readings, 1,500,000 and 1,600,000, give a channel in the millions.
        File.WriteAllText(Path.Combine(station, "2026", "01", "05 10-00-00", "UserData.csv"), "Time,0.3u(#/ft3)\r\n2026-01-05 08:00:00,1500000\r\n2026-01-05 09:00:00,1600000\r\n");
        Run(folder.Root, async form =>
        {
            await SelectStation(form, station);
            var charts = Get<TabControl>(form, "tabControlChartFiles");
            await Until(() => charts.TabPages.Count == 1);
            var chart = charts.TabPages[0];
            Descendants(chart).OfType<CheckedListBox>().First().SetItemChecked(0, true);
            await Task.Delay(200); // the chart re-plots the ticked channel on the next message
            // Turning auto scale off fills the range spinners; the test expects 999,999 and
            // 1,000,000 there, values at least a million.
            Descendants(chart).OfType<CheckBox>().Single(c => c.Text == Comet3.Properties.Resources.Charts_AutoScaleY).Checked = false;
            Assert.Equal(new[] { 999_999m, 1_000_000m }, Descendants(chart).OfType<NumericUpDown>().Select(n => n.Value));
        });
    }

    [Fact]
    public void RetrieveWithNoItemTickedIsRefusedWithAMessage()
    {
        using var folder = new DataFolder();
        // This station is set up without any instrument server, since the refusal is expected
        // before any connection is made.
        string station = folder.AddTcpStation("BAM-1020", "Field", "X1", 1);
        Run(folder.Root, async form =>
        {
            await SelectStation(form, station);
            var retrieve = Get<DataRetrieval>(form, "retrieveData1");
            Choose(retrieve, new string[0], "radioButtonAllRecords");
            using var user = new User(form).AnswerAll(DialogResult.OK);
            Click(retrieve, "buttonRetrieveData");
            // The wait ends as soon as the OK-answered refusal message has been recorded.
            await Until(() => user.Messages.Count > 0);

            Assert.Equal(Comet3.Properties.Resources.RetrieveData_Caption, Assert.Single(user.Messages).Caption);
            Assert.False(Get<bool>(form, "_retrieveInProgress"));
            // No directory at all under the station means the refused request created no retrieval
            // folder.
            Assert.Empty(Directory.GetDirectories(station));
        });
    }

    /// <summary>Ticks only the given item boxes and the given range, as the Retrieve tab's clicks do.</summary>
    private static void Choose(DataRetrieval retrieve, string[] boxes, string range)
    {
        // All eight item boxes are set, not only the ticked ones, so a box left ticked by a saved
        // station or an earlier row cannot add an item.
        foreach (var box in new[] { "checkBoxSettingsFile", "checkBoxUserData", "checkBoxDiagnosticData", "checkBoxAlarms", "checkBoxFlowStatistics", "checkBox5MinuteFlow", "checkBoxChangeLog", "checkBoxEventLog" })
            Get<CheckBox>(retrieve, box).Checked = boxes.Contains(box);
        // A count of 3 is what the Last range uses; other ranges ignore it.
        Get<NumericUpDown>(retrieve, "numericUpDownLastCount").Value = 3;
        Get<RadioButton>(retrieve, range).Checked = true;
    }

    /// <summary>
    /// Flattens the tree depth first, each node before its children, so that tests can search every
    /// level.
    /// </summary>
    private static IEnumerable<TreeNode> TreeNodes(TreeNodeCollection nodes) =>
        nodes.Cast<TreeNode>().SelectMany(node => new[] { node }.Concat(TreeNodes(node.Nodes)));
}
