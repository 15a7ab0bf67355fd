/*
 * Keeps at most one TWindow per command instance. The first Execute creates and shows the window,
 * and later calls activate it. Closing the window clears the field, so the next Execute builds a
 * new one.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace ch.iterate.mountainduck.windows.Commands
{
    public abstract class SingleWindowCommand<TWindow> : ICommand where TWindow : Window, new()
    {
        private TWindow window;

        /// <summary>
        /// Add and remove do nothing, since CanExecute is always true and never changes.
        /// </summary>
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
            window = new TWindow();
            window.Closed += (s, e) => window = null;
            window.Show();
        }
    }
}
