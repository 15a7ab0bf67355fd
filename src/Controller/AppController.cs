/*
 * Base class for application controllers. It gives subclasses the running App, its preferences and
 * a logger, plus a dispose pattern and an enable hook that they fill in by overriding OnDispose
 * and OnEnable.
 */
using ch.cyberduck.core;
using ch.cyberduck.core.preferences;
using ch.iterate.mountainduck.windows.ViewModels;
using org.apache.log4j;
using System;
using System.Runtime.Remoting;
using System.Windows;

namespace ch.iterate.mountainduck.windows.Controller
{
    public abstract class AppController: IDisposable
    {
        /// <summary>
        /// Captured once at construction from Application.Current, and null if that is not an App.
        /// </summary>
        public App App { get; } = Application.Current as App;
    
        /// <summary>
        /// Resolved from the container on every access rather than cached.
        /// </summary>
        public ch.cyberduck.core.preferences.Preferences Preferences { get { return App.GetInstance<ch.cyberduck.core.preferences.Preferences>(); } }

        public abstract Logger Log { get; }

        private bool disposedValue;

        ~AppController()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void Enable()
        {
            OnEnable();
        }

        protected virtual void OnDispose(bool disposing)
        {
        }

        protected virtual void OnEnable()
        {
        }

        /// <summary>
        /// The flag makes OnDispose run at most once, whether it is reached from Dispose or from
        /// the finalizer. The disposing argument is true only on the Dispose path.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                OnDispose(disposing);

                disposedValue = true;
            }
        }
    }
}
