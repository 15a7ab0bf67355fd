using System;
using System.Linq;
using ch.cyberduck.core;
using ch.cyberduck.core.features;
using ch.cyberduck.core.sds;
using ch.iterate.mountainduck.windows.Model.Shares.SDS;
using ch.iterate.mountainduck.windows.ViewModels;
using ch.iterate.mountainduck.windows.ViewModels.SDS;
using Ch.Iterate.Mountainduck.Fs.Cbfs;
using Xunit;
using EnumSet = java.util.EnumSet;

namespace Tests
{
    public class ShareTests
    {
        private static CBFSFilesystem Volume(string hostname) => new CBFSFilesystem(null, null, new Host(new SDSProtocol(), hostname));

        [Fact]
        public void DownloadShareFromAnEncryptedRoomKeepsItsPasswordAndSendsNoTextMessage()
        {
            var fs = Volume("encrypted.sds.test");
            ((Directory) fs.getFeature(typeof(Directory))).mkdir(
                new Path("/secret", EnumSet.of(AbstractPath.Type.directory, AbstractPath.Type.vault)), null);

            var model = new CreateSDSDownloadShareModel(null, fs, new Path("/secret/report.pdf", EnumSet.of(AbstractPath.Type.file)));

            Assert.True(model.PasswordRequired);
            Assert.True(model.Password);
            Assert.False(model.SMSEnabled);
            Assert.Equal(DateTime.Today.AddDays(14), model.ExpiryDate);

            var share = new CreateSDSDownloadShareViewModel(model);
            Assert.Empty(share.GetErrors(nameof(share.Password)).Cast<object>());
            share.Password = false;
            Assert.NotEmpty(share.GetErrors(nameof(share.Password)).Cast<object>());
        }

        [Fact]
        public void UploadShareTakesTheServerDefaultsAndNeedsAName()
        {
            var model = new CreateSDSUploadShareModel(null, Volume("upload.sds.test"), new Path("/team/inbox", EnumSet.of(AbstractPath.Type.directory)));

            Assert.True(model.SMSEnabled);
            Assert.True(model.Expires);
            Assert.Equal(DateTime.Today.AddDays(14), model.ExpiryDate);

            var share = new CreateSDSUploadShareViewModel(model);
            Assert.True(share.HasErrors);
            Assert.NotEmpty(share.GetErrors(nameof(share.Label)).Cast<object>());
            share.Label = "Inbox";
            Assert.False(share.HasErrors);
        }

        [Fact]
        public void VaultNeedsANameAndMatchingPassphrases()
        {
            var vault = new NewVaultViewModel { Passphrase = "correct horse", PassphraseConfirm = "correct horse" };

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
