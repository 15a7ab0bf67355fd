// Stand-in for the storage library's local services and their factories (ch.cyberduck.core and
// .local, .diagnostics, .date, .formatter, .sftp, .ssl): launchers, reveal, file kinds, temporary
// files, reachability, passwords, terminal, host keys, help, date and size formats, keys and
// certificates. Each factory creates the class its "factory.<name>.class" preference names.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using ch.cyberduck.core.preferences;
using org.apache.log4j;

namespace ch.cyberduck.core
{
    public interface ProviderHelpService
    {
        string help(Protocol protocol);
    }

    public static class ProviderHelpServiceFactory
    {
        public static ProviderHelpService get() => FactoryClass.create<ProviderHelpService>("providerhelpservice") ?? new DefaultProviderHelpService();
    }

    public class DefaultProviderHelpService : ProviderHelpService
    {
        private const string DefaultBase = "https://help.example/protocols/";

        public string help(Protocol protocol)
        {
            var location = PreferencesFactory.get().getProperty("website.help");
            if (string.IsNullOrEmpty(location))
            {
                location = DefaultBase;
            }
            if (protocol == null)
            {
                return location;
            }
            return location.TrimEnd('/') + "/" + Uri.EscapeDataString(protocol.getProvider() ?? protocol.getIdentifier());
        }
    }

    public interface HostPasswordStore
    {
        string getPassword(Scheme scheme, int port, string hostname, string user);

        void save(Host bookmark);
    }

    public static class PasswordStoreFactory
    {
        public static HostPasswordStore get() => FactoryClass.create<HostPasswordStore>("passwordstore");
    }

    public interface TerminalService
    {
        void open(Host bookmark, Path workdir);
    }

    public static class TerminalServiceFactory
    {
        public static TerminalService get() => FactoryClass.create<TerminalService>("terminalservice");
    }

    public static class HostKeyCallbackFactory
    {
        public static HostKeyCallback get(Controller controller) =>
            FactoryClass.create<HostKeyCallback>("hostkeycallback", controller);
    }
}

namespace ch.cyberduck.core.sftp
{
    public class PreferencesHostKeyVerifier : HostKeyCallback
    {
        private static readonly Logger Log = Logger.getLogger(typeof(PreferencesHostKeyVerifier).FullName);

        public static string Key(Host host, string type) => $"ssh.hostkey.{type}.{host.getHostname()?.ToLowerInvariant()}";

        public bool verify(Host host, string type, string fingerprint)
        {
            var preferences = PreferencesFactory.get();
            var known = preferences.getProperty(Key(host, type));
            if (known == null)
            {
                if (!isUnknownKeyAccepted(host, type, fingerprint))
                {
                    return false;
                }
                allow(host, type, fingerprint);
                return true;
            }
            if (string.Equals(known, fingerprint, StringComparison.Ordinal))
            {
                return true;
            }
            Log.warn($"Host key {type} of {host.getHostname()} changed from {known} to {fingerprint}");
            if (!isChangedKeyAccepted(host, type, fingerprint))
            {
                return false;
            }
            allow(host, type, fingerprint);
            return true;
        }

        /// <summary>
        /// In this stub an unknown host key is always accepted and stored without asking the user;
        /// in the library, subclasses decide this, usually by prompting the user.
        /// </summary>
        protected virtual bool isUnknownKeyAccepted(Host host, string type, string fingerprint) => true;

        /// <summary>
        /// In this stub a changed host key is always refused, so verify returns false for every
        /// mismatch; in the library, subclasses decide this, usually by asking the user whether to
        /// accept the new key.
        /// </summary>
        protected virtual bool isChangedKeyAccepted(Host host, string type, string fingerprint) => false;

        protected void allow(Host host, string type, string fingerprint)
        {
            var preferences = PreferencesFactory.get();
            preferences.setProperty(Key(host, type), fingerprint);
            preferences.save();
        }
    }
}

namespace ch.cyberduck.core.sftp.openssh
{
    public class OpenSSHPrivateKeyConfigurator
    {
        private readonly Local folder;

        public OpenSSHPrivateKeyConfigurator(Local folder)
        {
            this.folder = folder;
        }

