/*
 * Runs a Cyberduck worker as a background action. When the action cleans up, it passes the result,
 * typed as T, to a .NET delegate. The constructors differ only in which listeners and alert
 * callback reach the base class. The one taking an alert but no listeners passes the controller
 * itself as both progress and transcript listener.
 */
using System;
using ch.cyberduck.core;
using ch.cyberduck.core.pool;
using ch.cyberduck.core.threading;
using ch.cyberduck.core.worker;

namespace ch.iterate.mountainduck.windows.Interop
{
    public class NativeWorkerBackgroundAction<T> : WorkerBackgroundAction
    {
        private Action<T> cleanupAction;

        public NativeWorkerBackgroundAction(ch.cyberduck.core.Controller controller, SessionPool session, Worker worker,
            Action<T> cleanupAction) : base(controller, session, worker)
        {
            this.cleanupAction = cleanupAction;
        }

        public NativeWorkerBackgroundAction(ch.cyberduck.core.Controller controller, SessionPool session, Worker worker,
            AlertCallback alert, Action<T> done)
            : base(
                controller, session, worker, controller, controller, alert)
        {
            this.cleanupAction = done;
        }

        public NativeWorkerBackgroundAction(ch.cyberduck.core.Controller controller, SessionPool session, Worker worker,
            ProgressListener progress, TranscriptListener transcript, Action<T> cleanupAction)
            : base(controller, session, worker, progress, transcript)
        {
            this.cleanupAction = cleanupAction;
        }

        public NativeWorkerBackgroundAction(ch.cyberduck.core.Controller controller, SessionPool session, Worker worker,
            ProgressListener progress, TranscriptListener transcript, AlertCallback alert, Action<T> cleanupAction)
            : base(controller, session, worker,
                progress, transcript, alert)
        {
            this.cleanupAction = cleanupAction;
        }

        public override void cleanup()
        {
            // If the action left no result, the worker's initialize() value is passed instead. A
            // value that is not a T throws InvalidCastException before base.cleanup runs. The
            // delegate always runs ahead of the base cleanup.
            cleanupAction?.Invoke((T) (result ?? base.worker.initialize()));
            base.cleanup();
        }
    }
}
