/*
 * Adds a typed CDN feature to the base class. The feature is looked up for the current
 * distribution method each time a distribution is assigned, and OnFeatureChanged runs only when
 * the result differs from the previous feature. Subclasses that override OnDistributionChanged
 * call the base first, so Feature is current before they read the distribution.
 */
using ch.cyberduck.core.cdn;
using ch.iterate.mountainduck.windows.Extensions;

namespace ch.iterate.mountainduck.windows.ViewModels.Info.CDN {
    public abstract class CDNViewModel<TFeature> : CDNViewModel {
        private TFeature feature;
        public TFeature Feature {
            get {
                return this.feature;
            }
            set {
                if(!this.RaiseSetIfChanged(ref this.feature, value)) {
                    return;
                }
                this.OnFeatureChanged(value);
            }
        }

        public CDNViewModel(CDNInfoViewModel cdn)
            : base(cdn) {
        }

        protected override void OnDistributionChanged(Distribution value) {
            this.Feature = this.CDN.Feature.Feature<TFeature>(this.CDN.Method.DistributionMethod);
        }

        protected virtual void OnFeatureChanged(TFeature value) {
        }
    }
}
