/*
 * Code-behind for a vault dialog: Unlock closes it with DialogResult true, Cancel with false.
 */
using System.Windows;

namespace ch.iterate.mountainduck.windows.Views {
    /// <summary>
    /// Logica di interazione per VaultWindow.xaml
    /// </summary>
    public partial class VaultWindow {
        public VaultWindow() {
            InitializeComponent();
        }

        /// <summary>
        /// DialogResult is set before Close so the caller of ShowDialog receives it.
        /// </summary>
        private static void CloseWithResult(Window window, bool? value) {
            window.DialogResult = value;
            window.Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e) {
            CloseWithResult(this, false);
        }

        private void UnlockButton_Click(object sender, RoutedEventArgs e) {
            CloseWithResult(this, true);
        }
    }
}
