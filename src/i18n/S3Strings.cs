using System;
using ch.cyberduck.core;

namespace ch.iterate.mountainduck.windows.i18n
{
    using System;
    using ch.cyberduck.core;

    public class S3Strings
    {
        /// <summary>
        ///   Looks up a localized string similar to S3 (Amazon Simple Storage Service).
        /// </summary>
        public static string S3AmazonSimpleStorageService
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("S3 (Amazon Simple Storage Service)", "S3");
                }
                catch (Exception)
                {
                    return "S3 (Amazon Simple Storage Service)";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Access Key ID.
        /// </summary>
        public static string AccessKeyID
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Access Key ID", "S3");
                }
                catch (Exception)
                {
                    return "Access Key ID";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Secret Access Key.
        /// </summary>
        public static string SecretAccessKey
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Secret Access Key", "S3");
                }
                catch (Exception)
                {
                    return "Secret Access Key";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to In Progress.
        /// </summary>
        public static string Inprogress
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("InProgress", "S3");
                }
                catch (Exception)
                {
                    return "In Progress";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Deployed.
        /// </summary>
        public static string Deployed
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Deployed", "S3");
                }
                catch (Exception)
                {
                    return "Deployed";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to EU (Ireland).
        /// </summary>
        public static string EuWest1
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("eu-west-1", "S3");
                }
                catch (Exception)
                {
                    return "EU (Ireland)";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to EU (London).
        /// </summary>
        public static string EuWest2
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("eu-west-2", "S3");
                }
                catch (Exception)
                {
                    return "EU (London)";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to EU (Paris).
        /// </summary>
        public static string EuWest3
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("eu-west-3", "S3");
                }
                catch (Exception)
                {
                    return "EU (Paris)";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to US East (Northern Virginia).
        /// </summary>
        public static string UsEast1
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("us-east-1", "S3");
                }
                catch (Exception)
                {
                    return "US East (Northern Virginia)";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to US West (Northern California).
        /// </summary>
        public static string UsWest1
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("us-west-1", "S3");
                }
                catch (Exception)
                {
                    return "US West (Northern California)";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to US West (Oregon).
        /// </summary>
        public static string UsWest2
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("us-west-2", "S3");
                }
                catch (Exception)
                {
                    return "US West (Oregon)";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Asia Pacific (Singapore).
        /// </summary>
        public static string ApSoutheast1
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("ap-southeast-1", "S3");
                }
                catch (Exception)
                {
                    return "Asia Pacific (Singapore)";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Asia Pacific (Tokyo).
        /// </summary>
        public static string ApNortheast1
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("ap-northeast-1", "S3");
                }
                catch (Exception)
                {
                    return "Asia Pacific (Tokyo)";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to South America (São Paulo).
        /// </summary>
        public static string SaEast1
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("sa-east-1", "S3");
                }
                catch (Exception)
                {
                    return "South America (São Paulo)";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Asia Pacific (Sydney).
        /// </summary>
        public static string ApSoutheast2
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("ap-southeast-2", "S3");
                }
                catch (Exception)
                {
                    return "Asia Pacific (Sydney)";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to EU (Frankfurt).
        /// </summary>
        public static string EuCentral1
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("eu-central-1", "S3");
                }
                catch (Exception)
                {
                    return "EU (Frankfurt)";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to US East (Ohio).
        /// </summary>
        public static string UsEast2
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("us-east-2", "S3");
                }
                catch (Exception)
                {
                    return "US East (Ohio)";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Asia Pacific (Seoul).
        /// </summary>
        public static string ApNortheast2
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("ap-northeast-2", "S3");
                }
                catch (Exception)
                {
                    return "Asia Pacific (Seoul)";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Asia Pacific (Mumbai).
        /// </summary>
        public static string ApSouth1
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("ap-south-1", "S3");
                }
                catch (Exception)
                {
                    return "Asia Pacific (Mumbai)";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Canada (Montreal).
        /// </summary>
        public static string CaCentral1
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("ca-central-1", "S3");
                }
                catch (Exception)
                {
                    return "Canada (Montreal)";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to China (Beijing).
        /// </summary>
        public static string CnNorth1
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("cn-north-1", "S3");
                }
                catch (Exception)
                {
                    return "China (Beijing)";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to China (Ningxia).
        /// </summary>
        public static string CnNorthwest1
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("cn-northwest-1", "S3");
                }
                catch (Exception)
                {
                    return "China (Ningxia)";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Download (HTTP) CDN.
        /// </summary>
        public static string DownloadHTTP
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Download (HTTP)", "S3");
                }
                catch (Exception)
                {
                    return "Download (HTTP) CDN";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Streaming (RTMP) CDN.
        /// </summary>
        public static string StreamingRTMP
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Streaming (RTMP)", "S3");
                }
                catch (Exception)
                {
                    return "Streaming (RTMP) CDN";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Custom Origin Server (HTTP/HTTPS) CDN.
        /// </summary>
        public static string CustomOriginServerHTTPHTTPS
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Custom Origin Server (HTTP/HTTPS)", "S3");
                }
                catch (Exception)
                {
                    return "Custom Origin Server (HTTP/HTTPS) CDN";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Website Configuration (HTTP).
        /// </summary>
        public static string WebsiteConfigurationHTTP
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Website Configuration (HTTP)", "S3");
                }
                catch (Exception)
                {
                    return "Website Configuration (HTTP)";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The specified bucket does not have a website configuration.
        /// </summary>
        public static string Nosuchwebsiteconfiguration
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("NoSuchWebsiteConfiguration", "S3");
                }
                catch (Exception)
                {
                    return "The specified bucket does not have a website configuration";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Regular Amazon S3 Storage.
        /// </summary>
        public static string STANDARD
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("STANDARD", "S3");
                }
                catch (Exception)
                {
                    return "Regular Amazon S3 Storage";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Standard IA (Infrequent Access).
        /// </summary>
        public static string STANDARDIA
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("STANDARD_IA", "S3");
                }
                catch (Exception)
                {
                    return "Standard IA (Infrequent Access)";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reduced Redundancy Storage (RRS).
        /// </summary>
        public static string REDUCEDREDUNDANCY
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("REDUCED_REDUNDANCY", "S3");
                }
                catch (Exception)
                {
                    return "Reduced Redundancy Storage (RRS)";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Glacier.
        /// </summary>
        public static string GLACIER
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("GLACIER", "S3");
                }
                catch (Exception)
                {
                    return "Glacier";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Google Account Email.
        /// </summary>
        public static string GoogleAccountEmail
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Google Account Email", "S3");
                }
                catch (Exception)
                {
                    return "Google Account Email";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Google Account Password.
        /// </summary>
        public static string GoogleAccountPassword
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Google Account Password", "S3");
                }
                catch (Exception)
                {
                    return "Google Account Password";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Multi-Factor Authentication.
        /// </summary>
        public static string MultiFactorAuthentication
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Multi-Factor Authentication", "S3");
                }
                catch (Exception)
                {
                    return "Multi-Factor Authentication";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to MFA Serial Number.
        /// </summary>
        public static string MFASerialNumber
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("MFA Serial Number", "S3");
                }
                catch (Exception)
                {
                    return "MFA Serial Number";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to MFA Authentication Code.
        /// </summary>
        public static string MFAAuthenticationCode
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("MFA Authentication Code", "S3");
                }
                catch (Exception)
                {
                    return "MFA Authentication Code";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Canonical User ID.
        /// </summary>
        public static string CanonicalUserID
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Canonical User ID", "S3");
                }
                catch (Exception)
                {
                    return "Canonical User ID";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Email Address.
        /// </summary>
        public static string EmailAddress
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Email Address", "S3");
                }
                catch (Exception)
                {
                    return "Email Address";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Amazon Customer Email Address.
        /// </summary>
        public static string AmazonCustomerEmailAddress
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Amazon Customer Email Address", "S3");
                }
                catch (Exception)
                {
                    return "Amazon Customer Email Address";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Google Account Email Address.
        /// </summary>
        public static string GoogleAccountEmailAddress
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Google Account Email Address", "S3");
                }
                catch (Exception)
                {
                    return "Google Account Email Address";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Google Group Email Address.
        /// </summary>
        public static string GoogleGroupEmailAddress
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Google Group Email Address", "S3");
                }
                catch (Exception)
                {
                    return "Google Group Email Address";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Google Apps Domain.
        /// </summary>
        public static string GoogleAppsDomain
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Google Apps Domain", "S3");
                }
                catch (Exception)
                {
                    return "Google Apps Domain";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Everyone.
        /// </summary>
        public static string HttpAcsAmazonawsComGroupsGlobalAllusers
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("http://acs.amazonaws.com/groups/global/AllUsers", "S3");
                }
                catch (Exception)
                {
                    return "Everyone";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log Delivery.
        /// </summary>
        public static string HttpAcsAmazonawsComGroupsS3Logdelivery
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("http://acs.amazonaws.com/groups/s3/LogDelivery", "S3");
                }
                catch (Exception)
                {
                    return "Log Delivery";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Everyone.
        /// </summary>
        public static string Allusers
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("AllUsers", "S3");
                }
                catch (Exception)
                {
                    return "Everyone";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Google Account Holders.
        /// </summary>
        public static string Allauthenticatedusers
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("AllAuthenticatedUsers", "S3");
                }
                catch (Exception)
                {
                    return "Google Account Holders";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pre-Signed.
        /// </summary>
        public static string PreSigned
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Pre-Signed", "S3");
                }
                catch (Exception)
                {
                    return "Pre-Signed";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Expires {0}.
        /// </summary>
        public static string ExpiresP1
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Expires {0}", "S3");
                }
                catch (Exception)
                {
                    return "Expires {0}";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Custom Header.
        /// </summary>
        public static string CustomHeader
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Custom Header", "S3");
                }
                catch (Exception)
                {
                    return "Custom Header";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {0} invalidations in progress.
        /// </summary>
        public static string P1InvalidationsInProgress
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("{0} invalidations in progress", "S3");
                }
                catch (Exception)
                {
                    return "{0} invalidations in progress";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to  {0} invalidations completed.
        /// </summary>
        public static string P1InvalidationsCompleted
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("{0} invalidations completed", "S3");
                }
                catch (Exception)
                {
                    return "{0} invalidations completed";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Bucket name is not DNS compatible.
        /// </summary>
        public static string BucketNameIsNotDNSCompatible
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("Bucket name is not DNS compatible", "S3");
                }
                catch (Exception)
                {
                    return "Bucket name is not DNS compatible";
                }
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to after {0} Days.
        /// </summary>
        public static string AfterP1Days
        {
            get
            {
                try
                {
                    return LocaleFactory.localizedString("after {0} Days", "S3");
                }
                catch (Exception)
                {
                    return "after {0} Days";
                }
            }
        }

        public static string Localize(string key)
        {
            try
            {
                return LocaleFactory.localizedString(key, "S3");
            }
            catch (Exception)
            {
                return key;
            }
        }

        public static string Localize(string key, params string[] values)
        {
            var template = Localize(key);
            return string.Format(template, values);
        }
    }
}
