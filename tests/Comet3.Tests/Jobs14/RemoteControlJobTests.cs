/*
 * Tests the Remote tab's controls: the LCD keypads, the BC LCD, the GUI plugin and a VNC viewer.
 * Each test runs against the instrument server or against RfbServer, a small RFB server on
 * loopback. The tests connect, wait for a known screen, press a key and check the next screen,
 * then disconnect. Disconnecting means the form's private remote transport goes back to null and
 * its session flag clears. RfbServer completes one TaskCompletionSource per accepted connection
 * when that connection ends, and the VNC test uses these to prove that sockets were closed when a
 * password was refused, when the station changed or when the window closed.
 */
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using Comet3.Objects;
using AppResources = Comet3.Properties.Resources;
using Comet3.Services;
using Comet3.Tests.MainWindow;
using Comet3.Tests.Shell;
using Instrument;
using Xunit;
using static Comet3.Tests.MainWindow.MainWindow;

namespace Comet3.Tests.Jobs14;

/// <summary>The Remote tab as a user drives it, against the stand-in instrument and a small VNC server.</summary>
public class RemoteControlJobTests
{
    /// <summary>The LCD keypad (002) and the BC 1060 LCD (003): connect, screen, a key, disconnect.</summary>
    [Theory]
    [InlineData("met136", "buttonConnectLCDRC", "remoteControlInterface1", "richTextBox1")]
    [InlineData("bc1060", "buttonConnectBCLCDRC", "bC1060Control1", "pictureBoxLCD")]
    public void LcdShowsTheScreenFollowsKeysAndDisconnects(string family, string connect, string keypad, string display)
    {
        using var instrument = InstrumentServer.Start(family, 0);
        using var folder = new DataFolder();
        string station = folder.AddTcpStation(instrument, "Remote");
        Run(folder.Root, async form =>
        {
            await SelectStation(form, station);
            Click(form, "buttonRemote");
            var control = Get<Control>(form, keypad);
            // The display is read again on every call, and Find with true searches all descendants
            // of the keypad control.
            Func<string[]> rows = () => control.Controls.Find(display, true)[0].Text.Split('\n');

            Click(form, connect);
            // Eight rows; the bar between the key labels on the last comes as the byte 0xB3.
            await Until(() => rows().Length == 8 && rows()[0].StartsWith("OPERATE") && rows()[7].StartsWith("CURRENT\u2502AVERAGE"));
            Assert.True(Get<bool>(form, "_isRcSessionActive"));

            ((Button)control.Controls.Find("buttonSetup", true)[0]).PerformClick();
            // The keypad's Setup key moves the instrument to its SETUP screen, and the display
            // follows it.
            await Until(() => rows()[0].StartsWith("SETUP"));

            // The same button toggles, so a second click disconnects.
            Click(form, connect);
            await Until(() => Get<IRawTransport>(form, "_rcTransport") == null);
            Assert.Equal(AppResources.Common_Connect, Get<Button>(form, connect).Text);
        });
    }

    [Fact]
    public void LcdSessionEndsWhenTheKeypadGivesUp()
    {
        using var instrument = InstrumentServer.Start("automet580", 0);
        using var folder = new DataFolder();
        string station = folder.AddTcpStation(instrument, "Remote");
        Run(folder.Root, async form =>
        {
            await SelectStation(form, station);
            var keypad = Get<RemoteControl.RemoteControlInterface>(form, "remoteControlInterface1");
            Click(form, "buttonConnectLCDRC");
            // Only once the keypad reports ONLINE can a later failure status mean that a live
            // session was lost.
            await Until(() => keypad.currentStatus == RemoteControl.RemoteControlInterface.EventStatus.ONLINE);

            // What its watchdog reports after the third silent restart.
            Call(keypad, "SetStatus", RemoteControl.RemoteControlInterface.EventStatus.ONLINEFAILED);

            // The form reacts to the failure status by dropping the transport and ending the
            // session, with no click.
            await Until(() => Get<IRawTransport>(form, "_rcTransport") == null && !Get<bool>(form, "_isRcSessionActive"));
        });
    }

