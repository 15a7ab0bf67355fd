// Stand-in for the storage library's protocol descriptors (ch.cyberduck.core.Protocol and the
// protocol classes the program registers) and the registry that holds them. Each protocol is a
// plain descriptor: identifier, scheme, description, defaults and what a bookmark may configure.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.cyberduck.core
{
    public interface Protocol : IComparable
    {
        string getIdentifier();

        string getProvider();

        string getName();

        string getDescription();

        Scheme getScheme();

        Protocol.Type getType();

        bool isEnabled();

        bool isBundled();

        bool isHostnameConfigurable();

        bool isPortConfigurable();

        bool isPathConfigurable();

        bool isEncodingConfigurable();

        bool isCertificateConfigurable();

        bool isAnonymousConfigurable();

        bool isUsernameConfigurable();

        bool isPasswordConfigurable();

        bool isUTCTimezone();

        string getDefaultHostname();

        int getDefaultPort();

        string getDefaultPath();

        string getUsernamePlaceholder();

        string getPasswordPlaceholder();

        java.util.Set getRegions();

        string icon();

        string disk();

        public sealed class Type
        {
            private static readonly List<Type> All = new List<Type>();

            // The order is the order of __Enum below: ordinal() of a constant is its __Enum value.
            public static readonly Type ftp = new Type(__Enum.ftp);
            public static readonly Type sftp = new Type(__Enum.sftp);
            public static readonly Type s3 = new Type(__Enum.s3);
            public static readonly Type googlestorage = new Type(__Enum.googlestorage);
            public static readonly Type dropbox = new Type(__Enum.dropbox);
            public static readonly Type googledrive = new Type(__Enum.googledrive);
            public static readonly Type swift = new Type(__Enum.swift);
            public static readonly Type dav = new Type(__Enum.dav);
            public static readonly Type azure = new Type(__Enum.azure);
            public static readonly Type onedrive = new Type(__Enum.onedrive);
            public static readonly Type irods = new Type(__Enum.irods);
            public static readonly Type b2 = new Type(__Enum.b2);
            public static readonly Type file = new Type(__Enum.file);
            public static readonly Type dracoon = new Type(__Enum.dracoon);
            public static readonly Type manta = new Type(__Enum.manta);

            private readonly __Enum value;

            private Type(__Enum value)
            {
                this.value = value;
                All.Add(this);
            }

            public int ordinal() => (int) value;

            public string name() => value.ToString();

            public static Type valueOf(string name) => All.FirstOrDefault(t => t.name() == name) ?? throw new ArgumentException(name);

            public override string ToString() => name();

            public enum __Enum
            {
                ftp,
                sftp,
                s3,
                googlestorage,
                dropbox,
                googledrive,
                swift,
                dav,
                azure,
                onedrive,
                irods,
                b2,
                file,
                dracoon,
                manta
            }
        }
    }

    public abstract class AbstractProtocol : Protocol
    {
        public abstract string getIdentifier();

        public abstract string getDescription();

        public abstract Scheme getScheme();

        public virtual string getProvider() => getIdentifier();

        public virtual string getName() => getDescription();

        public virtual Protocol.Type getType() => Protocol.Type.valueOf(getIdentifier());

        public virtual bool isEnabled() => true;

        public virtual bool isBundled() => true;

        public virtual bool isHostnameConfigurable() => true;

        public virtual bool isPortConfigurable() => true;

        public virtual bool isPathConfigurable() => true;

        public virtual bool isEncodingConfigurable() => false;

        public virtual bool isCertificateConfigurable() => false;

        public virtual bool isAnonymousConfigurable() => false;

        public virtual bool isUsernameConfigurable() => true;

        public virtual bool isPasswordConfigurable() => true;

        public virtual bool isUTCTimezone() => true;

        public virtual string getDefaultHostname() => string.Empty;

        public virtual int getDefaultPort() => getScheme().getPort();

        public virtual string getDefaultPath() => null;

        public virtual string getUsernamePlaceholder() => "Username";

        public virtual string getPasswordPlaceholder() => "Password";

        public virtual java.util.Set getRegions() => new java.util.HashSet();

        public virtual string icon() => getIdentifier();

        public virtual string disk() => getIdentifier();

        public int compareTo(object o) => string.Compare(getIdentifier(), (o as Protocol)?.getIdentifier(), StringComparison.Ordinal);

        public int CompareTo(object obj) => compareTo(obj);

        public override bool Equals(object obj) => obj is Protocol other && other.GetType() == GetType()
            && other.getIdentifier() == getIdentifier() && other.getProvider() == getProvider();

        public override int GetHashCode() => (getIdentifier() + "/" + getProvider()).GetHashCode();

        public override string ToString() => getIdentifier();
    }

    public class ProtocolFactory
    {
        private static readonly ProtocolFactory Global = new ProtocolFactory();

        private readonly List<Protocol> registered = new List<Protocol>();

        public static ProtocolFactory get() => Global;

        public void register(params Protocol[] protocols)
        {
            lock (registered)
            {
                foreach (var protocol in protocols)
                {
                    registered.Remove(protocol);
                    registered.Add(protocol);
                }
            }
            if (protocols.Any(p => p.isBundled())) InstalledProfiles.RegisterAll(this);
        }

        public java.util.List find()
        {
            lock (registered)
            {
                return new java.util.ArrayList(registered.Where(p => p.isEnabled()).ToList());
            }
        }

        public Protocol forName(string identifier)
        {
            lock (registered)
            {
                return registered.LastOrDefault(p => p.isEnabled() && p.getProvider() == identifier && !(p.getProvider() == p.getIdentifier() && p.isBundled() == false))
                    ?? registered.FirstOrDefault(p => p.isEnabled() && p.getIdentifier() == identifier)
                    ?? registered.FirstOrDefault(p => p.getIdentifier() == identifier || p.getProvider() == identifier);
            }
        }

        public Protocol forScheme(Scheme scheme)
        {
            lock (registered)
            {
                return registered.FirstOrDefault(p => p.isBundled() && p.getScheme() == scheme)
                    ?? registered.FirstOrDefault(p => p.getScheme() == scheme);
            }
        }
    }
}

