/*
 * Code-behind for a metadata view that makes a split button pop up its own context menu when
 * opened.
 */
using System.Windows;
using System.Windows.Controls;

namespace ch.iterate.mountainduck.windows.Views.InfoViews {
    /// <summary>
    /// Interaction logic for MetadataUserControl.xaml
    /// </summary>
    public partial class MetadataUserControl : UserControl {
        public MetadataUserControl() {
            InitializeComponent();
        }

        private void SplitButton_Opened(object sender, RoutedEventArgs e) {
            if (!(sender is FrameworkElement fe))
                return;
            if (fe.ContextMenu == null)
                return;
            // Anchoring to the sender before setting IsOpen makes the popup appear at that button;
            // a sender that is not a FrameworkElement, or has no menu, is ignored.
            fe.ContextMenu.PlacementTarget = fe;
            fe.ContextMenu.IsOpen = true;
        }
    }
}
