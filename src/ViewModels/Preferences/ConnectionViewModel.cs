/*
 * Backs a connection preferences page. The constructor seeds three toggles, and each setter writes
 * its toggle back to the shared preferences instance from App.GetInstance. Debug logging is
 * different: its state is read from the root log4j logger's level, and applying it both updates
 * the "logging" preference and changes the live logger level. Two commands open the system
 * Internet Options panel and reveal the application log file.
 */
using ch.cyberduck.core.local;
using ch.cyberduck.core.preferences;
using org.apache.log4j;

namespace ch.iterate.mountainduck.windows.ViewModels.Preferences {
    public class ConnectionViewModel : NotifyBase
    {
        public ConnectionViewModel()
        {
            // Assigning through the setters rather than the backing fields sends the initial
            // values down the same write path as user edits.
            UseSystemProxy = App.GetInstance<ch.cyberduck.core.preferences.Preferences>().getBoolean("connection.proxy.enable");
            EnableCache = App.GetInstance<ch.cyberduck.core.preferences.Preferences>().getBoolean("fs.buffer.enable");
            DebugLogging = GetDebugLoggingPreference();
        }

        private Command changeSettingsCommand;
        public Command ChangeSettingsCommand
        {
            // Created on first read and cached by the ?? assignment; it runs rundll32 to open the
            // Internet Options control panel at the tab given by the trailing index.
            get { return changeSettingsCommand ?? (changeSettingsCommand = new Command(() => { ApplicationLauncherFactory.get().open(new Application("rundll32.exe"), "shell32.dll,Control_RunDLL inetcpl.cpl,,4");})); }
        }

        private bool debugLogging;
        public bool DebugLogging
        {
            get { return debugLogging; }
            set
            {
                // Applied when RaiseSetIfChanged returns true, or otherwise when WouldChange
                // reports a difference against the live logger level, so the logger is brought in
                // line even if the field already held value.
                if (RaiseSetIfChanged(ref debugLogging, value))
                {
                    ApplyDebugLogging(value);
                }
                else if (WouldChange(GetDebugLoggingPreference(), value))
                {
                    ApplyDebugLogging(value);
                }
            }
        }

        private bool enableCache;
        public bool EnableCache
        {
            get { return enableCache; }
            set
            {
                if (RaiseSetIfChanged(ref enableCache, value))
                {
                    App.GetInstance<ch.cyberduck.core.preferences.Preferences>().setProperty("fs.buffer.enable", value);
                }
                else if (WouldChange(App.GetInstance<ch.cyberduck.core.preferences.Preferences>().getBoolean("fs.buffer.enable"), value))
                {
                    App.GetInstance<ch.cyberduck.core.preferences.Preferences>().setProperty("fs.buffer.enable", value);
                }
            }
        }

        private Command showLogCommand;
        public Command ShowLogCommand => showLogCommand ?? (showLogCommand = new Command(() => {
                // The log path is the support directory plus the application name with spaces
                // removed, e.g. a name of "My App" gives "MyApp.log".
                ch.cyberduck.core.Local local = ch.cyberduck.core.LocalFactory.get(SupportDirectoryFinderFactory.get().find(), $"{App.GetInstance<ch.cyberduck.core.preferences.Preferences>().getProperty("application.name").Replace(" ", "")}.log");
                RevealServiceFactory.get().reveal(local);
            }));

        private bool useSystemProxy = false;
        public bool UseSystemProxy
        {
            get { return useSystemProxy; }
            set
            {
                if (RaiseSetIfChanged(ref useSystemProxy, value))
                {
                    App.GetInstance<ch.cyberduck.core.preferences.Preferences>().setProperty("connection.proxy.enable", value);
                }
                else if (WouldChange(App.GetInstance<ch.cyberduck.core.preferences.Preferences>().getBoolean("connection.proxy.enable"), value))
                {
                    App.GetInstance<ch.cyberduck.core.preferences.Preferences>().setProperty("connection.proxy.enable", value);
                }
            }
        }

        /// <summary>
        /// Sets or removes the "logging" preference, then changes the root logger level at once;
        /// switching off always lands on WARN, not on the level in force before.
        /// </summary>
        private static void ApplyDebugLogging(bool value)
        {
            if (value)
            {
                App.GetInstance<ch.cyberduck.core.preferences.Preferences>().setProperty("logging", "debug");
            }
            else
            {
                App.GetInstance<ch.cyberduck.core.preferences.Preferences>().deleteProperty("logging");
            }
            Logger.getRootLogger().setLevel(value ? Level.DEBUG : Level.WARN);
        }

        private static bool GetDebugLoggingPreference()
        {
            // Only an exact DEBUG level counts as on; any other level reads as false.
            return Level.DEBUG.Equals(Logger.getRootLogger().getLevel());
        }
    }
}
