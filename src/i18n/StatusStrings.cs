/*
 * Returns user-facing status messages translated through Cyberduck's LocaleFactory from its Status
 * table. Each property does a fresh lookup on every read with no caching, so a locale loaded later
 * is picked up by the next access. Any exception from the lookup is swallowed and the English key
 * text is returned instead, so callers always get a string. Properties ending in P1 or P2 hold {0}
 * and {1} placeholders. Callers fill these with String.Format, either themselves or through the
 * two-argument Localize.
 */
using System;
using ch.cyberduck.core;

namespace ch.iterate.mountainduck.windows.i18n
{
    /// <summary>
    /// All members are static and the class holds no state of its own, so it is used without
    /// creating an instance.
    /// </summary>
    public class StatusStrings
    {
        /// <summary>
        /// Every property below follows this pattern: the key passed to localizedString also serves
        /// as the fallback text. A failing lookup therefore yields the English wording with its
        /// placeholders intact, e.g. "Authenticating as {0}" formatted with "admin" still gives
        /// "Authenticating as admin".
        /// </summary>
        public static string AuthenticatingAsP1 { get { try { return LocaleFactory.localizedString("Authenticating as {0}", "Status"); } catch { return "Authenticating as {0}"; } } }

        public static string CalculateChecksumForP1 { get { try { return LocaleFactory.localizedString("Calculate checksum for {0}", "Status"); } catch { return "Calculate checksum for {0}"; } } }

        public static string DeletingP1 { get { try { return LocaleFactory.localizedString("Deleting {0}", "Status"); } catch { return "Deleting {0}"; } } }

        public static string Disconnected { get { try { return LocaleFactory.localizedString("Disconnected", "Status"); } catch { return "Disconnected"; } } }

        public static string DisconnectingP1 { get { try { return LocaleFactory.localizedString("Disconnecting {0}", "Status"); } catch { return "Disconnecting {0}"; } } }

        public static string DownloadingP1 { get { try { return LocaleFactory.localizedString("Downloading {0}", "Status"); } catch { return "Downloading {0}"; } } }

        /// <summary>
        /// The placeholder leads the sentence here, e.g. with "SFTP" as the argument the fallback
        /// becomes "SFTP connection opened".
        /// </summary>
        public static string P1ConnectionOpened { get { try { return LocaleFactory.localizedString("{0} connection opened", "Status"); } catch { return "{0} connection opened"; } } }

        public static string GettingSizeOfP1 { get { try { return LocaleFactory.localizedString("Getting size of {0}", "Status"); } catch { return "Getting size of {0}"; } } }

        public static string GettingTimestampOfP1 { get { try { return LocaleFactory.localizedString("Getting timestamp of {0}", "Status"); } catch { return "Getting timestamp of {0}"; } } }

        public static string GettingPermissionOfP1 { get { try { return LocaleFactory.localizedString("Getting permission of {0}", "Status"); } catch { return "Getting permission of {0}"; } } }

        public static string Idle { get { try { return LocaleFactory.localizedString("Idle", "Status"); } catch { return "Idle"; } } }

        public static string ListingDirectoryP1 { get { try { return LocaleFactory.localizedString("Listing directory {0}", "Status"); } catch { return "Listing directory {0}"; } } }

        public static string MakingDirectoryP1 { get { try { return LocaleFactory.localizedString("Making directory {0}", "Status"); } catch { return "Making directory {0}"; } } }

        /// <summary>
        /// The English text returned after an exception ends with an ellipsis that the lookup key
        /// does not have, so the two paths can produce slightly different wording.
        /// </summary>
        public static string MaximumAllowedConnectionsExceededWaiting { get { try { return LocaleFactory.localizedString("Maximum allowed connections exceeded. Waiting", "Status"); } catch { return "Maximum allowed connections exceeded. Waiting…"; } } }

        public static string MountingP1 { get { try { return LocaleFactory.localizedString("Mounting {0}", "Status"); } catch { return "Mounting {0}"; } } }

