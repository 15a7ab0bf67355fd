using System;
using ch.cyberduck.core;

namespace ch.iterate.mountainduck.windows.i18n
{
    public class MainStrings
    {
        /// <summary>
        ///  MainMenu
        /// </summary>
        public static String Mainmenu
        {
            get { try { return LocaleFactory.localizedString("MainMenu", "Main"); } catch { return "MainMenu"; } }
        }

        /// <summary>
        ///  Cyberduck
        ///  Main menu item
        ///  About menu (OS X)
        /// </summary>
        public static String Cyberduck
        {
            get { try { return LocaleFactory.localizedString("Cyberduck", "Main"); } catch { return "Cyberduck"; } }
        }

        /// <summary>
        ///  About Cyberduck
        ///  Main menu item
        /// </summary>
        public static String AboutCyberduck
        {
            get { try { return LocaleFactory.localizedString("About Cyberduck", "Main"); } catch { return "About Cyberduck"; } }
        }

        /// <summary>
        ///  Check for Update…
        ///  Main menu item
        /// </summary>
        public static String CheckForUpdate
        {
            get { try { return LocaleFactory.localizedString("Check for Update…", "Main"); } catch { return "Check for Update…"; } }
        }

        /// <summary>
        ///  Preferences…
        ///  Main menu item
        /// </summary>
        public static String Preferences
        {
            get { try { return LocaleFactory.localizedString("Preferences…", "Main"); } catch { return "Preferences…"; } }
        }

        /// <summary>
        ///  Donate…
        ///  Main menu item
        /// </summary>
        public static String Donate
        {
            get { try { return LocaleFactory.localizedString("Donate…", "Main"); } catch { return "Donate…"; } }
        }

        /// <summary>
        ///  Services
        ///  Main menu item
        /// </summary>
        public static String Services
        {
            get { try { return LocaleFactory.localizedString("Services", "Main"); } catch { return "Services"; } }
        }

        /// <summary>
        ///  Hide Cyberduck
        ///  Main menu item
        /// </summary>
        public static String HideCyberduck
        {
            get { try { return LocaleFactory.localizedString("Hide Cyberduck", "Main"); } catch { return "Hide Cyberduck"; } }
        }

        /// <summary>
        ///  Hide Others
        ///  Main menu item
        /// </summary>
        public static String HideOthers
        {
            get { try { return LocaleFactory.localizedString("Hide Others", "Main"); } catch { return "Hide Others"; } }
        }

        /// <summary>
        ///  Show All
        ///  Main menu item
        /// </summary>
        public static String ShowAll
        {
            get { try { return LocaleFactory.localizedString("Show All", "Main"); } catch { return "Show All"; } }
        }

        /// <summary>
        ///  Quit Cyberduck
        ///  Main menu item
        /// </summary>
        public static String QuitCyberduck
        {
            get { try { return LocaleFactory.localizedString("Quit Cyberduck", "Main"); } catch { return "Quit Cyberduck"; } }
        }

        /// <summary>
        ///  File
        ///  Main menu item
        /// </summary>
        public static String File
        {
            get { try { return LocaleFactory.localizedString("File", "Main"); } catch { return "File"; } }
        }

        /// <summary>
        ///  New Browser
        ///  Main menu item
        /// </summary>
        public static String NewBrowser
        {
            get { try { return LocaleFactory.localizedString("New Browser", "Main"); } catch { return "New Browser"; } }
        }

        /// <summary>
        ///  Open Connection…
        ///  Main menu item
        /// </summary>
        public static String OpenConnection
        {
            get { try { return LocaleFactory.localizedString("Open Connection…", "Main"); } catch { return "Open Connection…"; } }
        }

        /// <summary>
        ///  New Download
        ///  Main menu item
        /// </summary>
        public static String NewDownload
        {
            get { try { return LocaleFactory.localizedString("New Download", "Main"); } catch { return "New Download"; } }
        }

        /// <summary>
        ///  New Folder…
        ///  Main menu item
        /// </summary>
        public static String NewFolder
        {
            get { try { return LocaleFactory.localizedString("New Folder…", "Main"); } catch { return "New Folder…"; } }
        }

        /// <summary>
        ///  New File…
        ///  Main menu item
        /// </summary>
        public static String NewFile
        {
            get { try { return LocaleFactory.localizedString("New File…", "Main"); } catch { return "New File…"; } }
        }

