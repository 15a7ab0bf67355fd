/*
 * Provides the texts of the new-download dialog from the "Download" table through
 * LocaleFactory.localizedString. Each getter falls back to its English literal if the lookup
 * throws. Localize(key) and Localize(key, values) cover other keys, the second one also applying
 * string.Format.
 */
namespace ch.iterate.mountainduck.windows.i18n
{
    /// <summary>
    /// Has no fields. The same "Cancel" key is also requested by several other classes, each from
    /// its own table.
    /// </summary>
    public class DownloadStrings
    {
        /// <summary>
        /// Cancel
        /// </summary>
        public static string Cancel
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Cancel", "Download");
                }
                catch
                {
                    return "Cancel";
                }
            }
        }

        /// <summary>
        /// Download
        /// </summary>
        public static string Download
        {
            get
            {
                try
                {
                    // Both the key and the table name are "Download" here.
                    return ch.cyberduck.core.LocaleFactory.localizedString("Download", "Download");
                }
                catch
                {
                    return "Download";
                }
            }
        }

        /// <summary>
        /// New Download
        /// </summary>
        public static string NewDownload
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("New Download", "Download");
                }
                catch
                {
                    return "New Download";
                }
            }
        }

        /// <summary>
        /// URL
        /// </summary>
        public static string URL
        {
            get
            {
                try
                {
                    // "URL" has no colon, so it is a different key from the "URL:" that
                    // ConnectionStrings requests.
                    return ch.cyberduck.core.LocaleFactory.localizedString("URL", "Download");
                }
                catch
                {
                    return "URL";
                }
            }
        }

        /// <summary>
        /// Returns the key when the lookup throws, so a key must be readable on its own.
        /// </summary>
        public static string Localize(string key)
        {
            try
            {
                return ch.cyberduck.core.LocaleFactory.localizedString(key, "Download");
            }
            catch
            {
                return key;
            }
        }

        /// <summary>
        /// Looks up the key, then formats it with the values. A FormatException from the formatting
        /// step is not caught.
        /// </summary>
        public static string Localize(string key, params string[] values)
        {
            var localized = Localize(key);

            return string.Format(localized, values);
        }
    }
}
