using System.Reflection;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace Comet3.Tests.MainWindow;

/// <summary>
/// Plays the user at the program's modal windows (dialogs and message boxes). A timer that ticks
/// inside the modal loop waits until the newest window is the one the next step waits for, and
/// ready, then posts the step to the message queue, so a step may open a further modal window.
/// Message boxes no step waits for may be answered all alike. Windows that stand unanswered for
/// 30 s are cancelled and fail the test, so a stuck job fails, not hangs.
/// </summary>
internal sealed class User : IDisposable
{
    private readonly Form _main;
    private readonly Timer _timer = new() { Interval = 50 };
    private readonly Queue<(Func<Form, bool> Ready, Action<Form> Act)> _steps = new();
    private DialogResult? _everyMessageBox;
    private DateTime _waitingSince = DateTime.UtcNow;
    private bool _acting, _cancelled;

    public User(Form main)
    {
        _main = main;
        _timer.Tick += Tick;
        _timer.Start();
    }

    /// <summary>The caption and text of each message box answered, in order.</summary>
    public List<(string Caption, string Text)> Messages { get; } = new();

    /// <summary>Whether every step has been taken.</summary>
    public bool Done => _steps.Count == 0 && !_acting;

    /// <summary>Acts on the next window of type T once it is the newest open window and ready.</summary>
    public User At<T>(Action<T> act, Func<T, bool>? ready = null) where T : Form
    {
        _steps.Enqueue((f => f is T t && (ready == null || ready(t)), f => act((T)f)));
        return this;
    }

    /// <summary>Answers the next message box.</summary>
    public User Answer(DialogResult answer) => At<Form>(box => Reply(box, answer), IsMessageBox);

    /// <summary>Answers every message box that no step waits for.</summary>
    public User AnswerAll(DialogResult answer)
    {
        _everyMessageBox = answer;
        return this;
    }

    public void AssertDone() => Assert.True(Done, "A step was never reached.");

    private void Tick(object? sender, EventArgs e)
    {
        // Only this thread's modal windows: another thread's form may still be listed.
        var open = Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired && f.Visible && f.Modal && f != _main).ToList();
        if (open.Count == 0 || _acting)
        {
            _waitingSince = DateTime.UtcNow;
            return;
        }
        Form top = open[open.Count - 1];
        Action<Form>? act = null;
        if (_steps.Count > 0 && _steps.Peek().Ready(top))
            act = _steps.Dequeue().Act;
        else if (_everyMessageBox is DialogResult answer && IsMessageBox(top))
            act = box => Reply(box, answer);
        if (act != null)
        {
            // Mono runs no tick while one is running, so the step runs after this one, posted.
            _acting = true;
            new MainWindowContext(_main).Post(_ =>
            {
                _acting = false;
                act(top);
            }, null);
        }
        else if (DateTime.UtcNow - _waitingSince > TimeSpan.FromSeconds(30))
        {
            _cancelled = true;
            open.ForEach(f => f.DialogResult = DialogResult.Cancel);
        }
    }

    /// <summary>Mono's message box, a form of its own type.</summary>
    private static bool IsMessageBox(Form form) => form.GetType().Name == "MessageBoxForm";

    /// <summary>Notes a message box's caption and text (Mono keeps the text in a private field) and answers it.</summary>
    private void Reply(Form box, DialogResult answer)
    {
        Messages.Add((box.Text, (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(box)!));
        box.DialogResult = answer;
    }

    public void Dispose()
    {
        _timer.Dispose();
        Assert.False(_cancelled, "A window stood unanswered and was cancelled.");
    }

    /// <summary>
    /// Runs posted work from the main window's message queue, under this context again: the
    /// test's own pump does not run while a modal loop does, so awaits started by a step resume
    /// through the main window's queue.
    /// </summary>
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
