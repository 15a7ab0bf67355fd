/*
 * Code-behind for the CreateSDSShareWindow class. Its content is declared in XAML, which the
 * constructor loads.
 */
using System.Windows;

namespace ch.iterate.mountainduck.windows.Views.SDS
{
    public partial class CreateSDSShareWindow
    {
        /// <summary>
        /// Initializes a new instance of the CreateSDSShareWindow class.
        /// </summary>
        public CreateSDSShareWindow()
        {
            InitializeComponent();
        }
    }
}