        public static string NoTrustedCertificateFound { get { try { return LocaleFactory.localizedString("No trusted certificate found", "Status"); } catch { return "No trusted certificate found"; } } }

        /// <summary>
        /// {0} fills the first slot and {1} the second, so arguments must be passed in that order,
        /// e.g. ("FTP", "server") gives "Opening FTP connection to server".
        /// </summary>
        public static string OpeningP1ConnectionToP2 { get { try { return LocaleFactory.localizedString("Opening {0} connection to {1}", "Status"); } catch { return "Opening {0} connection to {1}"; } } }

        public static string SFTPSubsystemReady { get { try { return LocaleFactory.localizedString("SFTP subsystem ready", "Status"); } catch { return "SFTP subsystem ready"; } } }

        public static string SCPSubsystemReady { get { try { return LocaleFactory.localizedString("SCP subsystem ready", "Status"); } catch { return "SCP subsystem ready"; } } }

        public static string StartingSFTPSubsystem { get { try { return LocaleFactory.localizedString("Starting SFTP subsystem", "Status"); } catch { return "Starting SFTP subsystem"; } } }

        public static string StartingSCPSubsystem { get { try { return LocaleFactory.localizedString("Starting SCP subsystem", "Status"); } catch { return "Starting SCP subsystem"; } } }

        public static string UploadingP1 { get { try { return LocaleFactory.localizedString("Uploading {0}", "Status"); } catch { return "Uploading {0}"; } } }

        public static string RenamingP1ToP2 { get { try { return LocaleFactory.localizedString("Renaming {0} to {1}", "Status"); } catch { return "Renaming {0} to {1}"; } } }

        public static string CopyingP1ToP2 { get { try { return LocaleFactory.localizedString("Copying {0} to {1}", "Status"); } catch { return "Copying {0} to {1}"; } } }

        public static string ChangingOwnerOfP1ToP2 { get { try { return LocaleFactory.localizedString("Changing owner of {0} to {1}", "Status"); } catch { return "Changing owner of {0} to {1}"; } } }

        public static string ChangingGroupOfP1ToP2 { get { try { return LocaleFactory.localizedString("Changing group of {0} to {1}", "Status"); } catch { return "Changing group of {0} to {1}"; } } }

        public static string ChangingPermissionOfP1ToP2 { get { try { return LocaleFactory.localizedString("Changing permission of {0} to {1}", "Status"); } catch { return "Changing permission of {0} to {1}"; } } }

        /// <summary>
        /// The three remaining-time messages differ only in unit. The caller picks one and supplies
        /// the count, e.g. 90 passed to this form yields "90 seconds remaining".
        /// </summary>
        public static string P1SecondsRemaining { get { try { return LocaleFactory.localizedString("{0} seconds remaining", "Status"); } catch { return "{0} seconds remaining"; } } }

        public static string P1MinutesRemaining { get { try { return LocaleFactory.localizedString("{0} minutes remaining", "Status"); } catch { return "{0} minutes remaining"; } } }

        public static string P1HoursRemaining { get { try { return LocaleFactory.localizedString("{0} hours remaining", "Status"); } catch { return "{0} hours remaining"; } } }

        public static string ResolvingP1 { get { try { return LocaleFactory.localizedString("Resolving {0}", "Status"); } catch { return "Resolving {0}"; } } }

        /// <summary>
        /// {0} is the wait in seconds and {1} the attempts left, e.g. 5 and 3 give "Retry again in
        /// 5 seconds (3 more attempts)".
        /// </summary>
        public static string RetryAgainInP1SecondsP2MoreAttempts { get { try { return LocaleFactory.localizedString("Retry again in {0} seconds ({1} more attempts)", "Status"); } catch { return "Retry again in {0} seconds ({1} more attempts)"; } } }

        public static string TransferComplete { get { try { return LocaleFactory.localizedString("Transfer complete", "Status"); } catch { return "Transfer complete"; } } }

        public static string TransferIncomplete { get { try { return LocaleFactory.localizedString("Transfer incomplete", "Status"); } catch { return "Transfer incomplete"; } } }