    [Fact]
    public void GuiPluginShowsTheScreenFollowsKeysAndDisconnects()
    {
        using var instrument = InstrumentServer.Start("bam1022", 0);
        using var folder = new DataFolder();
        string station = folder.AddTcpStation(instrument, "Remote");
        Run(folder.Root, async form =>
        {
            await SelectStation(form, station);
            Click(form, "buttonRemote");
            var plugin = Get<Control>(form, "baM1022rc1");
            var screen = Get<TextBox>(plugin, "screen");

            Click(form, "buttonConnectGUIRC");
            await Until(() => screen.Text.Contains("MAIN") && screen.Text.Contains("> OPERATE"));

            // One step down moves the menu cursor from OPERATE to SETUP.
            Descendants(plugin).OfType<Button>().First(b => b.Text == "▼").PerformClick();
            await Until(() => screen.Text.Contains("> SETUP"));

            Click(form, "buttonConnectGUIRC");
            await Until(() => Get<IRawTransport>(form, "_rcTransport") == null && !Get<bool>(form, "_isRcSessionActive"));
        });
    }

    [Fact]
    public void VncAsksForThePasswordShowsTheScreenAndEndsWithTheStationOrTheWindow()
    {
        using var server = new RfbServer("opx1025");
        using var folder = new DataFolder();
        // The station's own port is not used for VNC; the viewer connects to the port set in
        // numericUpDownVNCPort.
        string station = folder.AddTcpStation("OPX 1025", "Optic", "X1", 7500);
        string other = folder.AddTcpStation("BAM 1022", "Other", "X2", 7500);
        Run(folder.Root, async form =>
        {
            await SelectStation(form, station);
            Click(form, "buttonRemote");
            Get<NumericUpDown>(form, "numericUpDownVNCPort").Value = server.Port;
            var connect = Get<Button>(form, "buttonConnect");

            using var user = new User(form).Answer(DialogResult.OK);
            // With an empty password the server refuses authentication, and the user is told that
            // a password is required.
            Click(form, "buttonConnect");
            await Until(() => user.Done);
            Assert.Equal(AppResources.MainForm_VncPasswordRequired, Assert.Single(user.Messages).Text);
            await Until(() => !Get<bool>(form, "_isBusy"));
            Assert.False(Get<bool>(form, "_isConnected"));
            // The refused attempt's socket is closed, not left to the collector.
            await Until(() => server.Sessions[0].Task.IsCompleted, 2);

            Get<TextBox>(form, "textBoxPassword").Text = "opx1025";
            Click(form, "buttonConnect");
            var viewer = Get<Control>(form, "vncControl1");
            // The viewer's frame is read from its private bitmap field; red then pure green (Lime)
            // shows the single raw rectangle was drawn pixel for pixel.
            await Until(() => viewer.GetType().GetField("bitmap", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(viewer) is Bitmap shown
                && shown.GetPixel(0, 0).ToArgb() == Color.Red.ToArgb() && shown.GetPixel(1, 0).ToArgb() == Color.Lime.ToArgb());
            // Two sessions: the refused one and this one.
            Assert.Equal(("Disconnect", 2), (connect.Text, server.Sessions.Count));

            await SelectStation(form, other);
            // Selecting another station has to close the open VNC session.
            await Until(() => server.Sessions.All(s => s.Task.IsCompleted));
            Assert.Equal("Connect", connect.Text);

            await SelectStation(form, station);
            // Connect is pressed only after the station's fields have loaded, so it uses that
            // station's settings again.
            await Until(() => Get<TextBox>(form, "textBoxStation").Text == "Optic");
            Click(form, "buttonConnect");
            await Until(() => Get<bool>(form, "_isConnected"));
        });
        // Run closed the window.
        Assert.True(SpinWait.SpinUntil(() => server.Sessions[2].Task.IsCompleted, 5000));
    }

    [Fact]
    public void CloudStationShowsThatItHasNoRemoteControl()
    {
        using var folder = new DataFolder();
        // A station with ConnectType DISABLED has nothing to connect to, so it gets the None tab.
        string station = folder.AddStation(new DeviceInfo { Model = "MelvoZa Cloud", StationName = "Sky", SerialNumber = "CS-1", ConnectType = "DISABLED" });
        Run(folder.Root, async form =>
        {
            await SelectStation(form, station);
            Click(form, "buttonRemote");

            Assert.Same(Get<TabPage>(form, "tabPageNone"), Get<TabControl>(form, "wizardControlRC").SelectedTab);
            Assert.Contains(Descendants(Get<TabPage>(form, "tabPageNone")), c => c.Text == AppResources.RemoteControl_NoneAvailable);
        });
    }

    /// <summary>Which remote control each model gets, as station selection picks its tab.</summary>
    [Fact]
    public void EachModelGetsItsKindOfRemoteControl()
    {
        var expected = new Dictionary<string, string>
        {
            ["AutoMet 580"] = "tabPageLCD", ["C-12"] = "tabPageBCLCD", ["ES-405"] = "tabPageBCLCD",
            ["BAM-1020"] = "tabPageGUI", ["E-BAM"] = "tabPageGUI", ["E-SEQ-FRM"] = "tabPageGUI", ["E-FRM DC"] = "tabPageGUI",
            ["SASS 2"] = "tabPageVNC", ["Super SASS 2"] = "tabPageVNC", ["T-SASS"] = "tabPageVNC", ["SWIFT 25"] = "tabPageNone",
        };
        using var folder = new DataFolder();
        Run(folder.Root, form =>
        {
            foreach (var entry in expected)
            {
                var type = Call(form, "GetRemoteControlType", new DeviceInfo { Model = entry.Key, ConnectType = "TCPIP", PartNumber = "1", Firmware = "1" });
                Call(form, "ApplyRemoteControlTab", type);
                // Asserting the pair, not just the tab name, makes a failure show which model got
                // the wrong tab.
                Assert.Equal((entry.Key, entry.Value), (entry.Key, Get<TabControl>(form, "wizardControlRC").SelectedTab.Name));
            }
            // The callback is synchronous, so it returns a finished task.
            return Task.CompletedTask;
        });
    }

    /// <summary>
    /// An RFB 3.8 server with VNC authentication, serving a 2x1 screen (red, green) in raw
    /// encoding. Each session completes when the client closes it.
    /// </summary>
    private sealed class RfbServer : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free loopback port, and Port reads it back after Start.
        /// </summary>
        private readonly TcpListener _listener = new(IPAddress.Loopback, 0);
        private readonly string _password;
        /// <summary>
        /// One entry per accepted connection, in order of acceptance; each is completed by Serve
        /// when its connection ends.
        /// </summary>
        public readonly List<TaskCompletionSource<bool>> Sessions = new();
        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        public RfbServer(string password)
        {
            _password = password;
            _listener.Start();
            // The accept loop runs in the background, so each client is served on its own task
            // while the next is accepted.
            Task.Run(async () =>
            {
                while (true)
                {
                    TcpClient client = await _listener.AcceptTcpClientAsync();
                    var session = new TaskCompletionSource<bool>();
                    lock (Sessions) Sessions.Add(session);
                    _ = Task.Run(() => Serve(client, session));
                }
            });
        }

        /// <summary>
        /// Runs the RFB 3.8 handshake in order: version, security types, challenge and result,
        /// client and server init, then SetPixelFormat, SetEncodings and one update request, and
        /// sends a single frame in answer.
        /// </summary>
        private void Serve(TcpClient client, TaskCompletionSource<bool> session)
        {
            try
            {
                using (client)
                {
                    var s = client.GetStream();
                    Write(s, System.Text.Encoding.ASCII.GetBytes("RFB 003.008\n"));
                    // The client's 12-byte version string is read and not checked.
                    Read(s, 12);
                    Write(s, new byte[] { 1, 2 });
                    // The client's one-byte security choice is read and not checked.
                    Read(s, 1);
                    // A fixed challenge of bytes 1 to 16 makes the expected response depend only
                    // on the password.
                    byte[] challenge = Enumerable.Range(1, 16).Select(i => (byte)i).ToArray();
                    Write(s, challenge);
                    bool ok = Read(s, 16).SequenceEqual(Encrypt(challenge));
                    // The four-byte security result is 0 on success and 1 on failure; a failed
                    // client is then dropped.
                    Write(s, new byte[] { 0, 0, 0, (byte)(ok ? 0 : 1) });
                    if (!ok) return;
                    Read(s, 1);
                    Write(s, new byte[] { 0, 2, 0, 1, 32, 24, 0, 1, 0, 255, 0, 255, 0, 255, 16, 8, 0, 0, 0, 0, 0, 0, 0, 3, (byte)'O', (byte)'P', (byte)'X' });
                    // SetPixelFormat is 20 bytes and is not acted on.
                    Read(s, 20);
                    byte[] encodings = Read(s, 4);
                    // Bytes 2 and 3 of the SetEncodings header give the number of encodings, each
                    // 4 bytes long; three encodings would mean 12 more bytes.
                    Read(s, 4 * (encodings[2] << 8 | encodings[3]));
                    // A FramebufferUpdateRequest is 10 bytes.
                    Read(s, 10);
                    // One raw rectangle, pixels as the client's format asks: blue, green, red, unused.
                    Write(s, new byte[] { 0, 0, 0, 1, 0, 0, 0, 0, 0, 2, 0, 1, 0, 0, 0, 0, 0, 0, 255, 0, 0, 255, 0, 0 });
                    // Input is drained until the client closes, so the session does not complete
                    // before the client ends it.
                    while (s.Read(new byte[64], 0, 64) > 0) { }
                }
            }
            catch (IOException) { }
            finally
            {
                // This runs on success, on refused authentication and on a connection dropped
                // part-way, so every accepted connection completes its session.
                session.TrySetResult(true);
            }
        }

        /// <summary>The VNC response: the challenge DES-encrypted under the password, each key byte's bits reversed.</summary>
        private byte[] Encrypt(byte[] challenge)
        {
            byte[] key = new byte[8];
            // Passwords longer than eight characters are cut to eight, and shorter ones leave the
            // remaining key bytes zero.
            for (int i = 0; i < Math.Min(8, _password.Length); i++)
                for (int bit = 0; bit < 8; bit++)
                    key[i] |= (byte)(((_password[i] >> bit) & 1) << (7 - bit));
            using var des = DES.Create();
            des.Mode = CipherMode.ECB;
            des.Padding = PaddingMode.None;
            // The 16-byte challenge is two DES blocks, each encrypted on its own under ECB, so no
            // IV is needed.
            return des.CreateEncryptor(key, null).TransformFinalBlock(challenge, 0, 16);
        }

        private static byte[] Read(Stream s, int count)
        {
            byte[] buffer = new byte[count];
            for (int read = 0; read < count;)
            {
                int n = s.Read(buffer, read, count - read);
                // A closed stream before count bytes arrive throws EndOfStreamException, an
                // IOException, which Serve catches.
                if (n <= 0) throw new EndOfStreamException();
                read += n;
            }
            return buffer;
        }

        private static void Write(Stream s, byte[] data) => s.Write(data, 0, data.Length);

        /// <summary>
        /// Stopping the listener ends accepting new connections.
        /// </summary>
        public void Dispose() => _listener.Stop();
    }
}
