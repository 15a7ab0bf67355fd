/*
 * Provides the texts for login, keychain, passphrase and connection-security prompts from the
 * "Credentials" table, using LocaleFactory.localizedString. Each getter sends its English literal
 * as the key, with the table name. If the lookup throws, the getter returns that literal
 * unchanged, so no exception leaves a getter. Four of the texts contain a single {0} that the
 * getters leave unfilled. Callers format these either with string.Format on the property value or
 * in one step with Localize(key, values) using the same literal key.
 */
namespace ch.iterate.mountainduck.windows.i18n
{
    /// <summary>
    /// Has no fields. Username and Password here are keys without a trailing colon, so they are
    /// separate lookups from "Username:" and "Password:", which ConnectionStrings requests from the
    /// "Connection" table.
    /// </summary>
    public class CredentialsStrings
    {
        /// <summary>
        /// Login {0} with username and password
        /// </summary>
        public static string LoginP1WithUsernameAndPassword
        {
            get
            {
                // The returned text keeps {0}. For example,
                // string.Format(LoginP1WithUsernameAndPassword, "server1") gives "Login server1
                // with username and password" when the English text is in use.
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Login {0} with username and password", "Credentials");
                }
                catch
                {
                    // The fallback also keeps {0} unfilled, so the caller's formatting step is the
                    // same whichever branch ran.
                    return "Login {0} with username and password";
                }
            }
        }

