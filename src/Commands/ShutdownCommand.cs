using System;
using System.Windows.Input;
using ch.iterate.mountainduck.windows.Services.Interfaces;

namespace ch.iterate.mountainduck.windows.Commands
{
    /// <summary>
    /// Quits the program; the app refuses while a drive cannot be disconnected.
    /// </summary>
    public class ShutdownCommand : ICommand
    {
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => App.GetInstance<IAppService>().ShutdownApp();
    }
}
