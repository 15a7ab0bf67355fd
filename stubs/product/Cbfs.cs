// Stand-in for the product's filesystem driver on Windows (Ch.Iterate.Mountainduck.Fs.Cbfs). The
// driver is not rebuilt: mounting records the mountpoint (a drive letter from the drive letter
// service) and changes the state; no drive appears in the operating system.
using System;
using System.Collections.Generic;
using ch.cyberduck.core;
using ch.cyberduck.core.exception;
using ch.cyberduck.core.threading;
using ch.iterate.mountainduck.fs;
using ch.iterate.mountainduck.transfer;
using org.apache.log4j;
using Filesystem = ch.cyberduck.fs.Filesystem;

namespace Ch.Iterate.Mountainduck.Fs.Cbfs
{
    public class CBFSFilesystem : Session, SessionFilesystem
    {
        private static readonly Logger Log = Logger.getLogger(typeof(CBFSFilesystem).FullName);

        private readonly FilesystemController controller;
        private readonly object sync = new object();
        private readonly Cache cache = new Cache();
        private readonly TransferCounter running = new TransferCounter();
        private readonly List<BackgroundAction> actions = new List<BackgroundAction>();
        private Session session;
        private SessionFilesystem.State state = SessionFilesystem.State.closed;
        private Local mountpoint;
        private Filesystem.Options[] options = new Filesystem.Options[0];

        public CBFSFilesystem(FilesystemController controller, ConnectCallback callback, Host host) : base(host)
        {
            this.controller = controller;
        }

        public FilesystemController getController() => controller;

        public SessionFilesystem.State getStatus()
        {
            lock (sync)
            {
                return state;
            }
        }

        public Local getMountpoint()
        {
            lock (sync)
            {
                return mountpoint;
            }
        }

        public Filesystem.Options[] getOptions()
        {
            lock (sync)
            {
                return (Filesystem.Options[]) options.Clone();
            }
        }

        public Cache getCache() => cache;

        public Session borrow()
        {
            lock (sync)
            {
                return session ?? (session = SessionFactory.create(getHost()));
            }
        }

        public void release(Session borrowed)
        {
        }

        public override object getFeature(Type type) => borrow().getFeature(type);

        public void mount(params Filesystem.Options[] mountOptions)
        {
            lock (sync)
            {
                if (state != SessionFilesystem.State.closed)
                {
                    throw new BackgroundException("Already mounted", $"{BookmarkNameProvider.toString(getHost())} is {state}.");
                }
                state = SessionFilesystem.State.opening;
            }
            try
            {
                borrow();
                var letter = FilesystemMountRegistry.get().getVolumes().hold(getHost());
                lock (sync)
                {
                    mountpoint = letter;
                    options = mountOptions == null || mountOptions.Length == 0
                        ? new[] {Filesystem.Options.readwrite}
                        : (Filesystem.Options[]) mountOptions.Clone();
                    state = running.count() > 0 ? SessionFilesystem.State.busy : SessionFilesystem.State.mounted;
                }
                Log.info($"Mounted {getHost()} at {letter}");
            }
            catch
            {
                lock (sync)
                {
                    state = SessionFilesystem.State.closed;
                }
                throw;
            }
        }

        public void unmount()
        {
            Local letter;
            lock (sync)
            {
                if (state == SessionFilesystem.State.closed || state == SessionFilesystem.State.closing)
                {
                    return;
                }
                state = SessionFilesystem.State.closing;
                letter = mountpoint;
            }
            interrupt();
            FilesystemMountRegistry.get().getVolumes().release(letter);
            cache.clear();
            lock (sync)
            {
                state = SessionFilesystem.State.closed;
            }
            Log.info($"Unmounted {getHost()} from {letter}");
        }

        public T background<T>(BackgroundActionWithTokenImpl<T> action)
        {
            lock (sync)
            {
                actions.Add(action);
                if (running.increment() && state == SessionFilesystem.State.mounted)
                {
                    state = SessionFilesystem.State.busy;
                }
            }
            try
            {
                return action.call();
            }
            finally
            {
                lock (sync)
                {
                    actions.Remove(action);
                    if (running.decrement() && state == SessionFilesystem.State.busy)
                    {
                        state = SessionFilesystem.State.mounted;
                    }
                }
            }
        }

        public void interrupt()
        {
            BackgroundAction[] current;
            lock (sync)
            {
                current = actions.ToArray();
            }
            foreach (var action in current)
            {
                action.cancel();
            }
        }

        public override string ToString() => $"{BookmarkNameProvider.toString(getHost())} ({getStatus()}{(getMountpoint() == null ? string.Empty : " at " + getMountpoint())})";
    }
}
