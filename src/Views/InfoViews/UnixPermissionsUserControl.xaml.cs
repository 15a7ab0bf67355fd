/*
 * Code-behind for a user control whose layout and bindings all come from its XAML; the constructor
 * only loads that markup through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace ch.iterate.mountainduck.windows.Views.InfoViews
{
    /// <summary>
    /// Description for UnixPermissionsUserControl.
    /// </summary>
    public partial class UnixPermissionsUserControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the UnixPermissionsUserControl class.
        /// </summary>
        public UnixPermissionsUserControl()
        {
            InitializeComponent();
        }
    }
}
