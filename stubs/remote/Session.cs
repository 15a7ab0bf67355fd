// Stand-in for the storage library's protocol sessions (ch.cyberduck.core.SessionFactory): servers
// are not rebuilt and no network is used. A session keeps the files it learns of and each
// feature's settings in memory, per path; sessions to the same server share that state.
using System;
using System.Collections.Generic;
using System.Linq;
using ch.cyberduck.core.features;

namespace ch.cyberduck.core
{
    /// <summary>
    /// SessionFactory.create first refuses a configurable host name that Uri.CheckHostName cannot
    /// classify. It then hands bookmarks of the dracoon protocol type to SDSSession and every other
    /// bookmark to MemorySession. TypeOf turns a protocol whose type throws ArgumentException into
    /// null, so such a session gets none of the protocol-gated features. MemorySession builds each
    /// feature on first request under a lock and caches the result, null included, so repeat calls
    /// give the same object. Every feature works on the RemoteStore shared by protocol identifier,
    /// provider, lower-cased host, port and user name, whose Node call creates missing parent
    /// folders before the path so that Children finds them.
    /// </summary>
    public static class SessionFactory
    {
        /// <summary>
        /// A new session to the bookmark's server: an SDSSession for that protocol, else a
        /// MemorySession offering the features of the bookmark's protocol. A server name that
        /// can't be one is refused.
        /// </summary>
        public static Session create(Host host)
        {
            if ((host?.getProtocol()?.isHostnameConfigurable() ?? false) && Uri.CheckHostName(host.getHostname()) == UriHostNameType.Unknown)
            {
                throw new exception.ConnectionRefusedException($"{host.getHostname()} is not a valid server name.", null);
            }
            if (TypeOf(host) == Protocol.Type.dracoon)
            {
                return new sds.SDSSession(host);
            }
            return new MemorySession(host);
        }

