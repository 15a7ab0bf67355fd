/*
 * Sets up the Windows application's preference defaults and the concrete classes that core code
 * creates by name. setDefaults layers values in a fixed order: the base class's, then the
 * filesystem defaults, then the application keys written here, then branding defaults last.
 * setFactories registers each service key against an assembly-qualified type name, after the base
 * class's own factories. Every value is stored as a string, so booleans and numbers are converted
 * with ToString or interpolation. applicationLocales lets the locales.enabled preference narrow
 * the offered languages, and falls back to the base list when that preference is empty.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Ch.Cyberduck.Core.Preferences;
using Ch.Cyberduck.Core.Sparkle;
using java.util;
using App = ch.iterate.mountainduck.windows.App;

namespace ch.iterate.mountainduck.windows.Controller.Preferences
{
    public class ApplicationPreferences : SettingsDictionaryPreferences
    {
        /// <summary>
        /// Where a key is set in more than one layer, the order of these four stages decides which
        /// call comes last, so keep branding after the application keys.
        /// </summary>
        protected override void setDefaults()
        {
            base.setDefaults();
            setDefaults(preferences.FilesystemDefaults.get());
            
            setDefault("application.name", App.CurrentAssembly.GetName().Name);
            setDefault("application.version", Regex.Match(App.CurrentAssembly.GetName().Version.ToString(), @"((\d+)\.(\d+)\.(\d+)).*").Groups[1].Value);
            setDefault("application.revision", App.CurrentAssembly.GetName().Version.Revision.ToString());
            // Interpolating true yields "True", the same text that true.ToString() gives for the
            // other flags.
            setDefault("application.localization.enable", $"{true}");
            setDefault("application.container.name", "Cyberduck");
            setDefault("update.feed", "release");
            setDefault("update.feed.release", "https://version.example/windows/changelog.rss");
            setDefault("update.feed.beta", "https://version.example/windows/beta/changelog.rss");
            setDefault("update.feed.nightly", "https://version.example/windows/snapshots/changelog.rss");
            // A space-separated list of regular expressions with literal dots escaped, so the
            // pattern \.git matches the name .git and not, say, agit.
            setDefault("fs.filenames.blacklist.regexp", "autorun\\.inf Autorun\\.inf AutoRun\\.inf \\.git \\.svn HEAD Desktop\\.ini desktop\\.ini Thumbs\\.db thumbs\\.db");
            // Same format as the list above; the pattern [0-9A-Z]{8}\.tmp matches eight uppercase
            // letters or digits before .tmp, e.g. AB12CD34.tmp.
            setDefault("fs.filenames.temporary.regexp", "~\\$.* \\.~.* ~.*\\.tmp Desktop\\.ini desktop\\.ini Thumbs\\.db thumbs\\.db \\.dat\\.nosync.*  .*\\.lck [0-9A-Z]{8}\\.tmp  .*\\.idlk");
            setDefault("readdir.cache.enable", true.ToString());
            // Expiry for the readdir cache in milliseconds: 5000 means 5 seconds.
            setDefault("readdir.cache.expiry.ms", "5000");
            setDefault("bookmark.sort", "nickname");
            
            // Icons are resolved in the folder of the running assembly's file, so the .ico files
            // are expected there; the default and url entries share one icon.
            var contextMenuIconPath = Path.Combine(Path.GetDirectoryName(App.CurrentAssembly.Location), "mountainduck-application.ico");
            setDefault("nativity.contextmenu.icon.default", contextMenuIconPath);
            setDefault("nativity.contextmenu.icon.url", contextMenuIconPath);
            setDefault("nativity.contextmenu.icon.cryptomator", Path.Combine(Path.GetDirectoryName(App.CurrentAssembly.Location), "cryptomator.ico"));
            setDefault("nativity.contextmenu.reload.enable", false.ToString());
            setDefault("nativity.contextmenu.bookmark.enable", true.ToString());
            setDefault("nativity.contextmenu.info.enable", true.ToString());

            // Applied after the application keys so that branding is the last layer.
            setDefaults(preferences.FilesystemDefaults.getBranding());
        }

        /// <summary>
        /// AssemblyQualifiedName includes the namespace, type, assembly name, version, culture and
        /// public key token, so Type.GetType can load each class by name even from another
        /// assembly. The base factories are registered first, and keys repeated here come after
        /// them.
        /// </summary>
        protected override void setFactories()
        {
            base.setFactories();
            setDefault("factory.updater.class", typeof(WinSparklePeriodicUpdateChecker).AssemblyQualifiedName);
            
            setDefault("factory.alertcallback.class", typeof(AlertController).AssemblyQualifiedName);
            setDefault("factory.logincallback.class", typeof(PromptLoginController).AssemblyQualifiedName);
            setDefault("factory.passwordcallback.class", typeof(PromptPasswordController).AssemblyQualifiedName);
            setDefault("factory.hostkeycallback.class", typeof(HostKeyController).AssemblyQualifiedName);
            setDefault("factory.filesystem.class", typeof(Ch.Iterate.Mountainduck.Fs.Cbfs.CBFSFilesystem).AssemblyQualifiedName);
            setDefault("factory.licensefactory.class", typeof(registration.MountainduckLicenseFactory).AssemblyQualifiedName);
            setDefault("factory.notification.class", typeof(Services.TrayNotificationService).AssemblyQualifiedName);
            setDefault("factory.temporaryfiles.class", typeof(ch.cyberduck.core.local.FlatTemporaryFileService).AssemblyQualifiedName);
            setDefault("factory.nativitycontrol.class", typeof(com.liferay.nativity.control.win.WindowsNativityControlImpl).AssemblyQualifiedName);
            setDefault("factory.reloadservice.class", typeof(Services.ExplorerReloadService).AssemblyQualifiedName);
            setDefault("factory.pasteboardservice.class", typeof(Services.ClipboardService).AssemblyQualifiedName);
            setDefault("factory.infoservice.class", typeof(Services.ExplorerInfoService).AssemblyQualifiedName);
            setDefault("factory.vaultservice.class", typeof(Services.VaultController).AssemblyQualifiedName);

            setDefault("factory.supportdirectoryfinder.class", typeof(Ch.Cyberduck.Core.Preferences.RoamingSupportDirectoryFinder).AssemblyQualifiedName);
            setDefault("factory.applicationresourcesfinder.class", typeof(Ch.Cyberduck.Core.Preferences.AssemblyApplicationResourcesFinder).AssemblyQualifiedName);
            setDefault("factory.local.class", typeof(Ch.Cyberduck.Core.Local.SystemLocal).AssemblyQualifiedName);
            setDefault("factory.locale.class", typeof(Services.ResourceDictionaryLocale).AssemblyQualifiedName);
            setDefault("factory.dateformatter.class", typeof(ch.cyberduck.core.date.DefaultUserDateFormatter).AssemblyQualifiedName);
            setDefault("factory.passwordstore.class", typeof(Ch.Cyberduck.Core.PasswordStoreFacade).AssemblyQualifiedName);
            setDefault("factory.proxycredentialsstore.class", typeof(Ch.Cyberduck.Core.CredentialManagerProxyCredentialsStore).AssemblyQualifiedName);
            setDefault("factory.certificatestore.class", typeof(Ch.Cyberduck.Core.SystemCertificateStore).AssemblyQualifiedName);
            setDefault("factory.proxy.class", typeof(Ch.Cyberduck.Core.Proxy.SystemProxy).AssemblyQualifiedName);
            setDefault("factory.reachability.class", typeof(Ch.Cyberduck.Core.Diagnostics.TcpReachability).AssemblyQualifiedName);
            setDefault("factory.applicationfinder.class", typeof(Ch.Cyberduck.Core.Local.RegistryApplicationFinder).AssemblyQualifiedName);
            setDefault("factory.applicationlauncher.class", typeof(Ch.Cyberduck.Core.Local.WindowsApplicationLauncher).AssemblyQualifiedName);
            setDefault("factory.browserlauncher.class", typeof(Ch.Cyberduck.Core.Local.DefaultBrowserLauncher).AssemblyQualifiedName);
            setDefault("factory.reveal.class", typeof(Ch.Cyberduck.Core.Local.ExplorerRevealService).AssemblyQualifiedName);
            setDefault("factory.trash.class", typeof(Ch.Cyberduck.Core.Local.RecycleLocalTrashFeature).AssemblyQualifiedName);
            setDefault("factory.symlink.class", typeof(ch.cyberduck.core.local.NullLocalSymlinkFeature).AssemblyQualifiedName);
            setDefault("factory.terminalservice.class", typeof(Ch.Cyberduck.Core.SshTerminalService).AssemblyQualifiedName);
            setDefault("factory.editorfactory.class", typeof(Ch.Cyberduck.Core.Editor.SystemWatchEditorFactory).AssemblyQualifiedName);
            setDefault("factory.filedescriptor.class", typeof(Ch.Cyberduck.Core.Local.Win32FileDescriptor).AssemblyQualifiedName);
            setDefault("factory.schemehandler.class", typeof(Ch.Cyberduck.Core.Urlhandler.URLSchemeHandlerConfiguration).AssemblyQualifiedName);

            setDefault("factory.vault.class", typeof(ch.cyberduck.core.cryptomator.CryptoVault).AssemblyQualifiedName);
            setDefault("factory.securerandom.class", typeof(ch.cyberduck.core.cryptomator.random.FastSecureRandomProvider).AssemblyQualifiedName);

            setDefault("factory.regionservice.class", typeof(RegionServiceController).AssemblyQualifiedName);
            setDefault("factory.volumeservice.class", typeof(Ch.Iterate.Mountainduck.Fs.DiskLetterVolumeService).AssemblyQualifiedName);
            setDefault("factory.shareproviderservice.class", typeof(ShareProviderServiceController).AssemblyQualifiedName);
        }

        /// <summary>
        /// Returns the locales.enabled list when it has at least one entry, e.g. a preference
        /// listing en and de yields just those two; an empty list falls back to the base class's
        /// locales.
        /// </summary>
        public override List applicationLocales()
        {
            List codes = getList("locales.enabled");
            if (codes.isEmpty())
            {
                return base.applicationLocales();
            }
            return codes;
        }
    }
}
