/*
 * Manages analytics access for an S3 container: whether the analytics provider has credentials,
 * and the setup URL built from them. The view model works only when the session offers both the
 * AnalyticsProvider and the IdentityConfiguration features. Credentials drives both IsChecked and
 * SetupUrl. Toggling IsChecked passes the new state, plus an IAM policy read from preferences, to
 * a WriteIdentityWorker and then reloads the credentials. OnUpdateFiles recomputes the URL on a
 * background task while it holds the controller lock and the worker lock.
 */
using System.Threading.Tasks;
using ch.cyberduck.core;
using ch.cyberduck.core.analytics;
using ch.cyberduck.core.identity;
using ch.cyberduck.core.preferences;
using ch.cyberduck.core.worker;
using ch.iterate.mountainduck.windows.Controller;
using ch.iterate.mountainduck.windows.Extensions;
using ch.iterate.mountainduck.windows.i18n;
using java.lang;
using Boolean = java.lang.Boolean;

namespace ch.iterate.mountainduck.windows.ViewModels.Info.S3
{
    public class S3AnalyticsViewModel : S3FeatureViewModel
    {
        private Credentials credentials;
        private bool isChecked;
        private string setupUrl;

        public S3AnalyticsViewModel(S3InfoViewModel settings) : base(settings)
        {
            AnalyticsFeature = GetFeature<AnalyticsProvider>();
            IdentityFeature = GetFeature<IdentityConfiguration>();

            // If either feature is missing, the constructor stops here and leaves Credentials null
            // and IsChecked false.
            if (!Enabled) return;

            using (AcquireWorkerLock())
            {
                Credentials = IdentityFeature.getCredentials(AnalyticsFeature.getName());
            }
        }

        public AnalyticsProvider AnalyticsFeature { get; }

        public Credentials Credentials
        {
            get { return credentials; }
            set
            {
                if (!RaiseSetIfChanged(ref credentials, value)) return;

                // IsChecked follows whether credentials exist. Because this goes through its
                // setter, a write worker also starts unless Initializing is set.
                IsChecked = value != null;

                // The setup URL needs a container, so it is not rebuilt without one.
                if (Container != null)
                {
                    UpdateSetupUrl();
                }
            }
        }

        public bool Enabled
        {
            get { return AnalyticsFeature != null && IdentityFeature != null; }
        }

        public IdentityConfiguration IdentityFeature { get; }

        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                // The change flag is captured before the worker starts. The worker runs even for
                // an unchanged value, but credentials are reloaded only after a real change.
                var changed = RaiseSetIfChanged(ref isChecked, value);

                // Assignments made during initialization only update the field and send no write.
                if (Initializing) return;

                RunWorkerAsync(new WriteIdentityWorker(App.GetInstance<LoginCallback>(), Boolean.valueOf(value),
                               App.GetInstance<ch.cyberduck.core.preferences.Preferences>().getProperty("analytics.provider.qloudstat.iam.policy")), () =>
                {
                    if (changed)
                    {
                        Credentials = IdentityFeature.getCredentials(AnalyticsFeature.getName());
                    }
                }
                ).FireAndForget(App.Logger);
            }
        }

        public string SetupUrl
        {
            get { return setupUrl; }
            set
            {
                RaiseSetIfChanged(ref setupUrl, value);
            }
        }

        protected override void OnUpdateFiles()
        {
            if(Enabled)
            {
                Task.Run(() =>
                {
                    using (Controller.Lock())
                    using (AcquireWorkerLock())
                    {
                        UpdateSetupUrl();
                    }
                });
            }
        }

        private void UpdateSetupUrl()
        {
            string setupUrl;

            // Three cases: without credentials the URL is None; with a null Path it is the
            // multiple-files text; otherwise the provider builds it from the protocol's default
            // hostname, scheme, Container and Credentials, falling back to None when it returns no
            // URL.
            if (Credentials == null)
                setupUrl = LocalizableStrings.None;
            else if (Path == null)
                setupUrl = InfoController.MultipleFiles;
            else
                setupUrl = AnalyticsFeature
                               .getSetup(Controller.HostViewModel.Protocol.Protocol.getDefaultHostname(),
                                         Controller.HostViewModel.Protocol.Protocol.getScheme(), Container, Credentials
                               ).getUrl() ?? LocalizableStrings.None;

            SetupUrl = setupUrl;
        }
    }
}
