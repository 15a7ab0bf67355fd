/*
 * Supplies user-interface text by looking up each English phrase in the "Localizable" string table
 * through LocaleFactory.localizedString, with one static read-only property per phrase. Every
 * getter wraps that lookup in a bare try/catch. If the call throws, the getter returns a
 * hard-coded English literal instead, so the caller gets text rather than the exception. Nothing
 * is cached, and each read performs a fresh lookup. Several phrases contain {0} or {1} and come
 * back as composite-format templates for the caller to fill. The two Localize methods at the end
 * offer the same lookup for any key, with optional String.Format substitution.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ch.iterate.mountainduck.windows.i18n
{
    /// <summary>
    /// Only static members are declared, so the class carries no state. Every result comes straight
    /// from the lookup or from a literal in a catch block.
    /// </summary>
    public class LocalizableStrings
    {

        /// <summary>
        /// This is the template most properties below follow: the getter calls localizedString with
        /// the English phrase as key and "Localizable" as table, and returns the literal in the
        /// catch when that call throws.
        /// </summary>
        public static string Action
        {
            // Read-only, with no setter, so the text can change only through the string table or
            // the fallback literal.
            get
            {
                // The try covers only the lookup call, so the catch below is the getter's sole
                // failure path.
                try
                {
                    // The first argument is the English phrase rather than the property name, and
                    // it is passed verbatim. Any edit to this literal changes which table entry is
                    // requested.
                    return ch.cyberduck.core.LocaleFactory.localizedString("Action", "Localizable");
                }
                catch
                {
                    // The catch names no exception type, so it also catches thrown objects not
                    // derived from Exception, and the getter still returns a string.
                    return "Action";
                }
            }
        }


        /// <summary>
        /// Key and fallback differ here. The lookup uses "Active", while the catch returns "Active
        /// (PORT)", so the FTP command name appears in the label only when the lookup throws.
        /// </summary>
        public static string Active
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Active", "Localizable");
                }
                catch
                {
                    // Reached only on an exception from the lookup. Passive further down has the
                    // same shape, with "Passive (PASV)" as its fallback.
                    return "Active (PORT)";
                }
            }
        }


        /// <summary>
        /// Key, fallback and property name all read "Activity", so only the table lookup can change
        /// the result.
        /// </summary>
        public static string Activity
        {
            get
            {
                try
                {
                    // Each read calls localizedString again; a caller that needs the value many
                    // times can hold on to the returned string.
                    return ch.cyberduck.core.LocaleFactory.localizedString("Activity", "Localizable");
                }
                catch
                {
                    return "Activity";
                }
            }
        }


        /// <summary>
        /// Plain property: the key and the fallback are the same single word, so a thrown lookup
        /// shows the English word.
        /// </summary>
        public static string Allow
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Allow", "Localizable");
                }
                catch
                {
                    return "Allow";
                }
            }
        }


        /// <summary>
        /// Same shape as Allow; the single-word key "Always" is looked up fresh on every read.
        /// </summary>
        public static string Always
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Always", "Localizable");
                }
                catch
                {
                    return "Always";
                }
            }
        }


        /// <summary>
        /// The key "Prompt" equals the fallback, so a thrown lookup gives back the same English
        /// word that was requested.
        /// </summary>
        public static string Prompt
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Prompt", "Localizable");
                }
                catch
                {
                    return "Prompt";
                }
            }
        }


        /// <summary>
        /// Returns the table text for "Bookmarks". ToggleBookmarks and DeleteBookmark below use
        /// separate keys, so each phrase is requested on its own.
        /// </summary>
        public static string Bookmarks
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Bookmarks", "Localizable");
                }
                catch
                {
                    return "Bookmarks";
                }
            }
        }


        /// <summary>
        /// This Cancel reads the "Localizable" table, while LoginStrings.Cancel asks the "Login"
        /// table for the same key, so the two can yield different text.
        /// </summary>
        public static string Cancel
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Cancel", "Localizable");
                }
                catch
                {
                    return "Cancel";
                }
            }
        }


        /// <summary>
        /// The key "Character Encoding" has a space that the property name lacks. The shorter
        /// Encoding property below is a distinct key.
        /// </summary>
        public static string CharacterEncoding
        {
            get
            {
                try
                {
                    // Looked up with the spaced phrase: renaming the property does not affect the
                    // lookup, but changing this literal does.
                    return ch.cyberduck.core.LocaleFactory.localizedString("Character Encoding", "Localizable");
                }
                catch
                {
                    return "Character Encoding";
                }
            }
        }


        /// <summary>
        /// Plain case, with key and fallback both "Choose".
        /// </summary>
        public static string Choose
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Choose", "Localizable");
                }
                catch
                {
                    return "Choose";
                }
            }
        }


        /// <summary>
        /// The key "Clean Up" is two words although the property name is one; both the lookup and
        /// the fallback use the spaced form.
        /// </summary>
        public static string CleanUp
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Clean Up", "Localizable");
                }
                catch
                {
                    return "Clean Up";
                }
            }
        }

        /// <summary>
        /// The key "Clear Menu" keeps the title-case capital M and is passed exactly as written.
        /// </summary>
        public static string ClearMenu
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Clear Menu", "Localizable");
                }
                catch
                {
                    return "Clear Menu";
                }
            }
        }
        

        /// <summary>
        /// Key and fallback are both "Column", in the same lookup-then-literal pattern as Action.
        /// </summary>
        public static string Column
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Column", "Localizable");
                }
                catch
                {
                    return "Column";
                }
            }
        }


        /// <summary>
        /// The key "Connect to server" is in sentence case, unlike the title-case keys nearby, and
        /// it is passed as written.
        /// </summary>
        public static string ConnectToServer
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Connect to server", "Localizable");
                }
                catch
                {
                    return "Connect to server";
                }
            }
        }


        /// <summary>
        /// Returns a composite-format template, not finished text. The caller supplies argument 0:
        /// with the fallback, String.Format(P1URL, "HTTP") gives "HTTP URL".
        /// </summary>
        public static string P1URL
        {
            get
            {
                try
                {
                    // The {0} placeholder is part of the key itself, so the entry requested is the
                    // unfilled template.
                    return ch.cyberduck.core.LocaleFactory.localizedString("{0} URL", "Localizable");
                }
                catch
                {
                    // The fallback keeps {0}, so formatting behaves the same whichever path
                    // produced the template.
                    return "{0} URL";
                }
            }
        }


        /// <summary>
        /// Key and fallback are the same full sentence, with no trailing period.
        /// </summary>
        public static string CouldNotOpenOrReadTheHostFile
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Could not open or read the host file", "Localizable");
                }
                catch
                {
                    return "Could not open or read the host file";
                }
            }
        }


        /// <summary>
        /// Same pattern. The key "Could not open the file" differs from CouldNotShowTheFile only in
        /// the verb, and each is requested separately.
        /// </summary>
        public static string CouldNotOpenTheFile
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Could not open the file", "Localizable");
                }
                catch
                {
                    return "Could not open the file";
                }
            }
        }


        /// <summary>
        /// The key is "Could not show the file". CouldNotShowTheFileInTheFinder below is a longer,
        /// separate key, not a formatted variant of this one.
        /// </summary>
        public static string CouldNotShowTheFile
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Could not show the file", "Localizable");
                }
                catch
                {
                    return "Could not show the file";
                }
            }
        }


        /// <summary>
        /// Key and fallback are identical, so a thrown lookup leaves this English sentence on
        /// screen.
        /// </summary>
        public static string CouldNotShowTheFileInTheFinder
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Could not show the file in the Finder", "Localizable");
                }
                catch
                {
                    return "Could not show the file in the Finder";
                }
            }
        }


        /// <summary>
        /// Title-case key "Create New Folder", with a fallback equal to it.
        /// </summary>
        public static string CreateNewFolder
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Create New Folder", "Localizable");
                }
                catch
                {
                    return "Create New Folder";
                }
            }
        }


        /// <summary>
        /// Template with one placeholder: with the fallback, String.Format(CutP1, "2 files") gives
        /// "Cut 2 files". The getter itself never fills {0}.
        /// </summary>
        public static string CutP1
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Cut {0}", "Localizable");
                }
                catch
                {
                    // This is an unfilled template, so showing it without String.Format would
                    // display the literal {0}.
                    return "Cut {0}";
                }
            }
        }

        
        /// <summary>
        /// Same one-placeholder form as CutP1, keyed on "Copy {0}". Callers fill the argument with
        /// String.Format or with the Localize overload.
        /// </summary>
        public static string CopyP1
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Copy {0}", "Localizable");
                }
                catch
                {
                    return "Copy {0}";
                }
            }
        }


        /// <summary>
        /// Key and fallback are both "Default", and any exception from the lookup yields that word.
        /// </summary>
        public static string Default
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Default", "Localizable");
                }
                catch
                {
                    return "Default";
                }
            }
        }


        /// <summary>
        /// Plain single-word key. DeleteFile, DeleteBookmark and DeleteP1Files are distinct
        /// entries, not built from this one.
        /// </summary>
        public static string Delete
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Delete", "Localizable");
                }
                catch
                {
                    return "Delete";
                }
            }
        }


        /// <summary>
        /// Title-case "Delete Bookmark", unlike the sentence-case "Delete file" key that follows.
        /// </summary>
        public static string DeleteBookmark
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Delete Bookmark", "Localizable");
                }
                catch
                {
                    return "Delete Bookmark";
                }
            }
        }


        /// <summary>
        /// The key "Delete file" has a lower-case f and is sent as written.
        /// </summary>
        public static string DeleteFile
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Delete file", "Localizable");
                }
                catch
                {
                    return "Delete file";
                }
            }
        }



        /// <summary>
        /// Plain one-word key; as with Allow, its fallback equals the key.
        /// </summary>
        public static string Deny
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Deny", "Localizable");
                }
                catch
                {
                    return "Deny";
                }
            }
        }


        /// <summary>
        /// Plain "Disconnect"; the two longer disconnect phrases below are separate keys.
        /// </summary>
        public static string Disconnect
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Disconnect", "Localizable");
                }
                catch
                {
                    return "Disconnect";
                }
            }
        }


        /// <summary>
        /// Template keyed on "Disconnect from {0}": with the fallback,
        /// String.Format(DisconnectFromP1, "myhost") gives "Disconnect from myhost".
        /// </summary>
        public static string DisconnectFromP1
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Disconnect from {0}", "Localizable");
                }
                catch
                {
                    return "Disconnect from {0}";
                }
            }
        }


        /// <summary>
        /// A fixed phrase with no placeholder, unlike DisconnectFromP1 just above.
        /// </summary>
        public static string DisconnectFromServer
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Disconnect from server", "Localizable");
                }
                catch
                {
                    return "Disconnect from server";
                }
            }
        }


        /// <summary>
        /// The question mark is part of both the key and the fallback.
        /// </summary>
        public static string DoYouWantToDeleteTheSelectedBookmark
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Do you want to delete the selected bookmark?", "Localizable");
                }
                catch
                {
                    return "Do you want to delete the selected bookmark?";
                }
            }
        }


        /// <summary>
        /// Plain "Download". DownloadAs, DownloadFile and DownloadTheSelectedFileTo each use their
        /// own keys.
        /// </summary>
        public static string Download
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Download", "Localizable");
                }
                catch
                {
                    return "Download";
                }
            }
        }


        /// <summary>
        /// The key ends with a colon, "Download As:", which the property name drops; the colon is
        /// part of what is requested.
        /// </summary>
        public static string DownloadAs
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Download As:", "Localizable");
                }
                catch
                {
                    // The fallback keeps the colon too.
                    return "Download As:";
                }
            }
        }


        /// <summary>
        /// Sentence-case key "Download file", passed verbatim.
        /// </summary>
        public static string DownloadFile
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Download file", "Localizable");
                }
                catch
                {
                    return "Download file";
                }
            }
        }


        /// <summary>
        /// The key ends in a single ellipsis character (…), not three periods; replacing it with
        /// three dots would request a different key.
        /// </summary>
        public static string DownloadTheSelectedFileTo
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Download the selected file to…", "Localizable");
                }
                catch
                {
                    // The fallback repeats the ellipsis character, so both paths keep the same
                    // punctuation.
                    return "Download the selected file to…";
                }
            }
        }


        /// <summary>
        /// Plain "Edit"; EditFileInExternalEditor below is a separate, longer key.
        /// </summary>
        public static string Edit
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Edit", "Localizable");
                }
                catch
                {
                    return "Edit";
                }
            }
        }


        /// <summary>
        /// Key and fallback are both the full phrase "Edit file in external editor".
        /// </summary>
        public static string EditFileInExternalEditor
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Edit file in external editor", "Localizable");
                }
                catch
                {
                    return "Edit file in external editor";
                }
            }
        }


        /// <summary>
        /// Short key "Encoding", separate from "Character Encoding" above.
        /// </summary>
        public static string Encoding
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Encoding", "Localizable");
                }
                catch
                {
                    return "Encoding";
                }
            }
        }


        /// <summary>
        /// Plain "Error"; as in every getter here, an exception in the lookup is swallowed and this
        /// word is returned.
        /// </summary>
        public static string Error
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Error", "Localizable");
                }
                catch
                {
                    return "Error";
                }
            }
        }


        /// <summary>
        /// Exit and Quit further down are separate keys, and each reads fresh from the table.
        /// </summary>
        public static string Exit
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Exit", "Localizable");
                }
                catch
                {
                    return "Exit";
                }
            }
        }


        /// <summary>
        /// Plain "File" key; the Filename, LocalFile and ServerFile keys are each looked up on
        /// their own.
        /// </summary>
        public static string File
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("File", "Localizable");
                }
                catch
                {
                    return "File";
                }
            }
        }
        

        /// <summary>
        /// The key "Filename" is one word and distinct from the "File" key above.
        /// </summary>
        public static string Filename
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Filename", "Localizable");
                }
                catch
                {
                    return "Filename";
                }
            }
        }


        /// <summary>
        /// Template in which {0} comes first: with the fallback, String.Format(P1Files, 5) gives "5
        /// Files".
        /// </summary>
        public static string P1Files
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("{0} Files", "Localizable");
                }
                catch
                {
                    return "{0} Files";
                }
            }
        }


        /// <summary>
        /// Plain "Folder" key; GoToFolder and CreateNewFolder request their own phrases.
        /// </summary>
        public static string Folder
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Folder", "Localizable");
                }
                catch
                {
                    return "Folder";
                }
            }
        }


        /// <summary>
        /// The parentheses are part of the key, so the full protocol label is requested as one
        /// string.
        /// </summary>
        public static string FTPFileTransferProtocol
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("FTP (File Transfer Protocol)", "Localizable");
                }
                catch
                {
                    return "FTP (File Transfer Protocol)";
                }
            }
        }


        /// <summary>
        /// The slash and parentheses in "FTPS (FTP/SSL)" are part of the key, though the property
        /// name leaves them out.
        /// </summary>
        public static string FTPSFTPSSL
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("FTPS (FTP/SSL)", "Localizable");
                }
                catch
                {
                    return "FTPS (FTP/SSL)";
                }
            }
        }


        /// <summary>
        /// Key "Get Info", title case with a space.
        /// </summary>
        public static string GetInfo
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Get Info", "Localizable");
                }
                catch
                {
                    return "Get Info";
                }
            }
        }


        /// <summary>
        /// The key "Go to Folder" keeps the lower-case "to".
        /// </summary>
        public static string GoToFolder
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Go to Folder", "Localizable");
                }
                catch
                {
                    return "Go to Folder";
                }
            }
        }


        /// <summary>
        /// Plain one-word key "History".
        /// </summary>
        public static string History
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("History", "Localizable");
                }
                catch
                {
                    return "History";
                }
            }
        }


        /// <summary>
        /// The trailing period is part of the key, as in InvalidCharacterInFolderName below.
        /// </summary>
        public static string InvalidCharacterInFilename
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Invalid character in filename.", "Localizable");
                }
                catch
                {
                    return "Invalid character in filename.";
                }
            }
        }


        /// <summary>
        /// Same sentence form as the filename message, with "folder name" in place of "filename";
        /// both keep the final period.
        /// </summary>
        public static string InvalidCharacterInFolderName
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Invalid character in folder name.", "Localizable");
                }
                catch
                {
                    return "Invalid character in folder name.";
                }
            }
        }


        /// <summary>
        /// Kind, Extension and Region below all follow the plain one-word pattern.
        /// </summary>
        public static string Kind
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Kind", "Localizable");
                }
                catch
                {
                    return "Kind";
                }
            }
        }

        public static string Extension
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Extension", "Localizable");
                }
                catch
                {
                    return "Extension";
                }
            }
        }

        public static string Region
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Region", "Localizable");
                }
                catch
                {
                    return "Region";
                }
            }
        }


        public static string List
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("List", "Localizable");
                }
                catch
                {
                    return "List";
                }
            }
        }


        public static string Local
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Local", "Localizable");
                }
                catch
                {
                    return "Local";
                }
            }
        }


        /// <summary>
        /// The key "Local File" is separate from the plain "Local" key above.
        /// </summary>
        public static string LocalFile
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Local File", "Localizable");
                }
                catch
                {
                    return "Local File";
                }
            }
        }


        /// <summary>
        /// The parenthesised "(CR)" is part of both the key and the fallback.
        /// </summary>
        public static string MacLineEndingsCR
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Mac Line Endings (CR)", "Localizable");
                }
                catch
                {
                    return "Mac Line Endings (CR)";
                }
            }
        }


        public static string Modified
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Modified", "Localizable");
                }
                catch
                {
                    return "Modified";
                }
            }
        }


        /// <summary>
        /// The key "Move to Trash" is passed as written, with a lower-case "to".
        /// </summary>
        public static string MoveToTrash
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Move to Trash", "Localizable");
                }
                catch
                {
                    return "Move to Trash";
                }
            }
        }


        /// <summary>
        /// Sentence-case key "Multiple files". Unlike P1Files it has no placeholder, so it needs no
        /// formatting.
        /// </summary>
        public static string MultipleFiles
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Multiple files", "Localizable");
                }
                catch
                {
                    return "Multiple files";
                }
            }
        }


        /// <summary>
        /// Key and fallback differ here. The lookup asks for "New Connection", while the catch
        /// returns "Open Connection", so the wording itself changes when the lookup throws.
        /// </summary>
        public static string NewConnection
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("New Connection", "Localizable");
                }
                catch
                {
                    // Returned only when localizedString throws; it is not the text of the key
                    // passed above.
                    return "Open Connection";
                }
            }
        }


        public static string NoExternalEditorAvailable
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("No external editor available", "Localizable");
                }
                catch
                {
                    return "No external editor available";
                }
            }
        }


        /// <summary>
        /// The period in "No newer version available." belongs to the key; "No update" below has
        /// none.
        /// </summary>
        public static string NoNewerVersionAvailable
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("No newer version available.", "Localizable");
                }
                catch
                {
                    return "No newer version available.";
                }
            }
        }


        /// <summary>
        /// Key and fallback are both "No private key selected", with no trailing period.
        /// </summary>
        public static string NoPrivateKeySelected
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("No private key selected", "Localizable");
                }
                catch
                {
                    return "No private key selected";
                }
            }
        }


        /// <summary>
        /// Key "No update", without a period.
        /// </summary>
        public static string NoUpdate
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("No update", "Localizable");
                }
                catch
                {
                    return "No update";
                }
            }
        }


        /// <summary>
        /// The key "None" is a plain word, not a null or empty value, and the fallback is the same
        /// word.
        /// </summary>
        public static string None
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("None", "Localizable");
                }
                catch
                {
                    return "None";
                }
            }
        }


        /// <summary>
        /// Two-placeholder template: with the fallback, String.Format(P1OfP2, 3, 10) gives "3 of
        /// 10". Supplying only one argument makes String.Format throw FormatException.
        /// </summary>
        public static string P1OfP2
        {
            get
            {
                try
                {
                    // Both placeholders stay in the key, so the table's text can place {0} and {1}
                    // in any order.
                    return ch.cyberduck.core.LocaleFactory.localizedString("{0} of {1}", "Localizable");
                }
                catch
                {
                    // Same template as the key, so callers format the fallback exactly as they
                    // would the looked-up text.
                    return "{0} of {1}";
                }
            }
        }


        /// <summary>
        /// Two capital letters in both the key and the fallback.
        /// </summary>
        public static string OK
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("OK", "Localizable");
                }
                catch
                {
                    return "OK";
                }
            }
        }


        /// <summary>
        /// Plain "Open", separate from the "Open in Web Browser" and "Open Network Diagnostics"
        /// keys.
        /// </summary>
        public static string Open
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Open", "Localizable");
                }
                catch
                {
                    return "Open";
                }
            }
        }


        /// <summary>
        /// Title-case key "Open in Web Browser".
        /// </summary>
        public static string OpenInWebBrowser
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Open in Web Browser", "Localizable");
                }
                catch
                {
                    return "Open in Web Browser";
                }
            }
        }


        /// <summary>
        /// Outline, List and Column each have their own one-word key.
        /// </summary>
        public static string Outline
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Outline", "Localizable");
                }
                catch
                {
                    return "Outline";
                }
            }
        }

        /// <summary>
        /// Owner and Group below follow the plain one-word pattern.
        /// </summary>
        public static string Owner
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Owner", "Localizable");
                }
                catch
                {
                    return "Owner";
                }
            }
        }

        public static string Group
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Group", "Localizable");
                }
                catch
                {
                    return "Group";
                }
            }
        }


        /// <summary>
        /// Mirror of Active: the lookup key is "Passive", but the fallback is "Passive (PASV)".
        /// </summary>
        public static string Passive
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Passive", "Localizable");
                }
                catch
                {
                    // Used only when the lookup throws; a successful lookup returns the table's
                    // text for the bare key.
                    return "Passive (PASV)";
                }
            }
        }
        

        /// <summary>
        /// Template keyed on "Paste {0}", filled by the caller in the same way as CutP1 and CopyP1.
        /// </summary>
        public static string PasteP1
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Paste {0}", "Localizable");
                }
                catch
                {
                    return "Paste {0}";
                }
            }
        }


        /// <summary>
        /// Plain plural key "Permissions".
        /// </summary>
        public static string Permissions
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Permissions", "Localizable");
                }
                catch
                {
                    return "Permissions";
                }
            }
        }


        /// <summary>
        /// Key "Quick Connect", with a space between the words.
        /// </summary>
        public static string QuickConnect
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Quick Connect", "Localizable");
                }
                catch
                {
                    return "Quick Connect";
                }
            }
        }


        /// <summary>
        /// Two-word key "Quick Look", although the property name is joined.
        /// </summary>
        public static string QuickLook
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Quick Look", "Localizable");
                }
                catch
                {
                    return "Quick Look";
                }
            }
        }


        public static string Quit
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Quit", "Localizable");
                }
                catch
                {
                    return "Quit";
                }
            }
        }


        /// <summary>
        /// The key "Quit Anyway" is separate from the longer question ending in "Quit anyway?" with
        /// a lower-case a.
        /// </summary>
        public static string QuitAnyway
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Quit Anyway", "Localizable");
                }
                catch
                {
                    return "Quit Anyway";
                }
            }
        }


        /// <summary>
        /// The placeholder sits in the middle: with the fallback, String.Format(DeleteP1Files, 4)
        /// gives "Delete 4 files".
        /// </summary>
        public static string DeleteP1Files
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Delete {0} files", "Localizable");
                }
                catch
                {
                    // The fallback keeps the placeholder in the same position as the key.
                    return "Delete {0} files";
                }
            }
        }


        /// <summary>
        /// One-word "Refresh", separate from Reload.
        /// </summary>
        public static string Refresh
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Refresh", "Localizable");
                }
                catch
                {
                    return "Refresh";
                }
            }
        }


        /// <summary>
        /// Sentence-case key "Refresh directory listing", separate from the one-word Refresh and
        /// Reload keys.
        /// </summary>
        public static string RefreshDirectoryListing
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Refresh directory listing", "Localizable");
                }
                catch
                {
                    return "Refresh directory listing";
                }
            }
        }


        public static string Reload
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Reload", "Localizable");
                }
                catch
                {
                    return "Reload";
                }
            }
        }

        /// <summary>
        /// One-word "Remove"; the longer transfers sentence is a separate key.
        /// </summary>
        public static string Remove
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Remove", "Localizable");
                }
                catch
                {
                    return "Remove";
                }
            }
        }


        /// <summary>
        /// The key includes the final period of "Remove completed transfers from list.".
        /// </summary>
        public static string RemoveCompletedTransfersFromList
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Remove completed transfers from list.", "Localizable");
                }
                catch
                {
                    return "Remove completed transfers from list.";
                }
            }
        }


        /// <summary>
        /// The key is "Review" followed by a single ellipsis character, and the fallback matches
        /// it.
        /// </summary>
        public static string Review
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Review…", "Localizable");
                }
                catch
                {
                    // The ellipsis character is kept in the fallback.
                    return "Review…";
                }
            }
        }


        /// <summary>
        /// Plain one-word key "Search".
        /// </summary>
        public static string Search
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Search", "Localizable");
                }
                catch
                {
                    return "Search";
                }
            }
        }


        /// <summary>
        /// Title-case "Server File", parallel in wording to the "Local File" key.
        /// </summary>
        public static string ServerFile
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Server File", "Localizable");
                }
                catch
                {
                    return "Server File";
                }
            }
        }


        /// <summary>
        /// The full protocol label, including the parenthesised expansion, is one key.
        /// </summary>
        public static string SFTPSSHFileTransferProtocol
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("SFTP (SSH File Transfer Protocol)", "Localizable");
                }
                catch
                {
                    return "SFTP (SSH File Transfer Protocol)";
                }
            }
        }


        /// <summary>
        /// One-word "Show"; the longer Show... phrases are separate keys, not built from it.
        /// </summary>
        public static string Show
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Show", "Localizable");
                }
                catch
                {
                    return "Show";
                }
            }
        }


        /// <summary>
        /// Sentence-case "Show file attributes"; the other Show... keys nearby are separate
        /// entries.
        /// </summary>
        public static string ShowFileAttributes
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Show file attributes", "Localizable");
                }
                catch
                {
                    return "Show file attributes";
                }
            }
        }


        /// <summary>
        /// The key "Show in Finder" is distinct from the "Could not show the file in the Finder"
        /// message.
        /// </summary>
        public static string ShowInFinder
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Show in Finder", "Localizable");
                }
                catch
                {
                    return "Show in Finder";
                }
            }
        }


        /// <summary>
        /// The key "Show Transfers window" mixes cases, with a capital T and a lower-case w.
        /// </summary>
        public static string ShowTransfersWindow
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Show Transfers window", "Localizable");
                }
                catch
                {
                    return "Show Transfers window";
                }
            }
        }


        /// <summary>
        /// Plain "Size"; UnknownSize is its own two-word key.
        /// </summary>
        public static string Size
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Size", "Localizable");
                }
                catch
                {
                    return "Size";
                }
            }
        }


        public static string Stop
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Stop", "Localizable");
                }
                catch
                {
                    return "Stop";
                }
            }
        }


        /// <summary>
        /// Title-case key "Switch Browser View".
        /// </summary>
        public static string SwitchBrowserView
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Switch Browser View", "Localizable");
                }
                catch
                {
                    return "Switch Browser View";
                }
            }
        }


        /// <summary>
        /// The parenthesised "(File)" and "(Folder)" make this and the next property two separate
        /// keys.
        /// </summary>
        public static string SymbolicLinkFile
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Symbolic Link (File)", "Localizable");
                }
                catch
                {
                    return "Symbolic Link (File)";
                }
            }
        }


        public static string SymbolicLinkFolder
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Symbolic Link (Folder)", "Localizable");
                }
                catch
                {
                    return "Symbolic Link (Folder)";
                }
            }
        }


        /// <summary>
        /// Key and fallback differ here. The lookup requests "Synchronize {0} with", while the
        /// catch returns "Synchronize {0}" without the trailing word. Both keep the {0}
        /// placeholder, so the caller formats either result the same way.
        /// </summary>
        public static string SynchronizeP1With
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Synchronize {0} with", "Localizable");
                }
                catch
                {
                    // With this fallback, String.Format(SynchronizeP1With, "docs") gives
                    // "Synchronize docs".
                    return "Synchronize {0}";
                }
            }
        }


        /// <summary>
        /// Sentence-case "Synchronize files", with no placeholder, unlike SynchronizeP1With.
        /// </summary>
        public static string SynchronizeFiles
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Synchronize files", "Localizable");
                }
                catch
                {
                    return "Synchronize files";
                }
            }
        }


        /// <summary>
        /// The period is part of the key.
        /// </summary>
        public static string TheConnectionWillBeClosed
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("The connection will be closed.", "Localizable");
                }
                catch
                {
                    return "The connection will be closed.";
                }
            }
        }


        /// <summary>
        /// One key holding two sentences, question mark included.
        /// </summary>
        public static string ThereAreFilesCurrentlyBeingTransferredQuitAnyway
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("There are files currently being transferred. Quit anyway?", "Localizable");
                }
                catch
                {
                    // The fallback matches the key, question mark and all.
                    return "There are files currently being transferred. Quit anyway?";
                }
            }
        }


        /// <summary>
        /// Two sentences in a single key, with both periods included.
        /// </summary>
        public static string ThereWasAProblemCheckingForAnUpdatePleaseTryAgainLater
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("There was a problem checking for an update. Please try again later.", "Localizable");
                }
                catch
                {
                    return "There was a problem checking for an update. Please try again later.";
                }
            }
        }


        /// <summary>
        /// Title-case "Toggle Bookmarks", separate from the plain "Bookmarks" key.
        /// </summary>
        public static string ToggleBookmarks
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Toggle Bookmarks", "Localizable");
                }
                catch
                {
                    return "Toggle Bookmarks";
                }
            }
        }


        /// <summary>
        /// Sentence-case "Transfer in progress", with no period.
        /// </summary>
        public static string TransferInProgress
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Transfer in progress", "Localizable");
                }
                catch
                {
                    return "Transfer in progress";
                }
            }
        }


        /// <summary>
        /// Plural "Transfers", separate from "Transfer in progress" and "Show Transfers window".
        /// </summary>
        public static string Transfers
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Transfers", "Localizable");
                }
                catch
                {
                    return "Transfers";
                }
            }
        }


        public static string Unknown
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Unknown", "Localizable");
                }
                catch
                {
                    return "Unknown";
                }
            }
        }


        /// <summary>
        /// The key "Unknown size" is separate from the plain "Unknown" above.
        /// </summary>
        public static string UnknownSize
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Unknown size", "Localizable");
                }
                catch
                {
                    return "Unknown size";
                }
            }
        }


        /// <summary>
        /// Plain "Upload"; the long upload description below is its own key.
        /// </summary>
        public static string Upload
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Upload", "Localizable");
                }
                catch
                {
                    return "Upload";
                }
            }
        }


        /// <summary>
        /// Sentence-case key with no trailing period, used verbatim in both the lookup and the
        /// fallback.
        /// </summary>
        public static string UploadLocalFileToTheRemoteHost
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Upload local file to the remote host", "Localizable");
                }
                catch
                {
                    return "Upload local file to the remote host";
                }
            }
        }


        /// <summary>
        /// Plain "View"; SwitchBrowserView is separate.
        /// </summary>
        public static string View
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("View", "Localizable");
                }
                catch
                {
                    return "View";
                }
            }
        }

        /// <summary>
        /// The longest key here: two sentences ending in a question mark, looked up and returned as
        /// one string.
        /// </summary>
        public static string YouAreConnectedToAtLeastOneRemoteSiteDoYouWantToReviewOpenBrowsers
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("You are connected to at least one remote site. Do you want to review open browsers?", "Localizable");
                }
                catch
                {
                    // The fallback repeats both sentences word for word.
                    return "You are connected to at least one remote site. Do you want to review open browsers?";
                }
            }
        }

        /// <summary>
        /// Title-case key "Open Network Diagnostics".
        /// </summary>
        public static string OpenNetworkDiagnostics
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Open Network Diagnostics", "Localizable");
                }
                catch
                {
                    return "Open Network Diagnostics";
                }
            }
        }

        /// <summary>
        /// The key carries the full expansion in parentheses, hyphen included.
        /// </summary>
        public static string WebdavWebBasedDistributedAuthoringAndVersioning
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("WebDAV (Web-based Distributed Authoring and Versioning)", "Localizable");
                }
                catch
                {
                    // The fallback spells out the same full expansion as the key.
                    return "WebDAV (Web-based Distributed Authoring and Versioning)";
                }
            }
        }

        /// <summary>
        /// Shorter WebDAV label, keyed on "WebDAV (HTTP/SSL)".
        /// </summary>
        public static string WebdavHTTPSSL
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("WebDAV (HTTP/SSL)", "Localizable");
                }
                catch
                {
                    return "WebDAV (HTTP/SSL)";
                }
            }
        }


        /// <summary>
        /// Release, Beta and Snapshot Builds are three independent keys.
        /// </summary>
        public static string Release
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Release", "Localizable");
                }
                catch
                {
                    return "Release";
                }
            }
        }

        public static string Beta
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Beta", "Localizable");
                }
                catch
                {
                    return "Beta";
                }
            }
        }

        public static string SnapshotBuilds
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Snapshot Builds", "Localizable");
                }
                catch
                {
                    return "Snapshot Builds";
                }
            }
        }

        /// <summary>
        /// Title-case "Show Hidden Files"; choosing between showing and hiding is not done here.
        /// </summary>
        public static string ShowHiddenFiles
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Show Hidden Files", "Localizable");
                }
                catch
                {
                    return "Show Hidden Files";
                }
            }
        }

        /// <summary>
        /// Hide Toolbar and Show Toolbar are separate keys; picking one based on toolbar state is
        /// left to the caller.
        /// </summary>
        public static string HideToolbar
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Hide Toolbar", "Localizable");
                }
                catch
                {
                    return "Hide Toolbar";
                }
            }
        }

        public static string ShowToolbar
        {
            get
            {
                try
                {
                    return ch.cyberduck.core.LocaleFactory.localizedString("Show Toolbar", "Localizable");
                }
                catch
                {
                    return "Show Toolbar";
                }
            }
        }

        /// <summary>
        /// Looks up any key in the "Localizable" table with the same catch-all guard as the
        /// properties, except that the fallback is the key itself. Localize("Some text") returns
        /// "Some text" if the lookup throws. This lets callers request phrases that have no
        /// dedicated property.
        /// </summary>
        public static string Localize(string key)
        {
            try {
                // Uses the "Localizable" table, the same one every property reads, so a key that a
                // property also uses asks for the same entry.
                return ch.cyberduck.core.LocaleFactory.localizedString(key, "Localizable");
            } catch {
                // Echoing the key means a caller that passes an English phrase gets that phrase
                // back when the lookup throws.
                return key;
            }
        }

        /// <summary>
        /// Looks the key up through Localize(key) and then fills its placeholders from values.
        /// Because a string[] converts to object[], String.Format receives values as its argument
        /// array rather than as a single object. For example, Localize("Delete {0} files", "4")
        /// yields "Delete 4 files" when the lookup throws and the key is echoed.
        /// </summary>
        public static string Localize(string key, params string[] values)
        {
            // String.Format sits outside any try. A template with {1} and only one value throws
            // FormatException, and a null values array throws ArgumentNullException, straight to
            // the caller.
            return String.Format(Localize(key), values);
        }
    }
}
