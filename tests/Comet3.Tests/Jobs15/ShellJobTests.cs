/*
 * Tests the main window's shell features: Options, the saved UI language, the About box, update
 * checks, the welcome tour, the menu toggle and the Close button. Dialogs are handled by a User
 * helper that answers or acts on each form as it appears. Settings effects are confirmed by
 * reloading the saved settings and checking the values. The tour is found as the panel that
 * carries a Skip button, and it is stepped through by the text of its buttons.
 */
using System.Collections.Concurrent;
using System.Globalization;
using System.Reflection;
using AppResources = Comet3.Properties.Resources;
using Comet3.Tests.MainWindow;
using Comet3.Tests.Shell;
using Comet3.User_Controls;
using Instrument;
using Xunit;
using static Comet3.Tests.MainWindow.MainWindow;
using AppSettings = Comet3.Properties.Settings;

namespace Comet3.Tests.Jobs15;

/// <summary>Options, language, About, updates, the welcome tour and the window's own buttons.</summary>
public class ShellJobTests
{
    [Fact]
    public void OptionsSaveTheDataFolderAndTheTerminalLookAndTheTreeReloadsFromTheNewFolder()
    {
        using var first = new DataFolder();
        using var second = new DataFolder();
        string oldStation = first.AddStation("BAM-1020", "North Ridge", "X98436");
        string newStation = second.AddStation("E-BAM", "Harbour East", "E11223");
        Run(first.Root, form =>
        {
            // The handler runs when the Options dialog appears; clicking Options below opens it,
            // and OK applies and closes it.
            using var user = new User(form).At<Options>(options =>
            {
                Get<TextBox>(options, "textBoxDataFolder").Text = second.Root;
                Get<NumericUpDown>(options, "numericUpDownTimeout").Value = 25;
                Get<RadioButton>(options, "radioButtonTerminalLogRaw").Checked = true;
                Get<CheckBox>(options, "checkBoxTerminalWordWrap").Checked = true;
                // What the colour dialogs leave on the swatches.
                Get<Button>(options, "_swatchTerminalTextColor").BackColor = Color.Yellow;
                Get<Button>(options, "_swatchTerminalBackColor").BackColor = Color.Navy;
                Click(options, "buttonOK");
            });
            Click(form, "buttonOptions");

            var explorer = Get<StationExplorer>(form, "_stationExplorer");
            // The station tree has been reloaded from the second folder: its station can be
            // selected and the first folder's station cannot.
            Assert.True(explorer.TrySelectStation(newStation));
            Assert.False(explorer.TrySelectStation(oldStation));
            var transcript = Get<RichTextBox>(Get<TerminalControl>(form, "terminalControl1"), "_transcript");
            Assert.Equal((true, Color.Yellow, Color.Navy), (transcript.WordWrap, transcript.ForeColor, transcript.BackColor));

            // A restart reads the saved file.
            AppSettings.Default.Reload();
            var s = AppSettings.Default;
            // After the Raw radio button is chosen, the saved TerminalLogMode is 2.
            Assert.Equal((second.Root, 25, 2, true, Color.Yellow, Color.Navy),
                (s.DataFolderPath, s.IdleTimeout, s.TerminalLogMode, s.TerminalWordWrap, s.TerminalTextColor, s.TerminalBackColor));
            return Task.CompletedTask;
        });
    }

    [Fact]
    public void AfterTheRestartMainAppliesTheSavedLanguage()
    {
        using var folder = new DataFolder();
        folder.AddStation("BAM-1020", "North Ridge", "X98436");
        // Main changes the UI culture of the thread, so both values are kept here and restored in
        // the finally block.
        var (culture, defaultCulture) = (Thread.CurrentThread.CurrentUICulture, CultureInfo.DefaultThreadCurrentUICulture);
        (string Version, string UpdateStation, string Title)? seen = null;
        // On the first idle moment once a MainForm is visible, its texts are captured and the form
        // is closed, which lets Main return.
        EventHandler idle = (_, _) =>
        {
            if (seen == null && Application.OpenForms.OfType<MainForm>().FirstOrDefault(f => f.Visible) is MainForm form)
            {
                seen = (Get<Label>(form, "labelVersion").Text, Get<Button>(form, "buttonUpdateStation").Text, Get<Label>(form, "labelTitle").Text);
                form.Close();
            }
        };
        KeepSettings(() =>
        {
            var settings = AppSettings.Default;
            settings.Language = "zh-Hans";
            // These settings take Main straight to the main window: no upgrade step, no tour, no
            // last station to restore and no update feed to query.
            settings.UpgradeRequired = false;
            settings.WelcomeTourShown = true;
            settings.DataFolderPath = folder.Root;
            settings.LastSelectedStationPath = "";
            settings.UpdateFeedUrl = "";
            settings.Save();
            Application.Idle += idle;
            try
            {
                // Runs the program's private entry point on this thread; the call blocks until the
                // idle handler closes the window.
                typeof(MainForm).Assembly.GetType("Comet3.Program")!.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, null);
            }
            finally
            {
                Application.Idle -= idle;
                Thread.CurrentThread.CurrentUICulture = culture;
                CultureInfo.DefaultThreadCurrentUICulture = defaultCulture;
            }
        });

