/*
 * Code-behind for a permission set view that exposes a bindable Title string.
 */
using System.Windows;
using System.Windows.Controls;

namespace ch.iterate.mountainduck.windows.Views.InfoViews {
    /// <summary>
    /// Interaction logic for PermissionsetUserControl.xaml
    /// </summary>
    public partial class PermissionsetUserControl : UserControl {
        /// <summary>
        /// Registered as a dependency property so XAML can bind or style Title; when nothing sets
        /// it, Title reads as an empty string rather than null.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(@"Title",
            typeof(string),
            typeof(PermissionsetUserControl),
            new PropertyMetadata(string.Empty));

        public string Title {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public PermissionsetUserControl() {
            InitializeComponent();
        }
    }
}
