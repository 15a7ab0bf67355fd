/*
 * Defines abstract bases for permission panels. Selected calls UpdateFiles, which the generic base
 * routes to LoadPermission, and Write calls OnWriteToServer. Subclasses supply both methods and
 * keep their current value in Permissions.
 */
using System.Windows.Input;
using ch.iterate.mountainduck.windows.Controller;

namespace ch.iterate.mountainduck.windows.ViewModels.Info.Permissions
{
    public abstract class PermissionsViewModel : FeatureViewModel
    {
        private ICommand selected;

        public ICommand Selected { get { return selected ?? (selected = new Command(this.UpdateFiles)); } }

        public PermissionsViewModel(InfoController infoController) : base(infoController)
        {
        }
    }

    public abstract class PermissionsViewModel<TFeature, TPermission> : PermissionsViewModel
    {
        /// <summary>
        /// Supplied by the caller, unlike FeatureViewModel&lt;TFeature&gt;, which looks its feature
        /// up from the session.
        /// </summary>
        public TFeature Feature { get; }

        protected TPermission Permissions { get; set; }

        public PermissionsViewModel(InfoController infoController, TFeature feature) : base(infoController)
        {
            this.Feature = feature;
        }

        public void Write()
        {
            this.OnWriteToServer();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        protected abstract void LoadPermission();

        protected override void OnUpdateFiles()
        {
            this.LoadPermission();
        }

        protected abstract void OnWriteToServer();
    }
}
