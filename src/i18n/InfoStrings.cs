/*
 * Supplies the labels for file information, permissions, metadata and storage settings, each read
 * through the shared locale lookup with the group name Info. Every property runs the lookup again
 * on each read and returns whatever text it gives. If the lookup throws, the bare catch swallows
 * the exception and the property returns its built-in English literal instead. The two Localize
 * methods cover keys that have no property: the first falls back to the key itself, and the second
 * passes that result to string.Format with the caller's values. No state is kept between calls, so
 * the properties can be read in any order.
 */
using System;

namespace ch.iterate.mountainduck.windows.i18n
{
	
	public class InfoStrings
	{
		/// <summary>
		/// Here the key and the second argument are both Info. The second argument is the same in
		/// every lookup of this class, while the first changes per text.
		/// </summary>
		public static string Info
		{
            // Nothing is cached, so each read calls the lookup again and returns what it yields at
            // that moment.
            get
            {
				// The catch has no exception type or filter, so any exception from the lookup
				// leads to the English literal below rather than reaching the caller.
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Info", "Info");
				} catch {
					// The fallback matches the key character for character. Editing one without
					// the other makes the English shown on failure differ from the key that is
					// looked up.
					return @"Info";
				}
			}
		}
		public static string General
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("General", "Info");
				} catch {
					return @"General";
				}
			}
		}
		/// <summary>
		/// Permissions, with the plural, is a different key from Permission further down, and each
		/// lookup returns its own entry.
		/// </summary>
		public static string Permissions
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Permissions", "Info");
				} catch {
					return @"Permissions";
				}
			}
		}
		public static string Metadata
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Metadata", "Info");
				} catch {
					return @"Metadata";
				}
			}
		}
		/// <summary>
		/// Property names drop spaces and punctuation from the key, so DistributionCDN passes
		/// "Distribution (CDN)" with its parentheses. The literal, not the property name, decides
		/// which entry is requested.
		/// </summary>
		public static string DistributionCDN
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Distribution (CDN)", "Info");
				} catch {
					return @"Distribution (CDN)";
				}
			}
		}
		public static string AmazonS3
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Amazon S3", "Info");
				} catch {
					return @"Amazon S3";
				}
			}
		}
		/// <summary>
		/// The key keeps its space and capitals as "UNIX Permissions"; only the property name
		/// removes the space.
		/// </summary>
		public static string UNIXPermissions
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("UNIX Permissions", "Info");
				} catch {
					return @"UNIX Permissions";
				}
			}
		}
		public static string ApplyChangesRecursively
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Apply changes recursively", "Info");
				} catch {
					return @"Apply changes recursively";
				}
			}
		}
		/// <summary>
		/// Execute, Write and Read each make their own lookup with a single-word key, and no
		/// property builds its text from another.
		/// </summary>
		public static string Execute
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Execute", "Info");
				} catch {
					return @"Execute";
				}
			}
		}
		public static string Write
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Write", "Info");
				} catch {
					return @"Write";
				}
			}
		}
		public static string Read
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Read", "Info");
				} catch {
					return @"Read";
				}
			}
		}
		/// <summary>
		/// Others, Group and Owner follow the same pattern, and each returns its own English word
		/// when the lookup throws.
		/// </summary>
		public static string Others
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Others", "Info");
				} catch {
					return @"Others";
				}
			}
		}
		public static string Group
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Group", "Info");
				} catch {
					return @"Group";
				}
			}
		}
		public static string Owner
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Owner", "Info");
				} catch {
					return @"Owner";
				}
			}
		}
		/// <summary>
		/// Sentence-style keys keep their final period in both the key and the fallback. Removing
		/// it from one side changes which entry is requested or makes the failure text differ.
		/// </summary>
		public static string OpenTheURLToSetupLogAnalyticsWithQloudstat
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Open the URL to setup log analytics with Qloudstat.", "Info");
				} catch {
					return @"Open the URL to setup log analytics with Qloudstat.";
				}
			}
		}
		public static string Analytics
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Analytics", "Info");
				} catch {
					return @"Analytics";
				}
			}
		}
		public static string Where
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Where", "Info");
				} catch {
					return @"Where";
				}
			}
		}
		/// <summary>
		/// CNAME is an all-capital key, and here the property name is identical to the key.
		/// </summary>
		public static string CNAME
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("CNAME", "Info");
				} catch {
					return @"CNAME";
				}
			}
		}
		public static string IndexFile
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Index File", "Info");
				} catch {
					return @"Index File";
				}
			}
		}
		public static string Invalidation
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Invalidation", "Info");
				} catch {
					return @"Invalidation";
				}
			}
		}
		public static string Logging
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Logging", "Info");
				} catch {
					return @"Logging";
				}
			}
		}
		public static string Status
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Status", "Info");
				} catch {
					return @"Status";
				}
			}
		}
		public static string DeliveryMethod
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Delivery Method", "Info");
				} catch {
					return @"Delivery Method";
				}
			}
		}
		public static string ReadAccessForQloudstat
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Read Access for Qloudstat", "Info");
				} catch {
					return @"Read Access for Qloudstat";
				}
			}
		}
		public static string Origin
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Origin", "Info");
				} catch {
					return @"Origin";
				}
			}
		}
		public static string WriteAccessLogsToSelectedContainer
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Write access logs to selected container.", "Info");
				} catch {
					return @"Write access logs to selected container.";
				}
			}
		}
		public static string RemoveSelectedFilesFromDistributionCache
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Remove selected files from distribution cache.", "Info");
				} catch {
					return @"Remove selected files from distribution cache.";
				}
			}
		}
		/// <summary>
		/// Invalidate is a separate key from Invalidation above; the two differ only in their
		/// ending, and each returns its own entry.
		/// </summary>
		public static string Invalidate
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Invalidate", "Info");
				} catch {
					return @"Invalidate";
				}
			}
		}
		public static string DistributionAccessLogging
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Distribution Access Logging", "Info");
				} catch {
					return @"Distribution Access Logging";
				}
			}
		}
		public static string Encryption
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Encryption", "Info");
				} catch {
					return @"Encryption";
				}
			}
		}
		/// <summary>
		/// The key and the fallback both contain a question mark between View and Show Hidden
		/// Files. Because the literal is passed as written, changing that character changes the key
		/// being looked up, and the fallback must change with it to stay the same text.
		/// </summary>
		public static string YouCanViewAllRevisionsOfAFileInTheBrowserByChoosingViewShowHiddenFiles
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("You can view all revisions of a file in the browser by choosing View ? Show Hidden Files.", "Info");
				} catch {
					return @"You can view all revisions of a file in the browser by choosing View ? Show Hidden Files.";
				}
			}
		}
		/// <summary>
		/// The hyphen and the parentheses stay in the key passed to the lookup. The property name
		/// keeps only the letters, giving MultiFactorAuthenticationMFADelete.
		/// </summary>
		public static string MultiFactorAuthenticationMFADelete
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Multi-Factor Authentication (MFA) Delete", "Info");
				} catch {
					return @"Multi-Factor Authentication (MFA) Delete";
				}
			}
		}
		public static string BucketVersioning
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Bucket Versioning", "Info");
				} catch {
					return @"Bucket Versioning";
				}
			}
		}
		public static string Location
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Location", "Info");
				} catch {
					return @"Location";
				}
			}
		}
		public static string Lifecycle
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Lifecycle", "Info");
				} catch {
					return @"Lifecycle";
				}
			}
		}
		public static string Versioning
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Versioning", "Info");
				} catch {
					return @"Versioning";
				}
			}
		}
		/// <summary>
		/// For keys with inner spaces, the property name removes the spaces and capitalises each
		/// word, so "Delete files" becomes DeleteFiles while the lookup still receives the spaced
		/// text.
		/// </summary>
		public static string DeleteFiles
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Delete files", "Info");
				} catch {
					return @"Delete files";
				}
			}
		}
		public static string TransitionToGlacier
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Transition to Glacier", "Info");
				} catch {
					return @"Transition to Glacier";
				}
			}
		}
		public static string BucketAccessLogging
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Bucket Access Logging", "Info");
				} catch {
					return @"Bucket Access Logging";
				}
			}
		}
		public static string StorageClass
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Storage Class", "Info");
				} catch {
					return @"Storage Class";
				}
			}
		}
		/// <summary>
		/// WebURL drops the space from "Web URL", but the key passed to the lookup keeps it.
		/// </summary>
		public static string WebURL
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Web URL", "Info");
				} catch {
					return @"Web URL";
				}
			}
		}
		public static string Calculate
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Calculate", "Info");
				} catch {
					return @"Calculate";
				}
			}
		}
		public static string Kind
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Kind", "Info");
				} catch {
					return @"Kind";
				}
			}
		}
		public static string Checksum
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Checksum", "Info");
				} catch {
					return @"Checksum";
				}
			}
		}
		public static string Created
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Created", "Info");
				} catch {
					return @"Created";
				}
			}
		}
		public static string Modified
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Modified", "Info");
				} catch {
					return @"Modified";
				}
			}
		}
		public static string Size
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Size", "Info");
				} catch {
					return @"Size";
				}
			}
		}
		/// <summary>
		/// Name and Value are separate lookups. Reading both costs two calls, because nothing is
		/// shared between properties.
		/// </summary>
		public static string Name
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Name", "Info");
				} catch {
					return @"Name";
				}
			}
		}
		public static string Value
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Value", "Info");
				} catch {
					return @"Value";
				}
			}
		}
		public static string Headers
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Headers", "Info");
				} catch {
					return @"Headers";
				}
			}
		}
		public static string AuthenticatedURL
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Authenticated URL", "Info");
				} catch {
					return @"Authenticated URL";
				}
			}
		}
		public static string Grantee
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Grantee", "Info");
				} catch {
					return @"Grantee";
				}
			}
		}
		public static string Permission
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Permission", "Info");
				} catch {
					return @"Permission";
				}
			}
		}
		/// <summary>
		/// The property name keeps the abbreviation from inside the parentheses, so
		/// AccessControlListACL asks for "Access Control List (ACL)".
		/// </summary>
		public static string AccessControlListACL
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Access Control List (ACL)", "Info");
				} catch {
					return @"Access Control List (ACL)";
				}
			}
		}
		public static string TransferAcceleration
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Transfer Acceleration", "Info");
				} catch {
					return @"Transfer Acceleration";
				}
			}
		}
		/// <summary>
		/// Transfer is its own key, looked up separately from "Transfer Acceleration" above.
		/// </summary>
		public static string Transfer
		{
            get
            {
				try
				{
					return ch.cyberduck.core.LocaleFactory.localizedString("Transfer", "Info");
				} catch {
					return @"Transfer";
				}
			}
		}
		/// <summary>
		/// Looks up any key in the Info group. If the lookup throws, it returns the key itself, so
		/// Localize("Size") gives the same fallback as the Size property.
		/// </summary>
		public static string Localize(string key)
		{
			try
			{
				return ch.cyberduck.core.LocaleFactory.localizedString(key, "Info");
			}
			catch
			{
				return key;
			}
		}
		
		/// <summary>
		/// Formats the one-argument Localize result with values; the string[] serves as the
		/// object[] argument list. When the lookup throws, Localize("{0} of {1}", "2", "5") gives
		/// "2 of 5". The format call runs outside any try, so a text with more placeholders than
		/// values throws FormatException to the caller.
		/// </summary>
		public static string Localize(string key, params string[] values)
		{
			return string.Format(Localize(key), values);
		}
	}
}