        // The label that zh-Hans leaves out (the product name) stays English.
        Assert.Equal(("版本 " + typeof(MainForm).Assembly.GetName().Version.ToString(3), "更新站点", "Comet3"), seen!.Value);
    }

    [Fact]
    public void AboutShowsTheVersionAndTheLogFolderAndSaysWhenTheFolderCannotBeOpened()
    {
        using var instrument = InstrumentServer.Start("bam1020", 0);
        using var folder = new DataFolder();
        string station = folder.AddTcpStation("BAM-1020", "North Ridge", instrument.State.Serial, instrument.Port);
        // A file where the log folder would be: the folder can be neither made nor opened.
        File.WriteAllText(Path.Combine(station, "TerminalLogs"), "");
        Run(folder.Root, async form =>
        {
            await SelectStation(form, station);
            // The terminal's session makes the station's log folder the current one.
            Click(form, "btnTerminalConnect");
            await Until(() => Get<Comet3.Services.ITerminalTransport>(form, "_transport")?.IsConnected == true);
            string[] aboutTexts = null!;
            // The About box is recognised by its title.
            Func<Form, bool> isAbout = f => f.Text == "Comet3";
            // The steps run in order: record the About labels and press Open log folder, answer
            // the failure message with OK, then close the About box so Click returns.
            using var user = new User(form)
                .At(about =>
                {
                    aboutTexts = Descendants(about).OfType<Label>().Select(l => l.Text).ToArray();
                    Descendants(about).OfType<Button>().Single(b => b.Text == AppResources.About_OpenLogFolder).PerformClick();
                }, isAbout)
                .Answer(DialogResult.OK)
                .At(about => about.Close(), isAbout);
            Click(form, "buttonAbout");

            string logFolder = Path.Combine(station, "TerminalLogs");
            // The About labels are the product name, the same version text as the main window, and
            // the station's log folder.
            Assert.Equal(new[] { "Comet3", Get<Label>(form, "labelVersion").Text, logFolder }, aboutTexts);
            Assert.Equal(string.Format(AppResources.About_OpenLogFolder_Failed, logFolder), Assert.Single(user.Messages).Text);
        });
    }

    [Fact]
    public void ANewerReleaseOnTheFeedShowsTheUpdateButtonsAndGoesToTheUpdater()
    {
        using var feed = UpdateFeed.FeedServer.Start(0, "99.1.0");
        using var folder = new DataFolder();
        KeepSettings(() =>
        {
            // The feed URL is set before the window starts, so the startup update check queries
            // this feed.
            AppSettings.Default.UpdateFeedUrl = feed.Url;
            Run(folder.Root, async form =>
            {
                var updates = Get<Button>(form, "buttonUpdates");
                // The button appears only after the background check has found 99.1.0.
                await Until(() => updates.Visible);
                using var user = new User(form).Answer(DialogResult.OK);
                Click(form, "buttonUpdates");

                Assert.Contains("99.1.0", Get<ToolTip>(form, "toolTipMain").GetToolTip(updates));
                // The message names the version and the feed's package URL.
                Assert.StartsWith($"Version 99.1.0 would be installed from\r\n{feed.PackageUrl}", Assert.Single(user.Messages).Text);
            });
        });
    }

    [Theory]
    [InlineData("0.9.0")]       // not newer than the running 1.0.0
    [InlineData("not-a-version")]
    [InlineData(null)]          // nothing listening
    public void AnUpdateCheckThatFindsNothingNewerReturnsNullAndThrowsNothing(string? announced)
    {
        using var feed = announced == null ? null : UpdateFeed.FeedServer.Start(0, announced);
        using var folder = new DataFolder();
        Run(folder.Root, async form =>
        {
            // Port 1 on loopback is used as an address where nothing answers, so the request
            // fails.
            AppSettings.Default.UpdateFeedUrl = feed?.Url ?? "http://127.0.0.1:1/";
            var check = (Task<Version>)Call(form, "CheckForUpdatesQuietlyAsync");
            // Null, not an exception, is what a failed or not-newer check returns.
            Assert.Null(await check);
        });
    }

    [Fact]
    public void TheTourRunsOnFirstStartStepsBackAndForthNotAgainOnceFinishedAndAgainFromOptions()
    {
        using var folder = new DataFolder();
        Run(folder.Root, form =>
        {
            AppSettings.Default.WelcomeTourShown = false;
            // The flag is cleared and OnShown is called directly to act as a first start.
            Call(form, "OnShown", EventArgs.Empty);
            Assert.Equal(AppResources.Tour_WelcomeTitle, TourTitle(form));

            TourButton(form, AppResources.Tour_Next).PerformClick();
            Assert.Equal(AppResources.Tour_TreeTitle, TourTitle(form));
            // The station list is the lit target: no dimmed strip covers it.
            var list = Get<StationExplorer>(form, "_stationExplorer");
            var listBounds = form.RectangleToClient(list.RectangleToScreen(list.ClientRectangle));
            // Dim strips cover the rest of the form while the lit target stays uncovered; any
            // visible strip that overlaps the list fails the test.
            Assert.DoesNotContain(form.Controls.Cast<Control>(), c => c.GetType().Name == "DimStrip" && c.Visible && c.Bounds.IntersectsWith(listBounds));
            TourButton(form, AppResources.Tour_Back).PerformClick();
            Assert.Equal(AppResources.Tour_WelcomeTitle, TourTitle(form));
            // Next is pressed until the last step, so adding or removing steps does not break the
            // test.
            while (TourTitle(form) != AppResources.Tour_FinishTitle)
                TourButton(form, AppResources.Tour_Next).PerformClick();
            TourButton(form, AppResources.Tour_Finish).PerformClick();

            Assert.Null(TourTitle(form));
            AppSettings.Default.Reload();
            // Finishing saves the flag, and a later OnShown then shows no tour.
            Assert.True(AppSettings.Default.WelcomeTourShown);
            Call(form, "OnShown", EventArgs.Empty);
            Assert.Null(TourTitle(form));

            using var user = new User(form).At<Options>(options =>
                Descendants(options).OfType<Button>().Single(b => b.Text == AppResources.Options_ShowTour).PerformClick());
            Click(form, "buttonOptions");
            Assert.Equal(AppResources.Tour_WelcomeTitle, TourTitle(form));
            TourButton(form, AppResources.Tour_Skip).PerformClick();
            Assert.Null(TourTitle(form));
            return Task.CompletedTask;
        });
    }

    [Fact]
    public void TheMenuToggleOpensAndClosesTheLabelledMenuAndClosingEndsTheSession()
    {
        var log = new ConcurrentQueue<string>();
        using var instrument = InstrumentServer.Start("bam1020", 0, log.Enqueue);
        using var folder = new DataFolder();
        string station = folder.AddTcpStation("BAM-1020", "North Ridge", instrument.State.Serial, instrument.Port);
        Run(folder.Root, async form =>
        {
            var menu = Get<Panel>(form, "panelDescription");
            var list = Get<StationExplorer>(form, "_stationExplorer");
            int listWidth = list.Width;
            Click(form, "buttonMenuToggle");
            // The menu panel opens and closes without changing the width of the station list.
            Assert.Equal((true, listWidth), (menu.Visible, list.Width));
            Click(form, "buttonMenuToggle");
            Assert.Equal((false, listWidth), (menu.Visible, list.Width));

            await SelectStation(form, station);
            Assert.Equal(station, Get<ToolStripStatusLabel>(form, "toolStripStatusLabelPath").Text);
            Click(form, "btnTerminalConnect");
            await Until(() => log.Any(l => l.Contains("Connected")));
            // Closing the window ends the open terminal session before the form is disposed.
            Click(form, "buttonClose");
            await Until(() => log.Any(l => l.Contains("Disconnected")));
            Assert.True(form.IsDisposed);
        });
    }

    /// <summary>
    /// The tour card is the panel on the form that has a Skip button; there is none when no tour is
    /// showing.
    /// </summary>
    private static Control? TourCard(Form form) =>
        form.Controls.OfType<Panel>().FirstOrDefault(p => p.Controls.OfType<Button>().Any(b => b.Text == AppResources.Tour_Skip));

    /// <summary>
    /// The card's first label is its title, and null means no tour is showing.
    /// </summary>
    private static string? TourTitle(Form form) => TourCard(form)?.Controls.OfType<Label>().First().Text;

    private static Button TourButton(Form form, string text) =>
        TourCard(form)!.Controls.OfType<Button>().Single(b => b.Visible && b.Text == text);
}
