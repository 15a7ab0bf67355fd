/*
 * Backs a prompt for choosing a region. JavaLocations is the Java-side set and Locations wraps
 * each entry in a LocationNameViewModel, while SelectedLocation holds the raw Name rather than a
 * wrapper. Invalidate only forwards to the base NotifyAll.
 */
using ch.iterate.mountainduck.windows.Interop;
using Name = ch.cyberduck.core.features.Location.Name;

namespace ch.iterate.mountainduck.windows.ViewModels
{
    public class PromptRegionServiceViewModel : NotifyBase
    {
        public JavaSet<Name> JavaLocations { get; }
        public DerivedCyberduckCollection<Name, LocationNameViewModel> Locations { get; }

        private string reason;

        public string Reason
        {
            get => reason;
            set => RaiseSetIfChanged(ref reason, value);
        }

        private Name selectedLocation;

        public Name SelectedLocation
        {
            get => selectedLocation;
            set => RaiseSetIfChanged(ref selectedLocation, value);
        }

        private string title;

        public string Title
        {
            get => title;
            set => RaiseSetIfChanged(ref title, value);
        }

        public PromptRegionServiceViewModel()
        {
            JavaLocations = new JavaSet<Name>();
            Locations = new DerivedCyberduckCollection<Name, LocationNameViewModel>(
                JavaLocations,
                x => new LocationNameViewModel(x));
        }

        public void Invalidate()
        {
            NotifyAll();
        }
    }
}
