#define RELEASE
using ch.cyberduck.core;
using ch.cyberduck.core.aquaticprime;
using ch.cyberduck.core.exception;
using ch.cyberduck.core.local;
using ch.cyberduck.core.notification;
using ch.cyberduck.core.preferences;
using ch.cyberduck.core.threading;
using ch.cyberduck.core.updater;
using Ch.Cyberduck.Core.Sparkle;
using ch.iterate.mountainduck.fs;
using ch.iterate.mountainduck.nativity;
using ch.iterate.mountainduck.windows.Controller;
using ch.iterate.mountainduck.windows.Controller.Preferences;
using ch.iterate.mountainduck.windows.Extensions;
using ch.iterate.mountainduck.windows.Interop;
using ch.iterate.mountainduck.windows.Messages;
using ch.iterate.mountainduck.windows.Properties;
using ch.iterate.mountainduck.windows.Reporting;
using ch.iterate.mountainduck.windows.i18n;
using ch.iterate.mountainduck.windows.Services;
using ch.iterate.mountainduck.windows.Services.Interfaces;
using ch.iterate.mountainduck.windows.Views;
using Ch.Iterate.Mountainduck.Fs;
using com.liferay.nativity.control;
using Microsoft.Win32;
using NamedPipeWrapper;
using org.apache.log4j;
using StructureMap;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;

