/*
 * Dialog for a vault's name and passphrase whose buttons only close it, reporting Create as a
 * DialogResult of true and Cancel as false.
 */
namespace ch.iterate.mountainduck.windows.Views
{
    using System.Windows;

    /// <summary>
    /// Interaction logic for CreateVaultWindow.xaml.
    /// </summary>
    public partial class CreateVaultWindow : Window
    {
        public CreateVaultWindow()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Setting DialogResult is valid only when the window was opened with ShowDialog; otherwise
        /// WPF throws InvalidOperationException.
        /// </summary>
        private static void CloseWithResult(Window window, bool? value)
        {
            window.DialogResult = value;
            window.Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            CloseWithResult(this, false);
        }

        private void CreateButton_Click(object sender, RoutedEventArgs e)
        {
            CloseWithResult(this, true);
        }
    }
}
