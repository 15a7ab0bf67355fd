// Stand-in for the storage library's content delivery (CDN) contracts (ch.cyberduck.core.cdn,
// .cdn.features, .cloudfront): a distribution of a container and how a session configures it.
namespace ch.cyberduck.core.cdn
{
    public class Distribution
    {
        private readonly Method method;
        private readonly string origin;
        private bool enabled;
        private string status;
        private string[] cnames = new string[0];
        private bool logging;
        private string loggingContainer;
        private string indexDocument;
        private string invalidationStatus;
        private java.util.List rootDocuments = new java.util.ArrayList();
        private java.util.List containers = new java.util.ArrayList();

        public Distribution(Method method, string origin, bool enabled)
        {
            this.method = method;
            this.origin = origin;
            this.enabled = enabled;
        }

        public Method getMethod() => method;

        public bool isEnabled() => enabled;

        public void setEnabled(bool value) => enabled = value;

        public string getStatus() => status ?? string.Empty;

        public void setStatus(string value) => status = value;

        public string[] getCNAMEs() => cnames;

        public void setCNAMEs(string[] value) => cnames = value ?? new string[0];

        public bool isLogging() => logging;

        public void setLogging(bool value) => logging = value;

        public string getLoggingContainer() => loggingContainer;

        public void setLoggingContainer(string value) => loggingContainer = value;

        public string getIndexDocument() => indexDocument;

        public void setIndexDocument(string value) => indexDocument = value;

        public string getInvalidationStatus() => invalidationStatus ?? string.Empty;

        public void setInvalidationStatus(string value) => invalidationStatus = value;

        /// <summary>
        /// The files at the container's top that may serve as index document (Path).
        /// </summary>
        public java.util.List getRootDocuments() => rootDocuments;

        public void setRootDocuments(java.util.List value) => rootDocuments = value ?? new java.util.ArrayList();

        /// <summary>
        /// The containers that may receive the access logs (Path).
        /// </summary>
        public java.util.List getContainers() => containers;

        public void setContainers(java.util.List value) => containers = value ?? new java.util.ArrayList();

        public override string ToString() => $"{method} distribution of {origin} ({(enabled ? "enabled" : "disabled")})";

        public sealed class Method : global::java.lang.Enum<Method>
        {
            public static readonly Method download = new Method("download", "Download (HTTP)", "https");
            public static readonly Method streaming = new Method("streaming", "Streaming (RTMP)", "rtmp");
            public static readonly Method custom = new Method("custom", "Custom Origin Server (HTTP/HTTPS)", "https");
            public static readonly Method website = new Method("website", "Website Configuration (HTTP)", "http");

            private readonly string description;
            private readonly string scheme;

            private Method(string identifier, string description, string scheme) : base(identifier)
            {
                this.description = description;
                this.scheme = scheme;
            }

            public string getScheme() => scheme;

            public override string ToString() => description;
        }
    }

    public interface DistributionConfiguration : UrlProvider
    {
        string getName(Distribution.Method method);

        /// <summary>
        /// The methods the container may be delivered with (Distribution.Method).
        /// </summary>
        java.util.List getMethods(Path container);

        Distribution read(Path container, Distribution.Method method, LoginCallback prompt);

        void write(Path container, Distribution distribution, LoginCallback prompt);

        /// <summary>
        /// The feature of the type given for the method, or null when the method has none.
        /// </summary>
        object getFeature(System.Type type, Distribution.Method method);
    }
}

namespace ch.cyberduck.core.cdn.features
{
    public interface Index
    {
        /// <summary>
        /// The files that may be chosen as index document (Path).
        /// </summary>
        java.util.List getIndexes(Path container);
    }

    public interface Purge
    {
        void invalidate(Path container, Distribution.Method method, java.util.List files, LoginCallback prompt);
    }
}

namespace ch.cyberduck.core.cloudfront
{
    /// <summary>
    /// Placeholder: the program imports this namespace without using a type from it. Names of the
    /// content delivery networks the stand-in sessions offer.
    /// </summary>
    public static class DistributionProviders
    {
        public const string S3 = "Amazon CloudFront";
        public const string GoogleStorage = "Google Cloud CDN";
        public const string Swift = "Swift CDN";
        public const string Azure = "Azure CDN";
    }
}
