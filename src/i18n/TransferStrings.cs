/*
 * Provides labels and descriptions for file-transfer settings, such as what to do with existing
 * files and how many connections to open. Text is translated from the Transfer table, with the key
 * returned as English fallback on any exception. Entries mix short action labels with longer
 * sentences describing each action. Lookups run on every property read, and only P1Connections and
 * the two-argument Localize involve formatting.
 */
using System;
using ch.cyberduck.core;

namespace ch.iterate.mountainduck.windows.i18n
{
    public class TransferStrings
    {
        /// <summary>
        /// The trailing colon is part of the key, so a lookup for the same words without the colon
        /// is a different key.
        /// </summary>
        public static string LocalFile { get { try { return LocaleFactory.localizedString("Local File:", "Transfer"); } catch { return "Local File:"; } } }

        public static string URL { get { try { return LocaleFactory.localizedString("URL:", "Transfer"); } catch { return "URL:"; } } }

        public static string UnlimitedBandwidth { get { try { return LocaleFactory.localizedString("Unlimited Bandwidth", "Transfer"); } catch { return "Unlimited Bandwidth"; } } }

        public static string OverwriteAllFiles { get { try { return LocaleFactory.localizedString("Overwrite all files", "Transfer"); } catch { return "Overwrite all files"; } } }

        public static string AppendExistingFiles { get { try { return LocaleFactory.localizedString("Append existing files", "Transfer"); } catch { return "Append existing files"; } } }

        /// <summary>
        /// This sentence names the transferred files and the next one names the existing files.
        /// They are separate keys and can be translated differently.
        /// </summary>
        public static string RenameTransferredFilesWithATimestampAppendedToTheFilename { get { try { return LocaleFactory.localizedString("Rename transferred files with a timestamp appended to the filename", "Transfer"); } catch { return "Rename transferred files with a timestamp appended to the filename"; } } }

        public static string RenameExistingFilesWithTimestampAppendedToFilename { get { try { return LocaleFactory.localizedString("Rename existing files with timestamp appended to filename", "Transfer"); } catch { return "Rename existing files with timestamp appended to filename"; } } }

        public static string SkipTransferOfFilesThatAlreadyExist { get { try { return LocaleFactory.localizedString("Skip transfer of files that already exist", "Transfer"); } catch { return "Skip transfer of files that already exist"; } } }

        public static string PromptForActionOnEveryFile { get { try { return LocaleFactory.localizedString("Prompt for action on every file", "Transfer"); } catch { return "Prompt for action on every file"; } } }

        /// <summary>
        /// The comma inside the key is literal text, not a separator, so the whole sentence is one
        /// lookup.
        /// </summary>
        public static string SkipFilesThatMatchSizeModificationDateOrChecksum { get { try { return LocaleFactory.localizedString("Skip files that match size, modification date or checksum", "Transfer"); } catch { return "Skip files that match size, modification date or checksum"; } } }

        public static string DownloadChangedAndMissingFiles { get { try { return LocaleFactory.localizedString("Download changed and missing files", "Transfer"); } catch { return "Download changed and missing files"; } } }

        public static string UploadChangedAndMissingFiles { get { try { return LocaleFactory.localizedString("Upload changed and missing files", "Transfer"); } catch { return "Upload changed and missing files"; } } }

        public static string DownloadAndUpload { get { try { return LocaleFactory.localizedString("Download and Upload", "Transfer"); } catch { return "Download and Upload"; } } }

        public static string Overwrite { get { try { return LocaleFactory.localizedString("Overwrite", "Transfer"); } catch { return "Overwrite"; } } }

        public static string Resume { get { try { return LocaleFactory.localizedString("Resume", "Transfer"); } catch { return "Resume"; } } }

        public static string RenameExisting { get { try { return LocaleFactory.localizedString("Rename existing", "Transfer"); } catch { return "Rename existing"; } } }

        public static string Rename { get { try { return LocaleFactory.localizedString("Rename", "Transfer"); } catch { return "Rename"; } } }

        public static string Move { get { try { return LocaleFactory.localizedString("Move", "Transfer"); } catch { return "Move"; } } }

        public static string Skip { get { try { return LocaleFactory.localizedString("Skip", "Transfer"); } catch { return "Skip"; } } }

        public static string Compare { get { try { return LocaleFactory.localizedString("Compare", "Transfer"); } catch { return "Compare"; } } }

        public static string Trash { get { try { return LocaleFactory.localizedString("Trash", "Transfer"); } catch { return "Trash"; } } }

        public static string MoveFilesThatAlreadyExistToTheTrash { get { try { return LocaleFactory.localizedString("Move files that already exist to the Trash", "Transfer"); } catch { return "Move files that already exist to the Trash"; } } }

        public static string Mirror { get { try { return LocaleFactory.localizedString("Mirror", "Transfer"); } catch { return "Mirror"; } } }

        /// <summary>
        /// The three connection options are separate keys, and nothing here ties them together or
        /// marks one as the default.
        /// </summary>
        public static string OpenSingleConnection { get { try { return LocaleFactory.localizedString("Open single connection", "Transfer"); } catch { return "Open single connection"; } } }

        public static string UseBrowserConnection { get { try { return LocaleFactory.localizedString("Use browser connection", "Transfer"); } catch { return "Use browser connection"; } } }

        public static string OpenMultipleConnections { get { try { return LocaleFactory.localizedString("Open multiple connections", "Transfer"); } catch { return "Open multiple connections"; } } }

        public static string Connections { get { try { return LocaleFactory.localizedString("Connections", "Transfer"); } catch { return "Connections"; } } }

        /// <summary>
        /// {0} takes the connection count, e.g. 4 gives "4 Connections" after String.Format. The
        /// property itself returns the template with the placeholder.
        /// </summary>
        public static string P1Connections { get { try { return LocaleFactory.localizedString("{0} Connections", "Transfer"); } catch { return "{0} Connections"; } } }

        public static string Log { get { try { return LocaleFactory.localizedString("Log", "Transfer"); } catch { return "Log"; } } }

        /// <summary>
        /// Resolves a key not covered by a property against the Transfer table, and returns the key
        /// itself on any exception.
        /// </summary>
        public static string Localize(string key)
        {
            try
            {
                return LocaleFactory.localizedString(key, "Transfer");
            }
            catch
            {
                // Returning the key keeps labels readable in English when the lookup fails.
                return key;
            }

        }

        /// <summary>
        /// The values fill {0}, {1} in order. Formatting happens after the lookup and outside its
        /// try, so a placeholder without a matching value throws FormatException, e.g. "{0}
        /// Connections" with no values.
        /// </summary>
        public static string Localize(string key, params string[] values)
        {
            return String.Format(Localize(key), values);
        }
    }
}
