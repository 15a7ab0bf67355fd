/*
 * Wraps a progress listener by handing it to the LimitedListProgressListener base, adding no
 * behaviour here.
 */
using ch.cyberduck.core;

namespace ch.iterate.mountainduck.windows.Listener
{
    public class DialogLimitedListProgressListener : LimitedListProgressListener
    {
        public DialogLimitedListProgressListener(ProgressListener @delegate) : base(@delegate)
        {
        }
    }
}
