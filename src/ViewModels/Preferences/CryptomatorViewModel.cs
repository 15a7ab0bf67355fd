/*
 * Exposes Cryptomator preferences: Enabled reports the stored "cryptomator.enable" flag, and
 * AutoDetect mirrors "cryptomator.vault.autodetect", seeded in the constructor and written back
 * from its setter.
 */
using ch.cyberduck.core.preferences;

namespace ch.iterate.mountainduck.windows.ViewModels.Preferences {
    public class CryptomatorViewModel : NotifyBase
    {
        /// <summary>
        /// Read from preferences on every get and never raised as changed here, so a binding sees a
        /// new value only when it re-reads.
        /// </summary>
        public bool Enabled => App.GetInstance<ch.cyberduck.core.preferences.Preferences>().getBoolean("cryptomator.enable");

        public CryptomatorViewModel()
        {
            AutoDetect = App.GetInstance<ch.cyberduck.core.preferences.Preferences>().getBoolean("cryptomator.vault.autodetect");
        }

        private bool autodetect;
        public bool AutoDetect
        {
            get { return autodetect; }
            set
            {
                if (RaiseSetIfChanged(ref autodetect, value))
                {
                    App.GetInstance<ch.cyberduck.core.preferences.Preferences>().setProperty("cryptomator.vault.autodetect", value);
                }
                else if (WouldChange(App.GetInstance<ch.cyberduck.core.preferences.Preferences>().getBoolean("cryptomator.vault.autodetect"), value))
                {
                    App.GetInstance<ch.cyberduck.core.preferences.Preferences>().setProperty("cryptomator.vault.autodetect", value);
                }
            }
        }
    }
}
