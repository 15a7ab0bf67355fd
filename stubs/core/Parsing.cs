// Stand-in for the storage library's parsers, readers and writers (ch.cyberduck.core): what a user
// types into a bookmark (HostParser), URLs of bookmarks, charsets, path kinds, bookmark and
// connection profile files in the stand-in's own plain "key=value" format.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using ch.cyberduck.core.preferences;
using org.apache.log4j;

namespace ch.cyberduck.core
{
    /// <summary>
    /// Turns what a user types into a bookmark: a URL "scheme://user@host:port/path" whose scheme
    /// names a registered protocol (by identifier, provider or scheme), a bare "user@host:port/path"
    /// taken with the default protocol, or a local file ("file:" URL or a plain path).
    /// </summary>
    public static class HostParser
    {
        private static readonly Dictionary<string, string> Aliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            {"http", "dav"},
            {"https", "davs"},
            {"webdav", "dav"},
            {"webdavs", "davs"},
            {"scp", "sftp"},
            {"ssh", "sftp"}
        };

        public static Host parse(string url)
        {
            var factory = ProtocolFactory.get();
            var name = PreferencesFactory.get().getProperty("connection.protocol.default");
            var protocol = name == null ? null : factory.forName(name);
            if (protocol == null)
            {
                var registered = factory.find().iterator();
                protocol = registered.hasNext() ? (Protocol) registered.next() : null;
            }
            return parse(factory, protocol ?? new ftp.FTPProtocol(), url);
        }

