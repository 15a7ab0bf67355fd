/*
 * Wraps the favorites bookmark collection and exposes it as a chain of live views: hosts, then a
 * view model per host, then a menu item per view model keyed by the chosen sort property. It also
 * creates, edits and deletes bookmarks, confirming before a delete, and loads the collection from
 * storage. Each collection change raises an all-properties change so that the availability flags
 * refresh.
 */
using ch.cyberduck.core;
using ch.cyberduck.core.exception;
using ch.cyberduck.core.local;
using ch.iterate.mountainduck.windows.i18n;
using ch.iterate.mountainduck.windows.Interop;
using ch.iterate.mountainduck.windows.Services;
using ch.iterate.mountainduck.windows.Services.Dialogs;
using ch.iterate.mountainduck.windows.Services.Interfaces;
using ch.iterate.mountainduck.windows.ViewModels;
using ch.iterate.mountainduck.windows.Views;
using org.apache.log4j;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace ch.iterate.mountainduck.windows.Controller
{
    public class BookmarkController : AppController, IBookmarkService, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public DerivedCyberduckCollection<HostViewModel, HostMenuItem> BookmarkMenuItems { get; }

        public CyberduckCollection<AbstractHostCollection, Host> Bookmarks { get; }

        public bool BookmarksAvailable { get { return Bookmarks.Count > 0; } }

        public bool BookmarksUnavailable { get { return Bookmarks.Count == 0; } }

        public DerivedCyberduckCollection<Host, HostViewModel> BookmarkViewModels { get; }

        public AbstractHostCollection Backing { get; } = FolderBookmarkCollection.favoritesCollection();

        public override Logger Log { get; } = Logger.getLogger("BookmarkController");

        public BookmarkController()
        {
            Bookmarks = new CyberduckCollection<AbstractHostCollection, Host>(Backing);
            Bookmarks.CollectionChanged += Bookmarks_CollectionChanged;
            // Any property change on the bookmarks rebuilds every view model. This handler reads
            // BookmarkViewModels when it fires, so it relies on that property being assigned a few
            // statements later, before any change is raised.
            Bookmarks.PropertyChanged += (s, a) => {
                BookmarkViewModels.Reset();
            };
            BookmarkViewModels = new DerivedCyberduckCollection<Host, HostViewModel>(Bookmarks, x => {
                return new HostViewModel(x, true);
            }, null);
            BookmarkMenuItems = new DerivedCyberduckCollection<HostViewModel, HostMenuItem>(BookmarkViewModels, x =>
            {
                return new HostMenuItem(x, true);
            }, x => {
                switch (App.GetInstance<ISortService>().SortProperty)
                {
                    case "nickname":
                        return BookmarkNameProvider.toString(x.Host);
                    case "hostname":
                        return x.Host.getHostname();
                    case "protocol":
                        return x.Host.getProtocol().getIdentifier();
                    default:
                        return string.Empty;
                }
            });
            // Changing the sort property recomputes the menu items so that their keys follow the
            // new choice.
            App.GetInstance<ISortService>().PropertyChanged += (s, a) => {
                BookmarkMenuItems.Reset();
            };         
        }

        public Host CreateBookmark()
        {
            // The protocol comes from the connection.protocol.default preference. The host is
            // added to the collection before it is returned to the caller.
            Host host = new Host(ProtocolFactory.get().forName(Preferences.getProperty("connection.protocol.default")));
            Bookmarks.Add(host);
            return host;
        }

        public void DeleteBookmark(Host host) => DeleteBookmark(host, null);

        public void DeleteBookmark(Host host, Window parent)
        {
            // Any result other than Cancel, meaning the Delete button, confirms the deletion. A
            // null parent shows the dialog without an owner.
            if (App.GetInstance<IDialogService>().Show(parent == null ? System.IntPtr.Zero : new System.Windows.Interop.WindowInteropHelper(parent).Handle, true, LocalizableStrings.DeleteBookmark, DialogIcon.None, host.getNickname(), LocalizableStrings.DoYouWantToDeleteTheSelectedBookmark, null, false, DialogCommonButtons.Cancel, null, null, null, new string[] { LocalizableStrings.Delete }, false, false, DialogIcon.None, null, false, null, false, null, null, false).Result != DialogSimpleResult.Cancel)
            {
                // Editors tracked for this same Host instance are released first. The matches are
                // copied to an array so that releasing them does not change the sequence being
                // looped over.
                foreach (IBookmarkVolumeService editor in App.Container.TransientTracking.Tracked.OfType<IBookmarkVolumeService>().Where(w => w.NativeHost == host).ToArray())
                {
                    App.Container.Release(editor);
                }
                Bookmarks.Remove(host);
            }
        }

        public void EditBookmark(Host host)
        {
             IBookmarkVolumeService dialog = App.GetInstance<IBookmarkVolumeService>();
             dialog.NativeHost = host;
             dialog.Show();
        }

        public void Load()
        {
            try
            {
                // Denied access is only logged at debug level, and any other exception reaches the
                // caller.
                Backing.load();
            }
            catch (AccessDeniedException e)
            {
                Log.debug(e.Message, e);
            }
        }

        private void Bookmarks_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // An empty property name signals that every property changed. The event is handed to
            // the dispatch service to raise.
            App.GetInstance<IDispatch>().Invoke(PropertyChanged, this, new PropertyChangedEventArgs(string.Empty));
        }
    }
}
