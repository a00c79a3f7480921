using System.Reflection;

namespace Comet3.Tests.Jobs12;

/// <summary>
/// Answers every message box the window opens, as a user clicking OK or Yes, and keeps each one's
/// "caption: text".
/// </summary>
internal sealed class Dialogs : IDisposable
{
    private readonly System.Windows.Forms.Timer _timer = new() { Interval = 100 };
    public List<string> Seen { get; } = new();

    public Dialogs()
    {
        _timer.Tick += (_, _) =>
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                // Mono's message box keeps its text in a private field.
                Seen.Add(box.Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(box));
                box.DialogResult = DialogResult.Yes;
            }
        };
        _timer.Start();
    }

    public void Dispose() => _timer.Dispose();
}
