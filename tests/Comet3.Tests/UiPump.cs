using System.Collections.Concurrent;
using Xunit;

namespace Comet3.Tests;

/// <summary>
/// Runs UI work as the program does: on the calling thread, with awaits resuming there and the
/// Windows Forms messages pumped. Under Mono, control work from a pool thread blocks, and Mono's
/// own Windows Forms context posts to whichever thread first made one, so it is kept from
/// installing itself and the posts are queued and run here instead.
/// </summary>
internal sealed class UiPump : SynchronizationContext
{
    private readonly BlockingCollection<(SendOrPostCallback Callback, object State)> _posts = new();

    public override void Post(SendOrPostCallback d, object state) => _posts.Add((d, state));

    public static void Run(Func<Task> work, int timeoutSeconds = 60)
    {
        var previous = Current;
        WindowsFormsSynchronizationContext.AutoInstall = false;
        var pump = new UiPump();
        SetSynchronizationContext(pump);
        try
        {
            var task = work();
            var deadline = DateTime.UtcNow.AddSeconds(timeoutSeconds);
            while (!task.IsCompleted && DateTime.UtcNow < deadline)
            {
                while (pump._posts.TryTake(out var post, 5))
                    post.Callback(post.State);
                Application.DoEvents();
            }
            Assert.True(task.IsCompleted, "The UI work did not finish.");
            task.GetAwaiter().GetResult();
        }
        finally
        {
            SetSynchronizationContext(previous);
        }
    }
}
