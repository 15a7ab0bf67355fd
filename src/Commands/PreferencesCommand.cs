using ch.iterate.mountainduck.windows.Views.Preferences;

namespace ch.iterate.mountainduck.windows.Commands
{
    /// <summary>
    /// Opens the Preferences window, or brings the open one to the front.
    /// </summary>
    public class PreferencesCommand : SingleWindowCommand<PreferencesWindow>
    {
    }
}
