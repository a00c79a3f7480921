/*
 * Starts the main window on a data folder holding one station, selects that station as a click
 * does, and checks that Station Info shows its name, model and serial on the Info tab.
 */
using Comet3.Tests.Shell;
using Xunit;
using static Comet3.Tests.MainWindow.MainWindow;

namespace Comet3.Tests.MainWindow;

/// <summary>The main window as Program.Main starts it, on a data folder made by the test.</summary>
public class MainFormTests
{
    [Fact]
    public void StartLoadsTheStationTreeAndASelectedStationFillsStationInfo()
    {
        using var folder = new DataFolder();
        // The arguments are model, station name and serial, as the assertion below shows.
        string station = folder.AddStation("BAM-1020", "North Ridge", "X98436");
        Run(folder.Root, async form =>
        {
            await SelectStation(form, station);

            Assert.Equal(("North Ridge", "BAM-1020", "X98436"),
                (Get<TextBox>(form, "textBoxStation").Text, Get<TextBox>(form, "textBoxModel").Text, Get<TextBox>(form, "textBoxSerial").Text));
            // Selecting a station also brings the Info tab forward.
            Assert.Same(Get<TabPage>(form, "tabPageInfo"), Get<TabControl>(form, "tabControlStation").SelectedTab);
        });
    }
}
