/*
 * Tests the Unix permission view model and the S3 lifecycle option list, using sessions made for
 * test host names. Each permission test reads a PermissionOverwrite with ReadPermissionWorker,
 * binds a UnixPermissionsetViewModel to its group bits, changes one bit, and reads the mode back
 * from the session to see what the write worker stored.
 */
using System.Linq;
using ch.cyberduck.core;
using ch.cyberduck.core.sftp;
using ch.cyberduck.core.worker;
using ch.iterate.mountainduck.windows.Interop;
using ch.iterate.mountainduck.windows.ViewModels.Info.Permissions.Unix;
using ch.iterate.mountainduck.windows.ViewModels.Info.S3;
using Xunit;

namespace Tests
{
    public class InfoTests
    {
        private static java.util.List Files(params string[] names)
        {
            return new java.util.ArrayList(names.Select(n => new Path(n, java.util.EnumSet.of(AbstractPath.Type.file))).ToArray());
        }

        /// <summary>
        /// A fresh read of the files' mode, as an octal string such as "664".
        /// </summary>
        private static string Mode(Session session, java.util.List files)
        {
            return ((PermissionOverwrite) new ReadPermissionWorker(files).run(session)).getMode();
        }

        [Fact]
        public void CheckingAPermissionWritesItBackToTheFile()
        {
            var session = SessionFactory.create(new Host(new SFTPProtocol(), "unix.info.test", 22));
            var files = Files("/home/notes.txt");
            var overwrite = (PermissionOverwrite) new ReadPermissionWorker(files).run(session);
            // The first delegate writes the whole overwrite back to the files; the second picks
            // which set of bits the view model shows and edits.
            var group = new UnixPermissionsetViewModel(() => new WritePermissionWorker(files, overwrite, null, null).run(session), () => overwrite.group);
            group.UpdatePermissions();

            Assert.Equal(true, group.Read);
            Assert.Equal(false, group.Write);

            // Setting the property runs the write delegate at once; group read plus write makes 6,
            // so the mode reads 664.
            group.Write = true;

            Assert.Equal("664", Mode(session, files));
        }

        [Fact]
        public void BitsTheFilesDisagreeOnStayUnknownAndUntouched()
        {
            var session = SessionFactory.create(new Host(new SFTPProtocol(), "mixed.info.test", 22));
            var files = Files("/a.txt", "/b.txt");
            // Sets b.txt to 664 first, so the two files differ in group write.
            new WritePermissionWorker(Files("/b.txt"), new PermissionOverwrite().fromOctal("664"), null, null).run(session);
            var overwrite = (PermissionOverwrite) new ReadPermissionWorker(files).run(session);
            var group = new UnixPermissionsetViewModel(() => new WritePermissionWorker(files, overwrite, null, null).run(session), () => overwrite.group);
            group.UpdatePermissions();

            // Null means the files disagree on this bit.
            Assert.Null(group.Write);

            group.Read = false;

            // Clearing group read drops 4 from the middle digit of each file, while group write is
            // left as each file had it: 0 for a.txt, 2 for b.txt.
            Assert.Equal("604", Mode(session, Files("/a.txt")));
            Assert.Equal("624", Mode(session, Files("/b.txt")));
        }

        [Fact]
        public void LifecycleOptionsAreDaysNamedAfterTheirValue()
        {
            // Each source string becomes an S3OptionViewModel whose Value is the number, whose
            // ValueString is the text and whose Name contains it.
            var options = new DerivedCyberduckCollection<string, S3OptionViewModel>(new JavaList<string> { "1", "30" }, x => new S3OptionViewModel(x));

            Assert.Equal(new[] { 1, 30 }, options.Select(x => x.Value));
            Assert.Equal("30", options.Last().ValueString);
            Assert.Contains("30", options.Last().Name);
        }
    }
}
