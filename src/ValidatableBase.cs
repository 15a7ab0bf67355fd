/*
 * Adds to NotifyBase an errors-changed event, raised by subclasses through OnErrorsChanged. It
 * also requires a ValidateAllProperties method that checks every property.
 */
using System;
using System.ComponentModel;

namespace ch.iterate.mountainduck.windows
{
    public abstract class ValidatableBase : NotifyBase
    {
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        protected virtual void OnErrorsChanged(DataErrorsChangedEventArgs e)
        {
            ErrorsChanged?.Invoke(this, e);
        }

        public abstract void ValidateAllProperties();
    }
}
