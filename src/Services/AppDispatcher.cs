/*
 * Runs delegates on the WPF application's dispatcher thread. Each method first compares the
 * calling thread with Application.Current.Dispatcher.Thread. When they match, the delegate runs in
 * place; otherwise it is handed to the dispatcher. The Invoke overloads block the caller until the
 * UI thread has run the delegate, while the InvokeAsync overloads queue it and return at once.
 */
using ch.iterate.mountainduck.windows.Services.Interfaces;
using System;
using System.Windows;

namespace ch.iterate.mountainduck.windows.Services
{
    public class AppDispatcher : IDispatch
    {
        public void Invoke(Action a)
        {
            if (Application.Current.Dispatcher.Thread != System.Threading.Thread.CurrentThread)
            {
                // Re-enters this method on the UI thread, where the thread check passes and the
                // action runs directly; a null action is then ignored.
                Application.Current.Dispatcher.Invoke(() => Invoke(a));
                return;
            }
            a?.Invoke();
        }

        public void Invoke(Delegate d, params object[] p)
        {
            if (d == null) { return; }
            if (Application.Current.Dispatcher.Thread != System.Threading.Thread.CurrentThread)
            {
                Application.Current.Dispatcher.Invoke(d, p);
                return;
            }
            d.DynamicInvoke(p);
        }

        public void InvokeAsync(Action a)
        {
            if (Application.Current.Dispatcher.Thread != System.Threading.Thread.CurrentThread)
            {
                Application.Current.Dispatcher.InvokeAsync(() => InvokeAsync(a));
                return;
            }
            a?.Invoke();
        }

        public void InvokeAsync(Delegate d, params object[] p)
        {
            if (d == null) { return; }
            if (Application.Current.Dispatcher.Thread != System.Threading.Thread.CurrentThread)
            {
                Application.Current.Dispatcher.InvokeAsync(() => InvokeAsync(d, p));
                return;
            }
            d.DynamicInvoke(p);
        }
    }
}
