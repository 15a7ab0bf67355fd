// Stand-in for the storage library's protocol features: each keeps its values in the session's
// in-memory server state (RemoteStore), per path or per container, so a value written is read back.
using System;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using ch.cyberduck.core.analytics;
using ch.cyberduck.core.cdn;
using ch.cyberduck.core.cdn.features;
using ch.cyberduck.core.exception;
using ch.cyberduck.core.features;
using ch.cyberduck.core.identity;

namespace ch.cyberduck.core
{
    internal abstract class MemoryFeature
    {
        protected MemoryFeature(MemorySession session)
        {
            Session = session;
        }

        protected MemorySession Session { get; }

        protected RemoteStore Store => Session.Store;

        protected Host Host => Session.getHost();

        protected Node Node(Path file) => Store.Node(file ?? throw new ArgumentNullException(nameof(file)));

        protected Path Container(Path file) => new PathContainerService().getContainer(file);

        /// <summary>
        /// The containers known on the server (folders at the root), by name.
        /// </summary>
        protected java.util.List Containers()
        {
            return new java.util.ArrayList(Store.Children("/").Where(n => n.Directory).Select(n => (object) Store.ToPath(n)).ToList());
        }

        protected static string RandomToken(int length)
        {
            const string alphabet = "abcdefghijkmnopqrstuvwxyzABCDEFGHJKLMNPQRSTUVWXYZ23456789";
            var bytes = new byte[length];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(bytes);
            }
            return new string(bytes.Select(b => alphabet[b % alphabet.Length]).ToArray());
        }
    }

    internal sealed class MemoryHome : MemoryFeature, Home
    {
        public MemoryHome(MemorySession session) : base(session)
        {
        }

        public Path find()
        {
            var path = Host.getDefaultPath();
            var home = new Path(string.IsNullOrWhiteSpace(path) ? "/" : path, java.util.EnumSet.of(AbstractPath.Type.directory));
            return Store.ToPath(Node(home));
        }
    }

    internal sealed class MemoryDirectory : MemoryFeature, Directory
    {
        public MemoryDirectory(MemorySession session) : base(session)
        {
        }

        public Path mkdir(Path folder, string region)
        {
            lock (Store.Sync)
            {
                var existing = Store.Find(folder.getAbsolute());
                if (existing != null && !existing.Directory)
                {
                    throw new AccessDeniedException($"Cannot create folder {folder.getName()}: a file of that name exists");
                }
                var node = Node(new Path(folder.getAbsolute(), java.util.EnumSet.of(AbstractPath.Type.directory)));
                node.Vault |= folder.getType().contains(AbstractPath.Type.vault);
                node.Modified = RemoteStore.Now();
                // A region is stored only when the folder is a container and a region is given,
                // and it is only written into the container's state for MemoryLocation to read
                // back. The S3 feature instead sends the region with the request that creates the
                // bucket.
                if (new PathContainerService().isContainer(folder) && !string.IsNullOrEmpty(region))
                {
                    Store.Container(folder).Region = region;
                }
                return Store.ToPath(node);
            }
        }
    }

    internal sealed class MemoryTouch : MemoryFeature, Touch
    {
        public MemoryTouch(MemorySession session) : base(session)
        {
        }

        public Path touch(Path file)
        {
            lock (Store.Sync)
            {
                var existing = Store.Find(file.getAbsolute());
                if (existing != null && existing.Directory)
                {
                    throw new AccessDeniedException($"Cannot create file {file.getName()}: a folder of that name exists");
                }
                var node = Node(new Path(file.getAbsolute(), java.util.EnumSet.of(AbstractPath.Type.file)));
                node.Modified = RemoteStore.Now();
                return Store.ToPath(node);
            }
        }
    }

    internal sealed class MemoryListing : MemoryFeature, Listing
    {
        public MemoryListing(MemorySession session) : base(session)
        {
        }

        public java.util.List list(Path directory)
        {
            lock (Store.Sync)
            {
                var node = Node(directory);
                if (!node.Directory)
                {
                    throw new NotfoundException($"{directory.getName()} is not a folder");
                }
                return new java.util.ArrayList(Store.Children(node.Absolute).Select(n => (object) Store.ToPath(n)).ToList());
            }
        }

        public PathAttributes find(Path file)
        {
            lock (Store.Sync)
            {
                return Node(file).Attributes();
            }
        }
    }

    internal sealed class MemoryUnixPermission : MemoryFeature, UnixPermission
    {
        public MemoryUnixPermission(MemorySession session) : base(session)
        {
        }

        public Permission getUnixPermission(Path file)
        {
            lock (Store.Sync)
            {
                return Node(file).Permission;
            }
        }

        public void setUnixPermission(Path file, Permission permission)
        {
            lock (Store.Sync)
            {
                Node(file).Permission = permission ?? Permission.EMPTY;
            }
            file.attributes()?.setPermission(permission);
        }
    }

    /// <summary>
    /// Access control lists of buckets and objects. A file first asked for is owned by the
    /// bookmark's user with full control.
    /// </summary>
    internal sealed class MemoryAclPermission : MemoryFeature, AclPermission
    {
        public MemoryAclPermission(MemorySession session) : base(session)
        {
        }

        private bool Google => Session.ProtocolType == Protocol.Type.googlestorage;

        private string OwnerRole => Google ? "OWNER" : "FULL_CONTROL";

        public Acl getPermission(Path file)
        {
            lock (Store.Sync)
            {
                var node = Node(file);
                if (node.Acl == null)
                {
                    // No server is asked for the list: on first read the stub makes an owner-only
                    // list for Store.Owner and keeps it on the node. The bucket storage features
                    // read the list from the server on every call.
                    node.Acl = new Acl(new Acl.UserAndRole(new Acl.User(Store.Owner, Google ? "Google Account Email Address" : "Canonical User ID"), new Acl.Role(OwnerRole)));
                }
                return node.Acl.copy();
            }
        }

        public void setPermission(Path file, Acl acl)
        {
            lock (Store.Sync)
            {
                Node(file).Acl = (acl ?? new Acl()).copy();
            }
        }

        public java.util.List getAvailableAclUsers()
        {
            var users = Google
                ? new[]
                {
                    new Acl.User(null, "Google Account Email Address"),
                    new Acl.User(null, "Google Group Email Address"),
                    new Acl.User(null, "Google Apps Domain"),
                    new Acl.User("allUsers", "All Users"),
                    new Acl.User("allAuthenticatedUsers", "All Authenticated Users")
                }
                : new[]
                {
                    new Acl.User(null, "Canonical User ID"),
                    new Acl.User(null, "Email Address"),
                    new Acl.User("http://acs.amazonaws.com/groups/global/AllUsers", "All Users"),
                    new Acl.User("http://acs.amazonaws.com/groups/global/AuthenticatedUsers", "All Authenticated Users")
                };
            return new java.util.ArrayList(users);
        }

        /// <summary>
        /// All roles for containers; the write role only when every file is a container.
        /// </summary>
        public java.util.List getAvailableAclRoles(java.util.List files)
        {
            var containerService = new PathContainerService();
            var onlyContainers = true;
            var iterator = files?.iterator();
            while (iterator != null && iterator.hasNext())
            {
                onlyContainers &= iterator.next() is Path file && containerService.isContainer(file);
            }
            var names = Google
                ? (onlyContainers ? new[] {"OWNER", "READER", "WRITER"} : new[] {"OWNER", "READER"})
                : (onlyContainers ? new[] {"FULL_CONTROL", "READ", "WRITE", "READ_ACP", "WRITE_ACP"} : new[] {"FULL_CONTROL", "READ", "READ_ACP", "WRITE_ACP"});
            return new java.util.ArrayList(names.Select(n => new Acl.Role(n)).ToList());
        }
    }

    internal sealed class MemoryHeaders : MemoryFeature, Headers
    {
        public MemoryHeaders(MemorySession session) : base(session)
        {
        }

        public java.util.Map getMetadata(Path file)
        {
            lock (Store.Sync)
            {
                var node = Node(file);
                if (node.Metadata == null)
                {
                    node.Metadata = new java.util.HashMap();
                    if (!node.Directory)
                    {
                        node.Metadata.put("Content-Type", "application/octet-stream");
                    }
                }
                return new java.util.HashMap(node.Metadata);
            }
        }

        public void setMetadata(Path file, java.util.Map metadata)
        {
            lock (Store.Sync)
            {
                Node(file).Metadata = new java.util.HashMap(metadata ?? new java.util.HashMap());
            }
        }
    }

    internal sealed class MemoryLocation : MemoryFeature, Location
    {
        public MemoryLocation(MemorySession session) : base(session)
        {
        }

        public Location.Name getLocation(Path file)
        {
            lock (Store.Sync)
            {
                var state = Store.Container(Container(file));
                // No request is made: without a stored region the answer falls back to the
                // bookmark's region, then the preference, then us-east-1. The S3 feature asks the
                // server for the bucket's location.
                var region = state.Region ?? Host.getRegion() ?? RemoteStore.Preference("s3.location", "us-east-1");
                return new Location.Name(region);
            }
        }
    }

    internal sealed class MemoryEncryption : MemoryFeature, Encryption
    {
        public MemoryEncryption(MemorySession session) : base(session)
        {
        }

        public Encryption.Algorithm getEncryption(Path file)
        {
            lock (Store.Sync)
            {
                return Node(file).Encryption ?? Encryption.Algorithm.fromString(RemoteStore.Preference("s3.encryption.algorithm", null));
            }
        }

        public void setEncryption(Path file, Encryption.Algorithm algorithm)
        {
            lock (Store.Sync)
            {
                Node(file).Encryption = algorithm ?? Encryption.Algorithm.NONE;
            }
        }

        public java.util.Set getKeys(Path container, LoginCallback prompt)
        {
            // The set is fixed, and the container and the prompt are not used. The S3 feature with
            // key management asks that service for the keys the account may use.
            var keys = new java.util.HashSet();
            keys.add(Encryption.Algorithm.NONE);
            keys.add(s3.S3EncryptionFeature.SSE_AES256);
            keys.add(kms.KMSEncryptionFeature.SSE_KMS_DEFAULT);
            return keys;
        }
    }

    internal sealed class MemoryRedundancy : MemoryFeature, Redundancy
    {
        public MemoryRedundancy(MemorySession session) : base(session)
        {
        }

        private string[] Classes => Session.ProtocolType == Protocol.Type.googlestorage
            ? new[] {"STANDARD", "NEARLINE", "COLDLINE", "ARCHIVE"}
            : new[] {"STANDARD", "STANDARD_IA", "ONEZONE_IA", "REDUCED_REDUNDANCY", "GLACIER"};

        public java.util.List getClasses() => new java.util.ArrayList(Classes);

        public string getClass(Path file)
        {
            lock (Store.Sync)
            {
                return Node(file).StorageClass ?? RemoteStore.Preference("s3.storage.class", Classes[0]);
            }
        }

        public void setClass(Path file, string redundancy)
        {
            if (!Classes.Contains(redundancy))
            {
                throw new BackgroundException("Cannot change storage class", $"Unknown storage class {redundancy}");
            }
            lock (Store.Sync)
            {
                Node(file).StorageClass = redundancy;
            }
        }
    }

    internal sealed class MemoryVersioning : MemoryFeature, Versioning
    {
        public MemoryVersioning(MemorySession session) : base(session)
        {
        }

        public VersioningConfiguration getConfiguration(Path container)
        {
            lock (Store.Sync)
            {
                return Store.Container(Container(container)).Versioning;
            }
        }

        public void setConfiguration(Path container, LoginCallback prompt, VersioningConfiguration configuration)
        {
            lock (Store.Sync)
            {
                // The prompt is not used here. The S3 feature uses it to ask for a multi-factor
                // code when changing versioning needs one.
                Store.Container(Container(container)).Versioning = configuration ?? new VersioningConfiguration(false, false);
            }
        }
    }

    internal sealed class MemoryLogging : MemoryFeature, Logging
    {
        public MemoryLogging(MemorySession session) : base(session)
        {
        }

        public logging.LoggingConfiguration getConfiguration(Path container)
        {
            lock (Store.Sync)
            {
                var state = Store.Container(Container(container)).Logging;
                var configuration = new logging.LoggingConfiguration(state.isEnabled(), state.getLoggingTarget());
                configuration.setContainers(Containers());
                return configuration;
            }
        }

        public void setConfiguration(Path container, logging.LoggingConfiguration configuration)
        {
            var bucket = Container(container);
            lock (Store.Sync)
            {
                var target = configuration?.getLoggingTarget();
                if (configuration != null && configuration.isEnabled() && string.IsNullOrEmpty(target))
                {
                    target = bucket.getName();
                }
                Store.Container(bucket).Logging = new logging.LoggingConfiguration(configuration?.isEnabled() ?? false, target);
            }
        }
    }

    internal sealed class MemoryLifecycle : MemoryFeature, Lifecycle
    {
        public MemoryLifecycle(MemorySession session) : base(session)
        {
        }

        public lifecycle.LifecycleConfiguration getConfiguration(Path container)
        {
            lock (Store.Sync)
            {
                return Store.Container(Container(container)).Lifecycle;
            }
        }

        public void setConfiguration(Path container, lifecycle.LifecycleConfiguration configuration)
        {
            var value = configuration ?? new lifecycle.LifecycleConfiguration(null, null, null);
            if ((value.getTransition() != null && value.getTransition().intValue() < 1) || (value.getExpiration() != null && value.getExpiration().intValue() < 1))
            {
                throw new BackgroundException("Cannot change lifecycle configuration", "Days must be at least 1");
            }
            lock (Store.Sync)
            {
                Store.Container(Container(container)).Lifecycle = value;
            }
        }
    }

    internal sealed class MemoryTransferAcceleration : MemoryFeature, TransferAcceleration
    {
        public MemoryTransferAcceleration(MemorySession session) : base(session)
        {
        }

        public bool getStatus(Path container)
        {
            lock (Store.Sync)
            {
                return Store.Container(Container(container)).Acceleration;
            }
        }

        public void setStatus(Path container, bool enabled)
        {
            lock (Store.Sync)
            {
                Store.Container(Container(container)).Acceleration = enabled;
            }
        }
    }

    /// <summary>
    /// URLs of a file on the bookmark's server: the web URL, the provider's own URL, and for
    /// bucket storages the authenticated and a signed URL valid for a day. Where the storage has
    /// a CDN, the distribution's URLs are added.
    /// </summary>
    internal class MemoryUrlProvider : MemoryFeature, UrlProvider
    {
        public MemoryUrlProvider(MemorySession session) : base(session)
        {
        }

        protected bool Buckets => Session.ProtocolType == Protocol.Type.s3 || Session.ProtocolType == Protocol.Type.googlestorage;

        public virtual DescriptiveUrlBag toUrl(Path file)
        {
            var bag = new DescriptiveUrlBag();
            if (file == null)
            {
                return bag;
            }
            var hostname = Hostname();
            var scheme = Host.getProtocol()?.getScheme();
            if (Buckets)
            {
                var containerService = new PathContainerService();
                var container = containerService.getContainer(file);
                var key = Encode(containerService.getKey(file));
                var web = file.isRoot() ? $"https://{hostname}/" : $"https://{Encode(container.getName())}.{hostname}/{key}";
                bag.add(new DescriptiveUrl(web, DescriptiveUrl.Type.http, "HTTP URL"));
                bag.add(new DescriptiveUrl($"https://{hostname}{Encode(file.getAbsolute())}", DescriptiveUrl.Type.authenticated, "Authenticated URL"));
                if (!file.isRoot())
                {
                    bag.add(Signed(file, TimeSpan.FromDays(1)));
                    bag.add(new DescriptiveUrl($"{scheme?.name() ?? "s3"}://{Encode(container.getName())}/{key}", DescriptiveUrl.Type.provider, "Provider URL"));
                }
            }
            else
            {
                var web = scheme == Scheme.https || scheme == Scheme.davs || scheme == Scheme.s3 ? "https" : "http";
                bag.add(new DescriptiveUrl($"{web}://{hostname}{Port()}{Encode(file.getAbsolute())}", DescriptiveUrl.Type.http, "HTTP URL"));
                bag.add(new DescriptiveUrl($"{scheme?.name() ?? "file"}://{hostname}{Port()}{Encode(file.getAbsolute())}", DescriptiveUrl.Type.provider, "Provider URL"));
            }
            if (Session.getFeature(typeof(DistributionConfiguration)) is DistributionConfiguration cdn && !ReferenceEquals(cdn, this))
            {
                var distribution = cdn.toUrl(file);
                foreach (var type in new[] {DescriptiveUrl.Type.origin, DescriptiveUrl.Type.cdn, DescriptiveUrl.Type.cname})
                {
                    var url = distribution.find(type);
                    if (!Equals(url, DescriptiveUrl.EMPTY))
                    {
                        bag.add(url);
                    }
                }
            }
            return bag;
        }

        /// <summary>
        /// A URL that grants access until it expires: the expiry and an HMAC of the path keyed
        /// with the bookmark's secret.
        /// </summary>
        public DescriptiveUrl Signed(Path file, TimeSpan validity)
        {
            // The query names and the string signed (method, expiry in Unix seconds, absolute
            // path) are this stub's own, not the service's signing scheme that S3 presigned URLs
            // follow. They only show the form of an expiring link.
            var containerService = new PathContainerService();
            var expires = DateTimeOffset.UtcNow.Add(validity);
            var seconds = expires.ToUnixTimeSeconds();
            var secret = Host.getCredentials()?.getPassword() ?? string.Empty;
            string signature;
            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(secret)))
            {
                var digest = hmac.ComputeHash(Encoding.UTF8.GetBytes($"GET\n{seconds}\n{file.getAbsolute()}"));
                signature = Uri.EscapeDataString(Convert.ToBase64String(digest));
            }
            var access = Uri.EscapeDataString(Host.getCredentials()?.getUsername() ?? string.Empty);
            var url = $"https://{Encode(containerService.getContainer(file).getName())}.{Hostname()}/{Encode(containerService.getKey(file))}"
                      + $"?AccessKey={access}&Expires={seconds}&Signature={signature}";
            return new DescriptiveUrl(url, DescriptiveUrl.Type.signed,
                $"Expires {expires.LocalDateTime.ToString("g", CultureInfo.CurrentCulture)}");
        }

        protected string Hostname() => string.IsNullOrWhiteSpace(Host.getHostname()) ? "localhost" : Host.getHostname().Trim();

        protected string Port()
        {
            var port = Host.getPort();
            var scheme = Host.getProtocol()?.getScheme();
            return port > 0 && port != (scheme?.getPort() ?? 0) ? ":" + port : string.Empty;
        }

        protected static string Encode(string path) => string.Join("/", (path ?? string.Empty).Split('/').Select(Uri.EscapeDataString));
    }

    /// <summary>
    /// CDN distributions per container and method, kept in the server state. A distribution gets
    /// its id and address when first enabled.
    /// </summary>
    internal sealed class MemoryDistributionConfiguration : MemoryUrlProvider, DistributionConfiguration
    {
        public MemoryDistributionConfiguration(MemorySession session) : base(session)
        {
        }

        public string getName(Distribution.Method method)
        {
            var t = Session.ProtocolType;
            if (t == Protocol.Type.s3)
            {
                return cloudfront.DistributionProviders.S3;
            }
            if (t == Protocol.Type.googlestorage)
            {
                return cloudfront.DistributionProviders.GoogleStorage;
            }
            return t == Protocol.Type.azure ? cloudfront.DistributionProviders.Azure : cloudfront.DistributionProviders.Swift;
        }

        public java.util.List getMethods(Path container)
        {
            var methods = Session.ProtocolType == Protocol.Type.s3
                ? new[] {Distribution.Method.download, Distribution.Method.streaming, Distribution.Method.custom, Distribution.Method.website}
                : new[] {Distribution.Method.download};
            return new java.util.ArrayList(methods);
        }

        public Distribution read(Path container, Distribution.Method method, LoginCallback prompt)
        {
            var bucket = Container(container);
            lock (Store.Sync)
            {
                var state = Store.Container(bucket).Distribution(method ?? Distribution.Method.download);
                var distribution = new Distribution(method ?? Distribution.Method.download, Origin(bucket), state.Enabled);
                distribution.setStatus(state.Enabled ? "Deployed" : state.Id == null ? "Not deployed" : "Disabled");
                distribution.setCNAMEs(state.Cnames.ToArray());
                distribution.setLogging(state.Logging);
                distribution.setLoggingContainer(state.LoggingContainer);
                distribution.setIndexDocument(state.IndexDocument);
                distribution.setInvalidationStatus(state.InvalidationStatus ?? "None");
                distribution.setContainers(Containers());
                return distribution;
            }
        }

        public void write(Path container, Distribution distribution, LoginCallback prompt)
        {
            if (distribution == null)
            {
                return;
            }
            var bucket = Container(container);
            lock (Store.Sync)
            {
                var state = Store.Container(bucket).Distribution(distribution.getMethod() ?? Distribution.Method.download);
                state.Enabled = distribution.isEnabled();
                if (state.Enabled && state.Id == null)
                {
                    // The id is made up locally when a distribution is first enabled and kept
                    // afterwards, even if it is disabled again. The CloudFront feature gets the id
                    // from the service when it creates the distribution.
                    state.Id = "E" + RandomToken(13).ToUpperInvariant();
                }
                state.Cnames = (distribution.getCNAMEs() ?? new string[0]).Where(c => !string.IsNullOrWhiteSpace(c)).Select(c => c.Trim()).ToArray();
                state.Logging = distribution.isLogging();
                state.LoggingContainer = distribution.isLogging() && string.IsNullOrEmpty(distribution.getLoggingContainer())
                    ? bucket.getName()
                    : distribution.getLoggingContainer();
                state.IndexDocument = string.IsNullOrWhiteSpace(distribution.getIndexDocument()) ? null : distribution.getIndexDocument();
            }
        }

        public object getFeature(Type type, Distribution.Method method)
        {
            if (type == typeof(Index))
            {
                return method != Distribution.Method.streaming ? new MemoryIndex(Session) : null;
            }
            if (type == typeof(Purge))
            {
                return method != Distribution.Method.streaming ? new MemoryPurge(Session) : null;
            }
            if (type == typeof(AnalyticsProvider) || type == typeof(IdentityConfiguration))
            {
                return Session.getFeature(type);
            }
            return null;
        }

        /// <summary>
        /// The origin URL of the file, and the CDN and CNAME URLs while a distribution of its
        /// container is enabled (the download method first).
        /// </summary>
        public override DescriptiveUrlBag toUrl(Path file)
        {
            var bag = new DescriptiveUrlBag();
            if (file == null)
            {
                return bag;
            }
            var containerService = new PathContainerService();
            var bucket = containerService.getContainer(file);
            var key = Encode(containerService.getKey(file));
            bag.add(new DescriptiveUrl($"https://{Origin(bucket)}/{key}", DescriptiveUrl.Type.origin, "Origin URL"));
            if (file.isRoot())
            {
                return bag;
            }
            lock (Store.Sync)
            {
                var states = Store.Container(bucket).Distributions;
                var enabled = Distribution.Method.values().Where(m => states.TryGetValue(m, out var s) && s.Enabled).ToList();
                if (enabled.Count > 0)
                {
                    var method = enabled[0];
                    var state = states[method];
                    bag.add(new DescriptiveUrl($"{Address(method, state)}/{key}", DescriptiveUrl.Type.cdn, $"{getName(method)} URL"));
                    if (state.Cnames.Length > 0)
                    {
                        bag.add(new DescriptiveUrl($"{method.getScheme()}://{state.Cnames[0]}/{key}", DescriptiveUrl.Type.cname, "CNAME URL"));
                    }
                }
            }
            return bag;
        }

        private string Origin(Path container)
        {
            var t = Session.ProtocolType;
            if (container == null || container.isRoot())
            {
                return Hostname();
            }
            return t == Protocol.Type.s3 || t == Protocol.Type.googlestorage
                ? $"{Encode(container.getName())}.{Hostname()}"
                : $"{Hostname()}/{Encode(container.getName())}";
        }

        private string Address(Distribution.Method method, DistributionState state) =>
            $"{(method ?? Distribution.Method.download).getScheme()}://{state.Id?.ToLowerInvariant()}.cdn.{Hostname()}";
    }

    internal sealed class MemoryIndex : MemoryFeature, Index
    {
        public MemoryIndex(MemorySession session) : base(session)
        {
        }

        public java.util.List getIndexes(Path container)
        {
            var bucket = Container(container);
            lock (Store.Sync)
            {
                Node(bucket);
                return new java.util.ArrayList(Store.Children(bucket.getAbsolute()).Where(n => !n.Directory).Select(n => (object) Store.ToPath(n)).ToList());
            }
        }
    }

    internal sealed class MemoryPurge : MemoryFeature, Purge
    {
        public MemoryPurge(MemorySession session) : base(session)
        {
        }

        public void invalidate(Path container, Distribution.Method method, java.util.List files, LoginCallback prompt)
        {
            var bucket = Container(container);
            lock (Store.Sync)
            {
                var state = Store.Container(bucket).Distribution(method ?? Distribution.Method.download);
                if (!state.Enabled)
                {
                    throw new BackgroundException("Cannot write CDN configuration", $"No distribution of {bucket.getName()} is enabled");
                }
                // Nothing is sent to a CDN: the files are only counted into the status text. For
                // example, two files give "2 files invalidated" followed by the local time. The
                // CloudFront feature posts an invalidation request for the paths.
                state.InvalidationStatus = $"{files?.size() ?? 0} files invalidated {DateTime.Now.ToString("g", CultureInfo.CurrentCulture)}";
            }
        }
    }

    /// <summary>
    /// A log analytics service reached through a setup page that receives the container and the
    /// access key of the user made for it.
    /// </summary>
    internal sealed class MemoryAnalyticsProvider : AnalyticsProvider
    {
        public string getName() => "qloudstat";

        public DescriptiveUrl getSetup(string hostname, Scheme method, Path container, Credentials credentials)
        {
            if (credentials == null || container == null)
            {
                return DescriptiveUrl.EMPTY;
            }
            var setup = $"{method?.name() ?? "https"}://{hostname}/{container.getName()}\n{credentials.getUsername()}";
            var encoded = Uri.EscapeDataString(Convert.ToBase64String(Encoding.UTF8.GetBytes(setup)));
            var page = RemoteStore.Preference("analytics.provider.qloudstat.setup", "https://qloudstat.com/configuration/add");
            return new DescriptiveUrl($"{page}?setup={encoded}", DescriptiveUrl.Type.http, "Analytics setup");
        }
    }

    internal sealed class MemoryIdentityConfiguration : MemoryFeature, IdentityConfiguration
    {
        public MemoryIdentityConfiguration(MemorySession session) : base(session)
        {
        }

        public Credentials getCredentials(string username)
        {
            lock (Store.Sync)
            {
                return username != null && Store.Identities.TryGetValue(username, out var credentials) ? new Credentials(credentials) : null;
            }
        }

        public void create(string username, string policy, LoginCallback prompt)
        {
            if (string.IsNullOrEmpty(username))
            {
                throw new BackgroundException("Cannot create user", "No user name");
            }
            lock (Store.Sync)
            {
                if (!Store.Identities.ContainsKey(username))
                {
                    // The policy and the prompt are not used, and the key pair is random and
                    // exists only in this store. The identity service of the storage creates the
                    // user, attaches the policy and issues the access key.
                    Store.Identities[username] = new Credentials("AK" + RandomToken(18).ToUpperInvariant(), RandomToken(40));
                }
            }
        }

        public void delete(string username, LoginCallback prompt)
        {
            lock (Store.Sync)
            {
                if (username != null)
                {
                    Store.Identities.Remove(username);
                }
            }
        }
    }

    /// <summary>
    /// Shares as plain links: a signed URL valid for a week on bucket storages, else a link with
    /// a random token; upload shares only for folders.
    /// </summary>
    internal class MemoryShare : MemoryFeature, Share
    {
        public MemoryShare(MemorySession session) : base(session)
        {
        }

        public virtual DescriptiveUrl toDownloadUrl(Path file, object options, PasswordCallback callback)
        {
            Node(file);
            var t = Session.ProtocolType;
            if (t == Protocol.Type.s3 || t == Protocol.Type.googlestorage)
            {
                return new MemoryUrlProvider(Session).Signed(file, TimeSpan.FromDays(7));
            }
            return new DescriptiveUrl($"https://{Hostname()}/s/{RandomToken(12)}", DescriptiveUrl.Type.http, $"Share link to {file.getName()}");
        }

        public virtual DescriptiveUrl toUploadUrl(Path folder, object options, PasswordCallback callback)
        {
            if (!Node(folder).Directory)
            {
                throw new BackgroundException("Cannot create upload share", $"{folder.getName()} is not a folder");
            }
            return new DescriptiveUrl($"https://{Hostname()}/upload/{RandomToken(12)}", DescriptiveUrl.Type.http, $"Upload into {folder.getName()}");
        }

        protected string Hostname() => string.IsNullOrWhiteSpace(Host.getHostname()) ? "localhost" : Host.getHostname().Trim();
    }
}
