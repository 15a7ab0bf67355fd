/*
 * Provides display strings from the "ServicesMenu" locale table, falling back to the English key
 * text when LocaleFactory throws; the two properties and the Localize pair follow the same
 * lookup-then-fallback pattern used for the other tables.
 */
using System;
using ch.cyberduck.core;

namespace ch.iterate.mountainduck.windows.i18n
{
    using System;
    using ch.cyberduck.core;

    public class ServicesMenuStrings
    {
        public static string CyberduckUpload
        {
            get
            {
                try
                {
                    // The key contains a slash and is used verbatim, so the table entry must match
                    // it exactly.
                    return LocaleFactory.localizedString("Cyberduck/Upload", "ServicesMenu");
                }
                catch (Exception)
                {
                    return "Cyberduck/Upload";
                }
            }
        }

        public static string UploadFileWithCyberduck
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Upload file with Cyberduck", "ServicesMenu");
                }
                catch (Exception)
                {
                    return "Upload file with Cyberduck";
                }
            }
        }

        public static string Localize(string key)
        {
            try
            {
                return LocaleFactory.localizedString(key, "ServicesMenu");
            }
            catch (Exception)
            {
                return key;
            }
        }

        public static string Localize(string key, params string[] values)
        {
            // Formatting uses the looked-up text, or the key itself if the lookup threw.
            var template = Localize(key);
            return string.Format(template, values);
        }
    }
}