        /// <summary>
        /// No login credentials could be found in the Keychain
        /// </summary>
        public static string NoLoginCredentialsCouldBeFoundInTheKeychain
        {
            get
            {
                // Keep the key and the fallback literal identical, because the catch returns
                // exactly this text.
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("No login credentials could be found in the Keychain", "Credentials");
                }
                catch
                {
                    return "No login credentials could be found in the Keychain";
                }
            }
        }

        /// <summary>
        /// The use of the Keychain is disabled in the Preferences
        /// </summary>
        public static string TheUseOfTheKeychainIsDisabledInThePreferences
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("The use of the Keychain is disabled in the Preferences", "Credentials");
                }
                catch
                {
                    return "The use of the Keychain is disabled in the Preferences";
                }
            }
        }

        /// <summary>
        /// Invalid passphrase
        /// </summary>
        public static string InvalidPassphrase
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Invalid passphrase", "Credentials");
                }
                catch
                {
                    // The bare catch absorbs every exception type from the lookup, so a failed
                    // lookup only shows up as untranslated text.
                    return "Invalid passphrase";
                }
            }
        }

        /// <summary>
        /// Private key password protected
        /// </summary>
        public static string PrivateKeyPasswordProtected
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Private key password protected", "Credentials");
                }
                catch
                {
                    return "Private key password protected";
                }
            }
        }

        /// <summary>
        /// Enter the passphrase for the private key file
        /// </summary>
        public static string EnterThePassphraseForThePrivateKeyFile
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Enter the passphrase for the private key file", "Credentials");
                }
                catch
                {
                    return "Enter the passphrase for the private key file";
                }
            }
        }

        /// <summary>
        /// Login canceled
        /// </summary>
        public static string LoginCanceled
        {
            get
            {
                try
                {
                    // The key and the fallback match, so a missing translation still yields the
                    // same English message.
                    return ch.cyberduck.core.LocaleFactory.localizedString("Login canceled", "Credentials");
                }
                catch
                {
                    return "Login canceled";
                }
            }
        }

        /// <summary>
        /// Login failed
        /// </summary>
        public static string LoginFailed
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Login failed", "Credentials");
                }
                catch
                {
                    return "Login failed";
                }
            }
        }

        /// <summary>
        /// Login successful
        /// </summary>
        public static string LoginSuccessful
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Login successful", "Credentials");
                }
                catch
                {
                    return "Login successful";
                }
            }
        }

        /// <summary>
        /// Select the private key in PEM or PuTTY format
        /// </summary>
        public static string SelectThePrivateKeyInPEMOrPuttyFormat
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Select the private key in PEM or PuTTY format", "Credentials");
                }
                catch
                {
                    return "Select the private key in PEM or PuTTY format";
                }
            }
        }

        /// <summary>
        /// Partial authentication success
        /// </summary>
        public static string PartialAuthenticationSuccess
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Partial authentication success", "Credentials");
                }
                catch
                {
                    return "Partial authentication success";
                }
            }
        }

        /// <summary>
        /// Provide additional login credentials
        /// </summary>
        public static string ProvideAdditionalLoginCredentials
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Provide additional login credentials", "Credentials");
                }
                catch
                {
                    return "Provide additional login credentials";
                }
            }
        }

        /// <summary>
        /// Username
        /// </summary>
        public static string Username
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Username", "Credentials");
                }
                catch
                {
                    return "Username";
                }
            }
        }

        /// <summary>
        /// Password
        /// </summary>
        public static string Password
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Password", "Credentials");
                }
                catch
                {
                    return "Password";
                }
            }
        }

        /// <summary>
        /// Unsecured {0} connection
        /// </summary>
        public static string UnsecuredP1Connection
        {
            get
            {
                try
                {
                    // With "FTP" as the value, string.Format gives "Unsecured FTP connection".
                    return ch.cyberduck.core.LocaleFactory.localizedString("Unsecured {0} connection", "Credentials");
                }
                catch
                {
                    return "Unsecured {0} connection";
                }
            }
        }

        /// <summary>
        /// {0} will be sent in plaintext.
        /// </summary>
        public static string P1WillBeSentInPlaintext
        {
            get
            {
                try
                {
                    // {0} starts the text. Formatting with "Password" gives "Password will be sent
                    // in plaintext.", while an empty string gives " will be sent in plaintext."
                    // with a leading space.
                    return ch.cyberduck.core.LocaleFactory.localizedString("{0} will be sent in plaintext.", "Credentials");
                }
                catch
                {
                    return "{0} will be sent in plaintext.";
                }
            }
        }

        /// <summary>
        /// Don't show again
        /// </summary>
        public static string DontShowAgain
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Don't show again", "Credentials");
                }
                catch
                {
                    return "Don't show again";
                }
            }
        }

        /// <summary>
        /// Continue
        /// </summary>
        public static string Continue
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Continue", "Credentials");
                }
                catch
                {
                    return "Continue";
                }
            }
        }

        /// <summary>
        /// Disconnect
        /// </summary>
        public static string Disconnect
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Disconnect", "Credentials");
                }
                catch
                {
                    return "Disconnect";
                }
            }
        }

        /// <summary>
        /// The server supports encrypted connections. Do you want to switch to {0}?
        /// </summary>
        public static string TheServerSupportsEncryptedConnectionsDoYouWantToSwitchToP1
        {
            get
            {
                try
                {
                    // The value goes in before the question mark. For example, "FTPS" gives "The
                    // server supports encrypted connections. Do you want to switch to FTPS?".
                    return ch.cyberduck.core.LocaleFactory.localizedString("The server supports encrypted connections. Do you want to switch to {0}?", "Credentials");
                }
                catch
                {
                    return "The server supports encrypted connections. Do you want to switch to {0}?";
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
                    // ConfigurationStrings.Change asks the "Configuration" table for the same
                    // word, so the two properties are independent lookups.
                    return ch.cyberduck.core.LocaleFactory.localizedString("Change", "Credentials");
                }
                catch
                {
                    return "Change";
                }
            }
        }

        /// <summary>
        /// Paste the authentication code from your web browser
        /// </summary>
        public static string PasteTheAuthenticationCodeFromYourWebBrowser
        {
            get
            {
                try
                {
                    // Has no placeholder, so it can be shown as returned.
                    return ch.cyberduck.core.LocaleFactory.localizedString("Paste the authentication code from your web browser", "Credentials");
                }
                catch
                {
                    return "Paste the authentication code from your web browser";
                }
            }
        }

        /// <summary>
        /// Looks up any key in the "Credentials" table and returns the key unchanged if the lookup
        /// throws. The format overload below builds on this.
        /// </summary>
        public static string Localize(string key)
        {
            try
            {
                return ch.cyberduck.core.LocaleFactory.localizedString(key, "Credentials");
            }
            catch
            {
                return key;
            }
        }

        /// <summary>
        /// A one-step version of looking up and then formatting. Localize("Unsecured {0}
        /// connection", "FTP") returns "Unsecured FTP connection" when the English text is in use.
        /// </summary>
        public static string Localize(string key, params string[] values)
        {
            var localized = Localize(key);

            // This call is not guarded. Too few values for the placeholders in the text, or an
            // unmatched brace in a translated text, raises FormatException to the caller.
            return string.Format(localized, values);
        }
    }
}
