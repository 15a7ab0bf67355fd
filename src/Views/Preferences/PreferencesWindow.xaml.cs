namespace ch.iterate.mountainduck.windows.Views.Preferences
{
    /// <summary>
    /// The preferences: one tab a view model, each writing its settings to the preferences.
    /// </summary>
    public partial class PreferencesWindow
    {
        public PreferencesWindow()
        {
            InitializeComponent();
        }
    }
}
