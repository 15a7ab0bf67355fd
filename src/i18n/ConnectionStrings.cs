/*
 * Provides labels for the "Connection" table by looking up each English literal through
 * LocaleFactory.localizedString. Each getter uses its literal both as the key and as the text
 * returned when the lookup throws. Localize(key) repeats this lookup for arbitrary keys, and
 * Localize(key, values) formats its result with string.Format. None of the property texts here
 * contains a {n} placeholder, so they can be shown without formatting.
 */
namespace ch.iterate.mountainduck.windows.i18n
{
    /// <summary>
    /// Has no fields. Because the table name is part of every lookup, "Cancel" requested here is a
    /// separate lookup from the "Cancel" that ConfigurationStrings requests from "Configuration".
    /// </summary>
    public class ConnectionStrings
    {
        /// <summary>
        /// New Connection
        /// </summary>
        public static string NewConnection
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("New Connection", "Connection");
                }
                catch
                {
                    return "New Connection";
                }
            }
        }

        /// <summary>
        /// Port:
        /// </summary>
        public static string Port
        {
            get
            {
                // The trailing colon is part of the key, so "Port:" and "Port" are two different
                // lookups.
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Port:", "Connection");
                }
                catch
                {
                    // The catch returns the literal exactly as requested, including the colon, so
                    // the label keeps the same shape whether or not the lookup succeeded.
                    return "Port:";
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
                    // This key is shared by other tables, but only the "Connection" entry is read
                    // here.
                    return ch.cyberduck.core.LocaleFactory.localizedString("Cancel", "Connection");
                }
                catch
                {
                    return "Cancel";
                }
            }
        }

        /// <summary>
        /// Password:
        /// </summary>
        public static string Password
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Password:", "Connection");
                }
                catch
                {
                    return "Password:";
                }
            }
        }

        /// <summary>
        /// Connect
        /// </summary>
        public static string Connect
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Connect", "Connection");
                }
                catch
                {
                    return "Connect";
                }
            }
        }

        /// <summary>
        /// Server:
        /// </summary>
        public static string Server
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Server:", "Connection");
                }
                catch
                {
                    return "Server:";
                }
            }
        }

        /// <summary>
        /// Username:
        /// </summary>
        public static string Username
        {
            get
            {
                try
                {
                    // Differs from CredentialsStrings.Username, which asks the "Credentials" table
                    // for "Username" without the colon.
                    return ch.cyberduck.core.LocaleFactory.localizedString("Username:", "Connection");
                }
                catch
                {
                    return "Username:";
                }
            }
        }

        /// <summary>
        /// Add to Keychain
        /// </summary>
        public static string AddToKeychain
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Add to Keychain", "Connection");
                }
                catch
                {
                    return "Add to Keychain";
                }
            }
        }

        /// <summary>
        /// Anonymous Login
        /// </summary>
        public static string AnonymousLogin
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Anonymous Login", "Connection");
                }
                catch
                {
                    return "Anonymous Login";
                }
            }
        }

        /// <summary>
        /// URL:
        /// </summary>
        public static string URL
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("URL:", "Connection");
                }
                catch
                {
                    return "URL:";
                }
            }
        }

        /// <summary>
        /// SSH Private Key:
        /// </summary>
        public static string SSHPrivateKey
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("SSH Private Key:", "Connection");
                }
                catch
                {
                    return "SSH Private Key:";
                }
            }
        }

        /// <summary>
        /// Looks up any key in the "Connection" table. If the lookup throws, the key is returned
        /// unchanged, so a caller can pass English text directly and still get something to
        /// display.
        /// </summary>
        public static string Localize(string key)
        {
            try
            {
                return ch.cyberduck.core.LocaleFactory.localizedString(key, "Connection");
            }
            catch
            {
                return key;
            }
        }

        /// <summary>
        /// Looks up the key, then applies string.Format with the values as arguments. Lookup
        /// failures are absorbed by Localize(key), but formatting errors are not.
        /// </summary>
        public static string Localize(string key, params string[] values)
        {
            var localized = Localize(key);

            // For example, Localize("Port:", "22") returns "Port:", because the text has no {0}
            // and string.Format ignores unused values. A text with {0} but an empty values array
            // throws FormatException.
            return string.Format(localized, values);
        }
    }
}
