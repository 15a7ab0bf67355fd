using ch.cyberduck.core;

namespace ch.iterate.mountainduck.windows.shares.dialogs
{
    /// <summary>
    /// What the confirmation of a created share shows: its title, the link and the link's help.
    /// </summary>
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
