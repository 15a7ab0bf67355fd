/*
 * Supplies the display text for the preferences dialog. Each text is a static read-only property
 * that asks LocaleFactory for a translation from the "Preferences" table and returns built-in
 * English text if that lookup throws. Each getter repeats the lookup on every read and caches
 * nothing, so whatever LocaleFactory answers at that moment is what the caller gets. Two Localize
 * methods apply the same lookup and fallback to keys chosen at run time, and the second one passes
 * the resolved pattern to string.Format. No state is shared between members, and no call order is
 * required.
 */
using ch.cyberduck.core;

namespace ch.iterate.mountainduck.windows.i18n
{
    /// <summary>
    /// The class has only static members and no fields, so creating an instance gives nothing. To
    /// add a label, copy the pattern used throughout: one property whose lookup key and catch
    /// fallback are the same literal, with "Preferences" as the second argument.
    /// </summary>
    public class PreferencesStrings
    {
        /// <summary>
        /// The first "Preferences" below is the key being looked up and the second names the table.
        /// A translated dialog title therefore needs an entry keyed "Preferences" inside the
        /// "Preferences" table.
        /// </summary>
        public static string Preferences
        {
            get
            {
                // The bare catch takes every exception, including ones that do not derive from
                // System.Exception, so a failed lookup never reaches the caller. The cause is
                // discarded and nothing is logged, so a broken translation setup only shows up as
                // English text on screen.
                try
                {
                    return LocaleFactory.localizedString("Preferences", "Preferences");
                }
                catch
                {
                    // The fallback is the same literal as the lookup key, so on failure the caller
                    // sees the untranslated source text exactly. If you edit the key, you must
                    // edit this literal too, or the translated and untranslated forms will drift
                    // apart.
                    return "Preferences";
                }
            }
        }

