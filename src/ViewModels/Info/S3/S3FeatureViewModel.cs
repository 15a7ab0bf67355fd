/*
 * Base classes for the S3 info panels. The non-generic class keeps the parent S3InfoViewModel. The
 * generic class resolves a session feature of type TFeature when it is constructed and forwards
 * file updates to UpdateFeature only while that feature is present.
 */
using ch.iterate.mountainduck.windows.Extensions;
using JetBrains.Annotations;

namespace ch.iterate.mountainduck.windows.ViewModels.Info.S3
{
    public class S3FeatureViewModel : FeatureViewModel
    {
        public S3FeatureViewModel(S3InfoViewModel settings) : base(settings.Controller)
        {
            Settings = settings;
        }

        [PublicAPI]
        public S3InfoViewModel Settings { get; }
    }

    public class S3FeatureViewModel<TFeature> : S3FeatureViewModel
    {
        public S3FeatureViewModel(S3InfoViewModel settings) : base(settings)
        {
            // The feature is resolved once; when the session does not provide it, Feature is null
            // and Enabled is false.
            Feature = Session.Feature<TFeature>();
        }

        public virtual bool Enabled => Feature != null;

        public TFeature Feature { get; }

        /// <summary>
        /// Subclasses override UpdateFeature and may tighten Enabled; this guard keeps
        /// UpdateFeature from running without the feature.
        /// </summary>
        protected override void OnUpdateFiles()
        {
            if(Enabled)
            {
                UpdateFeature();
            }
        }

        protected virtual void UpdateFeature()
        {
        }
    }
}
