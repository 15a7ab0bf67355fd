/*
 * Exposes the default history collection as three layered observable collections: History over
 * Backing, host view models derived from History, and menu items derived from those. Collection
 * changes are re-raised as a PropertyChanged with an empty name through the dispatch service,
 * which refreshes HistoryAvailable and HistoryUnavailable. Property changes on History rebuild the
 * view models. Load fills Backing and only logs access-denied failures.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using ch.cyberduck.core;
using ch.cyberduck.core.exception;
using ch.iterate.mountainduck.windows.Interop;
using ch.iterate.mountainduck.windows.Services.Interfaces;
using ch.iterate.mountainduck.windows.ViewModels;
using ch.iterate.mountainduck.windows.Views;
using org.apache.log4j;

namespace ch.iterate.mountainduck.windows.Controller
{
    public class HistoryController : AppController, IHistoryService, INotifyPropertyChanged
    {
        private Command clearCommand;

        public event PropertyChangedEventHandler PropertyChanged;

        public CyberduckCollection<AbstractHostCollection, Host> History { get; }

        public bool HistoryAvailable => History.Count > 0;

        public DerivedCyberduckCollection<HostViewModel, HostMenuItem> HistoryMenuItems { get; }

        public bool HistoryUnavailable => History.Count == 0;

        public DerivedCyberduckCollection<Host, HostViewModel> HistoryViewModels { get; }

        public HistoryCollection Backing { get; } = HistoryCollection.defaultCollection();

        public override Logger Log { get; } = Logger.getLogger("HistoryController");

        public HistoryController()
        {
            History = new CyberduckCollection<AbstractHostCollection, Host>(Backing);
            History.CollectionChanged += History_CollectionChanged;
            // The lambda reads HistoryViewModels, which is assigned on the next line. A property
            // change raised before that assignment would find it null.
            History.PropertyChanged += (s, a) => HistoryViewModels.Reset();
            HistoryViewModels = new DerivedCyberduckCollection<Host, HostViewModel>(History, (x) =>
            {
                return new HostViewModel(x);
            });
            HistoryMenuItems = new DerivedCyberduckCollection<HostViewModel, HostMenuItem>(HistoryViewModels, (x) =>
            {
                return new HostMenuItem(x);
            });
        }

        public void Load()
        {
            try
            {
                Backing.load();
            }
            catch (AccessDeniedException e)
            {
                // Access denied is logged at debug level only, leaving the history as it was.
                Log.debug(e.Message, e);
            }
        }

        private void History_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // An empty property name marks every property as changed, which makes bound views
            // re-read both availability flags.
            App.GetInstance<IDispatch>().Invoke(PropertyChanged, this, new PropertyChangedEventArgs(String.Empty));
        }
    }
}
