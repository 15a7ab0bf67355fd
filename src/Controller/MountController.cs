/*
 * Mounts and unmounts remote hosts as local drives and reports their state to the rest of the app.
 * Mount and Disconnect wrap a filesystem in a mount or unmount worker and hand it to the shared
 * background controller, so both return before the work is done unless Disconnect is asked to
 * wait. The constructor registers this controller and several listeners on the mount registry. The
 * registry's mounted and unmounted callbacks are raised again as the Mounted and Unmounted events.
 * Drive removal, session restore and disposal all route back through the same Mount and Disconnect
 * paths.
 */
namespace ch.iterate.mountainduck.windows.Controller {
    using ch.cyberduck.core;
    using ch.cyberduck.core.exception;
    using ch.cyberduck.core.local;
    using ch.cyberduck.core.preferences;
    using ch.cyberduck.core.threading;
    using ch.iterate.mountainduck.fs;
    using ch.iterate.mountainduck.nativity;
    using ch.iterate.mountainduck.service;
    using ch.iterate.mountainduck.windows;
    using ch.iterate.mountainduck.windows.Events;
    using ch.iterate.mountainduck.windows.Interop;
    using ch.iterate.mountainduck.windows.Listener;
    using ch.iterate.mountainduck.windows.Services.Interfaces;
    using Ch.Iterate.Mountainduck.Fs;
    using Ch.Iterate.Mountainduck.Fs.Cbfs;
    using com.liferay.nativity.control;
    using IKVM.Runtime;
    using org.apache.log4j;
    using System;
    using System.Linq;

    public class MountController : AppController, IMountService, ConnectCallback, FilesystemMountRegistry.Listener {
        public event EventHandler<Host> Mounted;
        public event EventHandler<Host> Unmounted;

        /// <summary>
        /// This registry is bound to the drive-letter volume service and is resolved while the
        /// controller is being constructed, so the application container must already be usable
        /// then.
        /// </summary>
        public FilesystemMountRegistry Backing { get; } = FilesystemMountRegistry.get().withVolumes(App.GetInstance<DiskLetterVolumeService>());

        public override Logger Log => Logger.getLogger("MountController");

        protected NotificationFilesystemMountRegistryListener FilesystemMountRegistryListener { get; } = new NotificationFilesystemMountRegistryListener();
        protected SessionSerializationFilesystemMountRegistryListener FilesystemSessionRegistryListener { get; } = new SessionSerializationFilesystemMountRegistryListener();
        protected SchedulerMountRegistryListener SchedulerRegistryListener { get; } = new SchedulerMountRegistryListener();

        public MountController() : base() {
            // A drive removed outside the app triggers an unmount of the filesystem mounted on
            // that letter.
            App.GetInstance<IDriveService>().DriveRemoved += Drives_DriveRemoved;

            this.Backing.addListener(this);
            this.Backing.addListener(this.FilesystemMountRegistryListener);
            // The session serialization listener is registered only when browser.serialize is on,
            // the same check Restore makes before reading saved sessions.
            if (this.Preferences.getBoolean("browser.serialize")) {
                this.Backing.addListener(this.FilesystemSessionRegistryListener);
            }
            this.Backing.addListener(this.SchedulerRegistryListener);

            // If the file explorer plugin cannot be connected, no plugin listener is added and
            // only a warning is logged; mounting still proceeds without it.
            if (App.GetInstance<NativityControl>().connect()) {
                this.Backing.addListener(new NativityFilesystemMountListener(App.GetInstance<NativityService>()));
            }
            else {
                Log.warn("Failed to connect to file explorer plugin.");
            }
        }

        /// <summary>
        /// Does nothing when the host has no registered filesystem; otherwise it unmounts without
        /// waiting.
        /// </summary>
        public void Disconnect(Host bookmark) {
            var session = FilesystemMountRegistry.get().get(bookmark);
            if (session != null) {
                Disconnect(session, false);
            }
        }

