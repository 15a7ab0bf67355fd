/*
 * Supplies display text for one group of labels by looking each string up in the "Mosso"
 * localization table through LocaleFactory.localizedString and, if that lookup throws, returning
 * built-in English text. Each property is a fixed key paired with its fallback, and the two
 * Localize overloads do the same for keys chosen at run time. The class is static in practice and
 * holds no state, so a string is looked up afresh on every property read.
 */
using System;
using ch.cyberduck.core;

namespace ch.iterate.mountainduck.windows.i18n {
    public class MossoStrings {
        /// <summary>
        ///  Rackspace Cloud Files
        /// </summary>
        public static String RackspaceCloudFiles {
            get { try { return LocaleFactory.localizedString("Rackspace Cloud Files", "Mosso"); } catch { return "Rackspace Cloud Files"; } }
        }

        /// <summary>
        ///  Akamai
        /// </summary>
        public static String Akamai {
            get { try { return LocaleFactory.localizedString("Akamai", "Mosso"); } catch { return "Akamai"; } }
        }

        /// <summary>
        ///  API Access Key
        /// </summary>
        public static String APIAccessKey {
            get { try { return LocaleFactory.localizedString("API Access Key", "Mosso"); } catch { return "API Access Key"; } }
        }

        /// <summary>
        ///  CDN Enabled
        /// </summary>
        public static String CDNEnabled {
            get { try { return LocaleFactory.localizedString("CDN Enabled", "Mosso"); } catch { return "CDN Enabled"; } }
        }

        /// <summary>
        ///  CDN Disabled
        /// </summary>
        public static String CDNDisabled {
            get { try { return LocaleFactory.localizedString("CDN Disabled", "Mosso"); } catch { return "CDN Disabled"; } }
        }

        /// <summary>
        ///  Northern Virginia (IAD)
        /// </summary>
        public static String IAD {
            // The region properties look up a short code key but fall back to a longer label. If
            // the lookup throws here, the caller gets "Northern Virginia (IAD)" rather than the
            // bare key "IAD". The same holds for ORD, DFW, LON, SYD and HKG. Keep key and fallback
            // paired when adding a region.
            get { try { return LocaleFactory.localizedString("IAD", "Mosso"); } catch { return "Northern Virginia (IAD)"; } }
        }

        /// <summary>
        ///  Chicago (ORD)
        /// </summary>
        public static String ORD {
            get { try { return LocaleFactory.localizedString("ORD", "Mosso"); } catch { return "Chicago (ORD)"; } }
        }

        /// <summary>
        ///  Dallas (DFW)
        /// </summary>
        public static String DFW {
            get { try { return LocaleFactory.localizedString("DFW", "Mosso"); } catch { return "Dallas (DFW)"; } }
        }

        /// <summary>
        ///  London (LON)
        /// </summary>
        public static String LON {
            get { try { return LocaleFactory.localizedString("LON", "Mosso"); } catch { return "London (LON)"; } }
        }

        /// <summary>
        ///  Sydney (SYD)
        /// </summary>
        public static String SYD {
            get { try { return LocaleFactory.localizedString("SYD", "Mosso"); } catch { return "Sydney (SYD)"; } }
        }

        /// <summary>
        ///  Hong Kong (HKG)
        /// </summary>
        public static String HKG {
            get { try { return LocaleFactory.localizedString("HKG", "Mosso"); } catch { return "Hong Kong (HKG)"; } }
        }

        /// <summary>
        /// Any exception from the lookup is swallowed and the key itself is returned. Callers
        /// therefore get the untranslated key text instead of an error.
        /// </summary>
        public static String Localize(String key) {
            try {
                return LocaleFactory.localizedString(key, "Mosso");
            }
            catch {
                return key;
            }
        }

        /// <summary>
        /// The localized text is used as a composite format string. For example, "{0} of {1}" with
        /// values "3" and "7" gives "3 of 7". A placeholder index beyond the supplied values makes
        /// String.Format throw, and that exception is not caught here.
        /// </summary>
        public static String Localize(String key, params String[] values) {
            return String.Format(Localize(key), values);
        }
    }
}
