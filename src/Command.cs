/*
 * Adapts plain delegates to WPF's ICommand. The non-generic form ignores the command parameter,
 * while the generic form casts it to T before calling its delegates. Without a canExecute
 * delegate, both forms report that they can run.
 */
using System;
using System.Windows.Input;

namespace ch.iterate.mountainduck.windows
{
    public class Command : ICommand
    {
        private readonly Action execute;
        private readonly Func<bool> canExecute;

        public event EventHandler CanExecuteChanged;

        public Command(Action execute) : this(execute, null)
        {
        }

        public Command(Action execute, Func<bool> canExecute)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public bool CanExecute(object parameter) => canExecute?.Invoke() ?? true;

        public void Execute(object parameter) => execute();

        /// <summary>
        /// CanExecuteChanged fires only when this is called, so bound controls keep their last
        /// CanExecute answer until then. The generic form has no such method.
        /// </summary>
        public void RaiseExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }

    public class Command<T> : ICommand
    {
        private readonly Action<T> execute;
        private readonly Func<T, bool> canExecute;

        public event EventHandler CanExecuteChanged;

        public Command(Action<T> execute) : this(execute, null)
        {
        }

        public Command(Action<T> execute, Func<T, bool> canExecute)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        /// <summary>
        /// A parameter that is not a T throws InvalidCastException, here and in Execute. A null
        /// parameter casts only where T is a reference or nullable type.
        /// </summary>
        public bool CanExecute(object parameter) => canExecute?.Invoke((T) parameter) ?? true;

        public void Execute(object parameter) => execute((T) parameter);
    }
}
