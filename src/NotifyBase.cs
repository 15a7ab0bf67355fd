/*
 * Base for view models that raise INotifyPropertyChanged. Setters go through RaiseSetIfChanged,
 * which stores a value and raises PropertyChanged only when it differs; Notify, NotifyAuto and
 * NotifyAll raise the event directly. It also gives access to the running App, the preferences,
 * and a dispose pattern whose hook subclasses may override.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ch.cyberduck.core.preferences;

namespace ch.iterate.mountainduck.windows
{
    public abstract class NotifyBase : INotifyPropertyChanged, IDisposable
    {
        public event PropertyChangedEventHandler PropertyChanged;

        // Computed, not stored: a stored App would keep every view model from loading without WPF.
        public App App => (App) System.Windows.Application.Current;

        /// <summary>
        /// Fetched from the factory on each access, not cached.
        /// </summary>
        public Preferences Preferences => PreferencesFactory.get();

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        protected void Notify(params string[] propertyNames)
        {
            foreach (var propertyName in propertyNames)
            {
                OnPropertyChanged(propertyName);
            }
        }

        protected void NotifyAll()
        {
            // An empty property name tells WPF bindings that every property of the object changed.
            OnPropertyChanged(string.Empty);
        }

        protected void NotifyAuto([CallerMemberName] string propertyName = null)
        {
            OnPropertyChanged(propertyName);
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool RaiseSetIfChanged<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Example: setting a field holding "a" to "a" returns false and raises nothing.
            // Setting it to "b" stores the value, raises the event with the caller's property name
            // and returns true.
            if (!WouldChange(field, value))
            {
                return false;
            }
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        protected static bool WouldChange<T>(T current, T value)
        {
            // Uses the default equality of T, so a type overriding Equals counts equal values as
            // unchanged.
            return !EqualityComparer<T>.Default.Equals(current, value);
        }
    }

    public abstract class NotifyBase<T> : NotifyBase where T : NotifyBase<T>
    {
    }
}
