using System.Globalization;
using System.Text.Json;
using Text = Comet3.Properties.Resources;
using Comet3.Tests.MainWindow;
using Comet3.Tests.Shell;
using Instrument;
using Xunit;
using static Comet3.Tests.MainWindow.MainWindow;

namespace Comet3.Tests.Jobs12;

/// <summary>
/// The Settings tab as a user works it: Get Settings, a changed value, Set Settings, Get again,
/// against the stand-in instrument; the schedulers' events, files, and Get/Set answers.
/// </summary>
public class SettingsJobTests
{
    /// <summary>One station of a stand-in family, reached over TCP, in a fresh data folder.</summary>
    private static void WithStation(string family, Action<InstrumentServer, DataFolder, string> job)
    {
        using var instrument = InstrumentServer.Start(family, 0);
        using var folder = new DataFolder();
        job(instrument, folder, folder.AddTcpStation(instrument, "Station"));
    }

    /// <summary>Opens the station's Settings tab and returns the control DisplaySettings put there.</summary>
    private static async Task<T> OpenSettings<T>(MainForm form, string station) where T : Control
    {
        await SelectStation(form, station);
        Get<TabControl>(form, "tabControlStation").SelectedTab = Get<TabPage>(form, "tabPageSettings");
        return (T)Get<Panel>(form, "panelSettingsTab").Controls[0];
    }

    /// <summary>Clicks Get or Set Settings and waits until the exchange is over.</summary>
    private static async Task Press(MainForm form, string button)
    {
        Click(form, button);
        await Until(() => Get<Button>(form, button).Enabled && !Get<bool>(form, "_settingsInProgress"), 60);
    }

    // One row per command family of the profiles (the stand-in answers each in its way):
    // ESC + code (also BAM 1022, E-BAM, E-Sampler V2, OPX 1025, BC 1054/1060, Swift 25/6, DR-528,
    // DR-324, Aerocet 531S/532, GT-521S, GT-526S, BT-6xx), ESC after the PW 7111 password, bare
    // code, bare code without CR, starred replies without CR, checksum frames, single letters.
    // The Aerocet rows take a K factor, which their profile reads and writes as "SK n".
    [Theory]
    [InlineData("bam1020", "ID", "numericUpDownLocationID", "3", "7")]
    [InlineData("met136", "ID", "numericUpDownLocationId", "3", "7")]
    [InlineData("gt324", "ID", "numericUpDownLocationId", "3", "7")]
    [InlineData("model804", "ID", "numericUpDownLocationId", "3", "7")]
    [InlineData("model831", "ID", "numericUpDownLocationId", "00003", "00007")]
    [InlineData("es642", "ID", "numericUpDownId", "3", "7")]
    [InlineData("gt521", "ID", "numericUpDownLocationId", "3", "7")]
    [InlineData("aerocet531s", "SK 2", "numericUpDownKFactorPM25", "1.10", "1.25")]
    [InlineData("aerocet532", "SK 2", "numericUpDownKFactorPM25", "1.10", "1.25")]
    // On a PC with a decimal comma the instrument's decimal point is still read and written, and
    // its clock is set.
    [InlineData("bam1020", "K", "numericUpDownK", "1.100", "1.050", "de-DE")]
    [InlineData("bam1022", "K", "numericUpDownK", "1.100", "1.050", "de-DE")]
    [InlineData("ebam", "K", "numericUpDownK", "1.100", "1.050", "de-DE")]
    [InlineData("bc1054", "K 1", "numericUpDownKFactorChannel1", "1.100", "1.050", "de-DE")]
    [InlineData("bc1060", "K 1", "numericUpDownKFactorChannel1", "1.100", "1.050", "de-DE")]
    [InlineData("gt526s", "ID", "numericUpDownLocationId", "3", "7", "de-DE")]
    public void GetShowsTheInstrumentsValueAndSetWritesTheChangedOne(string family, string key, string field, string held, string stored, string culture = "") =>
        WithStation(family, (instrument, folder, station) =>
        {
            decimal shown = decimal.Parse(held, CultureInfo.InvariantCulture), typed = decimal.Parse(stored, CultureInfo.InvariantCulture);
            Assert.True(instrument.State.Settings.ContainsKey(key), "the instrument holds " + key);
            instrument.State.Settings[key] = held;
            CultureInfo before = CultureInfo.CurrentCulture;
            if (culture.Length > 0)
            {
                CultureInfo.CurrentCulture = new CultureInfo(culture);
                instrument.State.SetClock(new DateTime(2020, 1, 1));
            }
            try
            {
                Run(folder.Root, async form =>
                {
                    using var user = new User(form).AnswerAll(DialogResult.Yes);
                    await OpenSettings<Control>(form, station);
                    // A BAM-1020's first Get reads its protocol and may put a new control in place.
                    NumericUpDown Input() => Get<NumericUpDown>(Get<Panel>(form, "panelSettingsTab").Controls[0], field);
                    await Press(form, "buttonGetSettings");
                    Assert.Equal(shown, Input().Value);
                    // The number shows beside the spinner, not under it (Mono lays the two out by docking).
                    var parts = Input().Controls.Cast<Control>().ToList();
                    Assert.True(parts.Single(p => p.Dock == DockStyle.Fill).Right <= parts.Single(p => p.Dock == DockStyle.Right).Left);

                    Input().Value = typed;
                    if (culture.Length > 0)
                        Get<CheckBox>(Get<Panel>(form, "panelSettingsTab").Controls[0], "checkBoxSyncClock").Checked = true;
                    await Press(form, "buttonSetSettings");
                    Input().Value = shown;
                    await Press(form, "buttonGetSettings");
                    Assert.Equal(typed, Input().Value);
                    Assert.Equal(new[] { (Text.Common_Success, Text.MainForm_SettingsSaved) }, user.Messages);
                });
            }
            finally
            {
                CultureInfo.CurrentCulture = before;
            }
            Assert.Equal(stored, instrument.State.Settings[key]);
            Assert.Equal(DateTime.Today, instrument.State.Now.Date);
        });

