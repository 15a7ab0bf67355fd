/*
 * Runs a named-pipe server through which other processes of the same user session hand requests to
 * the running app. Each client that connects is greeted with a HeloMessage, and each incoming
 * message is dispatched by its type to license activation, profile import, bookmark import,
 * preference query or update, quick connect, or a Bye echo. The work runs on the pipe callback
 * thread, while dialogs and bookmark editors are posted to the UI through IDispatch. Listen must
 * run before Close, because Close cancels the token source that Listen creates.
 */
using System;
using System.Linq;
using System.Threading;
using ch.cyberduck.core;
using ch.cyberduck.core.aquaticprime;
using ch.cyberduck.core.pool;
using ch.cyberduck.core.preferences;
using ch.cyberduck.core.threading;
using ch.cyberduck.core.worker;
using ch.iterate.mountainduck.fs;
using ch.iterate.mountainduck.registration;
using ch.iterate.mountainduck.windows.Services.Dialogs;
using ch.iterate.mountainduck.windows.Services.Interfaces;
using ch.iterate.mountainduck.windows.Messages;
using ch.iterate.mountainduck.windows.Views;
using NamedPipeWrapper;
using org.apache.log4j;
using Action = System.Action;
using Exception = System.Exception;

namespace ch.iterate.mountainduck.windows.Services
{
    public class PipeListener
    {
        private static readonly Logger Log = Logger.getLogger(typeof(PipeListener).FullName);
        /// <summary>
        /// Created by Listen and cancelled by Close, so it is null until Listen has run.
        /// </summary>
        private CancellationTokenSource pipeCancellationTokenSource;

        private NamedPipeServer<Message> server;

        public PipeListener(App app)
        {
            App = app;
            // The pipe name depends on the user, domain and session, so each login session has its
            // own server.
            server = new NamedPipeServer<Message>(Services.Pipes.PipeName);
            server.ClientConnected += ClientConnected;
            server.ClientMessage += ClientMessage;
            server.ClientDisconnected += Server_ClientDisconnected;
        }

        protected App App { get; }

        public Logger Logger { get; } = Logger.getLogger("PipeListener");

        /// <summary>
        /// The server is stopped before the token is cancelled; this needs Listen to have run
        /// first.
        /// </summary>
        public void Close()
        {
            server.Stop();
            pipeCancellationTokenSource.Cancel();
        }

        public void Listen()
        {
            pipeCancellationTokenSource = new CancellationTokenSource();
            server.Start();
        }

        private void ClientConnected(NamedPipeConnection<Message, Message> connection)
        {
            // Every new client first receives a HeloMessage before any exchange.
            connection.PushMessage(new HeloMessage());
        }

