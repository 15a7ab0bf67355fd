/*
 * Sets up a shared test environment and tests two bookmark-editing pieces: the bridge that edits a
 * copy of a host and writes it back, and the grouping that orders protocols. TestCore keeps
 * preferences in memory, points the support folder at a random temporary path and registers four
 * protocols. Tests that need preferences call Prepare before they touch any.
 */
using ch.cyberduck.core;
using ch.cyberduck.core.ftp;
using ch.cyberduck.core.nio;
using ch.cyberduck.core.preferences;
using ch.cyberduck.core.s3;
using ch.cyberduck.core.sftp;
using ch.iterate.mountainduck.windows.Interop;
using ch.iterate.mountainduck.windows.Views.Descriptions;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Preferences in memory, the support folder in a fresh temporary folder, the protocols registered.
    /// </summary>
    internal static class TestCore
    {
        /// <summary>
        /// save does nothing, so settings that tests change live only in memory for the life of the
        /// test process.
        /// </summary>
        private class MemoryPreferences : Preferences
        {
            public override void save()
            {
            }

            protected override void setDefaults()
            {
                base.setDefaults();
                // Defaults are given as assembly-qualified type names, so the factories build
                // these test classes instead of the usual ones.
                setDefault("factory.supportdirectoryfinder.class", typeof(TemporarySupportDirectory).AssemblyQualifiedName);
                setDefault("factory.volumeservice.class", typeof(Ch.Iterate.Mountainduck.Fs.DiskLetterVolumeService).AssemblyQualifiedName);
            }
        }

        public class TemporarySupportDirectory : SupportDirectoryFinder
        {
            /// <summary>
            /// Picked once, when the class is first used, so every test in the run shares one
            /// random folder under the temp path; MountTests reads saved sessions from it.
            /// </summary>
            public static readonly string Folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());

            public Local find() => new Local(Folder);
        }

        /// <summary>
        /// A static constructor runs once, before any member of TestCore is first used, so the
        /// protocols are registered a single time.
        /// </summary>
        static TestCore()
        {
            ProtocolFactory.get().register(new FTPProtocol(), new SFTPProtocol(), new S3Protocol(), new LocalProtocol());
        }

        public static Preferences Prepare()
        {
            try
            {
                // If get throws InvalidOperationException, MemoryPreferences is installed;
                // otherwise the instance already set is kept and returned unchanged.
                PreferencesFactory.get();
            }
            catch (System.InvalidOperationException)
            {
                PreferencesFactory.set(new MemoryPreferences());
            }
            return PreferencesFactory.get();
        }
    }

    public class BookmarkTests
    {
        [Fact]
        public void EditingABookmarkChangesACopyUntilItIsApplied()
        {
            TestCore.Prepare();
            var bookmark = new Host(new SFTPProtocol(), "example.net", 22, new Credentials("alice", "secret"));
            bookmark.setNickname("Work");
            // The bridge edits a copy, so changes to its fields and to its own Credentials object
            // leave the bookmark as it was until ApplyValuesToSource runs.
            var bridge = new BackedHostBridge(bookmark);

            bridge.Nickname = "Home";
            bridge.Port = 2222;
            bridge.Readonly = true;
            bridge.Credentials.setUsername("bob");

            Assert.Equal("Work", bookmark.getNickname());
            Assert.Equal("alice", bookmark.getCredentials().getUsername());

            bridge.ApplyValuesToSource();

            Assert.Equal("Home", bookmark.getNickname());
            Assert.Equal(2222, bookmark.getPort());
            Assert.True(bookmark.getReadonly().booleanValue());
            Assert.Equal("bob", bookmark.getCredentials().getUsername());
            // The password was never edited, so it comes through the apply unchanged, and the
            // bookmark keeps a credentials object separate from the bridge's copy.
            Assert.Equal("secret", bookmark.getCredentials().getPassword());
            Assert.NotSame(bridge.Credentials, bookmark.getCredentials());
        }

        [Fact]
        public void ProtocolsAreOrderedByTheirGroupAndThoseOutsideTheGroupsComeLast()
        {
            // Two groups, one with ftp and sftp and one with s3 and sftp, so sftp is listed twice.
            var groups = new ProtocolGroupCollection
            {
                Group(Protocol.Type.__Enum.ftp, Protocol.Type.__Enum.sftp),
                Group(Protocol.Type.__Enum.s3, Protocol.Type.__Enum.sftp)
            };

            // sftp gets 0 from the first group that lists it; s3, only in the second group, gets
            // 1; the local protocol is in no group and gets positive infinity, so it sorts after
            // every group.
            Assert.Equal(0, groups.Index(new SFTPProtocol()));
            Assert.Equal(1, groups.Index(new S3Protocol()));
            Assert.Equal(float.PositiveInfinity, groups.Index(new LocalProtocol()));
        }

        private static ProtocolGroup Group(params Protocol.Type.__Enum[] types)
        {
            var group = new ProtocolGroup();
            foreach (var type in types)
            {
                group.ProtocolTypes.Add(new ProtocolType { Type = type });
            }
            return group;
        }
    }
}
