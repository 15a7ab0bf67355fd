/*
 * Shows whether analytics logging is set up for the selected CDN distribution, and shows the URL
 * for setting it up. When a distribution is assigned, the analytics and identity features are
 * looked up for the current distribution method. Any stored credentials for the analytics provider
 * are then loaded under the worker lock, and non-null credentials turn the check box on. Toggling
 * IsChecked runs a worker that writes the identity configuration with an IAM policy read from
 * preferences. Afterwards it reads the credentials again, and the Credentials setter then
 * refreshes the setup URL.
 */
using ch.cyberduck.core;
using ch.cyberduck.core.analytics;
using ch.cyberduck.core.cdn;
using ch.cyberduck.core.identity;
using ch.cyberduck.core.preferences;
using ch.cyberduck.core.worker;
using ch.iterate.mountainduck.windows.Extensions;

namespace ch.iterate.mountainduck.windows.ViewModels.Info.CDN {
    public class CDNAnalyticsViewModel : CDNViewModel {
        private Credentials credentials;
        private bool isChecked;
        private string setupUrl;

        public AnalyticsProvider AnalyticsFeature { get; protected set; }

        public Credentials Credentials {
            get {
                return this.credentials;
            }
            set {
                if(!this.RaiseSetIfChanged(ref this.credentials, value)) {
                    return;
                }
                // The field is set directly rather than through IsChecked, so loading credentials
                // never starts a write worker. Only the notification below tells the view.
                this.isChecked = value != null;
                // The URL is recomputed here only when a container is known. Otherwise SetupUrl
                // keeps its value until OnUpdateFiles recomputes it.
                if(this.Container != null) {
                    this.UpdateSetupUrl();
                }
                this.Notify(nameof(this.IsChecked));
            }
        }

        /// <summary>
        /// Both features are needed because the credential and setup calls below use the analytics
        /// provider's name together with the identity configuration.
        /// </summary>
        public bool Enabled {
            get {
                return this.AnalyticsFeature != null && this.IdentityFeature != null;
            }
        }

        public IdentityConfiguration IdentityFeature { get; protected set; }

        public bool IsChecked {
            get {
                return this.isChecked;
            }
            set {
                if(!this.RaiseSetIfChanged(ref this.isChecked, value)) {
                    return;
                }
                // Passes the new check state as a Java Boolean. When the worker finishes, the
                // callback reloads the provider's credentials through the Credentials setter,
                // which resyncs the check box and the setup URL with the server.
                this.RunWorkerAsync(new WriteIdentityWorker(App.GetInstance<LoginCallback>(), java.lang.Boolean.valueOf(value), App.GetInstance<ch.cyberduck.core.preferences.Preferences>().getProperty("analytics.provider.qloudstat.iam.policy")), () => this.Credentials = this.IdentityFeature.getCredentials(this.AnalyticsFeature.getName())).FireAndForget(this.App.Logger);
            }
        }

        public string SetupUrl {
            get {
                return this.setupUrl;
            }
            set {
                this.RaiseSetIfChanged(ref this.setupUrl, value);
            }
        }

        public CDNAnalyticsViewModel(CDNInfoViewModel cdn)
            : base(cdn) {
        }

        protected override void OnDistributionChanged(Distribution value) {
            this.AnalyticsFeature = this.CDN.Feature.Feature<AnalyticsProvider>(this.CDN.Method.DistributionMethod);
            this.IdentityFeature = this.CDN.Feature.Feature<IdentityConfiguration>(this.CDN.Method.DistributionMethod);
            using(this.AcquireWorkerLock()) {
                // Credentials is null when either feature is missing, which leaves IsChecked
                // false.
                this.Credentials = this.Enabled ? this.IdentityFeature.getCredentials(this.AnalyticsFeature.getName()) : null;
            }
        }

        protected override void OnUpdateFiles() {
            if(this.Enabled) {
                using(this.AcquireWorkerLock()) {
                    this.UpdateSetupUrl();
                }
            }
        }

        private void UpdateSetupUrl() {
            // Picks one of three texts. No credentials gives None. No container, as with several
            // files, gives the multiple-files text. Otherwise it is the provider's setup URL built
            // from the protocol's default hostname and scheme, falling back to None without a
            // provider.
            this.SetupUrl = this.Credentials == null ? i18n.LocalizableStrings.None :
                (this.Container == null ? windows.Controller.InfoController.MultipleFiles :
                (this.AnalyticsFeature?.getSetup(this.Session.getHost().getProtocol().getDefaultHostname(), this.Session.getHost().getProtocol().getScheme(), this.Container, this.Credentials).getUrl() ?? i18n.LocalizableStrings.None));
        }
    }
}
