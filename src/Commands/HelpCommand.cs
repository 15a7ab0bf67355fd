/*
 * Opens the address in the "website.help" preference in the browser, reading it anew on each run.
 */
using ch.cyberduck.core.local;
using ch.cyberduck.core.preferences;

namespace ch.iterate.mountainduck.windows.Commands
{
    public class HelpCommand : Command
    {
        public HelpCommand() : base(() => App.GetInstance<BrowserLauncher>().open(App.GetInstance<Preferences>().getProperty("website.help")))
        {
        }
    }
}
