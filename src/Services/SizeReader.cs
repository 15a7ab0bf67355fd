/*
 * Calculates the total size of a set of remote paths in the background for the info view and
 * writes the result into a long property of a target object. Update starts CalculateSize without
 * awaiting it. The calculation holds the AutoResetEvent through Lock, so Enabled reads false while
 * it runs. Each total the worker reports goes through Total, whose setter assigns the property
 * named by the SizeCallback expression. Dispose cancels the shared token and drops the target and
 * callback.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using ch.cyberduck.core;
using ch.cyberduck.core.worker;
using ch.iterate.mountainduck.windows.Controller;
using ch.iterate.mountainduck.windows.Extensions;
using ch.iterate.mountainduck.windows.Interop;
using ch.iterate.mountainduck.windows.ViewModels.Info;
using ch.iterate.mountainduck.fs;
using org.apache.log4j;

namespace ch.iterate.mountainduck.windows.Services
{
    public class SizeReader<T> : FeatureViewModel
    {
        private long total;
        /// <summary>
        /// Starts signaled, which means idle; an unsignaled state marks a calculation in progress.
        /// </summary>
        private AutoResetEvent asyncOperation = new AutoResetEvent(true);
        private CancellationTokenSource cancelTokenSource = new CancellationTokenSource();

        public SizeReader(InfoController controller, T target, Expression<Func<T, long>> sizeCallback) : base(controller)
        {
            Target = target;
            SizeCallback = sizeCallback;
        }

        public EventWaitHandle AsyncOperation => asyncOperation;

        public CancellationToken CancelToken => this.cancelTokenSource.Token;

        public bool Enabled
        {
            get
            {
                // A zero-timeout wait consumes the auto-reset signal when it is set, so the signal
                // is set again at once; Enabled only peeks at the state.
                var signaled = this.asyncOperation.WaitOne(0);
                if (signaled)
                {
                    this.asyncOperation.Set();
                }
                return signaled;
            }
        }

        protected SessionFilesystem Filesystem { get; private set; }

        protected Expression<Func<T, long>> SizeCallback { get; private set; }

        protected T Target { get; private set; }

        protected long Total
        {
            get { return this.total; }
            set
            {
                this.total = value;
                // https://stackoverflow.com/questions/3115361/update-properties-using-expressions-trees-and-lambdas
                if (!(SizeCallback?.Body is MemberExpression memberExpression))
                    return;
                if (!(memberExpression.Member is PropertyInfo prop))
                    return;
                prop.SetValue(Target, value, null);
            }
        }

        public IDisposable Lock()
        {
            return AsyncOperation.Lock(() => Notify(nameof(Enabled)));
        }

        public void Update(JavaList<Path> paths)
        {
            CalculateSize(paths).FireAndForget(Logger.getLogger(GetType().Name));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                cancelTokenSource.Cancel();
                SizeCallback = null;
                Target = default(T);
                Filesystem = null;
                this.cancelTokenSource.Dispose();
            }
        }

        private async Task CalculateSize(JavaList<Path> paths)

        {
            using (Lock())
            {
                // On completion a null result is stored as 0. Cancellation uses the same token
                // that Dispose cancels.
                await RunWorkerNonBlockingAsync<java.lang.Long>(new InternalCalculateSizeWorker(this, paths),
                    x => { Total = x != null ? x.longValue() : 0; }, cancelTokenSource.Token);
            }
        }

        // http://stackoverflow.com/questions/7294957/is-it-possible-to-provide-parameters-to-classes-extending-backgroundaction
        private class InternalCalculateSizeWorker : CalculateSizeWorker
        {
            private SizeReader<T> reader;

            /// <summary>
            /// The worker receives the underlying Java list and reports no progress through the
            /// listener.
            /// </summary>
            public InternalCalculateSizeWorker(SizeReader<T> sizeReader, JavaList<Path> paths) : 
                base(paths.Source, new DisabledProgressListener())
            {
                this.reader = sizeReader;
            }

            /// <summary>
            /// Each value the worker reports is forwarded through Total to the target property.
            /// </summary>
            protected override void update(long l)
            {
                this.reader.Total = l;
            }
        }
    }
}