        public static string EnableP1Distribution { get { try { return LocaleFactory.localizedString("Enable {0} Distribution", "Status"); } catch { return "Enable {0} Distribution"; } } }

        public static string DisableP1Distribution { get { try { return LocaleFactory.localizedString("Disable {0} Distribution", "Status"); } catch { return "Disable {0} Distribution"; } } }

        public static string ArchivingP1 { get { try { return LocaleFactory.localizedString("Archiving {0}", "Status"); } catch { return "Archiving {0}"; } } }

        public static string UnarchivingP1 { get { try { return LocaleFactory.localizedString("Unarchiving {0}", "Status"); } catch { return "Unarchiving {0}"; } } }

        public static string ComputeMD5HashOfP1 { get { try { return LocaleFactory.localizedString("Compute MD5 hash of {0}", "Status"); } catch { return "Compute MD5 hash of {0}"; } } }

        public static string ReadingMetadataOfP1 { get { try { return LocaleFactory.localizedString("Reading metadata of {0}", "Status"); } catch { return "Reading metadata of {0}"; } } }

        public static string WritingMetadataOfP1 { get { try { return LocaleFactory.localizedString("Writing metadata of {0}", "Status"); } catch { return "Writing metadata of {0}"; } } }

        /// <summary>
        /// {0} comes before the parentheses and {1} goes inside them.
        /// </summary>
        public static string PrepareP1P2 { get { try { return LocaleFactory.localizedString("Prepare {0} ({1})", "Status"); } catch { return "Prepare {0} ({1})"; } } }

        public static string ReadingCDNConfigurationOfP1 { get { try { return LocaleFactory.localizedString("Reading CDN configuration of {0}", "Status"); } catch { return "Reading CDN configuration of {0}"; } } }

        public static string WritingCDNConfigurationOfP1 { get { try { return LocaleFactory.localizedString("Writing CDN configuration of {0}", "Status"); } catch { return "Writing CDN configuration of {0}"; } } }

        public static string ConnectionFailed { get { try { return LocaleFactory.localizedString("Connection failed", "Status"); } catch { return "Connection failed"; } } }

        public static string ConnectionOpened { get { try { return LocaleFactory.localizedString("Connection opened", "Status"); } catch { return "Connection opened"; } } }

        public static string DownloadComplete { get { try { return LocaleFactory.localizedString("Download complete", "Status"); } catch { return "Download complete"; } } }

        public static string SynchronizationComplete { get { try { return LocaleFactory.localizedString("Synchronization complete", "Status"); } catch { return "Synchronization complete"; } } }

        public static string UploadComplete { get { try { return LocaleFactory.localizedString("Upload complete", "Status"); } catch { return "Upload complete"; } } }

        public static string DownloadFailed { get { try { return LocaleFactory.localizedString("Download failed", "Status"); } catch { return "Download failed"; } } }

        public static string UploadFailed { get { try { return LocaleFactory.localizedString("Upload failed", "Status"); } catch { return "Upload failed"; } } }

        public static string TransferQueued { get { try { return LocaleFactory.localizedString("Transfer queued", "Status"); } catch { return "Transfer queued"; } } }

        /// <summary>
        /// Looks up an arbitrary key in the Status table for messages without a dedicated property.
        /// Any exception returns the key unchanged, so unknown keys pass through as their own text.
        /// </summary>
        public static string Localize(string key)
        {
            try
            {
                return LocaleFactory.localizedString(key, "Status");
            }
            catch
            {
                // The bare catch covers every exception type, so no lookup failure escapes to the
                // caller.
                return key;
            }
        }

        /// <summary>
        /// Formats the localized text with the given values, where values[0] fills {0} and so on.
        /// String.Format runs outside any try block, so a text with more placeholders than values
        /// throws FormatException to the caller, e.g. "Renaming {0} to {1}" with one value. Extra
        /// values are ignored.
        /// </summary>
        public static string Localize(string key, params string[] values)
        {
            // The string[] is passed as the object[] argument list, so each element becomes one
            // format argument rather than the whole array being treated as a single value.
            return String.Format(Localize(key), values);
        }
    }
}
