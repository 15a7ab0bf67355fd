/*
 * Supplies host-key fingerprint messages from the "Sftp" locale table, returning the English key
 * text when LocaleFactory throws, and offers the same Localize pair as the other string classes
 * for keys without a property.
 */
using System;
using ch.cyberduck.core;

namespace ch.iterate.mountainduck.windows.i18n
{
    using System;
    using ch.cyberduck.core;

    public class SftpStrings
    {
        /// <summary>
        ///   Looks up a localized string similar to Changed fingerprint.
        /// </summary>
        public static string ChangedFingerprint
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Changed fingerprint", "Sftp");
                }
                catch (Exception)
                {
                    return "Changed fingerprint";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The fingerprint for the {1} key sent by the server is {0}.
        /// </summary>
        public static string TheFingerprintForTheP2KeySentByTheServerIsP1
        {
            get
            {
                try
                {
                    // The template mentions {1} before {0}: by its wording {0} is the fingerprint
                    // and {1} the key type, so arguments go in index order regardless of word
                    // order. For example, values "X" and "ssh-ed25519" give "The fingerprint for
                    // the ssh-ed25519 key sent by the server is X."
                    return LocaleFactory.localizedString("The fingerprint for the {1} key sent by the server is {0}.",
                        "Sftp");
                }
                catch (Exception)
                {
                    return "The fingerprint for the {1} key sent by the server is {0}.";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unknown fingerprint.
        /// </summary>
        public static string UnknownFingerprint
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Unknown fingerprint", "Sftp");
                }
                catch (Exception)
                {
                    return "Unknown fingerprint";
                }
            }
        }

        public static string Localize(string key)
        {
            try
            {
                return LocaleFactory.localizedString(key, "Sftp");
            }
            catch (Exception)
            {
                return key;
            }
        }

        public static string Localize(string key, params string[] values)
        {
            var template = Localize(key);
            // A translation may reorder {0} and {1} freely, since string.Format matches
            // placeholders by index, but it must not add indexes beyond the values passed.
            return string.Format(template, values);
        }
    }
}
