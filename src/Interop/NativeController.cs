/*
 * Runs actions through the WPF application dispatcher. It waits for completion only when asked,
 * and drops actions that are no longer valid.
 */
using System.Windows;
using ch.cyberduck.core;
using ch.cyberduck.core.threading;

namespace ch.iterate.mountainduck.windows.Interop
{
    public class NativeController : AbstractController
    {
        public override void invoke(MainAction runnable, bool wait)
        {
            // Invalid actions are skipped before any dispatch.
            if (!runnable.isValid()) return;

            try
            {
                // Invoke blocks the caller until run has finished on the UI thread. BeginInvoke
                // queues run and returns at once.
                if (wait)
                    Application.Current.Dispatcher.Invoke(runnable.run);
                else
                    Application.Current.Dispatcher.BeginInvoke(new System.Action(runnable.run));
            }
            catch (System.ObjectDisposedException)
            {
            }
            catch (System.Exception e)
            {
                // An ObjectDisposedException from the dispatcher is swallowed, so the action is
                // silently dropped. Other exceptions propagate to the caller.
                throw e;
            }
        }
    }
}
