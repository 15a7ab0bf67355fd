/*
 * Creates share links for a path on a mounted filesystem, either for downloading or for uploading.
 * For hosts whose protocol type is dracoon, a dedicated non-modal window with its own view model
 * handles the share. Every other protocol runs a generic share worker in the background through
 * the given controller and shows the resulting URL in a confirmation dialog. Windows are created
 * only on the UI thread.
 */
using ch.cyberduck.core;
using ch.cyberduck.core.local;
using ch.cyberduck.core.urlhandler;
using ch.cyberduck.core.worker;
using ch.iterate.mountainduck.fs;
using ch.iterate.mountainduck.service;
using ch.iterate.mountainduck.windows.i18n;
using ch.iterate.mountainduck.windows.Interop;
using ch.iterate.mountainduck.windows.Model.Shares.SDS;
using ch.iterate.mountainduck.windows.Services.Dialogs;
using ch.iterate.mountainduck.windows.Services.Interfaces;
using ch.iterate.mountainduck.windows.ViewModels.SDS;
using ch.iterate.mountainduck.windows.Views.SDS;
using System;
using System.Windows;
using System.Windows.Threading;

namespace ch.iterate.mountainduck.windows.Controller {
    public class ShareProviderServiceController : ch.iterate.mountainduck.service.ShareProviderService
    {
        public void download(ch.cyberduck.core.Controller controller, SessionFilesystem filesystem, Path path)
        {
            // The Java enum is mapped to the generated .NET enum by ordinal, so the order of the
            // two enums must stay aligned.
            switch ((Protocol.Type.__Enum)filesystem.getHost().getProtocol().getType().ordinal())
            {
                case Protocol.Type.__Enum.dracoon:
                    this.RunWindow<CreateSDSShareWindow, CreateSDSDownloadShareViewModel>(
                        new CreateSDSDownloadShareViewModel(new CreateSDSDownloadShareModel(controller, filesystem, path)));
                    break;

                default:
                    // This follows the same flow as the default branch of upload and differs only
                    // in the worker and the dialog title. The worker gets null as its second
                    // argument and a DisabledPasswordCallback.
                    DownloadShareWorker worker = new DownloadShareWorker(path, null, new DisabledPasswordCallback());
                    this.RunDialog(
                        windows.i18n.ShareStrings.CreateShareLink,
                        worker,
                        controller,
                        filesystem);
                    break;
            }
        }

        public void upload(ch.cyberduck.core.Controller controller, SessionFilesystem filesystem, Path path)
        {
            switch ((Protocol.Type.__Enum)filesystem.getHost().getProtocol().getType().ordinal())
            {
                case Protocol.Type.__Enum.dracoon:
                    this.RunWindow<CreateSDSUploadShareWindow, CreateSDSUploadShareViewModel>(
                        new CreateSDSUploadShareViewModel(new CreateSDSUploadShareModel(controller, filesystem, path)));
                    break;

                default:
                    UploadShareWorker worker = new UploadShareWorker(path, null, new DisabledPasswordCallback());
                    this.RunDialog(
                        windows.i18n.UploadStrings.CreateUploadAccount,
                        worker,
                        controller,
                        filesystem);
                    break;
            }
        }

        private void RunDialog<TWorker>(string title, TWorker worker, ch.cyberduck.core.Controller controller, SessionFilesystem filesystem)
            where TWorker : Worker {
            // The lambda receives the worker's DescriptiveUrl and opens a dialog that shows the
            // link and its help text.
            NativeWorkerBackgroundAction<DescriptiveUrl> action = new NativeWorkerBackgroundAction<DescriptiveUrl>(controller, filesystem, worker,
                (url) => {
                    App.GetInstance<IDialogService>().ShowDialog(new shares.dialogs.ConfirmationShareDialog(title, url, url.getHelp()),
                        delegate (IDialogService s, DialogNotificationArgs a, object d) {
                            // Clicking the dialog's hyperlink opens the URL in the browser and
                            // returns the launcher's result. Any other notification returns false.
                            if (a.Notification == DialogNotification.HyperlinkClicked) {
                                return BrowserLauncherFactory.get().open(url.getUrl());
                            }
                            return false;
                        });
                }
            );

            // Returns right after scheduling the action; the dialog appears only once the worker
            // has produced a URL.
            controller.background(action);
        }

        private void RunWindow<TWindow, TDataContext>(TDataContext context)
            where TWindow : Window, new()
            where TDataContext : CreateSDSShareViewModel<TDataContext>
        {
            var dispatcher = System.Windows.Application.Current.Dispatcher;

            // Off the UI thread, the method calls itself again through the dispatcher and then
            // returns, so the window is built only on the dispatcher thread.
            if (!dispatcher.CheckAccess()) {
                dispatcher.Invoke(() => this.RunWindow<TWindow, TDataContext>(context));
                return;
            }

            var window = new TWindow
            {
                ShowActivated = true,
                DataContext = context
            };

            // Show is used rather than ShowDialog, so the call returns at once and the window
            // stays open on its own.
            window.Show();
        }
    }
}
