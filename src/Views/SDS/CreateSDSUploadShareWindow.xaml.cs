/*
 * Code-behind for the upload share window. Everything it shows comes from its XAML, which the
 * constructor loads.
 */
using System.Windows;

namespace ch.iterate.mountainduck.windows.Views.SDS
{
    public partial class CreateSDSUploadShareWindow
    {
        /// <summary>
        /// Initializes a new instance of the CreateSDSUploadShareWindow class.
        /// </summary>
        public CreateSDSUploadShareWindow()
        {
            InitializeComponent();
        }
    }
}