namespace ch.cyberduck.core.ftp
{
    public class FTPProtocol : AbstractProtocol
    {
        public override string getIdentifier() => "ftp";
        public override string getDescription() => "FTP (File Transfer Protocol)";
        public override Scheme getScheme() => Scheme.ftp;
        public override bool isEncodingConfigurable() => true;
        public override bool isAnonymousConfigurable() => true;
        public override bool isUTCTimezone() => false;
    }

    public class FTPTLSProtocol : FTPProtocol
    {
        public override string getProvider() => "ftps";
        public override string getDescription() => "FTP-SSL (Explicit AUTH TLS)";
        public override Scheme getScheme() => Scheme.ftps;
        public override bool isCertificateConfigurable() => true;
        public override string disk() => "ftps";
        public override string icon() => "ftps";
    }
}

namespace ch.cyberduck.core.sftp
{
    public class SFTPProtocol : AbstractProtocol
    {
        public override string getIdentifier() => "sftp";
        public override string getDescription() => "SFTP (SSH File Transfer Protocol)";
        public override Scheme getScheme() => Scheme.sftp;
        public override bool isEncodingConfigurable() => true;
    }
}

namespace ch.cyberduck.core.dav
{
    public class DAVProtocol : AbstractProtocol
    {
        public override string getIdentifier() => "dav";
        public override string getDescription() => "WebDAV (HTTP)";
        public override Scheme getScheme() => Scheme.dav;
        public override bool isAnonymousConfigurable() => true;
    }

    public class DAVSSLProtocol : DAVProtocol
    {
        public override string getProvider() => "davs";
        public override string getDescription() => "WebDAV (HTTPS)";
        public override Scheme getScheme() => Scheme.davs;
        public override bool isCertificateConfigurable() => true;
        public override string disk() => "davs";
        public override string icon() => "davs";
    }
}

namespace ch.cyberduck.core.openstack
{
    public class SwiftProtocol : AbstractProtocol
    {
        public override string getIdentifier() => "swift";
        public override string getDescription() => "Swift (OpenStack Object Storage)";
        public override Scheme getScheme() => Scheme.https;
        public override string getUsernamePlaceholder() => "Tenant ID:Access Key";
        public override string getPasswordPlaceholder() => "Secret Key";
    }
}

namespace ch.cyberduck.core.s3
{
    public class S3Protocol : AbstractProtocol
    {
        public override string getIdentifier() => "s3";
        public override string getDescription() => "Amazon S3";
        public override Scheme getScheme() => Scheme.s3;
        public override string getDefaultHostname() => "s3.amazonaws.com";
        public override bool isHostnameConfigurable() => true;
        public override string getUsernamePlaceholder() => "Access Key ID";
        public override string getPasswordPlaceholder() => "Secret Access Key";
        public override bool isAnonymousConfigurable() => true;

        public override java.util.Set getRegions()
        {
            var regions = new java.util.HashSet();
            // This stub offers a fixed set of eight S3 regions, while the library's S3 protocol
            // offers many more.
            foreach (var identifier in new[] {"us-east-1", "us-west-1", "us-west-2", "eu-west-1", "eu-central-1", "ap-southeast-1", "ap-northeast-1", "sa-east-1"})
            {
                regions.add(new features.Location.Name(identifier));
            }
            return regions;
        }
    }
}

namespace ch.cyberduck.core.b2
{
    public class B2Protocol : AbstractProtocol
    {
        public override string getIdentifier() => "b2";
        public override string getDescription() => "B2 Cloud Storage";
        public override Scheme getScheme() => Scheme.https;
        public override string getDefaultHostname() => "api.backblazeb2.com";
        public override bool isHostnameConfigurable() => false;
        public override bool isPortConfigurable() => false;
        public override string getUsernamePlaceholder() => "Account ID or Application Key ID";
        public override string getPasswordPlaceholder() => "Application Key";
    }
}

