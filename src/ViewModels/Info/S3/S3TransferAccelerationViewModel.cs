/*
 * Shows and toggles transfer acceleration for the current path. UpdateFeature reads the status on
 * a background task while holding the controller and worker locks. Setting Acceleration writes the
 * value unless Locked is true, and then reads it back through UpdateFeature.
 */
using System.Threading.Tasks;
using ch.cyberduck.core.features;
using ch.cyberduck.core.worker;
using ch.iterate.mountainduck.windows.Extensions;

namespace ch.iterate.mountainduck.windows.ViewModels.Info.S3
{
    public class S3TransferAccelerationViewModel : S3FeatureViewModel<TransferAcceleration>
    {
        private bool acceleration;

        public bool Acceleration
        {
            get { return acceleration; }

            set
            {
                RaiseSetIfChanged(ref acceleration, value);

                // While Locked is true the assignment only updates the field and notifies, with no
                // write.
                if (Locked) return;
                RunWorkerAsync(new WriteTransferAccelerationWorker(Controller.Files.Source, value))
                    .ContinueWith(task => UpdateFeature())
                    .FireAndForget(App.Logger);
            }
        }

        public override bool Enabled
        {
            get
            {
                return Path != null && base.Enabled;
            }
        }

        public S3TransferAccelerationViewModel(S3InfoViewModel settings) : base(settings)
        {
        }

        protected override void UpdateFeature()
        {
            Task.Run(() =>
            {
                using (Controller.Lock())
                using (AcquireWorkerLock())
                {
                    // Shows false when the feature is missing.
                    Acceleration = Feature?.getStatus(Path) ?? false;
                }
            });
        }
    }
}
