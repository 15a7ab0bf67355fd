// Stand-in for the storage library's local file abstraction (ch.cyberduck.core.Local) and its
// factory, over System.IO.
using System;
using System.IO;

namespace ch.cyberduck.core
{
    public class Local
    {
        private readonly string path;

        public Local(string path)
        {
            this.path = path;
        }

        public Local(string parent, string name) : this(System.IO.Path.Combine(parent, name))
        {
        }

        public Local(Local parent, string name) : this(parent.getAbsolute(), name)
        {
        }

        public string getAbsolute() => System.IO.Path.GetFullPath(path);

        public string getName() => System.IO.Path.GetFileName(path.TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar));

        public string getExtension() => System.IO.Path.GetExtension(path).TrimStart('.');

        public Local getParent() => new Local(System.IO.Path.GetDirectoryName(getAbsolute()) ?? getAbsolute());

        public bool exists() => File.Exists(path) || Directory.Exists(path);

        public bool isDirectory() => Directory.Exists(path);

        public void mkdir() => Directory.CreateDirectory(path);

        public void delete()
        {
            if (Directory.Exists(path))
            {
                Directory.Delete(path, true);
            }
            else if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        public void copy(Local target)
        {
            var directory = System.IO.Path.GetDirectoryName(target.getAbsolute());
            if (!string.IsNullOrEmpty(directory))
            {
                Directory.CreateDirectory(directory);
            }
            File.Copy(getAbsolute(), target.getAbsolute(), true);
        }

        public override bool Equals(object obj) => obj is Local other && string.Equals(other.getAbsolute(), getAbsolute(), StringComparison.OrdinalIgnoreCase);

        public override int GetHashCode() => getAbsolute().ToLowerInvariant().GetHashCode();

        public override string ToString() => getAbsolute();
    }

    public static class LocalFactory
    {
        public static Local get(string path) => new Local(path);

        public static Local get(string parent, string name) => new Local(parent, name);

        public static Local get(Local parent, string name) => new Local(parent, name);
    }
}
