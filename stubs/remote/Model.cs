// Stand-in for the storage library's remote model values (ch.cyberduck.core and its lifecycle,
// logging, kms and s3 packages): URLs of a file, access control lists, permission changes,
// versioning/lifecycle/logging settings, the container of a path and the listing cache.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace ch.cyberduck.core
{
    public class DescriptiveUrl
    {
        public static readonly DescriptiveUrl EMPTY = new DescriptiveUrl(null, Type.http, null);

        private readonly string url;
        private readonly Type type;
        private readonly string help;

        public DescriptiveUrl(string url) : this(url, Type.http)
        {
        }

        public DescriptiveUrl(string url, Type type) : this(url, type, null)
        {
        }

        public DescriptiveUrl(string url, Type type, string help)
        {
            this.url = url;
            this.type = type ?? Type.http;
            this.help = help;
        }

        public string getUrl() => url;

        public Type getType() => type;

        public string getHelp() => help ?? string.Empty;

        public override bool Equals(object obj) => obj is DescriptiveUrl other && other.url == url && other.type == type;

        public override int GetHashCode() => ((url ?? string.Empty) + "|" + type).GetHashCode();

        public override string ToString() => url ?? string.Empty;

        public sealed class Type : global::java.lang.Enum<Type>
        {
            public static readonly Type http = new Type("http");
            public static readonly Type authenticated = new Type("authenticated");
            public static readonly Type signed = new Type("signed");
            public static readonly Type provider = new Type("provider");
            public static readonly Type origin = new Type("origin");
            public static readonly Type cdn = new Type("cdn");
            public static readonly Type cname = new Type("cname");

            private Type(string identifier) : base(identifier)
            {
            }
        }
    }

    public class DescriptiveUrlBag : java.util.HashSet
    {
        public DescriptiveUrl find(DescriptiveUrl.Type type)
        {
            foreach (var item in items.ToList())
            {
                if (item is DescriptiveUrl url && url.getType() == type)
                {
                    return url;
                }
            }
            return DescriptiveUrl.EMPTY;
        }
    }

    public interface UrlProvider
    {
        DescriptiveUrlBag toUrl(Path file);
    }

    public class WebUrlProvider
    {
        private readonly Host host;

        public WebUrlProvider(Host host)
        {
            this.host = host;
        }

        public DescriptiveUrl toUrl()
        {
            var hostname = host?.getHostname();
            if (string.IsNullOrWhiteSpace(hostname))
            {
                return DescriptiveUrl.EMPTY;
            }
            return new DescriptiveUrl($"http://{hostname.Trim()}/", DescriptiveUrl.Type.http, "Web URL");
        }
    }

    /// <summary>
    /// Finds the container of a path on storages that keep files in top level containers (buckets):
    /// the first folder below the root.
    /// </summary>
    public class PathContainerService
    {
        public PathContainerService()
        {
        }

        public virtual bool isContainer(Path file) => file != null && !file.isRoot() && file.getAbsolute().LastIndexOf(AbstractPath.DELIMITER) == 0;

        public virtual Path getContainer(Path file)
        {
            if (file == null || file.isRoot())
            {
                return file;
            }
            if (isContainer(file))
            {
                return new Path(file.getAbsolute(), ContainerType(file));
            }
            var absolute = file.getAbsolute();
            var end = absolute.IndexOf(AbstractPath.DELIMITER, 1);
            return new Path(absolute.Substring(0, end), java.util.EnumSet.of(AbstractPath.Type.directory, AbstractPath.Type.volume));
        }

        /// <summary>
        /// The path of the file below its container, empty for a container or the root.
        /// </summary>
        public virtual string getKey(Path file)
        {
            if (file == null || file.isRoot() || isContainer(file))
            {
                return string.Empty;
            }
            var absolute = file.getAbsolute();
            return absolute.Substring(absolute.IndexOf(AbstractPath.DELIMITER, 1) + 1);
        }

        protected static java.util.EnumSet ContainerType(Path container)
        {
            var type = java.util.EnumSet.of(AbstractPath.Type.directory, AbstractPath.Type.volume);
            if (container.getType().contains(AbstractPath.Type.vault))
            {
                type.add(AbstractPath.Type.vault);
            }
            return type;
        }
    }

    public class Cache
    {
        /// <summary>
        /// Does nothing in this stub, so no directory listing is marked as stale, unlike the
        /// library's cache, which invalidates the cached listing of the given directory so that it
        /// is fetched again.
        /// </summary>
        public void invalidate(Path directory)
        {
        }

        /// <summary>
        /// Does nothing in this stub, so every cached listing is kept, unlike the library's cache,
        /// which drops all cached listings.
        /// </summary>
        public void clear()
        {
        }
    }

    /// <summary>
    /// Whether versioning of a container is on and whether deleting versions needs a second factor.
    /// </summary>
    public class VersioningConfiguration
    {
        private readonly bool enabled;
        private readonly bool multifactor;

        public VersioningConfiguration(bool enabled, bool multifactor)
        {
            this.enabled = enabled;
            this.multifactor = multifactor;
        }

        public bool isEnabled() => enabled;

        public bool isMultifactor() => multifactor;

        public override bool Equals(object obj) => obj is VersioningConfiguration other && other.enabled == enabled && other.multifactor == multifactor;

        public override int GetHashCode() => (enabled ? 1 : 0) | (multifactor ? 2 : 0);

        public override string ToString() => $"versioning {(enabled ? "on" : "off")}, multifactor delete {(multifactor ? "on" : "off")}";
    }

    /// <summary>
    /// A change of Unix permissions: for the owner, the group and others, each of read, write and
    /// execute is set (TRUE), cleared (FALSE) or left as each file has it (null).
    /// </summary>
    public class PermissionOverwrite
    {
        public Action user = new Action();
        public Action group = new Action();
        public Action other = new Action();

        public PermissionOverwrite()
        {
        }

        public PermissionOverwrite(Permission permission)
        {
            var mode = permission?.getMode() ?? 0;
            user.fromDigit((mode >> 6) & 7);
            group.fromDigit((mode >> 3) & 7);
            other.fromDigit(mode & 7);
        }

        /// <summary>
        /// Takes an octal mode such as "644" (a leading fourth digit is ignored). A position that is
        /// not an octal digit leaves its three bits unknown. Text of another length changes nothing.
        /// </summary>
        public PermissionOverwrite fromOctal(string octal)
        {
            var text = octal?.Trim();
            if (string.IsNullOrEmpty(text) || text.Length < 3 || text.Length > 4)
            {
                return this;
            }
            if (text.Length == 4)
            {
                text = text.Substring(1);
            }
            var actions = new[] {user, group, other};
            for (var i = 0; i < 3; i++)
            {
                var c = text[i];
                if (c >= '0' && c <= '7')
                {
                    actions[i].fromDigit(c - '0');
                }
                else
                {
                    actions[i].read = null;
                    actions[i].write = null;
                    actions[i].execute = null;
                }
            }
            return this;
        }

        /// <summary>
        /// The octal mode, with '?' where the bits of a position are not all known.
        /// </summary>
        public string getMode() => new string(new[] {user.toDigit(), group.toDigit(), other.toDigit()});

        public Permission resolve(Permission original)
        {
            var mode = original?.getMode() ?? 0;
            mode = other.apply(mode, 0);
            mode = group.apply(mode, 3);
            mode = user.apply(mode, 6);
            return new Permission(mode);
        }

        public override string ToString() => getMode();

        public class Action
        {
            public java.lang.Boolean read;
            public java.lang.Boolean write;
            public java.lang.Boolean execute;

            internal void fromDigit(int digit)
            {
                read = java.lang.Boolean.valueOf((digit & 4) != 0);
                write = java.lang.Boolean.valueOf((digit & 2) != 0);
                execute = java.lang.Boolean.valueOf((digit & 1) != 0);
            }

            internal char toDigit()
            {
                if (read == null || write == null || execute == null)
                {
                    return '?';
                }
                return (char) ('0' + (read.booleanValue() ? 4 : 0) + (write.booleanValue() ? 2 : 0) + (execute.booleanValue() ? 1 : 0));
            }

            internal int apply(int mode, int shift)
            {
                mode = Set(mode, read, 4 << shift);
                mode = Set(mode, write, 2 << shift);
                return Set(mode, execute, 1 << shift);
            }

            private static int Set(int mode, java.lang.Boolean value, int bit)
            {
                if (value == null)
                {
                    return mode;
                }
                return value.booleanValue() ? mode | bit : mode & ~bit;
            }

            public override string ToString() => toDigit().ToString();
        }
    }

    /// <summary>
    /// An access control list: each user with the set of roles granted to it. As a map it is keyed
    /// by user with a java.util.Set of roles; read as a list it gives one user and role pair per grant.
    /// Users are found by equality, not by hash, since the program renames them in place.
    /// </summary>
    public class Acl : java.util.Map, java.util.List, System.Collections.IEnumerable
    {
        private readonly List<KeyValuePair<User, java.util.Set>> entries = new List<KeyValuePair<User, java.util.Set>>();

        public Acl()
        {
        }

        public Acl(params UserAndRole[] grants)
        {
            addAll(grants);
        }

        public void addAll(params UserAndRole[] grants)
        {
            if (grants == null)
            {
                return;
            }
            lock (entries)
            {
                foreach (var grant in grants.Where(g => g?.getUser() != null))
                {
                    var index = IndexOfUser(grant.getUser());
                    java.util.Set roles;
                    if (index < 0)
                    {
                        roles = new java.util.HashSet();
                        entries.Add(new KeyValuePair<User, java.util.Set>(grant.getUser(), roles));
                    }
                    else
                    {
                        roles = entries[index].Value;
                    }
                    if (grant.getRole() != null)
                    {
                        roles.add(grant.getRole());
                    }
                }
            }
        }

        public java.util.List asList() => new java.util.ArrayList(Pairs());

        public Acl copy()
        {
            var copy = new Acl();
            foreach (var pair in Pairs())
            {
                copy.addAll(new UserAndRole(pair.getUser().copy(), pair.getRole() == null ? null : new Role(pair.getRole().getName())));
            }
            return copy;
        }

        private List<UserAndRole> Pairs()
        {
            lock (entries)
            {
                var pairs = new List<UserAndRole>();
                foreach (var entry in entries)
                {
                    var iterator = entry.Value.iterator();
                    while (iterator.hasNext())
                    {
                        pairs.Add(new UserAndRole(entry.Key, (Role) iterator.next()));
                    }
                }
                return pairs;
            }
        }

        private int IndexOfUser(object user) => entries.FindIndex(e => Equals(e.Key, user));

        public object get(object key)
        {
            lock (entries)
            {
                var index = IndexOfUser(key);
                return index < 0 ? null : entries[index].Value;
            }
        }

        public object put(object key, object value)
        {
            var user = (User) key;
            var roles = value as java.util.Set ?? new java.util.HashSet();
            lock (entries)
            {
                var index = IndexOfUser(user);
                if (index < 0)
                {
                    entries.Add(new KeyValuePair<User, java.util.Set>(user, roles));
                    return null;
                }
                var previous = entries[index].Value;
                entries[index] = new KeyValuePair<User, java.util.Set>(entries[index].Key, roles);
                return previous;
            }
        }

        public int size()
        {
            lock (entries)
            {
                return entries.Count;
            }
        }

        public java.util.Set keySet()
        {
            lock (entries)
            {
                return new java.util.HashSet(entries.Select(e => (object) e.Key).ToList());
            }
        }

        public java.util.Collection values()
        {
            lock (entries)
            {
                return new java.util.ArrayList(entries.Select(e => (object) e.Value).ToList());
            }
        }

        public java.util.Set entrySet()
        {
            lock (entries)
            {
                return new java.util.HashSet(entries.Select(e => (object) new java.util.HashMap.SimpleEntry(e.Key, e.Value)).ToList());
            }
        }

        public void clear()
        {
            lock (entries)
            {
                entries.Clear();
            }
        }

        public bool containsKey(object key)
        {
            lock (entries)
            {
                return IndexOfUser(key) >= 0;
            }
        }

        public bool remove(object key, object value)
        {
            lock (entries)
            {
                var index = IndexOfUser(key);
                if (index < 0 || !Equals(entries[index].Value, value))
                {
                    return false;
                }
                entries.RemoveAt(index);
                return true;
            }
        }

        object java.util.Map.remove(object key)
        {
            lock (entries)
            {
                var index = IndexOfUser(key);
                if (index < 0)
                {
                    return null;
                }
                var previous = entries[index].Value;
                entries.RemoveAt(index);
                return previous;
            }
        }

        int java.util.Collection.size() => Pairs().Count;

        bool java.util.Collection.isEmpty() => Pairs().Count == 0;

        bool java.util.Collection.add(object o)
        {
            addAll((UserAndRole) o);
            return true;
        }

        bool java.util.Collection.contains(object o) => Pairs().Contains(o);

        public java.util.Iterator iterator() => asList().iterator();

        bool java.util.Collection.remove(object o)
        {
            if (!(o is UserAndRole pair))
            {
                return false;
            }
            lock (entries)
            {
                var index = IndexOfUser(pair.getUser());
                if (index < 0 || !entries[index].Value.remove(pair.getRole()))
                {
                    return false;
                }
                if (entries[index].Value.isEmpty())
                {
                    entries.RemoveAt(index);
                }
                return true;
            }
        }

        object java.util.List.get(int index) => Pairs()[index];

        object java.util.List.set(int index, object element)
        {
            var previous = Pairs()[index];
            ((java.util.Collection) this).remove(previous);
            addAll((UserAndRole) element);
            return previous;
        }

        int java.util.List.indexOf(object o) => Pairs().IndexOf(o as UserAndRole);

        void java.util.List.add(int index, object element) => addAll((UserAndRole) element);

        object java.util.List.remove(int index)
        {
            var previous = Pairs()[index];
            ((java.util.Collection) this).remove(previous);
            return previous;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => Pairs().GetEnumerator();

        public override bool Equals(object obj)
        {
            if (!(obj is Acl other))
            {
                return false;
            }
            var mine = Pairs();
            var theirs = other.Pairs();
            return mine.Count == theirs.Count && mine.All(theirs.Contains);
        }

        public override int GetHashCode() => Pairs().Aggregate(0, (h, p) => h ^ p.GetHashCode());

        public override string ToString() => "[" + string.Join(", ", Pairs()) + "]";

        /// <summary>
        /// A grantee: its identifier (an account id, email address, group URI or domain) and a hint
        /// of what to enter for it.
        /// </summary>
        public class User
        {
            private string identifier;
            private readonly string placeholder;

            public User(string identifier, string placeholder)
            {
                this.identifier = identifier;
                this.placeholder = placeholder;
            }

            public void setIdentifier(string value) => identifier = value;

            public string getDisplayName() => identifier ?? string.Empty;

            public string getPlaceholder() => placeholder ?? string.Empty;

            internal User copy() => new User(identifier, placeholder);

            public override bool Equals(object obj) => obj is User other && other.identifier == identifier && other.placeholder == placeholder;

            public override int GetHashCode() => (identifier ?? string.Empty).GetHashCode();

            public override string ToString() => getDisplayName();
        }

        /// <summary>
        /// A permission granted, named as the storage names it (such as READ or FULL_CONTROL).
        /// </summary>
        public class Role
        {
            private string name;

            public Role(string name)
            {
                this.name = name;
            }

            public string getName() => name;

            public void setName(string value) => name = value;

            /// <summary>
            /// The name in words: "FULL_CONTROL" reads "Full Control".
            /// </summary>
            public string getDisplayName()
            {
                if (string.IsNullOrEmpty(name))
                {
                    return string.Empty;
                }
                var words = name.Split(new[] {'_', ' '}, StringSplitOptions.RemoveEmptyEntries)
                    .Select(w => w == "ACP" ? w : CultureInfo.InvariantCulture.TextInfo.ToTitleCase(w.ToLowerInvariant()));
                return string.Join(" ", words);
            }

            public override bool Equals(object obj) => obj is Role other && other.name == name;

            public override int GetHashCode() => (name ?? string.Empty).GetHashCode();

            public override string ToString() => name ?? string.Empty;
        }

        public class UserAndRole
        {
            private readonly User user;
            private readonly Role role;

            public UserAndRole(User user, Role role)
            {
                this.user = user;
                this.role = role;
            }

            public User getUser() => user;

            public Role getRole() => role;

            public override bool Equals(object obj) => obj is UserAndRole other && Equals(other.user, user) && Equals(other.role, role);

            public override int GetHashCode() => (user?.GetHashCode() ?? 0) * 31 + (role?.GetHashCode() ?? 0);

            public override string ToString() => $"{user}:{role}";
        }
    }
}

namespace ch.cyberduck.core.lifecycle
{
    /// <summary>
    /// The lifecycle rule of a container: after how many days files move to another storage class,
    /// and after how many days they are deleted (null: never).
    /// </summary>
    public class LifecycleConfiguration
    {
        private readonly java.lang.Integer transition;
        private readonly string storageClass;
        private readonly java.lang.Integer expiration;

        public LifecycleConfiguration(java.lang.Integer transition, string storageClass, java.lang.Integer expiration)
        {
            this.transition = transition;
            this.storageClass = storageClass;
            this.expiration = expiration;
        }

        public java.lang.Integer getTransition() => transition;

        public java.lang.Integer getExpiration() => expiration;

        public override bool Equals(object obj) => obj is LifecycleConfiguration other && Equals(other.transition, transition)
            && Equals(other.expiration, expiration) && (transition == null || other.storageClass == storageClass);

        public override int GetHashCode() => (transition?.GetHashCode() ?? 0) * 31 + (expiration?.GetHashCode() ?? 0);

        public override string ToString() => $"transition {transition?.ToString() ?? "never"} to {storageClass}, expiration {expiration?.ToString() ?? "never"}";
    }
}

namespace ch.cyberduck.core.logging
{
    /// <summary>
    /// Whether access to a container is logged and into which container, with the containers that
    /// may receive the logs.
    /// </summary>
    public class LoggingConfiguration
    {
        private readonly bool enabled;
        private readonly string loggingTarget;
        private java.util.List containers = new java.util.ArrayList();

        public LoggingConfiguration(bool enabled, string loggingTarget)
        {
            this.enabled = enabled;
            this.loggingTarget = loggingTarget;
        }

        public bool isEnabled() => enabled;

        public string getLoggingTarget() => loggingTarget;

        public java.util.List getContainers() => containers;

        public void setContainers(java.util.List value) => containers = value ?? new java.util.ArrayList();

        public override bool Equals(object obj) => obj is LoggingConfiguration other && other.enabled == enabled && other.loggingTarget == loggingTarget;

        public override int GetHashCode() => (loggingTarget ?? string.Empty).GetHashCode() ^ (enabled ? 1 : 0);

        public override string ToString() => enabled ? $"logging to {loggingTarget}" : "logging off";
    }
}

namespace ch.cyberduck.core.s3
{
    public static class S3EncryptionFeature
    {
        public static readonly features.Encryption.Algorithm SSE_AES256 = new features.Encryption.Algorithm("AES256", null);
    }
}

namespace ch.cyberduck.core.kms
{
    public static class KMSEncryptionFeature
    {
        public static readonly features.Encryption.Algorithm SSE_KMS_DEFAULT = new features.Encryption.Algorithm("aws:kms", null);
    }
}
