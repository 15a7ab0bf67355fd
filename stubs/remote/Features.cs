// Stand-in for the storage library's feature contracts (ch.cyberduck.core.features, .analytics,
// .identity): what a session may offer through getFeature(typeof(X)). Implemented in memory by
// the sessions of SessionFactory (Session.cs).
namespace ch.cyberduck.core.features
{
    /// <summary>
    /// The folder a session starts in.
    /// </summary>
    public interface Home
    {
        Path find();
    }

    /// <summary>
    /// Creates folders; a container (a folder at the root) may be created in a region.
    /// </summary>
    public interface Directory
    {
        Path mkdir(Path folder, string region);
    }

    /// <summary>
    /// Creates an empty file, or marks an existing one as modified now.
    /// </summary>
    public interface Touch
    {
        Path touch(Path file);
    }

    public interface Listing
    {
        /// <summary>
        /// The files and folders directly inside the folder, as paths with their attributes.
        /// </summary>
        java.util.List list(Path directory);

        PathAttributes find(Path file);
    }

    public interface UnixPermission
    {
        Permission getUnixPermission(Path file);

        void setUnixPermission(Path file, Permission permission);
    }

    public interface AclPermission
    {
        Acl getPermission(Path file);

        void setPermission(Path file, Acl acl);

        /// <summary>
        /// Grantees to choose from (a list of Acl.User, each with an empty identifier to fill in
        /// unless it names a fixed group).
        /// </summary>
        java.util.List getAvailableAclUsers();

        /// <summary>
        /// The roles (Acl.Role) that may be granted on all the files given.
        /// </summary>
        java.util.List getAvailableAclRoles(java.util.List files);
    }

    /// <summary>
    /// The HTTP headers (metadata) kept with a file.
    /// </summary>
    public interface Headers
    {
        java.util.Map getMetadata(Path file);

        void setMetadata(Path file, java.util.Map metadata);
    }

    public interface Encryption
    {
        Encryption.Algorithm getEncryption(Path file);

        void setEncryption(Path file, Encryption.Algorithm algorithm);

        /// <summary>
        /// The algorithms (and keys) that files in the container may be encrypted with.
        /// </summary>
        java.util.Set getKeys(Path container, LoginCallback prompt);

        /// <summary>
        /// Server side encryption: an algorithm and, for a key management service, the key.
        /// </summary>
        public class Algorithm
        {
            public static readonly Algorithm NONE = new Algorithm(null, null);

            public readonly string algorithm;
            public readonly string key;

            public Algorithm(string algorithm, string key)
            {
                this.algorithm = algorithm;
                this.key = key;
            }

            /// <summary>
            /// The name shown for the algorithm (the program localizes it).
            /// </summary>
            public string getDescription()
            {
                if (algorithm == null)
                {
                    return "None";
                }
                if (algorithm == "AES256")
                {
                    return "SSE-S3 (AES-256)";
                }
                if (algorithm == "aws:kms")
                {
                    return key == null ? "SSE-KMS" : $"SSE-KMS ({key})";
                }
                return key == null ? algorithm : $"{algorithm} ({key})";
            }

            /// <summary>
            /// The algorithm that <see cref="ToString"/> wrote; NONE for empty or "none".
            /// </summary>
            public static Algorithm fromString(string value)
            {
                if (string.IsNullOrWhiteSpace(value) || value == "none")
                {
                    return NONE;
                }
                var index = value.IndexOf('|');
                return index < 0 ? new Algorithm(value, null) : new Algorithm(value.Substring(0, index), value.Substring(index + 1));
            }

            public override bool Equals(object obj) => obj is Algorithm other && other.algorithm == algorithm && other.key == key;

            public override int GetHashCode() => ((algorithm ?? string.Empty) + "|" + (key ?? string.Empty)).GetHashCode();

            public override string ToString() => algorithm == null ? "none" : key == null ? algorithm : $"{algorithm}|{key}";
        }
    }

    /// <summary>
    /// Storage classes of files.
    /// </summary>
    public interface Redundancy
    {
        java.util.List getClasses();

        string getClass(Path file);

        void setClass(Path file, string redundancy);
    }

    public interface Versioning
    {
        VersioningConfiguration getConfiguration(Path container);

        void setConfiguration(Path container, LoginCallback prompt, VersioningConfiguration configuration);
    }

    public interface Logging
    {
        logging.LoggingConfiguration getConfiguration(Path container);

        void setConfiguration(Path container, logging.LoggingConfiguration configuration);
    }

    public interface Lifecycle
    {
        lifecycle.LifecycleConfiguration getConfiguration(Path container);

        void setConfiguration(Path container, lifecycle.LifecycleConfiguration configuration);
    }

    public interface TransferAcceleration
    {
        bool getStatus(Path container);

        void setStatus(Path container, bool enabled);
    }

    /// <summary>
    /// Links that let others download a file or upload into a folder. Options are the storage's
    /// own share request (or null for a plain link); the callback asks for a password where the
    /// share needs one.
    /// </summary>
    public interface Share
    {
        DescriptiveUrl toDownloadUrl(Path file, object options, PasswordCallback callback);

        DescriptiveUrl toUploadUrl(Path folder, object options, PasswordCallback callback);
    }
}

namespace ch.cyberduck.core.analytics
{
    /// <summary>
    /// A web analytics service that reads a container's access logs with its own credentials.
    /// </summary>
    public interface AnalyticsProvider
    {
        /// <summary>
        /// The name of the service, also the name of the user made for it.
        /// </summary>
        string getName();

        /// <summary>
        /// The page at the service that sets up reading the container's logs.
        /// </summary>
        DescriptiveUrl getSetup(string hostname, Scheme method, Path container, Credentials credentials);
    }
}

namespace ch.cyberduck.core.identity
{
    /// <summary>
    /// Users of the storage account made for other services, each with an access key.
    /// </summary>
    public interface IdentityConfiguration
    {
        /// <summary>
        /// The access key of the user, or null when there is no such user.
        /// </summary>
        Credentials getCredentials(string username);

        void create(string username, string policy, LoginCallback prompt);

        void delete(string username, LoginCallback prompt);
    }
}
