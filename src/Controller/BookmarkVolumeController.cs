/*
 * Edits one bookmark through a controller bound to a view. The bookmark property setters write
 * into a BackedHostBridge that wraps the host and raise change notifications. Changes to the
 * server, port, path or protocol also wake a background task that probes reachability. Setting
 * NativeHost attaches an existing host and reloads the protocol, timezone, certificate, private
 * key and drive letter selections from it. Show binds the view and subscribes to mount events so
 * IsConnected follows the mount service, and Dispose undoes this and ends the probe loop. OK and
 * Connect save the host before releasing the controller, and Connect then mounts it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using ch.cyberduck.core;
using ch.cyberduck.core.diagnostics;
using ch.cyberduck.core.local;
using ch.cyberduck.core.preferences;
using ch.cyberduck.core.ssl;
using ch.iterate.mountainduck.windows.Extensions;
using ch.iterate.mountainduck.windows.i18n;
using ch.iterate.mountainduck.windows.Interop;
using ch.iterate.mountainduck.windows.Services.Interfaces;
using ch.iterate.mountainduck.windows.ViewModels;
using java.util;
using TimeZone = java.util.TimeZone;

namespace ch.iterate.mountainduck.windows.Controller
{
    public class BookmarkVolumeController : NotifyBase, IBookmarkVolumeService, IDisposable
    {
        /// <summary>
        /// Keeps only region-prefixed timezone IDs. For example "Europe/Zurich" matches, while an
        /// ID such as "EST" has none of these prefixes and is dropped.
        /// </summary>
        private const string TimezoneIDPrefixes = "^(Africa|America|Asia|Atlantic|Australia|Europe|Indian|Pacific)/.*";
        private readonly CancellationTokenSource cancelToken = new CancellationTokenSource();
        /// <summary>
        /// Auto-reset, so each Set releases one probe. Several Sets made while a probe is running
        /// collapse into a single later probe.
        /// </summary>
        private readonly AutoResetEvent checkReachability = new AutoResetEvent(false);
        private readonly Task reachabilityTask;
        /// <summary>
        /// Always the first entry in DriveLetters. ReloadDriveLetter falls back to it when the
        /// host's volume matches no listed drive.
        /// </summary>
        private DriveViewModel autoDrive = new DriveViewModel(Char.MinValue);
        private bool alert;
        private ICommand cancelCommand;
        private ICommand closeCommand;
        private ICommand connectCommand;
        private bool isReachable;
        private Command okCommand;
        private ICommand openUrlCommand;
        private PrivateKeySelector privateKeySelector;
        private DriveViewModel selectedDrive;
        private ProtocolViewModel selectedProtocol;
        private TimeZoneViewModel selectedTimeZone;
        private Lazy<IBookmarkVolumeView> view;
        private X509CertificateSelector x509CertificateSelector;
        private LoginOptionsViewModel loginOptions;

        public BookmarkVolumeController(Lazy<IBookmarkVolumeView> view)
        {
            this.view = view;
            InitEncodings();
            InitTimezones();
            InitDriveLetters();
            // The loop sleeps until a setter signals checkReachability. Setting IsReachable to
            // true before probing clears Alert while the probe runs. A host that stays unreachable
            // then goes through a fresh true-to-false change, so Alert is raised again.
            reachabilityTask = Task.Run(() =>
            {
                while (!cancelToken.IsCancellationRequested)
                {
                    checkReachability.WaitOne();
                    // Dispose cancels and then signals, so a woken loop ends here with
                    // OperationCanceledException instead of probing once more.
                    cancelToken.Token.ThrowIfCancellationRequested();
                    IsReachable = true;
                    IsReachable = ReachabilityFactory.get().isReachable(Host.BackedHost);
                }
            });
        }

        public bool Alert
        {
            get { return alert; }
            set
            {
                RaiseSetIfChanged(ref alert, value);
            }
        }

        public bool AllowAnonymous => true;

        public bool AllowPKAuthentication => true;

        public bool AllowUsername => !Anonymous;

        public bool Anonymous
        {
            get { return Host.Credentials.isAnonymousLogin(); }
            set
            {
                // The flag has no backing field of its own. Toggling it only rewrites Username: to
                // the anonymous login name when set, and when cleared to the configured login
                // name, or to an empty string if that name equals the anonymous one.
                if (WouldChange(Anonymous, value)) 
                {
                    if (value)
                    {
                        Username = Preferences.getProperty("connection.login.anon.name");
                    }
                    else
                    {
                        if (Preferences.getProperty("connection.login.name").Equals(
                            Preferences.getProperty("connection.login.anon.name")))
                            Username = string.Empty;
                        else
                            Username = Preferences.getProperty("connection.login.name");
                    }
                    NotifyAuto();
                    Notify(nameof(AllowUsername));
                    EvaluateConnectedState();
                }
            }
        }

        public ICommand CancelCommand => cancelCommand ?? (cancelCommand = new Command(Close));

        public bool CanConnect => !IsConnected;

        public ICommand CloseCommand => closeCommand ?? (closeCommand = new Command(Close));
        
        /// <summary>
        /// The host is saved before the controller is released and before mounting, so the mount
        /// works on the stored bookmark. The cast turns the bridge into a core Host.
        /// </summary>
        public ICommand ConnectCommand => connectCommand ?? (connectCommand = new Command(() =>
        {
            SaveHost();
            Close();
            App.GetInstance<IMountService>().Mount((Host) Host);
        }));

        public bool IsClientCertificateEnabled => SelectedProtocol?.Protocol?.isCertificateConfigurable() ?? false;

        public bool IsConnected { get; set; }

        public bool IsEncodingEnabled => SelectedProtocol?.Protocol?.isEncodingConfigurable() ?? false;

        public bool IsHostEnabled => SelectedProtocol?.Protocol?.isHostnameConfigurable() ?? false;

        public bool IsPortEnabled => SelectedProtocol?.Protocol?.isPortConfigurable() ?? false;

        public bool IsReachable
        {
            get { return isReachable; }
            set
            {
                // Alert is updated only when the reachability value actually changes, and is
                // always its inverse.
                if (!RaiseSetIfChanged(ref isReachable, value)) return;
                Alert = !value;
            }
        }

        /// <summary>
        /// The negation of a null bool? is null, which ?? turns into false. With no protocol the
        /// field is disabled; otherwise it is enabled exactly when the protocol is not fixed to
        /// UTC.
        /// </summary>
        public bool IsTimezoneEnabled => !(SelectedProtocol?.Protocol?.isUTCTimezone()) ?? false;

        public List<DriveViewModel> DriveLetters { get; } = new List<DriveViewModel>();

        public DerivedCyberduckCollection<Protocol, ProtocolViewModel> Protocols => App.GetInstance<IProtocolsService>().ViewModels;

        public List<string> Encodings { get; } = new List<string>();

        public LoginOptionsViewModel LoginOptions => loginOptions ?? (loginOptions = new LoginOptionsViewModel());

        public LoginOptions LoginOptionsNative
        {
            get { return LoginOptions.LoginOptionsNative; }
            set { LoginOptions.LoginOptionsNative = value; }
        }

        public string Name
        {
            get { return BookmarkNameProvider.toString(Host.BackedHost); }
            set
            {
                if (WouldChange(Name, value))
                {
                    Host.Nickname = value;
                    NotifyAuto();
                    Notify(nameof(Title));
                    EvaluateConnectedState();
                }
            }
        }

        public Host NativeHost
        {
            get { return Host; }
            // The source is replaced only when the host differs. The reload and notifications
            // still run on every assignment, so assigning the same host refreshes all selections
            // from it.
            set
            {
                if (WouldChange(Host, value))
                    Host.Source = value;
                ReloadAll();
                NotifyAll();
                EvaluateConnectedState();
            }
        }

        public ICommand OKCommand => okCommand ?? (okCommand = new Command(() =>
        {
            SaveHost();
            Close();
        }));

        public ICommand OpenUrlCommand => openUrlCommand ?? (openUrlCommand = new Command(() =>
        {
            App.GetInstance<BrowserLauncher>().open(new HostUrlProvider().get(NativeHost));
        }));

        public string Path
        {
            get { return Host.DefaultPath; }
            set
            {
                if (WouldChange(Path, value))
                {
                    Host.DefaultPath = value;
                    checkReachability.Set();
                    NotifyAuto();
                    Notify(nameof(Url));
                }
            }
        }

        public bool PathConfigurable => SelectedProtocol?.Protocol?.isPathConfigurable() ?? false;

        public int Port
        {
            get { return Host.Port; }
            set
            {
                if (WouldChange(Port, value))
                {
                    Host.Port = value;
                    checkReachability.Set();
                    NotifyAuto();
                    Notify(nameof(Url));
                }
            }
        }

        public PrivateKeySelector PrivateKeySelector
        {
            get
            {
                if (privateKeySelector == null)
                {
                    privateKeySelector = new PrivateKeySelector();
                    privateKeySelector.SelectedPrivateKeyChanged += PrivateKeySelector_SelectedPrivateKeyChanged;
                }
                return privateKeySelector;
            }
        }

        public bool ReadOnly
        {
            get { return Host.Readonly; }
            set
            {
                if (WouldChange(ReadOnly, value))
                {
                    Host.Readonly = value;
                    NotifyAuto();
                }
            }
        }

        public DriveViewModel SelectedDrive
        {
            get { return selectedDrive; }
            set
            {
                // The value must not be null, because its Local is read before anything else.
                if (WouldChange(SelectedDrive, value))
                {
                    Host.Volume = value.Local;
                    selectedDrive = value;
                    NotifyAuto();
                }
            }
        }

        public string SelectedEncoding
        {
            // A null host encoding is shown as the Default entry, and choosing Default stores null
            // again, so the two map onto each other.
            get { return Host.Encoding ?? LocalizableStrings.Default; }
            set
            {
                if (WouldChange(SelectedEncoding, value))
                {
                    Host.Encoding = value.Equals(LocalizableStrings.Default) ? null : value;
                    NotifyAuto();
                }
            }
        }

        public ProtocolViewModel SelectedProtocol
        {
            get { return selectedProtocol; }
            set
            {
                // The old protocol's state is captured before switching: whether the host field
                // was editable, and whether the server and path still equal the old defaults. The
                // server becomes the new protocol's default when either protocol fixes the
                // hostname, the server is blank, or it was untouched. The port is always reset.
                // The path is reset only when it was untouched or the new protocol fixes it. For
                // example, a typed hostname that is kept across two protocols with editable hosts
                // survives the switch, but its port becomes the new default.
                if (WouldChange(SelectedProtocol, value))
                {
                    var wasHostEnabled = IsHostEnabled;
                    var hostEqualsDefault = string.Equals(Server, Host.Protocol.getDefaultHostname());
                    var pathEqualsDefault = string.Equals(Path, Host.Protocol.getDefaultPath());

                    selectedProtocol = value;

                    var hostEmpty = string.IsNullOrWhiteSpace(Server);

                    Host.Protocol = SelectedProtocol.Protocol;
                    // Login options are rebuilt for the new protocol, which discards options
                    // chosen under the old one.
                    LoginOptionsNative = new LoginOptions(SelectedProtocol.Protocol);

                    if (!wasHostEnabled || !IsHostEnabled || hostEmpty || hostEqualsDefault)
                        Server = SelectedProtocol.Protocol.getDefaultHostname();

                    Port = SelectedProtocol.Protocol.getDefaultPort();

                    if (pathEqualsDefault || !PathConfigurable)
                        Path = SelectedProtocol.Protocol.getDefaultPath();

                    checkReachability.Set();
                    NotifyAll();
                }
            }
        }

        public TimeZoneViewModel SelectedTimeZone
        {
            get { return selectedTimeZone; }
            set
            {
                if (WouldChange(SelectedTimeZone, value))
                {
                    Host.Timezone = value.TimeZone;
                    selectedTimeZone = value;
                    NotifyAuto();
                }
            }
        }

        public string Server
        {
            get { return Host.Hostname; }
            set
            {
                if (WouldChange(Server, value))
                {
                    // For URL input the protocol is switched first, because that setter resets the
                    // server, port and path. The parsed port, username and path are then applied
                    // over those defaults. The hostname is written last, so it replaces the
                    // default host that the protocol switch filled in. Single throws if no
                    // protocol view model matches the parsed protocol.
                    var parsed = HostParser.parse(value);

                    if (Scheme.isURL(value))
                    {
                        SelectedProtocol = App.GetInstance<IProtocolsService>().ViewModels.Single(x => x.Protocol == parsed.getProtocol());
                        Port = parsed.getPort();
                        Username = parsed.getCredentials().getUsername();
                        Path = parsed.getDefaultPath();
                    }

                    Host.Hostname = parsed.getHostname();

                    checkReachability.Set();
                    NotifyAuto();
                    Notify(nameof(Title), nameof(Name), nameof(Url));
                }
            }
        }

        public string Title => BookmarkNameProvider.toString(Host.BackedHost);

        public string Url => UrlProvider.get(Host.BackedHost);

        public string Username
        {
            get { return Host.Credentials.getUsername(); }
            set
            {
                if (WouldChange(Username, value))
                {
                    Host.Credentials.setUsername(value);
                    NotifyAuto();
                    Notify(nameof(Title), nameof(Name), nameof(Url));
                }
            }
        }

        public string UsernameLabel => SelectedProtocol?.Protocol?.getUsernamePlaceholder() ?? BookmarkStrings.Username;

        public List<TimeZoneViewModel> Timezones { get; } = new List<TimeZoneViewModel>();

        public IBookmarkVolumeView View => view.Value;

        public X509CertificateSelector X509CertificateSelector
        {
            get
            {
                if (x509CertificateSelector == null)
                {
                    x509CertificateSelector = new X509CertificateSelector();
                    x509CertificateSelector.SelectedCertificateChanged += X509CertificateSelector_SelectedCertificateChanged;
                }
                return x509CertificateSelector;
            }
        }

        public HostUrlProvider UrlProvider { get; } = new HostUrlProvider(true, true);

        /// <summary>
        /// Starts with a null source. SaveHost treats a null source as a new bookmark that has not
        /// been added yet.
        /// </summary>
        protected BackedHostBridge Host { get; } = new BackedHostBridge(null);

        public void Show()
        {
            // The DataContext is set before showing, so bindings resolve against this controller.
            // The mount subscriptions that follow are removed again in Dispose.
            View.DataContext = this;
            View.Show();
            NotifyAll();

            App.GetInstance<IMountService>().Mounted += BookmarkVolumeController_Mounted;
            App.GetInstance<IMountService>().Unmounted += BookmarkVolumeController_Unmounted;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Cancel must come before Set. Signalling first could let the loop pass its
                // cancellation check and probe once more.
                App.GetInstance<IMountService>().Mounted -= BookmarkVolumeController_Mounted;
                App.GetInstance<IMountService>().Unmounted -= BookmarkVolumeController_Unmounted;
                cancelToken.Cancel();
                checkReachability.Set();
                App.Container.Release(View);
            }
        }

        private void BookmarkVolumeController_Mounted(object sender, Host e)
        {
            // Mount events for other hosts are ignored. Equality is checked against the bridge
            // returned by NativeHost.
            if (!Equals(NativeHost, e)) 
                return;
            IsConnected = true;
            Notify(nameof(IsConnected), nameof(CanConnect));
        }

        private void BookmarkVolumeController_Unmounted(object sender, Host e)
        {
            if (!Equals(NativeHost, e))
                return;
            IsConnected = false;
            Notify(nameof(IsConnected), nameof(CanConnect));
        }

        private void Close()
        {
            App.Container.Release(this);
        }

        private void EvaluateConnectedState()
        {
            // Only the field is updated here, without a notification for IsConnected or
            // CanConnect.
            IsConnected = App.GetInstance<IMountService>().IsMounted(Host);
        }

        private void InitDriveLetters()
        {
            DriveLetters.Add(autoDrive);
            // Follows the automatic entry with one entry for each key in the disk-letter mappings.
            DriveLetters.AddRange(App.GetInstance<Ch.Iterate.Mountainduck.Fs.DiskLetterVolumeService>().Mappings().Keys.Select(k => new DriveViewModel(k)));
        }

        private void InitEncodings()
        {
            Encodings.Add(LocalizableStrings.Default);
            Encodings.AddRange(new DefaultCharsetProvider().availableCharsets());
        }

        private void InitTimezones()
        {
            // UTC is inserted first, ahead of the sorted and filtered regional IDs. This makes it
            // the fallback that ReloadTimezone picks when the host's timezone is not listed.
            Timezones.Add(new TimeZoneViewModel(TimeZone.getTimeZone("UTC")));
            var ids = TimeZone.getAvailableIDs();
            Array.Sort(ids);
            foreach (var id in ids)
            {
                if (Regex.IsMatch(id, TimezoneIDPrefixes))
                {
                    Timezones.Add(new TimeZoneViewModel(TimeZone.getTimeZone(id)));
                }
            }
        }

        /// <summary>
        /// Writes the chosen key straight into the host credentials. This handler is hooked up when
        /// PrivateKeySelector is first read.
        /// </summary>
        private void PrivateKeySelector_SelectedPrivateKeyChanged(Local privateKey)
        {
            Host.Credentials.setIdentity(privateKey);
        }

        private void ReloadAll()
        {
            // The protocol is reloaded first, since ReloadX509Certificate decides from
            // Host.Protocol whether to list certificates.
            ReloadSelectedProtocol();
            ReloadTimezone();
            ReloadX509Certificate();
            ReloadPrivateKey();
            ReloadDriveLetter();
        }

        private void ReloadDriveLetter()
        {
            // When no drive matches Host.Volume, the ?? branch goes through the SelectedDrive
            // setter. That also overwrites Host.Volume with the automatic entry's value, and
            // selectedDrive receives the same entry.
            selectedDrive = DriveLetters.Where(t => Equals(t.Local, Host.Volume)).SingleOrDefaultNoThrow() ?? (SelectedDrive = autoDrive);
            Notify(nameof(SelectedDrive));
        }

        private void ReloadPrivateKey()
        {
            PrivateKeySelector.SelectedPrivateKey = Host.Credentials.getIdentity();
        }

        private void ReloadSelectedProtocol()
        {
            // SingleOrDefault throws if two view models share the protocol. It yields null if none
            // matches, which turns every protocol-dependent Is*Enabled flag to false.
            selectedProtocol = App.GetInstance<IProtocolsService>().ViewModels.SingleOrDefault(p => p.Protocol == Host.Protocol);
            Notify(nameof(SelectedProtocol));
            LoginOptionsNative = new LoginOptions(Host.Protocol);
        }

        private void ReloadTimezone()
        {
            selectedTimeZone = Timezones.SingleOrDefault(t => Equals(t.TimeZone, Host.Timezone)) ?? Timezones.First();
            Notify(nameof(SelectedTimeZone));
        }

        private void ReloadX509Certificate()
        {
            // Certificates are listed from the keychain only when the protocol allows a client
            // certificate; otherwise the list is emptied. In both cases the selection is then
            // restored from the credentials.
            if (Host.Protocol.isCertificateConfigurable())
            {
                X509CertificateSelector.JavaCertificates.Source = (new KeychainX509KeyManager(Host.BackedHost)).list();
            }
            else
            {
                X509CertificateSelector.JavaCertificates.Source = Collections.emptyList();
            }
            X509CertificateSelector.SelectedCertificate = Host.Credentials.getCertificate();
        }

        private void SaveHost()
        {
            // A new bookmark is added as it is. An existing one has the edits copied back into its
            // source, and the bookmark collection is then told that the item changed.
            if (Host.Source == null)
            {
                App.GetInstance<IBookmarkService>().Bookmarks.Add(Host);
                return;
            }
            Host.ApplyValuesToSource();
            App.GetInstance<IBookmarkService>().Bookmarks.Source.collectionItemChanged(NativeHost);
        }

        private void X509CertificateSelector_SelectedCertificateChanged(string certificate)
        {
            // Stores the selected certificate in the host credentials. This handler is hooked up
            // when X509CertificateSelector is first read.
            Host.Credentials.setCertificate(certificate);
        }
    }
}
