/*
 * Checks that importing from a third-party bookmark collection adds only hosts missing from the
 * list, and that a second import adds nothing. A stub collection returns one SFTP and one FTP
 * host. The list starts with a matching SFTP host, then the added host is removed before importing
 * again.
 */
using System.Collections.Generic;
using ch.cyberduck.core;
using ch.cyberduck.core.ftp;
using ch.cyberduck.core.importer;
using ch.cyberduck.core.sftp;
using ch.iterate.mountainduck.windows.Interop;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        private class ClientBookmarks : ThirdpartyBookmarkCollection
        {
            public override string getName() => "Client";

            public override Local getFile() => null;

            public override bool isInstalled() => true;

            protected override void parse(Local file, List<Host> hosts)
            {
                // The upper-case hostname still counts as a duplicate of the seeded example.net
                // entry, as the count of two below shows.
                hosts.Add(new Host(new SFTPProtocol(), "EXAMPLE.net", 22, new Credentials("alice", null)));
                hosts.Add(new Host(new FTPProtocol(), "example.net", 21, new Credentials("alice", null)));
            }
        }

        [Fact]
        public void ImportAddsOnlyTheBookmarksNotYetPresentAndOnlyOnce()
        {
            // Clears the stored property for the collection named Client, so the first import
            // starts fresh.
            TestCore.Prepare().deleteProperty("bookmark.import.Client");
            var bookmarks = new List<Host> { new Host(new SFTPProtocol(), "example.net", 22, new Credentials("alice", null)) };

            ThirdpartyBookmarkImporter.Import(new[] { new ClientBookmarks() }, bookmarks);

            Assert.Equal(2, bookmarks.Count);
            Assert.Equal("ftp", bookmarks[1].getProtocol().getIdentifier());

            bookmarks.RemoveAt(1);
            ThirdpartyBookmarkImporter.Import(new[] { new ClientBookmarks() }, bookmarks);

            Assert.Single(bookmarks);
        }
    }
}
