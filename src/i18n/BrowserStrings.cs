/*
 * Supplies the strings for the "Browser" table. Each property sends one fixed English key, with
 * table "Browser", to LocaleFactory.localizedString and returns the result; if the call throws,
 * the property returns the key text instead. The two Localize methods give the same
 * lookup-with-fallback for keys that have no property, and the second one formats the looked-up
 * pattern with the supplied values.
 */
namespace ch.iterate.mountainduck.windows.i18n
{
	using ch.cyberduck.core;
	
	public class BrowserStrings
	{
		
		/// <summary>
		/// Every read repeats the lookup inside try; only an exception, not a null or empty result,
		/// switches to the literal below.
		/// </summary>
		public static string Bookmarks {
			get {
				try {
					return LocaleFactory.localizedString("Bookmarks", "Browser");
				} catch {
				} 
				// This fallback returns the same text as the key, which keeps each label readable
				// even when lookups fail.
				return "Bookmarks";
			}
		}

		
		public static string List {
			get {
				try {
					return LocaleFactory.localizedString("List", "Browser");
				} catch {
				} 
				return "List";
			}
		}

		
		public static string Outline {
			get {
				try {
					return LocaleFactory.localizedString("Outline", "Browser");
				} catch {
				} 
				return "Outline";
			}
		}

		
		public static string Menu {
			get {
				try {
					return LocaleFactory.localizedString("Menu", "Browser");
				} catch {
				} 
				return "Menu";
			}
		}

		
		public static string Refresh {
			get {
				try {
					return LocaleFactory.localizedString("Refresh", "Browser");
				} catch {
				} 
				return "Refresh";
			}
		}

		
		public static string Info {
			get {
				try {
					return LocaleFactory.localizedString("Info", "Browser");
				} catch {
				} 
				return "Info";
			}
		}

		
		public static string QuickLook {
			get {
				try {
					return LocaleFactory.localizedString("Quick Look", "Browser");
				} catch {
				} 
				return "Quick Look";
			}
		}

		
		public static string EditWith {
			get {
				try {
					return LocaleFactory.localizedString("Edit With", "Browser");
				} catch {
				} 
				return "Edit With";
			}
		}

		
		/// <summary>
		/// The key ends in the single ellipsis character "…", not three dots, so a table entry
		/// written with three periods is a different key.
		/// </summary>
		public static string Rename {
			get {
				try {
					return LocaleFactory.localizedString("Rename…", "Browser");
				} catch {
				} 
				// The fallback keeps the same ellipsis character as the key, so the label looks
				// the same whether or not the lookup succeeded.
				return "Rename…";
			}
		}

		
		public static string Duplicate {
			get {
				try {
					return LocaleFactory.localizedString("Duplicate…", "Browser");
				} catch {
				} 
				return "Duplicate…";
			}
		}

		
		/// <summary>
		/// "Download" has no ellipsis, while the "Download As…" and "Download To…" keys below carry
		/// one; the keys differ by that character.
		/// </summary>
		public static string Download {
			get {
				try {
					return LocaleFactory.localizedString("Download", "Browser");
				} catch {
				} 
				return "Download";
			}
		}

		
		public static string DownloadAs {
			get {
				try {
					return LocaleFactory.localizedString("Download As…", "Browser");
				} catch {
				} 
				return "Download As…";
			}
		}

		
		public static string DownloadTo {
			get {
				try {
					return LocaleFactory.localizedString("Download To…", "Browser");
				} catch {
				} 
				return "Download To…";
			}
		}

		
		/// <summary>
		/// "Upload…" carries an ellipsis, unlike "Download"; callers rely on the exact key text.
		/// </summary>
		public static string Upload {
			get {
				try {
					return LocaleFactory.localizedString("Upload…", "Browser");
				} catch {
				} 
				return "Upload…";
			}
		}

		
		public static string Synchronize {
			get {
				try {
					return LocaleFactory.localizedString("Synchronize…", "Browser");
				} catch {
				} 
				return "Synchronize…";
			}
		}

		
		public static string NewFolder {
			get {
				try {
					return LocaleFactory.localizedString("New Folder…", "Browser");
				} catch {
				} 
				return "New Folder…";
			}
		}

		
		public static string NewFile {
			get {
				try {
					return LocaleFactory.localizedString("New File…", "Browser");
				} catch {
				} 
				return "New File…";
			}
		}

		
		public static string NewSymbolicLink {
			get {
				try {
					return LocaleFactory.localizedString("New Symbolic Link…", "Browser");
				} catch {
				} 
				return "New Symbolic Link…";
			}
		}

		
		public static string Delete {
			get {
				try {
					return LocaleFactory.localizedString("Delete", "Browser");
				} catch {
				} 
				return "Delete";
			}
		}

		
		public static string Revert {
			get {
				try {
					return LocaleFactory.localizedString("Revert", "Browser");
				} catch {
				} 
				return "Revert";
			}
		}

		
		public static string CreateArchive {
			get {
				try {
					return LocaleFactory.localizedString("Create Archive", "Browser");
				} catch {
				} 
				return "Create Archive";
			}
		}

		
		public static string ExpandArchive {
			get {
				try {
					return LocaleFactory.localizedString("Expand Archive", "Browser");
				} catch {
				} 
				return "Expand Archive";
			}
		}

		
		public static string CopyURL {
			get {
				try {
					return LocaleFactory.localizedString("Copy URL", "Browser");
				} catch {
				} 
				return "Copy URL";
			}
		}

		
		public static string OpenURL {
			get {
				try {
					return LocaleFactory.localizedString("Open URL", "Browser");
				} catch {
				} 
				return "Open URL";
			}
		}

		
		public static string NewBrowser {
			get {
				try {
					return LocaleFactory.localizedString("New Browser", "Browser");
				} catch {
				} 
				return "New Browser";
			}
		}

		
		public static string NewBookmark {
			get {
				try {
					return LocaleFactory.localizedString("New Bookmark", "Browser");
				} catch {
				} 
				return "New Bookmark";
			}
		}

		
		public static string ConnectToServer {
			get {
				try {
					// The key is "Connect to server" with lower-case "to server", and it is passed
					// exactly as written.
					return LocaleFactory.localizedString("Connect to server", "Browser");
				} catch {
				} 
				return "Connect to server";
			}
		}

		
		public static string DeleteBookmark {
			get {
				try {
					return LocaleFactory.localizedString("Delete Bookmark", "Browser");
				} catch {
				} 
				return "Delete Bookmark";
			}
		}

		
		public static string EditBookmark {
			get {
				try {
					return LocaleFactory.localizedString("Edit Bookmark", "Browser");
				} catch {
				} 
				return "Edit Bookmark";
			}
		}

		
		public static string DuplicateBookmark {
			get {
				try {
					return LocaleFactory.localizedString("Duplicate Bookmark", "Browser");
				} catch {
				} 
				return "Duplicate Bookmark";
			}
		}

		
		public static string SortBy {
			get {
				try {
					return LocaleFactory.localizedString("Sort By", "Browser");
				} catch {
				} 
				return "Sort By";
			}
		}

		
		public static string Nickname {
			get {
				try {
					return LocaleFactory.localizedString("Nickname", "Browser");
				} catch {
				} 
				return "Nickname";
			}
		}

		
		public static string Hostname {
			get {
				try {
					return LocaleFactory.localizedString("Hostname", "Browser");
				} catch {
				} 
				return "Hostname";
			}
		}

		
		public static string Protocol {
			get {
				try {
					return LocaleFactory.localizedString("Protocol", "Browser");
				} catch {
				} 
				return "Protocol";
			}
		}

		
		/// <summary>
		/// The ellipsis here is the single "…" character, as in the other menu keys above.
		/// </summary>
		public static string NewEncryptedVault {
			get {
				try {
					return LocaleFactory.localizedString("New Encrypted Vault…", "Browser");
				} catch {
				} 
				return "New Encrypted Vault…";
			}
		}

		
		/// <summary>
		/// Any exception from the lookup returns the key unchanged.
		/// </summary>
		public static string Localize(string key) {
			try {
				return LocaleFactory.localizedString(key, "Browser");
			} catch {
				return key;
			}
		}
		
		/// <summary>
		/// Localize(key) resolves the pattern first, so a failed lookup formats the key itself.
		/// "Sort by {0}" with value "Name" yields "Sort by Name". A pattern with unmatched braces,
		/// or with an index past the last value, makes string.Format throw, and that exception
		/// reaches the caller.
		/// </summary>
		public static string Localize(string key, params string[] values) {
			string pattern = Localize(key);
			return string.Format(pattern, values);
		}
	}
}
