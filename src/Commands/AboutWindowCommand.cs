/*
 * Opens the about window, or activates the one already open.
 */
using ch.iterate.mountainduck.windows.Views;

namespace ch.iterate.mountainduck.windows.Commands
{
    public class AboutWindowCommand : SingleWindowCommand<AboutWindow>
    {
    }
}
