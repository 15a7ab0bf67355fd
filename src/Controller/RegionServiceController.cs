/*
 * Lets the user pick a region from a Java set of locations in a modal window and returns the
 * chosen location name. Calls from other threads run synchronously on the WPF dispatcher. Closing
 * the window without a true result throws ConnectionCanceledException.
 */
namespace ch.iterate.mountainduck.windows.Controller
{
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;

    using ch.cyberduck.core;
    using ch.cyberduck.core.exception;
    using ch.cyberduck.core.features;
    using ch.iterate.mountainduck.service;

    using ch.iterate.mountainduck.windows;
    using i18n;
    using ViewModels;
    using Views;
    using java.util;


public class RegionServiceController : ch.iterate.mountainduck.service.RegionService {
        public Location.Name select(ch.cyberduck.core.Controller c, Set s) {
            if (!Application.Current.Dispatcher.CheckAccess()) {
                return Application.Current.Dispatcher.Invoke(() => this.select(c, s));
            }
            var window = new PromptRegionServiceView();
            var viewModel = (PromptRegionServiceViewModel)window.DataContext;
            viewModel.Title = FolderStrings.Localize("Choose Region");
            viewModel.Reason = FolderStrings.EnterTheNameForTheNewFolder;
            viewModel.JavaLocations.Source = s;
            // The first location in the set is preselected, so the set is expected to hold at
            // least one location.
            viewModel.SelectedLocation = viewModel.JavaLocations.First();
            viewModel.Locations.Reset();
            viewModel.Invalidate();

            var result = window.ShowDialog();
            // check if user canceled the selection
            if (!(result != null && (bool)result))
                throw new ConnectionCanceledException();

            // Returns whichever location is selected when the dialog is confirmed.
            return viewModel.SelectedLocation;
        }

        public RegionServiceController() {

        }
    }
}
