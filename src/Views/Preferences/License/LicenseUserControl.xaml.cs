/*
 * Code behind the license preferences page. It shows the license found by LicenseFactory as text,
 * and the buy button opens the store address from the "website.store" preference.
 */
using System.Windows;
using ch.cyberduck.core.aquaticprime;
using ch.cyberduck.core.local;

namespace ch.iterate.mountainduck.windows.Views.Preferences.License
{
    public partial class LicenseUserControl
    {
        /// <summary>
        /// Looked up afresh each time the property is read.
        /// </summary>
        public string LicenseLabel => LicenseFactory.find().ToString();

        public LicenseUserControl()
        {
            InitializeComponent();
        }

        private void BuyButton_Click(object sender, RoutedEventArgs e)
        {
            App.GetInstance<BrowserLauncher>().open(App.GetInstance<ch.cyberduck.core.preferences.Preferences>().getProperty("website.store"));
        }
    }
}
