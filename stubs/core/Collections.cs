// Stand-in for the storage library's bookmark collections (ch.cyberduck.core.Collection and the host
// collections): a java-like list that tells its listeners of changes, and folders of bookmark files
// (one file per bookmark, in the stand-in's own format, see Parsing.cs) for bookmarks and history.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ch.cyberduck.core.exception;
using ch.cyberduck.core.preferences;
using org.apache.log4j;

namespace ch.cyberduck.core
{
    public interface CollectionListener
    {
        void collectionLoaded();

        void collectionItemAdded(object item);

        void collectionItemRemoved(object item);

        void collectionItemChanged(object item);
    }

    public class Collection : java.util.List, IEnumerable
    {
        private readonly List<object> items = new List<object>();
        private readonly List<CollectionListener> listeners = new List<CollectionListener>();

        public virtual object get(int index)
        {
            lock (items)
            {
                return items[index];
            }
        }

        public virtual object set(int index, object element)
        {
            object previous;
            lock (items)
            {
                previous = items[index];
                items[index] = element;
            }
            if (!ReferenceEquals(previous, element))
            {
                collectionItemRemoved(previous);
                collectionItemAdded(element);
            }
            return previous;
        }

        public int size()
        {
            lock (items)
            {
                return items.Count;
            }
        }

        public bool isEmpty() => size() == 0;

        public virtual bool add(object o)
        {
            lock (items)
            {
                items.Add(o);
            }
            collectionItemAdded(o);
            return true;
        }

        public virtual void add(int index, object element)
        {
            lock (items)
            {
                // An index outside the list is clamped to its ends in this stub.
                // java.util.ArrayList.add(int, Object) instead throws IndexOutOfBoundsException.
                items.Insert(Math.Max(0, Math.Min(index, items.Count)), element);
            }
            collectionItemAdded(element);
        }

        public bool contains(object o)
        {
            lock (items)
            {
                return items.Contains(o);
            }
        }

        public int indexOf(object o)
        {
            lock (items)
            {
                return items.IndexOf(o);
            }
        }

        public virtual bool remove(object o)
        {
            bool removed;
            lock (items)
            {
                removed = items.Remove(o);
            }
            if (removed)
            {
                collectionItemRemoved(o);
            }
            return removed;
        }

        public virtual object remove(int index)
        {
            object previous;
            lock (items)
            {
                previous = items[index];
                items.RemoveAt(index);
            }
            collectionItemRemoved(previous);
            return previous;
        }

        public virtual void clear()
        {
            foreach (var item in toArray())
            {
                remove(item);
            }
        }

        /// <summary>
        /// Walks a copy, so the collection may change while it is walked.
        /// </summary>
        public java.util.Iterator iterator() => new java.util.ArrayList(toArray()).iterator();

        public object[] toArray()
        {
            lock (items)
            {
                return items.ToArray();
            }
        }

        public IEnumerator GetEnumerator() => toArray().GetEnumerator();

        public void addListener(CollectionListener listener)
        {
            lock (listeners)
            {
                listeners.Add(listener);
            }
        }

        public void removeListener(CollectionListener listener)
        {
            lock (listeners)
            {
                listeners.Remove(listener);
            }
        }

        protected void replaceAll(IEnumerable<object> replacement)
        {
            lock (items)
            {
                items.Clear();
                items.AddRange(replacement);
            }
            collectionLoaded();
        }

        public virtual void collectionLoaded()
        {
            foreach (var listener in Listeners())
            {
                listener.collectionLoaded();
            }
        }

        public virtual void collectionItemAdded(object item)
        {
            foreach (var listener in Listeners())
            {
                listener.collectionItemAdded(item);
            }
        }

        public virtual void collectionItemRemoved(object item)
        {
            foreach (var listener in Listeners())
            {
                listener.collectionItemRemoved(item);
            }
        }

        public virtual void collectionItemChanged(object item)
        {
            foreach (var listener in Listeners())
            {
                listener.collectionItemChanged(item);
            }
        }

        private CollectionListener[] Listeners()
        {
            lock (listeners)
            {
                return listeners.ToArray();
            }
        }

        public override string ToString() => "[" + string.Join(", ", toArray()) + "]";
    }

    public abstract class AbstractHostCollection : Collection
    {
        /// <summary>
        /// Reads the bookmarks from where the collection keeps them, replacing what it holds.
        /// </summary>
        public abstract void load();

        public Host lookup(string uuid) => toArray().OfType<Host>().FirstOrDefault(h => h.getUuid() == uuid);
    }

    /// <summary>
    /// Bookmarks kept as one file each ("&lt;uuid&gt;.&lt;extension&gt;") in a folder. Adding an item writes
    /// its file, removing it deletes the file (unless another collection wrote it since), and
    /// collectionItemChanged writes it again.
    /// </summary>
    public class FolderBookmarkCollection : AbstractHostCollection
    {
        private static readonly Logger Log = Logger.getLogger(typeof(FolderBookmarkCollection).FullName);
        private static readonly object FavoritesLock = new object();
        private static FolderBookmarkCollection favorites;

        private readonly Local folder;
        private readonly string extension;

        // The time each file was last read or written here, by bookmark identifier. Another
        // collection over the same folder may write a file again; such a file is not deleted here.
        private readonly Dictionary<string, DateTime> written = new Dictionary<string, DateTime>();

        public static FolderBookmarkCollection favoritesCollection()
        {
            lock (FavoritesLock)
            {
                return favorites ?? (favorites = new FolderBookmarkCollection(
                    LocalFactory.get(SupportDirectoryFinderFactory.get().find(), "Bookmarks"), "duck"));
            }
        }

