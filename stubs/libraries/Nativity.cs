// Stand-in for the Explorer shell-extension control library (com.liferay.nativity): the shell
// extension is a host program, so this control connects at once and keeps the folders and context
// menu callback it is given in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using com.liferay.nativity.modules.contextmenu;
using com.liferay.nativity.modules.contextmenu.model;

namespace com.liferay.nativity.control
{
    public interface NativityControl
    {
        bool connect();

        bool disconnect();

        void refreshFiles(string[] paths);

        /// <summary>
        /// The folders below which the shell extension offers its context menus (the mountpoints).
        /// </summary>
        void setFilterFolders(string[] folders);

        void setContextMenuControlCallback(ContextMenuControlCallback callback);
    }
}

namespace com.liferay.nativity.control.win
{
    /// <summary>
    /// The shell-extension control. Explorer is not driven: <see cref="getContextMenuItems"/> and
    /// <see cref="fireContextMenuAction"/> play the part of the shell extension asking for a menu and
    /// the user choosing one of its items.
    /// </summary>
    public class WindowsNativityControlImpl : NativityControl
    {
        private readonly object sync = new object();
        private string[] filterFolders = new string[0];
        private ContextMenuControlCallback contextMenuCallback;
        private bool connected;

        public WindowsNativityControlImpl()
        {
        }

        public bool connect()
        {
            lock (sync)
            {
                connected = true;
                return true;
            }
        }

        public bool disconnect()
        {
            lock (sync)
            {
                var was = connected;
                connected = false;
                return was;
            }
        }

        public void refreshFiles(string[] paths)
        {
        }

        public void setFilterFolders(string[] folders)
        {
            lock (sync)
            {
                filterFolders = folders == null ? new string[0] : (string[])folders.Clone();
            }
        }

        public void setContextMenuControlCallback(ContextMenuControlCallback callback)
        {
            lock (sync)
            {
                contextMenuCallback = callback;
            }
        }

        /// <summary>
        /// The menu the shell extension would show for the selection: empty when not connected,
        /// when no callback is set, or when a path lies outside every filter folder.
        /// </summary>
        public IList<ContextMenuItem> getContextMenuItems(string[] paths)
        {
            ContextMenuControlCallback callback;
            lock (sync)
            {
                if (!connected || contextMenuCallback == null || paths == null || paths.Length == 0)
                {
                    return new List<ContextMenuItem>();
                }
                if (!paths.All(IsFiltered))
                {
                    return new List<ContextMenuItem>();
                }
                callback = contextMenuCallback;
            }
            var items = callback.getContextMenuItems(paths);
            return items == null ? new List<ContextMenuItem>() : items.Where(i => i != null).ToList();
        }

        /// <summary>
        /// Chooses the menu item reached by following the titles given (a submenu title, then an item
        /// title, ...) and runs its action for the selection. Returns false when no such item has an
        /// action.
        /// </summary>
        public bool fireContextMenuAction(string[] paths, params string[] titles)
        {
            IList<ContextMenuItem> level = getContextMenuItems(paths);
            ContextMenuItem item = null;
            foreach (var title in titles)
            {
                item = level.FirstOrDefault(i => i.getTitle() == title);
                if (item == null)
                {
                    return false;
                }
                level = item.getContextMenuItems();
            }
            var action = item?.getContextMenuAction();
            if (action == null)
            {
                return false;
            }
            action.onSelection((string[])paths.Clone());
            return true;
        }

        private bool IsFiltered(string path)
        {
            if (filterFolders.Length == 0)
            {
                return true;
            }
            var full = Normalize(path);
            return filterFolders.Select(Normalize).Any(folder =>
                string.Equals(full, folder, StringComparison.OrdinalIgnoreCase)
                || full.StartsWith(folder + System.IO.Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase)
                || full.StartsWith(folder + System.IO.Path.AltDirectorySeparatorChar, StringComparison.OrdinalIgnoreCase));
        }

        private static string Normalize(string path)
        {
            var trimmed = (path ?? string.Empty).TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar);
            return trimmed.Length == 0 ? (path ?? string.Empty) : trimmed;
        }
    }
}

namespace com.liferay.nativity.modules.contextmenu
{
    public interface ContextMenuControlCallback
    {
        IList<ContextMenuItem> getContextMenuItems(string[] paths);
    }
}

namespace com.liferay.nativity.modules.contextmenu.model
{
    public interface ContextMenuAction
    {
        void onSelection(string[] paths);
    }

    public class ContextMenuItem
    {
        private readonly string title;
        private readonly List<ContextMenuItem> children = new List<ContextMenuItem>();
        private ContextMenuAction action;

        public ContextMenuItem(string title)
        {
            this.title = title;
        }

        public string getTitle() => title;

        public ContextMenuAction getContextMenuAction() => action;

        public void setContextMenuAction(ContextMenuAction action)
        {
            this.action = action;
        }

        public void addContextMenuItem(ContextMenuItem item)
        {
            if (item != null)
            {
                children.Add(item);
            }
        }

        public IList<ContextMenuItem> getContextMenuItems() => children.AsReadOnly();

        public override string ToString() => title;
    }
}
