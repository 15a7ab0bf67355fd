// Stand-in for the storage library's background actions that run a worker on a pooled session
// with retry through an alert, its callback factories (alert, login, password) and its failure
// diagnostics (ch.cyberduck.core.threading, ch.cyberduck.core).
using System;
using System.Net;
using System.Net.Sockets;
using ch.cyberduck.core.exception;
using ch.cyberduck.core.pool;
using ch.cyberduck.core.threading;
using ch.cyberduck.core.worker;
using org.apache.log4j;

namespace ch.cyberduck.core.threading
{
    /// <summary>
    /// Runs a worker on a session borrowed from the pool and keeps its result. When the worker
    /// fails with a BackgroundException the alert callback is asked whether to try again, and the
    /// worker runs again as long as it says yes.
    /// </summary>
    public class WorkerBackgroundAction : AbstractBackgroundAction
    {
        private static readonly Logger Log = Logger.getLogger(typeof(WorkerBackgroundAction).FullName);

        private readonly SessionPool pool;
        private readonly ProgressListener progress;
        private readonly TranscriptListener transcript;
        private readonly AlertCallback alert;

        protected object result;
        protected Worker worker;

        public WorkerBackgroundAction(Controller controller, SessionPool pool, Worker worker)
            : this(controller, pool, worker, controller, controller)
        {
        }

        public WorkerBackgroundAction(Controller controller, SessionPool pool, Worker worker,
            ProgressListener progress, TranscriptListener transcript)
            : this(controller, pool, worker, progress, transcript, AlertCallbackFactory.get(controller))
        {
        }

        public WorkerBackgroundAction(Controller controller, SessionPool pool, Worker worker,
            ProgressListener progress, TranscriptListener transcript, AlertCallback alert)
        {
            this.pool = pool;
            this.worker = worker;
            this.progress = progress ?? new DisabledProgressListener();
            this.transcript = transcript;
            this.alert = alert ?? new DisabledAlertCallback();
        }

        public override object run()
        {
            while (!isCanceled())
            {
                var log = new java.lang.StringBuilder();
                Session session = null;
                try
                {
                    var activity = worker.getActivity();
                    progress.message(activity);
                    Transcript(log, true, activity);
                    session = pool.borrow();
                    result = worker.run(session);
                    return result;
                }
                catch (BackgroundException e)
                {
                    Log.warn($"Failure running {worker.getActivity()}", e);
                    Transcript(log, false, e.getDetail() == null ? e.getMessage() : $"{e.getMessage()}. {e.getDetail()}");
                    if (isCanceled() || worker.isCanceled() || e is ConnectionCanceledException)
                    {
                        return null;
                    }
                    if (!alert.alert(pool.getHost(), e, log))
                    {
                        return null;
                    }
                    Log.info($"Retry {worker.getActivity()}");
                }
                finally
                {
                    if (session != null)
                    {
                        pool.release(session);
                    }
                    progress.message(string.Empty);
                }
            }
            return null;
        }

        public override void cancel()
        {
            worker.cancel();
            base.cancel();
        }

        public override string ToString() => $"{GetType().Name} {worker.getActivity()} on {pool.getHost()}";

        private void Transcript(java.lang.StringBuilder log, bool request, string message)
        {
            if (string.IsNullOrEmpty(message))
            {
                return;
            }
            log.append(message).append("\n");
            transcript?.log(request, message);
        }
    }

    /// <summary>
    /// Cancellation state handed to a token action; canceling the action cancels the token.
    /// </summary>
    public class CancellationToken
    {
        private volatile bool canceled;

        public void cancel() => canceled = true;

        public bool isCanceled() => canceled;
    }

    /// <summary>
    /// A background action around a .NET delegate, run on a volume through its background(...)
    /// call. call() runs the delegate unless the action is canceled and converts its result.
    /// </summary>
    public class BackgroundActionWithTokenImpl<T> : AbstractBackgroundAction
    {
        private readonly Func<object> action;
        private readonly Action cancelAction;
        private readonly CancellationToken token;