        public java.util.List list()
        {
            var keys = new java.util.ArrayList();
            if (folder == null || !folder.isDirectory())
            {
                return keys;
            }
            try
            {
                foreach (var file in Directory.GetFiles(folder.getAbsolute()).OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
                {
                    if (file.EndsWith(".pub", StringComparison.OrdinalIgnoreCase) || !IsPrivateKey(file))
                    {
                        continue;
                    }
                    keys.add(LocalFactory.get(file));
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                Logger.getLogger(typeof(OpenSSHPrivateKeyConfigurator).FullName).warn($"Failure listing {folder}: {e.Message}");
            }
            return keys;
        }

        private static bool IsPrivateKey(string file)
        {
            try
            {
                using (var reader = new StreamReader(file))
                {
                    var first = reader.ReadLine() ?? string.Empty;
                    return first.StartsWith("-----BEGIN", StringComparison.Ordinal) && first.Contains("PRIVATE KEY")
                           || first.StartsWith("PuTTY-User-Key-File", StringComparison.Ordinal);
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return false;
            }
        }
    }
}

namespace ch.cyberduck.core.ssl
{
    public class KeychainX509KeyManager
    {
        private readonly Host bookmark;

        public KeychainX509KeyManager(Host bookmark)
        {
            this.bookmark = bookmark;
        }

        public java.util.List list()
        {
            var aliases = new java.util.ArrayList();
            try
            {
                using (var store = new X509Store(StoreName.My, StoreLocation.CurrentUser))
                {
                    store.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
                    foreach (var certificate in store.Certificates.Cast<X509Certificate2>().Where(c => c.HasPrivateKey))
                    {
                        var alias = string.IsNullOrEmpty(certificate.FriendlyName)
                            ? certificate.GetNameInfo(X509NameType.SimpleName, false)
                            : certificate.FriendlyName;
                        if (!string.IsNullOrEmpty(alias) && !aliases.contains(alias))
                        {
                            aliases.add(alias);
                        }
                    }
                }
            }
            catch (Exception e) when (e is System.Security.Cryptography.CryptographicException || e is PlatformNotSupportedException || e is IOException)
            {
                Logger.getLogger(typeof(KeychainX509KeyManager).FullName).warn($"No certificates for {bookmark?.getHostname()}: {e.Message}");
            }
            return aliases;
        }
    }
}

namespace ch.cyberduck.core.local
{
    /// <summary>
    /// A program: its identifier is the path or command that starts it.
    /// </summary>
    public class Application
    {
        private readonly string identifier;
        private readonly string name;

        public Application(string identifier) : this(identifier, null)
        {
        }

        public Application(string identifier, string name)
        {
            this.identifier = identifier;
            this.name = string.IsNullOrEmpty(name) ? System.IO.Path.GetFileNameWithoutExtension(identifier ?? string.Empty) : name;
        }

        public string getIdentifier() => identifier;

        public string getName() => name;

        public override bool Equals(object obj) => obj is Application other && string.Equals(other.identifier, identifier, StringComparison.OrdinalIgnoreCase);

        public override int GetHashCode() => (identifier ?? string.Empty).ToLowerInvariant().GetHashCode();

        public override string ToString() => $"{name} ({identifier})";
    }

    public interface ApplicationLauncher
    {
        bool open(Local file);

        bool open(Application application, string args);
    }

    public static class ApplicationLauncherFactory
    {
        public static ApplicationLauncher get() => FactoryClass.create<ApplicationLauncher>("applicationlauncher");
    }

    public class ProcessApplicationLauncher : ApplicationLauncher
    {
        protected static readonly Logger Log = Logger.getLogger(typeof(ProcessApplicationLauncher).FullName);

        public virtual bool open(Local file)
        {
            if (file == null || !file.exists())
            {
                Log.warn($"No file {file} to open");
                return false;
            }
            return Start(new ProcessStartInfo(file.getAbsolute()) {UseShellExecute = true});
        }

        public virtual bool open(Application application, string args)
        {
            return Start(new ProcessStartInfo(application.getIdentifier(), args ?? string.Empty) {UseShellExecute = true});
        }

        protected static bool Start(ProcessStartInfo info)
        {
            try
            {
                using (Process.Start(info))
                {
                }
                return true;
            }
            catch (Exception e) when (e is System.ComponentModel.Win32Exception || e is InvalidOperationException || e is FileNotFoundException)
            {
                Log.warn($"Failure starting {info.FileName} {info.Arguments}: {e.Message}");
                return false;
            }
        }
    }

    public interface BrowserLauncher
    {
        bool open(string url);
    }

    public static class BrowserLauncherFactory
    {
        public static BrowserLauncher get() => FactoryClass.create<BrowserLauncher>("browserlauncher");
    }

    public class ProcessBrowserLauncher : BrowserLauncher
    {
        private static readonly Logger Log = Logger.getLogger(typeof(ProcessBrowserLauncher).FullName);

        public virtual bool open(string url)
        {
            try
            {
                using (Process.Start(new ProcessStartInfo(url) {UseShellExecute = true}))
                {
                }
                return true;
            }
            catch (Exception e) when (e is System.ComponentModel.Win32Exception || e is InvalidOperationException || e is FileNotFoundException)
            {
                Log.warn($"Failure opening {url}: {e.Message}");
                return false;
            }
        }
    }

    public interface RevealService
    {
        bool reveal(Local file);
    }

    public static class RevealServiceFactory
    {
        public static RevealService get() => FactoryClass.create<RevealService>("reveal");
    }

    public class DisabledRevealService : RevealService
    {
        public bool reveal(Local file) => false;
    }

    public interface FileDescriptor
    {
        string getKind(Path file);
    }

    public static class FileDescriptorFactory
    {
        public static FileDescriptor get() => FactoryClass.create<FileDescriptor>("filedescriptor");
    }

    public class ExtensionFileDescriptor : FileDescriptor
    {
        public virtual string getKind(Path file)
        {
            if (file.isDirectory())
            {
                return LocaleFactory.localizedString("Folder", "Localizable");
            }
            var extension = file.getExtension();
            if (string.IsNullOrEmpty(extension))
            {
                return LocaleFactory.localizedString("File", "Localizable");
            }
            return $"{extension.ToUpperInvariant()} {LocaleFactory.localizedString("File", "Localizable")}";
        }
    }

    public interface TemporaryFileService
    {
        void shutdown();
    }

    public static class TemporaryFileServiceFactory
    {
        public static TemporaryFileService get() => FactoryClass.create<TemporaryFileService>("temporaryfiles");
    }

    public class FlatTemporaryFileService : TemporaryFileService
    {
        private static readonly Logger Log = Logger.getLogger(typeof(FlatTemporaryFileService).FullName);

        public Local getFolder()
        {
            string name;
            try
            {
                name = PreferencesFactory.get().getProperty("application.name");
            }
            catch (InvalidOperationException)
            {
                name = null;
            }
            return LocalFactory.get(System.IO.Path.GetTempPath(), string.IsNullOrEmpty(name) ? "DataBox" : name);
        }

        public void shutdown()
        {
            var folder = getFolder();
            try
            {
                folder.delete();
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                Log.warn($"Failure deleting temporary folder {folder}: {e.Message}");
            }
        }
    }

    public class NullLocalSymlinkFeature
    {
    }
}

namespace ch.cyberduck.core.diagnostics
{
    public interface Reachability
    {
        bool isReachable(Host bookmark);

        void diagnose(Host bookmark);
    }

    public static class ReachabilityFactory
    {
        public static Reachability get() => FactoryClass.create<Reachability>("reachability");
    }

    public class SocketReachability : Reachability
    {
        protected static readonly Logger Log = Logger.getLogger(typeof(SocketReachability).FullName);

        public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(2);

        public virtual bool isReachable(Host bookmark)
        {
            if (bookmark?.getProtocol() == null)
            {
                return false;
            }
            if (bookmark.getProtocol().getScheme() == Scheme.file)
            {
                var path = bookmark.getDefaultPath();
                return string.IsNullOrEmpty(path) || Directory.Exists(path) || File.Exists(path);
            }
            var hostname = bookmark.getHostname();
            if (string.IsNullOrWhiteSpace(hostname) || bookmark.getPort() <= 0)
            {
                return false;
            }
            try
            {
                using (var client = new TcpClient())
                {
                    var connect = client.ConnectAsync(hostname, bookmark.getPort());
                    if (!connect.Wait(Timeout))
                    {
                        return false;
                    }
                    return client.Connected;
                }
            }
            catch (Exception e) when (e is AggregateException || e is SocketException || e is ArgumentException || e is ObjectDisposedException)
            {
                if (Log.isDebugEnabled())
                {
                    Log.debug($"{hostname}:{bookmark.getPort()} is not reachable: {e.GetBaseException().Message}");
                }
                return false;
            }
        }

        public virtual void diagnose(Host bookmark)
        {
            Log.warn($"No network diagnostics on this system for {bookmark?.getHostname()}");
        }
    }
}

namespace ch.cyberduck.core.date
{
    public interface UserDateFormatter
    {
        /// <summary>
        /// The date and time (milliseconds since 1970 UTC) in the user's long format; when natural,
        /// today and yesterday are named so.
        /// </summary>
        string getLongFormat(long milliseconds, bool natural);
    }

    public static class UserDateFormatterFactory
    {
        public static UserDateFormatter get() => FactoryClass.create<UserDateFormatter>("dateformatter");
    }

    public class DefaultUserDateFormatter : UserDateFormatter
    {
        public string getLongFormat(long milliseconds, bool natural)
        {
            var date = DateTimeOffset.FromUnixTimeMilliseconds(milliseconds).ToLocalTime();
            var culture = CultureInfo.CurrentCulture;
            var time = date.ToString(culture.DateTimeFormat.ShortTimePattern, culture);
            if (natural)
            {
                var today = DateTimeOffset.Now.Date;
                if (date.Date == today)
                {
                    return $"{LocaleFactory.localizedString("Today", "Date")}, {time}";
                }
                if (date.Date == today.AddDays(-1))
                {
                    return $"{LocaleFactory.localizedString("Yesterday", "Date")}, {time}";
                }
            }
            return $"{date.ToString(culture.DateTimeFormat.LongDatePattern, culture)} {time}";
        }
    }
}

namespace ch.cyberduck.core.formatter
{
    public interface SizeFormatter
    {
        /// <summary>
        /// The size in bytes as the user reads it ("1.2 MB"); when plain, the exact number of
        /// bytes follows in parentheses.
        /// </summary>
        string format(long size, bool plain);
    }

    public static class SizeFormatterFactory
    {
        public static SizeFormatter get() => FactoryClass.create<SizeFormatter>("sizeformatter") ?? new BinarySizeFormatter();
    }

    public class BinarySizeFormatter : SizeFormatter
    {
        private static readonly string[] Units = {"KB", "MB", "GB", "TB", "PB"};

        public string format(long size, bool plain)
        {
            var culture = CultureInfo.CurrentCulture;
            var bytes = LocaleFactory.localizedString("bytes", "Localizable");
            string text;
            if (size < 1024)
            {
                text = $"{size.ToString("N0", culture)} {bytes}";
            }
            else
            {
                double value = size;
                var unit = -1;
                while (value >= 1024 && unit < Units.Length - 1)
                {
                    value /= 1024;
                    unit++;
                }
                text = $"{value.ToString("0.#", culture)} {Units[unit]}";
            }
            return plain && size >= 1024 ? $"{text} ({size.ToString("N0", culture)} {bytes})" : text;
        }
    }
}

// The namespaces below are imported by the program but none of their types is used; each type only
// gives its namespace a place.
namespace ch.cyberduck.core.idna
{
    /// <summary>
    /// This stub's converter has an empty body, while the library's converter turns
    /// internationalized host names into their ASCII (Punycode) form.
    /// </summary>
    public class PunycodeConverter
    {
    }
}

namespace ch.cyberduck.core.license
{
    public class LicenseOwner
    {
    }
}

namespace ch.cyberduck.core.profiles
{
    public class ProfilesFinder
    {
    }
}

namespace ch.cyberduck.core.transfer
{
    /// <summary>
    /// This stub's enum has no constants, while the library's transfer direction distinguishes
    /// upload from download.
    /// </summary>
    public enum TransferDirection
    {
    }
}

namespace ch.cyberduck.core.urlhandler
{
    public class SchemeHandlerSchemes
    {
    }
}

namespace ch.cyberduck.importer.model
{
    public class ImportedBookmark
    {
    }
}
