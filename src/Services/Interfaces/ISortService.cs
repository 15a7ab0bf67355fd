/*
 * Holds the current sort property and announces its changes through INotifyPropertyChanged.
 */
using System.ComponentModel;

namespace ch.iterate.mountainduck.windows.Services.Interfaces
{
    public interface ISortService : INotifyPropertyChanged
    {
        string SortProperty { get; set; }
    }
}
