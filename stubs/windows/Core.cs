// Stand-in for the storage library's Windows helpers (Ch.Cyberduck.Core and .Proxy, .Editor,
// .Urlhandler, .Diagnostics): small utilities, the user's password store, the SSH terminal and the
// reachability check with the system's network diagnostics.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using ch.cyberduck.core;
using ch.cyberduck.core.diagnostics;
using ch.cyberduck.core.exception;
using ch.cyberduck.core.preferences;
using org.apache.log4j;
using Host = ch.cyberduck.core.Host;
using Scheme = ch.cyberduck.core.Scheme;

namespace Ch.Cyberduck.Core
{
    public static class Utils
    {
        public static bool IsNotBlank(string value) => !string.IsNullOrWhiteSpace(value);

        public static string SafeString(string value) => value ?? string.Empty;

        public static java.util.List ConvertToJavaList<T>(this IEnumerable<T> source)
        {
            var list = new java.util.ArrayList();
            if (source != null)
            {
                foreach (var item in source)
                {
                    list.add(item);
                }
            }
            return list;
        }
    }

    /// <summary>
    /// The user's saved passwords, kept in the file "credentials.dat" of the support directory and
    /// protected for the current Windows user (System.Security.Cryptography.ProtectedData).
    /// </summary>
    public class PasswordStoreFacade : HostPasswordStore
    {
        private static readonly Logger Log = Logger.getLogger(typeof(PasswordStoreFacade).FullName);
        private static readonly object FileLock = new object();
        private static readonly byte[] Entropy = Encoding.UTF8.GetBytes("DataBox saved passwords");

        private static string Key(Scheme scheme, int port, string hostname, string user) =>
            $"{scheme?.name()}://{user}@{hostname?.ToLowerInvariant()}:{port.ToString(CultureInfo.InvariantCulture)}";

        protected virtual string StoreFile => System.IO.Path.Combine(SupportDirectoryFinderFactory.get().find().getAbsolute(), "credentials.dat");

        public string getPassword(Scheme scheme, int port, string hostname, string user)
        {
            lock (FileLock)
            {
                return Load().TryGetValue(Key(scheme, port, hostname, user), out var password) ? password : null;
            }
        }

        public void addPassword(Scheme scheme, int port, string hostname, string user, string password)
        {
            lock (FileLock)
            {
                var passwords = Load();
                passwords[Key(scheme, port, hostname, user)] = password;
                Store(passwords);
            }
        }

        public void save(Host bookmark)
        {
            var credentials = bookmark?.getCredentials();
            if (credentials == null || !credentials.isSaved() || credentials.isAnonymousLogin() || string.IsNullOrEmpty(credentials.getPassword()))
            {
                return;
            }
            addPassword(bookmark.getProtocol().getScheme(), bookmark.getPort(), bookmark.getHostname(), credentials.getUsername(), credentials.getPassword());
        }

        private Dictionary<string, string> Load()
        {
            var passwords = new Dictionary<string, string>();
            var file = StoreFile;
            if (!File.Exists(file))
            {
                return passwords;
            }
            try
            {
                var clear = ProtectedData.Unprotect(File.ReadAllBytes(file), Entropy, DataProtectionScope.CurrentUser);
                foreach (var line in Encoding.UTF8.GetString(clear).Split('\n'))
                {
                    var tab = line.IndexOf('\t');
                    if (tab > 0)
                    {
                        passwords[line.Substring(0, tab)] = Encoding.UTF8.GetString(Convert.FromBase64String(line.Substring(tab + 1)));
                    }
                }
            }
            catch (Exception e) when (e is CryptographicException || e is IOException || e is FormatException || e is UnauthorizedAccessException)
            {
                Log.warn($"Failure reading saved passwords: {e.Message}");
            }
            return passwords;
        }

