// Stand-in for the storage library's remote path (ch.cyberduck.core.Path) and its attributes.
using System;

namespace ch.cyberduck.core
{
    public abstract class AbstractPath
    {
        public const char DELIMITER = '/';

        public sealed class Type
        {
            public static readonly Type directory = new Type("directory");
            public static readonly Type file = new Type("file");
            public static readonly Type symboliclink = new Type("symboliclink");
            public static readonly Type volume = new Type("volume");
            public static readonly Type vault = new Type("vault");

            private readonly string name;

            private Type(string name)
            {
                this.name = name;
            }

            public override string ToString() => name;
        }
    }

    public class Path : AbstractPath, IComparable
    {
        private readonly string absolute;
        private readonly java.util.EnumSet type;
        private PathAttributes pathAttributes = new PathAttributes();

        public Path(string absolute, java.util.EnumSet type)
        {
            this.absolute = Normalize(absolute);
            this.type = type ?? java.util.EnumSet.of(Type.file);
        }

        public Path(Path parent, string name, java.util.EnumSet type)
            : this(parent.isRoot() ? DELIMITER + name : parent.getAbsolute() + DELIMITER + name, type)
        {
        }

        private static string Normalize(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return DELIMITER.ToString();
            }
            var segments = path.Replace('\\', DELIMITER).Split(new[] {DELIMITER}, StringSplitOptions.RemoveEmptyEntries);
            return DELIMITER + string.Join(DELIMITER.ToString(), segments);
        }

        public string getAbsolute() => absolute;

        public string getName() => isRoot() ? DELIMITER.ToString() : absolute.Substring(absolute.LastIndexOf(DELIMITER) + 1);

        public string getExtension()
        {
            var name = getName();
            var index = name.LastIndexOf('.');
            return index > 0 ? name.Substring(index + 1) : string.Empty;
        }

        public java.util.EnumSet getType() => type;

        public bool isRoot() => absolute == DELIMITER.ToString();

        public bool isDirectory() => type.contains(Type.directory);

        public bool isFile() => type.contains(Type.file);

        public bool isSymbolicLink() => type.contains(Type.symboliclink);

        public Path getParent()
        {
            if (isRoot())
            {
                return this;
            }
            var index = absolute.LastIndexOf(DELIMITER);
            // Builds a fresh directory Path from the text before the last delimiter, with new
            // empty attributes, so "/a/b" gives "/a" and "/a" gives "/"; the library's Path
            // instead returns the parent object it was constructed with, keeping that object's
            // attributes and type.
            return new Path(index == 0 ? DELIMITER.ToString() : absolute.Substring(0, index), java.util.EnumSet.of(Type.directory));
        }

        public bool isChild(Path directory)
        {
            if (directory == null || Equals(directory) || directory.isFile())
            {
                return false;
            }
            return directory.isRoot() || absolute.StartsWith(directory.getAbsolute() + DELIMITER, StringComparison.Ordinal);
        }

        public PathAttributes attributes() => pathAttributes;

        public Path withAttributes(PathAttributes value)
        {
            pathAttributes = value;
            return this;
        }

        public override bool Equals(object obj) => obj is Path other && other.absolute == absolute && other.isDirectory() == isDirectory();

        public override int GetHashCode() => absolute.GetHashCode();

        public int CompareTo(object obj) => string.Compare(absolute, (obj as Path)?.absolute, StringComparison.Ordinal);

        public override string ToString() => absolute;
    }
}

namespace ch.cyberduck.core
{
    public class PathAttributes
    {
        private Permission permission = Permission.EMPTY;
        private string owner;
        private string group;
        private io.Checksum checksum = io.Checksum.NONE;
        private long size = -1;
        private long creationDate = -1;
        private long modificationDate = -1;

        public Permission getPermission() => permission;

        public void setPermission(Permission value) => permission = value ?? Permission.EMPTY;

        public string getOwner() => owner;

        public void setOwner(string value) => owner = value;

        public string getGroup() => group;

        public void setGroup(string value) => group = value;

        public io.Checksum getChecksum() => checksum;

        public long getSize() => size;

        public void setSize(long value) => size = value;

        public long getCreationDate() => creationDate;

        public void setCreationDate(long value) => creationDate = value;

        public long getModificationDate() => modificationDate;

        public void setModificationDate(long value) => modificationDate = value;
    }

    /// <summary>
    /// Unix permission bits of a file, written and read as an octal mode such as "644".
    /// </summary>
    public class Permission
    {
        public static readonly Permission EMPTY = new Permission(0);

        private readonly int mode;

        public Permission(int mode)
        {
            this.mode = mode;
        }

        public Permission(string octal) : this(Convert.ToInt32(string.IsNullOrEmpty(octal) ? "0" : octal, 8))
        {
        }

        public int getMode() => mode;

        public string getOctal() => Convert.ToString(mode & 0xFFF, 8);

        public bool isExecutable() => (mode & 0x49) != 0;

        public override bool Equals(object obj) => obj is Permission other && other.mode == mode;

        public override int GetHashCode() => mode;

        public override string ToString() => getOctal();
    }
}

namespace ch.cyberduck.core.io
{
    public class Checksum
    {
        public static readonly Checksum NONE = new Checksum(null);

        public readonly string hash;

        public Checksum(string hash)
        {
            this.hash = hash;
        }

        public override string ToString() => hash;
    }
}
