// Stand-in for the storage library's workers (ch.cyberduck.core.worker and the share workers):
// each reads or writes a feature of the session it runs on, for the files given, and returns
// what the program reads back (a merged value, a Boolean for writes, the share's URL).
using System;
using System.Collections.Generic;
using System.Linq;
using ch.cyberduck.core.cdn;
using ch.cyberduck.core.exception;
using ch.cyberduck.core.features;
using ch.cyberduck.core.worker;

namespace ch.cyberduck.core.worker
{
    /// <summary>
    /// Workers gives the other workers their shared steps. Feature throws BackgroundException when
    /// the session lacks the feature, Files keeps only Path items, Containers lists each container
    /// once in first-seen order, and Descendants walks the Listing depth-first. The read workers
    /// merge what they find across the files. Most write workers return FALSE when given nothing to
    /// write and TRUE after writing. Apply checks cancellation before each file and each
    /// descendant, posts the formatted activity message and recurses into a folder only when the
    /// callback agrees. The container workers write once per distinct container, and the purge
    /// worker groups files by container. CalculateSizeWorker recurses through listings, skips
    /// folders when there is no Listing and passes the running total to update after each file.
    /// </summary>
    internal static class Workers
    {
        /// <summary>
        /// The feature of the session, or a failure naming what the server does not support.
        /// </summary>
        public static T Feature<T>(Session session) where T : class
        {
            if (session?.getFeature(typeof(T)) is T feature)
            {
                return feature;
            }
            throw new BackgroundException("Unsupported", $"{typeof(T).Name} is not supported by {BookmarkNameProvider.toString(session?.getHost())}");
        }

        public static List<Path> Files(java.util.List files)
        {
            var result = new List<Path>();
            var iterator = files?.iterator();
            while (iterator != null && iterator.hasNext())
            {
                if (iterator.next() is Path file)
                {
                    result.Add(file);
                }
            }
            return result;
        }

        /// <summary>
        /// The containers of the files, each once, in order.
        /// </summary>
        public static List<Path> Containers(java.util.List files)
        {
            var service = new PathContainerService();
            return Files(files).Select(service.getContainer).Distinct().ToList();
        }

