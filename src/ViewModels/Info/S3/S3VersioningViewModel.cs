/*
 * Shows and edits the S3 versioning and multifactor-delete state for the selected files.
 * UpdateFeature loads the configuration on a background task. The IsChecked and Multifactor
 * setters build a new configuration from the two flags. Every assignment to Configuration starts a
 * WriteVersioningWorker for it and, when the value differs, copies its flags back into the
 * checkboxes.
 */
using ch.cyberduck.core;
using ch.cyberduck.core.features;
using ch.cyberduck.core.worker;
using ch.iterate.mountainduck.windows.Extensions;
using System.Linq;
using System.Threading.Tasks;

namespace ch.iterate.mountainduck.windows.ViewModels.Info.S3
{
    public class S3VersioningViewModel : S3FeatureViewModel<Versioning>
    {
        private VersioningConfiguration configuration;

        public VersioningConfiguration Configuration
        {
            get { return configuration; }
            set
            {
                var haveChanged = this.RaiseSetIfChanged(ref configuration, value);
                RunWorkerAsync(new WriteVersioningWorker(Controller.Files.Source, App.GetInstance<LoginCallback>(), value)).FireAndForget(App.Logger);
                if (haveChanged)
                {
                    // The flags are set only when the configuration changed, and each flag setter
                    // builds a new configuration only on its own change, so the round trip stops
                    // after one pass.
                    IsChecked = value?.isEnabled() ?? false;
                    Multifactor = value?.isMultifactor() ?? false;
                }
            }
        }

        /// <summary>
        /// With no path selected, the control is always disabled.
        /// </summary>
        public override bool Enabled => Path == null ? false : base.Enabled;

        private bool isChecked;

        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                if (this.RaiseSetIfChanged(ref isChecked, value))
                {
                    Configuration = new VersioningConfiguration(value, Multifactor);
                }
            }
        }

        private bool multifactor;

        public bool Multifactor
        {
            get { return multifactor; }
            set
            {
                if (this.RaiseSetIfChanged(ref multifactor, value))
                {
                    Configuration = new VersioningConfiguration(IsChecked, value);
                }
            }
        }

        public S3VersioningViewModel(S3InfoViewModel settings) : base(settings)
        { }

        protected override void UpdateFeature()
        {
            Task.Run(() =>
            {
                using (Controller.Lock())
                using (AcquireWorkerLock())
                {
                    Configuration = LoadVersioningConfiguration();
                }
            });
        }

        private VersioningConfiguration LoadVersioningConfiguration()
        {
            // Distinct leaves one configuration per distinct value. Aggregate keeps it when all
            // containers agree and yields null as soon as two differ, so two buckets with
            // versioning on and off give null.
            return Controller.Files.Select(x => Feature.getConfiguration(App.GetInstance<PathContainerService>().getContainer(x))).Distinct().Aggregate((l, r) => !Equals(l, r) ? null : l);
        }
    }
}
