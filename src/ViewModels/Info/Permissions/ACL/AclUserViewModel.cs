/*
 * Wraps an ACL user for the add-user menu, copying its placeholder, used as the menu header, and
 * its display name once at construction.
 */
using static ch.cyberduck.core.Acl;

namespace ch.iterate.mountainduck.windows.ViewModels.Info.Permissions.ACL {
    public class AclUserViewModel : NotifyBase<AclUserViewModel> {
        public string DisplayName { get; }

        public string Placeholder { get; }

        public User User { get; }

        public AclUserViewModel(User user) {
            this.User = user;
            this.Placeholder = this.User.getPlaceholder();
            this.DisplayName = this.User.getDisplayName();
        }
    }
}
