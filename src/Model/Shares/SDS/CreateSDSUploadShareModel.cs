/*
 * Holds the form state for creating an upload share of a path, including optional file count and
 * file size limits. The size limit is chosen as an MB or GB unit, and GB is the default. A
 * borrowed session's server configuration decides whether SMS delivery is offered and the default
 * expiry. That expiry is read as a day count, where zero means the share does not expire. Unlike
 * the download share, SMS availability does not depend on the container type.
 */
using System;
using System.Collections.Generic;
using ch.cyberduck.core;
using ch.cyberduck.core.sds;
using ch.cyberduck.core.sds.io.swagger.client.model;
using ch.iterate.mountainduck.fs;
using ch.iterate.mountainduck.windows.Interop;

namespace ch.iterate.mountainduck.windows.Model.Shares.SDS
{
    public class CreateSDSUploadShareModel
    {
        public string Annotations { get; set; } = string.Empty;
        public ch.cyberduck.core.Controller Controller { get; set; }
        public bool Expires { get; set; } = true;
        public DateTime ExpiryDate { get; set; } = DateTime.Today;
        public bool FileCountLimited { get; set; }
        public int FileCountLimit { get; set; } = 1;
        public bool FileSizeLimited { get; set; }
        /// <summary>
        /// Read with the default GB suffix, the initial limit of 2 means 2 × 1073741824 =
        /// 2147483648 bytes.
        /// </summary>
        public int FileSizeLimit { get; set; } = 2;
        public FileSizeSuffix FileSizeLimitSuffix { get; set; }
        public List<FileSizeSuffix> FileSizeSuffixes { get; } = new List<FileSizeSuffix>();

        public SessionFilesystem Filesystem { get; }
        public string Label { get; set; }

        public bool MailSend { get; set; }
        public string MailBody { get; set; } = string.Empty;
        public string MailRecipients { get; set; } = string.Empty;
        public string MailSubject { get; set; } = string.Empty;
        public bool NotifyUpload { get; set; }
        public bool Password { get; set; }

        public string Passphrase { get; set; } = string.Empty;
        public string PassphraseConfirm { get; set; } = string.Empty;
        public Path Path { get; }

        public bool RevealUploadedFiles { get; set; }

        public bool ShowAuthorRealName { get; set; }
        public bool ShowAuthorUsername { get; set; }
        public bool SMSEnabled { get; }
        public string SMSRecipients { get; set; } = string.Empty;

        public CreateSDSUploadShareModel(ch.cyberduck.core.Controller controller, SessionFilesystem filesystem, Path path)
        {
            Controller = controller;
            Filesystem = filesystem;
            Path = path;

            // MB is 2^20 bytes and GB is 2^30 bytes, so Modifier times the entered number gives a
            // byte count.
            FileSizeSuffixes.Add(new FileSizeSuffix() { DisplayName = "MB", Modifier = 1048576 });
            FileSizeSuffixes.Add(new FileSizeSuffix() { DisplayName = "GB", Modifier = 1073741824 });
            // Index 1 is the GB entry added just above.
            FileSizeLimitSuffix = FileSizeSuffixes[1];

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
                            // bool.Parse throws on any text other than true or false in any letter
                            // case.
                            SMSEnabled = bool.Parse(keyValue.getValue());
                            break;
                        case "default_file_upload_expiration_date":
                            // The setting is read as a day count. For example, 7 gives an
                            // ExpiryDate of today plus 7 days.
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
