/*
 * Code behind the preferences window, which loads its XAML on construction.
 */
namespace ch.iterate.mountainduck.windows.Views.Preferences
{
    public partial class PreferencesWindow
    {
        public PreferencesWindow()
        {
            InitializeComponent();
        }
    }
}