        /// <summary>
        ///  New Symbolic Link…
        ///  Main menu item
        /// </summary>
        public static String NewSymbolicLink
        {
            get { try { return LocaleFactory.localizedString("New Symbolic Link…", "Main"); } catch { return "New Symbolic Link…"; } }
        }

        /// <summary>
        ///  Rename…
        ///  Main menu item
        /// </summary>
        public static String Rename
        {
            get { try { return LocaleFactory.localizedString("Rename…", "Main"); } catch { return "Rename…"; } }
        }

        /// <summary>
        ///  Duplicate…
        ///  Main menu item
        /// </summary>
        public static String Duplicate
        {
            get { try { return LocaleFactory.localizedString("Duplicate…", "Main"); } catch { return "Duplicate…"; } }
        }

        /// <summary>
        ///  Open URL
        ///  Main menu item
        /// </summary>
        public static String OpenURL
        {
            get { try { return LocaleFactory.localizedString("Open URL", "Main"); } catch { return "Open URL"; } }
        }

        /// <summary>
        ///  Edit With
        ///  Main menu item
        /// </summary>
        public static String EditWith
        {
            get { try { return LocaleFactory.localizedString("Edit With", "Main"); } catch { return "Edit With"; } }
        }

        /// <summary>
        ///  Quick Look
        ///  Main menu item
        /// </summary>
        public static String QuickLook
        {
            get { try { return LocaleFactory.localizedString("Quick Look", "Main"); } catch { return "Quick Look"; } }
        }

        /// <summary>
        ///  Info
        ///  Main menu item
        /// </summary>
        public static String Info
        {
            get { try { return LocaleFactory.localizedString("Info", "Main"); } catch { return "Info"; } }
        }

        /// <summary>
        ///  Download
        ///  Main menu item
        /// </summary>
        public static String Download
        {
            get { try { return LocaleFactory.localizedString("Download", "Main"); } catch { return "Download"; } }
        }

        /// <summary>
        ///  Download As…
        ///  Main menu item
        /// </summary>
        public static String DownloadAs
        {
            get { try { return LocaleFactory.localizedString("Download As…", "Main"); } catch { return "Download As…"; } }
        }

        /// <summary>
        ///  Download To…
        ///  Main menu item
        /// </summary>
        public static String DownloadTo
        {
            get { try { return LocaleFactory.localizedString("Download To…", "Main"); } catch { return "Download To…"; } }
        }

        /// <summary>
        ///  Upload…
        ///  Main menu item
        /// </summary>
        public static String Upload
        {
            get { try { return LocaleFactory.localizedString("Upload…", "Main"); } catch { return "Upload…"; } }
        }

        /// <summary>
        ///  Synchronize…
        ///  Main menu item
        /// </summary>
        public static String Synchronize
        {
            get { try { return LocaleFactory.localizedString("Synchronize…", "Main"); } catch { return "Synchronize…"; } }
        }

        /// <summary>
        ///  Delete
        ///  Main menu item
        /// </summary>
        public static String Delete
        {
            get { try { return LocaleFactory.localizedString("Delete", "Main"); } catch { return "Delete"; } }
        }

        /// <summary>
        ///  Revert
        ///  Main menu item
        /// </summary>
        public static String Revert
        {
            get { try { return LocaleFactory.localizedString("Revert", "Main"); } catch { return "Revert"; } }
        }

        /// <summary>
        ///  Create Archive
        ///  Main menu item
        /// </summary>
        public static String CreateArchive
        {
            get { try { return LocaleFactory.localizedString("Create Archive", "Main"); } catch { return "Create Archive"; } }
        }

        /// <summary>
        ///  Expand Archive
        ///  Main menu item
        /// </summary>
        public static String ExpandArchive
        {
            get { try { return LocaleFactory.localizedString("Expand Archive", "Main"); } catch { return "Expand Archive"; } }
        }

        /// <summary>
        ///  Print…
        ///  Main menu item
        /// </summary>
        public static String Print
        {
            get { try { return LocaleFactory.localizedString("Print…", "Main"); } catch { return "Print…"; } }
        }

