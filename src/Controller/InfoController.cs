/*
 * Holds the set of files shown in an info window together with one view model per feature that the
 * current filesystem supports. Assigning Filesystem derives Host and UrlProvider, then rebuilds
 * the general, permissions, metadata, CDN and S3 view models from the features the filesystem
 * reports. Each property setter disposes the view model it replaces. After Files changes,
 * UpdateFiles recomputes the containers, the single selected path, the title and the URL. An
 * AutoResetEvent serves as a one-slot gate: Lock takes it, and Enabled probes it without holding
 * it.
 */
using ch.cyberduck.core;
using ch.cyberduck.core.cdn;
using ch.cyberduck.core.features;
using ch.iterate.mountainduck.fs;
using ch.iterate.mountainduck.notification;
using ch.iterate.mountainduck.transfer;
using ch.iterate.mountainduck.windows.Extensions;
using ch.iterate.mountainduck.windows.i18n;
using ch.iterate.mountainduck.windows.Interop;
using ch.iterate.mountainduck.windows.ViewModels;
using ch.iterate.mountainduck.windows.ViewModels.Info;
using ch.iterate.mountainduck.windows.ViewModels.Info.CDN;
using ch.iterate.mountainduck.windows.ViewModels.Info.Permissions;
using ch.iterate.mountainduck.windows.ViewModels.Info.Permissions.ACL;
using ch.iterate.mountainduck.windows.ViewModels.Info.Permissions.Unix;
using ch.iterate.mountainduck.windows.ViewModels.Info.S3;
using java.util;
using Hardcodet.Wpf.TaskbarNotification;
using java.util.concurrent;
using java.util.concurrent.locks;
using org.apache.log4j;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Timers;
using System.Windows;
using ch.cyberduck.core.s3;
using ch.iterate.mountainduck.registration;
using ch.iterate.mountainduck.windows.Services;
using ch.iterate.mountainduck.windows.Services.Interfaces;

namespace ch.iterate.mountainduck.windows.Controller
{
    public class InfoController : NotifyBase, IDisposable
    {
        /// <summary>
        /// Starts signalled, so the first non-blocking wait succeeds and the controller begins
        /// enabled.
        /// </summary>
        private AutoResetEvent asyncOperation = new AutoResetEvent(true);
        private bool busy;

        private CDNInfoViewModel cdn;
        private Path container;

        private SessionFilesystem filesystem;
        private GeneralInfoViewModel general;

        private Host host;

        private HostViewModel hostViewModel;
        private MetadataViewModel metadata;

        private Path path;

        private PermissionsViewModel permissions;
        private S3InfoViewModel s3Settings;

        private string title;

        private DescriptiveUrlBag url;

        private UrlProvider urlProvider;

        private Window window;

        /// <summary>
        /// Backed by a hash set, so files in the same container add only one entry; for example,
        /// three files in one bucket yield a single container.
        /// </summary>
        public JavaSet<Path> Containers { get; } = new JavaSet<Path>(new HashSet());

        public JavaList<Path> Files { get; } = new JavaList<Path>();


        /// <summary>
        /// Title used whenever Path is null after UpdateFiles.
        /// </summary>
        public static string MultipleFiles => $"({LocalizableStrings.MultipleFiles})";

        public EventWaitHandle AsyncOperation => asyncOperation;

        public bool Busy
        {
            get { return busy; }
            set { RaiseSetIfChanged(ref busy, value); }
        }

        public CDNInfoViewModel CDN
        {
            get { return cdn; }
            set
            {
                // The old instance is disposed only when a different instance is assigned, so
                // assigning the current view model again leaves it alive; the other view model
                // setters below follow the same rule.
                if (WouldChange(cdn, value))
                {
                    CDN?.Dispose();
                }

                RaiseSetIfChanged(ref cdn, value);
            }
        }

        public Path Container
        {
            get { return container; }
        }

        public bool Enabled
        {
            get
            {
                // A zero timeout never blocks, but a successful wait consumes the auto-reset
                // signal, so Set restores it and the getter only probes. While Lock holds the
                // gate, the wait returns false, Busy becomes true and Enabled reads false.
                var result = AsyncOperation.WaitOne(0);
                if (result)
                {
                    AsyncOperation.Set();
                }

                Busy = !result;
                return result;
            }
        }

