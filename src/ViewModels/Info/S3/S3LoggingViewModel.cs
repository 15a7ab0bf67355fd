/*
 * Edits S3 server access logging for the current container: whether logging is on, and which
 * container from Children receives the logs. UpdateFeature loads the LoggingConfiguration on a
 * background task while holding the locks, fills Children from its containers on the dispatcher,
 * and then calls Evaluate to derive IsChecked and SelectedChild. A change to either property
 * builds a new LoggingConfiguration and assigns it to Configuration, which starts a
 * WriteLoggingWorker. Changes made while Locked is true are not written back.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using ch.cyberduck.core;
using ch.cyberduck.core.features;
using ch.cyberduck.core.logging;
using ch.cyberduck.core.worker;
using ch.iterate.mountainduck.windows.Extensions;
using ch.iterate.mountainduck.windows.Interop;
using JetBrains.Annotations;

namespace ch.iterate.mountainduck.windows.ViewModels.Info.S3
{
    public class S3LoggingViewModel : S3FeatureViewModel<Logging>
    {
        private LoggingConfiguration configuration;
        private bool isChecked;
        private PathViewModel selectedChild;

        public S3LoggingViewModel(S3InfoViewModel settings) : base(settings)
        {
        }

        public ObservableCollection<PathViewModel> Children { get; } = new ObservableCollection<PathViewModel>();

        public LoggingConfiguration Configuration
        {
            get { return configuration; }
            set
            {
                var initialize = RaiseSetIfChanged(ref configuration, value);

                // The write starts on every assignment, including the load in UpdateFeature;
                // Evaluate runs only when the value changed.
                RunWorkerAsync(new WriteLoggingWorker(Controller.Files.Source, value)).FireAndForget(App.Logger);

                if (initialize)
                {
                    // This Evaluate can run before Children are refilled, so UpdateFeature calls
                    // Evaluate again afterwards.
                    Evaluate();
                }
            }
        }

        public override bool Enabled
        {
            get { return Path != null && base.Enabled; }
        }

        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                if (!RaiseSetIfChanged(ref isChecked, value)) return;

                if (Locked) return;

                // With no selected child, the logging target name passed in is null.
                Configuration = new LoggingConfiguration(value, SelectedChild?.Source?.getName());
            }
        }

        public PathViewModel SelectedChild
        {
            get { return selectedChild; }
            set
            {
                if (!RaiseSetIfChanged(ref selectedChild, value)) return;

                if (Locked) return;

                Configuration = new LoggingConfiguration(IsChecked, value.Source.getName());
            }
        }

        protected override void UpdateFeature()
        {
            Task.Run(async () =>
            {
                using (Controller.Lock())
                using (AcquireWorkerLock())
                {
                    Configuration = Feature?.getConfiguration(Container);

                    // Children is bound to the UI, so it is rebuilt on the dispatcher and the
                    // rebuild is awaited before Evaluate.
                    await App.Dispatcher.InvokeAsync(() =>
                    {
                        Children.Clear();

                        foreach (var path in new JavaList<Path>(Configuration.getContainers()))
                        {
                            Children.Add(new PathViewModel(path));
                        }
                    });

                    // Runs after Children are refilled, so the logging target can be matched
                    // against the new list.
                    Evaluate();
                }
            });
        }

        private void Evaluate()
        {
            IsChecked = Configuration?.isEnabled() ?? false;

            // Picks the child whose name equals the configured logging target. With no
            // configuration or no match, it falls back to GetInitialViewModel.
            SelectedChild =
                (Configuration == null)
                ? GetInitialViewModel()
                    : (Children.SingleOrDefault(c => c.Source.getName().Equals(Configuration.getLoggingTarget()))
                    ?? GetInitialViewModel());
        }

        [CanBeNull]
        private PathViewModel GetInitialViewModel()
        {
            // Returns the first child for which Path.isChild returns true, or null when Path is
            // null or no child matches.
            return Children.FirstOrDefault(c => Path?.isChild(c.Source) ?? false);
        }
    }
}