        /// <summary>
        ///  Close Window
        ///  Main menu item
        /// </summary>
        public static String CloseWindow
        {
            get { try { return LocaleFactory.localizedString("Close Window", "Main"); } catch { return "Close Window"; } }
        }

        /// <summary>
        ///  Edit
        ///  Main menu item
        /// </summary>
        public static String Edit
        {
            get { try { return LocaleFactory.localizedString("Edit", "Main"); } catch { return "Edit"; } }
        }

        /// <summary>
        ///  Undo
        ///  Main menu item
        /// </summary>
        public static String Undo
        {
            get { try { return LocaleFactory.localizedString("Undo", "Main"); } catch { return "Undo"; } }
        }

        /// <summary>
        ///  Redo
        ///  Main menu item
        /// </summary>
        public static String Redo
        {
            get { try { return LocaleFactory.localizedString("Redo", "Main"); } catch { return "Redo"; } }
        }

        /// <summary>
        ///  Cut
        ///  Main menu item
        /// </summary>
        public static String Cut
        {
            get { try { return LocaleFactory.localizedString("Cut", "Main"); } catch { return "Cut"; } }
        }

        /// <summary>
        ///  Copy
        ///  Main menu item
        /// </summary>
        public static String Copy
        {
            get { try { return LocaleFactory.localizedString("Copy", "Main"); } catch { return "Copy"; } }
        }
        /// <summary>
        ///  Copy URL
        ///  Main menu item
        /// </summary>
        public static String CopyURL
        {
            get { try { return LocaleFactory.localizedString("Copy URL", "Main"); } catch { return "Copy URL"; } }
        }

        /// <summary>
        ///  Paste
        ///  Main menu item
        /// </summary>
        public static String Paste
        {
            get { try { return LocaleFactory.localizedString("Paste", "Main"); } catch { return "Paste"; } }
        }

        /// <summary>
        ///  Select All
        ///  Main menu item
        /// </summary>
        public static String SelectAll
        {
            get { try { return LocaleFactory.localizedString("Select All", "Main"); } catch { return "Select All"; } }
        }

        /// <summary>
        ///  View
        ///  Main menu item
        /// </summary>
        public static String View
        {
            get { try { return LocaleFactory.localizedString("View", "Main"); } catch { return "View"; } }
        }

        /// <summary>
        ///  as List
        ///  Main menu item
        /// </summary>
        public static String AsList
        {
            get { try { return LocaleFactory.localizedString("as List", "Main"); } catch { return "as List"; } }
        }

        /// <summary>
        ///  as Outline
        ///  Main menu item
        /// </summary>
        public static String AsOutline
        {
            get { try { return LocaleFactory.localizedString("as Outline", "Main"); } catch { return "as Outline"; } }
        }

        /// <summary>
        ///  Column
        ///  Main menu item
        /// </summary>
        public static String Column
        {
            get { try { return LocaleFactory.localizedString("Column", "Main"); } catch { return "Column"; } }
        }

        /// <summary>
        ///  Hide Toolbar
        ///  Main menu item
        /// </summary>
        public static String HideToolbar
        {
            get { try { return LocaleFactory.localizedString("Hide Toolbar", "Main"); } catch { return "Hide Toolbar"; } }
        }

        /// <summary>
        ///  Customize Toolbar…
        ///  Main menu item
        /// </summary>
        public static String CustomizeToolbar
        {
            get { try { return LocaleFactory.localizedString("Customize Toolbar…", "Main"); } catch { return "Customize Toolbar…"; } }
        }

        /// <summary>
        ///  Show Hidden Files
        ///  Main menu item
        /// </summary>
        public static String ShowHiddenFiles
        {
            get { try { return LocaleFactory.localizedString("Show Hidden Files", "Main"); } catch { return "Show Hidden Files"; } }
        }

        /// <summary>
        ///  Text Encoding
        ///  Main menu item
        /// </summary>
        public static String TextEncoding
        {
            get { try { return LocaleFactory.localizedString("Text Encoding", "Main"); } catch { return "Text Encoding"; } }
        }

        /// <summary>
        ///  Toggle Log Drawer
        ///  Main menu item
        /// </summary>
        public static String ToggleLogDrawer
        {
            get { try { return LocaleFactory.localizedString("Toggle Log Drawer", "Main"); } catch { return "Toggle Log Drawer"; } }
        }

