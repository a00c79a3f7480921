using System.Reflection;

namespace Comet3.Tests.Jobs15;

/// <summary>
/// Answers the modal dialogs a handler opens, as a user does: a timer, which keeps ticking inside
/// the dialog's own loop, runs each step once the window it waits for is open. A step only looks
/// and acts; the test asserts after the handler has returned.
/// </summary>
internal static class Dialogs
{
    public static void Answer(params (Func<bool> When, Action Do)[] steps)
    {
        int next = 0;
        var timer = new System.Windows.Forms.Timer { Interval = 100 };
        // Mono runs no tick while one is running, so a step that opens a dialog acts after the tick.
        var invoker = new Control();
        _ = invoker.Handle;
        timer.Tick += (_, _) =>
        {
            if (next == steps.Length)
            {
                timer.Dispose();
                invoker.Dispose();
                return;
            }
            if (steps[next].When())
                invoker.BeginInvoke(steps[next++].Do);
        };
        timer.Start();
    }

    /// <summary>The open window of a type, newest first; Mono's MessageBox is a form too.</summary>
    public static Form? Open(Func<Form, bool> match) =>
        Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && match(f));

    public static Form? OpenMessageBox() => Open(f => f.GetType().Name == "MessageBoxForm");

    /// <summary>The message a (Mono) message box shows.</summary>
    public static string MessageText(Form box) =>
        (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(box)!;

    public static IEnumerable<Control> All(Control root) =>
        root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
}
