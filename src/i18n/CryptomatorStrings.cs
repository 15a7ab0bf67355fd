/*
 * Provides the vault-dialog texts from the "Cryptomator" table through
 * LocaleFactory.localizedString. Each getter returns the English literal if the lookup throws. Two
 * prompts contain {0} between curly quotation marks and are returned unformatted. The five
 * strength words and the Encrypted/Decrypted labels are plain texts. Localize(key) and
 * Localize(key, values) give the same lookup for any key, the second one also applying
 * string.Format.
 */
namespace ch.iterate.mountainduck.windows.i18n
{
    /// <summary>
    /// Has no fields, and no member depends on another except the format overload calling
    /// Localize(key).
    /// </summary>
    public class CryptomatorStrings
    {
        /// <summary>
        /// Create Vault
        /// </summary>
        public static string CreateVault
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Create Vault", "Cryptomator");
                }
                catch
                {
                    return "Create Vault";
                }
            }
        }

        /// <summary>
        /// Unlock Vault
        /// </summary>
        public static string UnlockVault
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Unlock Vault", "Cryptomator");
                }
                catch
                {
                    return "Unlock Vault";
                }
            }
        }

        /// <summary>
        /// Provide a passphrase for the Cryptomator Vault “{0}“
        /// </summary>
        public static string ProvideAPassphraseForTheCryptomatorVaultP1
        {
            get
            {
                try
                {
                    // The curly quotation marks around {0} are ordinary characters in the key and
                    // for string.Format. Formatting with "Docs" gives "Provide a passphrase for
                    // the Cryptomator Vault “Docs“".
                    return ch.cyberduck.core.LocaleFactory.localizedString("Provide a passphrase for the Cryptomator Vault “{0}“", "Cryptomator");
                }
                catch
                {
                    // The fallback is byte-for-byte the key, including the quotation marks, so the
                    // caller formats it the same way as a translated text.
                    return "Provide a passphrase for the Cryptomator Vault “{0}“";
                }
            }
        }

        /// <summary>
        /// Provide your passphrase to unlock the Cryptomator Vault “{0}“
        /// </summary>
        public static string ProvideYourPassphraseToUnlockTheCryptomatorVaultP1
        {
            get
            {
                try
                {
                    // Fill {0} the same way as above. With "Docs", the result ends in "unlock the
                    // Cryptomator Vault “Docs“".
                    return ch.cyberduck.core.LocaleFactory.localizedString("Provide your passphrase to unlock the Cryptomator Vault “{0}“", "Cryptomator");
                }
                catch
                {
                    return "Provide your passphrase to unlock the Cryptomator Vault “{0}“";
                }
            }
        }

        /// <summary>
        /// Passphrase
        /// </summary>
        public static string Passphrase
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Passphrase", "Cryptomator");
                }
                catch
                {
                    return "Passphrase";
                }
            }
        }

        /// <summary>
        /// Confirm Passphrase
        /// </summary>
        public static string ConfirmPassphrase
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Confirm Passphrase", "Cryptomator");
                }
                catch
                {
                    return "Confirm Passphrase";
                }
            }
        }

        /// <summary>
        /// Very weak
        /// </summary>
        public static string VeryWeak
        {
            get
            {
                try
                {
                    // Very weak, Weak, Fair, Strong and Very strong are separate keys. Nothing in
                    // this class orders them or maps them to numbers.
                    return ch.cyberduck.core.LocaleFactory.localizedString("Very weak", "Cryptomator");
                }
                catch
                {
                    return "Very weak";
                }
            }
        }

        /// <summary>
        /// Weak
        /// </summary>
        public static string Weak
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Weak", "Cryptomator");
                }
                catch
                {
                    return "Weak";
                }
            }
        }

        /// <summary>
        /// Fair
        /// </summary>
        public static string Fair
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Fair", "Cryptomator");
                }
                catch
                {
                    return "Fair";
                }
            }
        }

        /// <summary>
        /// Strong
        /// </summary>
        public static string Strong
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Strong", "Cryptomator");
                }
                catch
                {
                    return "Strong";
                }
            }
        }

        /// <summary>
        /// Very strong
        /// </summary>
        public static string VeryStrong
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Very strong", "Cryptomator");
                }
                catch
                {
                    return "Very strong";
                }
            }
        }

        /// <summary>
        /// Encrypted
        /// </summary>
        public static string Encrypted
        {
            get
            {
                try
                {
                    // Encrypted and Decrypted are looked up independently, and each one falls back
                    // to its own English word.
                    return ch.cyberduck.core.LocaleFactory.localizedString("Encrypted", "Cryptomator");
                }
                catch
                {
                    return "Encrypted";
                }
            }
        }

        /// <summary>
        /// Decrypted
        /// </summary>
        public static string Decrypted
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Decrypted", "Cryptomator");
                }
                catch
                {
                    return "Decrypted";
                }
            }
        }

        /// <summary>
        /// Looks up any key in the "Cryptomator" table and returns the key if the lookup throws.
        /// </summary>
        public static string Localize(string key)
        {
            try
            {
                return ch.cyberduck.core.LocaleFactory.localizedString(key, "Cryptomator");
            }
            catch
            {
                return key;
            }
        }

        /// <summary>
        /// Looks up the key, then formats it. The vault name can be passed directly, as in
        /// Localize("Unlock Vault") for plain text, or with a value for the {0} prompts.
        /// </summary>
        public static string Localize(string key, params string[] values)
        {
            var localized = Localize(key);

            // A value containing braces is inserted literally, because only the format text is
            // parsed for placeholders. A translated text with an unmatched brace would throw
            // FormatException here.
            return string.Format(localized, values);
        }
    }
}
