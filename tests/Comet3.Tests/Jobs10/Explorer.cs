using static Comet3.Tests.MainWindow.MainWindow;

namespace Comet3.Tests.Jobs10;

/// <summary>Clicks on the rows of the main window's station list, as the mouse does.</summary>
internal static class Explorer
{
    private const int RowHeight = 26;

    public static void ClickRow(MainForm form, int row) => Click(form, row, MouseButtons.Left);

    public static void RightClickRow(MainForm form, int row) => Click(form, row, MouseButtons.Right);

    private static void Click(MainForm form, int row, MouseButtons button) =>
        Call(Get<StationExplorer>(form, "_stationExplorer"), "HandleMouseDown", new MouseEventArgs(button, 1, 20, row * RowHeight + RowHeight / 2, 0));
}
