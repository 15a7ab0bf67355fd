/*
 * Mirrors the "browser.serialize" and "connection.login.keychain" boolean preferences as bindable
 * properties: the constructor loads both through their setters, and each setter writes back to the
 * shared preferences instance.
 */
using ch.cyberduck.core.preferences;

namespace ch.iterate.mountainduck.windows.ViewModels.Preferences {
    public class GeneralViewModel : NotifyBase
    {
        public GeneralViewModel()
        {
            SaveWorkspace = App.GetInstance<ch.cyberduck.core.preferences.Preferences>().getBoolean("browser.serialize");
            UseKeychain = App.GetInstance<ch.cyberduck.core.preferences.Preferences>().getBoolean("connection.login.keychain");
        }

        private bool saveWorkspace;
        public bool SaveWorkspace
        {
            get { return saveWorkspace; }
            set
            {
                // Written when RaiseSetIfChanged returns true, or else when WouldChange reports
                // that the stored preference differs from value, so the store is rewritten even if
                // the field already matched.
                if (RaiseSetIfChanged(ref saveWorkspace, value))
                {
                    App.GetInstance<ch.cyberduck.core.preferences.Preferences>().setProperty("browser.serialize", value);
                }
                else if (WouldChange(App.GetInstance<ch.cyberduck.core.preferences.Preferences>().getBoolean("browser.serialize"), value))
                {
                    App.GetInstance<ch.cyberduck.core.preferences.Preferences>().setProperty("browser.serialize", value);
                }
            }
        }

        private bool useKeychain;
        public bool UseKeychain
        {
            get { return useKeychain; }
            set
            {
                // Same two-step check as SaveWorkspace, against "connection.login.keychain".
                if (RaiseSetIfChanged(ref useKeychain, value))
                {
                    App.GetInstance<ch.cyberduck.core.preferences.Preferences>().setProperty("connection.login.keychain", value);
                }
                else if (WouldChange(App.GetInstance<ch.cyberduck.core.preferences.Preferences>().getBoolean("connection.login.keychain"), value))
                {
                    App.GetInstance<ch.cyberduck.core.preferences.Preferences>().setProperty("connection.login.keychain", value);
                }
            }
        }
    }
}
