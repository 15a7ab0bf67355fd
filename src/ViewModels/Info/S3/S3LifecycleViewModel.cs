/*
 * Edits an S3 container's lifecycle: a transition to GLACIER after a number of days, and
 * expiration after a number of days. The day options come from preference lists, and each string
 * is parsed into an S3OptionViewModel. The state is split across enabled flags, selected day
 * counts, Java Integer values and a LifecycleConfiguration, and their setters call one another.
 * Every assignment to Lifecycle starts a WriteLifecycleWorker. UpdateFeature loads the
 * configuration on a background task while holding the locks and assigns it to Lifecycle, which
 * fills the other properties.
 */
using System.Linq;
using System.Threading.Tasks;
using ch.cyberduck.core.features;
using ch.cyberduck.core.lifecycle;
using ch.cyberduck.core.worker;
using ch.iterate.mountainduck.windows.Extensions;
using ch.iterate.mountainduck.windows.Interop;
using ch.iterate.mountainduck.windows.Interop.Callbacks;
using JetBrains.Annotations;
using java.lang;
using Object = System.Object;

namespace ch.iterate.mountainduck.windows.ViewModels.Info.S3
{
    public class S3LifecycleViewModel : S3FeatureViewModel<Lifecycle>
    {
        private bool expirationEnabled;
        private Integer javaExpiration;
        private Integer javaTransition;
        private LifecycleConfiguration lifecycle;
        private int selectedExpiration;
        private int selectedTransition;
        private bool transitionEnabled;

        public S3LifecycleViewModel(S3InfoViewModel settings) : base(settings)
        {
            JavaExpirationOptions = new JavaList<string>(Preferences.getList("s3.lifecycle.delete.options"));
            JavaTransitionOptions = new JavaList<string>(Preferences.getList("s3.lifecycle.transition.options"));
            ExpirationOptions = new DerivedCyberduckCollection<string, S3OptionViewModel>(JavaExpirationOptions, x => new S3OptionViewModel(x));
            TransitionOptions = new DerivedCyberduckCollection<string, S3OptionViewModel>(JavaTransitionOptions, x => new S3OptionViewModel(x));
        }

        public override bool Enabled
        {
            get
            {
                // Also requires the controller to have a single Path, on top of the feature being
                // present.
                return Controller.Path != null && base.Enabled;
            }
        }

        public bool ExpirationEnabled
        {
            get { return expirationEnabled; }
            set
            {
                if (!RaiseSetIfChanged(ref expirationEnabled, value))
                    return;

                // Toggling changes state, so write it to server
                if (WouldChange(Lifecycle?.getExpiration() != null, value))
                {
                    // Enabling uses the first option's day count; for options "30" and "60"
                    // expiration becomes 30. Disabling sets it to null.
                    JavaExpiration = value ? Integer.valueOf(ExpirationOptions.First().Value) : (Integer)null;
                }
            }
        }

        public DerivedCyberduckCollection<string, S3OptionViewModel> ExpirationOptions { get; }

        public Integer JavaExpiration
        {
            get { return javaExpiration; }
            set
            {
                if (!RaiseSetIfChanged(ref javaExpiration, value))
                    return;

                // Keeps the flag and the selection in step with the value; -1 marks no selection
                // when the value is null.
                ExpirationEnabled = value != null;
                SelectedExpiration = value != null ? value.intValue() : -1;

                // Builds a new configuration from both current values, and the Lifecycle setter
                // writes it.
                Lifecycle = new LifecycleConfiguration(JavaTransition, "GLACIER", JavaExpiration);
            }
        }

        public JavaList<string> JavaExpirationOptions { get; }

        public Integer JavaTransition
        {
            get { return javaTransition; }
            set
            {
                if (!RaiseSetIfChanged(ref javaTransition, value))
                    return;

                TransitionEnabled = value != null;
                SelectedTransition = value != null ? value.intValue() : -1;

                // Same rebuild as for expiration; the storage class for the transition is always
                // GLACIER.
                Lifecycle = new LifecycleConfiguration(JavaTransition, "GLACIER", JavaExpiration);
            }
        }

        public JavaList<string> JavaTransitionOptions { get; }

        public LifecycleConfiguration Lifecycle
        {
            get { return lifecycle; }
            set
            {
                // initialize is true only when the configuration actually changed; it controls
                // whether the values are copied down.
                var initialize = RaiseSetIfChanged(ref lifecycle, value);

                // The write starts on every assignment, including when UpdateFeature assigns a
                // freshly loaded configuration.
                RunWorkerAsync(new WriteLifecycleWorker(Controller.Files.Source, value)).FireAndForget(App.Logger);

                if(initialize)
                {
                    // Copies the loaded values down. Each value that differs from the current one
                    // runs its setter, which updates the enabled flag and the selection.
                    JavaExpiration = value.getExpiration();
                    JavaTransition = value.getTransition();
                }
            }
        }

        public int SelectedExpiration
        {
            get { return selectedExpiration; }
            set
            {
                if (!RaiseSetIfChanged(ref selectedExpiration, value))
                    return;

                // When expiration is disabled, changing the selection only updates the field and
                // starts no write.
                if (ExpirationEnabled)
                {
                    // If value (Expiration) has newly changed but not due to Expiration enable or disable toggling (these call overridden property setters).
                    // We want to check if this is a potential user initiated change or not.
                    if (WouldChange(Lifecycle?.getExpiration()?.intValue(), value))
                    {
                        JavaExpiration = Integer.valueOf(value);
                    }
                }
            }
        }

        public int SelectedTransition
        {
            get { return selectedTransition; }
            set
            {
                if (!RaiseSetIfChanged(ref selectedTransition, value)) return;

                if (TransitionEnabled)
                {
                    // If value (Transition) has newly changed but not due to Transition enable or disable toggling (these call overridden property setters).
                    // We want to check if this is a potential user initiated change or not.
                    if (WouldChange(Lifecycle?.getTransition()?.intValue(), value))
                    {
                        JavaTransition = Integer.valueOf(value);
                    }
                }
            }
        }

        public bool TransitionEnabled
        {
            get { return transitionEnabled; }
            set
            {
                if (!RaiseSetIfChanged(ref transitionEnabled, value))
                    return;

                // Toggling changes state, so write it to server
                if (WouldChange(Lifecycle?.getTransition() != null, value))
                {
                    // Enabling picks the first transition option's day count; disabling clears the
                    // transition to null.
                    JavaTransition = value ? Integer.valueOf(TransitionOptions.First().Value) : (Integer)null;
                }
            }
        }

        public DerivedCyberduckCollection<string, S3OptionViewModel> TransitionOptions { get; }

        protected override void UpdateFeature()
        {
            Task.Run(() =>
            {
                using (Controller.Lock())
                using (AcquireWorkerLock())
                {
                    // Reads the configuration of the current Container, and the Lifecycle setter
                    // spreads it to the other properties.
                    Lifecycle = Feature.getConfiguration(Container);
                }
            });
        }
    }
}
