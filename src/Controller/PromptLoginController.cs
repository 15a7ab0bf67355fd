/*
 * Shows a modal login window so that a connection can ask the user for username, password, private
 * key and whether to save them, and then returns the edited credentials. Calls made off the UI
 * thread are marshalled to the WPF dispatcher and block until the dialog closes. The select method
 * returns the given file unchanged.
 */
namespace ch.iterate.mountainduck.windows.Controller {
    using ch.cyberduck.core;
    using ch.cyberduck.core.exception;
    using ch.iterate.mountainduck.windows.i18n;
    using ch.iterate.mountainduck.windows.Model;
    using ch.iterate.mountainduck.windows.ViewModels;
    using ch.iterate.mountainduck.windows.Views;
    using org.apache.log4j;
    using System.Windows;

    public class PromptLoginController : PromptPasswordController, LoginCallback, ConnectionCallback, PasswordCallback {
        private static readonly Logger Log = Logger.getLogger("PromptLoginController");

        public Credentials prompt(Host host, string username, string title, string reason, LoginOptions loginOptions) {
            // Dispatcher.Invoke is synchronous, so the calling thread waits for the dialog and
            // receives either its credentials or its LoginCanceledException.
            if (!Application.Current.Dispatcher.CheckAccess()) {
                return Application.Current.Dispatcher.Invoke(() => this.prompt(host, username, title, reason, loginOptions));
            }

            // The new credentials start with only the username that was passed in, so the
            // password, identity and saved flag copied into the view model come from this fresh
            // object.
            var credentials = new Credentials(username);

            var window = new LoginWindow();
            var viewModel = (LoginViewModel)window.DataContext;
            viewModel.Title = string.Format("{0} - {1}", CredentialsStrings.Localize(title), BookmarkNameProvider.toString(host));
            viewModel.Message = CredentialsStrings.Localize(reason);
            viewModel.Host = host;
            viewModel.Credentials = credentials;
            viewModel.LoginOptions.LoginOptionsNative = loginOptions;
            viewModel.Anonymous = credentials.isAnonymousLogin();
            viewModel.Username = credentials.getUsername();
            viewModel.Password = credentials.getPassword();
            viewModel.PrivateKeySelector.SelectedPrivateKey = credentials.getIdentity();
            viewModel.SavePassword = credentials.isSaved();
            viewModel.Invalidate();

            var result = window.ShowDialog();

            // check if user canceled the login
            if (result != null && (bool)result == false) {
                throw new LoginCanceledException();
            }

            // The edited values are written back into the same credentials object that is
            // returned. Username and password go through SafeString first.
            credentials.setUsername(Ch.Cyberduck.Core.Utils.SafeString(viewModel.Username));
            credentials.setPassword(Ch.Cyberduck.Core.Utils.SafeString(viewModel.Password));
            credentials.setIdentity(viewModel.PrivateKeySelector.SelectedPrivateKey);
            credentials.setSaved(viewModel.SavePassword);
            return credentials;
        }

        public Local select(Local l) {
            return l;
        }
    }
}