    [Theory]
    [InlineData("bam1020gen2")]
    [InlineData("ebamgen1")]
    [InlineData("esamplergen1")]
    public void LegacyInstrumentsPointToTheSettingsReport(string family) =>
        WithStation(family, (instrument, folder, station) =>
        {
            Run(folder.Root, async form =>
            {
                using var user = new User(form).AnswerAll(DialogResult.Yes);
                await SelectStation(form, station);
                Assert.Empty(Get<Panel>(form, "panelSettingsTab").Controls);
                await Press(form, "buttonGetSettings");
                Assert.Contains("report on the Retrieve tab", Assert.Single(user.Messages).Text);
            });
        });

    [Fact]
    public void ESeqFrmScheduleIsReadExtendedSavedAndWrittenBack() =>
        WithStation("eseqfrm", (instrument, folder, station) =>
        {
            string sch = Path.Combine(folder.Root, "schedule.sch");
            DateTime start = DateTime.Today.AddDays(5).AddHours(8);
            Run(folder.Root, async form =>
            {
                using var user = new User(form).AnswerAll(DialogResult.Yes);
                var scheduler = await OpenSettings<Control>(form, station);
                var grid = Get<DataGridView>(scheduler, "dataGridViewEvents");
                await Press(form, "buttonGetSettings");
                Assert.Equal(4, grid.Rows.Count);

                Get<DateTimePicker>(scheduler, "dateTimePickerStartTime").Value = start;
                Get<TextBox>(scheduler, "textBoxFilterID").Text = "NEW1";
                Click(scheduler, "ButtonAddEvent");
                // The cell editor refuses an ID another event uses and puts the old one back.
                grid.CurrentCell = grid.Rows[4].Cells[3];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "F2000";
                grid.EndEdit();
                Assert.Equal("NEW1", grid.Rows[4].Cells[3].Value);

                Call(scheduler, "GenerateUsbFile", sch);
                await Press(form, "buttonSetSettings");
                grid.Rows.Clear();
                await Press(form, "buttonGetSettings");
                Assert.Equal(5, grid.Rows.Count);
                Assert.Equal(new[]
                {
                    (Text.Scheduler_InvalidEvent_Caption, Text.Scheduler_FilterIdInUse + Environment.NewLine + Text.Scheduler_PreviousValueRestored),
                    (Text.MainForm_SetSettings_Caption, string.Format(Text.MainForm_ConfirmReplaceSchedule, "E-SEQ-FRM", 5)),
                    (Text.Common_Success, Text.MainForm_SettingsSaved)
                }, user.Messages);
            });
            Assert.Equal($"NEW1,0,{start:yyyy-MM-dd HH:mm}:00,01d 00h 00m,4,2", File.ReadAllLines(sch)[4]);
            Assert.Equal(5, instrument.State.Schedule.Count);
        });

