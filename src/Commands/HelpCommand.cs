using ch.cyberduck.core.local;
using ch.cyberduck.core.preferences;

namespace ch.iterate.mountainduck.windows.Commands
{
    /// <summary>
    /// Opens the help pages in the browser.
    /// </summary>
    public class HelpCommand : Command
    {
        public HelpCommand() : base(() => App.GetInstance<BrowserLauncher>().open(App.GetInstance<Preferences>().getProperty("website.help")))
        {
        }
    }
}
