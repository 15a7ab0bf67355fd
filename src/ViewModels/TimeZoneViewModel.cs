/*
 * Wraps a Java TimeZone for display, reading its ID once into Name at construction.
 */
using java.util;

namespace ch.iterate.mountainduck.windows.ViewModels
{
    public class TimeZoneViewModel
    {
        public string Name { get; }
        public TimeZone TimeZone { get; }

        public TimeZoneViewModel(TimeZone timeZone)
        {
            TimeZone = timeZone;
            Name = timeZone.getID();
        }
    }
}
