using System.Windows;
using ch.cyberduck.core;
using ch.cyberduck.core.threading;

namespace ch.iterate.mountainduck.windows.Interop
{
    public class NativeController : AbstractController
    {
        public override void invoke(MainAction runnable, bool wait)
        {
            if (!runnable.isValid()) return;

            try
            {
                Application.Current.Dispatcher.Invoke(runnable.run);
            }
            catch (System.ObjectDisposedException)
            {
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }
    }
}
