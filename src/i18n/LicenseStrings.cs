/*
 * Supplies the registration-key texts from the License group, using the same pattern of looking up
 * the text and returning an English literal if the lookup throws. The lookup runs again on each
 * read. RegisteredToP1 returns a text with a {0} placeholder that the caller must fill, for
 * instance through the second Localize overload. Localize falls back to the key when the lookup
 * throws.
 */
namespace ch.iterate.mountainduck.windows.i18n
{
	public class LicenseStrings
	{
		/// <summary>
		/// The fallback "Unregistered" is not the text of the lookup key, so a failed lookup shows
		/// different wording from the key.
		/// </summary>
		public static string GetARegistrationKey
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Get a registration key!", "License");
				} catch {
					return @"Unregistered";
				}
			}
		}
		/// <summary>
		/// The {0} is left in both the looked-up text and the fallback. When the lookup throws,
		/// Localize("Registered to {0}", "X") yields "Registered to X".
		/// </summary>
		public static string RegisteredToP1
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Registered to {0}", "License");
				} catch {
					return @"Registered to {0}";
				}
			}
		}
		public static string ThanksForYourSupportYourContributionHelpsToFurtherAdvanceDevelopmentToMakeCyberduckEvenBetter
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Thanks for your support! Your contribution helps to further advance development to make Cyberduck even better.", "License");
				} catch {
					return @"Thanks for your support! Your contribution helps to further advance development to make Cyberduck even better.";
				}
			}
		}
		public static string YourRegistrationKeyHasBeenCopiedToTheApplicationSupportFolder
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Your registration key has been copied to the Application Support folder.", "License");
				} catch {
					return @"Your registration key has been copied to the Application Support folder.";
				}
			}
		}
		public static string NotAValidRegistrationKey
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Not a valid registration key", "License");
				} catch {
					return @"Not a valid registration key";
				}
			}
		}
		public static string ThisRegistrationKeyDoesNotAppearToBeValid
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("This registration key does not appear to be valid.", "License");
				} catch {
					return @"This registration key does not appear to be valid.";
				}
			}
		}
		public static string Continue
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Continue", "License");
				} catch {
					return @"Continue";
				}
			}
		}
		public static string Localize(string key)
		{
			try
			{
				return ch.cyberduck.core.LocaleFactory.localizedString(key, "License");
			}
			catch
			{
				return key;
			}
		}
		
		/// <summary>
		/// string.Format runs outside the try, so a looked-up text containing {1} with only one
		/// value throws FormatException.
		/// </summary>
		public static string Localize(string key, params string[] values)
		{
			return string.Format(Localize(key), values);
		}
	}
}
