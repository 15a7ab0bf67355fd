/*
 * Turns a wait handle into a lock scoped by a using block: creating the returned object blocks
 * until the handle is signaled, and disposing it signals the handle again for the next waiter. The
 * handle must start out signaled, or the first Lock never returns. Optional actions run after
 * entering and after leaving.
 */
using System;
using System.Threading;
namespace ch.iterate.mountainduck.windows.Extensions
{
    public static class EventExtensions
    {
        public static IDisposable Lock(this EventWaitHandle waitHandle)
        {
            return waitHandle.Lock(null, null);
        }

        /// <summary>
        /// Runs the same action both on entry and on exit.
        /// </summary>
        public static IDisposable Lock(this EventWaitHandle waitHandle, Action action)
        {
            return waitHandle.Lock(action, action);
        }

        public static IDisposable Lock(this EventWaitHandle waitHandle, Action constructed, Action disposed)
        {
            return new EventWaitHandleDisposable(waitHandle, constructed, disposed);
        }

        public static IDisposable Lock(this ManualResetEventSlim resetEvent)
        {
            return new ManualResetEventWaitHandleDisposable(resetEvent, null, null);
        }

        private class EventWaitHandleDisposable : HandleLock<EventWaitHandle>
        {
            public EventWaitHandleDisposable(EventWaitHandle handle, Action constructed, Action disposed) : base(handle, constructed, disposed)
            {
                // An auto-reset handle clears itself when WaitOne returns, which is what makes
                // entry exclusive; a manual-reset handle lets every waiter through.
                Handle.WaitOne();
                Constructed?.Invoke();
            }

            public override void Dispose()
            {
                Handle.Set();
                Disposed?.Invoke();
            }
        }

        private abstract class HandleLock<T> : IDisposable
        {
            protected Action Constructed { get; }

            protected Action Disposed { get; }

            protected T Handle { get; }

            public HandleLock(T handle, Action constructed, Action disposed)
            {
                Constructed = constructed;
                Disposed = disposed;
                Handle = handle;

            }

            public abstract void Dispose();
        }

        private class ManualResetEventWaitHandleDisposable : HandleLock<ManualResetEventSlim>
        {
            public ManualResetEventWaitHandleDisposable(ManualResetEventSlim handle, Action constructed, Action disposed) : base(handle, constructed, disposed)
            {
                // Reset closes the gate so later callers block until Dispose sets it again. Waiting
                // and resetting under the monitor lets one caller through each Set. This lock never
                // runs the actions it is given.
                lock (Handle)
                {
                    Handle.Wait();
                    Handle.Reset();
                }
            }

            public override void Dispose()
            {
                Handle.Set();
            }

        }

    }
}
