/*
 * Code-behind for the info window. Selecting a tab asks its general or feature view model to
 * refresh its files, and unloading the window disposes its Controller.
 */
using System.Windows;
using System.Windows.Controls;
using ch.iterate.mountainduck.windows.ViewModels.Info;

namespace ch.iterate.mountainduck.windows.Views {
    public partial class InfoWindow {
        public InfoWindow() {
            InitializeComponent();
        }

        private void TabItem_Selected(object sender, RoutedEventArgs e) {
            var item = sender as TabItem;
            // Selected bubbles up from nested selectors, so only events raised by the tab item
            // itself are handled.
            if (item == null || e.OriginalSource != item)
                return;
            var context = item.Content;
            if (context == null)
                return;
            // A GeneralInfoViewModel refreshes and returns, so only a FeatureViewModel falls
            // through to the second check; other content is ignored.
            var viewModel = context as GeneralInfoViewModel;
            if (viewModel != null) {
                viewModel.UpdateFiles();

                return;
            }

            var featureViewModel = context as FeatureViewModel;
            if (featureViewModel != null) featureViewModel.UpdateFiles();
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e) {
            Controller.Dispose();
        }
    }
}
