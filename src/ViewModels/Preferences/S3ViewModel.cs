/*
 * Backs the S3 preferences page. It builds the choice lists for region, storage class and
 * encryption, then seeds the three selections from stored preferences through their setters, which
 * write any change back. Each list pairs a stored identifier with a display label, so the key is
 * what gets saved. Enabled reports whether a protocol is registered for the s3 scheme.
 */
using System.Collections.Generic;
using ch.cyberduck.core;
using ch.cyberduck.core.features;
using static ch.cyberduck.core.features.Location;
using ch.cyberduck.core.kms;
using ch.cyberduck.core.preferences;
using ch.cyberduck.core.s3;
using ch.iterate.mountainduck.windows.i18n;
using ch.iterate.mountainduck.windows.Interop;

namespace ch.iterate.mountainduck.windows.ViewModels.Preferences {
    public class S3ViewModel : NotifyBase
    {
        public bool Enabled => ProtocolFactory.get().forScheme(Scheme.s3) != null;

        public S3ViewModel()
        {
            // Regions come from a fresh S3Protocol; each Name becomes a pair of its identifier,
            // the form "s3.location" stores, and its ToString text.
            LocationsSource = new JavaSet<Name>(new S3Protocol().getRegions());
            Locations = new DerivedCyberduckCollection<Name, KeyValuePair<string, string>>(LocationsSource, x => new KeyValuePair<string, string>(x.getIdentifier(), x.ToString()));
            // A fixed set of three storage class identifiers, each labelled through
            // S3Strings.Localize.
            RedundancySource = new List<string> { "STANDARD", "STANDARD_IA", "REDUCED_REDUNDANCY"};
            Redundancy = new DerivedCyberduckCollection<string, KeyValuePair<string, string>>(RedundancySource, x => new KeyValuePair<string, string>(x, S3Strings.Localize(x)));
            // Keyed by each algorithm's ToString, the form stored in "s3.encryption.algorithm",
            // with its description as the label.
            Encryptions = new Dictionary<string, string> {
                {Encryption.Algorithm.NONE.ToString(), Encryption.Algorithm.NONE.getDescription()},
                {S3EncryptionFeature.SSE_AES256.ToString(), S3EncryptionFeature.SSE_AES256.getDescription()},
                {KMSEncryptionFeature.SSE_KMS_DEFAULT.ToString(), KMSEncryptionFeature.SSE_KMS_DEFAULT.getDescription()}
            };
            SelectedLocation = App.GetInstance<ch.cyberduck.core.preferences.Preferences>().getProperty("s3.location");
            SelectedClass = App.GetInstance<ch.cyberduck.core.preferences.Preferences>().getProperty("s3.storage.class");
            // Only the algorithm gets a fallback; location and storage class pass a null or empty
            // stored value straight to their setters.
            SelectedAlgorithm = DefaultOnNull(App.GetInstance<ch.cyberduck.core.preferences.Preferences>().getProperty("s3.encryption.algorithm"), ch.cyberduck.core.features.Encryption.Algorithm.NONE.ToString());
        }

        /// <summary>
        /// Blank input also falls back: DefaultOnNull("  ", "x") and DefaultOnNull("", "x") return
        /// "x", while DefaultOnNull("a", "x") returns "a".
        /// </summary>
        public static string DefaultOnNull(string value, string @default)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                return value;
            }
            return @default;
        }
        public DerivedCyberduckCollection<Name, KeyValuePair<string, string>> Locations { get; }
        public JavaSet<Name> LocationsSource { get; }

        private string selectedLocation;
        public string SelectedLocation
        {
            get { return selectedLocation; }
            set
            {
                // Written when RaiseSetIfChanged returns true, or otherwise when WouldChange
                // reports that the stored "s3.location" differs, so the store is brought in line
                // even when the field already matched.
                if (RaiseSetIfChanged(ref selectedLocation, value))
                {
                    App.GetInstance<ch.cyberduck.core.preferences.Preferences>().setProperty("s3.location", value);
                }
                else if (WouldChange(App.GetInstance<ch.cyberduck.core.preferences.Preferences>().getProperty("s3.location"), value))
                {
                    App.GetInstance<ch.cyberduck.core.preferences.Preferences>().setProperty("s3.location", value);
                }
            }
        }
        public DerivedCyberduckCollection<string, KeyValuePair<string, string>> Redundancy { get; }
        public List<string> RedundancySource { get; }

        private string selectedClass;
        public string SelectedClass
        {
            get { return selectedClass; }
            set
            {
                // Same two-step write as SelectedLocation, for "s3.storage.class".
                if (RaiseSetIfChanged(ref selectedClass, value))
                {
                    App.GetInstance<ch.cyberduck.core.preferences.Preferences>().setProperty("s3.storage.class", value);
                }
                else if (WouldChange(App.GetInstance<ch.cyberduck.core.preferences.Preferences>().getProperty("s3.storage.class"), value))
                {
                    App.GetInstance<ch.cyberduck.core.preferences.Preferences>().setProperty("s3.storage.class", value);
                }
            }
        }

        public Dictionary<string, string> Algorithms { get; } = new Dictionary<string, string>();

        private string selectedAlgorithm;
        public string SelectedAlgorithm
        {
            get { return selectedAlgorithm; }
            set
            {
                // Same two-step write, for "s3.encryption.algorithm".
                if (RaiseSetIfChanged(ref selectedAlgorithm, value))
                {
                    App.GetInstance<ch.cyberduck.core.preferences.Preferences>().setProperty("s3.encryption.algorithm", value);
                }
                else if (WouldChange(App.GetInstance<ch.cyberduck.core.preferences.Preferences>().getProperty("s3.encryption.algorithm"), value))
                {
                    App.GetInstance<ch.cyberduck.core.preferences.Preferences>().setProperty("s3.encryption.algorithm", value);
                }
            }
        }

        public Dictionary<string, string> Encryptions { get; }
    }
}
