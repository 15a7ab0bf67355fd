/*
 * Tests two view models: the download share for a file inside an encrypted room, and the form for
 * a new vault with its validation.
 */
using System.Linq;
using ch.cyberduck.core;
using ch.cyberduck.core.features;
using ch.cyberduck.core.sds;
using ch.iterate.mountainduck.windows.Model.Shares.SDS;
using ch.iterate.mountainduck.windows.ViewModels;
using Ch.Iterate.Mountainduck.Fs.Cbfs;
using Xunit;
using EnumSet = java.util.EnumSet;

namespace Tests
{
    public class ShareTests
    {
        /// <summary>
        /// A volume built with no controllers, only a host for a test name.
        /// </summary>
        private static CBFSFilesystem Volume(string hostname) => new CBFSFilesystem(null, null, new Host(new SDSProtocol(), hostname));

        [Fact]
        public void DownloadShareFromAnEncryptedRoomKeepsItsPasswordAndSendsNoTextMessage()
        {
            // Making /secret a directory of vault type makes it an encrypted room, so files inside
            // it are shared from an encrypted room.
            var fs = Volume("encrypted.sds.test");
            ((Directory) fs.getFeature(typeof(Directory))).mkdir(
                new Path("/secret", EnumSet.of(AbstractPath.Type.directory, AbstractPath.Type.vault)), null);

            // Built for a file inside the room, so the model must require a password, have it on
            // and leave text messages off.
            var model = new CreateSDSDownloadShareModel(null, fs, new Path("/secret/report.pdf", EnumSet.of(AbstractPath.Type.file)));

            Assert.True(model.PasswordRequired);
            Assert.True(model.Password);
            Assert.False(model.SMSEnabled);
        }

        [Fact]
        public void VaultNeedsANameAndMatchingPassphrases()
        {
            var vault = new NewVaultViewModel { Passphrase = "correct horse", PassphraseConfirm = "correct horse" };

            // Matching passphrases are not enough: with no name the error is on Name, a name
            // clears it, and a different confirmation puts an error on PassphraseConfirm.
            Assert.True(vault.HasErrors);
            Assert.NotEmpty(vault.GetErrors(nameof(vault.Name)).Cast<object>());
            vault.Name = "Vault";
            Assert.False(vault.HasErrors);
            vault.PassphraseConfirm = "correct horse battery";
            Assert.True(vault.HasErrors);
            Assert.NotEmpty(vault.GetErrors(nameof(vault.PassphraseConfirm)).Cast<object>());
        }
    }
}
