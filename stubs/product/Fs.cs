// Stand-in for the product core's mounted filesystems (ch.cyberduck.fs, ch.iterate.mountainduck.fs):
// the filesystem contract, its states, and the registry of the filesystems mounted per bookmark,
// which tells its listeners of every mount and unmount. All kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using ch.cyberduck.core;
using ch.cyberduck.core.pool;
using ch.cyberduck.core.threading;
using Ch.Iterate.Mountainduck.Fs;
using org.apache.log4j;

namespace ch.cyberduck.fs
{
    public interface Filesystem
    {
        void mount(params Filesystem.Options[] options);

        void unmount();

        /// <summary>
        /// Where the volume is or was last mounted (such as "X:\"), or null before the first mount.
        /// </summary>
        Local getMountpoint();

        Filesystem.Options[] getOptions();

        public sealed class Options : global::java.lang.Enum<Options>
        {
            public static readonly Options @readonly = new Options("readonly");
            public static readonly Options readwrite = new Options("readwrite");

            private Options(string identifier) : base(identifier)
            {
            }
        }
    }
}

namespace ch.iterate.mountainduck.fs
{
    /// <summary>
    /// A mounted volume backed by a session to the bookmark's server. Operations the program runs
    /// on it (<see cref="background{T}"/>) mark it busy while they run.
    /// </summary>
    public interface SessionFilesystem : SessionPool, ch.cyberduck.fs.Filesystem
    {
        SessionFilesystem.State getStatus();

        Cache getCache();

        /// <summary>
        /// Runs the action on the calling thread and returns its result.
        /// </summary>
        T background<T>(BackgroundActionWithTokenImpl<T> action);

        void interrupt();

        FilesystemController getController();

        public sealed class State : global::java.lang.Enum<State>
        {
            public static readonly State closed = new State("closed");
            public static readonly State opening = new State("opening");
            public static readonly State mounted = new State("mounted");
            public static readonly State busy = new State("busy");
            public static readonly State closing = new State("closing");

            private State(string identifier) : base(identifier)
            {
            }
        }
    }

    /// <summary>
    /// The program's controller as the filesystems see it: it runs their background actions and
    /// gives them the program's prompts.
    /// </summary>
    public class FilesystemController
    {
        private readonly Controller controller;

        public FilesystemController(Controller controller)
        {
            this.controller = controller;
        }

        public Controller getController() => controller;
    }

    /// <summary>
    /// How a filesystem asks the program to mount a bookmark afresh (reveal: show it when mounted)
    /// or to unmount it.
    /// </summary>
    public interface ConnectCallback
    {
        void connect(Host bookmark, bool reveal);

        void disconnect(Host bookmark);
    }

    public class FilesystemMountRegistry
    {
        private static readonly Logger Log = Logger.getLogger(typeof(FilesystemMountRegistry).FullName);
        private static readonly FilesystemMountRegistry Instance = new FilesystemMountRegistry();

        private readonly List<SessionFilesystem> filesystems = new List<SessionFilesystem>();
        private readonly List<Listener> listeners = new List<Listener>();
        private DiskLetterVolumeService volumes;

        public static FilesystemMountRegistry get() => Instance;

        public FilesystemMountRegistry withVolumes(DiskLetterVolumeService service)
        {
            volumes = service;
            return this;
        }

        public DiskLetterVolumeService getVolumes() => volumes ?? (volumes = (DiskLetterVolumeService) VolumeServiceFactory.get());

        public SessionFilesystem get(Host bookmark)
        {
            if (bookmark == null)
            {
                return null;
            }
            lock (filesystems)
            {
                return filesystems.FirstOrDefault(fs => Same(fs.getHost(), bookmark));
            }
        }

        public java.util.Set values()
        {
            lock (filesystems)
            {
                return new java.util.HashSet(filesystems.ToList());
            }
        }

        public bool add(SessionFilesystem fs)
        {
            lock (filesystems)
            {
                var other = get(fs.getHost());
                if (other != null)
                {
                    return other == fs;
                }
                filesystems.Add(fs);
            }
            foreach (var listener in Listeners())
            {
                try
                {
                    listener.mounted(fs);
                }
                catch (Exception e)
                {
                    Log.warn($"Listener {listener} failed on mount of {fs}", e);
                }
            }
            return true;
        }

        public bool remove(SessionFilesystem fs)
        {
            lock (filesystems)
            {
                if (!filesystems.Remove(fs))
                {
                    return false;
                }
            }
            foreach (var listener in Listeners())
            {
                try
                {
                    listener.unmounted(fs);
                }
                catch (Exception e)
                {
                    Log.warn($"Listener {listener} failed on unmount of {fs}", e);
                }
            }
            return true;
        }

        public void addListener(Listener listener)
        {
            lock (listeners)
            {
                if (!listeners.Contains(listener))
                {
                    listeners.Add(listener);
                }
            }
        }

        public void removeListener(Listener listener)
        {
            lock (listeners)
            {
                listeners.Remove(listener);
            }
        }

        private List<Listener> Listeners()
        {
            lock (listeners)
            {
                return new List<Listener>(listeners);
            }
        }

        internal static bool Same(Host a, Host b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            if (a == null || b == null)
            {
                return false;
            }
            return !string.IsNullOrEmpty(a.getUuid()) && a.getUuid() == b.getUuid();
        }

        public interface Listener
        {
            void mounted(SessionFilesystem fs);

            void unmounted(SessionFilesystem fs);
        }
    }
}