        public static Host parse(ProtocolFactory factory, Protocol defaultProtocol, string url)
        {
            var input = (url ?? string.Empty).Trim();
            if (IsLocalPath(input))
            {
                var local = defaultProtocol?.getScheme() == Scheme.file ? defaultProtocol : LocalProtocol(factory, defaultProtocol);
                return LocalHost(local, input);
            }
            if (input.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
            {
                return LocalHost(factory.forScheme(Scheme.file) ?? LocalProtocol(factory, defaultProtocol), FileUrlToPath(input.Substring("file:".Length)));
            }
            var protocol = defaultProtocol;
            var remainder = input;
            var separator = input.IndexOf("://", StringComparison.Ordinal);
            if (separator > 0 && IsSchemeName(input.Substring(0, separator)))
            {
                protocol = Find(factory, input.Substring(0, separator)) ?? defaultProtocol;
                remainder = input.Substring(separator + 3);
            }
            return RemoteHost(protocol, remainder);
        }

        private static bool IsSchemeName(string text) =>
            text.Length > 0 && char.IsLetter(text[0]) && text.All(c => char.IsLetterOrDigit(c) || c == '+' || c == '-' || c == '.');

        private static Protocol Find(ProtocolFactory factory, string scheme)
        {
            var name = scheme.ToLowerInvariant();
            var protocol = factory.forName(name);
            if (protocol != null)
            {
                return protocol;
            }
            if (Aliases.TryGetValue(name, out var alias) && factory.forName(alias) != null)
            {
                return factory.forName(alias);
            }
            var known = Scheme.values().FirstOrDefault(s => s.name() == name);
            return known == null ? null : factory.forScheme(known);
        }

        private static Protocol LocalProtocol(ProtocolFactory factory, Protocol defaultProtocol)
        {
            if (defaultProtocol?.getScheme() == Scheme.file)
            {
                return defaultProtocol;
            }
            return factory.forScheme(Scheme.file) ?? new nio.LocalProtocol();
        }

        /// <summary>
        /// A drive path ("C:\x", "C:/x") or a network share ("\\server\share").
        /// </summary>
        private static bool IsLocalPath(string input)
        {
            if (input.Length >= 3 && char.IsLetter(input[0]) && input[1] == ':' && (input[2] == '\\' || input[2] == '/'))
            {
                return true;
            }
            return input.StartsWith(@"\\", StringComparison.Ordinal);
        }

        private static string FileUrlToPath(string rest)
        {
            var path = rest;
            if (path.StartsWith("//", StringComparison.Ordinal))
            {
                // "file://host/path": an empty host or "localhost" is this computer; another host is a share.
                path = path.Substring(2);
                var slash = path.IndexOf('/');
                var authority = slash < 0 ? path : path.Substring(0, slash);
                if (authority.Length == 0 || authority.Equals("localhost", StringComparison.OrdinalIgnoreCase))
                {
                    path = slash < 0 ? string.Empty : path.Substring(slash);
                }
                else if (!(authority.Length == 2 && char.IsLetter(authority[0]) && authority[1] == ':'))
                {
                    path = @"\\" + path.Replace('/', '\\');
                }
            }
            path = Uri.UnescapeDataString(path);
            if (path.Length >= 3 && path[0] == '/' && char.IsLetter(path[1]) && path[2] == ':')
            {
                path = path.Substring(1);
            }
            if (path.Length >= 2 && char.IsLetter(path[0]) && path[1] == ':')
            {
                path = path.Replace('/', '\\');
            }
            return path;
        }

        private static Host LocalHost(Protocol protocol, string path)
        {
            var host = new Host(protocol, protocol.getDefaultHostname(), protocol.getDefaultPort());
            host.setDefaultPath(path);
            return host;
        }

        /// <summary>
        /// Parses "[user[:password]@]host[:port][/path]".
        /// </summary>
        private static Host RemoteHost(Protocol protocol, string text)
        {
            var rest = text;
            string path = null;
            var slash = rest.IndexOf('/');
            if (slash >= 0)
            {
                path = rest.Substring(slash);
                rest = rest.Substring(0, slash);
            }
            string username = null;
            string password = null;
            var at = rest.LastIndexOf('@');
            if (at >= 0)
            {
                var userinfo = rest.Substring(0, at);
                rest = rest.Substring(at + 1);
                var colon = userinfo.IndexOf(':');
                if (colon >= 0)
                {
                    password = Decode(userinfo.Substring(colon + 1));
                    userinfo = userinfo.Substring(0, colon);
                }
                username = Decode(userinfo);
            }
            var hostname = rest;
            var port = protocol.getDefaultPort();
            if (hostname.StartsWith("[", StringComparison.Ordinal) && hostname.IndexOf(']') > 0)
            {
                // An IPv6 address in brackets, maybe followed by ":port".
                var close = hostname.IndexOf(']');
                var after = hostname.Substring(close + 1);
                hostname = hostname.Substring(1, close - 1);
                if (after.StartsWith(":", StringComparison.Ordinal) && TryPort(after.Substring(1), out var p))
                {
                    port = p;
                }
            }
            else
            {
                // One colon separates the port; more are a bare IPv6 address without one.
                var colon = hostname.LastIndexOf(':');
                if (colon >= 0 && hostname.IndexOf(':') == colon)
                {
                    if (TryPort(hostname.Substring(colon + 1), out var p))
                    {
                        port = p;
                    }
                    hostname = hostname.Substring(0, colon);
                }
            }
            if (string.IsNullOrEmpty(hostname) || !protocol.isHostnameConfigurable())
            {
                hostname = protocol.getDefaultHostname();
            }
            var host = new Host(protocol, hostname, port);
            if (!string.IsNullOrEmpty(path) && path != "/")
            {
                host.setDefaultPath(Decode(path));
            }
            if (!string.IsNullOrEmpty(username))
            {
                host.getCredentials().setUsername(username);
            }
            if (!string.IsNullOrEmpty(password))
            {
                host.getCredentials().setPassword(password);
            }
            return host;
        }

        private static bool TryPort(string text, out int port) =>
            int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out port) && port > 0 && port <= 65535;

