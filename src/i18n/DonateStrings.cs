/*
 * Provides the texts of the donation prompt from the "Donate" table through
 * LocaleFactory.localizedString. Each getter returns its English literal when the lookup throws.
 * None of the property texts contains a {n} placeholder. Localize(key) and Localize(key, values)
 * give the same lookup for arbitrary keys, the second one adding string.Format.
 */
namespace ch.iterate.mountainduck.windows.i18n
{
    /// <summary>
    /// Has no fields; every read repeats the lookup.
    /// </summary>
    public class DonateStrings
    {
        /// <summary>
        /// Please Donate
        /// </summary>
        public static string PleaseDonate
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Please Donate", "Donate");
                }
                catch
                {
                    return "Please Donate";
                }
            }
        }

        /// <summary>
        /// Donate
        /// </summary>
        public static string Donate
        {
            get
            {
                try
                {
                    // Here the key and the table name are both "Donate". The first argument is the
                    // text being looked up and the second names the table.
                    return ch.cyberduck.core.LocaleFactory.localizedString("Donate", "Donate");
                }
                catch
                {
                    return "Donate";
                }
            }
        }

        /// <summary>
        /// This is free software, but it still costs money to write, support, and distribute it. If you enjoy using it, please consider a donation to the authors of this software. It will help to make Cyberduck even better!
        /// </summary>
        public static string ThisIsFreeSoftwareButItStillCostsMoneyToWriteSupportAndDistributeItIfYouEnjoyUsingItPleaseConsiderADonationToTheAuthorsOfThisSoftwareItWillHelpToMakeCyberduckEvenBetter
        {
            get
            {
                try
                {
                    // The whole sentence, punctuation included, is the key. Editing even a comma
                    // makes this a different lookup than any translation keyed on the old text.
                    return ch.cyberduck.core.LocaleFactory.localizedString("This is free software, but it still costs money to write, support, and distribute it. If you enjoy using it, please consider a donation to the authors of this software. It will help to make Cyberduck even better!", "Donate");
                }
                catch
                {
                    // On any exception, the full English sentence is returned as is.
                    return "This is free software, but it still costs money to write, support, and distribute it. If you enjoy using it, please consider a donation to the authors of this software. It will help to make Cyberduck even better!";
                }
            }
        }

        /// <summary>
        /// As a contributor to Cyberduck, you receive a registration key that disables this prompt.
        /// </summary>
        public static string AsAContributorToCyberduckYouReceiveARegistrationKeyThatDisablesThisPrompt
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("As a contributor to Cyberduck, you receive a registration key that disables this prompt.", "Donate");
                }
                catch
                {
                    return "As a contributor to Cyberduck, you receive a registration key that disables this prompt.";
                }
            }
        }

        /// <summary>
        /// Thank you for using Cyberduck!
        /// </summary>
        public static string ThankYouForUsingCyberduck
        {
            get
            {
                try
                {
                    // The exclamation mark belongs to the key, so a caller cannot look this text
                    // up without it.
                    return ch.cyberduck.core.LocaleFactory.localizedString("Thank you for using Cyberduck!", "Donate");
                }
                catch
                {
                    return "Thank you for using Cyberduck!";
                }
            }
        }

        /// <summary>
        /// Later
        /// </summary>
        public static string Later
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Later", "Donate");
                }
                catch
                {
                    return "Later";
                }
            }
        }

        /// <summary>
        /// Don't show again for this version
        /// </summary>
        public static string DontShowAgainForThisVersion
        {
            get
            {
                try
                {
                    // Differs from CredentialsStrings.DontShowAgain in both key and table, so the
                    // two are separate lookups.
                    return ch.cyberduck.core.LocaleFactory.localizedString("Don't show again for this version", "Donate");
                }
                catch
                {
                    return "Don't show again for this version";
                }
            }
        }

        /// <summary>
        /// Registration Key
        /// </summary>
        public static string RegistrationKey
        {
            get
            {
                try
                {
                    // A plain label with no placeholder; the fallback matches it.
                    return ch.cyberduck.core.LocaleFactory.localizedString("Registration Key", "Donate");
                }
                catch
                {
                    return "Registration Key";
                }
            }
        }

        /// <summary>
        /// Buy in Windows Store
        /// </summary>
        public static string BuyInWindowsStore
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Buy in Windows Store", "Donate");
                }
                catch
                {
                    return "Buy in Windows Store";
                }
            }
        }

        /// <summary>
        /// Buy in Mac App Store
        /// </summary>
        public static string BuyInMacAppStore
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Buy in Mac App Store", "Donate");
                }
                catch
                {
                    return "Buy in Mac App Store";
                }
            }
        }

        /// <summary>
        /// Returns the "Donate" table entry for the key, or the key itself if the lookup throws.
        /// </summary>
        public static string Localize(string key)
        {
            try
            {
                return ch.cyberduck.core.LocaleFactory.localizedString(key, "Donate");
            }
            catch
            {
                return key;
            }
        }

        /// <summary>
        /// Looks up the key and formats it with the values. Because no property text here has a
        /// placeholder, formatting them returns the text unchanged apart from escaped braces.
        /// </summary>
        public static string Localize(string key, params string[] values)
        {
            var localized = Localize(key);

            // Extra values are ignored. A text with {0} but no values throws FormatException,
            // because the call is not guarded.
            return string.Format(localized, values);
        }
    }
}
