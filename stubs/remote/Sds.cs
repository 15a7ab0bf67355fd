// Stand-in for the storage library's secure data space session (ch.cyberduck.core.sds) and the
// request models of its REST client (ch.cyberduck.core.sds.io.swagger.client.model). The server
// is kept in memory like every stand-in session; shares are made from the requests given.
using System;
using System.Globalization;
using System.Linq;
using ch.cyberduck.core.exception;
using ch.cyberduck.core.sds.io.swagger.client.model;

namespace ch.cyberduck.core.sds
{
    /// <summary>
    /// A session to a secure data space: rooms are the containers, an encrypted room is a vault.
    /// Offers the server's share settings and makes shares from share requests.
    /// </summary>
    public class SDSSession : MemorySession
    {
        private static readonly System.Collections.Generic.List<RemoteStore> Servers = new System.Collections.Generic.List<RemoteStore>();

        public SDSSession(Host host) : base(host)
        {
            lock (Servers)
            {
                if (!Servers.Contains(Store))
                {
                    Servers.Add(Store);
                }
            }
            lock (Store.Sync)
            {
                // These fixed defaults stand in for the system settings a real secure data space
                // server reports about itself, and a key already present on the store keeps its
                // value.
                Default("allow_share_password_sms", "true");
                Default("default_downloadshare_expiration_period", "14");
                Default("default_file_upload_expiration_date", "14");
                Default("share_password_min_length", "8");
            }
        }

        private void Default(string key, string value)
        {
            if (!Store.Settings.ContainsKey(key))
            {
                Store.Settings[key] = value;
            }
        }

        /// <summary>
        /// The server's settings (KeyValueEntry), such as whether share passwords may be sent by
        /// text message and after how many days shares expire by default (0: never).
        /// </summary>
        public java.util.List configuration()
        {
            lock (Store.Sync)
            {
                return new java.util.ArrayList(Store.Settings.Select(e => (object) new KeyValueEntry(e.Key, e.Value)).ToList());
            }
        }

        protected override object createFeature(Type type)
        {
            if (type == typeof(features.Share))
            {
                return new SDSShare(this);
            }
            return base.createFeature(type);
        }

        /// <summary>
        /// True when a room of that path is encrypted on a server a session was opened to.
        /// </summary>
        internal static bool Encrypted(string room)
        {
            lock (Servers)
            {
                return Servers.Any(s => s.Find(room)?.Vault ?? false);
            }
        }

        internal string Setting(string key)
        {
            lock (Store.Sync)
            {
                return Store.Settings.TryGetValue(key, out var value) ? value : null;
            }
        }
    }

    /// <summary>
    /// Rooms at the top level hold the files; a room of type vault is encrypted. Made without a
    /// session, it finds encrypted rooms on the servers sessions were opened to.
    /// </summary>
    public class SDSPathContainerService : PathContainerService
    {
        public SDSPathContainerService()
        {
        }

        public override Path getContainer(Path file)
        {
            var container = base.getContainer(file);
            if (container != null && !container.isRoot() && SDSSession.Encrypted(container.getAbsolute()))
            {
                container.getType().add(AbstractPath.Type.vault);
            }
            return container;
        }
    }

    /// <summary>
    /// Shares made from CreateDownloadShareRequest / CreateUploadShareRequest: checked against the
    /// server's rules (future expiry, password for encrypted rooms and of the minimum length) and
    /// returned as their public link.
    /// </summary>
    internal sealed class SDSShare : MemoryShare
    {
        private readonly SDSSession session;

        public SDSShare(SDSSession session) : base(session)
        {
            this.session = session;
        }

        public override DescriptiveUrl toDownloadUrl(Path file, object options, PasswordCallback callback)
        {
            var request = options as CreateDownloadShareRequest ?? new CreateDownloadShareRequest();
            var encrypted = Encrypted(file);
            if (encrypted)
            {
                // Sharing from an encrypted room needs the user's key to be unlocked.
                var credentials = callback?.prompt(Host, "Enter your encryption password",
                    $"Sharing {file.getName()} from an encrypted room", new LoginOptions(Host.getProtocol()));
                // This stub accepts any non-empty answer and never checks it. The real feature
                // uses this password to unlock the user's private key and re-encrypt the file key
                // for the share, so there a wrong password fails.
                if (string.IsNullOrEmpty(credentials?.getPassword()))
                {
                    throw new LoginCanceledException();
                }
            }
            var record = Share(file, false, request.getExpiration(), request.getPassword(), encrypted,
                request.getMaxDownloads()?.intValue(), request.getMailRecipients(), request.getSendSms()?.booleanValue() ?? false);
            return new DescriptiveUrl($"https://{Hostname()}/public/download-shares/{record.Token}", DescriptiveUrl.Type.signed, Help(record));
        }

        public override DescriptiveUrl toUploadUrl(Path folder, object options, PasswordCallback callback)
        {
            if (!Node(folder).Directory)
            {
                throw new BackgroundException("Cannot create upload share", $"{folder.getName()} is not a folder");
            }
            var request = options as CreateUploadShareRequest ?? new CreateUploadShareRequest();
            var record = Share(folder, true, request.getExpiration(), request.getPassword(), false,
                request.getMaxSlots()?.intValue(), request.getMailRecipients(), request.getSendSms()?.booleanValue() ?? false);
            return new DescriptiveUrl($"https://{Hostname()}/public/upload-shares/{record.Token}", DescriptiveUrl.Type.signed, Help(record));
        }

        private bool Encrypted(Path file)
        {
            var container = new SDSPathContainerService().getContainer(file);
            if (container == null || container.isRoot())
            {
                return false;
            }
            return container.getType().contains(AbstractPath.Type.vault) || Node(container).Vault;
        }

