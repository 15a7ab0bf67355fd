// Stand-in for the core model of the storage library the program is built on (ch.cyberduck.core):
// bookmarks (Host), credentials, login options, protocols and schemes, local files and remote paths.
// Plain objects that keep what is set on them; nothing connects to a server.
using System;
using System.Linq;

namespace ch.cyberduck.core
{
    public sealed class Scheme : global::java.lang.Enum<Scheme>
    {
        public static readonly Scheme ftp = new Scheme("ftp", 21);
        public static readonly Scheme ftps = new Scheme("ftps", 21);
        public static readonly Scheme sftp = new Scheme("sftp", 22);
        public static readonly Scheme http = new Scheme("http", 80);
        public static readonly Scheme https = new Scheme("https", 443);
        public static readonly Scheme dav = new Scheme("dav", 80);
        public static readonly Scheme davs = new Scheme("davs", 443);
        public static readonly Scheme s3 = new Scheme("s3", 443);
        public static readonly Scheme irods = new Scheme("irods", 1247);
        public static readonly Scheme file = new Scheme("file", 0);

        private Scheme(string identifier, int port) : base(identifier)
        {
            Port = port;
        }

        public int Port { get; }

        public int getPort() => Port;

        public static bool isURL(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            var index = text.IndexOf("://", StringComparison.Ordinal);
            return index > 0 && values().Any(s => s.name().Equals(text.Substring(0, index), StringComparison.OrdinalIgnoreCase));
        }
    }

    public class Credentials
    {
        private string username;
        private string password;
        private Local identity;
        private string certificate;
        private bool saved;

        public Credentials()
        {
        }

        public Credentials(string username)
        {
            this.username = username;
        }

        public Credentials(string username, string password)
        {
            this.username = username;
            this.password = password;
        }

        public Credentials(Credentials copy)
        {
            if (copy != null)
            {
                username = copy.username;
                password = copy.password;
                identity = copy.identity;
                certificate = copy.certificate;
                saved = copy.saved;
            }
        }

        public string getUsername() => username;

        public void setUsername(string value) => username = value;

        public string getPassword() => password;

        public void setPassword(string value) => password = value;

        public Local getIdentity() => identity;

        public void setIdentity(Local value) => identity = value;

        public string getCertificate() => certificate;

        public void setCertificate(string value) => certificate = value;

        public bool isSaved() => saved;

        public void setSaved(bool value) => saved = value;

        /// <summary>
        /// In this stub, only the fixed name "anonymous" counts as an anonymous login, and an empty
        /// or null username does not. The library also treats an empty username as anonymous, and
        /// it reads the anonymous name from its preferences.
        /// </summary>
        public bool isAnonymousLogin() => PreferencesDefaults.AnonymousUser.Equals(username);

        public bool isPublicKeyAuthentication() => identity != null;

        public override string ToString() => username ?? string.Empty;
    }

    internal static class PreferencesDefaults
    {
        public const string AnonymousUser = "anonymous";
    }

    public class LoginOptions
    {
        private readonly Protocol protocol;

        public LoginOptions()
        {
        }

        public LoginOptions(Protocol protocol)
        {
            this.protocol = protocol;
        }

        public bool anonymous() => protocol?.isAnonymousConfigurable() ?? true;

        public bool user() => protocol?.isUsernameConfigurable() ?? true;

        public bool password() => protocol?.isPasswordConfigurable() ?? true;

        public bool publickey() => protocol?.getType() == Protocol.Type.sftp;

        public bool keychain() => true;

        public bool save() => true;

        public string icon() => protocol?.icon() ?? string.Empty;

        public string getUsernamePlaceholder() => protocol?.getUsernamePlaceholder() ?? string.Empty;

        public string getPasswordPlaceholder() => protocol?.getPasswordPlaceholder() ?? string.Empty;
    }

    public class Host : IComparable
    {
        private static long nextUuid = DateTime.UtcNow.Ticks;

        private Protocol protocol;
        private string hostname;
        private int port;
        private string nickname;
        private string defaultPath;
        private Credentials credentials = new Credentials();
        private string encoding;
        private java.util.TimeZone timezone;
        private string region;
        private string comment;
        private Local volume;
        private java.lang.Boolean @readonly;
        /// <summary>
        /// Each new bookmark gets a hex number counted up from the clock ticks at start-up. The ids
        /// are unique within one process but are not the random UUIDs that the library gives
        /// bookmarks.
        /// </summary>
        private string uuid = System.Threading.Interlocked.Increment(ref nextUuid).ToString("x");

        public Host(Protocol protocol) : this(protocol, protocol?.getDefaultHostname())
        {
        }

        public Host(Protocol protocol, string hostname) : this(protocol, hostname, protocol?.getDefaultPort() ?? 0)
        {
        }

        public Host(Protocol protocol, string hostname, int port)
        {
            this.protocol = protocol;
            this.hostname = hostname;
            this.port = port;
            defaultPath = protocol?.getDefaultPath();
        }

        public Host(Protocol protocol, string hostname, int port, Credentials credentials) : this(protocol, hostname, port)
        {
            this.credentials = credentials ?? new Credentials();
        }

        public string getUuid() => uuid;

        public void setUuid(string value) => uuid = value;

        public Protocol getProtocol() => protocol;

        public void setProtocol(Protocol value) => protocol = value;

        public string getHostname() => hostname;

        public void setHostname(string value) => hostname = value;

        public int getPort() => port;

        public void setPort(int value) => port = value;

        public string getNickname() => nickname;

        public void setNickname(string value) => nickname = value;

        public string getDefaultPath() => defaultPath;

        public void setDefaultPath(string value) => defaultPath = value;

        public Credentials getCredentials() => credentials;

        public void setCredentials(Credentials value) => credentials = value;

        public string getEncoding() => encoding;

        public void setEncoding(string value) => encoding = value;

        public java.util.TimeZone getTimezone() => timezone;

        public void setTimezone(java.util.TimeZone value) => timezone = value;

        public string getRegion() => region;

        public void setRegion(string value) => region = value;

        public string getComment() => comment;

        public void setComment(string value) => comment = value;

        public Local getVolume() => volume;

        public void setVolume(Local value) => volume = value;

        public java.lang.Boolean getReadonly() => @readonly;

        public void setReadonly(java.lang.Boolean value) => @readonly = value;

        public int compareTo(object other)
        {
            if (!(other is Host host))
            {
                return 1;
            }
            var result = string.Compare(BookmarkNameProvider.toString(this), BookmarkNameProvider.toString(host), StringComparison.OrdinalIgnoreCase);
            return result != 0 ? result : string.Compare(hostname, host.hostname, StringComparison.OrdinalIgnoreCase);
        }

        public int CompareTo(object obj) => compareTo(obj);

        public override string ToString() => BookmarkNameProvider.toString(this);
    }
}

namespace ch.cyberduck.core
{
    public static class BookmarkNameProvider
    {
        public static string toString(Host bookmark)
        {
            if (bookmark == null)
            {
                return string.Empty;
            }
            if (!string.IsNullOrWhiteSpace(bookmark.getNickname()))
            {
                return bookmark.getNickname();
            }
            var username = bookmark.getCredentials()?.getUsername();
            var hostname = string.IsNullOrEmpty(username) ? bookmark.getHostname() : $"{username}@{bookmark.getHostname()}";
            return $"{hostname} – {bookmark.getProtocol()?.getName()}";
        }
    }
}
