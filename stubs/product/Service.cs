// Stand-in for the product core's services (ch.iterate.mountainduck.service) that the program
// implements for Explorer: info window, clipboard, region choice, Explorer refresh, share links and
// vaults, and the factories that create the class a "factory.*.class" preference names.
using System;
using System.Collections.Generic;
using System.Linq;
using ch.cyberduck.core;
using ch.cyberduck.core.exception;
using ch.cyberduck.core.features;
using ch.cyberduck.core.preferences;
using ch.iterate.mountainduck.fs;
using org.apache.log4j;

namespace ch.iterate.mountainduck.service
{
    /// <summary>
    /// Shows the properties of remote files selected on a mounted volume.
    /// </summary>
    public interface InfoService
    {
        void open(Controller controller, SessionFilesystem filesystem, java.util.List selected);

        void select(Controller controller, SessionFilesystem filesystem, java.util.List selected);
    }

    /// <summary>
    /// The system clipboard.
    /// </summary>
    public interface PasteboardService
    {
        /// <summary>
        /// Puts the content on the clipboard; an unsupported type throws
        /// <see cref="LocalAccessDeniedException"/>.
        /// </summary>
        void add(PasteboardService.Type type, string content);

        public sealed class Type : global::java.lang.Enum<Type>
        {
            public static readonly Type @string = new Type("string");
            public static readonly Type url = new Type("url");

            private Type(string identifier) : base(identifier)
            {
            }
        }
    }

    /// <summary>
    /// Asks the user for the region of a new bucket or vault. Canceling throws
    /// <see cref="ConnectionCanceledException"/>.
    /// </summary>
    public interface RegionService
    {
        Location.Name select(Controller controller, java.util.Set regions);
    }

    /// <summary>
    /// Makes Explorer show the current contents of a remote folder on the mounted volume.
    /// </summary>
    public interface ReloadService
    {
        void reload(SessionFilesystem filesystem, Path remote, Local local);
    }

    /// <summary>
    /// Creates share links for remote files: one to download a file, one to upload into a folder.
    /// </summary>
    public interface ShareProviderService
    {
        void download(Controller controller, SessionFilesystem filesystem, Path file);

        void upload(Controller controller, SessionFilesystem filesystem, Path directory);
    }

    /// <summary>
    /// Creates an encrypted vault in a remote folder.
    /// </summary>
    public interface VaultService
    {
        void create(Controller controller, SessionFilesystem filesystem, Path directory, VaultService.Callback callback);

        public interface Callback
        {
            /// <summary>
            /// Told with the folder of the vault once it is created.
            /// </summary>
            void created(Path vault);
        }
    }

    public static class InfoServiceFactory
    {
        public static InfoService get() => FactoryClass.create<InfoService>("infoservice") ?? new LoggingInfoService();

        /// <summary>
        /// Without a window to show: writes what would be shown to the log.
        /// </summary>
        private sealed class LoggingInfoService : InfoService
        {
            private static readonly Logger Log = Logger.getLogger(typeof(InfoService).FullName);

            public void open(Controller controller, SessionFilesystem filesystem, java.util.List selected) => Log.info($"Info for {selected} on {filesystem.getHost()}");

            public void select(Controller controller, SessionFilesystem filesystem, java.util.List selected) => Log.info($"Select {selected} on {filesystem.getHost()}");
        }
    }

    public static class PasteboardServiceFactory
    {
        private static readonly MemoryPasteboardService Memory = new MemoryPasteboardService();

        public static PasteboardService get() => FactoryClass.create<PasteboardService>("pasteboardservice") ?? Memory;

        /// <summary>
        /// A clipboard of the process's own: keeps the last content added.
        /// </summary>
        private sealed class MemoryPasteboardService : PasteboardService
        {
            private string content;

            public void add(PasteboardService.Type type, string value)
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    content = value;
                }
            }

            public override string ToString() => content ?? string.Empty;
        }
    }

    public static class RegionServiceFactory
    {
        public static RegionService get() => FactoryClass.create<RegionService>("regionservice") ?? new DefaultRegionService();

        /// <summary>
        /// Chooses without asking: the region of the preference "s3.location" when offered, else
        /// the first one offered.
        /// </summary>
        private sealed class DefaultRegionService : RegionService
        {
            public Location.Name select(Controller controller, java.util.Set regions)
            {
                var offered = new List<Location.Name>();
                var iterator = regions.iterator();
                while (iterator.hasNext())
                {
                    if (iterator.next() is Location.Name name)
                    {
                        offered.Add(name);
                    }
                }
                if (offered.Count == 0)
                {
                    throw new ConnectionCanceledException();
                }
                var preferred = PreferencesFactory.get().getProperty("s3.location");
                return offered.FirstOrDefault(n => n.getIdentifier() == preferred) ?? offered[0];
            }
        }
    }

    public static class ReloadServiceFactory
    {
        public static ReloadService get() => FactoryClass.create<ReloadService>("reloadservice") ?? new CacheReloadService();

        /// <summary>
        /// Forgets the cached listing of the folder so the next listing is read from the server.
        /// </summary>
        private sealed class CacheReloadService : ReloadService
        {
            public void reload(SessionFilesystem filesystem, Path remote, Local local)
            {
                filesystem.getCache().invalidate(remote.isDirectory() ? remote : remote.getParent());
            }
        }
    }

    public static class ShareProviderServiceFactory
    {
        public static ShareProviderService get() => FactoryClass.create<ShareProviderService>("shareproviderservice") ?? new UnsupportedShareProviderService();

        /// <summary>
        /// Without a program to ask for the share's settings no share is created.
        /// </summary>
        private sealed class UnsupportedShareProviderService : ShareProviderService
        {
            public void download(Controller controller, SessionFilesystem filesystem, Path file) => throw new UnsupportedOperationException($"No share provider to share {file}");

            public void upload(Controller controller, SessionFilesystem filesystem, Path directory) => throw new UnsupportedOperationException($"No share provider to share {directory}");
        }
    }

    public static class VaultServiceFactory
    {
        public static VaultService get() => FactoryClass.create<VaultService>("vaultservice") ?? new UnsupportedVaultService();

        /// <summary>
        /// Without a program to ask for the passphrase no vault is created.
        /// </summary>
        private sealed class UnsupportedVaultService : VaultService
        {
            public void create(Controller controller, SessionFilesystem filesystem, Path directory, VaultService.Callback callback) => throw new UnsupportedOperationException($"No vault service to create a vault in {directory}");
        }
    }

    /// <summary>
    /// The service asked for is not available.
    /// </summary>
    public class UnsupportedOperationException : BackgroundException
    {
        public UnsupportedOperationException(string detail) : base("Unsupported", detail)
        {
        }
    }
}
