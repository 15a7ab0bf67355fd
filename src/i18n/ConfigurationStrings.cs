/*
 * Supplies texts for the "Configuration" table by asking LocaleFactory.localizedString to
 * translate each English literal. Each property getter sends its own literal as the key, along
 * with the table name. If the lookup throws, the getter returns that same literal, so no exception
 * leaves a getter. Localize(key) does the same lookup for any key, and Localize(key, values) runs
 * string.Format over its result. Three of the texts contain a {0} placeholder, which the getters
 * return unfilled.
 */
namespace ch.iterate.mountainduck.windows.i18n
{
    /// <summary>
    /// Has no fields, so nothing is cached and every property read repeats the lookup.
    /// </summary>
    public class ConfigurationStrings
    {
        /// <summary>
        /// Set Cyberduck as default application for FTP and SFTP locations?
        /// </summary>
        public static string SetCyberduckAsDefaultApplicationForFTPAndSFTPLocations
        {
            get
            {
                // The lookup key and the fallback in the catch are the same literal. Change both
                // together, or the text shown when the lookup fails will no longer match the key
                // that was requested.
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Set Cyberduck as default application for FTP and SFTP locations?", "Configuration");
                }
                catch
                {
                    // The bare catch takes an exception of any type from the lookup and returns
                    // the English text, so the caller gets untranslated text instead of an error.
                    return "Set Cyberduck as default application for FTP and SFTP locations?";
                }
            }
        }

        /// <summary>
        /// As the default application, Cyberduck will open when you click on FTP or SFTP links in other applications, such as your web browser. You can change this setting in the Preferences later.
        /// </summary>
        public static string AsTheDefaultApplicationCyberduckWillOpenWhenYouClickOnFTPOrSFTPLinksInOtherApplicationsSuchAsYourWebBrowserYouCanChangeThisSettingInThePreferencesLater
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("As the default application, Cyberduck will open when you click on FTP or SFTP links in other applications, such as your web browser. You can change this setting in the Preferences later.", "Configuration");
                }
                catch
                {
                    return "As the default application, Cyberduck will open when you click on FTP or SFTP links in other applications, such as your web browser. You can change this setting in the Preferences later.";
                }
            }
        }

        /// <summary>
        /// Change
        /// </summary>
        public static string Change
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Change", "Configuration");
                }
                catch
                {
                    return "Change";
                }
            }
        }

        /// <summary>
        /// Don't ask again
        /// </summary>
        public static string DontAskAgain
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Don't ask again", "Configuration");
                }
                catch
                {
                    return "Don't ask again";
                }
            }
        }

        /// <summary>
        /// Cancel
        /// </summary>
        public static string Cancel
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Cancel", "Configuration");
                }
                catch
                {
                    return "Cancel";
                }
            }
        }

        /// <summary>
        /// Import
        /// </summary>
        public static string Import
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Import", "Configuration");
                }
                catch
                {
                    return "Import";
                }
            }
        }

        /// <summary>
        /// Import {0} Bookmarks
        /// </summary>
        public static string ImportP1Bookmarks
        {
            get
            {
                // The result still holds {0}, and the caller has to fill it. For example,
                // string.Format(ImportP1Bookmarks, "12") gives "Import 12 Bookmarks" when the
                // fallback text is in use.
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Import {0} Bookmarks", "Configuration");
                }
                catch
                {
                    return "Import {0} Bookmarks";
                }
            }
        }

        /// <summary>
        /// {0} bookmarks found. Do you want to add these to your bookmarks?
        /// </summary>
        public static string P1BookmarksFoundDoYouWantToAddTheseToYourBookmarks
        {
            get
            {
                // With a value of "3", string.Format gives "3 bookmarks found. Do you want to add
                // these to your bookmarks?". Formatting with no value at all throws
                // FormatException, because index 0 has no argument.
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("{0} bookmarks found. Do you want to add these to your bookmarks?", "Configuration");
                }
                catch
                {
                    return "{0} bookmarks found. Do you want to add these to your bookmarks?";
                }
            }
        }

        /// <summary>
        /// Imported from {0}
        /// </summary>
        public static string ImportedFromP1
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Imported from {0}", "Configuration");
                }
                catch
                {
                    return "Imported from {0}";
                }
            }
        }

        /// <summary>
        /// Looks up an arbitrary key in the "Configuration" table, and the key does not have to
        /// match any property here. If the lookup throws, the key itself is returned, so every key
        /// also serves as its own fallback text.
        /// </summary>
        public static string Localize(string key)
        {
            try
            {
                return ch.cyberduck.core.LocaleFactory.localizedString(key, "Configuration");
            }
            catch
            {
                return key;
            }
        }

        /// <summary>
        /// Looks up the text first, then formats it with the values as its arguments. For example,
        /// Localize("Import {0} Bookmarks", "5") returns "Import 5 Bookmarks" when the English text
        /// is in use.
        /// </summary>
        public static string Localize(string key, params string[] values)
        {
            var localized = Localize(key);

            // Formatting sits outside any try. A placeholder index beyond the supplied values, or
            // a lone brace in the text, throws FormatException to the caller. Values beyond the
            // highest index are ignored.
            return string.Format(localized, values);
        }
    }
}
