/*
 * Base class for the CDN panel view models. It holds the parent CDN view model, whose controller
 * it passes on, and the current distribution, and it gives subclasses a hook that runs on each
 * assignment.
 */
using ch.cyberduck.core.cdn;

namespace ch.iterate.mountainduck.windows.ViewModels.Info.CDN {
    public abstract class CDNViewModel : FeatureViewModel {
        private Distribution distribution;

        public CDNInfoViewModel CDN { get; }

        public Distribution Distribution {
            get {
                return this.distribution;
            }
            set {
                // There is no change check, so assigning even the same distribution runs the hook
                // again. NotifyAuto comes before the hook, and NotifyAll after it publishes
                // properties that subclasses set without notifying.
                this.distribution = value;
                this.NotifyAuto();
                this.OnDistributionChanged(value);
                this.NotifyAll();
            }
        }

        public CDNViewModel(CDNInfoViewModel cdn)
            : base(cdn.Controller) {
            this.CDN = cdn;
        }

        protected virtual void OnDistributionChanged(Distribution value) {
        }
    }
}
