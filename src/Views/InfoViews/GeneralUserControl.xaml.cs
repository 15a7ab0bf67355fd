/*
 * Code-behind for a general information view whose only behavior is forwarding each hyperlink's
 * absolute URI string to the BrowserLauncher instance resolved from App.
 */
using System.Windows.Controls;

namespace ch.iterate.mountainduck.windows.Views.InfoViews {
    /// <summary>
    /// Interaction logic for GeneralUserControl.xaml
    /// </summary>
    public partial class GeneralUserControl : UserControl {
        public GeneralUserControl() {
            InitializeComponent();
        }

        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e) {
            App.GetInstance<ch.cyberduck.core.local.BrowserLauncher>().open(e.Uri.AbsoluteUri);
        }
    }
}