        private void Store(Dictionary<string, string> passwords)
        {
            var text = string.Join("\n", passwords.Where(p => p.Value != null)
                .Select(p => p.Key + "\t" + Convert.ToBase64String(Encoding.UTF8.GetBytes(p.Value))));
            try
            {
                var file = StoreFile;
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));
                File.WriteAllBytes(file, ProtectedData.Protect(Encoding.UTF8.GetBytes(text), Entropy, DataProtectionScope.CurrentUser));
            }
            catch (Exception e) when (e is CryptographicException || e is IOException || e is UnauthorizedAccessException)
            {
                Log.error("Failure saving passwords", e);
            }
        }
    }

    /// <summary>
    /// Keeps proxy credentials in the Windows credential manager; only named by the program.
    /// </summary>
    public class CredentialManagerProxyCredentialsStore
    {
    }

    /// <summary>
    /// Trusts server certificates through the Windows certificate store; only named by the program.
    /// </summary>
    public class SystemCertificateStore
    {
    }

    /// <summary>
    /// Opens an SSH terminal with the program named by the preference "terminal.command.ssh": PuTTY
    /// (or a program named like it) gets the folder change as a command file, any other is called
    /// as OpenSSH's ssh with the command on its line.
    /// </summary>
    public class SshTerminalService : TerminalService
    {
        public void open(Host bookmark, ch.cyberduck.core.Path workdir)
        {
            var program = PreferencesFactory.get().getProperty("terminal.command.ssh");
            if (string.IsNullOrWhiteSpace(program))
            {
                throw new BackgroundException("Failure opening terminal", "No SSH program is configured.");
            }
            var username = bookmark.getCredentials()?.getUsername();
            var target = string.IsNullOrEmpty(username) ? bookmark.getHostname() : $"{username}@{bookmark.getHostname()}";
            var command = $"cd {ShellQuote(workdir?.getAbsolute() ?? "/")} && exec $SHELL -l";
            var identity = bookmark.getCredentials()?.getIdentity();
            var key = identity != null ? $"-i \"{identity.getAbsolute()}\" " : string.Empty;
            var port = bookmark.getPort().ToString(CultureInfo.InvariantCulture);
            string arguments;
            var name = System.IO.Path.GetFileNameWithoutExtension(program) ?? string.Empty;
            if (name.IndexOf("putty", StringComparison.OrdinalIgnoreCase) >= 0 || name.IndexOf("kitty", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                var commandFile = System.IO.Path.GetTempFileName();
                File.WriteAllText(commandFile, command + "\n");
                arguments = $"-ssh -t -P {port} {key}{target} -m \"{commandFile}\"";
            }
            else
            {
                arguments = $"-t -p {port} {key}{target} \"{command}\"";
            }
            try
            {
                using (Process.Start(new ProcessStartInfo(program, arguments) {UseShellExecute = true}))
                {
                }
            }
            catch (Exception e) when (e is System.ComponentModel.Win32Exception || e is InvalidOperationException || e is FileNotFoundException)
            {
                throw new BackgroundException("Failure opening terminal", e.Message, e);
            }
        }

        private static string ShellQuote(string text) => "'" + text.Replace("'", "'\\''") + "'";
    }
}

namespace Ch.Cyberduck.Core.Proxy
{
    /// <summary>
    /// Takes the proxy from the Windows internet settings; only named by the program.
    /// </summary>
    public class SystemProxy
    {
    }
}

namespace Ch.Cyberduck.Core.Editor
{
    /// <summary>
    /// Finds the editors installed on Windows for files being edited; only named by the program.
    /// </summary>
    public class SystemWatchEditorFactory
    {
    }
}

namespace Ch.Cyberduck.Core.Urlhandler
{
    /// <summary>
    /// Registers the program as handler of URL schemes in the Windows registry; only named by the program.
    /// </summary>
    public class URLSchemeHandlerConfiguration
    {
    }
}

namespace Ch.Cyberduck.Core.Diagnostics
{
    public class TcpReachability : SocketReachability
    {
        public override void diagnose(Host bookmark)
        {
            try
            {
                using (Process.Start(new ProcessStartInfo("msdt.exe", "/id NetworkDiagnosticsWeb") {UseShellExecute = true}))
                {
                }
            }
            catch (Exception e) when (e is System.ComponentModel.Win32Exception || e is InvalidOperationException || e is FileNotFoundException)
            {
                Log.warn($"Failure opening network diagnostics for {bookmark?.getHostname()}: {e.Message}");
            }
        }
    }
}
