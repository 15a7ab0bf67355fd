/*
 * Exposes the bookmark sort order as a bindable property stored in the "bookmark.sort" preference,
 * and SortCommand sets it from its string parameter. The getter reads the preference on every
 * access, so there is no cached copy to go stale. The setter writes the preference first, then
 * raises PropertyChanged through the dispatcher so that bound handlers read the new value.
 */
using ch.cyberduck.core.aquaticprime;
using ch.cyberduck.core.exception;
using ch.cyberduck.core.i18n;
using ch.cyberduck.core.local;
using ch.cyberduck.core.idna;
using ch.cyberduck.core.preferences;
using ch.cyberduck.core.license;
using ch.iterate.mountainduck.windows.Services;
using ch.iterate.mountainduck.windows.Services.Dialogs;
using ch.iterate.mountainduck.windows.Services.Interfaces;
using ch.iterate.mountainduck.windows.Views;
using java.util;
using org.apache.log4j;
using System.Windows;

namespace ch.iterate.mountainduck.windows.Controller
{
    public class SortController : AppController, ISortService, System.ComponentModel.INotifyPropertyChanged
    {
        Command<string> sortCommand;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        public override Logger Log { get; } = Logger.getLogger("SortController");

        public Command<string> SortCommand => sortCommand ?? (sortCommand = new Command<string>(s =>
        {
            SortProperty = s;
        }));


        public string SortProperty
        {
            get
            {
                return Preferences.getProperty("bookmark.sort");
            }
            set
            {
                Preferences.setProperty("bookmark.sort", value);
                App.GetInstance<IDispatch>().Invoke(PropertyChanged, this, new System.ComponentModel.PropertyChangedEventArgs(nameof(SortProperty)));
            }
        }
    }
}
