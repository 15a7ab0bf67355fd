/*
 * Runs Cyberduck workers off the calling thread with a retry loop driven by the alert callback,
 * and lets tasks be started without awaiting while still logging their failures.
 */
using ch.cyberduck.core.cdn;
using ch.cyberduck.core.exception;
using ch.cyberduck.core.pool;
using ch.cyberduck.core.threading;
using ch.cyberduck.core.worker;
using org.apache.log4j;
using System.Threading.Tasks;
using ch.cyberduck.core;

namespace ch.iterate.mountainduck.windows.Extensions
{
    public static class TaskExtensions
    {
        /// <summary>
        /// Declared async void so callers need not await it; any exception from the task is caught
        /// and logged at debug level instead of escaping.
        /// </summary>
        public static async void FireAndForget(this Task task, Logger logger)
        {
            try
            {
                await task;
            }
            catch (System.Exception e)
            {
                logger.debug(e.Message, e);
            }
        }

        /// <summary>
        /// Each pass runs the worker on the thread pool, and success runs there too, while cleanup
        /// and error run after the await on the caller's context. On a BackgroundException the
        /// alert callback decides whether to run the worker again; any other exception, or a
        /// declined alert, is rethrown to the awaiting caller.
        /// </summary>
        public static async Task ToBackgroundTask(this Worker worker, Session session, System.Action success, System.Action error, System.Action cleanup)
        {
            bool retry = true;
            for (; retry; )
            {
                retry = false;
                try
                {
                    await Task.Run(() =>
                    {
                        try
                        {
                            worker.run(session);
                            success?.Invoke();
                        }
                        catch
                        {
                            // Cancels the worker when either run or the success callback throws,
                            // before the exception leaves the pool thread.
                            worker.cancel();
                            throw;
                        }
                    });
                    cleanup?.Invoke();
                }
                catch(System.Exception e)
                {
                    error?.Invoke();
                    // Cleanup runs once per attempt, whether the attempt failed or succeeded.
                    cleanup?.Invoke();
                    if (e is BackgroundException)
                    {
                        retry = App.GetInstance<AlertCallback>().alert(session.getHost(), (BackgroundException)e, new java.lang.StringBuilder());
                    }
                    if (!retry)
                    {
                        // A bare throw keeps the original stack trace.
                        throw;
                    }
                }
            }
        }

        public static async Task<T> ToBackgroundTask<T>(this Worker worker, Session session, System.Action<T> success, System.Action<T> error, System.Action cleanup)
        {
            bool retry = true;
            for (; retry;)
            {
                retry = false;
                try
                {
                    T t = await Task.Run(() =>
                    {
                        try
                        {
                            var result = (T)worker.run(session);
                            
                            success?.Invoke(result);
                            return result;
                        }
                        catch
                        {
                            worker.cancel();
                            throw;
                        }
                    });

                    cleanup?.Invoke();
                    return t;
                }
                catch (System.Exception e)
                {
                    // On failure the error callback gets worker.initialize() cast to T rather than
                    // a run result.
                    error?.Invoke((T)worker.initialize());
                    cleanup?.Invoke();
                    if (e is BackgroundException)
                    {
                        retry = App.GetInstance<AlertCallback>().alert(session.getHost(), (BackgroundException)e, new java.lang.StringBuilder());
                    }
                    if (!retry)
                    {
                        throw;
                    }
                }
            }
            return default(T);
        }
    }

}
