/*
 * Maps server error codes and prompt texts to display strings by looking each key up in the "SDS"
 * locale table through LocaleFactory, and falls back to fixed English text whenever that lookup
 * throws. Every property repeats the same try/catch around one lookup, so nothing is cached and
 * the table is consulted on every read. The two Localize methods cover keys without a property:
 * the first returns the key itself on failure, and the second feeds that result to string.Format,
 * so a failed lookup still yields filled-in English when the key is itself English text.
 */
using System;
using ch.cyberduck.core;

namespace ch.iterate.mountainduck.windows.i18n
{
    using System;
    using ch.cyberduck.core;

    /// <summary>
    /// Has only static members and keeps no fields, so every read goes straight to LocaleFactory
    /// and the result depends solely on that call.
    /// </summary>
    public class SDSStrings
    {
        /// <summary>
        /// Error properties share one shape: the lookup key is "Error -" followed by the digits in
        /// the property name, so Error90057 looks up "Error -90057". A new code needs both a
        /// property and a table entry with exactly that spelling, including the space and the minus
        /// sign.
        /// </summary>
        public static string Error90057
        {
            get
            {
                try
                {
                    // Any exception from the lookup, not only a missing entry, lands in the catch
                    // below; what the lookup returns for an unknown key without throwing is
                    // decided by LocaleFactory.
                    return LocaleFactory.localizedString("Error -90057", "SDS");
                }
                catch (Exception)
                {
                    // The escape "\\" in the literal yields a single backslash at run time, so the
                    // displayed hint reads [domain]\[user_name].
                    return "AD domain has to be provided. ([domain]\\[user_name])";
                }
            }
        }