        /// <summary>
        ///  Go
        ///  Main menu item
        /// </summary>
        public static String Go
        {
            get { try { return LocaleFactory.localizedString("Go", "Main"); } catch { return "Go"; } }
        }

        /// <summary>
        ///  Refresh
        ///  Main menu item
        /// </summary>
        public static String Refresh
        {
            get { try { return LocaleFactory.localizedString("Refresh", "Main"); } catch { return "Refresh"; } }
        }

        /// <summary>
        ///  Go to Folder…
        ///  Main menu item
        /// </summary>
        public static String GoToFolder
        {
            get { try { return LocaleFactory.localizedString("Go to Folder…", "Main"); } catch { return "Go to Folder…"; } }
        }

        /// <summary>
        ///  Back
        ///  Main menu item
        /// </summary>
        public static String Back
        {
            get { try { return LocaleFactory.localizedString("Back", "Main"); } catch { return "Back"; } }
        }

        /// <summary>
        ///  Forward
        ///  Main menu item
        /// </summary>
        public static String Forward
        {
            get { try { return LocaleFactory.localizedString("Forward", "Main"); } catch { return "Forward"; } }
        }

        /// <summary>
        ///  Enclosing Folder
        ///  Main menu item
        /// </summary>
        public static String EnclosingFolder
        {
            get { try { return LocaleFactory.localizedString("Enclosing Folder", "Main"); } catch { return "Enclosing Folder"; } }
        }

        /// <summary>
        ///  Inside
        ///  Main menu item
        /// </summary>
        public static String Inside
        {
            get { try { return LocaleFactory.localizedString("Inside", "Main"); } catch { return "Inside"; } }
        }

        /// <summary>
        ///  Search…
        ///  Main menu item
        /// </summary>
        public static String Search
        {
            get { try { return LocaleFactory.localizedString("Search…", "Main"); } catch { return "Search…"; } }
        }

        /// <summary>
        ///  Send Command…
        ///  Main menu item
        /// </summary>
        public static String SendCommand
        {
            get { try { return LocaleFactory.localizedString("Send Command…", "Main"); } catch { return "Send Command…"; } }
        }

        /// <summary>
        ///  Open in Terminal
        ///  Main menu item
        /// </summary>
        public static String OpenInTerminal
        {
            get { try { return LocaleFactory.localizedString("Open in Terminal", "Main"); } catch { return "Open in Terminal"; } }
        }

        /// <summary>
        ///  Stop
        ///  Main menu item
        /// </summary>
        public static String Stop
        {
            get { try { return LocaleFactory.localizedString("Stop", "Main"); } catch { return "Stop"; } }
        }

        /// <summary>
        ///  Disconnect
        ///  Main menu item
        /// </summary>
        public static String Disconnect
        {
            get { try { return LocaleFactory.localizedString("Disconnect", "Main"); } catch { return "Disconnect"; } }
        }

        /// <summary>
        ///  Bookmark
        ///  Main menu item
        /// </summary>
        public static String Bookmark
        {
            get { try { return LocaleFactory.localizedString("Bookmark", "Main"); } catch { return "Bookmark"; } }
        }

        /// <summary>
        ///  Toggle Bookmarks
        ///  Main menu item
        /// </summary>
        public static String ToggleBookmarks
        {
            get { try { return LocaleFactory.localizedString("Toggle Bookmarks", "Main"); } catch { return "Toggle Bookmarks"; } }
        }

        /// <summary>
        ///  Sort By
        ///  Main menu item
        /// </summary>
        public static String SortBy
        {
            get { try { return LocaleFactory.localizedString("Sort By", "Main"); } catch { return "Sort By"; } }
        }

        /// <summary>
        ///  Nickname
        ///  Main menu item
        /// </summary>
        public static String Nickname
        {
            get { try { return LocaleFactory.localizedString("Nickname", "Main"); } catch { return "Nickname"; } }
        }

        /// <summary>
        ///  Hostname
        ///  Main menu item
        /// </summary>
        public static String Hostname
        {
            get { try { return LocaleFactory.localizedString("Hostname", "Main"); } catch { return "Hostname"; } }
        }

        /// <summary>
        ///  Protocol
        ///  Main menu item
        /// </summary>
        public static String Protocol
        {
            get { try { return LocaleFactory.localizedString("Protocol", "Main"); } catch { return "Protocol"; } }
        }