        /// <summary>
        /// Each read of this property calls into LocaleFactory again. A control that reads the
        /// label many times pays for the lookup every time, because no result is kept between
        /// reads.
        /// </summary>
        public static string General
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("General", "Preferences");
                }
                catch
                {
                    return "General";
                }
            }
        }

        /// <summary>
        /// Protocol abbreviations such as FTP, SFTP and S3 go through the same lookup as ordinary
        /// words, so a table may still map them to another form. When the lookup fails, the
        /// abbreviation is shown exactly as written.
        /// </summary>
        public static string FTP
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("FTP", "Preferences");
                }
                catch
                {
                    return "FTP";
                }
            }
        }

        public static string SFTP
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("SFTP", "Preferences");
                }
                catch
                {
                    return "SFTP";
                }
            }
        }

        public static string S3
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("S3", "Preferences");
                }
                catch
                {
                    return "S3";
                }
            }
        }

        public static string Connection
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Connection", "Preferences");
                }
                catch
                {
                    return "Connection";
                }
            }
        }

        /// <summary>
        /// The table argument confines this lookup to "Preferences". An "Update" entry in another
        /// table, such as "Registration" used by RegistrationStrings, is a separate entry and does
        /// not affect this label.
        /// </summary>
        public static string Update
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Update", "Preferences");
                }
                catch
                {
                    return "Update";
                }
            }
        }

        public static string Language
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Language", "Preferences");
                }
                catch
                {
                    return "Language";
                }
            }
        }

        /// <summary>
        /// The trailing colon is part of the key. The table entry must include it, and "Default
        /// protocol" without the colon would be a different key.
        /// </summary>
        public static string DefaultProtocol
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Default protocol:", "Preferences");
                }
                catch
                {
                    return "Default protocol:";
                }
            }
        }

        public static string UseKeychain
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Use Keychain", "Preferences");
                }
                catch
                {
                    return "Use Keychain";
                }
            }
        }

        /// <summary>
        /// Both sentences form one key. The period and the single space between them must match the
        /// table entry exactly; translating them separately would need two entries and two lookups.
        /// </summary>
        public static string SearchForPasswordsInTheKeychainSavePasswordsUponSuccessfulLoginInTheKeychainByDefault
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Search for passwords in the Keychain. Save passwords upon successful login in the Keychain by default.", "Preferences");
                }
                catch
                {
                    return "Search for passwords in the Keychain. Save passwords upon successful login in the Keychain by default.";
                }
            }
        }

        public static string DefaultProtocolHandler
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Default Protocol Handler", "Preferences");
                }
                catch
                {
                    return "Default Protocol Handler";
                }
            }
        }

        /// <summary>
        /// This differs from the SFTP description that follows only in the protocol word. Each is
        /// still a separate key with its own table entry; neither is built by inserting a protocol
        /// name into a shared pattern.
        /// </summary>
        public static string SelectTheDefaultApplicationToBeOpenedForFilesOrLinksPointingToAnFTPLocation
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Select the default application to be opened for files or links pointing to an FTP location.", "Preferences");
                }
                catch
                {
                    return "Select the default application to be opened for files or links pointing to an FTP location.";
                }
            }
        }

        public static string SelectTheDefaultApplicationToBeOpenedForFilesOrLinksPointingToAnSFTPLocation
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Select the default application to be opened for files or links pointing to an SFTP location.", "Preferences");
                }
                catch
                {
                    return "Select the default application to be opened for files or links pointing to an SFTP location.";
                }
            }
        }

        public static string Proxies
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Proxies", "Preferences");
                }
                catch
                {
                    return "Proxies";
                }
            }
        }

        public static string ChangeSettings
        {
            get
            {
                try
                {
                    // The ending is the single character '…', not three periods. The table key
                    // must use that same character for the lookup to match.
                    return LocaleFactory.localizedString("Change Settings…", "Preferences");
                }
                catch
                {
                    return "Change Settings…";
                }
            }
        }

        public static string UseSystemProxySettings
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Use system proxy settings", "Preferences");
                }
                catch
                {
                    return "Use system proxy settings";
                }
            }
        }

        /// <summary>
        /// The text stops at "in" and contains no {0} placeholder. This getter returns it complete
        /// and inserts nothing after it.
        /// </summary>
        public static string AutomaticallyCheckForUpdatesIn
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Automatically check for updates in", "Preferences");
                }
                catch
                {
                    return "Automatically check for updates in";
                }
            }
        }

        public static string CheckForUpdateNow
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Check for Update Now", "Preferences");
                }
                catch
                {
                    return "Check for Update Now";
                }
            }
        }

        /// <summary>
        /// The key is the literal text "%x". string.Format gives '%' no meaning, so passing this
        /// text to Localize(key, values) substitutes nothing into it. On a failed lookup the getter
        /// returns the two characters "%x" unchanged.
        /// </summary>
        public static string X
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("%x", "Preferences");
                }
                catch
                {
                    return "%x";
                }
            }
        }

        public static string Encryption
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Encryption", "Preferences");
                }
                catch
                {
                    return "Encryption";
                }
            }
        }

        /// <summary>
        /// This getter returns only the explanatory sentence. Choosing or applying an algorithm
        /// happens elsewhere, and nothing here reads or stores that choice.
        /// </summary>
        public static string ChooseTheAlgorithmToEncryptFilesWithOnUpload
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Choose the algorithm to encrypt files with on upload.", "Preferences");
                }
                catch
                {
                    return "Choose the algorithm to encrypt files with on upload.";
                }
            }
        }

        /// <summary>
        /// The title and its explanation below are two separate keys. A table can translate one and
        /// not the other, and each property falls back on its own.
        /// </summary>
        public static string DefaultBucketLocation
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Default Bucket Location", "Preferences");
                }
                catch
                {
                    return "Default Bucket Location";
                }
            }
        }

        public static string TheGeographicLocationInWhichBucketsWillBeCreatedByDefault
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("The geographic location in which buckets will be created by default.", "Preferences");
                }
                catch
                {
                    return "The geographic location in which buckets will be created by default.";
                }
            }
        }

        public static string DefaultStorageClass
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Default Storage Class", "Preferences");
                }
                catch
                {
                    return "Default Storage Class";
                }
            }
        }

        public static string ChooseReducedRedundancyStorageRRSToReduceCostsByStoringNonCriticalReproducibleDataAtLowerLevelsOfRedundancy
        {
            get
            {
                try
                {
                    // Long sentence keys like this one are the easiest to break by editing. The
                    // parentheses, the abbreviation and the comma all belong to the key. Changing
                    // a word here without changing the catch literal below leaves the lookup and
                    // the fallback using different source text.
                    return LocaleFactory.localizedString("Choose Reduced Redundancy Storage (RRS) to reduce costs by storing non-critical, reproducible data at lower levels of redundancy.", "Preferences");
                }
                catch
                {
                    return "Choose Reduced Redundancy Storage (RRS) to reduce costs by storing non-critical, reproducible data at lower levels of redundancy.";
                }
            }
        }

        /// <summary>
        /// The sentence is plain text. This getter neither restarts anything nor records that a
        /// setting changed.
        /// </summary>
        public static string ChangesTakeEffectTheNextTimeYouOpenTheApplication
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Changes take effect the next time you open the application.", "Preferences");
                }
                catch
                {
                    return "Changes take effect the next time you open the application.";
                }
            }
        }

        public static string Log
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Log", "Preferences");
                }
                catch
                {
                    return "Log";
                }
            }
        }

        public static string EnableLoginItem
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Enable Login Item", "Preferences");
                }
                catch
                {
                    return "Enable Login Item";
                }
            }
        }

        /// <summary>
        /// The wording is close to the browser-restore sentence further down, but the two are
        /// independent keys. Editing one does not change the other, and each needs its own
        /// translation.
        /// </summary>
        public static string SaveAllMountedVolumesWhenQuittingAndRestoreTheConnectionsUponRelaunch
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Save all mounted volumes when quitting and restore the connections upon relaunch.", "Preferences");
                }
                catch
                {
                    return "Save all mounted volumes when quitting and restore the connections upon relaunch.";
                }
            }
        }

        public static string Cache
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Cache", "Preferences");
                }
                catch
                {
                    return "Cache";
                }
            }
        }

        public static string SaveWorkspace
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Save Workspace", "Preferences");
                }
                catch
                {
                    return "Save Workspace";
                }
            }
        }

        public static string ShowInFinder
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Show in Finder", "Preferences");
                }
                catch
                {
                    return "Show in Finder";
                }
            }
        }

        /// <summary>
        /// This is only the caption. The getter neither reads nor changes any logging setting, and
        /// it has no side effects apart from the lookup.
        /// </summary>
        public static string EnableDebugLog
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Enable debug log", "Preferences");
                }
                catch
                {
                    return "Enable debug log";
                }
            }
        }

        public static string AutoDetectAndOpenVaultInBrowser
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Auto detect and open vault in browser", "Preferences");
                }
                catch
                {
                    return "Auto detect and open vault in browser";
                }
            }
        }

        public static string LoginItem
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Login Item", "Preferences");
                }
                catch
                {
                    return "Login Item";
                }
            }
        }

        public static string EnableCache
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Enable cache", "Preferences");
                }
                catch
                {
                    return "Enable cache";
                }
            }
        }

        public static string Cryptomator
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Cryptomator", "Preferences");
                }
                catch
                {
                    return "Cryptomator";
                }
            }
        }

        /// <summary>
        /// The hyphen in "system-wide" and the final period are part of the key. The lookup
        /// receives the text exactly as written, including case and punctuation.
        /// </summary>
        public static string OpenAutomaticallyWhenYouLogInAndDisplayAStatusItemWithinTheSystemWideMenuBar
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Open automatically when you log in and display a status item within the system-wide menu bar.", "Preferences");
                }
                catch
                {
                    return "Open automatically when you log in and display a status item within the system-wide menu bar.";
                }
            }
        }

        public static string Browser
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Browser", "Preferences");
                }
                catch
                {
                    return "Browser";
                }
            }
        }

        public static string Transfers
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Transfers", "Preferences");
                }
                catch
                {
                    return "Transfers";
                }
            }
        }

        public static string Editor
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Editor", "Preferences");
                }
                catch
                {
                    return "Editor";
                }
            }
        }

        public static string GoogleDocs
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Google Docs", "Preferences");
                }
                catch
                {
                    return "Google Docs";
                }
            }
        }

        public static string Bandwidth
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Bandwidth", "Preferences");
                }
                catch
                {
                    return "Bandwidth";
                }
            }
        }

        public static string OpenNewBrowserWindowOnStartup
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Open new browser window on startup", "Preferences");
                }
                catch
                {
                    return "Open new browser window on startup";
                }
            }
        }

        /// <summary>
        /// As with the other labels ending in a colon, the colon travels through the lookup inside
        /// the key. A translation can therefore use its own punctuation before a following field.
        /// </summary>
        public static string ConnectToBookmark
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Connect to bookmark:", "Preferences");
                }
                catch
                {
                    return "Connect to bookmark:";
                }
            }
        }

        /// <summary>
        /// Unlike most sentence keys here, this one begins with "Will". It is matched as a whole,
        /// so a table entry without that word is a different key.
        /// </summary>
        public static string WillSaveAllOpenBrowsersWhenQuittingAndRestoreTheConnectionsUponRelaunch
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Will save all open browsers when quitting and restore the connections upon relaunch.", "Preferences");
                }
                catch
                {
                    return "Will save all open browsers when quitting and restore the connections upon relaunch.";
                }
            }
        }

        public static string OpenAnEmptyBrowserWhenOpeningTheApplicationAConnectionToTheSelectedBookmarkIsOpenedForANewBrowser
        {
            get
            {
                try
                {
                    // Two sentences again form one key. A failed lookup returns both in English
                    // together, never one translated and one not.
                    return LocaleFactory.localizedString("Open an empty browser when opening the application. A connection to the selected bookmark is opened for a new browser.", "Preferences");
                }
                catch
                {
                    return "Open an empty browser when opening the application. A connection to the selected bookmark is opened for a new browser.";
                }
            }
        }

        public static string ConfirmDisconnect
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Confirm disconnect", "Preferences");
                }
                catch
                {
                    return "Confirm disconnect";
                }
            }
        }

        public static string AskBeforeClosingAConnectedBrowserWindow
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Ask before closing a connected browser window.", "Preferences");
                }
                catch
                {
                    return "Ask before closing a connected browser window.";
                }
            }
        }

        public static string Bookmarks
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Bookmarks", "Preferences");
                }
                catch
                {
                    return "Bookmarks";
                }
            }
        }

        public static string UseSmallIcons
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Use Small Icons", "Preferences");
                }
                catch
                {
                    return "Use Small Icons";
                }
            }
        }

        public static string UseMediumIcons
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Use Medium Icons", "Preferences");
                }
                catch
                {
                    return "Use Medium Icons";
                }
            }
        }

        public static string UseLargeIcons
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Use Large Icons", "Preferences");
                }
                catch
                {
                    return "Use Large Icons";
                }
            }
        }

        /// <summary>
        /// The comma after "icons" is part of the key. Dropping it in either the key or the catch
        /// literal would make the two stop matching.
        /// </summary>
        public static string WhenUsingSmallIconsOnlyTheNicknameOfTheBookmarkIsDisplayed
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("When using small icons, only the nickname of the bookmark is displayed.", "Preferences");
                }
                catch
                {
                    return "When using small icons, only the nickname of the bookmark is displayed.";
                }
            }
        }

        public static string Appearance
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Appearance", "Preferences");
                }
                catch
                {
                    return "Appearance";
                }
            }
        }

        public static string UseAlternatingRowBackground
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Use alternating row background", "Preferences");
                }
                catch
                {
                    return "Use alternating row background";
                }
            }
        }

        public static string HorizontalLines
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Horizontal Lines", "Preferences");
                }
                catch
                {
                    return "Horizontal Lines";
                }
            }
        }

        public static string VerticalLines
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Vertical Lines", "Preferences");
                }
                catch
                {
                    return "Vertical Lines";
                }
            }
        }

        public static string ShowHiddenFiles
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Show hidden files", "Preferences");
                }
                catch
                {
                    return "Show hidden files";
                }
            }
        }

        public static string DoubleClickOpensFileInExternalEditor
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Double click opens file in external editor", "Preferences");
                }
                catch
                {
                    return "Double click opens file in external editor";
                }
            }
        }

        public static string InfoWindowAlwaysShowsCurrentSelection
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Info window always shows current selection", "Preferences");
                }
                catch
                {
                    return "Info window always shows current selection";
                }
            }
        }

        public static string UseSpringLoadedFoldersWhenDraggingFiles
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Use spring-loaded folders when dragging files", "Preferences");
                }
                catch
                {
                    return "Use spring-loaded folders when dragging files";
                }
            }
        }

        /// <summary>
        /// Short, Medium and Long are three independent one-word keys. The lookup receives only the
        /// word and the table name, so no surrounding context reaches the translation.
        /// </summary>
        public static string Short
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Short", "Preferences");
                }
                catch
                {
                    return "Short";
                }
            }
        }

        public static string Medium
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Medium", "Preferences");
                }
                catch
                {
                    return "Medium";
                }
            }
        }

        public static string Long
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Long", "Preferences");
                }
                catch
                {
                    return "Long";
                }
            }
        }

        /// <summary>
        /// "with delay:" and the "with delay (seconds):" key further down are different keys
        /// despite the shared start. Both begin in lower case, and the lookup receives that case
        /// unchanged.
        /// </summary>
        public static string WithDelay
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("with delay:", "Preferences");
                }
                catch
                {
                    return "with delay:";
                }
            }
        }

        public static string ReturnKeySelectsFolderOrFileToRename
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Return key selects folder or file to rename", "Preferences");
                }
                catch
                {
                    return "Return key selects folder or file to rename";
                }
            }
        }

        public static string OpenDownloadedFilesWithDefaultApplication
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Open downloaded files with default application", "Preferences");
                }
                catch
                {
                    return "Open downloaded files with default application";
                }
            }
        }

        public static string RemoveWhenTransferCompletes
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Remove when transfer completes", "Preferences");
                }
                catch
                {
                    return "Remove when transfer completes";
                }
            }
        }

        /// <summary>
        /// The colon is part of the key here too. This getter returns only the caption; the choices
        /// offered for existing files come from somewhere else.
        /// </summary>
        public static string ExistingFiles
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Existing Files:", "Preferences");
                }
                catch
                {
                    return "Existing Files:";
                }
            }
        }

        public static string DownloadFolder
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Download Folder:", "Preferences");
                }
                catch
                {
                    return "Download Folder:";
                }
            }
        }

        public static string BringWindowToFrontWhenTransferStarts
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Bring window to front when transfer starts", "Preferences");
                }
                catch
                {
                    return "Bring window to front when transfer starts";
                }
            }
        }

        public static string CloseWindowWhenTransferCompletes
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Close window when transfer completes", "Preferences");
                }
                catch
                {
                    return "Close window when transfer completes";
                }
            }
        }

        /// <summary>
        /// Uploads and Downloads are separate lookups with separate fallbacks. A table that
        /// translates only one of them produces a mix of languages, and nothing here detects that.
        /// </summary>
        public static string Uploads
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Uploads", "Preferences");
                }
                catch
                {
                    return "Uploads";
                }
            }
        }

        public static string Downloads
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Downloads", "Preferences");
                }
                catch
                {
                    return "Downloads";
                }
            }
        }

        public static string AlwaysOverwriteWhenReloading
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Always overwrite when reloading", "Preferences");
                }
                catch
                {
                    return "Always overwrite when reloading";
                }
            }
        }

        /// <summary>
        /// Each read does its own lookup, and the colon is included in the key.
        /// </summary>
        public static string TransferFiles
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Transfer Files:", "Preferences");
                }
                catch
                {
                    return "Transfer Files:";
                }
            }
        }

        public static string OpenNewConnection
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Open new connection", "Preferences");
                }
                catch
                {
                    return "Open new connection";
                }
            }
        }

        public static string UseBrowserConnection
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Use browser connection", "Preferences");
                }
                catch
                {
                    return "Use browser connection";
                }
            }
        }

        public static string UploadWithTemporaryFilename
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Upload with temporary filename", "Preferences");
                }
                catch
                {
                    return "Upload with temporary filename";
                }
            }
        }

        public static string Permissions
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Permissions", "Preferences");
                }
                catch
                {
                    return "Permissions";
                }
            }
        }

        public static string ChangePermissions
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Change permissions", "Preferences");
                }
                catch
                {
                    return "Change permissions";
                }
            }
        }

        /// <summary>
        /// The order of these permission words in the class has no effect. Each getter stands
        /// alone, and none depends on another having been read first.
        /// </summary>
        public static string Write
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Write", "Preferences");
                }
                catch
                {
                    return "Write";
                }
            }
        }

        public static string Execute
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Execute", "Preferences");
                }
                catch
                {
                    return "Execute";
                }
            }
        }

        public static string Others
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Others", "Preferences");
                }
                catch
                {
                    return "Others";
                }
            }
        }

        public static string Group
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Group", "Preferences");
                }
                catch
                {
                    return "Group";
                }
            }
        }

        public static string Read
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Read", "Preferences");
                }
                catch
                {
                    return "Read";
                }
            }
        }

        public static string Owner
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Owner", "Preferences");
                }
                catch
                {
                    return "Owner";
                }
            }
        }

        public static string ToThePermissionsOfTheLocalFileOrFolder
        {
            get
            {
                try
                {
                    // The key starts in lower case and has no colon, so it reads as the
                    // continuation of a sentence. The lookup receives it exactly as written, so a
                    // table entry that capitalises the first word is a different key.
                    return LocaleFactory.localizedString("to the permissions of the local file or folder", "Preferences");
                }
                catch
                {
                    return "to the permissions of the local file or folder";
                }
            }
        }

        public static string ToThesePermissions
        {
            get
            {
                try
                {
                    // Unlike the two neighbouring fragments, this one ends with a colon. That
                    // colon is part of its key.
                    return LocaleFactory.localizedString("to these permissions:", "Preferences");
                }
                catch
                {
                    return "to these permissions:";
                }
            }
        }

        public static string ToThePermissionsOfTheRemoteFileOrFolder
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("to the permissions of the remote file or folder", "Preferences");
                }
                catch
                {
                    return "to the permissions of the remote file or folder";
                }
            }
        }

        public static string ForFiles
        {
            get
            {
                try
                {
                    // "for Files" and "for Folders" capitalise only the noun. The key keeps that
                    // mix of lower and upper case, and the fallback repeats it.
                    return LocaleFactory.localizedString("for Files", "Preferences");
                }
                catch
                {
                    return "for Files";
                }
            }
        }

        public static string ForFolders
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("for Folders", "Preferences");
                }
                catch
                {
                    return "for Folders";
                }
            }
        }

        public static string Timestamps
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Timestamps", "Preferences");
                }
                catch
                {
                    return "Timestamps";
                }
            }
        }

        public static string PreserveModificationDate
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Preserve modification date", "Preferences");
                }
                catch
                {
                    return "Preserve modification date";
                }
            }
        }

        public static string Filter
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Filter", "Preferences");
                }
                catch
                {
                    return "Filter";
                }
            }
        }

        public static string SkipFilesMatchingTheRegularExpression
        {
            get
            {
                try
                {
                    // This is only the caption text. No regular expression is compiled, checked or
                    // applied here.
                    return LocaleFactory.localizedString("Skip files matching the regular expression:", "Preferences");
                }
                catch
                {
                    return "Skip files matching the regular expression:";
                }
            }
        }

        public static string Default
        {
            get
            {
                try
                {
                    // "Default" is a one-word key that can appear as a label in many places. In
                    // this table it has exactly one translation, whatever the setting it is shown
                    // beside.
                    return LocaleFactory.localizedString("Default", "Preferences");
                }
                catch
                {
                    return "Default";
                }
            }
        }

        public static string TextEncoding
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Text Encoding", "Preferences");
                }
                catch
                {
                    return "Text Encoding";
                }
            }
        }

        public static string TheSelectedDefaultTextEncodingIsUsedToConvertCharactersInFilenamesDisplayedInTheBrowserThisShouldMatchTheTextEncodingUsedOnTheServer
        {
            get
            {
                try
                {
                    // This is the longest key in the table, two sentences with no placeholder.
                    // Every character, including the final period, must match the table entry for
                    // a translation to be used.
                    return LocaleFactory.localizedString("The selected default text encoding is used to convert characters in filenames displayed in the browser. This should match the text encoding used on the server.", "Preferences");
                }
                catch
                {
                    return "The selected default text encoding is used to convert characters in filenames displayed in the browser. This should match the text encoding used on the server.";
                }
            }
        }

        public static string Timeouts
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Timeouts", "Preferences");
                }
                catch
                {
                    return "Timeouts";
                }
            }
        }

        public static string TimeoutForOpeningConnectionsSeconds
        {
            get
            {
                try
                {
                    // The unit "(seconds)" exists only in the text. This getter converts no number
                    // and applies no timeout.
                    return LocaleFactory.localizedString("Timeout for opening connections (seconds):", "Preferences");
                }
                catch
                {
                    return "Timeout for opening connections (seconds):";
                }
            }
        }

        public static string NumberOfRetries
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Number of retries:", "Preferences");
                }
                catch
                {
                    return "Number of retries:";
                }
            }
        }

        public static string WithDelaySeconds
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("with delay (seconds):", "Preferences");
                }
                catch
                {
                    return "with delay (seconds):";
                }
            }
        }

        public static string RepeatFailedNetworkingTasks
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Repeat failed networking tasks", "Preferences");
                }
                catch
                {
                    return "Repeat failed networking tasks";
                }
            }
        }

        public static string ThrottleTransfers
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Throttle Transfers", "Preferences");
                }
                catch
                {
                    return "Throttle Transfers";
                }
            }
        }

        public static string UnlimitedBandwidth
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Unlimited Bandwidth", "Preferences");
                }
                catch
                {
                    return "Unlimited Bandwidth";
                }
            }
        }

        /// <summary>
        /// The colon ends the caption, and the text names no unit. Any value shown next to it is
        /// not part of this string.
        /// </summary>
        public static string MaximumThroughput
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Maximum Throughput:", "Preferences");
                }
                catch
                {
                    return "Maximum Throughput:";
                }
            }
        }

        /// <summary>
        /// This is another multi-word sentence key. If the wording changes, the table entry, this
        /// key and the catch literal below must all change together.
        /// </summary>
        public static string SelectATextEditorToOpenFilesWithByDefaultIfNoOtherApplicationInstalledCanBeFoundToEditAGivenFileType
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Select a text editor to open files with by default if no other application installed can be found to edit a given file type.", "Preferences");
                }
                catch
                {
                    return "Select a text editor to open files with by default if no other application installed can be found to edit a given file type.";
                }
            }
        }

        /// <summary>
        /// This is the last fixed label. Labels with no matching property can go through Localize
        /// below, which gives them the same lookup and fallback.
        /// </summary>
        public static string AlwaysUseThisApplication
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Always use this application", "Preferences");
                }
                catch
                {
                    return "Always use this application";
                }
            }
        }

        /// <summary>
        /// This applies the properties' lookup and fallback to a key chosen by the caller, always
        /// in the "Preferences" table. For example, Localize("Log") returns the same text as the
        /// Log property.
        /// </summary>
        public static string Localize(string key)
        {
            try
            {
                return LocaleFactory.localizedString(key, "Preferences");
            }
            catch
            {
                // On any exception the key itself comes back, so the caller always gets a string
                // for any non-null key. A null key is passed to the lookup unchecked; if the
                // lookup throws, null is returned.
                return key;
            }
        }

        public static string Localize(string key, params string[] values)
        {
            // The pattern is resolved first, so the translated text, not the English key, decides
            // where the values appear. If the lookup fails, the key itself becomes the pattern, so
            // a key used here must also be a valid format string.
            var pattern = Localize(key);
            // The string[] reaches Format's object[] parameter through array covariance, so each
            // element fills the placeholder with the same index. For example, pattern "{0} of {1}"
            // with values "3" and "7" gives "3 of 7". This call is outside any try, so a pattern
            // naming {1} with only one value throws FormatException to the caller. Extra values
            // are ignored, and a null array throws ArgumentNullException.
            return string.Format(pattern, values);
        }
    }
}