namespace ch.cyberduck.core.googlestorage
{
    public class GoogleStorageProtocol : AbstractProtocol
    {
        public override string getIdentifier() => "gs";
        public override Protocol.Type getType() => Protocol.Type.googlestorage;
        public override string getDescription() => "Google Cloud Storage";
        public override Scheme getScheme() => Scheme.https;
        public override string getDefaultHostname() => "storage.googleapis.com";
        public override bool isHostnameConfigurable() => false;
        public override bool isPortConfigurable() => false;
        public override bool isPasswordConfigurable() => false;
        public override string getUsernamePlaceholder() => "Google Account Email";

        public override java.util.Set getRegions()
        {
            var regions = new java.util.HashSet();
            foreach (var identifier in new[] {"US", "EU", "ASIA"})
            {
                regions.add(new features.Location.Name(identifier));
            }
            return regions;
        }
    }
}

namespace ch.cyberduck.core.dropbox
{
    public class DropboxProtocol : AbstractProtocol
    {
        public override string getIdentifier() => "dropbox";
        public override string getDescription() => "Dropbox";
        public override Scheme getScheme() => Scheme.https;
        public override string getDefaultHostname() => "www.dropbox.com";
        public override bool isHostnameConfigurable() => false;
        public override bool isPortConfigurable() => false;
        public override bool isPasswordConfigurable() => false;
        public override string getUsernamePlaceholder() => "Dropbox Account Email";
    }
}

namespace ch.cyberduck.core.azure
{
    public class AzureProtocol : AbstractProtocol
    {
        public override string getIdentifier() => "azure";
        public override string getDescription() => "Windows Azure Storage";
        public override Scheme getScheme() => Scheme.https;
        public override string getDefaultHostname() => "core.windows.net";
        public override string getUsernamePlaceholder() => "Storage Account Name";
        public override string getPasswordPlaceholder() => "Primary Access Key";
    }
}

namespace ch.cyberduck.core.irods
{
    public class IRODSProtocol : AbstractProtocol
    {
        public override string getIdentifier() => "irods";
        public override string getDescription() => "iRODS (Integrated Rule-Oriented Data System)";
        public override Scheme getScheme() => Scheme.irods;
    }
}

namespace ch.cyberduck.core.googledrive
{
    public class DriveProtocol : AbstractProtocol
    {
        public override string getIdentifier() => "googledrive";
        public override string getDescription() => "Google Drive";
        public override Scheme getScheme() => Scheme.https;
        public override string getDefaultHostname() => "www.googleapis.com";
        public override bool isHostnameConfigurable() => false;
        public override bool isPortConfigurable() => false;
        public override bool isPasswordConfigurable() => false;
        public override string getUsernamePlaceholder() => "Google Account Email";
    }
}

namespace ch.cyberduck.core.hubic
{
    public class HubicProtocol : openstack.SwiftProtocol
    {
        public override string getProvider() => "hubic";
        public override string getDescription() => "hubiC";
        public override string getDefaultHostname() => "api.hubic.com";
        public override bool isHostnameConfigurable() => false;
        public override bool isPortConfigurable() => false;
        public override bool isPasswordConfigurable() => false;
        public override string getUsernamePlaceholder() => "hubiC Account Email";
        public override string disk() => "hubic";
        public override string icon() => "hubic";
    }
}

namespace ch.cyberduck.core.onedrive
{
    public class OneDriveProtocol : AbstractProtocol
    {
        public override string getIdentifier() => "onedrive";
        public override string getDescription() => "Microsoft OneDrive";
        public override Scheme getScheme() => Scheme.https;
        public override string getDefaultHostname() => "graph.microsoft.com";
        public override bool isHostnameConfigurable() => false;
        public override bool isPortConfigurable() => false;
        public override bool isPasswordConfigurable() => false;
        public override string getUsernamePlaceholder() => "Microsoft Account Email";
    }
}

namespace ch.cyberduck.core.sds
{
    public class SDSProtocol : AbstractProtocol
    {
        public override string getIdentifier() => "dracoon";
        public override string getDescription() => "DRACOON (Email Address)";
        public override Scheme getScheme() => Scheme.https;
        public override string getUsernamePlaceholder() => "Email Address";
    }
}

namespace ch.cyberduck.core.manta
{
    public class MantaProtocol : AbstractProtocol
    {
        public override string getIdentifier() => "manta";
        public override string getDescription() => "Joyent Triton Object Storage (Manta)";
        public override Scheme getScheme() => Scheme.https;
        public override string getDefaultHostname() => "us-east.manta.joyent.com";
    }
}

namespace ch.cyberduck.core.nio
{
    public class LocalProtocol : AbstractProtocol
    {
        public override string getIdentifier() => "file";
        public override string getDescription() => "Local";
        public override Scheme getScheme() => Scheme.file;
        public override bool isHostnameConfigurable() => false;
        public override bool isPortConfigurable() => false;
        public override bool isUsernameConfigurable() => false;
        public override bool isPasswordConfigurable() => false;
        public override bool isAnonymousConfigurable() => true;
        public override bool isBundled() => false;
    }
}
