/*
 * Code-behind for a login dialog: Login closes it with DialogResult true, Cancel with false.
 */
using System.Windows;

namespace ch.iterate.mountainduck.windows.Views {
    /// <summary>
    /// Logica di interazione per LoginWindow.xaml
    /// </summary>
    public partial class LoginWindow {
        public LoginWindow() {
            InitializeComponent();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e) {
            DialogResult = false;
            Close();
        }

        private void LoginButton_Click(object sender, RoutedEventArgs e) {
            DialogResult = true;
            Close();
        }
    }
}