        private ShareRecord Share(Path file, bool upload, ObjectExpiration expiration, string password, bool passwordRequired,
            int? maxUses, string mailRecipients, bool sendSms)
        {
            Node(file);
            DateTimeOffset? expires = null;
            if (expiration?.getEnableExpiration()?.booleanValue() ?? false)
            {
                var at = expiration.getExpireAt();
                if (at == null || at.getMillis() <= DateTimeOffset.UtcNow.ToUnixTimeMilliseconds())
                {
                    throw new BackgroundException("Invalid expiration date", "The expiration date must lie in the future");
                }
                expires = DateTimeOffset.FromUnixTimeMilliseconds(at.getMillis());
            }
            if (passwordRequired && string.IsNullOrEmpty(password))
            {
                throw new BackgroundException("Password required", "Shares from an encrypted room need a password");
            }
            var minimum = int.TryParse(session.Setting("share_password_min_length"), NumberStyles.Integer, CultureInfo.InvariantCulture, out var length) ? length : 0;
            if (!string.IsNullOrEmpty(password) && password.Length < minimum)
            {
                throw new BackgroundException("Password too short", $"The password must have at least {minimum} characters");
            }
            if (sendSms && !(bool.TryParse(session.Setting("allow_share_password_sms"), out var sms) && sms))
            {
                throw new BackgroundException("Cannot send text message", "The server does not send share passwords by text message");
            }
            if (maxUses.HasValue && maxUses.Value < 1)
            {
                throw new BackgroundException("Invalid limit", "The limit must be at least 1");
            }
            return new ShareRecord
            {
                Token = RandomToken(12),
                Upload = upload,
                Password = password,
                Expires = expires,
                MaxUses = maxUses,
                MailRecipients = Split(mailRecipients)
            };
        }

        private static string[] Split(string recipients) =>
            (recipients ?? string.Empty).Split(new[] {';', ','}, StringSplitOptions.RemoveEmptyEntries).Select(r => r.Trim()).Where(r => r.Length > 0).ToArray();

        private static string Help(ShareRecord record)
        {
            var parts = new System.Collections.Generic.List<string>();
            parts.Add(record.Expires.HasValue ? $"Expires {record.Expires.Value.LocalDateTime.ToString("d", CultureInfo.CurrentCulture)}" : "Does not expire");
            if (!string.IsNullOrEmpty(record.Password))
            {
                parts.Add("password protected");
            }
            if (record.MaxUses.HasValue)
            {
                parts.Add(record.Upload ? $"at most {record.MaxUses} files" : $"at most {record.MaxUses} downloads");
            }
            if (record.MailRecipients.Length > 0)
            {
                parts.Add($"sent to {string.Join(", ", record.MailRecipients)}");
            }
            return string.Join(", ", parts);
        }
    }
}

namespace ch.cyberduck.core.sds.io.swagger.client.model
{
    public class KeyValueEntry
    {
        private string key;
        private string value;

        public KeyValueEntry(string key, string value)
        {
            this.key = key;
            this.value = value;
        }

        public string getKey() => key;

        public string getValue() => value;

        public override string ToString() => $"{key}={value}";
    }

    public class ObjectExpiration
    {
        private java.lang.Boolean enable;
        private org.joda.time.DateTime at;

        public ObjectExpiration enableExpiration(java.lang.Boolean value)
        {
            enable = value;
            return this;
        }

        public ObjectExpiration expireAt(org.joda.time.DateTime value)
        {
            at = value;
            return this;
        }

        public java.lang.Boolean getEnableExpiration() => enable;

        public org.joda.time.DateTime getExpireAt() => at;
    }

    /// <summary>
    /// Settings the stand-in server neither checks nor shows are dropped.
    /// </summary>
    public abstract class ShareRequest
    {
        private ObjectExpiration expiration;
        private string password;
        private string mailRecipients;
        private java.lang.Boolean sendSms;

        public ObjectExpiration getExpiration() => expiration;

        public void setExpiration(ObjectExpiration value) => expiration = value;

        public void setNotifyCreator(java.lang.Boolean value)
        {
        }

        public string getPassword() => password;

        public void setPassword(string value) => password = value;

        public void setSendMail(java.lang.Boolean value)
        {
        }

        public string getMailRecipients() => mailRecipients;

        public void setMailRecipients(string value) => mailRecipients = value;

        public void setMailSubject(string value)
        {
        }

        public void setMailBody(string value)
        {
        }

        public java.lang.Boolean getSendSms() => sendSms;

        public void setSendSms(java.lang.Boolean value) => sendSms = value;

        public void setSmsRecipients(string value)
        {
        }

        public void setNotes(string value)
        {
        }
    }

    public class CreateDownloadShareRequest : ShareRequest
    {
        private java.lang.Integer maxDownloads;

        public void setShowCreatorName(java.lang.Boolean value)
        {
        }

        public void setShowCreatorUsername(java.lang.Boolean value)
        {
        }

        public java.lang.Integer getMaxDownloads() => maxDownloads;

        public void setMaxDownloads(java.lang.Integer value) => maxDownloads = value;
    }

    public class CreateUploadShareRequest : ShareRequest
    {
        private java.lang.Integer maxSlots;

        public void setName(string value)
        {
        }

        public java.lang.Integer getMaxSlots() => maxSlots;

        public void setMaxSlots(java.lang.Integer value) => maxSlots = value;

        public void setMaxSize(java.lang.Long value)
        {
        }

        public void setShowUploadedFiles(java.lang.Boolean value)
        {
        }
    }
}
