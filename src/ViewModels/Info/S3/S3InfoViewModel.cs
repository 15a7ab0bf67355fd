/*
 * Groups the S3 bucket settings panels of the info window. The constructor creates one child view
 * model per setting, each given this instance, and resolves the Location and UrlProvider features
 * from the session. OnUpdateFiles refreshes every child and then the bucket region. The region
 * shows as a localized name when one container is selected and as the multiple-files text
 * otherwise.
 */
using ch.cyberduck.core;
using ch.cyberduck.core.features;
using ch.iterate.mountainduck.windows.Controller;
using ch.iterate.mountainduck.windows.Extensions;
using ch.iterate.mountainduck.windows.i18n;
using System.Windows.Input;

namespace ch.iterate.mountainduck.windows.ViewModels.Info.S3
{
    public class S3InfoViewModel : FeatureViewModel
    {
        public S3InfoViewModel(InfoController infoController) : base(infoController)
        {
            Logging = new S3LoggingViewModel(this);
            Analytics = new S3AnalyticsViewModel(this);
            Lifecycle = new S3LifecycleViewModel(this);
            Encryption = new S3EncryptionViewModel(this);
            Redundancy = new S3RedundancyViewModel(this);
            Versioning = new S3VersioningViewModel(this);
            TransferAcceleration = new S3TransferAccelerationViewModel(this);

            LocationFeature = Session.Feature<Location>();
            UrlProviderFeature = Session.Feature<UrlProvider>();
        }

        public S3AnalyticsViewModel Analytics { get; }

        private string bucketLocation;

        public string BucketLocation
        {
            get { return bucketLocation; }
            set { this.RaiseSetIfChanged(ref bucketLocation, value); }
        }

        public S3EncryptionViewModel Encryption { get; }

        public S3LifecycleViewModel Lifecycle { get; set; }

        public S3TransferAccelerationViewModel TransferAcceleration { get; set; }

        private Location.Name location;

        public Location.Name Location
        {
            get { return location; }
            set
            {
                location = value;
                // A null region, as when the Location feature is missing or several containers are
                // selected, shows the Unknown text.
                BucketLocation = value != null ? S3Strings.Localize(value.getIdentifier()) : LocalizableStrings.Unknown;
                Notify();
            }
        }

        public Location LocationFeature { get; private set; }

        public S3LoggingViewModel Logging { get; }

        public S3RedundancyViewModel Redundancy { get; }

        private ICommand selected;

        /// <summary>
        /// Created on first access and reused afterwards; executing it calls UpdateFiles for the
        /// current selection.
        /// </summary>
        public ICommand Selected => selected ?? (selected = new Command(UpdateFiles));

        public UrlProvider UrlProviderFeature { get; }

        public S3VersioningViewModel Versioning { get; }

        protected override void OnUpdateFiles()
        {
            Logging.UpdateFiles();
            Analytics.UpdateFiles();
            Lifecycle.UpdateFiles();
            Encryption.UpdateFiles();
            Redundancy.UpdateFiles();
            Versioning.UpdateFiles();
            TransferAcceleration.UpdateFiles();

            if (Container != null)
            {
                Location = LocationFeature?.getLocation(Container);
            }
            else
            {
                // Setting Location to null first writes Unknown into BucketLocation, so the
                // multiple-files text must be assigned after it to take effect.
                Location = null;
                BucketLocation = InfoController.MultipleFiles;
            }
        }
    }
}