        /// <summary>
        ///  New Bookmark
        ///  Main menu item
        /// </summary>
        public static String NewBookmark
        {
            get { try { return LocaleFactory.localizedString("New Bookmark", "Main"); } catch { return "New Bookmark"; } }
        }

        /// <summary>
        ///  Delete Bookmark
        ///  Main menu item
        /// </summary>
        public static String DeleteBookmark
        {
            get { try { return LocaleFactory.localizedString("Delete Bookmark", "Main"); } catch { return "Delete Bookmark"; } }
        }

        /// <summary>
        ///  Edit Bookmark
        ///  Main menu item
        /// </summary>
        public static String EditBookmark
        {
            get { try { return LocaleFactory.localizedString("Edit Bookmark", "Main"); } catch { return "Edit Bookmark"; } }
        }

        /// <summary>
        ///  Duplicate Bookmark
        ///  Main menu item
        /// </summary>
        public static String DuplicateBookmark
        {
            get { try { return LocaleFactory.localizedString("Duplicate Bookmark", "Main"); } catch { return "Duplicate Bookmark"; } }
        }

        /// <summary>
        /// Main menu item
        /// </summary>
        public static String Window
        {
            get { try { return LocaleFactory.localizedString("Window", "Main"); } catch { return "Window"; } }
        }

        /// <summary>
        ///  Minimize
        ///  Main menu item
        /// </summary>
        public static String Minimize
        {
            get { try { return LocaleFactory.localizedString("Minimize", "Main"); } catch { return "Minimize"; } }
        }

        /// <summary>
        ///  Transfers
        ///  Main menu item
        /// </summary>
        public static String Transfers
        {
            get { try { return LocaleFactory.localizedString("Transfers", "Main"); } catch { return "Transfers"; } }
        }

        /// <summary>
        ///  Activity
        ///  Main menu item
        /// </summary>
        public static String Activity
        {
            get { try { return LocaleFactory.localizedString("Activity", "Main"); } catch { return "Activity"; } }
        }

        /// <summary>
        ///  Bring All to Front
        ///  Main menu item
        /// </summary>
        public static String BringAllToFront
        {
            get { try { return LocaleFactory.localizedString("Bring All to Front", "Main"); } catch { return "Bring All to Front"; } }
        }

        /// <summary>
        ///  Help
        ///  Main menu item
        /// </summary>
        public static String Help
        {
            get { try { return LocaleFactory.localizedString("Help", "Main"); } catch { return "Help"; } }
        }

        /// <summary>
        ///  Cyberduck Help
        ///  Main menu item
        /// </summary>
        public static String CyberduckHelp
        {
            get { try { return LocaleFactory.localizedString("Cyberduck Help", "Main"); } catch { return "Cyberduck Help"; } }
        }

        /// <summary>
        ///  License
        ///  Main menu item
        /// </summary>
        public static String License
        {
            get { try { return LocaleFactory.localizedString("License", "Main"); } catch { return "License"; } }
        }

        /// <summary>
        ///  Acknowledgments
        ///  Main menu item
        /// </summary>
        public static String Acknowledgments
        {
            get { try { return LocaleFactory.localizedString("Acknowledgments", "Main"); } catch { return "Acknowledgments"; } }
        }

        /// <summary>
        ///  Report a Bug
        ///  Main menu item
        /// </summary>
        public static String ReportABug
        {
            get { try { return LocaleFactory.localizedString("Report a Bug", "Main"); } catch { return "Report a Bug"; } }
        }

        /// <summary>
        ///  Menu
        ///  Label for Menus
        /// </summary>
        public static String Menu
        {
            get { try { return LocaleFactory.localizedString("Menu", "Main"); } catch { return "Menu"; } }
        }

        /// <summary>
        ///  New Encrypted Vault…
        /// </summary>
        public static String NewEncryptedVault
        {
            get { try { return LocaleFactory.localizedString("New Encrypted Vault…", "Main"); } catch { return "New Encrypted Vault…"; } }
        }

        public static String Localize(String key)
        {
            try
            {
                return LocaleFactory.localizedString(key, "Main");
            }
            catch
            {
                return key;
            }
        }

        public static String Localize(String key, params String[] values)
        {
            return String.Format(Localize(key), values);
        }
    }
}
