/*
 * Holds one CDN distribution for the selected files and passes it to six child view models:
 * method, analytics, logging, origin, index and purge. ReadFromServer runs a
 * ReadDistributionWorker with the method chosen in the Method child and assigns the result to
 * Distribution. That setter pushes the same object to every child and refreshes Status.
 * WriteToServer runs a WriteDistributionWorker with the current distribution and then reads it
 * back, so the children show the server state after each write. UpdateFeature forwards a change of
 * file selection to each child.
 */
using System.Windows.Input;
using ch.cyberduck.core;
using ch.cyberduck.core.cdn;
using ch.cyberduck.core.cdn.features;
using ch.cyberduck.core.cloudfront;
using ch.cyberduck.core.worker;
using ch.iterate.mountainduck.windows.Controller;
using ch.iterate.mountainduck.windows.Extensions;
using ch.iterate.mountainduck.windows.Interop;
using ch.iterate.mountainduck.windows.Interop.Callbacks;

namespace ch.iterate.mountainduck.windows.ViewModels.Info.CDN
{
    public class CDNInfoViewModel : FeatureViewModel<DistributionConfiguration>
    {
        private Distribution distribution;
        private ICommand selected;
        private string status;

        /// <summary>
        /// Each child receives this instance so it can call WriteToServer. Method must exist before
        /// ReadFromServer runs, because it supplies the DistributionMethod.
        /// </summary>
        public CDNInfoViewModel(InfoController infoController) : base(infoController) {
            Method = new CDNMethodViewModel(this);
            Analytics = new CDNAnalyticsViewModel(this);
            Logging = new CDNLoggingViewModel(this);
            Origin = new CDNOriginViewModel(this);
            Index = new CDNIndexViewModel(this);
            Purge = new CDNPurgeViewModel(this);
        }

        public CDNAnalyticsViewModel Analytics { get; }

        public Distribution Distribution
        {
            get { return distribution; }
            // UpdateDistribution runs whether or not RaiseSetIfChanged saw a change, so assigning
            // the same distribution again still pushes it to every child.
            set { RaiseSetIfChanged(ref distribution, value); UpdateDistribution(value); }
        }

        /// <summary>
        /// Adds a non-null Path to the base conditions.
        /// </summary>
        public override bool Enabled => base.Enabled && Path != null;

        public CDNIndexViewModel Index { get; }

        public CDNLoggingViewModel Logging { get; }

        public CDNMethodViewModel Method { get; }

        public CDNOriginViewModel Origin { get; }

        public CDNPurgeViewModel Purge { get; }

        public ICommand Selected => selected ?? (selected = new Command(UpdateFiles));

        public string Status
        {
            get { return status; }
            set
            {
                RaiseSetIfChanged(ref status, value);
            }
        }

        public void ReadFromServer()
        {
            RunWorkerAsync<Distribution>(new ReadDistributionWorker(Controller.Files.Source, App.GetInstance<LoginCallback>(),
                          Method.DistributionMethod),
                          result => Distribution = result).FireAndForget(App.Logger);
        }

        public void WriteToServer()
        {
            RunWorkerAsync(new WriteDistributionWorker(Controller.Files.Source, App.GetInstance<LoginCallback>(),
                          Distribution), ReadFromServer).FireAndForget(App.Logger);
        }

        protected override void UpdateFeature()
        {
            Method.UpdateFiles();
            Analytics.UpdateFiles();
            Logging.UpdateFiles();
            Origin.UpdateFiles();
            Index.UpdateFiles();
            Purge.UpdateFiles();
        }

        private void UpdateDistribution(Distribution value)
        {
            Method.Distribution = value;
            Analytics.Distribution = value;
            Logging.Distribution = value;
            Origin.Distribution = value;
            Index.Distribution = value;
            Purge.Distribution = value;

            // Reads the property that was just set, so this is the status of value.
            Status = Distribution.getStatus();
        }
    }
}
