using System.Xml.Linq;
using Comet3.Forms;
using Comet3.Helpers;
using Comet3.User_Controls;
using Comet3.Tests.MainWindow;
using Comet3.Tests.Shell;
using Instrument;
using Xunit;
using static Comet3.Tests.MainWindow.MainWindow;
using AppSettings = Comet3.Properties.Settings;

namespace Comet3.Tests.Jobs10;

/// <summary>The station jobs of the main window, run against the stand-in instrument.</summary>
public class StationJobs
{
    [Fact]
    public void NewStationDetectsTheInstrumentOverTcpAndTheTreeShowsIt()
    {
        // Port 0 leaves the port choice to the server; the dialog reads the actual one back from
        // instrument.Port.
        using var instrument = InstrumentServer.Start("bam1020", 0);
        using var folder = new DataFolder();
        Run(folder.Root, async form =>
        {
            // The steps are used in the order the dialogs appear. TCP is chosen and Next is
            // pressed with no name, which brings up the name prompt answered OK. Name, address and
            // port are then filled in. The last step waits for the model box to fill before Add
            // Station is pressed.
            using var user = new User(form)
                .At<AddStation>(d =>
                {
                    Get<RadioButton>(d, "radioButtonTCP").Checked = true;
                    Get<Button>(d, "buttonConnectionNext").PerformClick();
                })
                .Answer(DialogResult.OK)
                .At<AddStation>(d =>
                {
                    Get<TextBox>(d, "textBoxStationName").Text = "North Ridge";
                    Get<TextBox>(d, "textBoxIP").Text = "127.0.0.1";
                    Get<NumericUpDown>(d, "numericUpDownPort").Value = instrument.Port;
                    Get<Button>(d, "buttonConnectionNext").PerformClick();
                })
                .At<AddStation>(d => Get<Button>(d, "buttonAddStation").PerformClick(),
                    d => Get<TextBox>(d, "textBoxModel").Text.Length > 0);

            Click(form, "buttonNewStation");
            // Waiting on the main form's station box means waiting until the added station is
            // shown.
            await Until(() => Get<TextBox>(form, "textBoxStation").Text.Length > 0);

            user.AssertDone();
            Assert.Equal("Please enter a station name.", Assert.Single(user.Messages).Text);
            // Stations are stored under a folder named for the detected model, so exactly one
            // folder there means one station was saved.
            string station = Assert.Single(Directory.GetDirectories(Path.Combine(folder.Root, "BAM-1020")));
            XElement device = XDocument.Load(Path.Combine(station, "Device.XML")).Root!.Element("Device")!;
            Assert.Equal(("North Ridge", instrument.State.Serial, "TCPIP", "STANDARD"),
                (device.Element("StationName")!.Value, device.Element("SerialNumber")!.Value,
                 device.Element("Connection")!.Element("ConnectType")!.Value, device.Element("Protocol")!.Value));
            Assert.True(Get<StationExplorer>(form, "_stationExplorer").TrySelectStation(station));
        });
    }

    // "20" also stands in the folder's creation timestamp (20261214...), which the rename keeps.
    [Theory]
    [InlineData("North Ridge", "North Ridge East")]
    [InlineData("20", "North")]
    public void StationInfoSavesNameSiteAndConnectionAndRenamesTheFolder(string oldName, string newName)
    {
        using var folder = new DataFolder();
        string station = folder.AddTcpStation("BAM-1020", oldName, "X98436", 7500);
        new SiteService(folder.Root).CreateSite("Hilltop");
        Run(folder.Root, async form =>
        {
            await SelectStation(form, station);
            Get<TextBox>(form, "textBoxStation").Text = newName;
            Get<ComboBox>(form, "_siteCombo").SelectedItem = "Hilltop";
            // Choosing Cloud is expected to save ConnectType as DISABLED, with the API key stored
            // under Connection.
            Get<RadioButton>(form, "radioButtonCloud").Checked = true;
            Get<TextBox>(form, "textBoxAPIKey").Text = "local-cloud-key";
            using var user = new User(form).Answer(DialogResult.OK);

            Get<Button>(form, "buttonUpdateStation").PerformClick();

            user.AssertDone();
            Assert.Equal("The station was updated.", user.Messages.Single().Text);
            // A folder name is the station name followed by the timestamp, so dropping
            // oldName.Length characters leaves the timestamp alone.
            string timestamp = Path.GetFileName(station).Substring(oldName.Length);
            string renamed = Path.Combine(Path.GetDirectoryName(station)!, newName + timestamp);
            XElement device = XDocument.Load(Path.Combine(renamed, "Device.XML")).Root!.Element("Device")!;
            Assert.Equal((newName, "Hilltop", "DISABLED", "local-cloud-key"),
                (device.Element("StationName")!.Value, device.Element("Site")!.Value,
                 device.Element("Connection")!.Element("ConnectType")!.Value, device.Element("Connection")!.Element("ApiKey")!.Value));
            // The old folder must be gone, so the station was renamed and not copied.
            Assert.False(Directory.Exists(station));
            Assert.True(Get<StationExplorer>(form, "_stationExplorer").TrySelectStation(renamed));
        });
    }

