/*
 * Supplies UI labels from the "Bookmark" table through LocaleFactory.localizedString. Each
 * property repeats the lookup on every read, with no caching. If the lookup throws for any reason,
 * the exception is swallowed and the English key itself is returned. The two Localize methods
 * apply the same lookup to keys chosen at run time. The second of them also passes the localized
 * text to String.Format as a composite format string.
 */
using ch.cyberduck.core;
namespace ch.iterate.mountainduck.windows.i18n
{
	public class BookmarkStrings
	{
		public static System.String EditBookmark
		{
			get
			{
				// The catch takes every exception, so a failing locale setup cannot break the
				// caller. The fallback text equals the lookup key, which leaves the label readable
				// in English.
				try
				{
					// The first argument is both the lookup key and the fallback text below, and
					// the second argument names the table searched.
					return LocaleFactory.localizedString("Edit Bookmark", "Bookmark");
				}
				catch
				{
					return "Edit Bookmark";
				}
			}
		}
		/// <summary>
		/// The colon is part of the key, so a translation must be stored under the colon-terminated
		/// form "URL:" for this lookup to find it.
		/// </summary>
		public static System.String URL
		{
			get
			{
				try
				{
					return LocaleFactory.localizedString("URL:", "Bookmark");
				}
				catch
				{
					return "URL:";
				}
			}
		}
		public static System.String Nickname
		{
			get
			{
				try
				{
					return LocaleFactory.localizedString("Nickname:", "Bookmark");
				}
				catch
				{
					return "Nickname:";
				}
			}
		}
		public static System.String Username
		{
			get
			{
				try
				{
					return LocaleFactory.localizedString("Username:", "Bookmark");
				}
				catch
				{
					return "Username:";
				}
			}
		}
		public static System.String Server
		{
			get
			{
				try
				{
					return LocaleFactory.localizedString("Server:", "Bookmark");
				}
				catch
				{
					return "Server:";
				}
			}
		}
		public static System.String Port
		{
			get
			{
				try
				{
					return LocaleFactory.localizedString("Port:", "Bookmark");
				}
				catch
				{
					return "Port:";
				}
			}
		}
		public static System.String Timezone
		{
			get
			{
				try
				{
					return LocaleFactory.localizedString("Timezone:", "Bookmark");
				}
				catch
				{
					return "Timezone:";
				}
			}
		}
		public static System.String Path
		{
			get
			{
				try
				{
					return LocaleFactory.localizedString("Path:", "Bookmark");
				}
				catch
				{
					return "Path:";
				}
			}
		}
		public static System.String Encoding
		{
			get
			{
				try
				{
					return LocaleFactory.localizedString("Encoding:", "Bookmark");
				}
				catch
				{
					return "Encoding:";
				}
			}
		}
		public static System.String AnonymousLogin
		{
			get
			{
				try
				{
					return LocaleFactory.localizedString("Anonymous Login", "Bookmark");
				}
				catch
				{
					return "Anonymous Login";
				}
			}
		}
		public static System.String ReadOnly
		{
			get
			{
				try
				{
					return LocaleFactory.localizedString("Read only", "Bookmark");
				}
				catch
				{
					return "Read only";
				}
			}
		}
		public static System.String Connect
		{
			get
			{
				try
				{
					return LocaleFactory.localizedString("Connect", "Bookmark");
				}
				catch
				{
					return "Connect";
				}
			}
		}
		public static System.String Delete
		{
			get
			{
				try
				{
					return LocaleFactory.localizedString("Delete", "Bookmark");
				}
				catch
				{
					return "Delete";
				}
			}
		}
		public static System.String MountOptions
		{
			get
			{
				try
				{
					return LocaleFactory.localizedString("Mount Options:", "Bookmark");
				}
				catch
				{
					return "Mount Options:";
				}
			}
		}
		public static System.String ClientCertificate
		{
			get
			{
				try
				{
					return LocaleFactory.localizedString("Client Certificate:", "Bookmark");
				}
				catch
				{
					return "Client Certificate:";
				}
			}
		}
		public static System.String SSHPrivateKey
		{
			get
			{
				try
				{
					return LocaleFactory.localizedString("SSH Private Key:", "Bookmark");
				}
				catch
				{
					return "SSH Private Key:";
				}
			}
		}
		public static System.String MoreOptions
		{
			get
			{
				try
				{
					return LocaleFactory.localizedString("More Options", "Bookmark");
				}
				catch
				{
					return "More Options";
				}
			}
		}
		public static System.String WebURL
		{
			get
			{
				try
				{
					return LocaleFactory.localizedString("Web URL:", "Bookmark");
				}
				catch
				{
					return "Web URL:";
				}
			}
		}
		public static System.String Notes
		{
			get
			{
				try
				{
					return LocaleFactory.localizedString("Notes:", "Bookmark");
				}
				catch
				{
					return "Notes:";
				}
			}
		}
		public static System.String TransferFiles
		{
			get
			{
				try
				{
					return LocaleFactory.localizedString("Transfer Files:", "Bookmark");
				}
				catch
				{
					return "Transfer Files:";
				}
			}
		}
		public static System.String DownloadFolder
		{
			get
			{
				try
				{
					return LocaleFactory.localizedString("Download Folder:", "Bookmark");
				}
				catch
				{
					return "Download Folder:";
				}
			}
		}
		public static System.String ConnectMode
		{
			get
			{
				try
				{
					return LocaleFactory.localizedString("Connect Mode:", "Bookmark");
				}
				catch
				{
					return "Connect Mode:";
				}
			}
		}
		/// <summary>
		/// Applies the same lookup and fallback as the properties to any key. On failure the caller
		/// gets back exactly the key it passed.
		/// </summary>
		public static System.String Localize(System.String key)
		{
			try
			{
				return LocaleFactory.localizedString(key, "Bookmark");
			}
			catch
			{
				return key;
			}
		}
		/// <summary>
		/// Localizes first, then fills the placeholders. For example, if the text for key is "Copy
		/// {0}" and values is ["a.txt"], the result is "Copy a.txt". String.Format runs outside any
		/// try. It throws FormatException when the text uses an index not covered by values, such
		/// as {1} with one value.
		/// </summary>
		public static System.String Localize(System.String key, params System.String[] values)
		{
			return System.String.Format(Localize(key), values);
		}
	}
}
