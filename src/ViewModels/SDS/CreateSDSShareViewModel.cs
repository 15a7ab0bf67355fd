/*
 * Base class for SDS share dialogs that combines validation and a single-operation gate.
 * Validation state comes from the subclass's FluentValidator and is exposed through
 * INotifyDataErrorInfo by forwarding GetErrors and ErrorsChanged. The gate is an AutoResetEvent
 * that starts signaled: Lock takes it around an operation, and Enabled probes it without keeping
 * it.
 */
using ch.iterate.mountainduck.windows.Extensions;
using ch.iterate.mountainduck.windows.Services.Interfaces;
using ch.iterate.mountainduck.windows.Validation;
using System;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Interop;

namespace ch.iterate.mountainduck.windows.ViewModels.SDS
{
    public abstract class CreateSDSShareViewModel<T> : ValidatableBase,
                                                       INotifyDataErrorInfo
    {
        private AutoResetEvent asyncOperation = new AutoResetEvent(true);
        /// <summary>
        /// Wait for this event to ensure only one operation is operating at a time and can be used to cancel an operation.
        /// </summary>
        public EventWaitHandle AsyncOperation => asyncOperation;

        private bool busy;
        public bool Busy
        {
            get => busy;
            set => RaiseSetIfChanged(ref busy, value);
        }

        /// <summary>
        /// Check if the dialog is ready to start and asynchronous operation.
        /// </summary>
        public bool Enabled
        {
            get
            {
                // WaitOne(0) tries to take the gate without blocking. If it succeeds, the gate is
                // re-signaled at once so that probing does not consume it. Reading Enabled also
                // updates Busy as a side effect.
                var result = asyncOperation.WaitOne(0);
                if (result)
                    asyncOperation.Set(); //Reset to signaled immediately. Operation will reset.
                Busy = !result;
                return result;
            }
        }

        public bool HasErrors => Validator.HasErrors;

        public abstract FluentValidator<T> Validator { get; }

        public CreateSDSShareViewModel()
        {
            // Reads the abstract Validator during base construction, so a subclass must supply it
            // before its own constructor body runs, for example through a property initializer.
            Validator.ErrorsChanged += (s, e) =>
                                       {
                                           OnErrorsChanged(e);
                                       };
        }

        #region INotifyDataErrorInfo

        public IEnumerable GetErrors(string propertyName)
        {
            return Validator.GetErrors(propertyName);
        }
        #endregion

        public IDisposable Lock()
        {
            // Passes a callback that raises a change notification for Enabled, so bindings
            // re-probe the gate.
            return AsyncOperation.Lock(() =>
                                       {
                                           Notify(nameof(Enabled));
                                       });
        }

        /// <summary>
        /// Shows background errors on the UI thread with the given window as owner. The result is
        /// read after Invoke returns, so it depends on Invoke running the delegate before it
        /// returns.
        /// </summary>
        protected class WindowReferenceAlertCallback : ch.cyberduck.core.threading.AlertCallback
        {
            public Window Window { get; }

            public WindowReferenceAlertCallback(Window window)
            {
                Window = window;
            }

            public bool alert(ch.cyberduck.core.Host host,
                              ch.cyberduck.core.exception.BackgroundException backgroundException,
                              java.lang.StringBuilder transcript)
            {
                var result = false;
                App.GetInstance<IDispatch>()
                   .Invoke(() =>
                           {
                               result = App.GetInstance<Services.Interfaces.IAlertService>()
                                           .Alert(host, backgroundException, transcript, new WindowInteropHelper(Window).Handle);
                           });
                return result;
            }
        }
    }
}