namespace ch.iterate.mountainduck.windows
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    /// 
    #region Entry Point

    public partial class App : System.Windows.Application, IAppService
    {
        #region Initialization

        public const string RunKey = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";
        public const string SortHostnameProperty = "hostname";
        public const string SortNicknameProperty = "nickname";
        public const string SortProtocolProperty = "protocol";

        static Lazy<Container> container = new Lazy<Container>(() => new Container(config =>
        {
            config.TransientTracking = StructureMap.Pipeline.TransientTracking.ExplicitReleaseMode;
            config.For<IRegistry>().Use(config);

            config.For<IDispatch>().Use<AppDispatcher>();
            config.For<IDialogService>().Use<TaskDialogService>();
            config.For<ISelectFileService>().Use<SelectOpenFileDialog>();

            config.ForSingletonOf<FailureDiagnostics>().Use<DefaultFailureDiagnostics>();
            config.ForSingletonOf<IBookmarkService>().Use<BookmarkController>();
            config.ForSingletonOf<IDriveService>().Use<DriveController>();
            config.ForSingletonOf<IHistoryService>().Use<HistoryController>();
            config.ForSingletonOf<IMountService>().Use<MountController>();
            config.ForSingletonOf<IProtocolsService>().Use<ProtocolController>();
            config.ForSingletonOf<ISortService>().Use<SortController>();
            config.ForSingletonOf<ITrayService>().Use<TrayController>();
            config.ForSingletonOf<ITrialService>().Use<TrialController>();

            config.ForSingletonOf<NativityService>().Use<ContextMenuService>();

            config.For<IBookmarkVolumeView>().Use<BookmarkVolumeWindow>();
            config.For<IBookmarkVolumeService>().Use<BookmarkVolumeController>();

            config.ForSingletonOf<ch.cyberduck.core.Controller>().Use<NativeController>();
            config.ForSingletonOf<DiskLetterVolumeService>().Use(() => (DiskLetterVolumeService) VolumeServiceFactory.get());

            config.For<AlertCallback>().Use(() => AlertCallbackFactory.get(GetInstance<ch.cyberduck.core.Controller>()));
            config.For<BrowserLauncher>().Use(x => BrowserLauncherFactory.get());
            config.For<HostPasswordStore>().Use(() => PasswordStoreFactory.get());
            config.For<LoginCallback>().Use(x => LoginCallbackFactory.get(GetInstance<ch.cyberduck.core.Controller>()));
            config.For<Preferences>().Use(x => PreferencesFactory.get());
            config.For<NotificationService>().Use(x => NotificationServiceFactory.get());
            config.For<NotificationAlertCallback>().Use<NotificationAlertCallback>();
            config.For<PathContainerService>().Use<PathContainerService>();
            config.For<ch.cyberduck.core.sftp.openssh.OpenSSHPrivateKeyConfigurator>().Use(x => new ch.cyberduck.core.sftp.openssh.OpenSSHPrivateKeyConfigurator(LocalFactory.get(GetInstance<Preferences>().getProperty("local.user.home"), ".ssh")));
            config.ForSingletonOf<UpdateChecker>().Use<PeriodicUpdateChecker>(x => PeriodicUpdateCheckerFactory.get(GetInstance<ch.cyberduck.core.Controller>()));
            config.For<PasswordStrengthValidator>().Use<PasswordStrengthValidator>();
            config.ForSingletonOf<NativityControl>().Use(x => NativityControlFactory.get());

            config.Forward<AlertCallback, IAlertService>();
            config.Forward<ch.cyberduck.core.Controller, BackgroundActionListener>();
            config.Forward<ch.cyberduck.core.Controller, ProgressListener>();
            config.Forward<ch.cyberduck.core.Controller, TranscriptListener>();
            config.Forward<IMountService, ConnectCallback>();
            config.Forward<UpdateChecker, PeriodicUpdateChecker>();
        }));

        public Logger Logger { get; } = Logger.getLogger("AppController");

        public static Assembly CurrentAssembly { get; } = Assembly.GetAssembly(typeof(App));

        public static Container Container => container.Value;

        public static IRegistry Registry => GetInstance<IRegistry>();
        public WaitHandle AppStarted { get; private set; }

        public IBookmarkService Bookmarks => GetInstance<IBookmarkService>();

        public ch.cyberduck.core.local.Application CyberduckApp { get; private set; }

        public CancellationTokenSource AppShutdown { get; } = new CancellationTokenSource();

        public static IEnumerable<T> GetAllInstances<T>() => Container.GetAllInstances<T>();

        public static T GetInstance<T>() => Container.GetInstance<T>();

        public IHistoryService History => GetInstance<IHistoryService>();

        public Mutex Mutex { get; private set; }

        public PipeListener PipeListener { get; private set; }

        public IProtocolsService Protocols => GetInstance<IProtocolsService>();

        public ISortService Sorting => GetInstance<ISortService>();

        public ITrayService Tray => GetInstance<ITrayService>();

        public PeriodicUpdateChecker PeriodicUpdater => GetInstance<PeriodicUpdateChecker>();

        /// <summary>
        /// Stops the app from starting after windows login
        /// </summary>
        [Conditional("RELEASE")]
        public void DisableAutostart()
        {
            try
            {
                using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(RunKey, true))
                {
                    key.DeleteValue(CyberduckApp.getName(), false);
                }
            }
            catch (Exception e)
            {
                Logger.warn($"Failure disabling autostart: {e.Message}");
            }
        }

        /// <summary>
        /// Starts the app after windows login
        /// </summary>
        [Conditional("RELEASE")]
        public void EnableAutostart()
        {
            try
            {
                using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(RunKey, true))
                {
                    key.SetValue(CyberduckApp.getName(), CyberduckApp.getIdentifier());
                }
            }
            catch (Exception e)
            {
                Logger.warn($"Failure enabling autostart: {e.Message}");
            }
        }

        async Task<TResult> SafeReleaseCustomFunc<TIn, TResult>(Func<TIn, TResult> func, Func<TResult> @default) where TIn : class
        {
            var instance = Container.Model.InstancesOf<TIn>().SingleOrDefaultNoThrow();
            if (instance?.ObjectHasBeenCreated() == true)
            {
                var item = instance.Get<TIn>();

                return await Task.Run(() => func(item));
            }
            else
            {
                return @default();
            }
        }

        async void IAppService.ShutdownApp()
        {
            if (!await SafeReleaseCustomFunc<IMountService, bool>(x => x.TryDisconnectAll(), () => true))
            {
                return;
            }
            AppShutdown.Cancel();
            await DisposeApp();
            await Dispatcher.InvokeAsync(Shutdown);
        }

        async void IAppService.ShutdownAppWithoutAutostart()
        {
            if (!await SafeReleaseCustomFunc<IMountService, bool>(x => x.TryDisconnectAll(), () => true))
            {
                return;
            }
            AppShutdown.Cancel();
            DisableAutostart();
            await DisposeApp();
            await Dispatcher.InvokeAsync(Shutdown);
        }

        protected override async void OnStartup(StartupEventArgs e)
        {
            if (!System.Diagnostics.Debugger.IsAttached)
            {
                System.AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            }
            Container.Inject<IAppService>(this);

            PreferencesFactory.set(new ApplicationPreferences());
            CyberduckApp = new ch.cyberduck.core.local.Application(Assembly.GetExecutingAssembly().Location, GetInstance<Preferences>().getProperty("application.name"));

            if (Logger.isDebugEnabled())
            {
                Logger.debug($"Running version {GetInstance<Preferences>().getProperty("application.version")}.{GetInstance<Preferences>().getProperty("application.revision")}");
            }

            var waitTrigger = new ManualResetEventSlim();
            AppStarted = waitTrigger.WaitHandle;

            base.OnStartup(e);
            Mutex = new Mutex(true, $"iterate/{Localization.AssemblyProduct}", out bool isNewInstance);

            GetInstance<IProtocolsService>().Register();

            if (isNewInstance)
            {
                if (Logger.isDebugEnabled())
                {
                    Logger.debug("Starting new Instance");
                }

                GetInstance<ITrialService>();
                GetInstance<IDriveService>();
                GetInstance<ISortService>();
                GetInstance<IHistoryService>();
                GetInstance<IBookmarkService>();
                GetInstance<IMountService>();
                GetInstance<ITrayService>();
                PipeListener = new PipeListener(this);
            }
            else
            {
                if (Logger.isDebugEnabled())
                {
                    Logger.debug("Started second instance. Uploading arguments.");
                }
            }

            var client = new NamedPipeClient<Message>(Pipes.PipeName)
            {
                AutoReconnect = false
            };

            client.ServerMessage += delegate (NamedPipeConnection<Message, Message> connection, Message message)
            {
                if (message is HeloMessage)
                {
                    for (var arg = 0; arg < e.Args.Length; arg++)
                    {
                        Message msg = null;

                        var argument = e.Args[arg];
                        if (argument.StartsWith("-D", StringComparison.OrdinalIgnoreCase))
                        {
                            var idx = argument.IndexOf("=");
                            if (idx != -1)
                            {
                                msg = new UpdatePropertyMessage
                                {
                                    Property = argument.Substring(2, idx - 2),
                                    Value = argument.Substring(idx + 1)
                                };
                            }
                            else
                            {
                                msg = new QueryPropertyMessage
                                {
                                    Property = argument.Substring(2)
                                };
                            }
                        }
                        else
                        {
                            var disabledProtocol = new DisabledProtocol();
                            var host = HostParser.parse(ProtocolFactory.get(), disabledProtocol, argument);
                            if (host.getProtocol().getScheme() == Scheme.file)
                            {
                                Local local;
                                if (host.getProtocol() == disabledProtocol)
                                {
                                    // if no protocol is given this will create a file: protocol File
                                    local = LocalFactory.get(argument);
                                }
                                else
                                {
                                    local = LocalFactory.get(host.getDefaultPath());
                                }
                                if (local.exists())
                                {
                                    switch (local.getExtension().ToLowerInvariant())
                                    {
                                        case "mountainducklicense":
                                        {
                                            msg = new LicenseMessage(local.getAbsolute());
                                            break;
                                        }
                                        case "cyberduckprofile":
                                        {
                                            msg = new ProfileMessage(local.getAbsolute());
                                            break;
                                        }
                                        case "duck":
                                        {
                                            msg = new BookmarkMessage(local.getAbsolute());
                                            break;
                                        }
                                        default:
                                        {
                                            if (host.getProtocol() != disabledProtocol)
                                            {
                                                msg = new QuickConnectMessage
                                                {
                                                    Uri = argument
                                                };
                                            }
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    msg = new QuickConnectMessage
                                    {
                                        Uri = argument
                                    };
                                }
                            }
                            else
                            {
                                msg = new QuickConnectMessage
                                {
                                    Uri = argument
                                };
                            }
                        }
                        if (msg != null)
                        {
                            connection.PushMessage(msg);
                        }
                    }

                    connection.PushMessage(new ByeMessage());
                }
                else if (message is ByeMessage)
                {
                    connection.Close();
                    waitTrigger.Set();
                }
            };

            client.Start(!isNewInstance);

            if (!isNewInstance)
            {
                waitTrigger.Wait(12500, AppShutdown.Token);

                ((IAppService)this).ShutdownApp();
            }
            else
            {
                EnableAutostart();

                var bookmarkService = GetInstance<IBookmarkService>();

                bookmarkService.Load();

                PipeListener.Listen();

                if (!await Task.Run(() => waitTrigger.Wait(12500, AppShutdown.Token)))
                {
                    ((IAppService)this).ShutdownApp();
                }
                else
                {

                    GetInstance<IHistoryService>().Load();

                    RegisterTrial(LicenseFactory.find(new DisabledLicenseVerifierCallback()));

                    ThirdpartyBookmarkImporter.Import();

                    canShutdownCallback = CanShutdownCallback;
                    shutdownRequestCallback = ShutdownRequestCallback;

                    WinSparklePeriodicUpdateChecker.SetCanShutdownCallback(canShutdownCallback);
                    WinSparklePeriodicUpdateChecker.SetShutdownRequestCallback(shutdownRequestCallback);

                    StartUpdater();

                    GetInstance<IMountService>().As<MountController>().Restore();

                    if (bookmarkService.Bookmarks.Count == 0)
                    {
                        bookmarkService.EditBookmark(null);
                    }
                }
            }

        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            if (!(e.ExceptionObject is Exception exception))
            {
                return;
            }
            ExceptionReport report;
            using (var generator = new ExceptionReportGenerator(exception, CurrentAssembly))
            {
                report = generator.CreateExceptionReport();
            }
            var result = GetInstance<IDialogService>().Show(
                title: Localization.AssemblyProduct,
                mainIcon: Services.Dialogs.DialogIcon.Error,
                mainInstruction: CrashStrings.DoYouWantToReportTheLastCrash,
                content: CrashStrings.TheApplicationHasRecentlyCrashedToHelpImproveItYouCanSendTheCrashLogToTheAuthor,
                expandedInfo: report.ToString(),
                customButtons: new[] { CrashStrings.Send, CrashStrings.DontSend });
            if (result.CustomButtonResult == 0)
            {
                var folder = LocalFactory.get(SupportDirectoryFinderFactory.get().find(), "CrashReporter");
                folder.mkdir();
                System.IO.File.WriteAllText(LocalFactory.get(folder, $"{DateTime.Now:yyyyMMdd-HHmmss}.log").getAbsolute(), report.ToString());
            }
        }

        private void Application_Exit(object sender, ExitEventArgs e)
        {
            GetInstance<Preferences>().save();
            Settings.Default.Save();
            TemporaryFileServiceFactory.get()?.shutdown();
        }

        private int CanShutdownCallback()
        {
            return Convert.ToInt32(GetInstance<IMountService>().TryDisconnectAll());
        }

        async Task SafeReleaseDispose<T>() where T : class
        {
            var instance = Container.Model.InstancesOf<T>().SingleOrDefaultNoThrow();
            if (instance?.ObjectHasBeenCreated() == true)
            {
                var item = instance.Get<T>();

                await Task.Run(() =>
                {
                    if (item is IDisposable disposable)
                    {
                        disposable.Dispose();
                    }
                    Container.Release(item);
                });
            }
        }

        async Task SafeReleaseCustomAction<T>(Action<T> action) where T : class
        {
            var instance = Container.Model.InstancesOf<T>().SingleOrDefaultNoThrow();
            if (instance?.ObjectHasBeenCreated() == true)
            {
                var item = instance.Get<T>();

                await Task.Run(() => action(item));
            }
        }

        async Task DisposeApp()
        {
            await Task.Run(() => PeriodicUpdater?.unregister());
            await Task.Run(() => PipeListener?.Close());
            await SafeReleaseCustomAction<NativityControl>(x => x.disconnect());
            await SafeReleaseDispose<ITrayService>();
            await SafeReleaseDispose<IMountService>();
            await SafeReleaseDispose<IBookmarkService>();
            await SafeReleaseDispose<IProtocolsService>();
            await SafeReleaseDispose<IHistoryService>();
            await SafeReleaseDispose<ISortService>();
            await SafeReleaseDispose<IDriveService>();
        }

        [Conditional("RELEASE")]
        void RegisterTrial(License license)
        {
            GetInstance<ITrialService>().register(license);
        }

        void ShutdownRequestCallback()
        {
            ((IAppService)this).ShutdownApp();
        }

        [Conditional("RELEASE")]
        void StartUpdater()
        {
            if (PeriodicUpdater.hasUpdatePrivileges())
            {
                // Run update check
                if (PreferencesFactory.get().getBoolean("update.check"))
                {
                    PeriodicUpdater.check(true);
                    PeriodicUpdater.register();
                }
            }
        }

        #region WPF - GUI

        #region Initialize Component

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            Exit += new ExitEventHandler(Application_Exit);

            System.Uri resourceLocater = new System.Uri("/zenderix DataBox;component/app.xaml", System.UriKind.Relative);

            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        #endregion

        #region Entry Point
        [System.STAThreadAttribute()]
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public static void Main()
        {
            App app = new App();
            app.InitializeComponent();
            app.Run();
        }
        #endregion
        #endregion
        #endregion

        #region Instance 
        private WinSparkle.win_sparkle_can_shutdown_callback_t canShutdownCallback;
        private WinSparkle.win_sparkle_shutdown_request_callback_t shutdownRequestCallback;
        private bool _contentLoaded;

        private sealed class DisabledProtocol : AbstractProtocol
        {
            public override string getDescription()
            {
                return string.Empty;
            }

            public override string getIdentifier()
            {
                return "file";
            }

            public override Scheme getScheme()
            {
                return Scheme.file;
            }
        }
        #endregion
    }
    #endregion
}