        /// <summary>
        /// With await set, blocks on the background task's result. Interruption or execution
        /// failure is logged and swallowed rather than rethrown, so a loop such as the one in
        /// disposal goes on to the next filesystem. The completion callback passed here does
        /// nothing.
        /// </summary>
        public void Disconnect(SessionFilesystem fs, bool await) {
            FilesystemUnmountWorker worker = new FilesystemUnmountWorker(fs);
            var task = App.GetInstance<Controller>().background(new FilesystemUnmountBackgroundAction(
                App.GetInstance<Controller>(),
                fs,
                worker,
                new DisabledFilesystemUnmountBackgroundActionCallback()));

            if (await) {
                try {
                    task.get();
                }
                catch (java.lang.InterruptedException e) {
                    Log.error(string.Format("Failure disconnect {0}. {1}", fs, e.Message));
                }
                catch (java.util.concurrent.ExecutionException e) {
                    Log.error(string.Format("Failure disconnect {0}. {1}", fs, e.Message));
                }
            }
        }

        public bool IsMounted(Host host) {
            var fs = this.Backing.get(host);
            // A registered filesystem in the closed state counts as not mounted. Any other state,
            // busy included, counts as mounted.
            return fs != null && fs.getStatus() != SessionFilesystem.State.closed;
        }

        public void Mount(Host host) {
            Mount(host, true);
        }

        public void Mount(Host host, bool reveal) {
            // Each call builds a new CBFS filesystem and passes this controller as its connect
            // callback, so the filesystem can call back into Mount and Disconnect.
            SessionFilesystem fs = new CBFSFilesystem(new FilesystemController(App.GetInstance<Controller>()), this, host);
            Mount(fs, reveal);
        }

        /// <summary>
        /// Remounts hosts saved from the previous session without revealing them. It then empties
        /// the saved collection and attaches a listener built on that same collection to the
        /// bookmark source.
        /// </summary>
        public void Restore() {
            if (!this.Preferences.getBoolean("browser.serialize")) {
                return;
            }

            // Saved sessions are read from a Sessions folder under the application support
            // directory.
            var serialized = new FolderBookmarkCollection(LocalFactory.get(SupportDirectoryFinderFactory.get().find(), "Sessions"), "session");
            serialized.load();

            var iterator = serialized.iterator();
            while (iterator.hasNext()) {
                Host bookmark = (Host) iterator.next();
                Mount(bookmark, false);
            }
            // The collection is cleared only after every saved host has been handed to Mount.
            serialized.clear();

            App.GetInstance<IBookmarkService>().Bookmarks.Source.addListener(
                new SessionsDelegateCollectionListener(serialized)
            );
        }

        public void Reveal(Host host) {
            var fs = FilesystemMountRegistry.get().get(host);
            if (fs != null) {
                RevealServiceFactory.get().reveal(fs.getMountpoint());
            }
        }

        /// <summary>
        /// Opens an SSH terminal for the bookmark. When the configured terminal executable does not
        /// exist, it asks for a PuTTY .exe and stores the choice; cancelling returns without
        /// opening anything.
        /// </summary>
        public void Terminal(Host bookmark) {
            if (!System.IO.File.Exists(this.Preferences.getProperty("terminal.command.ssh"))) {
                ISelectFileService selector = App.GetInstance<ISelectFileService>();
                selector.Filter = "PuTTY executable (.exe)|*.exe";
                selector.FilterIndex = 1;
                if (selector.ShowDialog() == true) {
                    Preferences.setProperty("terminal.command.ssh", selector.FileName);
                }
                else {
                    return;
                }
            }

            var fs = FilesystemMountRegistry.get().get(bookmark);

            try {
                Path path;
                // Without a mounted filesystem, the start folder is the bookmark's default path,
                // or / when that path is blank. With a mounted filesystem, it is the home folder
                // found through the session's Home feature.
                if (fs == null) {
                    if (Ch.Cyberduck.Core.Utils.IsNotBlank(bookmark.getDefaultPath())) {
                        path = new Path(bookmark.getDefaultPath(), java.util.EnumSet.of(AbstractPath.Type.directory));
                    }
                    else {
                        path = new Path('/'.ToString(), java.util.EnumSet.of(AbstractPath.Type.directory));
                    }
                }
                else {
                    path = ((ch.cyberduck.core.features.Home)fs.getFeature(typeof(ch.cyberduck.core.features.Home))).find();
                }
                TerminalServiceFactory.get().open(bookmark, path);
            }
            catch (BackgroundException e) {
                App.GetInstance<AlertCallback>().alert(bookmark, e, new java.lang.StringBuilder());
            }
        }