        public BackgroundActionWithTokenImpl(Func<object> action, Action cancel, CancellationToken token, bool isCanceled)
        {
            this.action = action ?? throw new ArgumentNullException(nameof(action));
            this.cancelAction = cancel;
            this.token = token ?? new CancellationToken();
            if (isCanceled)
            {
                this.token.cancel();
            }
        }

        public CancellationToken getToken() => token;

        /// <summary>
        /// Runs the delegate; the default of T when the action was canceled before it started.
        /// </summary>
        public T call()
        {
            if (isCanceled() || token.isCanceled())
            {
                return default(T);
            }
            return Convert(action());
        }

        public override object run() => call();

        public override void cancel()
        {
            token.cancel();
            cancelAction?.Invoke();
            base.cancel();
        }

        private static T Convert(object value)
        {
            switch (value)
            {
                case T t:
                    return t;
                case java.lang.Boolean b when typeof(T) == typeof(bool):
                    return (T) (object) b.booleanValue();
                case null:
                    return default(T);
            }
            if (typeof(T) == typeof(bool))
            {
                // A worker whose result is not a flag: the action ran to its end.
                return (T) (object) true;
            }
            throw new InvalidCastException($"Result {value.GetType()} is not {typeof(T)}");
        }
    }

    public class DisabledAlertCallback : AlertCallback
    {
        public bool alert(Host host, BackgroundException failure, java.lang.StringBuilder transcript) => false;
    }

    public static class AlertCallbackFactory
    {
        /// <summary>
        /// The class named by "factory.alertcallback.class", created with the controller.
        /// </summary>
        public static AlertCallback get(Controller controller) =>
            FactoryClass.create<AlertCallback>("alertcallback", controller) ?? new DisabledAlertCallback();
    }

    public interface FailureDiagnostics
    {
        FailureDiagnostics.Type determine(BackgroundException failure);

        public sealed class Type : global::java.lang.Enum<Type>
        {
            public static readonly Type application = new Type("application");
            public static readonly Type network = new Type("network");
            public static readonly Type login = new Type("login");
            public static readonly Type cancel = new Type("cancel");

            private Type(string identifier) : base(identifier)
            {
            }
        }
    }

    /// <summary>
    /// Sorts a failure by its chain of causes: canceled by the user, refused login, a connection
    /// or socket failure (network), else a failure of the application.
    /// </summary>
    public class DefaultFailureDiagnostics : FailureDiagnostics
    {
        public FailureDiagnostics.Type determine(BackgroundException failure)
        {
            for (Exception cause = failure; cause != null; cause = cause.InnerException)
            {
                switch (cause)
                {
                    case ConnectionCanceledException _:
                        return FailureDiagnostics.Type.cancel;
                    case LoginFailureException _:
                        return FailureDiagnostics.Type.login;
                    case ConnectionRefusedException _:
                    case SocketException _:
                    case WebException _:
                    case TimeoutException _:
                        return FailureDiagnostics.Type.network;
                }
            }
            return FailureDiagnostics.Type.application;
        }
    }
}

namespace ch.cyberduck.core
{
    /// <summary>
    /// Refuses every prompt: the login is canceled.
    /// </summary>
    public class DisabledLoginCallback : LoginCallback
    {
        public Credentials prompt(Host bookmark, string title, string reason, LoginOptions options) => throw new LoginCanceledException();

        public Credentials prompt(Host bookmark, string username, string title, string reason, LoginOptions options) => throw new LoginCanceledException();

        public Local select(Local identity) => throw new LoginCanceledException();
    }

    public static class LoginCallbackFactory
    {
        /// <summary>
        /// The class named by "factory.logincallback.class", created with the controller.
        /// </summary>
        public static LoginCallback get(Controller controller) =>
            FactoryClass.create<LoginCallback>("logincallback", controller) ?? new DisabledLoginCallback();
    }

    public static class PasswordCallbackFactory
    {
        /// <summary>
        /// The class named by "factory.passwordcallback.class", created with the controller.
        /// </summary>
        public static PasswordCallback get(Controller controller) =>
            FactoryClass.create<PasswordCallback>("passwordcallback", controller) ?? new DisabledPasswordCallback();
    }
}
