/*
 * Supplies the text for license, trial and purchase messages. Each text is looked up in the
 * "Registration" table, and the English key is returned if the lookup throws. Three of the keys
 * contain {0} or {1} placeholders. The properties return those patterns unfilled, and a caller
 * passes them with values to string.Format, either directly or through the two-argument Localize,
 * which is outside the try.
 */
using ch.cyberduck.core;

namespace ch.iterate.mountainduck.windows.i18n
{
    public class RegistrationStrings
    {
        public static string YourTrialExpiredPleasePurchaseALicense
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Your trial expired. Please purchase a license.", "Registration");
                }
                catch
                {
                    return "Your trial expired. Please purchase a license.";
                }
            }
        }

        public static string YourRegisteredLicenseKeyIsNotValidForP1P2
        {
            get
            {
                try
                {
                    // The key needs two values, so the lookup does not fill them in. A pattern
                    // with {1} given to Format with only one value throws FormatException, while a
                    // translation that drops {0} simply leaves that value out.
                    return LocaleFactory.localizedString("Your registered license key is not valid for “{0}“ “{1}“.", "Registration");
                }
                catch
                {
                    return "Your registered license key is not valid for “{0}“ “{1}“.";
                }
            }
        }

        public static string MissingRegistration
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Missing Registration", "Registration");
                }
                catch
                {
                    return "Missing Registration";
                }
            }
        }

        public static string NoValidRegistrationKeyFoundPleasePurchaseALicense
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("No valid registration key found. Please purchase a license.", "Registration");
                }
                catch
                {
                    return "No valid registration key found. Please purchase a license.";
                }
            }
        }

        public static string Buy
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Buy", "Registration");
                }
                catch
                {
                    return "Buy";
                }
            }
        }

        public static string ThanksForYourPurchase
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Thanks for your purchase!", "Registration");
                }
                catch
                {
                    return "Thanks for your purchase!";
                }
            }
        }

        public static string RequestTrial
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Request Trial", "Registration");
                }
                catch
                {
                    return "Request Trial";
                }
            }
        }

        public static string TheApplicationWillQuitInP1Minutes
        {
            get
            {
                try
                {
                    // The curly quotes are literal text around the placeholder. For example,
                    // Localize(this key, "5") gives "The application will quit in “5“ minutes."
                    return LocaleFactory.localizedString("The application will quit in “{0}“ minutes.", "Registration");
                }
                catch
                {
                    return "The application will quit in “{0}“ minutes.";
                }
            }
        }

        public static string Upgrade
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Upgrade", "Registration");
                }
                catch
                {
                    return "Upgrade";
                }
            }
        }

        public static string YourTrialKeyWillExpireOnP1
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Your trial key will expire on “{0}“.", "Registration");
                }
                catch
                {
                    return "Your trial key will expire on “{0}“.";
                }
            }
        }

        public static string Localize(string key)
        {
            try
            {
                return LocaleFactory.localizedString(key, "Registration");
            }
            catch
            {
                // As in the preferences lookup, any exception returns the key unchanged. A key
                // passed here with placeholders therefore still works as a format pattern for the
                // overload below.
                return key;
            }
        }

        public static string Localize(string key, params string[] values)
        {
            var pattern = Localize(key);
            // The overload that takes values formats outside the try. If the number of values is
            // less than the highest placeholder index plus one, it throws FormatException.
            return string.Format(pattern, values);
        }
    }
}
