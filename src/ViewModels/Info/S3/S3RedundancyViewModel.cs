/*
 * Lets the user pick the storage class for the selected files. The available classes come from the
 * feature's getClasses and are listed with localized labels. UpdateFeature loads the class of
 * every selected file on a background task while holding the controller and worker locks, and
 * keeps that class only if all files agree. Setting SelectedClass writes the class to the selected
 * files through a WriteRedundancyWorker.
 */
using System.Linq;
using System.Threading.Tasks;
using ch.cyberduck.core;
using ch.cyberduck.core.features;
using ch.cyberduck.core.worker;
using ch.iterate.mountainduck.windows.Extensions;
using ch.iterate.mountainduck.windows.Interop;
using ch.iterate.mountainduck.windows.Interop.Callbacks;
using ch.iterate.mountainduck.windows.i18n;

namespace ch.iterate.mountainduck.windows.ViewModels.Info.S3
{
    public class S3RedundancyViewModel : S3FeatureViewModel<Redundancy>
    {
        private string selectedClass;

        public S3RedundancyViewModel(S3InfoViewModel settings) : base(settings)
        {
            // Feature is null when the session lacks the feature, and the list is then built from
            // null.
            JavaRedundancy = new JavaList<string>(Feature?.getClasses());
            Redundancy =
                new DerivedCyberduckCollection<string, System.Collections.Generic.KeyValuePair<string, string>>(
                    JavaRedundancy, x => new System.Collections.Generic.KeyValuePair<string, string>(x, S3Strings.Localize(x)));
        }

        public JavaList<string> JavaRedundancy { get; }

        public DerivedCyberduckCollection<string, System.Collections.Generic.KeyValuePair<string, string>>
            Redundancy { get; }

        public string SelectedClass
        {
            get { return selectedClass; }
            set
            {
                RaiseSetIfChanged(ref selectedClass, value);

                // The write starts on every assignment, changed or not, including when
                // UpdateFeature assigns the loaded class.
                RunWorkerAsync(new WriteRedundancyWorker(Controller.Files.Source, value,
                               new DialogRecursiveCallback(Controller.Window),
                               new DisabledProgressListener())).FireAndForget(App.Logger);
            }
        }

        protected override void UpdateFeature()
        {
            Task.Run(() =>
            {
                using (Controller.Lock())
                {
                    using (AcquireWorkerLock())
                    {
                        SelectedClass = LoadRedundancyConfiguration();
                    }
                }
            });
        }

        private string LoadRedundancyConfiguration()
        {
            // Keeps a class only if all files share it: STANDARD and STANDARD gives STANDARD,
            // while STANDARD and GLACIER gives null.
            return Controller.Files
                             .Select(x => Feature.getClass(x))
                             .Distinct()
                             .Aggregate((l, r) => Equals(l, r) ? l : null);
        }
    }
}
