/*
 * Owns the notification-area icon defined in the application resources and sets itself as the
 * icon's data context, which exposes the commands for binding. It shows balloon notifications
 * through the icon. It counts open task dialogs through the static TaskDialog events and
 * suppresses the tray context menu while any dialog is open or before the application has finished
 * starting.
 */
using ch.iterate.mountainduck.windows.Commands;
using ch.iterate.mountainduck.windows.Services;
using ch.iterate.mountainduck.windows.Services.Interfaces;
using ch.iterate.mountainduck.windows.Views;
using Ch.Cyberduck.Core.TaskDialog;
using Hardcodet.Wpf.TaskbarNotification;
using org.apache.log4j;
using System.Windows;
using IDispatch = ch.iterate.mountainduck.windows.Services.Interfaces.IDispatch;

namespace ch.iterate.mountainduck.windows.Controller
{
    public class TrayController : AppController, ITrayService
    {
        Command newBookmarkCommand;

        /// <summary>
        /// Incremented when a task dialog is shown and decremented when it closes, so a value above
        /// zero means a dialog is still on screen.
        /// </summary>
        int openedWindows;

        public AboutWindowCommand AboutCommand { get; } = new AboutWindowCommand();
        public override Logger Log { get; } = Logger.getLogger("TrayController");

        public Command NewBookmarkCommand => newBookmarkCommand ?? (newBookmarkCommand = new Command(() =>
        {
            // Passing null opens the bookmark editor without an existing bookmark.
            App.GetInstance<IBookmarkService>().EditBookmark(null);
        }));

        public PreferencesCommand PreferencesCommand { get; } = new PreferencesCommand();
        public ShutdownCommand ShutdownCommand { get; } = new ShutdownCommand();
        public HelpCommand HelpCommand { get; } = new HelpCommand();
        public TaskbarIcon TaskbarIcon { get; }

        public TrayController()
        {
            TaskbarIcon = (TaskbarIcon)Application.Current.FindResource("MountainDuckIcon");
            TaskbarIcon.DataContext = this;
            TaskbarIcon.PreviewTrayContextMenuOpen += TaskbarIcon_PreviewTrayContextMenuOpen;
            TaskDialog.Showing += TaskDialog_Showing;
            TaskDialog.Closed += TaskDialog_Closed;
        }

        /// <summary>
        /// Undoes the three subscriptions made in the constructor and disposes the icon.
        /// </summary>
        ~TrayController()
        {
            TaskbarIcon.PreviewTrayContextMenuOpen -= TaskbarIcon_PreviewTrayContextMenuOpen;
            TaskDialog.Showing -= TaskDialog_Showing;
            TaskDialog.Closed -= TaskDialog_Closed;
            TaskbarIcon.Dispose();
        }

        void TaskbarIcon_PreviewTrayContextMenuOpen(object sender, RoutedEventArgs e)
        {
            // WaitOne(0) checks the started signal without blocking; marking the event handled
            // stops the menu from opening.
            if (openedWindows > 0 || !App.AppStarted.WaitOne(0))
            {
                e.Handled = true;
            }
        }

        void TaskDialog_Closed(object sender, TaskDialogClosedEventArgs e)
        {
            openedWindows--;
        }

        void TaskDialog_Showing(object sender, TaskDialogShowingEventArgs e)
        {
            openedWindows++;
        }

        public void Notify()
        {
            TaskbarIcon.ShowBalloonTip("Mountain Duck", "You should not have seen this.", BalloonIcon.Info);
        }

        public void Notify(string title, string description)
        {
            // The title is passed through localization, while the description is shown as given.
            TaskbarIcon.ShowBalloonTip(i18n.StatusStrings.Localize(title), description, BalloonIcon.Info);
        }
    }
}
