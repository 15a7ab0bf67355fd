/*
 * Shows and edits the logging part of a CDN distribution: whether logging is on and which
 * container receives the logs. Setting either property changes the shared distribution and asks
 * the parent to write it, and the parent then reads it back. OnDistributionChanged refills the
 * container list and sets the backing fields directly, so the refresh does not start another
 * write.
 */
using System.Linq;
using ch.cyberduck.core;
using ch.iterate.mountainduck.windows.Interop;
using ch.iterate.mountainduck.windows.ViewModels;

namespace ch.iterate.mountainduck.windows.ViewModels.Info.CDN
{
    public class CDNLoggingViewModel : CDNViewModel
    {
        private bool enabled;
        private string selectedBucket;

        public CDNLoggingViewModel(CDNInfoViewModel cdn) : base(cdn)
        {
            JavaContainers = new JavaList<Path>(null);
            Buckets = new DerivedCyberduckCollection<Path, string>(JavaContainers, path => path.getName());
        }

        public DerivedCyberduckCollection<Path, string> Buckets { get; }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                // Returns early on an unchanged value, so rebinding the same state sends no write.
                if (!RaiseSetIfChanged(ref enabled, value)) return;
                Distribution.setLogging(value);
                CDN.WriteToServer();
            }
        }

        public JavaList<Path> JavaContainers { get; }

        public string SelectedBucket
        {
            get { return selectedBucket; }
            set
            {
                if (!RaiseSetIfChanged(ref selectedBucket, value)) return;
                Distribution.setLoggingContainer(value);
                CDN.WriteToServer();
            }
        }

        protected override void OnDistributionChanged(ch.cyberduck.core.cdn.Distribution value)
        {
            // Buckets is derived from JavaContainers, so it must be Reset after the source list is
            // replaced.
            JavaContainers.Source = value.getContainers();
            Buckets.Reset();
            enabled = Distribution.isLogging();
            // Uses the distribution's logging container when it is not blank. Otherwise it uses
            // the current Container's name if any buckets exist, and an empty string if none do.
            selectedBucket = !string.IsNullOrWhiteSpace(value.getLoggingContainer())
                ? value.getLoggingContainer()
                : Buckets.Any() ? Container.getName() : string.Empty;
        }
    }
}
