using System;
using System.Windows.Input;
using ch.cyberduck.core.local;
using ch.cyberduck.core.preferences;

namespace ch.iterate.mountainduck.windows.Commands
{
    /// <summary>
    /// Opens the help pages in the browser.
    /// </summary>
    public class HelpCommand : ICommand
    {
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => App.GetInstance<BrowserLauncher>().open(App.GetInstance<Preferences>().getProperty("website.help"));
    }
}
