/*
 * Supplies the strings for the "Alert" table. Each static property passes a fixed English key and
 * the table name "Alert" to LocaleFactory.localizedString and returns its result. If that call
 * throws, the property returns the same English text. The two Localize overloads do the same for
 * any caller-supplied key, and the second also fills placeholders with string.Format.
 */
namespace ch.iterate.mountainduck.windows.i18n
{
	using ch.cyberduck.core;
	
	public class AlertStrings
	{
		
		/// <summary>
		/// Each property re-runs the lookup on every read; nothing is cached, so a change in the
		/// lookup's result shows up on the next read.
		/// </summary>
		public static string Box {
			get {
				try {
					return LocaleFactory.localizedString("Box", "Alert");
				} catch {
				} 
				// Reached only when the lookup throws, because the empty catch falls through to
				// here; a null result from the lookup is returned as-is and not replaced.
				return "Box";
			}
		}

		
		public static string Cancel {
			get {
				try {
					return LocaleFactory.localizedString("Cancel", "Alert");
				} catch {
				} 
				return "Cancel";
			}
		}

		
		public static string Failures {
			get {
				try {
					return LocaleFactory.localizedString("Failures", "Alert");
				} catch {
				} 
				return "Failures";
			}
		}

		
		public static string NetworkDiagnostics {
			get {
				try {
					return LocaleFactory.localizedString("Network Diagnostics", "Alert");
				} catch {
				} 
				return "Network Diagnostics";
			}
		}

		
		public static string TheLastActionCouldNotBeCompletedDueToTheFollowingErrors {
			get {
				try {
					return LocaleFactory.localizedString("The last action could not be completed due to the following errors:", "Alert");
				} catch {
				} 
				return "The last action could not be completed due to the following errors:";
			}
		}

		
		public static string ToggleTranscript {
			get {
				try {
					return LocaleFactory.localizedString("Toggle Transcript", "Alert");
				} catch {
				} 
				return "Toggle Transcript";
			}
		}

		
		public static string TryAgain {
			get {
				try {
					return LocaleFactory.localizedString("Try Again", "Alert");
				} catch {
				} 
				return "Try Again";
			}
		}

		
		public static string Localize(string key) {
			try {
				return LocaleFactory.localizedString(key, "Alert");
			} catch {
				// Any exception from the lookup yields the key itself, so an unknown key still
				// shows readable English.
				return key;
			}
		}
		
		/// <summary>
		/// The looked-up pattern is formatted, so text behind the key must keep the same
		/// placeholders; pattern "{0} of {1}" with values "3","5" gives "3 of 5".
		/// </summary>
		public static string Localize(string key, params string[] values) {
			string pattern = Localize(key);
			return string.Format(pattern, values);
		}
	}
}
