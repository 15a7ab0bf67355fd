/*
 * Code-behind for a region prompt dialog that closes with true on Choose, false on Cancel, and
 * brings itself to the front once loaded.
 */
using System.Windows;

namespace ch.iterate.mountainduck.windows.Views {
    /// <summary>
    /// Logica di interazione per PromptRegionServiceView.xaml
    /// </summary>
    public partial class PromptRegionServiceView {
        public PromptRegionServiceView() {
            InitializeComponent();
        }

        /// <summary>
        /// DialogResult is what the caller of ShowDialog reads, so it is set before the window
        /// closes.
        /// </summary>
        private static void CloseWithResult(Window window, bool? value) {
            window.DialogResult = value;
            window.Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e) {
            CloseWithResult(this, false);
        }

        private void ChooseButton_Click(object sender, RoutedEventArgs e) {
            CloseWithResult(this, true);
        }

        /// <summary>
        /// Activating on load brings the dialog to the front so it receives focus when shown.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e) {
            Activate();
        }
    }
}
