/*
 * Asks the user through a warning dialog whether to accept an SSH host key that is unknown to the
 * verifier base class or has changed. Both override hooks share one prompt. The prompt shows the
 * host's bookmark name as its title, the key type and fingerprint, and Allow and Deny buttons.
 */
namespace ch.iterate.mountainduck.windows.Controller {
    using ch.cyberduck.core;
    using ch.cyberduck.core.sftp;
    using ch.iterate.mountainduck.windows.i18n;
    using ch.iterate.mountainduck.windows.Services.Dialogs;
    using ch.iterate.mountainduck.windows.Services.Interfaces;
    using Ch.Cyberduck.Core;
    using org.apache.log4j;
    using StructureMap.Query;
    using System.Windows;
    using Path = ch.cyberduck.core.Path;

    public class HostKeyController : PreferencesHostKeyVerifier {
        public App App {
            get {
                return (App) Application.Current;
            }
        }

        public Logger Log {
            get {
                return Logger.getLogger("HistoryController");
            }
        }

        public HostKeyController() {
        }

        protected override bool isUnknownKeyAccepted(Host host, string type, string fingerprint) {
            return Prompt(host, SftpStrings.UnknownFingerprint, type, fingerprint);
        }

        protected override bool isChangedKeyAccepted(Host host, string type, string fingerprint) {
            return Prompt(host, SftpStrings.ChangedFingerprint, type, fingerprint);
        }

        /// <summary>
        /// The result is true only when the first custom button, Allow, is chosen. Deny at index 1,
        /// or any other way of closing the dialog, gives false, so the key is rejected.
        /// </summary>
        bool Prompt(Host host, string instruction, string type, string fingerprint) {
            // The dialog service is resolved from the application on each call. The fingerprint is
            // passed as the first format argument and the key type as the second.
            var result = App.GetInstance<IDialogService>().Show(title: BookmarkNameProvider.toString(host),
                mainIcon: DialogIcon.Warning, mainInstruction: instruction,
                content: string.Format(SftpStrings.TheFingerprintForTheP2KeySentByTheServerIsP1, fingerprint, type),
                customButtons: new[] { LocalizableStrings.Allow, LocalizableStrings.Deny });
            return result.CustomButtonResult == 0;
        }
    }
}