        public SessionFilesystem Filesystem
        {
            get { return filesystem; }
            set
            {
                // Reassigning the same filesystem returns here, which keeps every dependent view
                // model intact.
                if (!WouldChange(filesystem, value))
                {
                    return;
                }

                if (!RaiseSetIfChanged(ref filesystem, value))
                {
                    return;
                }

                // Host is set first, which rebuilds HostViewModel before the feature view models
                // are created.
                Host = Filesystem?.getHost();

                UrlProvider = Filesystem?.Feature<UrlProvider>();

                var acl = Filesystem?.Feature<AclPermission>();
                var permission = Filesystem?.Feature<UnixPermission>();
                // When a filesystem offers both features, ACL permissions take precedence over
                // Unix permissions.
                if (acl != null)
                {
                    Permissions = new AclPermissionsViewModel(this, acl);
                }
                else if (permission != null)
                {
                    Permissions = new UnixPermissionsViewModel(this, permission);
                }
                else
                {
                    Permissions = null;
                }
                // Unlike the other view models, General is recreated on every filesystem change,
                // including a change to null.
                General = new GeneralInfoViewModel(this);

                var headers = Filesystem?.Feature<Headers>();
                if (headers != null)
                {
                    Metadata = new MetadataViewModel(this, headers);
                }
                else
                {
                    Metadata = null;
                }

                var configuration = Filesystem?.Feature<DistributionConfiguration>();
                if (configuration != null)
                {
                    CDN = new CDNInfoViewModel(this);
                }
                else
                {
                    CDN = null;
                }

                // With a null filesystem the null-conditional chain yields null, so S3Settings is
                // cleared; only S3 and Google Storage hosts get S3 settings.
                var protocolType = Filesystem?.getHost().getProtocol().getType();
                if (protocolType == Protocol.Type.s3 ||
                    protocolType == Protocol.Type.googlestorage)
                {
                    S3Settings = new S3InfoViewModel(this);
                }
                else
                {
                    S3Settings = null;
                }
            }
        }

        public GeneralInfoViewModel General
        {
            get { return general; }
            set
            {
                if (WouldChange(general, value))
                {
                    General?.Dispose();
                }

                RaiseSetIfChanged(ref general, value);
            }
        }

        public Host Host
        {
            get { return host; }
            set
            {
                // HostViewModel is rebuilt only when the host actually changes.
                if (!RaiseSetIfChanged(ref host, value))
                {
                    return;
                }

                HostViewModel = new HostViewModel(value);
            }
        }

        public HostViewModel HostViewModel
        {
            get { return hostViewModel; }
            set { RaiseSetIfChanged(ref hostViewModel, value); }
        }

        public MetadataViewModel Metadata
        {
            get { return metadata; }
            set
            {
                if (WouldChange(metadata, value))
                {
                    Metadata?.Dispose();
                }

                RaiseSetIfChanged(ref metadata, value);
            }
        }

        public Path Path
        {
            get { return path; }
        }

        public PermissionsViewModel Permissions
        {
            get { return permissions; }
            set
            {
                if (WouldChange(permissions, value))
                {
                    Permissions?.Dispose();
                }

                RaiseSetIfChanged(ref permissions, value);
            }
        }

        public S3InfoViewModel S3Settings
        {
            get { return s3Settings; }
            set
            {
                if (WouldChange(s3Settings, value))
                {
                    S3Settings?.Dispose();
                }

                RaiseSetIfChanged(ref s3Settings, value);
            }
        }

        public string Title
        {
            get { return title; }
            set { RaiseSetIfChanged(ref title, value); }
        }

        public DescriptiveUrlBag Url
        {
            get { return url; }
            set { RaiseSetIfChanged(ref url, value); }
        }

        public UrlProvider UrlProvider
        {
            get { return urlProvider; }
            set { RaiseSetIfChanged(ref urlProvider, value); }
        }

        public Window Window
        {
            get { return window; }
            set { RaiseSetIfChanged(ref window, value); }
        }

        public IDisposable Lock()
        {
            // The callback raises a change notification for Enabled, so bindings re-read the gate
            // state.
            var lck = AsyncOperation.Lock(() =>
            {
                Notify(nameof(Enabled));
            });

            // Dispose clears filesystem, so a lock taken after disposal is released before
            // throwing, leaving the gate free.
            if (Filesystem == null)
            {
                lck.Dispose();
                throw new ObjectDisposedException(nameof(Filesystem));
            }

            return lck;
        }

        public void UpdateFiles()
        {
            // Containers are rebuilt from scratch each time, so containers of files that were
            // removed do not linger.
            Containers.Clear();
            foreach (var file in Files)
            {
                Containers.Add(App.GetInstance<PathContainerService>().getContainer(file));
            }

            // Path and Container have no setters, so they are assigned through their fields
            // without change notification; the Title and Url assignments that follow do notify.
            path = Files.SingleOrDefaultNoThrow();
            container = Containers.SingleOrDefaultNoThrow();

            // A single path shows its shortened absolute path; otherwise the multiple-files text
            // is shown and Url is cleared.
            Title = Path != null ? Interop.PathInterop.Ellipsis(Path.getAbsolute()) : MultipleFiles;
            Url = Path != null ? UrlProvider.toUrl(Path) : null;
        }

        protected override void Dispose(bool disposing)
        {
            // Each view model is disposed before its field is cleared. The fields are nulled
            // directly, bypassing the setters and their notifications, and clearing filesystem
            // makes later Lock calls throw ObjectDisposedException.
            General?.Dispose();
            Permissions?.Dispose();
            Metadata?.Dispose();
            S3Settings?.Dispose();
            CDN?.Dispose();
            general = null;
            permissions = null;
            metadata = null;
            s3Settings = null;
            cdn = null;
            host = null;
            filesystem = null;
        }
    }
}
