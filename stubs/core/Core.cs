// Stand-in for the storage library's contracts that tie the program to its core: the controller
// and its background actions, listeners, callbacks, sessions, workers and exceptions
// (ch.cyberduck.core, .threading, .worker, .pool, .exception). Background actions run for real
// on the thread pool.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ch.cyberduck.core.threading;

namespace ch.cyberduck.core
{
    public interface ProgressListener
    {
        void message(string message);
    }

    public interface TranscriptListener
    {
        void log(bool request, string message);
    }

    public interface Controller : ProgressListener, TranscriptListener, BackgroundActionListener
    {
        java.util.concurrent.Future background(BackgroundAction action);

        void invoke(MainAction runnable, bool wait);
    }

    public class DisabledProgressListener : ProgressListener
    {
        public void message(string message)
        {
        }
    }

    /// <summary>
    /// This stub only passes each message on to the proxy, which may be null. The library's class
    /// of this name also counts the entries of a directory listing against a limit.
    /// </summary>
    public class LimitedListProgressListener : ProgressListener
    {
        private readonly ProgressListener proxy;

        public LimitedListProgressListener(ProgressListener proxy)
        {
            this.proxy = proxy;
        }

        public virtual void message(string message)
        {
            proxy?.message(message);
        }
    }

    public interface ConnectionCallback
    {
    }

    public interface PasswordCallback
    {
        Credentials prompt(Host bookmark, string title, string reason, LoginOptions options);
    }

    public interface LoginCallback : ConnectionCallback, PasswordCallback
    {
        Credentials prompt(Host bookmark, string username, string title, string reason, LoginOptions options);

        Local select(Local identity);
    }

    public interface HostKeyCallback
    {
        bool verify(Host host, string type, string fingerprint);
    }

    /// <summary>
    /// Runs background actions on the thread pool and tells the action's listeners when it starts
    /// and stops. Main actions are run by the subclass on the UI thread.
    /// </summary>
    public abstract class AbstractController : Controller
    {
        public abstract void invoke(MainAction runnable, bool wait);

        public virtual java.util.concurrent.Future background(BackgroundAction action)
        {
            action.addListener(this);
            var task = Task.Run(() =>
            {
                try
                {
                    action.init();
                    return action.run();
                }
                finally
                {
                    action.cleanup();
                    action.finish();
                    action.removeListener(this);
                }
            });
            return new TaskFuture(task);
        }

        public virtual void message(string message)
        {
        }

        public virtual void log(bool request, string message)
        {
        }

        public virtual void start(BackgroundAction action)
        {
        }

        public virtual void stop(BackgroundAction action)
        {
        }

        public virtual void cancel(BackgroundAction action)
        {
        }

        /// <summary>
        /// This class offers only get. A Java Future also has cancel, isDone, isCancelled and a get
        /// with a timeout.
        /// </summary>
        private sealed class TaskFuture : java.util.concurrent.Future
        {
            private readonly Task<object> task;

            public TaskFuture(Task<object> task)
            {
                this.task = task;
            }

            public object get()
            {
                try
                {
                    return task.Result;
                }
                catch (AggregateException e)
                {
                    throw new java.util.concurrent.ExecutionException(e.InnerException);
                }
            }
        }
    }

    public class DisabledPasswordCallback : PasswordCallback
    {
        public Credentials prompt(Host bookmark, string title, string reason, LoginOptions options)
        {
            throw new exception.LoginCanceledException();
        }
    }

    public abstract class Session
    {
        private readonly Host host;

        protected Session(Host host)
        {
            this.host = host;
        }

        public Host getHost() => host;

        public abstract object getFeature(Type type);
    }
}

namespace ch.cyberduck.core.pool
{
    public interface SessionPool
    {
        Session borrow();

        void release(Session session);

        object getFeature(Type type);

        Host getHost();
    }
}

namespace ch.cyberduck.core.worker
{
    public abstract class Worker
    {
        private volatile bool canceled;

        public abstract object run(Session session);

        public virtual object initialize() => null;

        public virtual void cancel() => canceled = true;

        public bool isCanceled() => canceled;

        public virtual string getActivity() => GetType().Name;

        public interface RecursiveCallback
        {
            bool recurse(Path directory, object value);
        }
    }
}

namespace ch.cyberduck.core.exception
{
    public class BackgroundException : Exception
    {
        private readonly string detail;

        public BackgroundException(string message, string detail) : this(message, detail, null)
        {
        }

        public BackgroundException(string message, string detail, Exception cause) : base(message, cause)
        {
            this.detail = detail;
        }

        public string getMessage() => Message;

        public string getDetail() => detail;
    }

    public class AccessDeniedException : BackgroundException
    {
        public AccessDeniedException(string message) : base(message, null)
        {
        }

        public AccessDeniedException(string message, Exception cause) : base(message, null, cause)
        {
        }
    }

    public class LocalAccessDeniedException : AccessDeniedException
    {
        public LocalAccessDeniedException(string message) : base(message)
        {
        }

        public LocalAccessDeniedException(string message, Exception cause) : base(message, cause)
        {
        }
    }

    public class ConnectionCanceledException : BackgroundException
    {
        /// <summary>
        /// The message here is fixed English text. The library passes such messages through its
        /// localization.
        /// </summary>
        public ConnectionCanceledException() : base("Connection canceled", null)
        {
        }
    }

    public class LoginCanceledException : ConnectionCanceledException
    {
    }

    public class LoginFailureException : BackgroundException
    {
        public LoginFailureException(string detail) : base("Login failed", detail)
        {
        }
    }

    public class ConnectionRefusedException : BackgroundException
    {
        public ConnectionRefusedException(string detail, Exception cause) : base("Connection failed", detail, cause)
        {
        }
    }

    public class NotfoundException : BackgroundException
    {
        public NotfoundException(string detail) : base("Cannot read file attributes", detail)
        {
        }
    }
}

namespace ch.cyberduck.core.threading
{
    public interface BackgroundActionListener
    {
        void start(BackgroundAction action);

        void stop(BackgroundAction action);

        void cancel(BackgroundAction action);
    }

    public interface BackgroundAction
    {
        void init();

        object run();

        void cleanup();

        void cancel();

        void finish();

        void addListener(BackgroundActionListener listener);

        void removeListener(BackgroundActionListener listener);
    }

    public abstract class AbstractBackgroundAction : BackgroundAction
    {
        private readonly List<BackgroundActionListener> listeners = new List<BackgroundActionListener>();
        private volatile bool canceled;

        public virtual void init()
        {
            foreach (var listener in Listeners())
            {
                listener.start(this);
            }
        }

        public abstract object run();

        public virtual void cleanup()
        {
        }

        public virtual void cancel()
        {
            canceled = true;
            foreach (var listener in Listeners())
            {
                listener.cancel(this);
            }
        }

        public bool isCanceled() => canceled;

        public virtual void finish()
        {
            foreach (var listener in Listeners())
            {
                listener.stop(this);
            }
        }

        public void addListener(BackgroundActionListener listener)
        {
            lock (listeners)
            {
                listeners.Add(listener);
            }
        }

        public void removeListener(BackgroundActionListener listener)
        {
            lock (listeners)
            {
                listeners.Remove(listener);
            }
        }

        private List<BackgroundActionListener> Listeners()
        {
            lock (listeners)
            {
                return new List<BackgroundActionListener>(listeners);
            }
        }
    }

    public abstract class MainAction
    {
        public abstract void run();

        public virtual bool isValid() => true;
    }

    public interface AlertCallback
    {
        bool alert(Host host, exception.BackgroundException failure, java.lang.StringBuilder transcript);
    }
}
