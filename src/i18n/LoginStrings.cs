/*
 * Provides login-dialog text from the "Login" string table through LocaleFactory.localizedString,
 * in the same shape as the Localizable properties. Each getter returns the lookup result, or the
 * English literal if the lookup throws. The two Localize methods look up any key in that table and
 * can optionally format it.
 */
using System;

namespace ch.iterate.mountainduck.windows.i18n
{
    /// <summary>
    /// Static-only class, and results are not cached, so each read performs a new lookup.
    /// </summary>
    public class LoginStrings
    {

        public static string Login
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Login", "Login");
                }
                catch
                {
                    return "Login";
                }
            }
        }

        public static string Cancel
        {
            get
            {
                try
                {
                    // Same key "Cancel" as in the Localizable table, but requested from "Login",
                    // so the two tables can map it differently.
                    return ch.cyberduck.core.LocaleFactory.localizedString("Cancel", "Login");
                }
                catch
                {
                    return "Cancel";
                }
            }
        }

        public static string AddToKeychain
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Add to Keychain", "Login");
                }
                catch
                {
                    return "Add to Keychain";
                }
            }
        }

        public static string AnonymousLogin
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Anonymous Login", "Login");
                }
                catch
                {
                    return "Anonymous Login";
                }
            }
        }

        public static string SSHPrivateKey
        {
            get
            {
                try
                {
                    // The trailing colon is part of both the key and the fallback.
                    return ch.cyberduck.core.LocaleFactory.localizedString("SSH Private Key:", "Login");
                }
                catch
                {
                    return "SSH Private Key:";
                }
            }
        }

        public static string Localize(string key)
        {
            try
            {
                return ch.cyberduck.core.LocaleFactory.localizedString(key, "Login");
            }
            catch
            {
                // Echoes the key when the lookup throws, as Localize in the Localizable class
                // does.
                return key;
            }
        }

        public static string Localize(string key, params string[] values)
        {
            // String.Format is outside the try, so a mismatch between placeholders and values
            // throws to the caller.
            return String.Format(Localize(key), values);
        }
    }
}
