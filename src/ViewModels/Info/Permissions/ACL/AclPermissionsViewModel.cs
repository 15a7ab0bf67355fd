/*
 * Edits the access control list of the selected files as rows that each pair one user with one
 * role. LoadPermission refreshes the available users and reads the ACL with a worker. It then
 * rebuilds Permissions and the rows while a spin lock is held, so the collection-change handler
 * ignores the rebuild. Rows added or removed in the UI are mirrored into Permissions by that
 * handler. Removals and edits inside rows call Write, and OnWriteToServer sends Permissions with a
 * WriteAclWorker and reloads afterwards. OnUpdateFiles sets the authenticated URL and the roles
 * available for the path before the base update.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Threading;
using System.Windows.Controls;
using ch.cyberduck.core;
using ch.cyberduck.core.features;
using ch.cyberduck.core.worker;
using ch.iterate.mountainduck.windows.Extensions;
using ch.iterate.mountainduck.windows.Interop;
using Ch.Cyberduck.Core;
using static ch.cyberduck.core.Acl;

namespace ch.iterate.mountainduck.windows.ViewModels.Info.Permissions.ACL {
    public sealed class AclPermissionsViewModel : PermissionsViewModel<AclPermission, Acl> {
        private Command<AclUserViewModel> addUserRoleCommand;
        private Command removeSelectedUserRoleCommand;
        private AclUserRoleViewModel selectedUserRole;

        /// <summary>
        /// SpinLock is a mutable struct, so it stays a plain field and Enter and Exit act on it in
        /// place. Its IsHeld state marks a rebuild in progress for UserRoles_CollectionChanged.
        /// </summary>
        private SpinLock updater;

        public string AclUrl { get; private set; }
        public bool AclUrlEnabled { get; private set; }
        public string AclUrlTooltip { get; private set; }

        public Command<AclUserViewModel> AddUserRole {
            get {
                // A new row pairs the chosen user with an empty-named role. The Add event only
                // adds it to Permissions without writing, so nothing reaches the server until a
                // role is picked in the row.
                return this.addUserRoleCommand ?? (this.addUserRoleCommand = new Command<AclUserViewModel>(
                           x => this.UserRoles.Add(new AclUserRoleViewModel(this, new UserAndRole(x.User, new Role(string.Empty))))));
            }
        }

        public JavaList<Role> JavaRoles { get; }
        public JavaList<User> JavaUsers { get; }

        public Command RemoveSelectedUserRole {
            get {
                // Removing a row triggers the Remove branch of the handler, which writes the ACL.
                // With no selection, Remove(null) finds nothing and raises no event.
                return this.removeSelectedUserRoleCommand ?? (this.removeSelectedUserRoleCommand = new Command(() => this.UserRoles.Remove(this.SelectedUserRole)));
            }
        }

        public DerivedCyberduckCollection<Role, AclRoleViewModel> Roles { get; }

        public AclUserRoleViewModel SelectedUserRole {
            get {
                return this.selectedUserRole;
            }
            set {
                this.RaiseSetIfChanged(ref this.selectedUserRole, value);
            }
        }

        public DerivedCyberduckCollection<AclUserViewModel, MenuItem> UserMenuItems { get; }

        public ObservableCollection<AclUserRoleViewModel> UserRoles { get; }

        public DerivedCyberduckCollection<User, AclUserViewModel> Users { get; }

        public AclPermissionsViewModel(Controller.InfoController infoController, AclPermission feature)
            : base(infoController, feature) {
            this.UserRoles = new ObservableCollection<AclUserRoleViewModel>();
            this.UserRoles.CollectionChanged += this.UserRoles_CollectionChanged;
            // The user list is filled once here and again by each LoadPermission.
            this.JavaUsers = new JavaList<User>(this.Feature.getAvailableAclUsers());
            this.JavaRoles = new JavaList<Role>(null);
            this.Users = new DerivedCyberduckCollection<User, AclUserViewModel>(this.JavaUsers, x => new AclUserViewModel(x));
            this.Roles = new DerivedCyberduckCollection<Role, AclRoleViewModel>(this.JavaRoles, x => new AclRoleViewModel(x));
            // Each available user becomes a menu item headed by its placeholder, which runs
            // AddUserRole with that user as parameter.
            this.UserMenuItems = new DerivedCyberduckCollection<AclUserViewModel, MenuItem>(this.Users, x => new MenuItem() {
                Header = x.Placeholder,
                Command = this.AddUserRole,
                CommandParameter = x
            });
        }

        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
            // Detaches the handler from the collection this view model owns.
            this.UserRoles.CollectionChanged -= this.UserRoles_CollectionChanged;
        }

        protected override void LoadPermission() {
            this.JavaUsers.Source = this.Feature.getAvailableAclUsers();
            this.Users.Reset();
            this.RunWorkerAsync<Acl>(
                new ReadAclWorker(this.Controller.Files.Source),
                result => {
                    // SpinLock.Enter requires the taken flag to start out false.
                    bool taken = false;
                    this.updater.Enter(ref taken);
                    // Clear and the Adds below happen while the lock is held, so the handler skips
                    // them and no write is triggered by loading.
                    this.UserRoles.Clear();
                    this.Permissions = new Acl();
                    var acl = new JavaList<UserAndRole>(result);
                    // Each entry of the result goes into a fresh Acl one at a time and gets its
                    // own row.
                    foreach(var entry in acl) {
                        this.Permissions.addAll(new[] { entry });
                        this.UserRoles.Add(new AclUserRoleViewModel(this, entry));
                    }
                    // Exit(true) also issues a memory barrier, so other threads checking IsHeld
                    // see the release.
                    this.updater.Exit(true);
                }).FireAndForget(this.App.Logger);
        }

        protected override void OnUpdateFiles() {
            // A non-null Controller.Path means a single file is shown; otherwise the
            // multiple-files text replaces the URL.
            if(this.Controller.Path != null) {
                var authenticated = this.Controller.Url.find(DescriptiveUrl.Type.authenticated);
                if(Equals(authenticated, DescriptiveUrl.EMPTY)) {
                    this.AclUrl = i18n.LocalizableStrings.None;
                    this.AclUrlEnabled = false;
                    this.AclUrlTooltip = string.Empty;
                }
                else {
                    this.AclUrl = authenticated.getUrl();
                    this.AclUrlEnabled = true;
                    this.AclUrlTooltip = authenticated.getHelp();
                }
            }
            else {
                this.AclUrl = windows.Controller.InfoController.MultipleFiles;
                this.AclUrlEnabled = false;
                this.AclUrlTooltip = string.Empty;
            }
            // The URL properties have private setters without notification, so they are announced
            // explicitly.
            this.Notify(nameof(this.AclUrl), nameof(this.AclUrlEnabled), nameof(this.AclUrlTooltip));
            // The roles offered are those available for the current single path.
            this.JavaRoles.Source = this.Feature.getAvailableAclRoles(new Path[] {this.Path}.ConvertToJavaList());
            this.Roles.Reset();

            // Roles is filled before the base update. Rows created afterwards look up their role
            // in Roles, and a role missing there gets a placeholder with a null name.
            base.OnUpdateFiles();
        }

        protected override void OnWriteToServer() {
            var recursiveCallback = new Interop.Callbacks.DialogRecursiveCallback(this.Controller.Window);
            var listener = new DisabledProgressListener();
            // When the write finishes, LoadPermission reads the ACL again so the rows match the
            // server.
            this.RunWorkerAsync(new WriteAclWorker(this.Controller.Files.Source, this.Permissions, recursiveCallback, listener), this.LoadPermission).FireAndForget(this.App.Logger);
        }

        private void UserRoles_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            // Skips the events raised while LoadPermission rebuilds the rows.
            if(this.updater.IsHeld) {
                return;
            }
            // Only Add and Remove are handled. Add updates Permissions without writing, while
            // Remove writes straight away.
            switch(e.Action) {
                case NotifyCollectionChangedAction.Add:
                    foreach(AclUserRoleViewModel model in e.NewItems) {
                        this.Permissions.addAll(new[] { model.UserRole });
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    // The ACL is viewed as a map from user to role set. For each removed row, its
                    // role is dropped from the user's set, and the user entry is removed when that
                    // set becomes empty.
                    JavaMap<User, java.util.Set> users = new JavaMap<User, java.util.Set>(this.Permissions);
                    foreach(AclUserRoleViewModel model in e.OldItems) {
                        var user = model.UserRole.getUser();
                        if(users.ContainsKey(user)) {
                            JavaSet<Role> roles = new JavaSet<Role>(users[user]);
                            if(roles.Remove(model.Role.Role)) {
                                if(roles.Count == 0) {
                                    users.Remove(user);
                                }
                            }
                        }
                    }
                    this.Write();
                    break;
            }
        }
    }
}
