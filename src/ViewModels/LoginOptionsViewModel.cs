/*
 * Exposes a LoginOptions object as bindable flags and placeholder texts, each read through a
 * LoginOptionsWrapper created on first access. Assigning LoginOptionsNative replaces the wrapper's
 * Source. The wrapper is given a callback that calls NotifyAll, so when it fires, bindings re-read
 * every derived property.
 */
using ch.cyberduck.core;
using ch.iterate.mountainduck.windows.Interop;

namespace ch.iterate.mountainduck.windows.ViewModels
{
    public class LoginOptionsViewModel : NotifyBase
    {
        public bool IsAnonymousEnabled => LoginOptions.Anonymous;
        public bool IsKeychainEnabled => LoginOptions.Keychain;
        public bool IsPasswordEnabled => LoginOptions.Password;
        public bool IsPKAuthenticationEnabled => LoginOptions.PublicKey;
        public bool IsUsernameEnabled => LoginOptions.User;

        public LoginOptionsWrapper LoginOptions => loginOptions ?? (loginOptions = new LoginOptionsWrapper(null, () => { NotifyAll(); }));

        public LoginOptions LoginOptionsNative
        {
            get { return LoginOptions.Source; }
            set { LoginOptions.Source = value; }
        }

        public string PasswordPlaceholder => LoginOptions.PasswordPlaceholder;

        public string UsernamePlaceholder => LoginOptions.UsernamePlaceholder;

        private LoginOptionsWrapper loginOptions;
    }
}
