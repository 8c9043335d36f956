using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Obsalin.Tests
{
    /// <summary>
    /// Runs test bodies on one thread with a Windows Forms message loop, as the host runs the plug-in.
    /// One thread for all, since Mono's WindowsFormsSynchronizationContext posts to the first thread that used it.
    /// </summary>
    internal static class UiThread
    {
        private static readonly Lazy<SynchronizationContext> Context = new Lazy<SynchronizationContext>(() =>
        {
            var ready = new TaskCompletionSource<SynchronizationContext>();
            var thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                ready.SetResult(SynchronizationContext.Current);
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return ready.Task.Result;
        });

        public static Task Run(Func<Task> body)
        {
            var done = new TaskCompletionSource<bool>();
            Context.Value.Post(async _ =>
            {
                try
                {
                    await body();
                    done.SetResult(true);
                }
                catch (Exception ex)
                {
                    done.SetException(ex);
                }
            }, null);
            return done.Task;
        }

        public static Task Run(Action body) => Run(() => { body(); return Task.CompletedTask; });
    }
}