        internal static Protocol.Type TypeOf(Host host)
        {
            try
            {
                return host?.getProtocol()?.getType();
            }
            catch (ArgumentException)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// A session whose server is kept in memory. getFeature returns the features the protocol
    /// offers (the same object for the same type), else null.
    /// </summary>
    public class MemorySession : Session
    {
        private static readonly Protocol.Type[] UnixTypes = {Protocol.Type.sftp, Protocol.Type.ftp, Protocol.Type.file};
        private static readonly Protocol.Type[] AclTypes = {Protocol.Type.s3, Protocol.Type.googlestorage};
        private static readonly Protocol.Type[] HeaderTypes = {Protocol.Type.s3, Protocol.Type.googlestorage, Protocol.Type.swift, Protocol.Type.azure};
        private static readonly Protocol.Type[] BucketTypes = {Protocol.Type.s3, Protocol.Type.googlestorage};
        private static readonly Protocol.Type[] CdnTypes = {Protocol.Type.s3, Protocol.Type.googlestorage, Protocol.Type.swift, Protocol.Type.azure};

        private readonly Dictionary<Type, object> features = new Dictionary<Type, object>();

        public MemorySession(Host host) : base(host)
        {
            Store = RemoteStore.forHost(host);
        }

        internal RemoteStore Store { get; }

        internal Protocol.Type ProtocolType => SessionFactory.TypeOf(getHost());

        public override object getFeature(Type type)
        {
            if (type == null)
            {
                return null;
            }
            lock (features)
            {
                if (!features.TryGetValue(type, out var feature))
                {
                    feature = createFeature(type);
                    features[type] = feature;
                }
                return feature;
            }
        }

        protected virtual object createFeature(Type type)
        {
            var t = ProtocolType;
            bool Is(Protocol.Type[] types) => t != null && types.Contains(t);
            if (type == typeof(Home))
            {
                return new MemoryHome(this);
            }
            if (type == typeof(Directory))
            {
                return new MemoryDirectory(this);
            }
            if (type == typeof(Touch))
            {
                return new MemoryTouch(this);
            }
            if (type == typeof(Listing))
            {
                return new MemoryListing(this);
            }
            if (type == typeof(UrlProvider))
            {
                return new MemoryUrlProvider(this);
            }
            if (type == typeof(Share))
            {
                return new MemoryShare(this);
            }
            if (type == typeof(UnixPermission))
            {
                return Is(UnixTypes) ? new MemoryUnixPermission(this) : null;
            }
            if (type == typeof(AclPermission))
            {
                return Is(AclTypes) ? new MemoryAclPermission(this) : null;
            }
            if (type == typeof(Headers))
            {
                return Is(HeaderTypes) ? new MemoryHeaders(this) : null;
            }
            if (type == typeof(Location))
            {
                return Is(BucketTypes) ? new MemoryLocation(this) : null;
            }
            if (type == typeof(Encryption))
            {
                return Is(BucketTypes) ? new MemoryEncryption(this) : null;
            }
            if (type == typeof(Redundancy))
            {
                return Is(BucketTypes) ? new MemoryRedundancy(this) : null;
            }
            if (type == typeof(Versioning))
            {
                return Is(BucketTypes) ? new MemoryVersioning(this) : null;
            }
            if (type == typeof(Logging))
            {
                return Is(BucketTypes) ? new MemoryLogging(this) : null;
            }
            if (type == typeof(Lifecycle))
            {
                return Is(BucketTypes) ? new MemoryLifecycle(this) : null;
            }
            if (type == typeof(TransferAcceleration))
            {
                return t == Protocol.Type.s3 ? new MemoryTransferAcceleration(this) : null;
            }
            if (type == typeof(cdn.DistributionConfiguration))
            {
                return Is(CdnTypes) ? new MemoryDistributionConfiguration(this) : null;
            }
            if (type == typeof(analytics.AnalyticsProvider))
            {
                return Is(CdnTypes) ? new MemoryAnalyticsProvider() : null;
            }
            if (type == typeof(identity.IdentityConfiguration))
            {
                return Is(CdnTypes) ? new MemoryIdentityConfiguration(this) : null;
            }
            return null;
        }

        public override string ToString() => $"Session to {BookmarkNameProvider.toString(getHost())}";
    }

    /// <summary>
    /// What the server of a bookmark holds: the files and folders known (each with its
    /// permission, ACL, metadata, encryption and storage class), per container the bucket
    /// settings and CDN distributions, and users made for other services.
    /// </summary>
    internal sealed class RemoteStore
    {
        private static readonly Dictionary<string, RemoteStore> Stores = new Dictionary<string, RemoteStore>();

        private readonly SortedDictionary<string, Node> nodes = new SortedDictionary<string, Node>(StringComparer.Ordinal);
        private readonly Dictionary<string, ContainerState> containers = new Dictionary<string, ContainerState>(StringComparer.Ordinal);
        private readonly string owner;

        private RemoteStore(Host host)
        {
            var username = host?.getCredentials()?.getUsername();
            owner = string.IsNullOrWhiteSpace(username) ? "owner" : username;
            nodes["/"] = new Node("/", true, owner, 0);
        }

        public object Sync { get; } = new object();

        public Dictionary<string, Credentials> Identities { get; } = new Dictionary<string, Credentials>();

        public Dictionary<string, string> Settings { get; } = new Dictionary<string, string>();

        public string Owner => owner;

        /// <summary>
        /// The state of the server the bookmark names; one for all sessions to the same protocol,
        /// host, port and user.
        /// </summary>
        public static RemoteStore forHost(Host host)
        {
            var key = string.Join("|", host?.getProtocol()?.getIdentifier(), host?.getProtocol()?.getProvider(),
                host?.getHostname()?.ToLowerInvariant(), host?.getPort(), host?.getCredentials()?.getUsername());
            lock (Stores)
            {
                if (!Stores.TryGetValue(key, out var store))
                {
                    Stores[key] = store = new RemoteStore(host);
                }
                return store;
            }
        }

        /// <summary>
        /// The node of the path, made (with its parent folders) when first seen. A file first
        /// seen takes the size and dates its attributes carry.
        /// </summary>
        public Node Node(Path file)
        {
            lock (Sync)
            {
                var absolute = file.getAbsolute();
                if (nodes.TryGetValue(absolute, out var node))
                {
                    return node;
                }
                if (!file.isRoot())
                {
                    Node(file.getParent());
                }
                var attributes = file.attributes();
                node = new Node(absolute, !file.isFile(), owner, Math.Max(0, attributes?.getSize() ?? 0));
                if (attributes != null && attributes.getModificationDate() > 0)
                {
                    node.Modified = attributes.getModificationDate();
                }
                if (attributes != null && attributes.getCreationDate() > 0)
                {
                    node.Created = attributes.getCreationDate();
                }
                node.Vault = file.getType().contains(AbstractPath.Type.vault);
                nodes[absolute] = node;
                return node;
            }
        }

        public Node Find(string absolute)
        {
            lock (Sync)
            {
                return nodes.TryGetValue(absolute, out var node) ? node : null;
            }
        }

        /// <summary>
        /// The nodes directly inside the folder, by name.
        /// </summary>
        public List<Node> Children(string directory)
        {
            var prefix = directory == "/" ? "/" : directory + "/";
            lock (Sync)
            {
                return nodes.Values.Where(n => n.Absolute != "/" && n.Absolute.StartsWith(prefix, StringComparison.Ordinal)
                                               && n.Absolute.IndexOf('/', prefix.Length) < 0).ToList();
            }
        }

        public ContainerState Container(Path container)
        {
            lock (Sync)
            {
                Node(container);
                var absolute = container.getAbsolute();
                if (!containers.TryGetValue(absolute, out var state))
                {
                    containers[absolute] = state = new ContainerState();
                }
                return state;
            }
        }

        public Path ToPath(Node node)
        {
            lock (Sync)
            {
                var type = java.util.EnumSet.of(node.Directory ? AbstractPath.Type.directory : AbstractPath.Type.file);
                if (node.Vault)
                {
                    type.add(AbstractPath.Type.vault);
                }
                return new Path(node.Absolute, type).withAttributes(node.Attributes());
            }
        }

        public static long Now() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

        /// <summary>
        /// A preference of the program, or the fallback when none is set (or no preferences are).
        /// </summary>
        public static string Preference(string key, string fallback)
        {
            try
            {
                var value = preferences.PreferencesFactory.get().getProperty(key);
                return string.IsNullOrEmpty(value) ? fallback : value;
            }
            catch (InvalidOperationException)
            {
                return fallback;
            }
        }
    }

    internal sealed class Node
    {
        public Node(string absolute, bool directory, string owner, long size)
        {
            Absolute = absolute;
            Directory = directory;
            Owner = owner;
            Group = owner;
            Size = directory ? 0 : size;
            Created = Modified = RemoteStore.Now();
            Permission = new Permission(directory ? Convert.ToInt32("755", 8) : Convert.ToInt32("644", 8));
        }

        public string Absolute { get; }

        public bool Directory { get; }

        public bool Vault { get; set; }

        public long Size { get; set; }

        public long Created { get; set; }

        public long Modified { get; set; }

        public Permission Permission { get; set; }

        public string Owner { get; set; }

        public string Group { get; set; }

        public Acl Acl { get; set; }

        public java.util.Map Metadata { get; set; }

        public Encryption.Algorithm Encryption { get; set; }

        public string StorageClass { get; set; }

        public PathAttributes Attributes()
        {
            var attributes = new PathAttributes();
            attributes.setSize(Size);
            attributes.setCreationDate(Created);
            attributes.setModificationDate(Modified);
            attributes.setPermission(Permission);
            attributes.setOwner(Owner);
            attributes.setGroup(Group);
            return attributes;
        }
    }

    internal sealed class ContainerState
    {
        public string Region { get; set; }

        public VersioningConfiguration Versioning { get; set; } = new VersioningConfiguration(false, false);

        public logging.LoggingConfiguration Logging { get; set; } = new logging.LoggingConfiguration(false, null);

        public lifecycle.LifecycleConfiguration Lifecycle { get; set; } = new lifecycle.LifecycleConfiguration(null, null, null);

        public bool Acceleration { get; set; }

        public Dictionary<cdn.Distribution.Method, DistributionState> Distributions { get; } = new Dictionary<cdn.Distribution.Method, DistributionState>();

        public DistributionState Distribution(cdn.Distribution.Method method)
        {
            if (!Distributions.TryGetValue(method, out var state))
            {
                Distributions[method] = state = new DistributionState();
            }
            return state;
        }
    }

    internal sealed class DistributionState
    {
        public bool Enabled { get; set; }

        public string Id { get; set; }

        public string[] Cnames { get; set; } = new string[0];

        public bool Logging { get; set; }

        public string LoggingContainer { get; set; }

        public string IndexDocument { get; set; }

        public string InvalidationStatus { get; set; }
    }

    internal sealed class ShareRecord
    {
        public string Token { get; set; }

        public bool Upload { get; set; }

        public string Password { get; set; }

        public DateTimeOffset? Expires { get; set; }

        public int? MaxUses { get; set; }

        public string[] MailRecipients { get; set; } = new string[0];
    }
}
