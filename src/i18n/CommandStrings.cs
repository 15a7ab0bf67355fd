/*
 * Supplies the strings for the "Command" table. Each property looks up its fixed English key under
 * "Command" and returns that English text if the lookup throws. The Localize overloads do the same
 * for arbitrary keys, and the second formats the result.
 */
namespace ch.iterate.mountainduck.windows.i18n
{
	using ch.cyberduck.core;
	
	public class CommandStrings
	{
		
		public static string SendCommand {
			get {
				try {
					return LocaleFactory.localizedString("Send Command", "Command");
				} catch {
				} 
				return "Send Command";
			}
		}

		
		public static string Close {
			get {
				try {
					return LocaleFactory.localizedString("Close", "Command");
				} catch {
				} 
				return "Close";
			}
		}

		
		/// <summary>
		/// The trailing colon is part of the key, so it must appear in the table entry too.
		/// </summary>
		public static string EnterTheCommandToSendToTheServer {
			get {
				try {
					return LocaleFactory.localizedString("Enter the command to send to the server:", "Command");
				} catch {
				} 
				return "Enter the command to send to the server:";
			}
		}

		
		public static string Send {
			get {
				try {
					return LocaleFactory.localizedString("Send", "Command");
				} catch {
				} 
				return "Send";
			}
		}
		
		public static string Localize(string key) {
			try {
				return LocaleFactory.localizedString(key, "Command");
			} catch {
				return key;
			}
		}
		
		/// <summary>
		/// With no values, a pattern without placeholders comes back as it is; any "{0}" then makes
		/// string.Format throw.
		/// </summary>
		public static string Localize(string key, params string[] values) {
			string pattern = Localize(key);
			return string.Format(pattern, values);
		}
	}
}
