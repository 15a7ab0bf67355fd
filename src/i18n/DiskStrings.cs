/*
 * Provides disk-related messages from the "Disk" table via LocaleFactory.localizedString. If the
 * lookup throws, it falls back to the English key. Several strings contain a {0} placeholder that
 * the caller must fill, for example with String.Format. The second Localize overload does this for
 * a key given at run time.
 */
using ch.cyberduck.core;
namespace ch.iterate.mountainduck.windows.i18n
{
	public class DiskStrings
	{
		/// <summary>
		/// Returned unformatted, with the {0} slot still in the text. Formatting it with
		/// "report.pdf" yields a sentence naming that file.
		/// </summary>
		public static System.String YouHaveSuccessfullyCreatedAShareLinkForP1
		{
			get
			{
				try
				{
					return LocaleFactory.localizedString("You have successfully created a share link for {0}.", "Disk");
				}
				catch
				{
					return "You have successfully created a share link for {0}.";
				}
			}
		}
		public static System.String YouHaveSuccessfullyCreatedTheUploadAccountP1
		{
			get
			{
				try
				{
					return LocaleFactory.localizedString("You have successfully created the upload account {0}", "Disk");
				}
				catch
				{
					return "You have successfully created the upload account {0}";
				}
			}
		}
		/// <summary>
		/// The count is also a {0} slot. Formatting with 3 gives "3 Share(s) created", and the
		/// wording does not change for singular or plural.
		/// </summary>
		public static System.String P1ShareSCreated
		{
			get
			{
				try
				{
					return LocaleFactory.localizedString("{0} Share(s) created", "Disk");
				}
				catch
				{
					return "{0} Share(s) created";
				}
			}
		}
		public static System.String DriveLetter
		{
			get
			{
				try
				{
					return LocaleFactory.localizedString("Drive Letter:", "Disk");
				}
				catch
				{
					return "Drive Letter:";
				}
			}
		}
		public static System.String FilesystemMounted
		{
			get
			{
				try
				{
					return LocaleFactory.localizedString("Filesystem mounted", "Disk");
				}
				catch
				{
					return "Filesystem mounted";
				}
			}
		}
		public static System.String FilesystemUnmounted
		{
			get
			{
				try
				{
					return LocaleFactory.localizedString("Filesystem unmounted", "Disk");
				}
				catch
				{
					return "Filesystem unmounted";
				}
			}
		}
		/// <summary>
		/// Takes the same fallback path as the properties: a failed lookup returns the key
		/// unchanged.
		/// </summary>
		public static System.String Localize(System.String key)
		{
			try
			{
				return LocaleFactory.localizedString(key, "Disk");
			}
			catch
			{
				return key;
			}
		}
		/// <summary>
		/// Lookup happens before formatting, so the translated text decides where values land. If
		/// the lookup fails, the English key is formatted instead.
		/// </summary>
		public static System.String Localize(System.String key, params System.String[] values)
		{
			return System.String.Format(Localize(key), values);
		}
	}
}
