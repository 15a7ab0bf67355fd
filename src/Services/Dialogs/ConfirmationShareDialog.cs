/*
 * Carries the title, the shared address and the help text of a share confirmation, all fixed by
 * the constructor.
 */
using ch.cyberduck.core;

namespace ch.iterate.mountainduck.windows.shares.dialogs
{
    public class ConfirmationShareDialog
    {
        public string Title { get; }

        public DescriptiveUrl Url { get; }

        public string Help { get; }

        public ConfirmationShareDialog(string title, DescriptiveUrl url, string help)
        {
            Title = title;
            Url = url;
            Help = help;
        }
    }
}
