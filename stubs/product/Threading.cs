// Stand-in for the storage library's background actions that run a worker on a pooled session
// with retry through an alert, its callback factories (alert, login, password) and its failure
// diagnostics (ch.cyberduck.core.threading, ch.cyberduck.core).
using System;
using System.Net;
using System.Net.Sockets;
using ch.cyberduck.core.exception;
using ch.cyberduck.core.pool;
using ch.cyberduck.core.worker;
using org.apache.log4j;

namespace ch.cyberduck.core.threading
{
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

    public class CancellationToken
    {
        private volatile bool canceled;

        public void cancel() => canceled = true;

        public bool isCanceled() => canceled;
    }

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
        public static AlertCallback get(Controller controller) =>
            FactoryClass.create<AlertCallback>("alertcallback", controller);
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
    public static class LoginCallbackFactory
    {
        public static LoginCallback get(Controller controller) =>
            FactoryClass.create<LoginCallback>("logincallback", controller);
    }

    public static class PasswordCallbackFactory
    {
        public static PasswordCallback get(Controller controller) =>
            FactoryClass.create<PasswordCallback>("passwordcallback", controller);
    }
}
