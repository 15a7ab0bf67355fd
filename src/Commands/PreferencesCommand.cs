/*
 * Opens the preferences window, or activates the one already open.
 */
using ch.iterate.mountainduck.windows.Views.Preferences;

namespace ch.iterate.mountainduck.windows.Commands
{
    public class PreferencesCommand : SingleWindowCommand<PreferencesWindow>
    {
    }
}
