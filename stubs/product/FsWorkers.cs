// Stand-in for the product core's mount and unmount jobs (ch.iterate.mountainduck.fs): the workers
// that log in, verify the server's key, mount or unmount and register the volume, the background
// actions that run them for the controller and report failures, and the vault creation job.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using ch.cyberduck.core;
using ch.cyberduck.core.exception;
using ch.cyberduck.core.features;
using ch.cyberduck.core.local;
using ch.cyberduck.core.preferences;
using ch.cyberduck.core.threading;
using ch.cyberduck.core.vault;
using ch.cyberduck.core.worker;
using ch.iterate.mountainduck.service;
using Filesystem = ch.cyberduck.fs.Filesystem;

namespace ch.iterate.mountainduck.fs
{
    public class FilesystemMountWorker : Worker
    {
        private readonly SessionFilesystem fs;
        private readonly RevealService reveal;
        private readonly ProgressListener listener;
        private Filesystem.Options[] options = {Filesystem.Options.readwrite};

        public FilesystemMountWorker(SessionFilesystem fs, RevealService reveal, LimitedListProgressListener listener)
        {
            this.fs = fs;
            this.reveal = reveal ?? new DisabledRevealService();
            this.listener = (ProgressListener) listener ?? new DisabledProgressListener();
        }

        public FilesystemMountWorker withOptions(params Filesystem.Options[] options)
        {
            this.options = options == null || options.Length == 0 ? new[] {Filesystem.Options.readwrite} : options;
            return this;
        }

        internal bool isReveal() => !(reveal is DisabledRevealService);

        public override object run(Session session)
        {
            var host = fs.getHost();
            var registry = FilesystemMountRegistry.get();
            var other = registry.get(host);
            if (other != null && other != fs && other.getStatus() != SessionFilesystem.State.closed)
            {
                if (other.getMountpoint() != null)
                {
                    reveal.reveal(other.getMountpoint());
                }
                return java.lang.Boolean.FALSE;
            }
            var controller = fs.getController()?.getController();
            listener.message(string.Format(LocaleFactory.localizedString("Mounting {0}", "Status"), BookmarkNameProvider.toString(host)));
            if (host.getProtocol()?.getType() == Protocol.Type.sftp)
            {
                verify(controller, host);
            }
            login(controller, host);
            if (isCanceled())
            {
                throw new ConnectionCanceledException();
            }
            fs.mount(options);
            if (!registry.add(fs))
            {
                fs.unmount();
                var mountpoint = registry.get(host)?.getMountpoint();
                if (mountpoint != null)
                {
                    reveal.reveal(mountpoint);
                }
                return java.lang.Boolean.FALSE;
            }
            PasswordStoreFactory.get()?.save(host);
            HistoryCollection.defaultCollection().add(host);
            listener.message(string.Format("{0} ({1})", LocaleFactory.localizedString("Filesystem mounted", "Disk"), fs.getMountpoint()));
            reveal.reveal(fs.getMountpoint());
            return java.lang.Boolean.TRUE;
        }

        public override string getActivity() => string.Format(LocaleFactory.localizedString("Mounting {0}", "Status"), BookmarkNameProvider.toString(fs.getHost()));

        private static void login(Controller controller, Host host)
        {
            var protocol = host.getProtocol();
            var credentials = host.getCredentials() ?? new Credentials();
            host.setCredentials(credentials);
            var needsUsername = protocol?.isUsernameConfigurable() ?? true;
            var needsPassword = protocol?.isPasswordConfigurable() ?? true;
            if (credentials.isPublicKeyAuthentication())
            {
                return;
            }
            if (!needsPassword && !(needsUsername && string.IsNullOrEmpty(credentials.getUsername())))
            {
                return;
            }
            if (!string.IsNullOrEmpty(credentials.getUsername()) && (credentials.isAnonymousLogin() && (protocol?.isAnonymousConfigurable() ?? false)))
            {
                return;
            }
            if (!string.IsNullOrEmpty(credentials.getUsername()) && !string.IsNullOrEmpty(credentials.getPassword()))
            {
                return;
            }
            var saved = Keychain(host, credentials);
            if (!string.IsNullOrEmpty(saved))
            {
                credentials.setPassword(saved);
                return;
            }
            var entered = LoginCallbackFactory.get(controller).prompt(host, credentials.getUsername(),
                LocaleFactory.localizedString("Login", "Login"),
                string.Format(LocaleFactory.localizedString("Login {0} with username and password", "Credentials"), host.getHostname()),
                new LoginOptions(protocol));
            if (entered == null)
            {
                throw new LoginCanceledException();
            }
            credentials.setUsername(entered.getUsername());
            credentials.setPassword(entered.getPassword());
            credentials.setIdentity(entered.getIdentity());
            credentials.setSaved(entered.isSaved());
            if (!credentials.isAnonymousLogin() && string.IsNullOrEmpty(credentials.getPassword()) && !credentials.isPublicKeyAuthentication() && needsPassword)
            {
                throw new LoginFailureException(string.Format(LocaleFactory.localizedString("Login {0} with username and password", "Credentials"), host.getHostname()));
            }
        }

