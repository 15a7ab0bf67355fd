// Stand-in for the storage library's importers of other clients' bookmarks
// (ch.cyberduck.core.importer). Each collection knows the file its client keeps bookmarks in, under
// the user's application data; isInstalled() is true when that file exists. Only plain, well-known
// formats are read (FileZilla's site manager XML, WinSCP's and Total Commander's ini files); for the
// other clients, whose files are binary, encrypted or undocumented, load() finds no bookmarks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using org.apache.log4j;

namespace ch.cyberduck.core.importer
{
    public abstract class ThirdpartyBookmarkCollection : AbstractHostCollection
    {
        private static readonly Logger Log = Logger.getLogger(typeof(ThirdpartyBookmarkCollection).FullName);

        public abstract string getName();

        public abstract Local getFile();

        public virtual bool isInstalled() => getFile()?.exists() ?? false;

        public override void load()
        {
            var hosts = new List<Host>();
            if (isInstalled())
            {
                try
                {
                    parse(getFile(), hosts);
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is XmlException || e is FormatException)
                {
                    Log.warn($"Failure reading bookmarks of {getName()} in {getFile()}: {e.Message}");
                    hosts.Clear();
                }
            }
            replaceAll(hosts.Cast<object>());
        }

        /// <summary>
        /// An empty body here, so any importer that does not override it, such as SmartFTP,
        /// FlashFXP, WS_FTP, FireFTP, CrossFTP, CloudBerry, S3 Browser or ExpanDrive, gives an
        /// empty collection even when its file exists; in the library each of these importers reads
        /// its own client's file.
        /// </summary>
        protected virtual void parse(Local file, List<Host> hosts)
        {
        }

        protected static string AppData => Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

        protected static string CommonAppData => Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

        protected static string UserHome => Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);

        protected static Local File(params string[] segments) => LocalFactory.get(System.IO.Path.Combine(segments));

        protected static Host Bookmark(string protocolName, string hostname, int? port, string username, string path, string nickname)
        {
            var protocol = ProtocolFactory.get().forName(protocolName);
            if (protocol == null || string.IsNullOrWhiteSpace(hostname))
            {
                return null;
            }
            var host = new Host(protocol, hostname.Trim(), port.HasValue && port.Value > 0 ? port.Value : protocol.getDefaultPort());
            if (!string.IsNullOrEmpty(username))
            {
                host.getCredentials().setUsername(username);
            }
            if (!string.IsNullOrEmpty(path))
            {
                host.setDefaultPath(path);
            }
            host.setNickname(string.IsNullOrWhiteSpace(nickname) ? null : nickname.Trim());
            return host;
        }

        protected static Dictionary<string, Dictionary<string, string>> ReadIni(Local file)
        {
            var sections = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
            Dictionary<string, string> current = null;
            foreach (var raw in System.IO.File.ReadAllLines(file.getAbsolute(), Encoding.Default))
            {
                var line = raw.Trim();
                if (line.Length == 0 || line[0] == ';' || line[0] == '#')
                {
                    continue;
                }
                if (line[0] == '[' && line.EndsWith("]", StringComparison.Ordinal))
                {
                    var name = line.Substring(1, line.Length - 2);
                    if (!sections.TryGetValue(name, out current))
                    {
                        sections[name] = current = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    }
                    continue;
                }
                var index = line.IndexOf('=');
                if (current != null && index > 0)
                {
                    current[line.Substring(0, index).Trim()] = line.Substring(index + 1).Trim();
                }
            }
            return sections;
        }

