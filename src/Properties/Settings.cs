using System.Configuration;

namespace ch.iterate.mountainduck.windows.Properties
{
    /// <summary>
    /// The program's user settings, saved at exit.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings) Synchronized(new Settings());
    }
}
