using ch.iterate.mountainduck.windows.Views;

namespace ch.iterate.mountainduck.windows.Commands
{
    /// <summary>
    /// Opens the About window, or brings the open one to the front.
    /// </summary>
    public class AboutWindowCommand : SingleWindowCommand<AboutWindow>
    {
    }
}
