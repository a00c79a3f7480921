using System.Reflection;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace Comet3.Tests.Jobs10;

/// <summary>
/// Plays the user at the program's modal windows (AddStation, SiteNameDialog, message boxes).
/// A timer that ticks inside the modal loop waits until the next step's window is open and
/// ready, then posts the step to the message queue, so a step may open a further modal window.
/// The test's own pump is blocked meanwhile, so awaits started by a step resume through the main
/// window's queue. Windows still open after 30 s are cancelled, so a stuck job fails, not hangs.
/// </summary>
internal sealed class User : IDisposable
{
    private readonly Form _main;
    private readonly Timer _timer = new() { Interval = 50 };
    private readonly Queue<(Func<Form, bool> Ready, Action<Form> Act)> _steps = new();
    private readonly DateTime _deadline = DateTime.UtcNow.AddSeconds(30);
    private bool _acting;

    public User(Form main)
    {
        _main = main;
        _timer.Tick += Tick;
        _timer.Start();
    }

    /// <summary>The texts of the message boxes answered, in order.</summary>
    public List<string> Messages { get; } = new();

    public User At<T>(Action<T> act, Func<T, bool>? ready = null) where T : Form
    {
        _steps.Enqueue((f => f is T t && (ready == null || ready(t)), f => act((T)f)));
        return this;
    }

    /// <summary>Answers the next message box, noting its text.</summary>
    public User Answer(DialogResult answer)
    {
        _steps.Enqueue((f => f.GetType().Name == "MessageBoxForm", f =>
        {
            Messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(f)!);
            f.DialogResult = answer;
        }));
        return this;
    }

    /// <summary>Types a name into the next site name dialog and confirms it.</summary>
    public User SiteName(string name) => At<Comet3.Forms.SiteNameDialog>(d =>
    {
        Comet3.Tests.MainWindow.MainWindow.Get<TextBox>(d, "_nameBox").Text = name;
        Comet3.Tests.MainWindow.MainWindow.Call(d, "OkButton_Click", d, EventArgs.Empty);
    });

    public void AssertDone() => Assert.True(_steps.Count == 0 && !_acting, "A step was never reached.");

    private void Tick(object? sender, EventArgs e)
    {
        var open = Application.OpenForms.Cast<Form>().Where(f => f != _main && f.Visible).ToList();
        if (DateTime.UtcNow > _deadline)
        {
            open.ForEach(f => f.DialogResult = DialogResult.Cancel);
            return;
        }
        if (_acting || _steps.Count == 0 || open.Count == 0 || !_steps.Peek().Ready(open[open.Count - 1]))
            return;
        var (_, act) = _steps.Dequeue();
        Form form = open[open.Count - 1];
        _acting = true;
        new MainWindowContext(_main).Post(_ =>
        {
            _acting = false;
            act(form);
        }, null);
    }

    public void Dispose() => _timer.Dispose();

    /// <summary>Runs posted work from the main window's message queue, under this context again.</summary>
    private sealed class MainWindowContext : SynchronizationContext
    {
        private readonly Form _main;

        public MainWindowContext(Form main) => _main = main;

        public override void Post(SendOrPostCallback d, object? state) => _main.BeginInvoke(new Action(() =>
        {
            var previous = Current;
            SetSynchronizationContext(this);
            try
            {
                d(state);
            }
            finally
            {
                SetSynchronizationContext(previous);
            }
        }));
    }
}
