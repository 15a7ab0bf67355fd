using System;
using System.Windows.Input;
using ch.iterate.mountainduck.windows.Views;

namespace ch.iterate.mountainduck.windows.Commands
{
    /// <summary>
    /// Opens the About window, or brings the open one to the front.
    /// </summary>
    public class AboutWindowCommand : ICommand
    {
        private AboutWindow window;

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter)
        {
            if (window != null)
            {
                window.Activate();
                return;
            }
            window = new AboutWindow();
            window.Closed += (s, e) => window = null;
            window.Show();
        }
    }
}