        private static string Keychain(Host host, Credentials credentials)
        {
            if (string.IsNullOrEmpty(credentials.getUsername()) || !PreferencesFactory.get().getBoolean("connection.login.keychain"))
            {
                return null;
            }
            var store = PasswordStoreFactory.get();
            return store?.getPassword(host.getProtocol()?.getScheme(), host.getPort(), host.getHostname(), credentials.getUsername());
        }

        private static void verify(Controller controller, Host host)
        {
            // In this stub the fingerprint to verify is made from the host name alone and no
            // server is contacted. In SSH, the fingerprint comes from the host key the server
            // presents during the handshake.
            var fingerprint = ServerKeys.fingerprint(host.getHostname());
            if (!HostKeyCallbackFactory.get(controller).verify(host, ServerKeys.Type, fingerprint))
            {
                throw new ConnectionCanceledException();
            }
        }
    }

    /// <summary>
    /// The keys the (stand-in) SFTP servers present: one per host name, made from the name, so a
    /// server presents the same key at every start.
    /// </summary>
    public static class ServerKeys
    {
        /// <summary>
        /// Every host gets the key type ssh-rsa in this stub. In SSH, each server announces the
        /// type of its own host key.
        /// </summary>
        public const string Type = "ssh-rsa";

        private static readonly Dictionary<string, string> Fingerprints = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public static string fingerprint(string hostname)
        {
            lock (Fingerprints)
            {
                var key = hostname ?? string.Empty;
                if (!Fingerprints.TryGetValue(key, out var fingerprint))
                {
                    var blob = System.Text.Encoding.UTF8.GetBytes(Type + " " + key.ToLowerInvariant());
                    using (var md5 = MD5.Create())
                    {
                        fingerprint = string.Join(":", md5.ComputeHash(blob).Select(b => b.ToString("x2")));
                    }
                    Fingerprints[key] = fingerprint;
                }
                return fingerprint;
            }
        }
    }

    public class FilesystemUnmountWorker : Worker
    {
        private readonly SessionFilesystem fs;

        public FilesystemUnmountWorker(SessionFilesystem fs)
        {
            this.fs = fs;
        }

        public override object run(Session session)
        {
            fs.unmount();
            FilesystemMountRegistry.get().remove(fs);
            return java.lang.Boolean.TRUE;
        }

        public override string getActivity() => string.Format(LocaleFactory.localizedString("Disconnecting {0}", "Status"), BookmarkNameProvider.toString(fs.getHost()));
    }

    public class FilesystemMountBackgroundAction : AbstractBackgroundAction
    {
        private readonly Controller controller;
        private readonly ConnectCallback callback;
        private readonly SessionFilesystem fs;
        private readonly FilesystemMountWorker worker;
        private readonly java.lang.StringBuilder transcript = new java.lang.StringBuilder();

        public FilesystemMountBackgroundAction(Controller controller, ConnectCallback callback, SessionFilesystem fs, FilesystemMountWorker worker)
        {
            this.controller = controller;
            this.callback = callback;
            this.fs = fs;
            this.worker = worker;
        }

