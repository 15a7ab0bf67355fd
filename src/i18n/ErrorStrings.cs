/*
 * Supplies failure messages from the "Error" table through LocaleFactory.localizedString, with one
 * getter per English literal. Each getter returns its literal if the lookup throws. Twelve of the
 * messages take a single {0}, one takes both {0} and {1}, and the rest take none. The getters
 * return all of them unformatted. Callers fill them with string.Format or in one step with
 * Localize(key, values), which looks up the key and then formats it. Lookup failures never
 * surface, but formatting happens outside any try, so supplying fewer values than a text's
 * placeholders throws FormatException.
 */
namespace ch.iterate.mountainduck.windows.i18n
{
    /// <summary>
    /// Has no fields; every message is looked up again on each read.
    /// </summary>
    public class ErrorStrings
    {
        /// <summary>
        /// Listing directory {0} failed
        /// </summary>
        public static string ListingDirectoryP1Failed
        {
            get
            {
                try
                {
                    // For example, string.Format(ListingDirectoryP1Failed, "/home") gives "Listing
                    // directory /home failed" when the English text is in use.
                    return ch.cyberduck.core.LocaleFactory.localizedString("Listing directory {0} failed", "Error");
                }
                catch
                {
                    // The fallback keeps {0} unfilled, just like a looked-up text.
                    return "Listing directory {0} failed";
                }
            }
        }

