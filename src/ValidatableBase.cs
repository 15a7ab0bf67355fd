using System;
using System.ComponentModel;

namespace ch.iterate.mountainduck.windows
{
    /// <summary>
    /// Base of the view models that report validation errors.
    /// </summary>
    public abstract class ValidatableBase : NotifyBase
    {
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        protected virtual void OnErrorsChanged(DataErrorsChangedEventArgs e)
        {
            ErrorsChanged?.Invoke(this, e);
        }

        public virtual void ValidateAllProperties()
        {
        }
    }
}
