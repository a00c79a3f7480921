using System.Configuration;
using System.Reflection;
using AppSettings = Comet3.Properties.Settings;
using Xunit;

namespace Comet3.Tests.MainWindow;

/// <summary>
/// Runs a job through the main window as Program.Main starts it, on a data folder made by the
/// test, with every user setting put back afterwards.
/// </summary>
internal static class MainWindow
{
    private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

    public static void Run(string dataFolder, Func<MainForm, Task> job) => KeepSettings(() =>
    {
        var settings = AppSettings.Default;
        settings.DataFolderPath = dataFolder;
        settings.WelcomeTourShown = true;
        settings.LastSelectedStationPath = "";
        UiPump.Run(async () =>
        {
            using var form = new MainForm();
            form.Show();
            try
            {
                await job(form);
            }
            finally
            {
                form.Close();
                // Windows the job left open (a result window handed off, a dialog) go too, so
                // that no later test meets them.
                foreach (Form left in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).ToList())
                    left.Close();
            }
        });
    });

    /// <summary>Runs the work, then puts every user setting back as it was and saves them.</summary>
    public static void KeepSettings(Action work)
    {
        var settings = AppSettings.Default;
        var saved = settings.Properties.Cast<SettingsProperty>().ToDictionary(p => p.Name, p => settings[p.Name]);
        try
        {
            work();
        }
        finally
        {
            foreach (var entry in saved)
                settings[entry.Key] = entry.Value;
            settings.Save();
        }
    }

    /// <summary>Selects a station in the station list, as a click does, and waits for Station Info.</summary>
    public static async Task SelectStation(MainForm form, string stationPath)
    {
        Assert.True(Get<StationExplorer>(form, "_stationExplorer").TrySelectStation(stationPath));
        await Until(() => Get<TextBox>(form, "textBoxStation").Text.Length > 0);
    }

    public static async Task Until(Func<bool> condition, int seconds = 10)
    {
        for (int i = 0; i < seconds * 20 && !condition(); i++)
            await Task.Delay(50);
        Assert.True(condition(), "The window did not get there in time.");
    }

    public static T Get<T>(object target, string field) =>
        (T)target.GetType().GetField(field, Members)!.GetValue(target)!;

    /// <summary>Calls a handler or other non-public method, as its event does.</summary>
    public static object Call(object target, string method, params object[] args) =>
        target.GetType().GetMethod(method, Members)!.Invoke(target, args);

    /// <summary>Clicks a button through its designer-wired handler (its name + "_Click"), as a click does, also where the button is hidden.</summary>
    public static void Click(object target, string button) =>
        Call(target, button + "_Click", target.GetType().GetField(button, Members)?.GetValue(target)!, EventArgs.Empty);

    /// <summary>Every control inside a control, at any depth.</summary>
    public static IEnumerable<Control> Descendants(Control root) =>
        root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
}