        public FolderBookmarkCollection(Local folder, string extension)
        {
            this.folder = folder;
            this.extension = string.IsNullOrEmpty(extension) ? "duck" : extension.TrimStart('.');
        }

        public Local getFile(Host bookmark) => LocalFactory.get(folder, $"{bookmark.getUuid()}.{extension}");

        public override void load()
        {
            var hosts = new List<object>();
            try
            {
                folder.mkdir();
                var files = new DirectoryInfo(folder.getAbsolute()).GetFiles("*." + extension)
                    .Where(f => string.Equals(f.Extension, "." + extension, StringComparison.OrdinalIgnoreCase));
                foreach (var file in Order(files))
                {
                    try
                    {
                        if (HostReaderFactory.get().read(LocalFactory.get(file.FullName)) is Host host)
                        {
                            // The file name is the identity of the bookmark in this folder.
                            host.setUuid(System.IO.Path.GetFileNameWithoutExtension(file.Name));
                            hosts.Add(host);
                            Written(host.getUuid(), file.LastWriteTimeUtc);
                        }
                    }
                    catch (Exception e) when (e is IOException || e is FormatException || e is AccessDeniedException)
                    {
                        Log.warn($"Failure reading bookmark {file.FullName}: {e.Message}");
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                throw new LocalAccessDeniedException($"Failure reading folder {folder.getAbsolute()}", e);
            }
            replaceAll(hosts);
        }

        protected virtual IEnumerable<FileInfo> Order(IEnumerable<FileInfo> files) =>
            files.OrderBy(f => f.CreationTimeUtc).ThenBy(f => f.Name, StringComparer.Ordinal);

        public override bool add(object o)
        {
            var host = Prepare(o);
            save(host);
            return base.add(host);
        }

        public override void add(int index, object element)
        {
            var host = Prepare(element);
            save(host);
            base.add(index, host);
        }

        public override object set(int index, object element)
        {
            var host = Prepare(element);
            var previous = base.set(index, host);
            if (previous is Host old && !ReferenceEquals(old, host) && old.getUuid() != host.getUuid())
            {
                delete(old);
            }
            save(host);
            return previous;
        }

        public override void collectionItemRemoved(object item)
        {
            if (item is Host host && lookup(host.getUuid()) == null)
            {
                delete(host);
            }
            base.collectionItemRemoved(item);
        }

        public override void collectionItemChanged(object item)
        {
            if (item is Host host && !contains(host))
            {
                // A bookmark edited before it was held here (a quick-connect host) joins the folder.
                add(host);
                return;
            }
            if (item is Host changed)
            {
                save(changed);
            }
            base.collectionItemChanged(item);
        }

        private void Written(string uuid, DateTime time)
        {
            lock (written)
            {
                written[uuid] = time;
            }
        }

        /// <summary>
        /// A bookmark sharing its identifier with another one held here is given a new identifier,
        /// so each keeps its own file.
        /// </summary>
        protected virtual Host Prepare(object o)
        {
            if (!(o is Host host))
            {
                throw new ArgumentException($"Not a bookmark: {o}");
            }
            var existing = lookup(host.getUuid());
            if (existing != null && !ReferenceEquals(existing, host))
            {
                host.setUuid(Guid.NewGuid().ToString());
            }
            return host;
        }

        protected void save(Host bookmark)
        {
            try
            {
                folder.mkdir();
                var file = getFile(bookmark);
                HostWriterFactory.get().write(bookmark, file);
                Written(bookmark.getUuid(), File.GetLastWriteTimeUtc(file.getAbsolute()));
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                Log.error($"Failure saving bookmark {bookmark}", e);
            }
        }

        protected void delete(Host bookmark)
        {
            var file = getFile(bookmark);
            DateTime known;
            bool recorded;
            lock (written)
            {
                recorded = written.TryGetValue(bookmark.getUuid(), out known);
                written.Remove(bookmark.getUuid());
            }
            try
            {
                if (recorded && File.Exists(file.getAbsolute()) && File.GetLastWriteTimeUtc(file.getAbsolute()) != known)
                {
                    Log.debug($"Keeping {file}, written again elsewhere");
                    return;
                }
                file.delete();
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                Log.error($"Failure deleting bookmark {bookmark}", e);
            }
        }
    }

    public class HistoryCollection : FolderBookmarkCollection
    {
        private static readonly object DefaultLock = new object();
        private static HistoryCollection instance;

        public static HistoryCollection defaultCollection()
        {
            lock (DefaultLock)
            {
                return instance ?? (instance = new HistoryCollection(
                    LocalFactory.get(SupportDirectoryFinderFactory.get().find(), "History")));
            }
        }

        public HistoryCollection(Local folder) : base(folder, "duck")
        {
        }

        protected override IEnumerable<FileInfo> Order(IEnumerable<FileInfo> files) =>
            files.OrderByDescending(f => f.LastWriteTimeUtc).ThenBy(f => f.Name, StringComparer.Ordinal);

        public override bool add(object o)
        {
            add(0, o);
            return true;
        }

        public override void add(int index, object element)
        {
            if (element is Host host)
            {
                var existing = lookup(host.getUuid());
                if (existing != null)
                {
                    // Its file is deleted here and written again below.
                    base.remove(existing);
                }
            }
            base.add(Math.Min(index, size()), element);
            var limit = Limit();
            while (size() > limit)
            {
                remove(size() - 1);
            }
        }

        protected override Host Prepare(object o) => o as Host ?? throw new ArgumentException($"Not a bookmark: {o}");

        private static int Limit()
        {
            try
            {
                var limit = PreferencesFactory.get().getInteger("history.size");
                return limit > 0 ? limit : 20;
            }
            catch (InvalidOperationException)
            {
                return 20;
            }
        }
    }
}
