/*
 * Builds the list of connection protocols that the UI offers. Register adds a fixed set of
 * protocol implementations to the shared ProtocolFactory, copies the factory's result into
 * Protocols, and resets ViewModels. ViewModels is a derived collection that wraps each protocol in
 * a ProtocolViewModel, keeps only bundled or enabled protocols, and keys each entry by its group
 * index and description. The groups come from the application resource "Bundles".
 */
using ch.cyberduck.core;
using ch.cyberduck.core.azure;
using ch.cyberduck.core.b2;
using ch.cyberduck.core.dav;
using ch.cyberduck.core.dropbox;
using ch.cyberduck.core.ftp;
using ch.cyberduck.core.googlestorage;
using ch.cyberduck.core.hubic;
using ch.cyberduck.core.irods;
using ch.cyberduck.core.manta;
using ch.cyberduck.core.nio;
using ch.cyberduck.core.onedrive;
using ch.cyberduck.core.openstack;
using ch.cyberduck.core.profiles;
using ch.cyberduck.core.s3;
using ch.cyberduck.core.sds;
using ch.cyberduck.core.sftp;
using java.util;
using ch.cyberduck.core.googledrive;
using ch.iterate.mountainduck.windows.Interop;
using ch.iterate.mountainduck.windows.Services.Interfaces;
using ch.iterate.mountainduck.windows.ViewModels;
using ch.iterate.mountainduck.windows.Views.Descriptions;
using org.apache.log4j;
using System;
using System.Linq;
using System.Windows;
using ch.iterate.mountainduck.windows.Extensions;

namespace ch.iterate.mountainduck.windows.Controller
{
    public class ProtocolController : AppController, IProtocolsService
    {
        ProtocolGroupCollection protocolGroups;

        public ProtocolController()
        {
            Protocols = new JavaList<Protocol>();
            // The key joins the group index and the description; for example, group index 1 and
            // description "SFTP" give "1.SFTP".
            ViewModels = new DerivedCyberduckCollection<Protocol, ProtocolViewModel>(Protocols, (x) => new ProtocolViewModel(x), (x) => $"{ProtocolGroups.Index(x).ToString()}.{x.getDescription()}")
            {
                Filter = (x => x.isBundled() || x.isEnabled())
            };
        }

        public override Logger Log { get; } = Logger.getLogger("ProtocolController");
        /// <summary>
        /// Looked up once and cached; if the resource is not a ProtocolGroupCollection, the as-cast
        /// yields null and the lookup is repeated on the next access.
        /// </summary>
        public ProtocolGroupCollection ProtocolGroups => protocolGroups ?? (protocolGroups = Application.Current.FindResource("Bundles") as ProtocolGroupCollection);
        public JavaList<Protocol> Protocols { get; }

        public DerivedCyberduckCollection<Protocol, ProtocolViewModel> ViewModels { get; }

        public void Register()
        {
            var factory = ProtocolFactory.get();
            factory.register(new FTPProtocol(),
                new FTPTLSProtocol(),
                new SFTPProtocol(),
                new DAVProtocol(),
                new DAVSSLProtocol(),
                new SwiftProtocol(),
                new S3Protocol(),
                new B2Protocol(),
                new GoogleStorageProtocol(),
                new DropboxProtocol(),
                new AzureProtocol(),
                new IRODSProtocol(),
                new DriveProtocol(),
                new HubicProtocol(),
                new OneDriveProtocol(),
                new SDSProtocol(),
                new MantaProtocol(),
                new LocalProtocol()
            );
            // The view models must be reset after Source is replaced so that they reflect the
            // newly registered protocols.
            Protocols.Source = factory.find();
            ViewModels.Reset();
        }
    }
}
