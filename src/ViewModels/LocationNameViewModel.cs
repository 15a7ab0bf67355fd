/*
 * Wraps a Location.Name so views can bind to its identifier through DisplayName.
 */
using ch.cyberduck.core.features;
using ch.iterate.mountainduck.windows.Interop;

namespace ch.iterate.mountainduck.windows.ViewModels
{
    public class LocationNameViewModel : SourceBridge<Location.Name>
    {
        public string DisplayName => Source.getIdentifier();

        public LocationNameViewModel(Location.Name source) : base(source)
        {
        }
    }
}
