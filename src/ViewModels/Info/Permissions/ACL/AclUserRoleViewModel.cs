/*
 * Represents one ACL row, backed by the UserAndRole entry it edits in place. Changing the role
 * renames the entry's role to the chosen role's name, and changing the user sets the user's
 * identifier. Either change then calls Write on the owning permissions view model.
 */
using static ch.cyberduck.core.Acl;

namespace ch.iterate.mountainduck.windows.ViewModels.Info.Permissions.ACL {
    public class AclUserRoleViewModel : NotifyBase<AclUserRoleViewModel> {
        private AclRoleViewModel role;

        public AclRoleViewModel Role {
            get {
                return this.role;
            }
            set {
                if(!this.RaiseSetIfChanged(ref this.role, value)) {
                    return;
                }
                // The existing role object is renamed rather than replaced, so the entry already
                // held in Permissions changes with it.
                this.UserRole.getRole().setName(this.role.Name);
                this.Permissions.Write();
            }
        }

        public string User {
            get {
                return this.UserRole.getUser().getDisplayName();
            }
            set {
                this.UserRole.getUser().setIdentifier(value);
                this.Permissions.Write();
            }
        }

        public UserAndRole UserRole { get; }

        protected AclPermissionsViewModel Permissions { get; }

        public AclUserRoleViewModel(AclPermissionsViewModel permissions, UserAndRole userRole) {
            this.Permissions = permissions;
            this.UserRole = userRole;
            // The field is set directly, so building a row does not write. When no entry in Roles
            // matches, a placeholder role with a null name is used.
            this.role = this.Permissions.Roles.Find(x => Equals(x, this.UserRole.getRole())) ?? new AclRoleViewModel(new ch.cyberduck.core.Acl.Role(null));
        }
    }
}