        /// <summary>
        /// Cannot create {0}
        /// </summary>
        public static string CannotCreateP1
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Cannot create {0}", "Error");
                }
                catch
                {
                    return "Cannot create {0}";
                }
            }
        }

        /// <summary>
        /// Cannot create folder {0}
        /// </summary>
        public static string CannotCreateFolderP1
        {
            get
            {
                try
                {
                    // This key is distinct from "Cannot create {0}" even though the wording
                    // overlaps. Each has its own lookup and fallback.
                    return ch.cyberduck.core.LocaleFactory.localizedString("Cannot create folder {0}", "Error");
                }
                catch
                {
                    return "Cannot create folder {0}";
                }
            }
        }

        /// <summary>
        /// Cannot rename {0}
        /// </summary>
        public static string CannotRenameP1
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Cannot rename {0}", "Error");
                }
                catch
                {
                    return "Cannot rename {0}";
                }
            }
        }

        /// <summary>
        /// Failure to read attributes of {0}
        /// </summary>
        public static string FailureToReadAttributesOfP1
        {
            get
            {
                try
                {
                    // The read and write attribute messages are separate keys. Each takes one
                    // value for {0}.
                    return ch.cyberduck.core.LocaleFactory.localizedString("Failure to read attributes of {0}", "Error");
                }
                catch
                {
                    return "Failure to read attributes of {0}";
                }
            }
        }

        /// <summary>
        /// Failure to write attributes of {0}
        /// </summary>
        public static string FailureToWriteAttributesOfP1
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Failure to write attributes of {0}", "Error");
                }
                catch
                {
                    return "Failure to write attributes of {0}";
                }
            }
        }

        /// <summary>
        /// Cannot delete {0}
        /// </summary>
        public static string CannotDeleteP1
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Cannot delete {0}", "Error");
                }
                catch
                {
                    return "Cannot delete {0}";
                }
            }
        }

        /// <summary>
        /// Cannot change owner
        /// </summary>
        public static string CannotChangeOwner
        {
            get
            {
                try
                {
                    // Unlike the permission and timestamp messages, this text has no placeholder,
                    // so formatting it with a value returns it unchanged.
                    return ch.cyberduck.core.LocaleFactory.localizedString("Cannot change owner", "Error");
                }
                catch
                {
                    return "Cannot change owner";
                }
            }
        }

        /// <summary>
        /// Cannot change group
        /// </summary>
        public static string CannotChangeGroup
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Cannot change group", "Error");
                }
                catch
                {
                    return "Cannot change group";
                }
            }
        }

        /// <summary>
        /// Cannot change permissions of {0}
        /// </summary>
        public static string CannotChangePermissionsOfP1
        {
            get
            {
                try
                {
                    // With "file.txt", string.Format gives "Cannot change permissions of
                    // file.txt".
                    return ch.cyberduck.core.LocaleFactory.localizedString("Cannot change permissions of {0}", "Error");
                }
                catch
                {
                    return "Cannot change permissions of {0}";
                }
            }
        }

        /// <summary>
        /// Cannot change timestamp of {0}
        /// </summary>
        public static string CannotChangeTimestampOfP1
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Cannot change timestamp of {0}", "Error");
                }
                catch
                {
                    return "Cannot change timestamp of {0}";
                }
            }
        }

        /// <summary>
        /// Connection failed
        /// </summary>
        public static string ConnectionFailed
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Connection failed", "Error");
                }
                catch
                {
                    return "Connection failed";
                }
            }
        }

        /// <summary>
        /// Download {0} failed
        /// </summary>
        public static string DownloadP1Failed
        {
            get
            {
                try
                {
                    // With "a.zip", string.Format gives "Download a.zip failed".
                    return ch.cyberduck.core.LocaleFactory.localizedString("Download {0} failed", "Error");
                }
                catch
                {
                    return "Download {0} failed";
                }
            }
        }

        /// <summary>
        /// Upload {0} failed
        /// </summary>
        public static string UploadP1Failed
        {
            get
            {
                try
                {
                    // Formatted the same way as the download message. With "a.zip", it gives
                    // "Upload a.zip failed".
                    return ch.cyberduck.core.LocaleFactory.localizedString("Upload {0} failed", "Error");
                }
                catch
                {
                    return "Upload {0} failed";
                }
            }
        }

        /// <summary>
        /// Cannot read CDN configuration
        /// </summary>
        public static string CannotReadCDNConfiguration
        {
            get
            {
                try
                {
                    // The CDN read, CDN write and container messages are plain texts without
                    // placeholders.
                    return ch.cyberduck.core.LocaleFactory.localizedString("Cannot read CDN configuration", "Error");
                }
                catch
                {
                    return "Cannot read CDN configuration";
                }
            }
        }

        /// <summary>
        /// Cannot write CDN configuration
        /// </summary>
        public static string CannotWriteCDNConfiguration
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Cannot write CDN configuration", "Error");
                }
                catch
                {
                    return "Cannot write CDN configuration";
                }
            }
        }

        /// <summary>
        /// Cannot read container configuration
        /// </summary>
        public static string CannotReadContainerConfiguration
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Cannot read container configuration", "Error");
                }
                catch
                {
                    return "Cannot read container configuration";
                }
            }
        }

        /// <summary>
        /// Interoperability failure
        /// </summary>
        public static string InteroperabilityFailure
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Interoperability failure", "Error");
                }
                catch
                {
                    return "Interoperability failure";
                }
            }
        }

        /// <summary>
        /// Access denied
        /// </summary>
        public static string AccessDenied
        {
            get
            {
                try
                {
                    // A plain message, and its fallback is the same English text.
                    return ch.cyberduck.core.LocaleFactory.localizedString("Access denied", "Error");
                }
                catch
                {
                    return "Access denied";
                }
            }
        }

        /// <summary>
        /// File not found
        /// </summary>
        public static string FileNotFound
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("File not found", "Error");
                }
                catch
                {
                    return "File not found";
                }
            }
        }

        /// <summary>
        /// Insufficient disk space
        /// </summary>
        public static string InsufficientDiskSpace
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Insufficient disk space", "Error");
                }
                catch
                {
                    return "Insufficient disk space";
                }
            }
        }

        /// <summary>
        /// DNS lookup for {0} failed
        /// </summary>
        public static string DNSLookupForP1Failed
        {
            get
            {
                try
                {
                    // With "server1", string.Format gives "DNS lookup for server1 failed".
                    return ch.cyberduck.core.LocaleFactory.localizedString("DNS lookup for {0} failed", "Error");
                }
                catch
                {
                    return "DNS lookup for {0} failed";
                }
            }
        }

        /// <summary>
        /// Mismatch between MD5 hash {0} of uploaded data and ETag {1} returned by the server
        /// </summary>
        public static string MismatchBetweenMD5HashP1OfUploadedDataAndEtagP2ReturnedByTheServer
        {
            get
            {
                try
                {
                    // Needs two values, in order: the first fills {0} and the second fills {1}.
                    // Localize(key, "a1", "b2") gives "Mismatch between MD5 hash a1 of uploaded
                    // data and ETag b2 returned by the server". With only "a1", string.Format
                    // throws FormatException, because index 1 has no argument.
                    return ch.cyberduck.core.LocaleFactory.localizedString("Mismatch between MD5 hash {0} of uploaded data and ETag {1} returned by the server", "Error");
                }
                catch
                {
                    // The fallback keeps both placeholders, so the two-value rule still holds.
                    return "Mismatch between MD5 hash {0} of uploaded data and ETag {1} returned by the server";
                }
            }
        }

        /// <summary>
        /// Returns the "Error" table entry for the key, or the key itself when the lookup throws.
        /// </summary>
        public static string Localize(string key)
        {
            try
            {
                return ch.cyberduck.core.LocaleFactory.localizedString(key, "Error");
            }
            catch
            {
                return key;
            }
        }

        /// <summary>
        /// Looks up the key, then fills its placeholders from the values in order. Localize("Cannot
        /// delete {0}", "x") returns "Cannot delete x" when the English text is in use.
        /// </summary>
        public static string Localize(string key, params string[] values)
        {
            var localized = Localize(key);

            // Not guarded: too few values, or an unmatched brace in the looked-up text, throws
            // FormatException to the caller.
            return string.Format(localized, values);
        }
    }
}
