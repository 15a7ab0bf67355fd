/*
 * Supplies the strings for the "Azure" table. Each property looks up a fixed English key there
 * through LocaleFactory.localizedString and falls back to that same English text when the lookup
 * throws. The Localize overloads apply the same fallback to arbitrary keys, and the second one
 * also formats the result.
 */
namespace ch.iterate.mountainduck.windows.i18n
{
	using ch.cyberduck.core;
	
	public class AzureStrings
	{
		
		public static string WindowsAzureCloudStorage {
			get {
				try {
					return LocaleFactory.localizedString("Windows Azure Cloud Storage", "Azure");
				} catch {
				} 
				return "Windows Azure Cloud Storage";
			}
		}

		
		public static string StorageAccountName {
			get {
				try {
					return LocaleFactory.localizedString("Storage Account Name", "Azure");
				} catch {
				} 
				return "Storage Account Name";
			}
		}

		
		public static string PrimaryAccessKey {
			get {
				try {
					return LocaleFactory.localizedString("Primary Access Key", "Azure");
				} catch {
				} 
				return "Primary Access Key";
			}
		}

		
		public static string WindowsAzureCDN {
			get {
				try {
					return LocaleFactory.localizedString("Windows Azure CDN", "Azure");
				} catch {
				} 
				return "Windows Azure CDN";
			}
		}

		
		/// <summary>
		/// A thrown lookup returns the key unchanged.
		/// </summary>
		public static string Localize(string key) {
			try {
				return LocaleFactory.localizedString(key, "Azure");
			} catch {
				return key;
			}
		}
		
		/// <summary>
		/// The values are spread into string.Format's arguments, so "{0}" takes values[0].
		/// </summary>
		public static string Localize(string key, params string[] values) {
			string pattern = Localize(key);
			return string.Format(pattern, values);
		}
	}
}
