/*
 * Returns dialog prompt labels from the "Prompt" localization table, falling back to the English
 * key text whenever the lookup throws. The Localize overloads give the same lookup for arbitrary
 * keys and optional String.Format arguments.
 */
using System;
using ch.cyberduck.core;

namespace ch.iterate.mountainduck.windows.i18n {
    public class PromptStrings {
        /// <summary>
        ///  Continue
        /// </summary>
        public static String Continue
        {
            get { try { return LocaleFactory.localizedString("Continue", "Prompt"); } catch { return "Continue"; } }
        }

        /// <summary>
        ///  Cancel
        /// </summary>
        public static String Cancel
        {
            get { try { return LocaleFactory.localizedString("Cancel", "Prompt"); } catch { return "Cancel"; } }
        }

        /// <summary>
        ///  Details
        /// </summary>
        public static String Details
        {
            get { try { return LocaleFactory.localizedString("Details", "Prompt"); } catch { return "Details"; } }
        }

        /// <summary>
        ///  Local File:
        /// </summary>
        public static String LocalFile
        {
            get { try { return LocaleFactory.localizedString("Local File:", "Prompt"); } catch { return "Local File:"; } }
        }

        /// <summary>
        ///  Remote File:
        /// </summary>
        public static String RemoteFile
        {
            get { try { return LocaleFactory.localizedString("Remote File:", "Prompt"); } catch { return "Remote File:"; } }
        }

        /// <summary>
        /// Returns the key unchanged if the "Prompt" table lookup throws.
        /// </summary>
        public static String Localize(String key) {
            try {
                return LocaleFactory.localizedString(key, "Prompt");
            }
            catch {
                return key;
            }
        }

        /// <summary>
        /// Formats the translated text with the values. A format string that refers to more
        /// arguments than are passed throws from String.Format.
        /// </summary>
        public static String Localize(String key, params String[] values) {
            return String.Format(Localize(key), values);
        }
    }
}
