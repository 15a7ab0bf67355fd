/*
 * Returns the texts of the go-to-folder prompt. Each property passes its English key to the locale
 * lookup in the Goto group. If the lookup throws, the property returns that same English literal
 * instead. Localize works the same way for any key and falls back to the key itself.
 */
namespace ch.iterate.mountainduck.windows.i18n
{
	public class GotoStrings
	{
		public static string Cancel
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Cancel", "Goto");
				} catch {
					return @"Cancel";
				}
			}
		}
		public static string ChangeDirectory
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Change directory", "Goto");
				} catch {
					return @"Change directory";
				}
			}
		}
		public static string EnterThePathnameToList
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Enter the pathname to list:", "Goto");
				} catch {
					return @"Enter the pathname to list:";
				}
			}
		}
		public static string Go
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Go", "Goto");
				} catch {
					return @"Go";
				}
			}
		}
		public static string GoToFolder
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Go to folder", "Goto");
				} catch {
					return @"Go to folder";
				}
			}
		}
		public static string Localize(string key)
		{
			try
			{
				return ch.cyberduck.core.LocaleFactory.localizedString(key, "Goto");
			}
			catch
			{
				return key;
			}
		}
		
		/// <summary>
		/// Formats the result of Localize(key) with values. The string.Format call sits outside the
		/// try, so a text with a placeholder that has no matching value throws.
		/// </summary>
		public static string Localize(string key, params string[] values)
		{
			return string.Format(Localize(key), values);
		}
	}
}
