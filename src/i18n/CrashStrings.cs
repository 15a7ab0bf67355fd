/*
 * Looks up the texts for the crash-report prompt in the "Crash" table through
 * LocaleFactory.localizedString. If the lookup throws, each getter falls back to its English
 * literal. Localize(key) offers the same lookup-or-key behaviour for any key, and Localize(key,
 * values) adds a string.Format step.
 */
namespace ch.iterate.mountainduck.windows.i18n
{
    /// <summary>
    /// Has no fields; every property read repeats the lookup.
    /// </summary>
    public class CrashStrings
    {
        /// <summary>
        /// Do you want to report the last crash?
        /// </summary>
        public static string DoYouWantToReportTheLastCrash
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Do you want to report the last crash?", "Crash");
                }
                catch
                {
                    // Any exception from the lookup ends here, and the English question is
                    // returned.
                    return "Do you want to report the last crash?";
                }
            }
        }

        /// <summary>
        /// The application %@ has recently crashed. To help improve it, you can send the crash log to the author.
        /// </summary>
        public static string TheApplicationHasRecentlyCrashedToHelpImproveItYouCanSendTheCrashLogToTheAuthor
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("The application %@ has recently crashed. To help improve it, you can send the crash log to the author.", "Crash");
                }
                catch
                {
                    return "The application %@ has recently crashed. To help improve it, you can send the crash log to the author.";
                }
            }
        }

        /// <summary>
        /// Send
        /// </summary>
        public static string Send
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Send", "Crash");
                }
                catch
                {
                    return "Send";
                }
            }
        }

        /// <summary>
        /// Don't Send
        /// </summary>
        public static string DontSend
        {
            get
            {
                try
                {
                    // The apostrophe is a plain character in the key, so the key must match it
                    // exactly for the lookup to find an entry.
                    return ch.cyberduck.core.LocaleFactory.localizedString("Don't Send", "Crash");
                }
                catch
                {
                    return "Don't Send";
                }
            }
        }

        /// <summary>
        /// Returns the lookup result for the key in the "Crash" table, or the key itself if the
        /// lookup throws.
        /// </summary>
        public static string Localize(string key)
        {
            try
            {
                return ch.cyberduck.core.LocaleFactory.localizedString(key, "Crash");
            }
            catch
            {
                return key;
            }
        }

        /// <summary>
        /// Calls Localize(key) first and then formats the result. Only the formatting step can
        /// throw from here.
        /// </summary>
        public static string Localize(string key, params string[] values)
        {
            var localized = Localize(key);

            return string.Format(localized, values);
        }
    }
}
