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
    }
}
