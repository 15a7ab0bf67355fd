/*
 * Offers the distribution methods available for the selected container, and a switch that enables
 * or disables the distribution. OnUpdateFiles fills the method list from the CDN feature, keeps or
 * defaults the selected method, and builds the title. Setting DistributionMethod makes the parent
 * CDN view model read the distribution from the server. When that distribution is assigned,
 * OnDistributionChanged takes its enabled flag.
 */
using ch.cyberduck.core.cdn;
using ch.iterate.mountainduck.windows.Interop;
using System.Collections.Generic;
using System.Linq;

namespace ch.iterate.mountainduck.windows.ViewModels.Info.CDN {
    public class CDNMethodViewModel : CDNViewModel {
        private Distribution.Method distributionMethod;
        private bool enabled;
        private string title;
        
        public Distribution.Method DistributionMethod {
            get {
                return this.distributionMethod;
            }
            set {
                // ReadFromServer runs even when the value did not change, because the result of
                // RaiseSetIfChanged is not checked. As a result, every OnUpdateFiles triggers a
                // fresh read.
                this.RaiseSetIfChanged(ref this.distributionMethod, value);
                this.CDN.ReadFromServer();
            }
        }

        public bool Enabled {
            get {
                return this.enabled;
            }
            set {
                if(!this.RaiseSetIfChanged(ref this.enabled, value)) {
                    return;
                }
                // Changes the flag on the distribution object itself, then has the parent write it
                // to the server.
                this.Distribution.setEnabled(value);
                this.CDN.WriteToServer();
            }
        }

        public JavaList<Distribution.Method> JavaMethods { get; protected set; }
        public DerivedCyberduckCollection<Distribution.Method, KeyValuePair<Distribution.Method, string>> Methods { get; protected set; }

        public string Title {
            get {
                return this.title;
            }
            set {
                this.RaiseSetIfChanged(ref this.title, value);
            }
        }

        public CDNMethodViewModel(CDNInfoViewModel cdn)
            : base(cdn) {
            this.JavaMethods = new JavaList<Distribution.Method>(null);
            // Each method is paired with its ToString text as the display label.
            this.Methods = new DerivedCyberduckCollection<Distribution.Method, KeyValuePair<Distribution.Method, string>>(this.JavaMethods, x => new KeyValuePair<Distribution.Method, string>(x, x.ToString()));
        }

        protected override void OnDistributionChanged(Distribution value) {
            // The field is set without notification or write-back; the base Distribution setter
            // notifies all properties afterwards.
            this.enabled = value.isEnabled();
        }

        protected override void OnUpdateFiles() {
            this.JavaMethods.Source = this.CDN.Feature.getMethods(this.Container);
            this.Methods.Reset();
            // The current method is kept if one is set, otherwise the first listed one is used.
            // First throws when getMethods returned no methods.
            this.DistributionMethod = this.DistributionMethod ?? this.Methods.First().Key;
            // Fills the localized format string with the CDN feature's name for the chosen method.
            this.Title = string.Format(i18n.StatusStrings.EnableP1Distribution, this.CDN.Feature.getName(this.DistributionMethod));
        }
    }
}
