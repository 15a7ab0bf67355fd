/*
 * Presents one bookmarked host to the view through commands that hand delete, edit, mount, reveal,
 * terminal and unmount to services taken from the running App. Each command is created on first
 * access and then cached. Their can-execute checks read the live mount session from
 * FilesystemMountRegistry every time they run. When a drive is added or removed, or when Changed
 * is called, every command except Delete re-queries its availability so that bound buttons
 * refresh.
 */
using System.Linq;
using ch.cyberduck.core;
using ch.iterate.mountainduck.fs;
using ch.iterate.mountainduck.windows.Events;
using ch.iterate.mountainduck.windows.Services.Interfaces;
using System.ComponentModel;

namespace ch.iterate.mountainduck.windows.ViewModels
{
    public class HostViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public Command Delete => deleteCommand ?? (deleteCommand = new Command(() => { App.GetInstance<IBookmarkService>().DeleteBookmark(Host); }));

        public Command Edit => editCommand ?? (editCommand = new Command(() => { App.GetInstance<IBookmarkService>().EditBookmark(Host); }, () => Editable));

        public bool Editable { get; }

        public Host Host { get; }

        /// <summary>
        /// Mount is enabled only while no session is registered for this host, whereas Reveal,
        /// Terminal and Unmount need a session whose status is not closed.
        /// </summary>
        public Command Mount => mountCommand ?? (mountCommand = new Command(() => { App.GetInstance<IMountService>().Mount(Host); }, () => Session == null));

        public string Name => BookmarkNameProvider.toString(Host);

        public bool OpenInTerminalAvailable => Host.getProtocol().getType() == ch.cyberduck.core.Protocol.Type.sftp;

        public Command Reveal => revealCommand ?? (revealCommand = new Command(() => { App.GetInstance<IMountService>().Reveal(Host); }, () => Session != null && Session.getStatus() != SessionFilesystem.State.closed));

        /// <summary>
        /// Looked up anew on every read, so command checks follow the registry's current state
        /// rather than a snapshot.
        /// </summary>
        public SessionFilesystem Session => FilesystemMountRegistry.get().get(Host);

        public Command Terminal => terminalCommand ?? (terminalCommand = new Command(() => { App.GetInstance<IMountService>().Terminal(Host); }, () => Session != null && Session.getStatus() != SessionFilesystem.State.closed));

        public Command Unmount => unmountCommand ?? (unmountCommand = new Command(() => { App.GetInstance<IMountService>().Disconnect(Host); }, () => Session != null && Session.getStatus() != SessionFilesystem.State.closed));

        /// <summary>
        /// SingleOrDefault gives null when no protocol view model matches this host's protocol, and
        /// throws if several match.
        /// </summary>
        public ProtocolViewModel Protocol => App.GetInstance<IProtocolsService>().ViewModels.SingleOrDefault(p => p.Protocol == Host.getProtocol());

        public App App { get; } = (App)System.Windows.Application.Current;

        public HostViewModel(Host host, bool editable = false)
        {
            Host = host;
            Editable = editable;

            // Drive changes can alter which commands apply, so both events route to the same
            // refresh handler.
            App.GetInstance<IDriveService>().DriveAdded += Drives_DriveChanged;
            App.GetInstance<IDriveService>().DriveRemoved += Drives_DriveChanged;
        }

        ~HostViewModel()
        {
            App.GetInstance<IDriveService>().DriveAdded -= Drives_DriveChanged;
            App.GetInstance<IDriveService>().DriveRemoved -= Drives_DriveChanged;
        }

        public void Changed()
        {
            // An empty property name tells WPF bindings that every property changed, and the event
            // is raised through IDispatch.
            App.GetInstance<IDispatch>().Invoke(PropertyChanged, new object[] { this, new PropertyChangedEventArgs(string.Empty) });
            // Then re-evaluates command availability as if a drive had changed, since the handler
            // ignores its arguments.
            Drives_DriveChanged(this, null);
        }

        private void Drives_DriveChanged(object sender, DriveChangedEventArgs e)
        {
            Edit.RaiseExecuteChanged();
            Mount.RaiseExecuteChanged();
            Reveal.RaiseExecuteChanged();
            Terminal.RaiseExecuteChanged();
            Unmount.RaiseExecuteChanged();
        }

        private Command deleteCommand;
        private Command editCommand;
        private Command mountCommand;
        private Command revealCommand;
        private Command terminalCommand;
        private Command unmountCommand;
    }
}