        protected static int? Int(string text) => int.TryParse(text, out var value) ? value : (int?) null;
    }

    /// <summary>
    /// FileZilla: "%APPDATA%\FileZilla\sitemanager.xml", every Server element in any folder.
    /// </summary>
    public class FilezillaBookmarkCollection : ThirdpartyBookmarkCollection
    {
        public override string getName() => "FileZilla";

        public override Local getFile() => File(AppData, "FileZilla", "sitemanager.xml");

        protected override void parse(Local file, List<Host> hosts)
        {
            var document = XDocument.Load(file.getAbsolute());
            foreach (var server in document.Descendants("Server"))
            {
                string Value(string name) => server.Element(name)?.Value;
                var host = Bookmark(Protocol(Value("Protocol")), Value("Host"), Int(Value("Port")), Value("User"),
                    RemoteDir(Value("RemoteDir")), Value("Name") ?? server.Nodes().OfType<XText>().FirstOrDefault()?.Value);
                if (host != null)
                {
                    host.setComment(Value("Comments"));
                    hosts.Add(host);
                }
            }
        }

        private static string Protocol(string code)
        {
            switch (code)
            {
                case "1":
                    return "sftp";
                case "3":
                case "4":
                    return "ftps";
                default:
                    return "ftp";
            }
        }

        /// <summary>
        /// Reads "type prefixlength length segment length segment ...", e.g. "1 0 4 home 3 bob".
        /// </summary>
        private static string RemoteDir(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return null;
            }
            var position = 0;

            int? Number()
            {
                while (position < text.Length && text[position] == ' ')
                {
                    position++;
                }
                var start = position;
                while (position < text.Length && char.IsDigit(text[position]))
                {
                    position++;
                }
                return position > start ? int.Parse(text.Substring(start, position - start)) : (int?) null;
            }

            if (Number() == null || Number() == null)
            {
                return null;
            }
            var segments = new List<string>();
            while (true)
            {
                var length = Number();
                if (length == null || position + 1 + length.Value > text.Length)
                {
                    break;
                }
                segments.Add(text.Substring(position + 1, length.Value));
                position += 1 + length.Value;
            }
            return segments.Count == 0 ? null : "/" + string.Join("/", segments);
        }
    }

    /// <summary>
    /// WinSCP with its settings in "%APPDATA%\WinSCP.ini": the sections "Sessions\&lt;name&gt;".
    /// </summary>
    public class WinScpBookmarkCollection : ThirdpartyBookmarkCollection
    {
        public override string getName() => "WinSCP";

        public override Local getFile() => File(AppData, "WinSCP.ini");

        protected override void parse(Local file, List<Host> hosts)
        {
            foreach (var section in ReadIni(file).Where(s => s.Key.StartsWith(@"Sessions\", StringComparison.OrdinalIgnoreCase)))
            {
                var values = section.Value;
                string Value(string key) => values.TryGetValue(key, out var v) ? Uri.UnescapeDataString(v) : null;
                var name = Uri.UnescapeDataString(section.Key.Substring(@"Sessions\".Length));
                if (name.Equals("Default Settings", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                var host = Bookmark(Protocol(Value("FSProtocol"), Value("Ftps")), Value("HostName"), Int(Value("PortNumber")),
                    Value("UserName"), Value("RemoteDirectory"), name.Substring(name.LastIndexOf('/') + 1));
                if (host != null)
                {
                    hosts.Add(host);
                }
            }
        }

        private static string Protocol(string fsProtocol, string ftps)
        {
            var secure = !string.IsNullOrEmpty(ftps) && ftps != "0";
            switch (fsProtocol)
            {
                case "5":
                    return secure ? "ftps" : "ftp";
                case "6":
                    return secure ? "davs" : "dav";
                case "7":
                    return "s3";
                default:
                    return "sftp";
            }
        }
    }

    /// <summary>
    /// Total Commander: "%APPDATA%\GHISLER\wcx_ftp.ini", one section per connection with
    /// "host" (maybe "host:port"), "username" and "directory".
    /// </summary>
    public class TotalCommanderBookmarkCollection : ThirdpartyBookmarkCollection
    {
        public override string getName() => "Total Commander";

        public override Local getFile() => File(AppData, "GHISLER", "wcx_ftp.ini");

        protected override void parse(Local file, List<Host> hosts)
        {
            foreach (var section in ReadIni(file))
            {
                if (!section.Value.TryGetValue("host", out var address) || section.Key.Equals("General", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                section.Value.TryGetValue("username", out var username);
                section.Value.TryGetValue("directory", out var directory);
                var protocol = "ftp";
                if (address.StartsWith("sftp://", StringComparison.OrdinalIgnoreCase))
                {
                    protocol = "sftp";
                    address = address.Substring("sftp://".Length);
                }
                int? port = null;
                var colon = address.LastIndexOf(':');
                if (colon > 0 && Int(address.Substring(colon + 1)) is int p)
                {
                    port = p;
                    address = address.Substring(0, colon);
                }
                var host = Bookmark(protocol, address, port, username, directory, section.Key);
                if (host != null)
                {
                    hosts.Add(host);
                }
            }
        }
    }

    /// <summary>SmartFTP: favorites in "%APPDATA%\SmartFTP\Client 2.0\Favorites\Favorites.dat" (not read).</summary>
    public class SmartFtpBookmarkCollection : ThirdpartyBookmarkCollection
    {
        public override string getName() => "SmartFTP";

        public override Local getFile() => File(AppData, "SmartFTP", "Client 2.0", "Favorites", "Favorites.dat");
    }

    /// <summary>FlashFXP 4, the user's sites "%APPDATA%\FlashFXP\4\Sites.dat" (encrypted, not read).</summary>
    public class FlashFxp4UserBookmarkCollection : ThirdpartyBookmarkCollection
    {
        public override string getName() => "FlashFXP 4";

        public override Local getFile() => File(AppData, "FlashFXP", "4", "Sites.dat");
    }

    /// <summary>FlashFXP 4, the sites of all users "%ProgramData%\FlashFXP\4\Sites.dat" (encrypted, not read).</summary>
    public class FlashFxp4CommonBookmarkCollection : ThirdpartyBookmarkCollection
    {
        public override string getName() => "FlashFXP 4";

        public override Local getFile() => File(CommonAppData, "FlashFXP", "4", "Sites.dat");
    }

    /// <summary>FlashFXP 3: "%APPDATA%\FlashFXP\3\Sites.dat" (encrypted, not read).</summary>
    public class FlashFxp3BookmarkCollection : ThirdpartyBookmarkCollection
    {
        public override string getName() => "FlashFXP 3";

        public override Local getFile() => File(AppData, "FlashFXP", "3", "Sites.dat");
    }

    /// <summary>WS_FTP: "%APPDATA%\Ipswitch\WS_FTP\Sites\ws_ftp.ini" (not read).</summary>
    public class WsFtpBookmarkCollection : ThirdpartyBookmarkCollection
    {
        public override string getName() => "WS_FTP";

        public override Local getFile() => File(AppData, "Ipswitch", "WS_FTP", "Sites", "ws_ftp.ini");
    }

    /// <summary>FireFTP: "fireFTPsites.dat" in the first Firefox profile (not read).</summary>
    public class FireFtpBookmarkCollection : ThirdpartyBookmarkCollection
    {
        public override string getName() => "FireFTP";

        public override Local getFile()
        {
            var profiles = System.IO.Path.Combine(AppData, "Mozilla", "Firefox", "Profiles");
            try
            {
                if (Directory.Exists(profiles))
                {
                    foreach (var profile in Directory.GetDirectories(profiles))
                    {
                        var sites = System.IO.Path.Combine(profile, "fireFTPsites.dat");
                        if (System.IO.File.Exists(sites))
                        {
                            return LocalFactory.get(sites);
                        }
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
            }
            return File(profiles, "fireFTPsites.dat");
        }
    }

    /// <summary>CrossFTP: "%USERPROFILE%\.crossftp\sites.xml" (not read).</summary>
    public class CrossFtpBookmarkCollection : ThirdpartyBookmarkCollection
    {
        public override string getName() => "CrossFTP";

        public override Local getFile() => File(UserHome, ".crossftp", "sites.xml");
    }

    /// <summary>CloudBerry Explorer for Amazon S3: "settings.list" (encrypted, not read).</summary>
    public class CloudberryS3BookmarkCollection : ThirdpartyBookmarkCollection
    {
        public override string getName() => "CloudBerry S3 Explorer";

        public override Local getFile() => File(AppData, "CloudBerry S3 Explorer", "settings.list");
    }

    /// <summary>CloudBerry Explorer for Google Storage: "settings.list" (encrypted, not read).</summary>
    public class CloudberryGoogleBookmarkCollection : ThirdpartyBookmarkCollection
    {
        public override string getName() => "CloudBerry Explorer for Google Storage";

        public override Local getFile() => File(AppData, "CloudBerry Explorer for Google Storage", "settings.list");
    }

    /// <summary>CloudBerry Explorer for Azure: "settings.list" (encrypted, not read).</summary>
    public class CloudberryAzureBookmarkCollection : ThirdpartyBookmarkCollection
    {
        public override string getName() => "CloudBerry Explorer for Azure Blob Storage";

        public override Local getFile() => File(AppData, "CloudBerry Explorer for Azure Blob Storage", "settings.list");
    }

    /// <summary>S3 Browser: "%APPDATA%\S3Browser\settings.ini" (accounts encrypted, not read).</summary>
    public class S3BrowserBookmarkCollection : ThirdpartyBookmarkCollection
    {
        public override string getName() => "S3 Browser";

        public override Local getFile() => File(AppData, "S3Browser", "settings.ini");
    }

    /// <summary>ExpanDrive 5: "%APPDATA%\ExpanDrive\expandrive5.favorites.js" (not read).</summary>
    public class Expandrive5BookmarkCollection : ThirdpartyBookmarkCollection
    {
        public override string getName() => "ExpanDrive";

        public override Local getFile() => File(AppData, "ExpanDrive", "expandrive5.favorites.js");
    }
}
