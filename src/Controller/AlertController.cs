/*
 * Shows a warning dialog for a failed connection to a host and reports whether the user chose to
 * try again. The dialog carries the failure message and detail, any collected log text, and a help
 * link for the host's protocol. Failures that the failure diagnostics classify as network failures
 * get an extra button that runs reachability diagnosis, and clicking the help link opens it in the
 * browser.
 */
using ch.cyberduck.core;
using ch.cyberduck.core.threading;
using ch.iterate.mountainduck.windows.ViewModels;
using ch.iterate.mountainduck.windows.Services.Interfaces;
using ch.iterate.mountainduck.windows.i18n;
using System;
using ch.cyberduck.core.local;
using ch.cyberduck.core.diagnostics;
using System.Windows;
using ch.cyberduck.core.exception;
using ch.iterate.mountainduck.windows.Services.Dialogs;

namespace ch.iterate.mountainduck.windows.Controller
{
    public class AlertController : IAlertService, AlertCallback
    {
        private readonly ch.cyberduck.core.Controller controller;

        public AlertController(ch.cyberduck.core.Controller controller)
        {
            this.controller = controller;
        }

        /// <summary>
        /// Without an owner, the dialog is shown with a zero window handle.
        /// </summary>
        public bool Alert(Host host, BackgroundException failure, java.lang.StringBuilder log)
        {
            return Alert(host, failure, log, IntPtr.Zero);
        }

        public bool Alert(Host host, BackgroundException failure, java.lang.StringBuilder log, IntPtr owner)
        {
            var help = String.Format("<a href=\"{0}\">{1}</a>", ProviderHelpServiceFactory.get().help(host.getProtocol()), MainStrings.Help);
        
            var title = BookmarkNameProvider.toString(host);
            // A missing message or detail falls back to the localized unknown text. An empty log
            // gives no expandable details at all.
            var message = failure.getMessage() ?? LocalizableStrings.Unknown;
            var detail = failure.getDetail() ?? LocalizableStrings.Unknown;
            var details = log.length() > 0 ? log.ToString() : null;

         
            // Button order matters: index 0 is retry, and index 1 exists only for network failures
            // and is handled in the callback below.
            string[] buttons = App.GetInstance<FailureDiagnostics>().determine(failure) == FailureDiagnostics.Type.network ?
                new string[] { AlertStrings.TryAgain, AlertStrings.NetworkDiagnostics } : new string[] { AlertStrings.TryAgain };
            bool retry = false;
            App.GetInstance<IDialogService>().Show(owner, true, title, DialogIcon.Warning, message, detail, details, false, DialogCommonButtons.Cancel, null, null, null, buttons, false, false, DialogIcon.None, help, false, null, false, (dialogService, args, tag) => {
                switch (args.Notification)
                {
                    case DialogNotification.ButtonClicked:
                        switch (args.ButtonIndex)
                        {
                            // Only this button makes the method return true.
                            case 0:
                                retry = true;
                                break;
                            case 1:
                                // Runs diagnosis for the host and leaves retry false, so
                                // diagnosing does not count as retrying.
                                ReachabilityFactory.get().diagnose(host);
                                retry = false;
                                break;
                        }                       
                        break;
                    case DialogNotification.HyperlinkClicked:
                        App.GetInstance<BrowserLauncher>().open(args.Hyperlink);
                        return true;
                }
                return false;
            }, null, false);
            // True only when the retry button was the last button the callback handled.
            return retry;
        }

        /// <summary>
        /// Explicit AlertCallback implementation that behaves like Alert without an owner window.
        /// </summary>
        bool AlertCallback.alert(Host host, BackgroundException failure, java.lang.StringBuilder log)
        {
            return Alert(host, failure, log, IntPtr.Zero);
        }
    }
}
