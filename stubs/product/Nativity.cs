// Stand-in for the product core's Explorer integration (ch.iterate.mountainduck.nativity): the
// context menu on mounted volumes, routing each command to the service the program registers, and
// the mount listener that points the shell-extension control at the mountpoints.
using System;
using System.Collections.Generic;
using System.Linq;
using ch.cyberduck.core;
using ch.cyberduck.core.exception;
using ch.cyberduck.core.preferences;
using ch.cyberduck.core.threading;
using ch.iterate.mountainduck.features;
using ch.iterate.mountainduck.fs;
using ch.iterate.mountainduck.service;
using com.liferay.nativity.control;
using com.liferay.nativity.modules.contextmenu;
using com.liferay.nativity.modules.contextmenu.model;
using org.apache.log4j;

namespace ch.iterate.mountainduck.nativity
{
    /// <summary>
    /// What the Explorer shell extension asks of the program: the context menu for files selected
    /// on a mounted volume.
    /// </summary>
    public interface NativityService : ContextMenuControlCallback
    {
    }

    public class ContextMenuService : NativityService
    {
        private static readonly Logger Log = Logger.getLogger(typeof(ContextMenuService).FullName);

        private readonly Controller controller;

        public ContextMenuService(Controller controller)
        {
            this.controller = controller;
        }

        public IList<ContextMenuItem> getContextMenuItems(string[] paths)
        {
            var items = new List<ContextMenuItem>();
            var selection = LocalPathMapper.resolve(paths);
            if (selection != null)
            {
                var preferences = PreferencesFactory.get();
                var root = new ContextMenuItem(preferences.getProperty("application.name") ?? "Volume");
                var single = selection.Files.Count == 1;
                var directory = single && selection.Files[0].isDirectory();
                if (preferences.getBoolean("nativity.contextmenu.info.enable"))
                {
                    root.addContextMenuItem(Item(LocaleFactory.localizedString("Info", "Main"), info));
                }
                root.addContextMenuItem(Item(LocaleFactory.localizedString("Copy URL", "Main"), copyUrl));
                if (single && !directory)
                {
                    root.addContextMenuItem(Item(LocaleFactory.localizedString("Create Share Link", "Share"), shareDownload));
                }
                if (directory)
                {
                    root.addContextMenuItem(Item(LocaleFactory.localizedString("Create Upload Share", "Share"), shareUpload));
                    root.addContextMenuItem(Item(LocaleFactory.localizedString("New Encrypted Vault…", "Main"), createVault));
                }
                if (preferences.getBoolean("nativity.contextmenu.reload.enable"))
                {
                    root.addContextMenuItem(Item(LocaleFactory.localizedString("Refresh", "Main"), reload));
                }
                items.Add(root);
            }
            return items;
        }

        public bool info(string[] paths) => Run(paths, s =>
            InfoServiceFactory.get().open(controller, s.Filesystem, new java.util.ArrayList(s.Files)));

        public bool copyUrl(string[] paths) => Run(paths, s =>
            PasteboardServiceFactory.get().add(PasteboardService.Type.url,
                string.Join(Environment.NewLine, s.Files.Select(f => LocalPathMapper.toUrl(s.Filesystem.getHost(), f)))));

        public bool shareDownload(string[] paths) => Run(paths, s =>
            ShareProviderServiceFactory.get().download(controller, s.Filesystem, s.Files[0]));

        public bool shareUpload(string[] paths) => Run(paths, s =>
            ShareProviderServiceFactory.get().upload(controller, s.Filesystem, Folder(s.Files[0])));

        public bool createVault(string[] paths) => Run(paths, s =>
            VaultServiceFactory.get().create(controller, s.Filesystem, Folder(s.Files[0]), new ReloadVaultCallback(s.Filesystem, s.Locals[0])));

        public bool reload(string[] paths) => Run(paths, s =>
        {
            var service = ReloadServiceFactory.get();
            for (var i = 0; i < s.Files.Count; i++)
            {
                service.reload(s.Filesystem, s.Files[i], s.Locals[i]);
            }
        });

        private bool Run(string[] paths, Action<LocalPathMapper.Selection> command)
        {
            var selection = LocalPathMapper.resolve(paths);
            if (selection == null)
            {
                Log.warn($"No mounted volume for {string.Join(", ", paths ?? new string[0])}");
                return false;
            }
            try
            {
                command(selection);
                return true;
            }
            catch (ConnectionCanceledException)
            {
                return false;
            }
            catch (BackgroundException e)
            {
                Log.warn($"Context menu command failed for {selection.Filesystem.getHost()}", e);
                AlertCallbackFactory.get(controller).alert(selection.Filesystem.getHost(), e, new java.lang.StringBuilder());
                return false;
            }
        }

        private static Path Folder(Path file) => file.isDirectory() ? file : file.getParent();

        private static ContextMenuItem Item(string title, Func<string[], bool> command)
        {
            var item = new ContextMenuItem(title);
            item.setContextMenuAction(new CommandAction(command));
            return item;
        }

        private sealed class CommandAction : ContextMenuAction
        {
            private readonly Func<string[], bool> command;

            public CommandAction(Func<string[], bool> command)
            {
                this.command = command;
            }

            public void onSelection(string[] paths) => command(paths);
        }

        private sealed class ReloadVaultCallback : VaultService.Callback
        {
            private readonly SessionFilesystem filesystem;
            private readonly Local local;

            public ReloadVaultCallback(SessionFilesystem filesystem, Local local)
            {
                this.filesystem = filesystem;
                this.local = local;
            }

            public void created(Path vault)
            {
                ReloadServiceFactory.get().reload(filesystem, vault.getParent(), System.IO.Directory.Exists(local.getAbsolute()) ? local : local.getParent());
            }
        }
    }

    public static class NativityControlFactory
    {
        private static readonly object Sync = new object();
        private static NativityControl instance;

        public static NativityControl get()
        {
            lock (Sync)
            {
                return instance ?? (instance = FactoryClass.create<NativityControl>("nativitycontrol"));
            }
        }
    }

    public class NativityFilesystemMountListener : FilesystemMountRegistry.Listener
    {
        private readonly NativityService service;

        public NativityFilesystemMountListener(NativityService service)
        {
            this.service = service;
        }

        public void mounted(SessionFilesystem fs) => Update(fs);

        public void unmounted(SessionFilesystem fs) => Update(fs);

        private void Update(SessionFilesystem fs)
        {
            var control = NativityControlFactory.get();
            var mountpoints = new List<string>();
            var iterator = FilesystemMountRegistry.get().values().iterator();
            while (iterator.hasNext())
            {
                var mounted = (SessionFilesystem) iterator.next();
                if (mounted.getStatus() != SessionFilesystem.State.closed && mounted.getMountpoint() != null)
                {
                    mountpoints.Add(LocalPathMapper.name(mounted.getMountpoint()));
                }
            }
            control.setContextMenuControlCallback(service);
            control.setFilterFolders(mountpoints.ToArray());
            if (fs.getMountpoint() != null)
            {
                control.refreshFiles(new[] {LocalPathMapper.name(fs.getMountpoint())});
            }
        }
    }
}
