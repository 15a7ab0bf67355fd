/*
 * Holds the form state for creating a download share of a path. Defaults come from the path's
 * container and from the server configuration of a borrowed session. A container of vault type
 * forces password protection and turns off SMS delivery. The server's default expiration period,
 * in days, sets the initial expiry date. A period of zero means the share does not expire.
 */
using ch.cyberduck.core;
using ch.cyberduck.core.sds;
using ch.cyberduck.core.sds.io.swagger.client.model;
using ch.iterate.mountainduck.fs;
using ch.iterate.mountainduck.windows.Interop;
using System;

namespace ch.iterate.mountainduck.windows.Model.Shares.SDS
{
    public class CreateSDSDownloadShareModel
    {
        public string Annotations { get; set; } = string.Empty;
        public ch.cyberduck.core.Controller Controller { get; set; }
        /// <summary>
        /// The initial limit is one download, and it only applies once DownloadLimited is set.
        /// </summary>
        public int DownloadLimit { get; set; } = 1;
        public bool DownloadLimited { get; set; }
        public bool Expires { get; set; } = true;
        /// <summary>
        /// The expiry date starts as today and is moved only if the server supplies a nonzero
        /// default period.
        /// </summary>
        public DateTime ExpiryDate { get; set; } = DateTime.Today;
        public SessionFilesystem Filesystem { get; }
        public bool MailSend { get; set; }
        public string MailBody { get; set; } = string.Empty;
        public string MailRecipients { get; set; } = string.Empty;
        public string MailSubject { get; set; } = string.Empty;
        public bool NotifyDownload { get; set; }
        public bool Password { get; set; }
        public string Passphrase { get; set; } = string.Empty;
        public string PassphraseConfirm { get; set; } = string.Empty;
        public bool PasswordRequired { get; }
        public Path Path { get; }
        public bool ShowAuthorRealName { get; set; }
        public bool ShowAuthorUsername { get; set; }
        public bool SMSEnabled { get; }
        public string SMSRecipients { get; set; } = string.Empty;

        public CreateSDSDownloadShareModel(ch.cyberduck.core.Controller controller, SessionFilesystem filesystem, Path path)
        {
            Controller = controller;
            Filesystem = filesystem;
            Path = path;

            // The container of the path decides whether the share lives in a vault.
            var isVault = new SDSPathContainerService().getContainer(Path).getType().contains(AbstractPath.Type.vault);
            PasswordRequired = isVault;
            // The Password option starts checked for vault containers. PasswordRequired is
            // get-only, so it keeps that value.
            Password = PasswordRequired;

            // The session is borrowed for the configuration read. The finally block releases it
            // even if a parse throws.
            var session = (SDSSession)filesystem.borrow();
            try
            {
                foreach (var keyValue in new JavaList<KeyValueEntry>(session.configuration()))
                {
                    switch (keyValue.getKey())
                    {
                        case "allow_share_password_sms":
                            // bool.Parse accepts only true or false in any letter case and throws
                            // on other text. Even when the server allows SMS, a vault share has it
                            // off.
                            SMSEnabled = bool.Parse(keyValue.getValue()) && !isVault;
                            break;
                        case "default_downloadshare_expiration_period":
                            // The value is a day count. For example, 30 sets ExpiryDate to today
                            // plus 30 days, while a fractional 1.5 adds 36 hours to today's
                            // midnight.
                            double dateOffset = double.Parse(keyValue.getValue());
                            if (0 == dateOffset)
                            {
                                Expires = false;
                                // This break leaves the switch case, so ExpiryDate stays at today
                                // while Expires is false.
                                break;
                            }

                            ExpiryDate = DateTime.Today + TimeSpan.FromDays(dateOffset);
                            break;
                        default:
                            break;
                    }
                }
            }
            finally
            {
                filesystem.release(session);
            }
        }
    }
}
