/*
 * Provides a base view model for info panels that run core workers against the controller's
 * session filesystem without blocking the caller. Each RunWorkerAsync variant first checks Locked
 * and silently skips when the worker lock is taken. Otherwise it hands the worker to
 * Session.background on a thread-pool thread, then calls the optional cleanup once that call
 * returns. The non-blocking variants call Session.interrupt() before queuing the worker. The
 * generic subclass resolves its feature from the session once, in its constructor, and routes
 * UpdateFiles to UpdateFeature only when that feature exists.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using ch.cyberduck.core;
using ch.cyberduck.core.local;
using ch.cyberduck.core.transfer;
using ch.iterate.mountainduck.windows.Controller;
using ch.iterate.mountainduck.windows.Extensions;
using ch.iterate.mountainduck.windows.i18n;
using ch.iterate.mountainduck.windows.Services;
using IKVM.Runtime;

namespace ch.iterate.mountainduck.windows.ViewModels.Info
{
    public class FeatureViewModel : NotifyBase
    {
        /// <summary>
        /// Created signaled, so the lock starts free; Locked reports true while the event is
        /// unsignaled, which AcquireWorkerLock arranges through the Lock() extension.
        /// </summary>
        private readonly AutoResetEvent workerLock = new AutoResetEvent(true);

        public Path Container => this.Controller.Container;

        public InfoController Controller { get; }

        public bool Locked
        {
            get
            {
                // WaitOne(0) tests without blocking, but on success it consumes the signal of the
                // auto-reset event, so Set must put it back before reporting the lock as free.
                var isWorkerLockFree = workerLock.WaitOne(0);
                if (isWorkerLockFree)
                {
                    workerLock.Set();
                }

                return !isWorkerLockFree;
            }
        }

        public Path Path => this.Controller.Path;

        public mountainduck.fs.SessionFilesystem Session => this.Controller.Filesystem;

        protected bool Initializing { get; set; }

        public FeatureViewModel(InfoController controller)
        {
            this.Controller = controller;
        }

        public IDisposable AcquireWorkerLock()
        {
            return workerLock.Lock();
        }

        public TFeature GetFeature<TFeature>()
        {
            return Session.Feature<TFeature>();
        }

        public void UpdateFiles()
        {
            OnUpdateFiles();
        }

        protected virtual void OnUpdateFiles()
        {
        }

        protected Task RunWorkerAsync(ch.cyberduck.core.worker.Worker worker)
        {
            return this.RunWorkerAsync(worker, (Action)null);
        }

        protected Task RunWorkerAsync(ch.cyberduck.core.worker.Worker worker, Action cleanup)
        {
            return this.RunWorkerAsync(worker, cleanup, CancellationToken.None);
        }

        protected async Task RunWorkerAsync(ch.cyberduck.core.worker.Worker worker, Action cleanup, CancellationToken token)
        {
            // When locked, neither the worker nor the cleanup runs, and the returned task
            // completes at once.
            if (Locked)
            {
                return;
            }

            // Task.Run keeps the blocking background call off the calling thread; isCanceled
            // receives the token's state as read at this moment, so a cancellation requested later
            // does not reach it.
            await Task.Run(() => this.Session.background(new ch.cyberduck.core.threading.BackgroundActionWithTokenImpl<bool>(
                action: () => worker.run((ch.cyberduck.core.Session)Session),
                cancel: () => { },

                token: new ch.cyberduck.core.threading.CancellationToken(),
                isCanceled: token.IsCancellationRequested)));

            // Runs only after the background call has returned; a null cleanup is allowed.
            cleanup?.Invoke();
        }

        protected Task RunWorkerAsync<T>(ch.cyberduck.core.worker.Worker worker, Action<T> cleanup)
        {
            return this.RunWorkerAsync(worker, cleanup, CancellationToken.None);
        }

        protected async Task RunWorkerAsync<T>(ch.cyberduck.core.worker.Worker worker, Action<T> cleanup, CancellationToken token)
        {
            if (Locked)
            {
                return;
            }

            // The worker's untyped result is cast to T, so T must match what the worker returns,
            // and the result is passed on to the cleanup.
            var result = await Task.Run(() => this.Session.background<T>(new ch.cyberduck.core.threading.BackgroundActionWithTokenImpl<T>(
                action: () => (T)worker.run((ch.cyberduck.core.Session)Session),
                cancel: () => { },
                isCanceled: token.IsCancellationRequested,
                token: new ch.cyberduck.core.threading.CancellationToken())));

            cleanup?.Invoke(result);
        }

        protected Task RunWorkerNonBlockingAsync(ch.cyberduck.core.worker.Worker worker, Action cleanup)
        {
            return this.RunWorkerNonBlockingAsync(worker, cleanup, CancellationToken.None);
        }

        protected async Task RunWorkerNonBlockingAsync(ch.cyberduck.core.worker.Worker worker, Action cleanup, CancellationToken token)
        {
            if (Locked)
            {
                return;
            }

            await Task.Run(() =>
            {
                // Unlike RunWorkerAsync, the session is interrupted before the worker is queued.
                this.Session.interrupt();
                this.Session.background(new ch.cyberduck.core.threading.BackgroundActionWithTokenImpl<bool>(
                     action: () => worker.run((ch.cyberduck.core.Session)Session),
                     cancel: () => { },
                     token: new ch.cyberduck.core.threading.CancellationToken(),
                     isCanceled: token.IsCancellationRequested));
            });

            cleanup?.Invoke();
        }

        protected Task RunWorkerNonBlockingAsync<T>(ch.cyberduck.core.worker.Worker worker, Action<T> cleanup)
        {
            return this.RunWorkerNonBlockingAsync<T>(worker, cleanup, CancellationToken.None);
        }

        protected async Task RunWorkerNonBlockingAsync<T>(ch.cyberduck.core.worker.Worker worker, Action<T> cleanup, CancellationToken token)
        {
            if (Locked)
            {
                return;
            }

            var result = await Task.Run(() =>
            {
                this.Session.interrupt();
                return this.Session.background<T>(new ch.cyberduck.core.threading.BackgroundActionWithTokenImpl<T>(
                    action: () => (T)worker.run((ch.cyberduck.core.Session)Session),
                    cancel: () => { },
                    isCanceled: token.IsCancellationRequested,
                    token: new ch.cyberduck.core.threading.CancellationToken()));
            });

            cleanup?.Invoke(result);
        }
    }

    public class FeatureViewModel<TFeature> : FeatureViewModel
    {
        /// <summary>
        /// False when the session returned null for TFeature at construction time.
        /// </summary>
        public virtual bool Enabled => (Feature != null);

        public TFeature Feature { get; }

        public FeatureViewModel(InfoController controller) : base(controller)
        {
            // Looked up once; later changes on the session are not picked up.
            this.Feature = this.GetFeature<TFeature>();
        }

        protected override void OnUpdateFiles()
        {
            // Panels whose feature the session does not offer skip the update entirely.
            if (Enabled)
            {
                this.UpdateFeature();
            }
        }

        protected virtual void UpdateFeature()
        {
        }
    }
}
