// Stand-in for small parts of the product core (ch.iterate.mountainduck.features, .notification,
// .transfer): mapping Explorer paths on a mounted volume to remote paths, the texts of mount
// notifications, and counting the operations running on a volume.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using ch.cyberduck.core;
using ch.iterate.mountainduck.fs;
using Ch.Iterate.Mountainduck.Fs;

namespace ch.iterate.mountainduck.features
{
    public static class LocalPathMapper
    {
        /// <summary>
        /// Local paths on one mounted volume with their remote paths, in the same order.
        /// </summary>
        public sealed class Selection
        {
            public Selection(SessionFilesystem filesystem, IList<Path> files, IList<Local> locals)
            {
                Filesystem = filesystem;
                Files = files;
                Locals = locals;
            }

            public SessionFilesystem Filesystem { get; }

            public IList<Path> Files { get; }

            public IList<Local> Locals { get; }
        }

        public static Selection resolve(string[] paths)
        {
            if (paths == null || paths.Length == 0 || paths.Any(string.IsNullOrEmpty))
            {
                return null;
            }
            var iterator = FilesystemMountRegistry.get().values().iterator();
            while (iterator.hasNext())
            {
                var fs = (SessionFilesystem) iterator.next();
                if (fs.getStatus() == SessionFilesystem.State.closed || fs.getMountpoint() == null)
                {
                    continue;
                }
                var relatives = paths.Select(p => relative(fs.getMountpoint(), p)).ToList();
                if (relatives.Any(r => r == null))
                {
                    continue;
                }
                var home = Home(fs);
                var files = new List<Path>();
                var listings = new Dictionary<string, java.util.List>();
                for (var i = 0; i < paths.Length; i++)
                {
                    var file = toRemote(home, relatives[i], true);
                    var remote = IsDirectory(fs, paths[i], relatives[i], file, listings, out var listed) ? file : toRemote(home, relatives[i], false);
                    files.Add(listed != null ? remote.withAttributes(listed.attributes()) : remote);
                }
                return new Selection(fs, files, paths.Select(p => new Local(p)).ToList());
            }
            return null;
        }

        /// <summary>
        /// The mountpoint as Explorer names it ("X:\" for a drive letter).
        /// </summary>
        public static string name(Local mountpoint)
        {
            var letter = DiskLetterVolumeService.Letter(mountpoint);
            return letter.HasValue ? $"{letter.Value}:\\" : mountpoint.getAbsolute();
        }

        /// <summary>
        /// The part of the local path below the mountpoint, with '/' between names ("" for the
        /// mountpoint itself), or null when the path is not on the volume.
        /// </summary>
        public static string relative(Local mountpoint, string path)
        {
            var letter = DiskLetterVolumeService.Letter(mountpoint);
            string rest;
            if (letter.HasValue)
            {
                var match = Regex.Match(path, @"^([A-Za-z]):(?:[\\/](.*))?$");
                if (!match.Success || char.ToUpperInvariant(match.Groups[1].Value[0]) != letter.Value)
                {
                    return null;
                }
                rest = match.Groups[2].Value;
            }
            else
            {
                var root = mountpoint.getAbsolute().TrimEnd('\\', '/');
                if (!path.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                {
                    return null;
                }
                rest = path.Substring(root.Length);
                if (rest.Length > 0 && rest[0] != '\\' && rest[0] != '/')
                {
                    return null;
                }
            }
            return string.Join("/", rest.Split(new[] {'\\', '/'}, StringSplitOptions.RemoveEmptyEntries));
        }

        public static Path toRemote(Path home, string relative, bool directory)
        {
            var path = home;
            var names = relative.Split(new[] {'/'}, StringSplitOptions.RemoveEmptyEntries);
            for (var i = 0; i < names.Length; i++)
            {
                var type = i < names.Length - 1 || directory ? AbstractPath.Type.directory : AbstractPath.Type.file;
                path = new Path(path, names[i], java.util.EnumSet.of(type));
            }
            return path;
        }

        public static string toUrl(Host host, Path file)
        {
            var scheme = host.getProtocol()?.getScheme();
            var port = host.getPort() > 0 && host.getPort() != scheme?.getPort() ? $":{host.getPort()}" : string.Empty;
            var encoded = string.Join("/", file.getAbsolute().Split('/').Select(Uri.EscapeDataString));
            return $"{scheme?.name() ?? "file"}://{host.getHostname()}{port}{(encoded.StartsWith("/") ? encoded : "/" + encoded)}";
        }

        public static Path Home(SessionFilesystem fs)
        {
            if (fs.getFeature(typeof(ch.cyberduck.core.features.Home)) is ch.cyberduck.core.features.Home home)
            {
                var found = home.find();
                if (found != null)
                {
                    return found;
                }
            }
            var path = fs.getHost().getDefaultPath();
            return new Path(string.IsNullOrEmpty(path) ? "/" : path, java.util.EnumSet.of(AbstractPath.Type.directory));
        }

        /// <summary>
        /// Whether the selected path is a folder: the volume's root, a path ending in a separator,
        /// a folder on disk, else what the listing of its remote parent folder says. Unknown
        /// paths are taken as files. The entry found in that listing, with its attributes, is
        /// handed back; each folder is listed once for the whole selection.
        /// </summary>
        private static bool IsDirectory(SessionFilesystem fs, string local, string relative, Path remote,
            Dictionary<string, java.util.List> listings, out Path listed)
        {
            listed = relative.Length == 0 ? null : Listed(fs, remote, listings);
            if (relative.Length == 0 || local.EndsWith("\\") || local.EndsWith("/") || System.IO.Directory.Exists(local))
            {
                return true;
            }
            if (System.IO.File.Exists(local))
            {
                return false;
            }
            return listed?.isDirectory() ?? false;
        }

        private static Path Listed(SessionFilesystem fs, Path remote, Dictionary<string, java.util.List> listings)
        {
            var parent = remote.getParent().getAbsolute();
            if (!listings.TryGetValue(parent, out var children))
            {
                try
                {
                    children = (fs.getFeature(typeof(ch.cyberduck.core.features.Listing)) as ch.cyberduck.core.features.Listing)?.list(remote.getParent());
                }
                catch (ch.cyberduck.core.exception.BackgroundException)
                {
                    children = null;
                }
                listings[parent] = children;
            }
            var iterator = children?.iterator();
            while (iterator?.hasNext() ?? false)
            {
                if (iterator.next() is Path child && child.getName() == remote.getName())
                {
                    return child;
                }
            }
            return null;
        }
    }
}

namespace ch.iterate.mountainduck.notification
{
    public static class FilesystemNotification
    {
        public static string title(Host bookmark) => BookmarkNameProvider.toString(bookmark);

        public static string mounted(SessionFilesystem fs)
        {
            var text = LocaleFactory.localizedString("Filesystem mounted", "Disk");
            return fs.getMountpoint() == null ? text : $"{text} ({features.LocalPathMapper.name(fs.getMountpoint())})";
        }

        public static string unmounted(SessionFilesystem fs) => LocaleFactory.localizedString("Filesystem unmounted", "Disk");
    }
}

namespace ch.iterate.mountainduck.transfer
{
    /// <summary>
    /// Counts the operations running on a volume; the volume is busy while any runs.
    /// </summary>
    public sealed class TransferCounter
    {
        private int running;

        public bool increment() => Interlocked.Increment(ref running) == 1;

        public bool decrement() => Interlocked.Decrement(ref running) == 0;

        public int count() => Volatile.Read(ref running);
    }
}