        /// <summary>
        /// Everything below the folder that the session lists, folders before their contents.
        /// </summary>
        public static IEnumerable<Path> Descendants(Session session, Path directory)
        {
            if (!(session.getFeature(typeof(Listing)) is Listing listing))
            {
                yield break;
            }
            var iterator = listing.list(directory).iterator();
            while (iterator.hasNext())
            {
                var child = (Path) iterator.next();
                yield return child;
                if (child.isDirectory())
                {
                    foreach (var descendant in Descendants(session, child))
                    {
                        yield return descendant;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the change to each file and, where the callback agrees for a folder, to
        /// everything inside it.
        /// </summary>
        public static void Apply(Worker worker, Session session, java.util.List files, Worker.RecursiveCallback callback,
            ProgressListener listener, object value, string activity, Action<Path> apply)
        {
            foreach (var file in Files(files))
            {
                if (worker.isCanceled())
                {
                    throw new ConnectionCanceledException();
                }
                listener?.message(string.Format(activity, file.getName(), value));
                apply(file);
                if (file.isDirectory() && callback != null && callback.recurse(file, value))
                {
                    foreach (var child in Descendants(session, file))
                    {
                        if (worker.isCanceled())
                        {
                            throw new ConnectionCanceledException();
                        }
                        listener?.message(string.Format(activity, child.getName(), value));
                        apply(child);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reads the Unix permissions of the files into one change: a bit is set or cleared where all
    /// files agree, else left unknown. The files' attributes take the permission read.
    /// </summary>
    public class ReadPermissionWorker : Worker
    {
        private readonly java.util.List files;

        public ReadPermissionWorker(java.util.List files)
        {
            this.files = files;
        }

        public override object run(Session session)
        {
            var feature = Workers.Feature<UnixPermission>(session);
            PermissionOverwrite merged = null;
            foreach (var file in Workers.Files(files))
            {
                var permission = feature.getUnixPermission(file);
                file.attributes()?.setPermission(permission);
                var overwrite = new PermissionOverwrite(permission);
                if (merged == null)
                {
                    merged = overwrite;
                    continue;
                }
                Merge(merged.user, overwrite.user);
                Merge(merged.group, overwrite.group);
                Merge(merged.other, overwrite.other);
            }
            return merged ?? new PermissionOverwrite();
        }

        private static void Merge(PermissionOverwrite.Action merged, PermissionOverwrite.Action next)
        {
            merged.read = Equals(merged.read, next.read) ? merged.read : null;
            merged.write = Equals(merged.write, next.write) ? merged.write : null;
            merged.execute = Equals(merged.execute, next.execute) ? merged.execute : null;
        }

        public override object initialize() => new PermissionOverwrite();
    }

    public class WritePermissionWorker : Worker
    {
        private readonly java.util.List files;
        private readonly PermissionOverwrite permission;
        private readonly RecursiveCallback callback;
        private readonly ProgressListener listener;

        public WritePermissionWorker(java.util.List files, PermissionOverwrite permission, RecursiveCallback callback, ProgressListener listener)
        {
            this.files = files;
            this.permission = permission;
            this.callback = callback;
            this.listener = listener;
        }

        public override object run(Session session)
        {
            if (permission == null)
            {
                return java.lang.Boolean.FALSE;
            }
            var feature = Workers.Feature<UnixPermission>(session);
            Workers.Apply(this, session, files, callback, listener, permission, "Changing permission of {0} to {1}",
                file => feature.setUnixPermission(file, permission.resolve(feature.getUnixPermission(file))));
            return java.lang.Boolean.TRUE;
        }

        public override object initialize() => java.lang.Boolean.FALSE;
    }

    /// <summary>
    /// Reads the access control lists of the files: every grant found on any of them.
    /// </summary>
    public class ReadAclWorker : Worker
    {
        private readonly java.util.List files;

        public ReadAclWorker(java.util.List files)
        {
            this.files = files;
        }

        public override object run(Session session)
        {
            var feature = Workers.Feature<AclPermission>(session);
            var merged = new Acl();
            foreach (var file in Workers.Files(files))
            {
                var acl = feature.getPermission(file);
                var iterator = acl.iterator();
                while (iterator.hasNext())
                {
                    merged.addAll((Acl.UserAndRole) iterator.next());
                }
            }
            return merged;
        }

        public override object initialize() => new Acl();
    }

    public class WriteAclWorker : Worker
    {
        private readonly java.util.List files;
        private readonly Acl acl;
        private readonly RecursiveCallback callback;
        private readonly ProgressListener listener;

        public WriteAclWorker(java.util.List files, Acl acl, RecursiveCallback callback, ProgressListener listener)
        {
            this.files = files;
            this.acl = acl;
            this.callback = callback;
            this.listener = listener;
        }

        public override object run(Session session)
        {
            if (acl == null)
            {
                return java.lang.Boolean.FALSE;
            }
            var feature = Workers.Feature<AclPermission>(session);
            Workers.Apply(this, session, files, callback, listener, acl, "Changing permission of {0} to {1}", file => feature.setPermission(file, acl));
            return java.lang.Boolean.TRUE;
        }

        public override object initialize() => java.lang.Boolean.FALSE;
    }

    /// <summary>
    /// Reads the metadata of the files into one map: every key found, with its value where all
    /// files that have the key agree, else null.
    /// </summary>
    public class ReadMetadataWorker : Worker
    {
        private readonly java.util.List files;

        public ReadMetadataWorker(java.util.List files)
        {
            this.files = files;
        }

        public override object run(Session session)
        {
            var feature = Workers.Feature<Headers>(session);
            var merged = new java.util.HashMap();
            var count = 0;
            var seen = new Dictionary<object, int>();
            foreach (var file in Workers.Files(files))
            {
                count++;
                var metadata = feature.getMetadata(file);
                var iterator = metadata.entrySet().iterator();
                while (iterator.hasNext())
                {
                    var entry = (java.util.Map.Entry) iterator.next();
                    seen[entry.getKey()] = seen.TryGetValue(entry.getKey(), out var n) ? n + 1 : 1;
                    if (!merged.containsKey(entry.getKey()))
                    {
                        merged.put(entry.getKey(), entry.getValue());
                    }
                    else if (!Equals(merged.get(entry.getKey()), entry.getValue()))
                    {
                        merged.put(entry.getKey(), null);
                    }
                }
            }
            foreach (var key in seen.Where(s => s.Value < count).Select(s => s.Key))
            {
                merged.put(key, null);
            }
            return merged;
        }

        public override object initialize() => new java.util.HashMap();
    }

    /// <summary>
    /// Writes the metadata to the files: keys not in the map are removed, and a key whose value
    /// is null keeps each file's own value.
    /// </summary>
    public class WriteMetadataWorker : Worker
    {
        private readonly java.util.List files;
        private readonly java.util.Map metadata;
        private readonly RecursiveCallback callback;
        private readonly ProgressListener listener;

        public WriteMetadataWorker(java.util.List files, java.util.Map metadata, RecursiveCallback callback, ProgressListener listener)
        {
            this.files = files;
            this.metadata = metadata;
            this.callback = callback;
            this.listener = listener;
        }

        public override object run(Session session)
        {
            if (metadata == null)
            {
                return java.lang.Boolean.FALSE;
            }
            var feature = Workers.Feature<Headers>(session);
            Workers.Apply(this, session, files, callback, listener, metadata, "Writing metadata of {0}", file =>
            {
                var current = feature.getMetadata(file);
                var updated = new java.util.HashMap();
                var iterator = metadata.entrySet().iterator();
                while (iterator.hasNext())
                {
                    var entry = (java.util.Map.Entry) iterator.next();
                    if (entry.getValue() != null)
                    {
                        updated.put(entry.getKey(), entry.getValue());
                    }
                    else if (current.containsKey(entry.getKey()))
                    {
                        updated.put(entry.getKey(), current.get(entry.getKey()));
                    }
                }
                feature.setMetadata(file, updated);
            });
            return java.lang.Boolean.TRUE;
        }

        public override object initialize() => java.lang.Boolean.FALSE;
    }

    public class WriteEncryptionWorker : Worker
    {
        private readonly java.util.List files;
        private readonly Encryption.Algorithm algorithm;
        private readonly RecursiveCallback callback;
        private readonly ProgressListener listener;

        public WriteEncryptionWorker(java.util.List files, Encryption.Algorithm algorithm, RecursiveCallback callback, ProgressListener listener)
        {
            this.files = files;
            this.algorithm = algorithm;
            this.callback = callback;
            this.listener = listener;
        }

        public override object run(Session session)
        {
            if (algorithm == null)
            {
                return java.lang.Boolean.FALSE;
            }
            var feature = Workers.Feature<Encryption>(session);
            Workers.Apply(this, session, files, callback, listener, algorithm.getDescription(), "Writing metadata of {0}", file => feature.setEncryption(file, algorithm));
            return java.lang.Boolean.TRUE;
        }

        public override object initialize() => java.lang.Boolean.FALSE;
    }

    public class WriteRedundancyWorker : Worker
    {
        private readonly java.util.List files;
        private readonly string redundancy;
        private readonly RecursiveCallback callback;
        private readonly ProgressListener listener;

        public WriteRedundancyWorker(java.util.List files, string redundancy, RecursiveCallback callback, ProgressListener listener)
        {
            this.files = files;
            this.redundancy = redundancy;
            this.callback = callback;
            this.listener = listener;
        }

        public override object run(Session session)
        {
            if (string.IsNullOrEmpty(redundancy))
            {
                return java.lang.Boolean.FALSE;
            }
            var feature = Workers.Feature<Redundancy>(session);
            Workers.Apply(this, session, files, callback, listener, redundancy, "Writing metadata of {0}", file => feature.setClass(file, redundancy));
            return java.lang.Boolean.TRUE;
        }

        public override object initialize() => java.lang.Boolean.FALSE;
    }

    /// <summary>
    /// Base of the workers that write one setting to the containers of the files.
    /// </summary>
    public abstract class ContainerSettingWorker : Worker
    {
        private readonly java.util.List files;

        protected ContainerSettingWorker(java.util.List files)
        {
            this.files = files;
        }

        public override object run(Session session)
        {
            if (!HasValue)
            {
                return java.lang.Boolean.FALSE;
            }
            foreach (var container in Workers.Containers(files))
            {
                if (isCanceled())
                {
                    throw new ConnectionCanceledException();
                }
                Write(session, container);
            }
            return java.lang.Boolean.TRUE;
        }

        protected abstract bool HasValue { get; }

        protected abstract void Write(Session session, Path container);

        public override object initialize() => java.lang.Boolean.FALSE;
    }

    public class WriteVersioningWorker : ContainerSettingWorker
    {
        private readonly LoginCallback prompt;
        private readonly VersioningConfiguration configuration;

        public WriteVersioningWorker(java.util.List files, LoginCallback prompt, VersioningConfiguration configuration) : base(files)
        {
            this.prompt = prompt;
            this.configuration = configuration;
        }

        protected override bool HasValue => configuration != null;

        protected override void Write(Session session, Path container) => Workers.Feature<Versioning>(session).setConfiguration(container, prompt, configuration);
    }

    public class WriteLoggingWorker : ContainerSettingWorker
    {
        private readonly logging.LoggingConfiguration configuration;

        public WriteLoggingWorker(java.util.List files, logging.LoggingConfiguration configuration) : base(files)
        {
            this.configuration = configuration;
        }

        protected override bool HasValue => configuration != null;

        protected override void Write(Session session, Path container) => Workers.Feature<Logging>(session).setConfiguration(container, configuration);
    }

    public class WriteLifecycleWorker : ContainerSettingWorker
    {
        private readonly lifecycle.LifecycleConfiguration configuration;

        public WriteLifecycleWorker(java.util.List files, lifecycle.LifecycleConfiguration configuration) : base(files)
        {
            this.configuration = configuration;
        }

        protected override bool HasValue => configuration != null;

        protected override void Write(Session session, Path container) => Workers.Feature<Lifecycle>(session).setConfiguration(container, configuration);
    }

    public class WriteTransferAccelerationWorker : ContainerSettingWorker
    {
        private readonly bool enabled;

        public WriteTransferAccelerationWorker(java.util.List files, bool enabled) : base(files)
        {
            this.enabled = enabled;
        }

        protected override bool HasValue => true;

        protected override void Write(Session session, Path container) => Workers.Feature<TransferAcceleration>(session).setStatus(container, enabled);
    }

    /// <summary>
    /// Reads the CDN distribution of the files' container for the method, with the documents that
    /// may be its index.
    /// </summary>
    public class ReadDistributionWorker : Worker
    {
        private readonly java.util.List files;
        private readonly LoginCallback prompt;
        private readonly Distribution.Method method;

        public ReadDistributionWorker(java.util.List files, LoginCallback prompt, Distribution.Method method)
        {
            this.files = files;
            this.prompt = prompt;
            this.method = method;
        }

        public override object run(Session session)
        {
            var feature = Workers.Feature<DistributionConfiguration>(session);
            Distribution distribution = null;
            foreach (var container in Workers.Containers(files))
            {
                distribution = feature.read(container, method, prompt);
                if (feature.getFeature(typeof(cdn.features.Index), method) is cdn.features.Index index)
                {
                    distribution.setRootDocuments(index.getIndexes(container));
                }
            }
            return distribution ?? initialize();
        }

        public override object initialize() => new Distribution(method, null, false);
    }

    public class WriteDistributionWorker : Worker
    {
        private readonly java.util.List files;
        private readonly LoginCallback prompt;
        private readonly Distribution distribution;

        public WriteDistributionWorker(java.util.List files, LoginCallback prompt, Distribution distribution)
        {
            this.files = files;
            this.prompt = prompt;
            this.distribution = distribution;
        }

        public override object run(Session session)
        {
            if (distribution == null)
            {
                return java.lang.Boolean.FALSE;
            }
            var feature = Workers.Feature<DistributionConfiguration>(session);
            foreach (var container in Workers.Containers(files))
            {
                feature.write(container, distribution, prompt);
            }
            return java.lang.Boolean.TRUE;
        }

        public override object initialize() => java.lang.Boolean.FALSE;
    }

    /// <summary>
    /// Removes the files from the CDN's caches, per container.
    /// </summary>
    public class DistributionPurgeWorker : Worker
    {
        private readonly java.util.List files;
        private readonly LoginCallback prompt;
        private readonly Distribution.Method method;

        public DistributionPurgeWorker(java.util.List files, LoginCallback prompt, Distribution.Method method)
        {
            this.files = files;
            this.prompt = prompt;
            this.method = method;
        }

        public override object run(Session session)
        {
            var configuration = Workers.Feature<DistributionConfiguration>(session);
            if (!(configuration.getFeature(typeof(cdn.features.Purge), method) is cdn.features.Purge purge))
            {
                throw new BackgroundException("Unsupported", $"{method} distributions cannot be purged");
            }
            var service = new PathContainerService();
            foreach (var group in Workers.Files(files).GroupBy(service.getContainer))
            {
                purge.invalidate(group.Key, method, new java.util.ArrayList(group.ToList()), prompt);
            }
            return java.lang.Boolean.TRUE;
        }

        public override object initialize() => java.lang.Boolean.FALSE;
    }

    /// <summary>
    /// Makes (enable) or removes the user the analytics service reads the logs with.
    /// </summary>
    public class WriteIdentityWorker : Worker
    {
        private readonly LoginCallback prompt;
        private readonly java.lang.Boolean enable;
        private readonly string policy;

        public WriteIdentityWorker(LoginCallback prompt, java.lang.Boolean enable, string policy)
        {
            this.prompt = prompt;
            this.enable = enable;
            this.policy = policy;
        }

        public override object run(Session session)
        {
            var name = Workers.Feature<analytics.AnalyticsProvider>(session).getName();
            var identity = Workers.Feature<identity.IdentityConfiguration>(session);
            if (enable?.booleanValue() ?? false)
            {
                identity.create(name, policy, prompt);
            }
            else
            {
                identity.delete(name, prompt);
            }
            return java.lang.Boolean.TRUE;
        }

        public override object initialize() => java.lang.Boolean.FALSE;
    }

    /// <summary>
    /// Adds up the sizes of the files and of everything inside the folders, telling
    /// <see cref="update"/> the total so far after each file.
    /// </summary>
    public class CalculateSizeWorker : Worker
    {
        private readonly java.util.List files;
        private readonly ProgressListener listener;
        private long total;

        public CalculateSizeWorker(java.util.List files, ProgressListener listener)
        {
            this.files = files;
            this.listener = listener;
        }

        public override object run(Session session)
        {
            total = 0;
            var listing = session.getFeature(typeof(Listing)) as Listing;
            foreach (var file in Workers.Files(files))
            {
                Add(session, listing, file);
            }
            return java.lang.Long.valueOf(total);
        }

        private void Add(Session session, Listing listing, Path file)
        {
            if (isCanceled())
            {
                throw new ConnectionCanceledException();
            }
            listener?.message($"Getting size of {file.getName()}");
            if (file.isDirectory())
            {
                if (listing == null)
                {
                    return;
                }
                var iterator = listing.list(file).iterator();
                while (iterator.hasNext())
                {
                    Add(session, listing, (Path) iterator.next());
                }
                return;
            }
            var size = listing?.find(file)?.getSize() ?? file.attributes()?.getSize() ?? 0;
            total += Math.Max(0, size);
            update(total);
        }

        protected virtual void update(long size)
        {
        }

        public override object initialize() => java.lang.Long.valueOf(0);
    }
}

namespace ch.cyberduck.core
{
    /// <summary>
    /// Makes a link to download the file; options are the storage's share request or null.
    /// </summary>
    public class DownloadShareWorker : Worker
    {
        private readonly Path file;
        private readonly object options;
        private readonly PasswordCallback callback;

        public DownloadShareWorker(Path file, object options, PasswordCallback callback)
        {
            this.file = file;
            this.options = options;
            this.callback = callback;
        }

        public override object run(Session session) => Workers.Feature<Share>(session).toDownloadUrl(file, options, callback);
    }

    /// <summary>
    /// Makes a link to upload into the folder; options are the storage's share request or null.
    /// </summary>
    public class UploadShareWorker : Worker
    {
        private readonly Path folder;
        private readonly object options;
        private readonly PasswordCallback callback;

        public UploadShareWorker(Path folder, object options, PasswordCallback callback)
        {
            this.folder = folder;
            this.options = options;
            this.callback = callback;
        }

        public override object run(Session session) => Workers.Feature<Share>(session).toUploadUrl(folder, options, callback);
    }
}
