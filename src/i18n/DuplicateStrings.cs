/*
 * Provides the texts of the duplicate-file dialog from the "Duplicate" table through
 * LocaleFactory.localizedString. On any lookup exception, each getter falls back to its English
 * literal. Several keys, such as "Edit" and "Enter the name for the new file", are also requested
 * by FileStrings from the "File" table, and the two tables are looked up separately. Localize(key)
 * and Localize(key, values) give the same lookup for arbitrary keys, the second one also applying
 * string.Format.
 */
namespace ch.iterate.mountainduck.windows.i18n
{
    /// <summary>
    /// Has no fields; each property read repeats the lookup.
    /// </summary>
    public class DuplicateStrings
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
                    return ch.cyberduck.core.LocaleFactory.localizedString("Cancel", "Duplicate");
                }
                catch
                {
                    return "Cancel";
                }
            }
        }

        /// <summary>
        /// Duplicate
        /// </summary>
        public static string Duplicate
        {
            get
            {
                try
                {
                    // Both the key and the table name are "Duplicate".
                    return ch.cyberduck.core.LocaleFactory.localizedString("Duplicate", "Duplicate");
                }
                catch
                {
                    return "Duplicate";
                }
            }
        }

        /// <summary>
        /// Duplicate File
        /// </summary>
        public static string DuplicateFile
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Duplicate File", "Duplicate");
                }
                catch
                {
                    return "Duplicate File";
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
                    return ch.cyberduck.core.LocaleFactory.localizedString("Edit", "Duplicate");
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
                    // This is the same literal that FileStrings requests, but from the "Duplicate"
                    // table, so the two results can come from different entries.
                    return ch.cyberduck.core.LocaleFactory.localizedString("Enter the name for the new file", "Duplicate");
                }
                catch
                {
                    return "Enter the name for the new file";
                }
            }
        }

        /// <summary>
        /// A file with the same name already exists. Do you want to replace the existing file?
        /// </summary>
        public static string AFileWithTheSameNameAlreadyExistsDoYouWantToReplaceTheExistingFile
        {
            get
            {
                try
                {
                    // The whole question, including the period and question mark, is the key.
                    return ch.cyberduck.core.LocaleFactory.localizedString("A file with the same name already exists. Do you want to replace the existing file?", "Duplicate");
                }
                catch
                {
                    // The fallback is the same question in English, so the dialog still asks it
                    // when the lookup fails.
                    return "A file with the same name already exists. Do you want to replace the existing file?";
                }
            }
        }

        /// <summary>
        /// Do you want to move the selected files?
        /// </summary>
        public static string DoYouWantToMoveTheSelectedFiles
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Do you want to move the selected files?", "Duplicate");
                }
                catch
                {
                    return "Do you want to move the selected files?";
                }
            }
        }

        /// <summary>
        /// Returns the "Duplicate" table entry for the key, or the key itself if the lookup throws.
        /// </summary>
        public static string Localize(string key)
        {
            try
            {
                return ch.cyberduck.core.LocaleFactory.localizedString(key, "Duplicate");
            }
            catch
            {
                return key;
            }
        }

        /// <summary>
        /// Looks up the key, then formats it. Since no property text here has a placeholder, values
        /// passed with these keys leave the text unchanged.
        /// </summary>
        public static string Localize(string key, params string[] values)
        {
            var localized = Localize(key);

            // Formatting is not guarded, so an unmatched brace in the looked-up text throws
            // FormatException.
            return string.Format(localized, values);
        }
    }
}
