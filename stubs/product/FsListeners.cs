// Stand-in for the product core's mount registry listeners (ch.iterate.mountainduck.fs): a
// notification on every mount and unmount, the mounted bookmarks kept in the "Sessions" folder so
// they are mounted again at the next start, and a periodic timer per mounted volume.
using System;
using System.Collections.Generic;
using System.Threading;
using ch.cyberduck.core;
using ch.cyberduck.core.notification;
using ch.cyberduck.core.preferences;
using ch.iterate.mountainduck.notification;
using org.apache.log4j;

namespace ch.iterate.mountainduck.fs
{
    public class NotificationFilesystemMountRegistryListener : FilesystemMountRegistry.Listener
    {
        public void mounted(SessionFilesystem fs) =>
            NotificationServiceFactory.get().notify(FilesystemNotification.title(fs.getHost()), FilesystemNotification.mounted(fs));

        public void unmounted(SessionFilesystem fs) =>
            NotificationServiceFactory.get().notify(FilesystemNotification.title(fs.getHost()), FilesystemNotification.unmounted(fs));
    }

    /// <summary>
    /// Writes each mounted bookmark to the folder "Sessions" of the support directory (one
    /// "&lt;uuid&gt;.session" file each, read back at start) and deletes it on unmount.
    /// </summary>
    public class SessionSerializationFilesystemMountRegistryListener : FilesystemMountRegistry.Listener
    {
        private readonly object sync = new object();
        private FolderBookmarkCollection sessions;

        public FolderBookmarkCollection getSessions()
        {
            lock (sync)
            {
                return sessions ?? (sessions = new FolderBookmarkCollection(
                    LocalFactory.get(SupportDirectoryFinderFactory.get().find(), "Sessions"), "session"));
            }
        }

        public void mounted(SessionFilesystem fs)
        {
            var collection = getSessions();
            lock (sync)
            {
                var existing = collection.lookup(fs.getHost().getUuid());
                if (existing != null)
                {
                    collection.remove(existing);
                }
                collection.add(fs.getHost());
            }
        }

        public void unmounted(SessionFilesystem fs)
        {
            var collection = getSessions();
            lock (sync)
            {
                var existing = collection.lookup(fs.getHost().getUuid());
                if (existing != null)
                {
                    collection.remove(existing);
                }
                // Another collection over the folder may have written the file since.
                collection.getFile(fs.getHost()).delete();
            }
        }
    }

    public class SchedulerMountRegistryListener : FilesystemMountRegistry.Listener
    {
        private static readonly Logger Log = Logger.getLogger(typeof(SchedulerMountRegistryListener).FullName);

        private readonly Dictionary<SessionFilesystem, Timer> timers = new Dictionary<SessionFilesystem, Timer>();

        public void mounted(SessionFilesystem fs)
        {
            var interval = Interval();
            lock (timers)
            {
                if (timers.ContainsKey(fs))
                {
                    return;
                }
                timers[fs] = new Timer(_ => Run(fs), null, interval, interval);
            }
        }

        public void unmounted(SessionFilesystem fs)
        {
            lock (timers)
            {
                if (timers.TryGetValue(fs, out var timer))
                {
                    timer.Dispose();
                    timers.Remove(fs);
                }
            }
        }

        private void Run(SessionFilesystem fs)
        {
            lock (timers)
            {
                if (!timers.ContainsKey(fs))
                {
                    return;
                }
            }
            if (fs.getStatus() == SessionFilesystem.State.mounted)
            {
                fs.getCache().clear();
            }
            Log.debug($"Scheduled run for {fs.getHost()} in state {fs.getStatus()}");
        }

        private static int Interval()
        {
            try
            {
                var interval = PreferencesFactory.get().getLong("fs.scheduler.interval");
                return interval > 0 && interval <= int.MaxValue ? (int) interval : 60000;
            }
            catch (InvalidOperationException)
            {
                return 60000;
            }
        }
    }

    /// <summary>
    /// Listens to the bookmarks and keeps the saved sessions in step: a changed bookmark that is
    /// mounted is written again, a deleted bookmark is no longer mounted at the next start.
    /// </summary>
    public class SessionsDelegateCollectionListener : CollectionListener
    {
        private readonly AbstractHostCollection sessions;

        public SessionsDelegateCollectionListener(AbstractHostCollection sessions)
        {
            this.sessions = sessions;
        }

        public void collectionLoaded()
        {
        }

        public void collectionItemAdded(object item)
        {
        }

        public void collectionItemRemoved(object item)
        {
            if (item is Host bookmark)
            {
                Forget(bookmark);
            }
        }

        public void collectionItemChanged(object item)
        {
            if (!(item is Host bookmark))
            {
                return;
            }
            if (FilesystemMountRegistry.get().get(bookmark) == null)
            {
                var stale = sessions.lookup(bookmark.getUuid());
                if (stale != null)
                {
                    sessions.remove(stale);
                }
                return;
            }
            lock (sessions)
            {
                var existing = sessions.lookup(bookmark.getUuid());
                if (existing != null)
                {
                    sessions.remove(existing);
                }
                sessions.add(bookmark);
            }
        }

        private void Forget(Host bookmark)
        {
            lock (sessions)
            {
                var existing = sessions.lookup(bookmark.getUuid());
                if (existing != null)
                {
                    sessions.remove(existing);
                }
                else if (sessions is FolderBookmarkCollection folder)
                {
                    folder.getFile(bookmark).delete();
                }
            }
        }
    }
}
