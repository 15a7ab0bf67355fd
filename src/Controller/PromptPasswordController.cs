/*
 * Asks the user for a vault passphrase in a modal window and returns it as vault credentials
 * together with the chosen save flag, moving to the UI thread when needed. Closing the window with
 * anything other than a true result throws LoginCanceledException.
 */
namespace ch.iterate.mountainduck.windows.Controller {
    using ch.cyberduck.core;
    using ch.cyberduck.core.exception;
    using ch.cyberduck.core.vault;
    using ch.iterate.mountainduck.windows.i18n;
    using ch.iterate.mountainduck.windows.Model;
    using ch.iterate.mountainduck.windows.ViewModels;
    using ch.iterate.mountainduck.windows.Views;
    using Ch.Cyberduck.Core.Vault;
    using System.Windows;

    public class PromptPasswordController : PasswordCallback {
        public Credentials prompt(Host host, string title, string reason, LoginOptions options) {
            if (!Application.Current.Dispatcher.CheckAccess()) {
                return Application.Current.Dispatcher.Invoke(() => this.prompt(host, title, reason, options));
            }
            Credentials credentials = new VaultCredentials();

            // The save flag from the options seeds both the credentials and the checkbox. The
            // user's final choice overwrites it after the dialog closes.
            credentials.setSaved(options.save());
            var window = new VaultWindow();
            var viewModel = (VaultViewModel)window.DataContext;
            viewModel.Title = string.Format("{0} - {1}", CredentialsStrings.Localize(title), BookmarkNameProvider.toString(host));
            viewModel.Reason = reason;
            viewModel.SavePassword = options.save();
            viewModel.Icon.Icon = options.icon();
            var result = window.ShowDialog();
            // check if user canceled the login
            if (!(result != null && (bool)result)) {
                throw new LoginCanceledException();
            }
            credentials.setPassword(viewModel.Passphrase);
            credentials.setSaved(viewModel.SavePassword);
            return credentials;
        }

        public PromptPasswordController() {
        }
    }
}