    [Fact]
    public void DeleteFromTheContextMenuRemovesARetrievalFolderAndAStation()
    {
        using var folder = new DataFolder();
        // A retrieval folder is a year, month and day-plus-time path inside the station folder.
        string retrieval = Path.Combine("2026", "12", "13 23-57-59");
        string station = folder.AddStation("BAM-1020", "North Ridge", "X98436", retrieval);
        Run(folder.Root, async form =>
        {
            await SelectStation(form, station);
            // Two Yes answers, one for each Delete confirmation.
            using var user = new User(form).Answer(DialogResult.Yes).Answer(DialogResult.Yes);
            var tree = Get<TreeView>(form, "treeViewStations");

            // The station list shows stations only; a retrieval's Delete is offered by the right
            // click on its node in the (hidden) tree.
            var node = (TreeNode)Call(form, "FindNodeByDataPath", tree.Nodes, Path.Combine(station, retrieval));
            Call(form, "treeViewStations_NodeMouseClick", tree, new TreeNodeMouseClickEventArgs(node, MouseButtons.Right, 1, 0, 0));
            Get<ToolStripMenuItem>(form, "deleteMenuItem").PerformClick();
            // Only the retrieval goes; the station folder is still there for the second delete.
            Assert.False(Directory.Exists(Path.Combine(station, retrieval)));

            // A right click on the station's row in the station list, then Delete.
            await SelectStation(form, station);
            Explorer.RightClickRow(form, 1);
            // Delete must be offered for a station row too, not only for tree nodes.
            Assert.True(Get<ToolStripMenuItem>(form, "deleteMenuItem").Enabled);
            Get<ToolStripMenuItem>(form, "deleteMenuItem").PerformClick();

            user.AssertDone();
            // The second message is the confirmation for the station folder.
            Assert.StartsWith("Delete the folder", user.Messages[1].Text);
            Assert.False(Directory.Exists(station));
            // The explorer must no longer find the deleted station.
            Assert.False(Get<StationExplorer>(form, "_stationExplorer").TrySelectStation(station));
        });
    }

