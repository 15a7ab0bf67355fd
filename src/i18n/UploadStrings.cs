/*
 * Supplies the strings for the "Upload" table. Each property asks LocaleFactory.localizedString
 * for a fixed English key in table "Upload" and returns the result. If the call throws, the
 * property returns the English key text instead. Many keys match ones in the Share table, but the
 * table name differs, and some keys differ only by a trailing colon or period. The Localize
 * overloads extend the same fallback to any key and optionally format the result with
 * string.Format.
 */
namespace ch.iterate.mountainduck.windows.i18n
{
	using ch.cyberduck.core;
	
	public class UploadStrings
	{
		
		/// <summary>
		/// The key is "Annotations:" with a colon, unlike the Share table's "Annotations"; the
		/// colon is part of the lookup key.
		/// </summary>
		public static string Annotations {
			get {
				try {
					return LocaleFactory.localizedString("Annotations:", "Upload");
				} catch {
				} 
				// Only an exception from the lookup leads here; a null or empty result is returned
				// unchanged by the try branch.
				return "Annotations:";
			}
		}

		
		/// <summary>
		/// The trailing colon belongs to the key and to the fallback text alike.
		/// </summary>
		public static string MaximumNumberOfFilesPermitted {
			get {
				try {
					return LocaleFactory.localizedString("Maximum number of files permitted:", "Upload");
				} catch {
				} 
				return "Maximum number of files permitted:";
			}
		}

		
		/// <summary>
		/// This key ends with a period, which must appear in the table entry as well.
		/// </summary>
		public static string SendTheUploadAccountByEmail {
			get {
				try {
					return LocaleFactory.localizedString("Send the upload account by email.", "Upload");
				} catch {
				} 
				return "Send the upload account by email.";
			}
		}

		
		/// <summary>
		/// Same key as the Share table's "Email(s)", but it is looked up under "Upload", so the
		/// results can differ.
		/// </summary>
		public static string EmailS {
			get {
				try {
					return LocaleFactory.localizedString("Email(s)", "Upload");
				} catch {
				} 
				return "Email(s)";
			}
		}

		
		/// <summary>
		/// The two sentences together form one key; a change to any word or punctuation mark makes
		/// the lookup ask for a different entry.
		/// </summary>
		public static string YouMustProvideANameForTheUploadAccountThisIsNecessaryForTheOverviewAndTheAssignmentOfTheUploadAccount {
			get {
				try {
					return LocaleFactory.localizedString("You must provide a name for the upload account. This is necessary for the overview and the assignment of the upload account.", "Upload");
				} catch {
				} 
				return "You must provide a name for the upload account. This is necessary for the overview and the assignment of the upload account.";
			}
		}

		
		public static string CreateUploadAccount {
			get {
				try {
					return LocaleFactory.localizedString("Create Upload Account", "Upload");
				} catch {
				} 
				return "Create Upload Account";
			}
		}

		
		public static string Advanced {
			get {
				try {
					return LocaleFactory.localizedString("Advanced", "Upload");
				} catch {
				} 
				return "Advanced";
			}
		}

		
		public static string YourMessage {
			get {
				try {
					return LocaleFactory.localizedString("Your message:", "Upload");
				} catch {
				} 
				return "Your message:";
			}
		}

		
		public static string SendPasswordBySMS {
			get {
				try {
					return LocaleFactory.localizedString("Send password by SMS:", "Upload");
				} catch {
				} 
				return "Send password by SMS:";
			}
		}

		
		/// <summary>
		/// This paragraph differs from the Share key in wording ("A file cannot be uploaded") and
		/// in its final period, so each table needs its own entry.
		/// </summary>
		public static string WhenYouSetAPasswordItHasToBeEnteredWhenTheLinkIsOpenedAFileCannotBeUploadedWithoutEnteringTheCorrectPasswordThePasswordIsNotSentInTheEmailPleaseInformTheRecipientAboutThePasswordInADifferentWayThePasswordMustMeetTheFollowingCriteriaAtLeast8CharactersLettersAndNumbers {
			get {
				try {
					return LocaleFactory.localizedString("When you set a password, it has to be entered when the link is opened. A file cannot be uploaded without entering the correct password. The password is not sent in the email. Please inform the recipient about the password in a different way. The password must meet the following criteria: at least 8 characters, letters and numbers.", "Upload");
				} catch {
				} 
				// The fallback mirrors the key exactly, so a failed lookup still shows the whole
				// English explanation.
				return "When you set a password, it has to be entered when the link is opened. A file cannot be uploaded without entering the correct password. The password is not sent in the email. Please inform the recipient about the password in a different way. The password must meet the following criteria: at least 8 characters, letters and numbers.";
			}
		}

		
		public static string FilesWithTotalSizeOf {
			get {
				try {
					return LocaleFactory.localizedString("Files with total size of:", "Upload");
				} catch {
				} 
				return "Files with total size of:";
			}
		}

		
		public static string MobilePhoneNumberS {
			get {
				try {
					return LocaleFactory.localizedString("Mobile phone number(s)", "Upload");
				} catch {
				} 
				return "Mobile phone number(s)";
			}
		}

		
		/// <summary>
		/// Word for word the same as the Share key, but queried in the "Upload" table.
		/// </summary>
		public static string IfYouWantToSendThePasswordAutomaticallyToCertainRecipientsViaSMSEnterTheirMobileNumbersHereIfNecessarySeparateSeveralMobilePhoneNumbersBySemicolonThePasswordTransmissionViaSMSOffersIncreasedSecurityAndCanPreventThePasswordFromReachingUnauthorizedHands {
			get {
				try {
					return LocaleFactory.localizedString("If you want to send the password automatically to certain recipients via SMS, enter their mobile numbers here. If necessary, separate several mobile phone numbers by semicolon (;). The password transmission via SMS offers increased security and can prevent the password from reaching unauthorized hands.", "Upload");
				} catch {
				} 
				return "If you want to send the password automatically to certain recipients via SMS, enter their mobile numbers here. If necessary, separate several mobile phone numbers by semicolon (;). The password transmission via SMS offers increased security and can prevent the password from reaching unauthorized hands.";
			}
		}

		
		/// <summary>
		/// Ends with a period, while the comparable Share key about downloads has none; each is
		/// passed exactly as written.
		/// </summary>
		public static string ActivateToReceiveEmailNotificationEachTimeFilesAreUploadedThroughThisAccount {
			get {
				try {
					return LocaleFactory.localizedString("Activate to receive email notification each time files are uploaded through this account.", "Upload");
				} catch {
				} 
				return "Activate to receive email notification each time files are uploaded through this account.";
			}
		}

		
		/// <summary>
		/// The key is "Subject:" with a colon, whereas the Share table uses "Subject" without one.
		/// </summary>
		public static string Subject {
			get {
				try {
					return LocaleFactory.localizedString("Subject:", "Upload");
				} catch {
				} 
				return "Subject:";
			}
		}

		
		/// <summary>
		/// The comma after "Here" and the final period are part of the key.
		/// </summary>
		public static string HereYouCanDetermineTheMaximumNumberAndTotalSizeOfFilesThatCanBeUploaded {
			get {
				try {
					return LocaleFactory.localizedString("Here, you can determine the maximum number and total size of files that can be uploaded.", "Upload");
				} catch {
				} 
				return "Here, you can determine the maximum number and total size of files that can be uploaded.";
			}
		}

		
		public static string NotifyAfterUploads {
			get {
				try {
					return LocaleFactory.localizedString("Notify after uploads", "Upload");
				} catch {
				} 
				return "Notify after uploads";
			}
		}

		
		public static string Password {
			get {
				try {
					return LocaleFactory.localizedString("Password", "Upload");
				} catch {
				} 
				return "Password";
			}
		}

		
		/// <summary>
		/// This expiry text has its own wording and a trailing period, so it is a separate key from
		/// the Share table's expiry paragraph.
		/// </summary>
		public static string AfterThisDateHasExpiredNoMoreFilesCanBeUploadedWithThisLink {
			get {
				try {
					return LocaleFactory.localizedString("After this date has expired, no more files can be uploaded with this link.", "Upload");
				} catch {
				} 
				return "After this date has expired, no more files can be uploaded with this link.";
			}
		}

		
		public static string ShowUploadedFiles {
			get {
				try {
					return LocaleFactory.localizedString("Show uploaded files", "Upload");
				} catch {
				} 
				return "Show uploaded files";
			}
		}

		
		public static string Settings {
			get {
				try {
					return LocaleFactory.localizedString("Settings", "Upload");
				} catch {
				} 
				return "Settings";
			}
		}

		
		/// <summary>
		/// "Share name:" is looked up in the Upload table, not in Share; only the table argument
		/// decides where the lookup goes.
		/// </summary>
		public static string ShareName {
			get {
				try {
					return LocaleFactory.localizedString("Share name:", "Upload");
				} catch {
				} 
				return "Share name:";
			}
		}

		
		/// <summary>
		/// "Cancel" also appears in the Alert and Share tables; this read only consults "Upload".
		/// </summary>
		public static string Cancel {
			get {
				try {
					return LocaleFactory.localizedString("Cancel", "Upload");
				} catch {
				} 
				return "Cancel";
			}
		}

		
		public static string ExpirationDate {
			get {
				try {
					return LocaleFactory.localizedString("Expiration date", "Upload");
				} catch {
				} 
				return "Expiration date";
			}
		}

		
		public static string RepeatPassword {
			get {
				try {
					return LocaleFactory.localizedString("Repeat Password", "Upload");
				} catch {
				} 
				return "Repeat Password";
			}
		}

		
		public static string SendShareByEmail {
			get {
				try {
					return LocaleFactory.localizedString("Send share by email", "Upload");
				} catch {
				} 
				return "Send share by email";
			}
		}

		
		public static string SendShareTo {
			get {
				try {
					return LocaleFactory.localizedString("Send share to:", "Upload");
				} catch {
				} 
				return "Send share to:";
			}
		}

		
		public static string Create {
			get {
				try {
					return LocaleFactory.localizedString("Create", "Upload");
				} catch {
				} 
				return "Create";
			}
		}
		
		/// <summary>
		/// On any exception the key is returned, so callers get English text rather than an error.
		/// </summary>
		public static string Localize(string key) {
			try {
				return LocaleFactory.localizedString(key, "Upload");
			} catch {
				return key;
			}
		}
		
		/// <summary>
		/// The pattern is resolved first and then formatted, so a failed lookup formats the key
		/// itself. "{0} of {1} files" with values "2","7" yields "2 of 7 files". A pattern that
		/// names "{2}" with only two values makes string.Format throw FormatException, which
		/// reaches the caller.
		/// </summary>
		public static string Localize(string key, params string[] values) {
			string pattern = Localize(key);
			return string.Format(pattern, values);
		}
	}
}