        /// <summary>
        /// Selects the busy filesystems. Because the predicate is always false, All yields true
        /// only when that selection is empty. Example: two mounts with one busy gives false, and no
        /// busy mounts gives true.
        /// </summary>
        public bool TryDisconnectAll() {
            return (
                from x in new JavaSet<SessionFilesystem>(FilesystemMountRegistry.get().values())
                where x.getStatus() == SessionFilesystem.State.busy
                select x
            ).All(
                x => false
            );
        }

        /// <summary>
        /// The filesystem's connect callbacks are forwarded to the public Mount and Disconnect
        /// methods.
        /// </summary>
        void ConnectCallback.connect(Host host, bool reveal) {
            Mount(host, reveal);
        }

        void ConnectCallback.disconnect(Host bookmark) {
            Disconnect(bookmark);
        }

        /// <summary>
        /// Registry notifications are raised again as events carrying only the filesystem's host.
        /// </summary>
        void FilesystemMountRegistry.Listener.mounted(SessionFilesystem fs) {
            this.Mounted?.Invoke(this, fs.getHost());
        }

        void FilesystemMountRegistry.Listener.unmounted(SessionFilesystem fs) {
            this.Unmounted?.Invoke(this, fs.getHost());
        }

        /// <summary>
        /// The session serialization listener is removed first, so the unmounts below are not
        /// reported to it. Every filesystem is then unmounted and awaited one at a time.
        /// </summary>
        protected override void OnDispose(bool managed) {
            if (managed) {
                this.Backing.removeListener(FilesystemSessionRegistryListener);

                // Registry values are copied into a set before iterating, so unmounting during the
                // loop does not walk the live collection.
                foreach (var fs in new JavaSet<SessionFilesystem>(FilesystemMountRegistry.get().values())) {
                    Disconnect(fs, true);
                }
            }
        }

        private void Drives_DriveRemoved(object sender, DriveChangedEventArgs e) {
            foreach (var fs in new JavaSet<SessionFilesystem>(FilesystemMountRegistry.get().values())) {
                // Only the first filesystem whose mountpoint path equals the removed letter is
                // unmounted; the loop stops there.
                if (fs.getMountpoint().getAbsolute().Equals(e.Letter)) {
                    Disconnect(fs, false);
                    return;
                }
            }
        }

        private void Mount(SessionFilesystem fs, bool reveal) {
            try {
                var controller = App.GetInstance<Controller>();
                // A null read-only flag on the host counts as read-write.
                bool readOnly = fs.getHost().getReadonly()?.booleanValue() ?? false;
                // When reveal is off, a disabled reveal service is passed in, so the worker
                // follows the same path either way.
                FilesystemMountWorker worker =
                    new FilesystemMountWorker(fs, reveal ? RevealServiceFactory.get() : (RevealService) new DisabledRevealService(), new DialogLimitedListProgressListener(controller))
                        .withOptions(readOnly ? ch.cyberduck.fs.Filesystem.Options.@readonly : ch.cyberduck.fs.Filesystem.Options.readwrite);
                controller.background(new FilesystemMountBackgroundAction(controller, this, fs, worker));
            }
            catch (BackgroundException e) {
                App.GetInstance<AlertCallback>().alert(fs.getHost(), e, new java.lang.StringBuilder());
            }
        }

        /// <summary>
        /// Unmount completion callback that does nothing; every Disconnect uses it.
        /// </summary>
        private class DisabledFilesystemUnmountBackgroundActionCallback : FilesystemUnmountBackgroundAction.Callback {
            public void done(SessionFilesystem fs) {
            }
        }
    }
}
