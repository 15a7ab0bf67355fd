/*
 * Runs a full mount and unmount of an FTP bookmark on a drive letter through the background
 * actions. The controller runs main-thread work inline, and a login callback supplies the
 * password. The test checks that the prompted password is stored on the bookmark, that the drive
 * letter set in the editor is used and that a history entry is added. It also checks that a
 * session file is written in the temporary support folder while the bookmark is mounted and
 * removed after unmount.
 */
using ch.cyberduck.core;
using ch.cyberduck.core.ftp;
using ch.cyberduck.core.local;
using ch.iterate.mountainduck.fs;
using ch.iterate.mountainduck.windows.Interop;
using ch.iterate.mountainduck.windows.Listener;
using ch.iterate.mountainduck.windows.ViewModels;
using Ch.Iterate.Mountainduck.Fs;
using Ch.Iterate.Mountainduck.Fs.Cbfs;
using Xunit;
using Filesystem = ch.cyberduck.fs.Filesystem;

namespace Tests
{
    public class MountTests
    {
        private class TestController : AbstractController, ConnectCallback
        {
            /// <summary>
            /// Runs the action on the calling thread whatever wait is, so no UI thread is needed.
            /// </summary>
            public override void invoke(ch.cyberduck.core.threading.MainAction runnable, bool wait) => runnable.run();

            public void connect(Host bookmark, bool reveal)
            {
            }

            public void disconnect(Host bookmark)
            {
            }
        }

        public class AnsweringLoginCallback : LoginCallback
        {
            /// <summary>
            /// The bookmark has only a username, so mounting asks here; the fixed answer is what
            /// the test later finds on the bookmark.
            /// </summary>
            public Credentials prompt(Host bookmark, string username, string title, string reason, LoginOptions options) =>
                new Credentials(username, "entered");

            public Credentials prompt(Host bookmark, string title, string reason, LoginOptions options) => null;

            public Local select(Local identity) => identity;
        }

        [Fact]
        public void MountingAnEditedBookmarkAsksForThePasswordTakesItsDriveAndKeepsItsSession()
        {
            var preferences = TestCore.Prepare();
            // Set by type name so the login callback factory builds AnsweringLoginCallback;
            // deleted in finally, because the preferences are shared by later tests.
            preferences.setProperty("factory.logincallback.class", typeof(AnsweringLoginCallback).AssemblyQualifiedName);
            var bookmark = new Host(new FTPProtocol(), "example.net", 21, new Credentials("alice"));
            // The editor picks drive X as the volume, and ApplyValuesToSource puts it on the
            // bookmark before mounting.
            var editor = new BackedHostBridge(bookmark) { Volume = new DriveViewModel('X').Local };
            editor.ApplyValuesToSource();
            var sessions = new SessionSerializationFilesystemMountRegistryListener();
            var controller = new TestController();
            var fs = new CBFSFilesystem(new FilesystemController(controller), controller, bookmark);
            // The registry is shared, so the listener is removed in finally even when an assertion
            // fails.
            FilesystemMountRegistry.get().addListener(sessions);
            try
            {
                var worker = new FilesystemMountWorker(fs, new DisabledRevealService(), new DialogLimitedListProgressListener(controller))
                    .withOptions(Filesystem.Options.readwrite);
                // get waits for the background action to finish, so the assertions see the final
                // state.
                controller.background(new FilesystemMountBackgroundAction(controller, controller, fs, worker)).get();

                Assert.Equal(SessionFilesystem.State.mounted, fs.getStatus());
                Assert.Equal('X', DiskLetterVolumeService.Letter(fs.getMountpoint()));
                Assert.Equal("entered", bookmark.getCredentials().getPassword());
                Assert.NotNull(HistoryCollection.defaultCollection().lookup(bookmark.getUuid()));
                // The Sessions folder inside the temporary support folder, holding files with the
                // session extension.
                var saved = new FolderBookmarkCollection(new Local(TestCore.TemporarySupportDirectory.Folder, "Sessions"), "session");
                saved.load();
                Assert.NotNull(saved.lookup(bookmark.getUuid()));

                controller.background(new FilesystemUnmountBackgroundAction(controller, fs, new FilesystemUnmountWorker(fs), null)).get();

                Assert.Equal(SessionFilesystem.State.closed, fs.getStatus());
                Assert.Null(FilesystemMountRegistry.get().get(bookmark));
                // Loaded again so the collection reads the folder as it is after the unmount.
                saved.load();
                Assert.Null(saved.lookup(bookmark.getUuid()));
            }
            finally
            {
                FilesystemMountRegistry.get().removeListener(sessions);
                preferences.deleteProperty("factory.logincallback.class");
            }
        }
    }
}
