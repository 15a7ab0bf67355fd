/*
 * Provides the texts of the new-file and symbolic-link dialogs from the "File" table through
 * LocaleFactory.localizedString. Each getter falls back to its English literal if the lookup
 * throws. One prompt contains a {0} that the getter returns unfilled. Localize(key) and
 * Localize(key, values) give the same lookup for arbitrary keys, the second one adding
 * string.Format.
 */
namespace ch.iterate.mountainduck.windows.i18n
{
    /// <summary>
    /// Has no fields. "Edit" and "Enter the name for the new file" are also requested by
    /// DuplicateStrings, but from the "Duplicate" table.
    /// </summary>
    public class FileStrings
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
                    return ch.cyberduck.core.LocaleFactory.localizedString("Cancel", "File");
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
                    // The "Create" key is also requested by FolderStrings from the "Folder" table.
                    // The two are separate lookups.
                    return ch.cyberduck.core.LocaleFactory.localizedString("Create", "File");
                }
                catch
                {
                    return "Create";
                }
            }
        }

        /// <summary>
        /// Create new file
        /// </summary>
        public static string CreateNewFile
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Create new file", "File");
                }
                catch
                {
                    return "Create new file";
                }
            }
        }

        /// <summary>
        /// Edit
        /// </summary>
        public static string Edit
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Edit", "File");
                }
                catch
                {
                    return "Edit";
                }
            }
        }

        /// <summary>
        /// Enter the name for the new file
        /// </summary>
        public static string EnterTheNameForTheNewFile
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Enter the name for the new file", "File");
                }
                catch
                {
                    // On any lookup exception, the English prompt is returned as is.
                    return "Enter the name for the new file";
                }
            }
        }

        /// <summary>
        /// New File
        /// </summary>
        public static string NewFile
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("New File", "File");
                }
                catch
                {
                    return "New File";
                }
            }
        }

        /// <summary>
        /// Enter the name for the new symbolic link for {0}
        /// </summary>
        public static string EnterTheNameForTheNewSymbolicLinkForP1
        {
            get
            {
                try
                {
                    // Fill {0} before showing the prompt. With "notes.txt", string.Format gives
                    // "Enter the name for the new symbolic link for notes.txt".
                    return ch.cyberduck.core.LocaleFactory.localizedString("Enter the name for the new symbolic link for {0}", "File");
                }
                catch
                {
                    // The fallback still holds {0}, so the caller formats it whichever branch ran.
                    return "Enter the name for the new symbolic link for {0}";
                }
            }
        }

        /// <summary>
        /// Returns the "File" table entry for the key, or the key itself if the lookup throws.
        /// </summary>
        public static string Localize(string key)
        {
            try
            {
                return ch.cyberduck.core.LocaleFactory.localizedString(key, "File");
            }
            catch
            {
                return key;
            }
        }

        /// <summary>
        /// Looks up the key, then formats it with the values. FormatException from the formatting
        /// step is not caught.
        /// </summary>
        public static string Localize(string key, params string[] values)
        {
            var localized = Localize(key);

            // For example, Localize("Enter the name for the new symbolic link for {0}", "a")
            // returns the prompt ending in "for a" when the English text is in use.
            return string.Format(localized, values);
        }
    }
}
