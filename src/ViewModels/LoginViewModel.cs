/*
 * Holds the state of a login prompt: host, username, password, anonymous mode, localized title and
 * message, login options and private key choice. Toggling Anonymous swaps in the anonymous or
 * regular user name from preferences. Each new non-blank username tries to fill Password from the
 * stored password for the current host. Invalidate forces bindings to re-read all properties.
 */
using System;
using System.Linq;
using System.Windows.Input;
using ch.cyberduck.core;
using ch.cyberduck.core.local;
using ch.cyberduck.core.preferences;
using ch.cyberduck.core.sftp.openssh;
using ch.iterate.mountainduck.windows.i18n;
using ch.iterate.mountainduck.windows.Interop;
using ch.iterate.mountainduck.windows.Services.Interfaces;

namespace ch.iterate.mountainduck.windows.ViewModels
{
    public class LoginViewModel : NotifyBase
    {
        public bool AllowAnonymous => true;

        public bool AllowKeychain => true;

        /// <summary>
        /// Password and username input are disabled in anonymous mode, where preferences supply
        /// both values.
        /// </summary>
        public bool AllowPassword => !Anonymous;

        public bool AllowPKAuthentication => true;

        public bool AllowUsername => !Anonymous;

        public bool Anonymous
        {
            get
            {
                return anonymous;
            }
            set
            {
                // Returns early when the value is unchanged, so repeated sets leave the typed
                // credentials alone.
                if (!RaiseSetIfChanged(ref anonymous, value))
                    return;

                if (value)
                {
                    // In both branches Username is set before Password, so any password the
                    // Username setter finds in the store is replaced by the value assigned next.
                    Username = this.Preferences.getProperty("connection.login.anon.name");
                    Password = this.Preferences.getProperty("connection.login.anon.pass");
                }
                else
                {
                    Username = this.Preferences.getProperty("connection.login.name");
                    Password = string.Empty;
                }

                // NotifyAll also refreshes AllowPassword and AllowUsername, which depend on
                // anonymous but raise no change events of their own.
                NotifyAll();
            }
        }

        public Credentials Credentials { get; set; }

        public Host Host
        {
            get => host;
            set => RaiseSetIfChanged(ref host, value);
        }

        public JavaList<Local> JavaPrivateKeys { get; }

        public LoginOptionsViewModel LoginOptions => loginOptions ?? (loginOptions = new LoginOptionsViewModel());

        public LoginOptions LoginOptionsNative
        {
            get { return LoginOptions.LoginOptionsNative; }
            set { LoginOptions.LoginOptionsNative = value; }
        }

        public string Message
        {
            get
            {
                // A blank message shows as empty text, and any other message passes through
                // CredentialsStrings.Localize.
                if (string.IsNullOrWhiteSpace(message))
                    return "";

                return CredentialsStrings.Localize(message);
            }
            set => RaiseSetIfChanged(ref message, value);
        }

        public ICommand OpenPathLink => openPathLink ?? (openPathLink = new Command(() => { App.GetInstance<BrowserLauncher>().open(Message); }, () => Message.StartsWith(Scheme.http.name())));

        public string Password
        {
            get { return password; }
            set => RaiseSetIfChanged(ref password, value);
        }

        public PrivateKeySelector PrivateKeySelector { get; } = new PrivateKeySelector();

        public DerivedCyberduckCollection<Local, PrivateKeyViewModel> PrivateKeys { get; }

        /// <summary>
        /// Host?. makes a missing host compare against a null protocol instead of throwing.
        /// </summary>
        public ProtocolViewModel Protocol => App.GetInstance<IProtocolsService>().ViewModels.SingleOrDefault(v => v.Protocol == Host?.getProtocol());

        public bool SavePassword
        {
            get { return savePassword; }
            set { RaiseSetIfChanged(ref savePassword, value); }
        }

        public string Title
        {
            get
            {
                if (string.IsNullOrWhiteSpace(title))
                    return "";

                return CredentialsStrings.Localize(title);
            }
            set => RaiseSetIfChanged(ref title, value);
        }

        public string Username
        {
            get
            {
                return username;
            }
            set
            {
                if (!RaiseSetIfChanged(ref username, value))
                    return;

                if (!string.IsNullOrWhiteSpace(value))
                {
                    // Queries the password store by scheme, port, hostname and the new username,
                    // which dereferences Host, so Host must be set before a non-blank username.
                    var password = App.GetInstance<HostPasswordStore>().getPassword(Host.getProtocol().getScheme(), Host.getPort(), Host.getHostname(), value);
                    // A blank stored password leaves whatever Password already holds.
                    if (!string.IsNullOrWhiteSpace(password))
                        Password = password;
                }
            }
        }

        public void Invalidate()
        {
            NotifyAll();
        }

        private bool anonymous;
        private bool hasKeychain;
        private bool hasPassword;
        private bool hasPublicKey;
        private bool hasUser;
        private Host host;
        private LoginOptionsViewModel loginOptions;
        private string message;
        private ICommand openPathLink;
        private string password;
        private bool savePassword;
        private string title;
        private string username;
    }
}
