/*
 * Wraps an ACL role for display. A role with a null name, used as a placeholder by rows whose role
 * is not among the available ones, shows the multiple-files text instead of a display name.
 */
using static ch.cyberduck.core.Acl;

namespace ch.iterate.mountainduck.windows.ViewModels.Info.Permissions.ACL {
    public class AclRoleViewModel : NotifyBase<AclRoleViewModel> {
        public string DisplayName { get; }

        public string Name { get; }

        public Role Role { get; }

        public AclRoleViewModel(Role role) {
            this.Role = role;
            this.Name = this.Role.getName();
            this.DisplayName = this.Name != null ? this.Role.getDisplayName() : Controller.InfoController.MultipleFiles;
        }
    }
}
