/*
 * Code-behind for a CDN view whose only behavior is forwarding each hyperlink's absolute URI
 * string to the BrowserLauncher instance resolved from App.
 */
using System.Windows.Controls;

namespace ch.iterate.mountainduck.windows.Views.InfoViews {
    /// <summary>
    /// Interaction logic for CDNUserControl.xaml
    /// </summary>
    public partial class CDNUserControl : UserControl {
        public CDNUserControl() {
            InitializeComponent();
        }

        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e) {
            App.GetInstance<ch.cyberduck.core.local.BrowserLauncher>().open(e.Uri.AbsoluteUri);
        }
    }
}