        private static string Decode(string text)
        {
            try
            {
                return Uri.UnescapeDataString(text);
            }
            catch (UriFormatException)
            {
                return text;
            }
        }
    }

    /// <summary>
    /// The URL of a bookmark, "scheme://[user@]host[:port][/path]". Web storage protocols show as
    /// http(s); the port is left out when it is the protocol's default.
    /// </summary>
    public class HostUrlProvider
    {
        private readonly bool includeUsername;
        private readonly bool includePath;

        public HostUrlProvider() : this(true, false)
        {
        }

        public HostUrlProvider(bool includeUsername, bool includePath)
        {
            this.includeUsername = includeUsername;
            this.includePath = includePath;
        }

        public string get(Host bookmark)
        {
            if (bookmark?.getProtocol() == null)
            {
                return string.Empty;
            }
            var protocol = bookmark.getProtocol();
            var scheme = protocol.getScheme();
            if (scheme == Scheme.file)
            {
                var local = bookmark.getDefaultPath() ?? string.Empty;
                return "file:///" + local.Replace('\\', '/').TrimStart('/');
            }
            var builder = new StringBuilder();
            builder.Append(scheme == Scheme.dav ? "http" : scheme == Scheme.davs ? "https" : scheme.name()).Append("://");
            var username = bookmark.getCredentials()?.getUsername();
            if (includeUsername && !string.IsNullOrEmpty(username) && !bookmark.getCredentials().isAnonymousLogin())
            {
                builder.Append(Uri.EscapeDataString(username)).Append('@');
            }
            var hostname = bookmark.getHostname() ?? string.Empty;
            builder.Append(hostname.Contains(':') ? $"[{hostname}]" : hostname);
            if (bookmark.getPort() > 0 && bookmark.getPort() != protocol.getDefaultPort())
            {
                builder.Append(':').Append(bookmark.getPort().ToString(CultureInfo.InvariantCulture));
            }
            var path = bookmark.getDefaultPath();
            if (includePath && !string.IsNullOrEmpty(path))
            {
                foreach (var segment in path.Split(new[] {'/'}, StringSplitOptions.RemoveEmptyEntries))
                {
                    builder.Append('/').Append(Uri.EscapeDataString(segment));
                }
            }
            return builder.ToString();
        }
    }

    /// <summary>
    /// The names of the character sets this system can encode, as the storage library names them.
    /// </summary>
    public class DefaultCharsetProvider
    {
        /// <summary>
        /// The names come from .NET's Encoding.GetEncodings, and only the utf, iso, us-ascii, euc
        /// and koi8 families are upper-cased. The list and its spelling can therefore differ from
        /// the Java charset names that the library offers.
        /// </summary>
        public string[] availableCharsets()
        {
            return Encoding.GetEncodings()
                .Select(e => Canonical(e.Name))
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .OrderBy(n => n, StringComparer.OrdinalIgnoreCase)
                .ToArray();
        }

        private static string Canonical(string name)
        {
            var lower = name.ToLowerInvariant();
            return lower.StartsWith("utf-") || lower.StartsWith("iso-") || lower == "us-ascii" || lower.StartsWith("euc-") || lower.StartsWith("koi8")
                ? name.ToUpperInvariant()
                : name;
        }
    }

    public class DefaultPathKindDetector
    {
        public AbstractPath.Type detect(string path)
        {
            if (string.IsNullOrEmpty(path) || path.EndsWith("/", StringComparison.Ordinal) || path.EndsWith("\\", StringComparison.Ordinal))
            {
                return AbstractPath.Type.directory;
            }
            var name = path.Substring(Math.Max(path.LastIndexOf('/'), path.LastIndexOf('\\')) + 1);
            var dot = name.LastIndexOf('.');
            return dot > 0 && dot < name.Length - 1 ? AbstractPath.Type.file : AbstractPath.Type.directory;
        }
    }

    /// <summary>
    /// Reads and writes the stand-in's plain file format: "key=value" lines, '#' starts a comment,
    /// and backslash escapes for backslash, line feed and carriage return in values.
    /// </summary>
    internal static class KeyValueFile
    {
        public static Dictionary<string, string> Read(Local file)
        {
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var line in File.ReadAllLines(file.getAbsolute(), Encoding.UTF8))
            {
                var trimmed = line.TrimStart();
                if (trimmed.Length == 0 || trimmed[0] == '#')
                {
                    continue;
                }
                var index = trimmed.IndexOf('=');
                if (index > 0)
                {
                    values[trimmed.Substring(0, index).Trim()] = Unescape(trimmed.Substring(index + 1));
                }
            }
            return values;
        }

        public static void Write(Local file, string comment, IEnumerable<KeyValuePair<string, string>> values)
        {
            var lines = new List<string> {"# " + comment};
            lines.AddRange(values.Where(v => v.Value != null).Select(v => v.Key + "=" + Escape(v.Value)));
            var target = file.getAbsolute();
            var directory = System.IO.Path.GetDirectoryName(target);
            if (!string.IsNullOrEmpty(directory))
            {
                Directory.CreateDirectory(directory);
            }
            var temporary = target + ".tmp";
            File.WriteAllLines(temporary, lines, new UTF8Encoding(false));
            if (File.Exists(target))
            {
                File.Delete(target);
            }
            File.Move(temporary, target);
        }

        public static string Get(Dictionary<string, string> values, string key) =>
            values.TryGetValue(key, out var value) && value.Length > 0 ? value : null;

        public static int? GetInt(Dictionary<string, string> values, string key) =>
            int.TryParse(Get(values, key), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : (int?) null;

        public static bool? GetBool(Dictionary<string, string> values, string key) =>
            bool.TryParse(Get(values, key), out var value) ? value : (bool?) null;

        private static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "\\r");

        private static string Unescape(string s)
        {
            var builder = new StringBuilder();
            for (var i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    var next = s[++i];
                    builder.Append(next == 'n' ? '\n' : next == 'r' ? '\r' : next);
                }
                else
                {
                    builder.Append(s[i]);
                }
            }
            return builder.ToString();
        }
    }

    public interface HostReader
    {
        /// <summary>
        /// The bookmark (Host) in the file, or null when the file holds none that can be used.
        /// </summary>
        object read(Local file);
    }

    public interface HostWriter
    {
        void write(Host bookmark, Local file);
    }

    public static class HostReaderFactory
    {
        public static HostReader get() => FactoryClass.create<HostReader>("hostreader") ?? new PlainHostReader();
    }

    public static class HostWriterFactory
    {
        public static HostWriter get() => FactoryClass.create<HostWriter>("hostwriter") ?? new PlainHostWriter();
    }

    public class PlainHostWriter : HostWriter
    {
        public void write(Host bookmark, Local file)
        {
            var protocol = bookmark.getProtocol();
            var credentials = bookmark.getCredentials();
            KeyValueFile.Write(file, "bookmark", new[]
            {
                Pair("protocol", protocol?.getIdentifier()),
                Pair("provider", protocol?.getProvider()),
                Pair("hostname", bookmark.getHostname()),
                Pair("port", bookmark.getPort().ToString(CultureInfo.InvariantCulture)),
                Pair("nickname", bookmark.getNickname()),
                Pair("path", bookmark.getDefaultPath()),
                Pair("username", credentials?.getUsername()),
                Pair("encoding", bookmark.getEncoding()),
                Pair("timezone", bookmark.getTimezone()?.getID()),
                Pair("region", bookmark.getRegion()),
                Pair("comment", bookmark.getComment()),
                Pair("volume", bookmark.getVolume()?.getAbsolute()),
                Pair("readonly", bookmark.getReadonly()?.ToString()),
                Pair("uuid", bookmark.getUuid()),
                Pair("identity", credentials?.getIdentity()?.getAbsolute()),
                Pair("certificate", credentials?.getCertificate())
            });
        }

        private static KeyValuePair<string, string> Pair(string key, string value) => new KeyValuePair<string, string>(key, value);
    }

    public class PlainHostReader : HostReader
    {
        private static readonly Logger Log = Logger.getLogger(typeof(PlainHostReader).FullName);

        public object read(Local file)
        {
            Dictionary<string, string> values;
            try
            {
                values = KeyValueFile.Read(file);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                Log.warn($"Failure reading bookmark {file}: {e.Message}");
                return null;
            }
            var identifier = KeyValueFile.Get(values, "protocol");
            var provider = KeyValueFile.Get(values, "provider") ?? identifier;
            if (identifier == null)
            {
                Log.warn($"No protocol in bookmark {file}");
                return null;
            }
            var protocol = FindProtocol(identifier, provider);
            if (protocol == null)
            {
                Log.warn($"Protocol {provider} of bookmark {file} is not registered");
                return null;
            }
            var host = new Host(protocol, KeyValueFile.Get(values, "hostname") ?? protocol.getDefaultHostname(),
                KeyValueFile.GetInt(values, "port") ?? protocol.getDefaultPort());
            host.setNickname(KeyValueFile.Get(values, "nickname"));
            var path = KeyValueFile.Get(values, "path");
            if (path != null)
            {
                host.setDefaultPath(path);
            }
            host.getCredentials().setUsername(KeyValueFile.Get(values, "username"));
            var identity = KeyValueFile.Get(values, "identity");
            if (identity != null)
            {
                host.getCredentials().setIdentity(LocalFactory.get(identity));
            }
            host.getCredentials().setCertificate(KeyValueFile.Get(values, "certificate"));
            host.setEncoding(KeyValueFile.Get(values, "encoding"));
            var timezone = KeyValueFile.Get(values, "timezone");
            if (timezone != null)
            {
                host.setTimezone(java.util.TimeZone.getTimeZone(timezone));
            }
            host.setRegion(KeyValueFile.Get(values, "region"));
            host.setComment(KeyValueFile.Get(values, "comment"));
            var volume = KeyValueFile.Get(values, "volume");
            if (volume != null)
            {
                host.setVolume(LocalFactory.get(volume));
            }
            var @readonly = KeyValueFile.GetBool(values, "readonly");
            if (@readonly.HasValue)
            {
                host.setReadonly(java.lang.Boolean.valueOf(@readonly.Value));
            }
            var uuid = KeyValueFile.Get(values, "uuid");
            if (uuid != null)
            {
                host.setUuid(uuid);
            }
            return host;
        }

        private static Protocol FindProtocol(string identifier, string provider)
        {
            var factory = ProtocolFactory.get();
            var protocol = factory.forName(provider);
            if (protocol != null && protocol.getProvider() == provider)
            {
                return protocol;
            }
            var profile = InstalledProfiles.Find(provider);
            if (profile != null)
            {
                factory.register(profile);
                return profile;
            }
            return protocol ?? factory.forName(identifier);
        }
    }

    public class Profile : AbstractProtocol
    {
        private readonly Protocol parent;
        private readonly Dictionary<string, string> values;

        public Profile(Protocol parent, Dictionary<string, string> values)
        {
            this.parent = parent ?? throw new ArgumentNullException(nameof(parent));
            this.values = new Dictionary<string, string>(values ?? new Dictionary<string, string>(), StringComparer.OrdinalIgnoreCase);
        }

        public Protocol getParent() => parent;

        private string Value(string key) => KeyValueFile.Get(values, key);

        private bool Flag(string key, bool fallback) => KeyValueFile.GetBool(values, key) ?? fallback;

        public override string getIdentifier() => parent.getIdentifier();

        public override string getProvider() => Value("vendor") ?? parent.getProvider();

        public override string getDescription() => Value("description") ?? parent.getDescription();

        public override string getName() => Value("name") ?? getDescription();

        public override Scheme getScheme() => parent.getScheme();

        public override Protocol.Type getType() => parent.getType();

        public override bool isEnabled() => Flag("enabled", true);

        public override bool isBundled() => false;

        public override bool isHostnameConfigurable() => Flag("hostname.configurable", parent.isHostnameConfigurable());

        public override bool isPortConfigurable() => Flag("port.configurable", parent.isPortConfigurable());

        public override bool isPathConfigurable() => Flag("path.configurable", parent.isPathConfigurable());

        public override bool isEncodingConfigurable() => parent.isEncodingConfigurable();

        public override bool isCertificateConfigurable() => parent.isCertificateConfigurable();

        public override bool isAnonymousConfigurable() => Flag("anonymous.configurable", parent.isAnonymousConfigurable());

        public override bool isUsernameConfigurable() => Flag("username.configurable", parent.isUsernameConfigurable());

        public override bool isPasswordConfigurable() => Flag("password.configurable", parent.isPasswordConfigurable());

        public override bool isUTCTimezone() => parent.isUTCTimezone();

        public override string getDefaultHostname() => Value("hostname") ?? parent.getDefaultHostname();

        public override int getDefaultPort() => KeyValueFile.GetInt(values, "port") ?? parent.getDefaultPort();

        public override string getDefaultPath() => Value("path") ?? parent.getDefaultPath();

        public override string getUsernamePlaceholder() => Value("username.placeholder") ?? parent.getUsernamePlaceholder();

        public override string getPasswordPlaceholder() => Value("password.placeholder") ?? parent.getPasswordPlaceholder();

        public override java.util.Set getRegions() => parent.getRegions();

        public override string icon() => parent.icon();

        public override string disk() => parent.disk();
    }

    public interface ProfileReader
    {
        /// <summary>
        /// The profile in the file, or null when the file holds none or its protocol is not registered.
        /// </summary>
        Profile read(Local file);
    }

    public static class ProfileReaderFactory
    {
        public static ProfileReader get() => FactoryClass.create<ProfileReader>("profilereader") ?? new PlainProfileReader();
    }

    /// <summary>
    /// Reads a connection profile file the user installs: "key=value" lines with "protocol" (the
    /// identifier or provider of the registered protocol it is based on), "vendor", "name",
    /// "description", "hostname", "port", "path", "enabled", "*.configurable" and "*.placeholder".
    /// </summary>
    public class PlainProfileReader : ProfileReader
    {
        private static readonly Logger Log = Logger.getLogger(typeof(PlainProfileReader).FullName);

        public Profile read(Local file)
        {
            Dictionary<string, string> values;
            try
            {
                values = KeyValueFile.Read(file);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                Log.warn($"Failure reading profile {file}: {e.Message}");
                return null;
            }
            var name = KeyValueFile.Get(values, "protocol");
            var parent = name == null ? null : ProtocolFactory.get().forName(name);
            if (parent is Profile profile)
            {
                parent = profile.getParent();
            }
            if (parent == null)
            {
                Log.warn($"Profile {file} is based on protocol {name}, which is not registered");
                return null;
            }
            if (KeyValueFile.Get(values, "vendor") == null)
            {
                values["vendor"] = System.IO.Path.GetFileNameWithoutExtension(file.getName()).ToLowerInvariant().Replace(' ', '-');
            }
            return new Profile(parent, values);
        }
    }

    internal static class InstalledProfiles
    {
        public static Profile Find(string provider) => All().FirstOrDefault(p => p.getProvider() == provider);

        public static void RegisterAll(ProtocolFactory factory)
        {
            foreach (var profile in All().Where(p => p.isEnabled()))
            {
                factory.register(profile);
            }
        }

        private static List<Profile> All()
        {
            var profiles = new List<Profile>();
            try
            {
                var name = PreferencesFactory.get().getProperty("profiles.folder.name") ?? "Profiles";
                var folder = LocalFactory.get(SupportDirectoryFinderFactory.get().find(), name);
                if (!folder.isDirectory())
                {
                    return profiles;
                }
                foreach (var file in Directory.GetFiles(folder.getAbsolute()))
                {
                    var profile = ProfileReaderFactory.get().read(LocalFactory.get(file));
                    if (profile != null)
                    {
                        profiles.Add(profile);
                    }
                }
            }
            catch (InvalidOperationException)
            {
                // No preferences yet, so no support folder to read.
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                Logger.getLogger(typeof(InstalledProfiles).FullName).warn($"Failure reading profiles: {e.Message}");
            }
            return profiles;
        }
    }
}
