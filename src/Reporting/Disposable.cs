/*
 * Base class implementing the dispose pattern: Dispose() and the finalizer both route into
 * Dispose(bool), which runs cleanup at most once.
 */
using System;
using System.Threading;

namespace ch.iterate.mountainduck.windows.Reporting
{
    /// <summary>
    /// BaseClass for classes that are supposed to handle dispose
    /// </summary>
    public abstract class Disposable : IDisposable
    {
        private int disposed;

        public bool IsDisposed
        {
            get { return this.disposed == 1; }
        }

        protected Disposable() :
            base()
        {
            this.disposed = 0;
        }

        ~Disposable()
        {
            this.Dispose(false);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // CompareExchange flips the flag from 0 to 1 atomically, so only the first caller runs
            // the cleanup, whether that is Dispose, the finalizer or another thread. Overrides of
            // Dispose(bool) must call this base to keep that guarantee.
            if (Interlocked.CompareExchange(ref this.disposed, 1, 0) == 0)
            {
                // From the finalizer disposing is false, so only unmanaged resources are released.
                if (disposing)
                {
                    this.DisposeManagedResources();
                }

                this.DisposeUnmanagedResources();
            }
        }

        /// <summary>
        /// Put all dispose inside this Method. 
        /// </summary>
        protected virtual void DisposeManagedResources()
        {

        }

        /// <summary>
        /// Release unmanaged resources in this method.
        /// </summary>
        protected virtual void DisposeUnmanagedResources()
        {

        }
    }
}
