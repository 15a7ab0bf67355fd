/*
 * Code-behind for an ACL permissions view. Clicked hyperlinks are handed to the BrowserLauncher
 * resolved from App, and a split button is made to pop up its own context menu.
 */
using System.Windows;
using System.Windows.Controls;

namespace ch.iterate.mountainduck.windows.Views.InfoViews {
    public partial class AclPermissionsUserControl : UserControl {
        public AclPermissionsUserControl() {
            InitializeComponent();
        }

        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e) {
            App.GetInstance<ch.cyberduck.core.local.BrowserLauncher>().open(e.Uri.AbsoluteUri);
        }

        private void SplitButton_Opened(object sender, RoutedEventArgs e) {
            if (!(sender is FrameworkElement fe))
                return;
            if (fe.ContextMenu == null)
                return;
            // The menu is anchored to the element that raised the event before it is opened, so
            // the popup appears at that button.
            fe.ContextMenu.PlacementTarget = fe;
            fe.ContextMenu.IsOpen = true;
        }
    }
}