        public override object run()
        {
            var host = fs.getHost();
            Session session = null;
            try
            {
                Log(true, $"Mount {BookmarkNameProvider.toString(host)}");
                session = fs.borrow();
                var result = worker.run(session);
                Log(false, $"Mounted at {fs.getMountpoint()}");
                return result;
            }
            catch (ConnectionCanceledException)
            {
                Log(false, "Canceled");
                Disconnected(host);
                return java.lang.Boolean.FALSE;
            }
            catch (BackgroundException e)
            {
                Log(false, $"{e.getMessage()}. {e.getDetail()}");
                if (AlertCallbackFactory.get(controller).alert(host, e, transcript))
                {
                    callback.connect(host, worker.isReveal());
                }
                else
                {
                    Disconnected(host);
                }
                return java.lang.Boolean.FALSE;
            }
            finally
            {
                if (session != null)
                {
                    fs.release(session);
                }
            }
        }

        public override void cancel()
        {
            worker.cancel();
            base.cancel();
        }

        public override string ToString() => worker.getActivity();

        private void Disconnected(Host host)
        {
            var current = FilesystemMountRegistry.get().get(host);
            if (current == null || current == fs)
            {
                callback.disconnect(host);
            }
        }

        private void Log(bool request, string message)
        {
            transcript.append(message).append(Environment.NewLine);
            controller.log(request, message);
        }
    }

    public class FilesystemUnmountBackgroundAction : AbstractBackgroundAction
    {
        private readonly Controller controller;
        private readonly SessionFilesystem fs;
        private readonly FilesystemUnmountWorker worker;
        private readonly Callback callback;

        public FilesystemUnmountBackgroundAction(Controller controller, SessionFilesystem fs, FilesystemUnmountWorker worker, Callback callback)
        {
            this.controller = controller;
            this.fs = fs;
            this.worker = worker;
            this.callback = callback;
        }

        public override object run()
        {
            var transcript = new java.lang.StringBuilder();
            try
            {
                while (true)
                {
                    try
                    {
                        return worker.run(null);
                    }
                    catch (BackgroundException e)
                    {
                        transcript.append($"{e.getMessage()}. {e.getDetail()}").append(Environment.NewLine);
                        if (!AlertCallbackFactory.get(controller).alert(fs.getHost(), e, transcript))
                        {
                            return java.lang.Boolean.FALSE;
                        }
                    }
                }
            }
            finally
            {
                callback?.done(fs);
            }
        }

        public override string ToString() => worker.getActivity();

        public interface Callback
        {
            void done(SessionFilesystem fs);
        }
    }

    public class FilesystemCreateVaultWorker : Worker
    {
        private readonly SessionFilesystem fs;
        private readonly string region;
        private readonly VaultCredentials passphrase;
        private readonly Vault vault;
        private readonly VaultService.Callback callback;

        public FilesystemCreateVaultWorker(SessionFilesystem fs, string region, VaultCredentials passphrase, Vault vault, VaultService.Callback callback)
        {
            this.fs = fs;
            this.region = region;
            this.passphrase = passphrase;
            this.vault = vault;
            this.callback = callback;
        }

        public override object run(Session session)
        {
            if ((fs.getOptions() ?? new Filesystem.Options[0]).Contains(Filesystem.Options.@readonly))
            {
                throw new AccessDeniedException($"{BookmarkNameProvider.toString(fs.getHost())} is mounted read-only");
            }
            if (string.IsNullOrEmpty(passphrase?.getPassword()))
            {
                throw new LoginCanceledException();
            }
            var directory = (Directory) Feature(session, typeof(Directory));
            var touch = (Touch) Feature(session, typeof(Touch));
            if (directory == null || touch == null)
            {
                throw new AccessDeniedException($"Cannot create a vault on {BookmarkNameProvider.toString(fs.getHost())}");
            }
            var home = vault.getHome();
            directory.mkdir(home, region);
            var masterkey = new Path(home, vault.getMasterkey(), java.util.EnumSet.of(AbstractPath.Type.file));
            touch.touch(masterkey);
            fs.getCache().invalidate(home.getParent());
            callback?.created(home);
            return java.lang.Boolean.TRUE;
        }

        private object Feature(Session session, Type type) => session != null ? session.getFeature(type) : fs.getFeature(type);
    }
}
