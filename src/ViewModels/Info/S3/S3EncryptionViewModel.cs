/*
 * Lists the server-side encryption algorithms for the selected files and shows the one they share.
 * UpdateFeature runs on a background task while it holds the controller and worker locks. It
 * clears Algorithms on the dispatcher, then collects each file's current algorithm and the keys
 * for that file's container. A file's own algorithm is also listed when it is not among those
 * keys. Selecting an algorithm writes it to the selected files through a WriteEncryptionWorker and
 * then runs UpdateFeature again.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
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
    public class S3EncryptionViewModel : S3FeatureViewModel<Encryption>
    {
        private Encryption.Algorithm selectedAlgorithm;

        public S3EncryptionViewModel(S3InfoViewModel settings) : base(settings)
        {
        }

        public ObservableCollection<KeyValuePair<Encryption.Algorithm, string>> Algorithms { get; } =
                new ObservableCollection<KeyValuePair<Encryption.Algorithm, string>>();

        public Encryption.Algorithm SelectedAlgorithm
        {
            get { return selectedAlgorithm; }

            set
            {
                RaiseSetIfChanged(ref selectedAlgorithm, value);

                // UpdateFeature is the completion callback, so the list and the selection are
                // reloaded after the write.
                RunWorkerAsync(new WriteEncryptionWorker(Controller.Files.Source, value,
                               new DialogRecursiveCallback(Controller.Window),
                               new DisabledProgressListener()), UpdateFeature).FireAndForget(App.Logger);
            }
        }

        protected override void UpdateFeature()
        {
            Task.Run(async () =>
            {
                using (Controller.Lock())
                using (AcquireWorkerLock())
                {
                    // Algorithms is bound to the UI, so it is changed only on the dispatcher and
                    // each change is awaited in order.
                    await App.Dispatcher.InvokeAsync(Algorithms.Clear);

                    var algorithms = new List<Encryption.Algorithm>();

                    foreach (var file in Controller.Files)
                    {
                        var setAlgorithm = Feature.getEncryption(file);

                        algorithms.Add(setAlgorithm);

                        //// Add key on the fly
                        var keys = new JavaSet<Encryption.Algorithm>(Feature.getKeys(
                                       App.GetInstance<PathContainerService>().getContainer(file), App.GetInstance<LoginCallback>()));

                        // Lists a file's current algorithm once, even when it is not one of the
                        // container's keys.
                        if (!keys.Contains(setAlgorithm) && !Algorithms.Any(x => Equals(x.Key, setAlgorithm)))
                        {
                            await App.Dispatcher.InvokeAsync(() =>
                            {
                                Algorithms.Add(
                                    new KeyValuePair<Encryption.Algorithm, string>(
                                        setAlgorithm, S3Strings.Localize(setAlgorithm.getDescription())));
                            });
                        }

                        foreach (var algorithm in keys)
                        {
                            var kvp = new KeyValuePair<Encryption.Algorithm, string>(
                                algorithm, S3Strings.Localize(algorithm.getDescription()));

                            // KeyValuePair equality compares both the algorithm and its localized
                            // text, so an entry that is already listed is skipped.
                            if (Algorithms.Contains(kvp))
                                continue;

                            await App.Dispatcher.InvokeAsync(() =>
                            {
                                Algorithms.Add(kvp);
                            });
                        }
                    }

                    // Keeps a single algorithm only when every file agrees. For example, [A, A]
                    // becomes A, while [A, A, B] becomes distinct [A, B] and aggregates to null.
                    SelectedAlgorithm = algorithms.Distinct().Aggregate((l, r) => Equals(l, r) ? l : null);
                }
            });
        }
    }
}
