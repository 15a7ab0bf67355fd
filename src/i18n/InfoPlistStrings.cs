namespace ch.iterate.mountainduck.windows.i18n
{
	public class InfoPlistStrings
	{
		public static string Nshumanreadablecopyright
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("NSHumanReadableCopyright", "InfoPlist");
				} catch {
					return @"Copyright 2001-2018 Jane Example";
				}
			}
		}
		public static string Localize(string key)
		{
			try
			{
				return ch.cyberduck.core.LocaleFactory.localizedString(key, "InfoPlist");
			}
			catch
			{
				return key;
			}
		}
		
		public static string Localize(string key, params string[] values)
		{
			return string.Format(Localize(key), values);
		}
	}
}
