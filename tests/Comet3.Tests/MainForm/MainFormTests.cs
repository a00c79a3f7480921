using System.Reflection;
using AppSettings = Comet3.Properties.Settings;
using Comet3.Tests.Shell;
using Xunit;

namespace Comet3.Tests.MainWindow;

/// <summary>The main window as Program.Main starts it, on a data folder made by the test.</summary>
public class MainFormTests
{
    [Fact]
    public void StartLoadsTheStationTreeAndASelectedStationFillsStationInfo()
    {
        using var folder = new DataFolder();
        string station = folder.AddStation("BAM-1020", "North Ridge", "X98436");
        WithSettings(folder.Root, () => UiPump.Run(async () =>
        {
            using var form = new MainForm();
            form.Show();
            Assert.True(Get<StationExplorer>(form, "_stationExplorer").TrySelectStation(station));
            var name = Get<TextBox>(form, "textBoxStation");
            for (int i = 0; i < 100 && name.Text.Length == 0; i++)
                await Task.Delay(50);

            Assert.Equal(("North Ridge", "BAM-1020", "X98436"),
                (name.Text, Get<TextBox>(form, "textBoxModel").Text, Get<TextBox>(form, "textBoxSerial").Text));
            Assert.Same(Get<TabPage>(form, "tabPageInfo"), Get<TabControl>(form, "tabControlStation").SelectedTab);
            form.Close();
        }));
    }

    private static void WithSettings(string dataFolder, Action run)
    {
        var settings = AppSettings.Default;
        var saved = (settings.DataFolderPath, settings.WelcomeTourShown, settings.LastSelectedStationPath);
        settings.DataFolderPath = dataFolder;
        settings.WelcomeTourShown = true;
        try
        {
            run();
        }
        finally
        {
            (settings.DataFolderPath, settings.WelcomeTourShown, settings.LastSelectedStationPath) = saved;
            settings.Save();
        }
    }

    private static T Get<T>(Form form, string field) =>
        (T)typeof(MainForm).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(form)!;
}
