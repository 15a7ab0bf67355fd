/*
 * Supplies the strings for the "Archive" table. Each property looks up a fixed English key under
 * "Archive" through LocaleFactory.localizedString and returns the key text itself if the lookup
 * throws. Localize(key) applies the same fallback to arbitrary keys, and Localize(key, values)
 * then passes the result to string.Format.
 */
namespace ch.iterate.mountainduck.windows.i18n
{
	using ch.cyberduck.core;
	
	public class ArchiveStrings
	{
		
		/// <summary>
		/// The key passed to the lookup and the fallback literal are the same text, so a failed
		/// lookup shows exactly the key that was asked for.
		/// </summary>
		public static string CPIOArchive {
			get {
				try {
					return LocaleFactory.localizedString("CPIO archive", "Archive");
				} catch {
				} 
				// Only an exception leads here; whatever value the lookup returns, including null,
				// is returned unchanged.
				return "CPIO archive";
			}
		}

		
		public static string CPGZArchive {
			get {
				try {
					return LocaleFactory.localizedString("CPGZ archive", "Archive");
				} catch {
				} 
				return "CPGZ archive";
			}
		}

		
		public static string ZIPArchive {
			get {
				try {
					return LocaleFactory.localizedString("ZIP archive", "Archive");
				} catch {
				} 
				return "ZIP archive";
			}
		}

		
		/// <summary>
		/// Keys are passed exactly as written, including lower case here, so any table entry must
		/// match this text.
		/// </summary>
		public static string TarArchive {
			get {
				try {
					return LocaleFactory.localizedString("tar archive", "Archive");
				} catch {
				} 
				return "tar archive";
			}
		}

		
		public static string GzipCompressedTarArchive {
			get {
				try {
					return LocaleFactory.localizedString("gzip compressed tar archive", "Archive");
				} catch {
				} 
				return "gzip compressed tar archive";
			}
		}

		
		public static string Bzip2CompressedTarArchive {
			get {
				try {
					return LocaleFactory.localizedString("bzip2 compressed tar archive", "Archive");
				} catch {
				} 
				return "bzip2 compressed tar archive";
			}
		}

		
		public static string GzipCompressedArchive {
			get {
				try {
					return LocaleFactory.localizedString("gzip compressed archive", "Archive");
				} catch {
				} 
				return "gzip compressed archive";
			}
		}

		
		public static string UnixCompressedArchive {
			get {
				try {
					return LocaleFactory.localizedString("unix compressed archive", "Archive");
				} catch {
				} 
				return "unix compressed archive";
			}
		}

		
		public static string Bzip2CompressedArchive {
			get {
				try {
					return LocaleFactory.localizedString("bzip2 compressed archive", "Archive");
				} catch {
				} 
				return "bzip2 compressed archive";
			}
		}

		
		public static string MacbinaryArchive {
			get {
				try {
					return LocaleFactory.localizedString("MacBinary archive", "Archive");
				} catch {
				} 
				return "MacBinary archive";
			}
		}

		
		public static string BinhexArchive {
			get {
				try {
					return LocaleFactory.localizedString("BinHex archive", "Archive");
				} catch {
				} 
				return "BinHex archive";
			}
		}

		
		public static string UuencodedArchive {
			get {
				try {
					return LocaleFactory.localizedString("uuencoded archive", "Archive");
				} catch {
				} 
				return "uuencoded archive";
			}
		}

		
		public static string ApplesingleArchive {
			get {
				try {
					return LocaleFactory.localizedString("AppleSingle archive", "Archive");
				} catch {
				} 
				return "AppleSingle archive";
			}
		}

		
		public static string PAXArchive {
			get {
				try {
					return LocaleFactory.localizedString("PAX archive", "Archive");
				} catch {
				} 
				return "PAX archive";
			}
		}

		
		/// <summary>
		/// The key and the table name are both "Archive"; the first argument is the key and the
		/// second is the table.
		/// </summary>
		public static string Archive {
			get {
				try {
					return LocaleFactory.localizedString("Archive", "Archive");
				} catch {
				} 
				return "Archive";
			}
		}

		
		public static string Unarchive {
			get {
				try {
					return LocaleFactory.localizedString("Unarchive", "Archive");
				} catch {
				} 
				return "Unarchive";
			}
		}

		
		/// <summary>
		/// Lets callers look up a key that has no property; on any exception the key is returned,
		/// so the caller never sees the failure.
		/// </summary>
		public static string Localize(string key) {
			try {
				return LocaleFactory.localizedString(key, "Archive");
			} catch {
				return key;
			}
		}
		
		/// <summary>
		/// Formatting runs after the lookup, so if the lookup failed the key itself is used as the
		/// pattern. A pattern such as "{0} files" with values "4" yields "4 files". A placeholder
		/// index past the last value, such as "{1}" with one value, makes string.Format throw
		/// FormatException, which this method does not catch.
		/// </summary>
		public static string Localize(string key, params string[] values) {
			string pattern = Localize(key);
			return string.Format(pattern, values);
		}
	}
}
