/*
 * Supplies the strings for the "Share" table. Each property passes a fixed English key, with table
 * "Share", to LocaleFactory.localizedString and returns the result, or returns the key text itself
 * if the call throws. Several keys here are whole sentences or paragraphs, used verbatim as lookup
 * keys. The two Localize methods cover keys without a property, and the second also applies
 * string.Format to the looked-up pattern.
 */
namespace ch.iterate.mountainduck.windows.i18n
{
	using ch.cyberduck.core;
	
	public class ShareStrings
	{
		
		/// <summary>
		/// The key is "Annotations" without a colon; the Upload table's property asks for
		/// "Annotations:", so the two tables need different entries.
		/// </summary>
		public static string Annotations {
			get {
				try {
					return LocaleFactory.localizedString("Annotations", "Share");
				} catch {
				} 
				// Reached only when the lookup throws; a returned null is passed through by the
				// return inside try.
				return "Annotations";
			}
		}

		
		public static string MaximumNumberOfDownloads {
			get {
				try {
					return LocaleFactory.localizedString("Maximum number of downloads", "Share");
				} catch {
				} 
				return "Maximum number of downloads";
			}
		}

		
		/// <summary>
		/// The property name spells out the whole sentence because the key is the full English
		/// text, not a short identifier.
		/// </summary>
		public static string EnterTheEmailAddressesOfTheDesiredRecipientsHereIfThereAreMultipleRecipientsSeparateTheAddressesWithASemicolon {
			get {
				try {
					// The key contains curly quotes around the semicolon, and the lookup receives
					// them as written, so an entry using straight quotes would be a different key.
					return LocaleFactory.localizedString("Enter the email addresses of the desired recipients here. If there are multiple recipients, separate the addresses with a semicolon ‘;’.", "Share");
				} catch {
				} 
				return "Enter the email addresses of the desired recipients here. If there are multiple recipients, separate the addresses with a semicolon ‘;’.";
			}
		}

		
		/// <summary>
		/// The same "Email(s)" key also exists in the Upload table; each class queries only its own
		/// table, so the two results can differ.
		/// </summary>
		public static string EmailS {
			get {
				try {
					return LocaleFactory.localizedString("Email(s)", "Share");
				} catch {
				} 
				return "Email(s)";
			}
		}

		
		public static string CreateShareLink {
			get {
				try {
					return LocaleFactory.localizedString("Create Share Link", "Share");
				} catch {
				} 
				return "Create Share Link";
			}
		}

		
		public static string ShowCreatorsUsername {
			get {
				try {
					return LocaleFactory.localizedString("Show creator's username", "Share");
				} catch {
				} 
				return "Show creator's username";
			}
		}

		
		public static string Advanced {
			get {
				try {
					return LocaleFactory.localizedString("Advanced", "Share");
				} catch {
				} 
				return "Advanced";
			}
		}

		
		public static string YourMessage {
			get {
				try {
					return LocaleFactory.localizedString("Your message:", "Share");
				} catch {
				} 
				return "Your message:";
			}
		}

		
		public static string SendPasswordBySMS {
			get {
				try {
					return LocaleFactory.localizedString("Send password by SMS:", "Share");
				} catch {
				} 
				return "Send password by SMS:";
			}
		}

		
		public static string Subject {
			get {
				try {
					return LocaleFactory.localizedString("Subject", "Share");
				} catch {
				} 
				return "Subject";
			}
		}

		
		/// <summary>
		/// The entire paragraph is the key. It has no trailing period, unlike the matching Upload
		/// key, and a one-character difference is a different key.
		/// </summary>
		public static string WhenYouSetAPasswordItHasToBeEnteredWhenTheLinkIsOpenedTheSharedFileCannotBeDownloadedWithoutEnteringTheCorrectPasswordThePasswordIsNotSentInTheEmailPleaseInformTheRecipientAboutThePasswordInADifferentWayThePasswordMustMeetTheFollowingCriteriaAtLeast8CharactersLettersAndNumbers {
			get {
				try {
					return LocaleFactory.localizedString("When you set a password, it has to be entered when the link is opened. The shared file cannot be downloaded without entering the correct password. The password is not sent in the email. Please inform the recipient about the password in a different way. The password must meet the following criteria: at least 8 characters, letters and numbers", "Share");
				} catch {
				} 
				// The fallback repeats the key exactly, so the user still sees the full English
				// explanation if the lookup fails.
				return "When you set a password, it has to be entered when the link is opened. The shared file cannot be downloaded without entering the correct password. The password is not sent in the email. Please inform the recipient about the password in a different way. The password must meet the following criteria: at least 8 characters, letters and numbers";
			}
		}

		
		public static string MobilePhoneNumberS {
			get {
				try {
					return LocaleFactory.localizedString("Mobile phone number(s)", "Share");
				} catch {
				} 
				return "Mobile phone number(s)";
			}
		}

		
		/// <summary>
		/// This key is word for word the same as the one in UploadStrings but is looked up under
		/// "Share", so the two tables can hold different text for it.
		/// </summary>
		public static string IfYouWantToSendThePasswordAutomaticallyToCertainRecipientsViaSMSEnterTheirMobileNumbersHereIfNecessarySeparateSeveralMobilePhoneNumbersBySemicolonThePasswordTransmissionViaSMSOffersIncreasedSecurityAndCanPreventThePasswordFromReachingUnauthorizedHands {
			get {
				try {
					return LocaleFactory.localizedString("If you want to send the password automatically to certain recipients via SMS, enter their mobile numbers here. If necessary, separate several mobile phone numbers by semicolon (;). The password transmission via SMS offers increased security and can prevent the password from reaching unauthorized hands.", "Share");
				} catch {
				} 
				return "If you want to send the password automatically to certain recipients via SMS, enter their mobile numbers here. If necessary, separate several mobile phone numbers by semicolon (;). The password transmission via SMS offers increased security and can prevent the password from reaching unauthorized hands.";
			}
		}

		
		public static string ActivateToReceiveEmailNotificationEachTimeTheFileIsDownloaded {
			get {
				try {
					return LocaleFactory.localizedString("Activate to receive email notification each time the file is downloaded", "Share");
				} catch {
				} 
				return "Activate to receive email notification each time the file is downloaded";
			}
		}

		
		public static string NotifyAfterDownloads {
			get {
				try {
					return LocaleFactory.localizedString("Notify after downloads", "Share");
				} catch {
				} 
				return "Notify after downloads";
			}
		}

		
		public static string Password {
			get {
				try {
					return LocaleFactory.localizedString("Password", "Share");
				} catch {
				} 
				return "Password";
			}
		}

		
		/// <summary>
		/// This key also has no final period, and the lookup must see exactly this text.
		/// </summary>
		public static string TheExpiryDateShowsTheLastDayOnWhichTheLinkIsValidAfterTheDateHasExpiredTheFileCanNoLongerBeDownloadedWithThisLink {
			get {
				try {
					return LocaleFactory.localizedString("The expiry date shows the last day on which the link is valid. After the date has expired, the file can no longer be downloaded with this link", "Share");
				} catch {
				} 
				return "The expiry date shows the last day on which the link is valid. After the date has expired, the file can no longer be downloaded with this link";
			}
		}

		
		public static string ShowCreatorsFirstnameAndLastname {
			get {
				try {
					return LocaleFactory.localizedString("Show creator's firstname and lastname", "Share");
				} catch {
				} 
				return "Show creator's firstname and lastname";
			}
		}

		
		public static string Settings {
			get {
				try {
					return LocaleFactory.localizedString("Settings", "Share");
				} catch {
				} 
				return "Settings";
			}
		}

		
		/// <summary>
		/// "Cancel" is also a key in the Alert and Upload tables; this property asks only the
		/// "Share" table.
		/// </summary>
		public static string Cancel {
			get {
				try {
					return LocaleFactory.localizedString("Cancel", "Share");
				} catch {
				} 
				return "Cancel";
			}
		}

		
		public static string ExpirationDate {
			get {
				try {
					return LocaleFactory.localizedString("Expiration date", "Share");
				} catch {
				} 
				return "Expiration date";
			}
		}

		
		public static string RepeatPassword {
			get {
				try {
					return LocaleFactory.localizedString("Repeat Password", "Share");
				} catch {
				} 
				return "Repeat Password";
			}
		}

		
		public static string SendShareByEmail {
			get {
				try {
					return LocaleFactory.localizedString("Send share by email", "Share");
				} catch {
				} 
				return "Send share by email";
			}
		}

		
		public static string SendShareTo {
			get {
				try {
					return LocaleFactory.localizedString("Send share to:", "Share");
				} catch {
				} 
				return "Send share to:";
			}
		}

		
		public static string Create {
			get {
				try {
					return LocaleFactory.localizedString("Create", "Share");
				} catch {
				} 
				return "Create";
			}
		}
		
		/// <summary>
		/// Keys not covered by a property go through here; any exception yields the key.
		/// </summary>
		public static string Localize(string key) {
			try {
				return LocaleFactory.localizedString(key, "Share");
			} catch {
				return key;
			}
		}
		
		/// <summary>
		/// Formatting follows the lookup, so text behind the key must keep its placeholders. "{0}
		/// downloads" with value "10" yields "10 downloads". A null values array or an index past
		/// its end makes string.Format throw, and the exception is not caught here.
		/// </summary>
		public static string Localize(string key, params string[] values) {
			string pattern = Localize(key);
			return string.Format(pattern, values);
		}
	}
}