        public static string Error10100
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Error -10100", "SDS");
                }
                catch (Exception)
                {
                    return "Invalid authentication method.";
                }
            }
        }

        public static string Error10010
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Error -10010", "SDS");
                }
                catch (Exception)
                {
                    return "Invalid language.";
                }
            }
        }

        public static string Error10004
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Error -10004", "SDS");
                }
                catch (Exception)
                {
                    return "User is expired.";
                }
            }
        }

        public static string Error10003
        {
            get
            {
                try
                {
                    // Error10003 and Error10005 are separate keys with separate fallbacks, so a
                    // locked and a temporarily locked account get different messages even though
                    // both describe a lock.
                    return LocaleFactory.localizedString("Error -10003", "SDS");
                }
                catch (Exception)
                {
                    return "User is locked.";
                }
            }
        }

        public static string Error10005
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Error -10005", "SDS");
                }
                catch (Exception)
                {
                    return "User is temporary locked.";
                }
            }
        }

        public static string Error10103
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Error -10103", "SDS");
                }
                catch (Exception)
                {
                    return "User must accept EULA";
                }
            }
        }

        public static string Error10104
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Error -10104", "SDS");
                }
                catch (Exception)
                {
                    return "User must change his password.";
                }
            }
        }

        public static string Error10106
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Error -10106", "SDS");
                }
                catch (Exception)
                {
                    return "User must change his username.";
                }
            }
        }

        public static string Error40761
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Error -40761", "SDS");
                }
                catch (Exception)
                {
                    // The fallback literal continues on the next line; it is one string literal,
                    // returned whole.
                    return
                        "For now, the file can't be decrypted. Please ask another authorized user to grant you access to this file.";
                }
            }
        }

        public static string Error40751
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Error -40751", "SDS");
                }
                catch (Exception)
                {
                    return "Requested file was not found.";
                }
            }
        }

        public static string Error80021
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Error -80021", "SDS");
                }
                catch (Exception)
                {
                    return "Provided file segment is invalid.";
                }
            }
        }

        public static string Error70104
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Error -70104", "SDS");
                }
                catch (Exception)
                {
                    return "User already approved EULA.";
                }
            }
        }

        public static string Error70560
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Error -70560", "SDS");
                }
                catch (Exception)
                {
                    return "A user with this user name already exists.";
                }
            }
        }

        public static string Error70105
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Error -70105", "SDS");
                }
                catch (Exception)
                {
                    return "User is not allowed to change his user name.";
                }
            }
        }

        public static string Error10105
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Error -10105", "SDS");
                }
                catch (Exception)
                {
                    return "Password can't be reset for this user.";
                }
            }
        }

        public static string Error70020
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Error -70020", "SDS");
                }
                catch (Exception)
                {
                    return "Encryption key pair was not found. Please set your encryption password first.";
                }
            }
        }

        public static string Error70021
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Error -70021", "SDS");
                }
                catch (Exception)
                {
                    return "Encryption key pair was already set.";
                }
            }
        }

        public static string Error70501
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Error -70501", "SDS");
                }
                catch (Exception)
                {
                    return "User could not be found.";
                }
            }
        }

        public static string Error10107
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Error -10107", "SDS");
                }
                catch (Exception)
                {
                    // The five-minute interval is only message text; nothing here checks or
                    // enforces it.
                    return "Password can only be reset every 5 minutes.";
                }
            }
        }

        public static string Error40755
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Error -40755", "SDS");
                }
                catch (Exception)
                {
                    return "Bad file name.";
                }
            }
        }

        public static string Error40010
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Error -40010", "SDS");
                }
                catch (Exception)
                {
                    return "A room or folder can't be overwritten.";
                }
            }
        }

        public static string Error80006
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Error -80006", "SDS");
                }
                catch (Exception)
                {
                    // Error80006 and Error80008 pair up as the too-early and too-late messages for
                    // an expiration date; this class only supplies the words and performs no date
                    // check.
                    return "Expiration date is in past.";
                }
            }
        }

        public static string Error80008
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Error -80008", "SDS");
                }
                catch (Exception)
                {
                    return "Expiration date is too late.";
                }
            }
        }

        public static string Error40763
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Error -40763", "SDS");
                }
                catch (Exception)
                {
                    return "File key has to be provided.";
                }
            }
        }

        public static string Error40756
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Error -40756", "SDS");
                }
                catch (Exception)
                {
                    return "Invalid file classification.";
                }
            }
        }

        public static string Error70022
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Error -70022", "SDS");
                }
                catch (Exception)
                {
                    return "Invalid encryption key pair.";
                }
            }
        }

        public static string Error41054
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Error -41054", "SDS");
                }
                catch (Exception)
                {
                    return "Folders/files must be in same parent.";
                }
            }
        }

        public static string Error40001
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Error -40001", "SDS");
                }
                catch (Exception)
                {
                    // Error40001 and Error40002 are the two directions of a copy or move between
                    // rooms of different encryption state, encrypted to unencrypted here and the
                    // reverse below.
                    return "Encrypted files can't be copied or moved to an not encrypted room.";
                }
            }
        }

        public static string Error40002
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Error -40002", "SDS");
                }
                catch (Exception)
                {
                    return "Not encrypted files can't be copied or moved to an encrypted room.";
                }
            }
        }

        /// <summary>
        /// This property and the next use their English text as both key and fallback, so a failed
        /// lookup shows exactly the key text.
        /// </summary>
        public static string DecryptionPasswordRequired
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Decryption password required", "SDS");
                }
                catch (Exception)
                {
                    return "Decryption password required";
                }
            }
        }

        public static string EnterYourDecryptionPasswordToAccessEncryptedDataRooms
        {
            get
            {
                try
                {
                    // The key argument spans two lines but is a single literal; the table entry
                    // must match it character for character, including the trailing period.
                    return LocaleFactory.localizedString("Enter your decryption password to access encrypted data rooms.",
                        "SDS");
                }
                catch (Exception)
                {
                    return "Enter your decryption password to access encrypted data rooms.";
                }
            }
        }

        /// <summary>
        /// Returns an unfilled template; the {0} placeholder stays in the returned string and has
        /// to be filled by whoever uses it, for example through string.Format.
        /// </summary>
        public static string YouHaveSuccessfullyCreatedAShareLinkForP1
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("You have successfully created a share link for {0}.", "SDS");
                }
                catch (Exception)
                {
                    return "You have successfully created a Download Share for {0}.";
                }
            }
        }

        public static string YouHaveSuccessfullyCreatedTheUploadAccountP1
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("You have successfully created the upload account {0}", "SDS");
                }
                catch (Exception)
                {
                    return "You have successfully created the Upload Share {0}";
                }
            }
        }

        public static string P1ShareSCreated
        {
            get
            {
                try
                {
                    // {0} takes the share count; with a count of 3 and a failed lookup, formatting
                    // gives "3 Share(s) created". The "(s)" covers singular and plural in one
                    // string, so no count-based variant is looked up.
                    return LocaleFactory.localizedString("{0} Share(s) created", "SDS");
                }
                catch (Exception)
                {
                    return "{0} Share(s) created";
                }
            }
        }

        /// <summary>
        /// Looks up any key in the "SDS" table, for keys that have no property of their own; on an
        /// exception it returns the key unchanged, so the key doubles as the English fallback text.
        /// </summary>
        public static string Localize(string key)
        {
            try
            {
                return LocaleFactory.localizedString(key, "SDS");
            }
            catch (Exception)
            {
                return key;
            }
        }

        /// <summary>
        /// Localizes key, then fills its numbered placeholders from values by position: values[0]
        /// fills {0}, values[1] fills {1}. Example: Localize("{0} Share(s) created", "3") yields "3
        /// Share(s) created" when the lookup throws and the key becomes the template.
        /// </summary>
        public static string Localize(string key, params string[] values)
        {
            // The template comes from the one-argument overload, so the key fallback applies
            // before any formatting happens.
            var template = Localize(key);
            // The string[] is handed to string.Format as its params object[], so each element
            // fills one placeholder rather than the whole array filling {0}. string.Format throws
            // FormatException if the template names an index with no matching value or has
            // unbalanced braces, and that exception is not caught here; a translated template must
            // use no higher index than the English one. Extra values are ignored.
            return string.Format(template, values);
        }
    }
}
