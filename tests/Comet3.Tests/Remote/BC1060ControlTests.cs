/*
 * Exercises BC1060Control on its own. Key buttons raise UserKeyPressed with a character code, and
 * bytes handed to TxSioOutputByte are drawn on pictureBoxLCD as both text and pixels. Start and
 * Stop send key sequences and report STARTING, ONLINE and STOPPED through EStatus. Hooked builds a
 * fresh control for each test and records both events.
 */
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using BCLCDRemoteControl;
using Xunit;

namespace Comet3.Tests.Remote;

public class BC1060ControlTests
{
    /// <summary>
    /// Each call returns a new control with its own lists, so tests share no state.
    /// </summary>
    static (BC1060Control control, List<char> keys, List<string> statuses) Hooked()
    {
        var control = new BC1060Control();
        var keys = new List<char>();
        var statuses = new List<string>();
        control.UserKeyPressed += (_, e) => keys.Add(e.charToSend);
        control.EStatus += (_, e) => statuses.Add(e.status);
        return (control, keys, statuses);
    }

    [Theory]
    [InlineData("buttonSetup", '7')]
    [InlineData("buttonF6", '6')]
    [InlineData("buttonDown", 'm')]
    public void KeysRaiseTheirCodes(string button, char code)
    {
        var (control, keys, _) = Hooked();
        ((Button)control.Controls.Find(button, true)[0]).PerformClick();
        // One click gives exactly one code.
        Assert.Equal(new[] { code }, keys);
    }

    [Fact]
    public void RendersTheScreenItIsHanded()
    {
        var (control, _, _) = Hooked();
        control.TxSioOutputByte(Encoding.ASCII.GetBytes("\x1B[1;1HOld frame\x1B[1;1HBC 1060\x1B[2;5H\x1B[7m OK\x1B[m"));
        // This byte goes to the cursor left after "OK" and shows as U+2502 there.
        control.TxSioOutputByte(new byte[] { 0xB3 });

        var lcd = control.Controls.Find("pictureBoxLCD", true)[0];
        var lines = lcd.Text.Split('\n');
        Assert.Equal("BC 1060", lines[0].TrimEnd());
        Assert.Equal("     OK\u2502", lines[1].TrimEnd());

        // The inverse blank at row 2, column 5 is painted in the text colour.
        using var shot = new Bitmap(lcd.Width, lcd.Height);
        lcd.DrawToBitmap(shot, new Rectangle(0, 0, lcd.Width, lcd.Height));
        // The screen is 40 columns by 8 rows, and each cell's size comes from the client area.
        var cell = new SizeF(lcd.ClientSize.Width / 40f, lcd.ClientSize.Height / 8f);
        // The centre of row index 1, column index 4 is the inverse blank and must be white. Column
        // index 2 on that row, a normal blank, must be DodgerBlue.
        Assert.Equal(Color.White.ToArgb(), shot.GetPixel((int)(4.5f * cell.Width) + 1, (int)(1.5f * cell.Height) + 1).ToArgb());
        Assert.Equal(Color.DodgerBlue.ToArgb(), shot.GetPixel((int)(2.5f * cell.Width) + 1, (int)(1.5f * cell.Height) + 1).ToArgb());
    }

    [Fact]
    public void StartGoesOnlineOnTheFirstByteAndStopSendsTheStopSequence()
    {
        var (control, keys, statuses) = Hooked();
        control.Start();
        // Start sends ESC CR ESC Z CR at once and reports STARTING; ONLINE comes only when the
        // first byte is received.
        Assert.Equal("\x1B\r\x1BZ\r", new string(keys.ToArray()));
        control.TxSioOutputByte(new byte[] { (byte)'A' });
        Assert.Equal(new[] { "STARTING", "ONLINE" }, statuses);

        keys.Clear();
        control.Stop();
        // Stop sends ESC CR twice, then reports STOPPED.
        Assert.Equal("\x1B\r\x1B\r", new string(keys.ToArray()));
        Assert.Equal("STOPPED", statuses.Last());
    }

    [Fact]
    public void StopOnAControlNeverStartedSendsAndReportsNothing()
    {
        var (control, keys, statuses) = Hooked();
        // Without Start, Stop sends no keys and raises no status.
        control.Stop();
        Assert.Empty(keys);
        Assert.Empty(statuses);
    }
}