    [Fact]
    public void SitesAreMadeAndUsedFromTheContextMenuAndGroupingAndFoldingSurviveARestart()
    {
        using var folder = new DataFolder();
        string north = folder.AddStation("BAM-1020", "North Ridge", "X98436");
        string valley = folder.AddStation("E-BAM", "Valley Floor", "X40832");
        Run(folder.Root, form =>
        {
            // The SiteName steps fill the site dialogs in order: Hilltop when created, Hilltop
            // North when renamed, Valley when created. The Yes confirms deleting the site.
            using var user = new User(form).At(SiteName("Hilltop")).At(SiteName("Hilltop North")).At(SiteName("Valley")).Answer(DialogResult.Yes);
            // Index 1 groups the rows by site, which gives the row order that the comments below
            // trace.
            Get<Comet3.UI.SegmentedToggle>(form, "_groupingToggle").SelectedIndex = 1;
            // Rows: Ungrouped, North Ridge, Valley Floor.
            Menu(form, 0, "_newSiteMenuItem");
            // Hilltop, Ungrouped, North Ridge, Valley Floor.
            Menu(form, 0, "_renameSiteMenuItem");
            // Row 2 is North Ridge after the rename, so it joins Hilltop North.
            Explorer.RightClickRow(form, 2);
            Get<ToolStripMenuItem>(form, "_assignToSiteMenuItem").DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "Hilltop North").PerformClick();
            // Hilltop North, North Ridge, Ungrouped, Valley Floor.
            Menu(form, 2, "_newSiteMenuItem");
            // After Valley is created, row 4 is Valley Floor.
            Explorer.RightClickRow(form, 4);
            Get<ToolStripMenuItem>(form, "_assignToSiteMenuItem").DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "Valley").PerformClick();
            // The assignment is written to the data folder at once, as a fresh SiteService reads
            // it.
            Assert.Equal("Valley", new SiteService(folder.Root).GetStationSite(valley));
            // Hilltop North, North Ridge, Valley, Valley Floor.
            Menu(form, 3, "_removeFromSiteMenuItem");
            // Hilltop North, North Ridge, Valley, Ungrouped, Valley Floor.
            Menu(form, 2, "_deleteSiteMenuItem");
            // A left click on the Hilltop North header row folds that group, which the restart
            // must keep.
            Explorer.ClickRow(form, 0);
            user.AssertDone();
            form.Close();

            // Reload rereads the saved settings, so the second form starts from what was stored
            // and not from values still in memory.
            AppSettings.Default.Reload();
            using var again = new MainForm();
            again.Show();
            var explorer = Get<StationExplorer>(again, "_stationExplorer");
            Assert.Equal(1, Get<Comet3.UI.SegmentedToggle>(again, "_groupingToggle").SelectedIndex);
            Assert.Equal(new[] { "Hilltop North" }, explorer.CollapsedGroupNames);
            Assert.Equal(new[] { "Hilltop North" }, new SiteService(folder.Root).GetSiteNames());
            // Valley Floor left its site before Valley was deleted, so its site reads as empty.
            Assert.Equal(("Hilltop North", ""), (new SiteService(folder.Root).GetStationSite(north), new SiteService(folder.Root).GetStationSite(valley)));
            again.Close();
            // The job has no await, so it returns a finished task.
            return Task.CompletedTask;
        });
    }

    [Fact]
    public void TerminalTalksToTheInstrumentOverTcpInLineAndCharacterModeAndLogsTheTraffic()
    {
        using var instrument = InstrumentServer.Start("bam1020", 0);
        using var folder = new DataFolder();
        string station = folder.AddTcpStation(instrument, "North Ridge");
        Run(folder.Root, async form =>
        {
            // With log mode 1, the traffic is written to a terminal_*.log file under the station's
            // TerminalLogs folder, which is read back below.
            AppSettings.Default.TerminalLogMode = 1;
            await SelectStation(form, station);
            Get<Button>(form, "buttonTerminal").PerformClick();
            var terminal = Get<TerminalControl>(form, "terminalControl1");
            var connect = Get<Button>(form, "btnTerminalConnect");
            connect.PerformClick();
            // The logging notice marks the session as open, so the typed commands are not sent too
            // early.
            await Until(() => terminal.GetAllText().Contains("Terminal logging to:"));

            Type(terminal, "ESC IDN");
            await Until(() => terminal.GetAllText().Contains("IDN BAM-1020," + instrument.State.Serial));
            Type(terminal, "ESC PT 1");
            // Any reply starting with "PT 1-" is enough; the protocol digits after it are not
            // checked.
            await Until(() => terminal.GetAllText().Contains("PT 1-"));
            // After these two clicks, the wait below expects a new session in character mode.
            connect.PerformClick();
            connect.PerformClick();
            await Until(() => terminal.CharacterMode && terminal.GetAllText().Contains("Character mode is on"));
            // In character mode a key press goes out without Enter; '6' is expected to bring up
            // DATA MENU.
            Call(terminal, "Input_KeyPress", terminal, new KeyPressEventArgs('6'));
            await Until(() => terminal.GetAllText().Contains("DATA MENU"));

            Get<Button>(form, "buttonCopyTerminal").PerformClick();
            Assert.Contains("DATA MENU", Clipboard.GetText());
            Get<Button>(form, "buttonClearTerminal").PerformClick();
            // Clear empties the terminal text but leaves the clipboard copy checked above.
            Assert.Equal("", terminal.GetAllText());
            connect.PerformClick();

            // Single requires exactly one terminal log file for the sessions so far.
            string log = File.ReadAllText(Directory.GetFiles(Path.Combine(station, "TerminalLogs"), "terminal_*.log").Single());
            Assert.Contains("TX: <ESC>IDN", log);
            Assert.Contains("RX: IDN BAM-1020", log);
            Assert.Contains("RX: DATA MENU", log);

            // The instrument closing the link ends the session: the terminal offers Connect again.
            connect.PerformClick();
            // Disconnect as the button text shows that the session is open before the instrument
            // goes away.
            await Until(() => connect.Text == Comet3.Properties.Resources.Common_Disconnect);
            instrument.Dispose();
            // The button going back to Connect shows that the terminal noticed the closed link
            // without a click.
            await Until(() => connect.Text == Comet3.Properties.Resources.Common_Connect);
        });
    }

    /// <summary>Types a line into the terminal and presses Enter.</summary>
    private static void Type(TerminalControl terminal, string line)
    {
        Get<TextBox>(terminal, "_input").Text = line;
        // Enter is sent through the key-down handler, which sends the input box's text as one
        // line.
        Call(terminal, "Input_KeyDown", terminal, new KeyEventArgs(Keys.Enter));
    }

    /// <summary>Types a name into the site name dialog and confirms it.</summary>
    private static Action<SiteNameDialog> SiteName(string name) => dialog =>
    {
        Get<TextBox>(dialog, "_nameBox").Text = name;
        // OK is clicked by name, so the dialog handles the name as if typed and confirmed.
        Click(dialog, "OkButton");
    };

    /// <summary>A right click on a row of the station list, then an item of its menu.</summary>
    private static void Menu(MainForm form, int row, string item)
    {
        // Right-click selects the row and opens its context menu, so the item acts on that row.
        Explorer.RightClickRow(form, row);
        Get<ToolStripMenuItem>(form, item).PerformClick();
    }
}
