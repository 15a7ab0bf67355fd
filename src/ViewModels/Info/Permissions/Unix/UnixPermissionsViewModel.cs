/*
 * Edits the Unix mode bits of the selected files, both as octal text and as three permission sets
 * for user, group and other. LoadPermission reads a PermissionOverwrite with a worker and stores
 * it under the worker lock. It then updates the octal field without running its setter and
 * refreshes the three sets. Editing the octal text or any set calls Write. OnWriteToServer sends
 * Permissions with a WritePermissionWorker, asking through a dialog whether to apply it
 * recursively, and reloads afterwards.
 */
using ch.cyberduck.core;
using ch.cyberduck.core.features;
using ch.cyberduck.core.worker;
using ch.iterate.mountainduck.windows.Extensions;

namespace ch.iterate.mountainduck.windows.ViewModels.Info.Permissions.Unix {
    public sealed class UnixPermissionsViewModel : PermissionsViewModel<UnixPermission, PermissionOverwrite> {
        private string ordinal;

        public UnixPermissionsetViewModel GroupPermissions { get; private set; }

        public string Ordinal {
            get {
                return this.ordinal;
            }
            set {
                if(!this.RaiseSetIfChanged(ref this.ordinal, value)) {
                    return;
                }
                // Parses the octal text into the current permissions before writing, so the three
                // sets pick up the change on the reload after the write.
                this.Permissions.fromOctal(value);
                this.Write();
            }
        }

        public UnixPermissionsetViewModel OtherPermissions { get; private set; }
        public UnixPermissionsetViewModel UserPermissions { get; private set; }

        public UnixPermissionsViewModel(Controller.InfoController infoController, UnixPermission feature)
            : base(infoController, feature) {
            // Each set gets a getter rather than an object, so it always reads the Permissions
            // instance that the latest load stored.
            this.UserPermissions = new UnixPermissionsetViewModel(this.Write, () => this.Permissions.user);
            this.GroupPermissions = new UnixPermissionsetViewModel(this.Write, () => this.Permissions.group);
            this.OtherPermissions = new UnixPermissionsetViewModel(this.Write, () => this.Permissions.other);
        }

        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
            // The null checks, together with the nulling below, let a second Dispose pass without
            // error.
            this.UserPermissions?.Dispose();
            this.GroupPermissions?.Dispose();
            this.OtherPermissions?.Dispose();
            this.UserPermissions = null;
            this.GroupPermissions = null;
            this.OtherPermissions = null;
        }

        protected override void LoadPermission() {
            this.RunWorkerAsync<PermissionOverwrite>(
                new ReadPermissionWorker(this.Controller.Files.Source),
                result => {
                    using(this.AcquireWorkerLock()) {
                        this.Permissions = result;
                        // Raises the change for Ordinal without running its setter, so a loaded
                        // mode is shown without being parsed and written back.
                        this.RaiseSetIfChanged(ref this.ordinal, this.Permissions.getMode(), nameof(this.Ordinal));
                        this.UserPermissions.UpdatePermissions();
                        this.GroupPermissions.UpdatePermissions();
                        this.OtherPermissions.UpdatePermissions();
                    }
                }
            ).FireAndForget(this.App.Logger);
        }

        protected override void OnWriteToServer() {
            var recursiveCallback = new Interop.Callbacks.DialogRecursiveCallback(this.Controller.Window);
            var listener = new DisabledProgressListener();
            // Once the write finishes, LoadPermission reads the permissions again, so the octal
            // text and sets show what the server holds.
            this.RunWorkerAsync(new WritePermissionWorker(this.Controller.Files.Source, this.Permissions, recursiveCallback, listener), this.LoadPermission).FireAndForget(this.App.Logger);
        }
    }
}
