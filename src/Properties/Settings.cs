/*
 * Holds the application settings through one synchronized instance, Default.
 */
using System.Configuration;

namespace ch.iterate.mountainduck.windows.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings) Synchronized(new Settings());
    }
}
