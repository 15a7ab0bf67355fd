/*
 * Provides the texts of the new-folder and region-choice dialogs from the "Folder" table through
 * LocaleFactory.localizedString. Each getter returns its English literal when the lookup throws.
 * None of the property texts contains a placeholder. Localize(key) and Localize(key, values) give
 * the same lookup for arbitrary keys, the second one adding string.Format.
 */
namespace ch.iterate.mountainduck.windows.i18n
{
    /// <summary>
    /// Has no fields; each property read repeats the lookup against the "Folder" table.
    /// </summary>
    public class FolderStrings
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
                    return ch.cyberduck.core.LocaleFactory.localizedString("Cancel", "Folder");
                }
                catch
                {
                    return "Cancel";
                }
            }
        }

        /// <summary>
        /// Create
        /// </summary>
        public static string Create
        {
            get
            {
                try
                {
                    // The "Create" key is also requested by FileStrings, but from the "File"
                    // table, so the two results come from separate lookups.
                    return ch.cyberduck.core.LocaleFactory.localizedString("Create", "Folder");
                }
                catch
                {
                    return "Create";
                }
            }
        }

        /// <summary>
        /// Create new folder
        /// </summary>
        public static string CreateNewFolder
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Create new folder", "Folder");
                }
                catch
                {
                    return "Create new folder";
                }
            }
        }

        /// <summary>
        /// Enter the name for the new folder
        /// </summary>
        public static string EnterTheNameForTheNewFolder
        {
            get
            {
                try
                {
                    // This prompt differs from the "File" one by its last word, so the two are
                    // distinct keys.
                    return ch.cyberduck.core.LocaleFactory.localizedString("Enter the name for the new folder", "Folder");
                }
                catch
                {
                    return "Enter the name for the new folder";
                }
            }
        }

        /// <summary>
        /// Select the region for the new folder
        /// </summary>
        public static string SelectTheRegionForTheNewFolder
        {
            get
            {
                try
                {
                    // The region prompt and the "Choose Region" label are separate keys, each with
                    // its own fallback.
                    return ch.cyberduck.core.LocaleFactory.localizedString("Select the region for the new folder", "Folder");
                }
                catch
                {
                    return "Select the region for the new folder";
                }
            }
        }

        /// <summary>
        /// New Folder
        /// </summary>
        public static string NewFolder
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("New Folder", "Folder");
                }
                catch
                {
                    return "New Folder";
                }
            }
        }

        /// <summary>
        /// Choose Region
        /// </summary>
        public static string ChooseRegion
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Choose Region", "Folder");
                }
                catch
                {
                    return "Choose Region";
                }
            }
        }

        /// <summary>
        /// Returns the "Folder" table entry for the key, or the key itself if the lookup throws.
        /// </summary>
        public static string Localize(string key)
        {
            try
            {
                return ch.cyberduck.core.LocaleFactory.localizedString(key, "Folder");
            }
            catch
            {
                return key;
            }
        }

        /// <summary>
        /// Looks up the key, then formats it with the values. Texts without placeholders come back
        /// unchanged, and unused values are ignored.
        /// </summary>
        public static string Localize(string key, params string[] values)
        {
            var localized = Localize(key);

            // Not guarded: a text with {0} and no values, or an unmatched brace, throws
            // FormatException to the caller.
            return string.Format(localized, values);
        }
    }
}