    // The inputs that pick channels for an event: check boxes, a canister set (the second item,
    // two canisters), or none where every channel takes part.
    [Theory]
    [InlineData("supersass2", "checkBoxFilter1,checkBoxFilter6", 2)]
    [InlineData("sass2", "comboBoxCanisterSet", 2)]
    [InlineData("isass", "", 8)]
    [InlineData("tsass", "checkBoxChannel1,checkBoxChannel3", 2)]
    [InlineData("psass", "checkBoxChannel2,checkBoxChannel4", 2)]
    public void SassScheduleIsSavedToItsFilesAndGetSetSendToUsb(string family, string picks, int rows) =>
        WithStation(family, (instrument, folder, station) =>
        {
            string sch = Path.Combine(folder.Root, instrument.State.Serial + ".sch"), json = Path.ChangeExtension(sch, ".json");
            DateTime start = DateTime.Today.AddDays(5).AddHours(8);
            Run(folder.Root, async form =>
            {
                using var user = new User(form).AnswerAll(DialogResult.Yes);
                var scheduler = await OpenSettings<Control>(form, station);
                await Press(form, "buttonGetSettings");
                await Press(form, "buttonSetSettings");

                Get<DateTimePicker>(scheduler, "dateTimePickerStartTime").Value = start;
                foreach (string pick in picks.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (Get<Control>(scheduler, pick) is CheckBox box) box.Checked = true;
                    else Get<ComboBox>(scheduler, pick).SelectedIndex = 1;
                }
                Click(scheduler, "ButtonAddEvent");
                Assert.Equal(rows, Get<DataGridView>(scheduler, "dataGridViewEvents").Rows.Count);

                // As Save to USB writes them once its file dialog has a name.
                if (scheduler.GetType().GetMethod("GenerateUsbFileContent", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic) != null)
                {
                    File.WriteAllText(sch, (string)Call(scheduler, "GenerateUsbFileContent"));
                    File.WriteAllText(json, (string)Call(scheduler, "GenerateJsonContent"));
                }
                else
                {
                    Call(scheduler, "GenerateUsbFile", sch);
                    Call(scheduler, "GenerateJsonFile", json);
                }
                var usbOnly = (Text.MainForm_UnsupportedDevice_Caption, string.Format(Text.MainForm_SettingsUsbOnly, instrument.State.Family.Model));
                Assert.Equal(new[] { usbOnly, usbOnly }, user.Messages);
            });
            string[] lines = File.ReadAllLines(sch);
            Assert.Equal(rows, lines.Length);
            Assert.EndsWith($",{start:yyyy-MM-dd HH:mm}:00,01 d 00 h 00 m,", lines[0]);
            var saved = Assert.Single(JsonDocument.Parse(File.ReadAllText(json)).RootElement.EnumerateArray());
            Assert.Equal(start, saved.GetProperty("StartTime").GetDateTime());
            Assert.Equal("1.00:00:00", saved.GetProperty("Duration").GetString());
            Assert.Equal(lines.Select(l => l.Split(',')[1]), saved.GetProperty("FilterIDs").EnumerateObject().Select(p => p.Name));
        });
}
