// Stand-in for the storage library's update checker (ch.cyberduck.core.updater) and the Windows
// updater host (Ch.Cyberduck.Core.Sparkle). Plain stand-in: no feed is fetched and no update is
// ever found; each check is recorded in "update.check.last" and a timer repeats the check.
using System;
using System.IO;
using System.Security.Principal;
using ch.cyberduck.core;
using ch.cyberduck.core.notification;
using ch.cyberduck.core.preferences;
using org.apache.log4j;

namespace ch.cyberduck.core.updater
{
    public interface UpdateChecker
    {
        /// <summary>
        /// True when the user may install an update of the program.
        /// </summary>
        bool hasUpdatePrivileges();

        /// <summary>
        /// Looks for an update; a background check tells the user nothing unless one is found.
        /// </summary>
        void check(bool background);
    }

    public interface PeriodicUpdateChecker : UpdateChecker
    {
        void register();

        void unregister();
    }

    public static class PeriodicUpdateCheckerFactory
    {
        public static PeriodicUpdateChecker get(Controller controller) =>
            FactoryClass.create<PeriodicUpdateChecker>("updater", controller);
    }
}

namespace Ch.Cyberduck.Core.Sparkle
{
    using ch.cyberduck.core.updater;

    /// <summary>
    /// The callbacks the updater host calls before it installs an update: may the program shut
    /// down (non-zero for yes), and shut it down now.
    /// </summary>
    public static class WinSparkle
    {
        public delegate int win_sparkle_can_shutdown_callback_t();

        public delegate void win_sparkle_shutdown_request_callback_t();
    }

    /// <summary>
    /// Checks the feed named by "update.feed" ("update.feed.&lt;feed&gt;" holds its address). The
    /// stand-in fetches nothing and finds no update: a check records its time in
    /// "update.check.last" (milliseconds since 1970) and saves the preferences, and a check the
    /// user asked for reports that no update is available.
    /// </summary>
    public class WinSparklePeriodicUpdateChecker : PeriodicUpdateChecker
    {
        private static readonly Logger Log = Logger.getLogger(typeof(WinSparklePeriodicUpdateChecker).FullName);

        private readonly object sync = new object();
        private System.Timers.Timer timer;

        public WinSparklePeriodicUpdateChecker(ch.cyberduck.core.Controller controller)
        {
        }

        public static void SetCanShutdownCallback(WinSparkle.win_sparkle_can_shutdown_callback_t callback)
        {
        }

        public static void SetShutdownRequestCallback(WinSparkle.win_sparkle_shutdown_request_callback_t callback)
        {
        }

        public bool hasUpdatePrivileges()
        {
            using (var identity = WindowsIdentity.GetCurrent())
            {
                if (new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator))
                {
                    return true;
                }
            }
            var probe = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, $".update-{Guid.NewGuid():N}");
            try
            {
                File.WriteAllBytes(probe, new byte[0]);
                File.Delete(probe);
                return true;
            }
            catch (Exception e) when (e is UnauthorizedAccessException || e is IOException)
            {
                return false;
            }
        }

        public void check(bool background)
        {
            var preferences = PreferencesFactory.get();
            var feed = preferences.getProperty("update.feed");
            Log.info($"Checking {feed} feed {preferences.getProperty($"update.feed.{feed}")} for updates");
            preferences.setProperty("update.check.last", DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
            preferences.save();
            // No feed is read, so there is never an update to install and the shutdown callbacks
            // are not called.
            if (!background)
            {
                NotificationServiceFactory.get().notify(preferences.getProperty("application.name"),
                    LocaleFactory.localizedString("No update available", "Localizable"));
            }
        }

        public void register()
        {
            var seconds = PreferencesFactory.get().getLong("update.check.interval");
            if (seconds <= 0)
            {
                seconds = 86400;
            }
            lock (sync)
            {
                timer?.Dispose();
                timer = new System.Timers.Timer(Math.Min(seconds * 1000d, int.MaxValue)) {AutoReset = true};
                timer.Elapsed += (sender, args) =>
                {
                    try
                    {
                        check(true);
                    }
                    catch (Exception e)
                    {
                        Log.warn("Update check failed", e);
                    }
                };
                timer.Start();
            }
        }

        public void unregister()
        {
            lock (sync)
            {
                timer?.Stop();
                timer?.Dispose();
                timer = null;
            }
        }
    }
}