        private void ClientMessage(NamedPipeConnection<Message, Message> connection, Message message)
        {
            var dialog = App.GetInstance<IDialogService>();
            var dispatch = App.GetInstance<IDispatch>();
            // Shared by every message box below: if the clicked entry carries a hyperlink, it is
            // opened in the browser. The callback returns false in every case.
            DialogCallback dialogCallback =
                (d, a, s) =>
                {
                    if (!string.IsNullOrWhiteSpace(a.Hyperlink))
                    {
                        App.GetInstance<ch.cyberduck.core.local.BrowserLauncher>().open(a.Hyperlink);
                    }
                    return false;
                };
            // All path-based messages resolve their file into a Local once, before the subtype
            // checks.
            if (message is PathMessage)
            {
                var local = LocalFactory.get(((PathMessage)message).Path);
                if (message is LicenseMessage)
                {
                    License license = LicenseFactory.get(local);
                    // The license must pass its own check plus the expiry and upgrade verifiers.
                    // The disabled callback means verification shows no prompts.
                    var v = new LicenseVerifierChain(new LicenseVerifier[]
                    {
                        license,
                        new ExpiryLicenseVerifier(license),
                        new UpgradeLicenseVerifier(license)
                    }).verify(new DisabledLicenseVerifierCallback());
                    if (v)
                    {
                        // On success the trial is unregistered and the license file is copied into
                        // the application support directory under its own file name.
                        App.GetInstance<ITrialService>().unregister();
                        local.copy(LocalFactory.get(SupportDirectoryFinderFactory.get().find(), local.getName()));
                        dispatch.InvokeAsync(() => dialog.MessageBox(Localization.MountainDuckApp, Localization.ActivationSuccess,
                            new[] { Localization.OK }, dialogCallback));
                    }
                    else
                    {
                        dispatch.InvokeAsync(() => dialog.MessageBox(Localization.MountainDuckApp, Localization.ActivationFailed,
                            new[] { Localization.OK }, dialogCallback));
                    }
                    return;
                }
                if (message is ProfileMessage)
                {
                    // An unreadable profile yields null, and the message is then dropped without
                    // feedback.
                    var p = ProfileReaderFactory.get().read(local);
                    if (p == null)
                    {
                        return;
                    }
                    if (Logger.isDebugEnabled())
                    {
                        Logger.debug($"Importing profile {p.getName()}");
                    }
                    // A disabled profile is read but is not registered, bookmarked or copied.
                    if (p.isEnabled())
                    {
                        ProtocolFactory.get().register(p);
                        var protocols = App.GetInstance<IProtocolsService>();
                        // The protocol list is replaced with all registered protocols and the view
                        // models are reset, so the UI picks up the new profile.
                        protocols.Protocols.Source = ProtocolFactory.get().find();
                        protocols.ViewModels.Reset();
                        // A new bookmark is created from the profile's default hostname and port.
                        var bookmark = new Host(p, p.getDefaultHostname(), p.getDefaultPort());
                        App.GetInstance<IBookmarkService>().Bookmarks.Add(bookmark);
                        // The profiles folder under the support directory is created if needed,
                        // and the profile file is copied into it.
                        var profiles = LocalFactory.get(SupportDirectoryFinderFactory.get().find(), PreferencesFactory.get().getProperty("profiles.folder.name"));
                        profiles.mkdir();
                        local.copy(LocalFactory.get(profiles, local.getName()));
                    }
                    return;
                }
                if (message is BookmarkMessage)
                {
                    // A bookmark read from the file is added first; the editor is then opened for
                    // it on the UI thread.
                    var bookmark = (Host) HostReaderFactory.get().read(local);
                    if (bookmark == null)
                    {
                        return;
                    }
                    App.GetInstance<IBookmarkService>().Bookmarks.Add(bookmark);
                    // Show bookmark dialog
                    dispatch.InvokeAsync(() => App.GetInstance<IBookmarkService>().EditBookmark(bookmark));
                    return;
                }
            }
            // A query shows "key = current value" in a message box; an update stores the value
            // first and then shows "key = new value".
            if (message is PropertyMessage)
            {
                var property = ((PropertyMessage) message).Property;
                if (message is QueryPropertyMessage)
                {
                    dispatch.InvokeAsync(() => dialog.MessageBox(Localization.MountainDuckApp, $"{property} = {App.GetInstance<Preferences>().getProperty(property)}", new string[] { Localization.OK }, dialogCallback));
                    return;
                }
                if (message is UpdatePropertyMessage)
                {
                    var v = ((UpdatePropertyMessage)message).Value;
                    App.GetInstance<Preferences>().setProperty(property, v);
                    dispatch.InvokeAsync(() => dialog.MessageBox(Localization.MountainDuckApp, $"{property} = {v}", new string[] { Localization.OK }, dialogCallback));
                    return;
                }
            }
            if (message is QuickConnectMessage)
            {
                // If no matching bookmark exists, the editor is opened for the parsed host. The
                // host is not added to the bookmarks here.
                Host bookmark = HostParser.parse(((QuickConnectMessage) message).Uri);
                if (!Reveal(bookmark))
                {
                    dispatch.InvokeAsync(() => App.GetInstance<IBookmarkService>().EditBookmark(bookmark));
                }
                return;
            }
            if (message is ByeMessage)
            {
                // A Bye is sent straight back to the same client.
                connection.PushMessage(message);
            }
        }

