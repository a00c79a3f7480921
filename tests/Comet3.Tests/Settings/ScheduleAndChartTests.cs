/*
 * Checks three readers used by the settings and data screens. The E-SEQ-FRM schedule profile turns
 * a scripted RSCH listing into a settings dictionary and events that round-trip through ADD
 * arguments. The chart tab's private csv loader is reached by reflection. The data tab builder
 * turns a folder's files into tab pages. Each test works on its own in-memory replies or temporary
 * files.
 */
using System.Reflection;
using Comet3.Helpers;
using Comet3.RetrieveData.Profiles;
using Xunit;

namespace Comet3.Tests.Settings;

public class ScheduleAndChartTests
{
    [Fact]
    public async Task ESeqFrmScheduleReadsBackAsTheSameAddCommands()
    {
        // The instrument lists its events with RSCH; the read schedule must render to ADD
        // arguments that parse back to the same events.
        var lines = new Dictionary<string, string>
        {
            ["\u001BRSCH 99"] = "RSCH 2",
            ["\u001BRSCH 1"] = "RSCH 1,F100A,0,2024-03-05 08:00:00,01d 00h 00m,4,2",
            ["\u001BRSCH 2"] = "RSCH 2,BLANK1,1,2024-03-06 08:30:00,00d 00h 00m,1,0"
        };
        var profile = ESeqFrmScheduleSettingsProfile.ForModel("E-SEQ-FRM");

        // Each command the profile sends is looked up in the dictionary, so the test passes only
        // if the profile asks for the three scripted commands and no others.
        var settings = await profile.GetSettingsAsync(c => Task.FromResult(lines[c]));
        var events = ESeqFrmScheduleSettingsProfile.FromDictionary(settings);

        Assert.Equal("2", settings[ESeqFrmScheduleSettingsProfile.EventCountKey]);
        // The stored time 2024-03-05 08:00:00 renders compactly as 202403050800 and the duration
        // 01d 00h 00m as 1d, while the name, 0, 4 and 2 pass through unchanged.
        Assert.Equal("F100A,0,202403050800,1d,4,2", events[0].ToAddArguments());
        foreach (var ev in events)
        {
            // With ADD in front, the text reads like a full command line, and TryParse must accept
            // it and rebuild an event equal to the one read.
            Assert.True(ESeqFrmScheduleEvent.TryParse("ADD " + ev.ToAddArguments(), out var back));
            Assert.Equal(ev, back);
        }
        // Writing the events back must give the very dictionary read from the instrument, count
        // key included.
        Assert.Equal(settings, ESeqFrmScheduleSettingsProfile.ToDictionary(events));
    }

    [Fact]
    public async Task ChartCsvBecomesLabelsAndSeries()
    {
        string file = Path.GetTempFileName();
        // The header has an empty column name. The rows are a good row, a row with an unparsable
        // time and value that is one field short, and a row with one field more than the header.
        File.WriteAllLines(file, new[]
        {
            "Time,WS(m/s),WD(Deg),,Status",
            "2024-03-05 14:07:00,1.5,270,x,OK",
            "not a time,bad,90",
            "2024-03-05 14:08:00,2,180,x,OK,extra"
        });
        try
        {
            // The csv reading the chart tab rests on is reached directly.
            var method = typeof(ChartFolderTabBuilder).GetMethod("LoadCsvChartDataAsync", BindingFlags.NonPublic | BindingFlags.Instance)!;
            // The method is private, so it is invoked by reflection on a fresh builder, and the
            // finished task's Result is read by reflection too, because its type is not named
            // here.
            var task = (Task)method.Invoke(new ChartFolderTabBuilder(), new object[] { file })!;
            await task;
            object data = task.GetType().GetProperty("Result")!.GetValue(task)!;
            // Reads one public property of the result object by name and casts it to the expected
            // type.
            T Get<T>(string name) => (T)data.GetType().GetProperty(name)!.GetValue(data)!;

            // The row with more fields than the header is skipped altogether, while the short row
            // is kept and its unparsable time becomes its label as raw text.
            Assert.Equal(new[] { "03-05 14:07", "not a time" }, Get<List<string>>("XLabels"));
            // The blank header is left out, but Status is still listed although none of its cells
            // holds a number.
            Assert.Equal(new[] { "WS(m/s)", "WD(Deg)", "Status" }, Get<List<string>>("NumericColumnNames"));
            var series = Get<Dictionary<string, List<double?>>>("NumericSeries");
            // A cell that does not parse as a number, like bad, becomes null, so each series stays
            // aligned with the labels.
            Assert.Equal(new double?[] { 1.5, null }, series["WS(m/s)"]);
            Assert.Equal(new double?[] { 270, 90 }, series["WD(Deg)"]);
            // OK is not numeric and the short row has no Status cell, so both entries are null.
            Assert.Equal(new double?[] { null, null }, series["Status"]);
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void DataTabsShowCsvAsTableAndTextAsText() => UiPump.Run(async () =>
    {
        string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        // The header repeats WS and the last row lacks a field.
        File.WriteAllLines(Path.Combine(folder, "UserData.csv"), new[] { "Time,WS,WS", "2024-03-05 14:07,1.5,2", "2024-03-05 14:08,2" });
        File.WriteAllText(Path.Combine(folder, "Alarms.txt"), "No alarms");
        File.WriteAllText(Path.Combine(folder, "UserData.dat"), "raw");
        try
        {
            using var tabs = new TabControl();
            // UiPump.Run keeps the controls on the calling thread, with awaits resuming there and
            // messages pumped.
            await new DataFolderTabBuilder().LoadFolderIntoTabControlAsync(tabs, folder);

            // Only the txt and csv files get tabs, titled by file name with Alarms.txt first, and
            // UserData.dat gets none.
            Assert.Equal(new[] { "Alarms.txt", "UserData.csv" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
            Assert.Equal("No alarms", tabs.TabPages[0].Controls[0].Text);
            var table = (System.Data.DataTable)((DataGridView)tabs.TabPages[1].Controls[0]).DataSource;
            // The repeated WS header becomes WS (2), so the DataTable's column names stay unique.
            Assert.Equal(new[] { "Time", "WS", "WS (2)" }, table.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName));
            // The short row is still loaded, giving two rows.
            Assert.Equal(2, table.Rows.Count);
        }
        finally
        {
            Directory.Delete(folder, true);
        }
    });
}
