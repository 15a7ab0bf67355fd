// Stand-in for the product core's services (ch.iterate.mountainduck.service) that the program
// implements for Explorer: info window, clipboard, region choice, Explorer refresh, share links and
// vaults, and the factories that create the class a "factory.*.class" preference names.
using ch.cyberduck.core;
using ch.cyberduck.core.exception;
using ch.cyberduck.core.features;
using ch.iterate.mountainduck.fs;

namespace ch.iterate.mountainduck.service
{
    public interface InfoService
    {
        void open(Controller controller, SessionFilesystem filesystem, java.util.List selected);

        void select(Controller controller, SessionFilesystem filesystem, java.util.List selected);
    }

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

    public interface ReloadService
    {
        void reload(SessionFilesystem filesystem, Path remote, Local local);
    }

    public interface ShareProviderService
    {
        void download(Controller controller, SessionFilesystem filesystem, Path file);

        void upload(Controller controller, SessionFilesystem filesystem, Path directory);
    }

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
        public static InfoService get() => FactoryClass.create<InfoService>("infoservice");
    }

    public static class PasteboardServiceFactory
    {
        public static PasteboardService get() => FactoryClass.create<PasteboardService>("pasteboardservice");
    }

    public static class RegionServiceFactory
    {
        public static RegionService get() => FactoryClass.create<RegionService>("regionservice");
    }

    public static class ReloadServiceFactory
    {
        public static ReloadService get() => FactoryClass.create<ReloadService>("reloadservice");
    }

    public static class ShareProviderServiceFactory
    {
        public static ShareProviderService get() => FactoryClass.create<ShareProviderService>("shareproviderservice");
    }

    public static class VaultServiceFactory
    {
        public static VaultService get() => FactoryClass.create<VaultService>("vaultservice");
    }
}