        private void Server_ClientDisconnected(NamedPipeConnection<Message, Message> connection)
        {
            // Closes the server side of a connection once the client has gone.
            connection.Close();
        }

        /// <summary>
        /// Finds the bookmark that best matches the host, then either mounts it or opens or reveals
        /// the host's default path inside the existing mount. Returns true once a bookmark matched,
        /// except when it counts as mounted but has no registered filesystem.
        /// </summary>
        private bool Reveal(Host host)
        {
            // Lookup and reveal if already mounted
            var bookmark = App.GetInstance<IBookmarkService>().Bookmarks
                .Select(x =>
                {
                    var full = host.compareTo(x) == 0;
                    var exact = Object.Equals(x.getHostname(), host.getHostname());
                    var protocol = Object.Equals(x.getProtocol(), host.getProtocol()) && exact;
                    var providerProtocol = Object.Equals(x.getProtocol().getIdentifier(), host.getProtocol().getIdentifier()) && exact;
                    // The three flags form a 3-bit score: full match = 4, same protocol and
                    // hostname = 2, same protocol identifier and hostname = 1. For example, a
                    // bookmark with the same hostname and protocol that is not a full match scores
                    // 3. Zero scores are dropped and the highest score wins; on a tie, the stable
                    // sort keeps list order.
                    var bitfield = 0;
                    bitfield = (bitfield << 1) + (full ? 1 : 0);
                    bitfield = (bitfield << 1) + (protocol ? 1 : 0);
                    bitfield = (bitfield << 1) + (providerProtocol ? 1 : 0);
                    return new
                    {
                        Host = x,
                        Mask = bitfield
                    };
                })
                .Where(x => x.Mask > 0)
                .OrderByDescending(x => x.Mask)
                .Select(x => x.Host).FirstOrDefault();
            if (bookmark != null)
            {
                var mountService = App.GetInstance<IMountService>();
                if (!mountService.IsMounted(bookmark))
                {
                    // An unmounted bookmark is only mounted; the default path is not opened, and
                    // the method still returns true.
                    mountService.Mount(bookmark);
                }
                else
                {
                    var fs = FilesystemMountRegistry.get().get(bookmark);
                    if (fs == null)
                    {
                        return false;
                    }
                    // A null default path means the mount root. Components are pushed from the end
                    // of the path backwards and popped from the front, so for /a/b the segment a
                    // is appended to the mountpoint before b.
                    var path = host.getDefaultPath();
                    var parent = path ?? System.IO.Path.DirectorySeparatorChar.ToString();
                    var elements = new System.Collections.Generic.Stack<string>();
                    while (System.IO.Path.GetDirectoryName(parent) != parent)
                    {
                        elements.Push(System.IO.Path.GetFileName(parent));
                        parent = System.IO.Path.GetDirectoryName(parent);
                    }
                    Local l = fs.getMountpoint();
                    while (elements.Count > 0)
                    {
                        l = LocalFactory.get(l, elements.Pop());
                    }
                    // Whether the path is a file is judged from the path string alone. A file is
                    // opened with its default application and anything else is revealed in
                    // Explorer. A failure is only logged.
                    if (path != null && ch.cyberduck.core.AbstractPath.Type.file == new DefaultPathKindDetector().detect(path))
                    {
                        if (!ch.cyberduck.core.local.ApplicationLauncherFactory.get().open(l))
                        {
                            Log.warn($"Failure opening path {path} in {bookmark}");
                        }
                    }
                    else
                    {
                        if (!ch.cyberduck.core.local.RevealServiceFactory.get().reveal(l))
                        {
                            Log.warn($"Failure revealing path {path} in {bookmark}");
                        }
                    }
                }
                return true;
            }
            return false;
        }
    }
}
