/*
 * Supplies translated troubleshooting advice from the Support table, returning the English key
 * text whenever the lookup throws, so callers always receive a displayable message. Each property
 * re-queries LocaleFactory on every read. PleaseOpenATicketAtP1 and the two-argument Localize rely
 * on String.Format to fill {0}.
 */
using System;
using ch.cyberduck.core;

namespace ch.iterate.mountainduck.windows.i18n
{
    public class SupportStrings
    {
        public static string PleaseContactYourWebHostingServiceProviderForAssistance { get { try { return LocaleFactory.localizedString("Please contact your web hosting service provider for assistance", "Support"); } catch { return "Please contact your web hosting service provider for assistance"; } } }

        /// <summary>
        /// The property returns the unformatted template, and the caller fills {0}, for example
        /// through Localize with one value.
        /// </summary>
        public static string PleaseOpenATicketAtP1 { get { try { return LocaleFactory.localizedString("Please open a ticket at {0}", "Support"); } catch { return "Please open a ticket at {0}"; } } }

        /// <summary>
        /// Key and fallback are the same long sentence, and editing one without the other makes the
        /// translated and fallback paths diverge.
        /// </summary>
        public static string DNSIsTheNetworkServiceThatTranslatesAServerNameToItsInternetAddressThisErrorIsMostOftenCausedByHavingNoConnectionToTheInternetOrAMisconfiguredNetworkItCanAlsoBeCausedByAnUnresponsiveDNSServerOrAFirewallPreventingAccessToTheNetwork { get { try { return LocaleFactory.localizedString("DNS is the network service that translates a server name to its Internet address. This error is most often caused by having no connection to the Internet or a misconfigured network. It can also be caused by an unresponsive DNS server or a firewall preventing access to the network.", "Support"); } catch { return "DNS is the network service that translates a server name to its Internet address. This error is most often caused by having no connection to the Internet or a misconfigured network. It can also be caused by an unresponsive DNS server or a firewall preventing access to the network."; } } }

        public static string TheConnectionAttemptWasRejectedTheServerMayBeDownOrYourNetworkMayNotBeProperlyConfigured { get { try { return LocaleFactory.localizedString("The connection attempt was rejected. The server may be down, or your network may not be properly configured.", "Support"); } catch { return "The connection attempt was rejected. The server may be down, or your network may not be properly configured."; } } }

        public static string Localize(string key)
        {
            try
            {
                return LocaleFactory.localizedString(key, "Support");
            }
            catch
            {
                return key;
            }
        }

        /// <summary>
        /// Formatting happens after the guarded lookup, so a placeholder without a matching value
        /// throws FormatException to the caller.
        /// </summary>
        public static string Localize(string key, params string[] values)
        {
            return String.Format(Localize(key), values);
        }
    }
}
