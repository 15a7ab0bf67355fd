/*
 * Starts the trial license through TrialKeyLicenseService, passing it a TrialCallback bound to
 * this controller. Each nested callback type keeps a reference back to the controller. When the
 * shutdown timer reports done, ShutdownCallback queues ShowExpiredDialog on the dispatcher
 * asynchronously instead of calling it directly.
 */
using ch.cyberduck.core;
using ch.cyberduck.core.aquaticprime;
using ch.cyberduck.core.exception;
using ch.cyberduck.core.i18n;
using ch.iterate.mountainduck.registration;
using ch.iterate.mountainduck.windows.Services;
using ch.iterate.mountainduck.windows.Services.Dialogs;
using ch.iterate.mountainduck.windows.Services.Interfaces;
using ch.iterate.mountainduck.windows.Views;
using ch.iterate.mountainduck.windows.Views.Preferences.License;
using ch.cyberduck.core.local;
using org.apache.log4j;
using System;
using System.Windows;
using ch.iterate.mountainduck.windows.i18n;
using SysTimer = System.Timers.Timer;
using Action = System.Action;

namespace ch.iterate.mountainduck.windows.Controller
{
    public partial class TrialController : AbstractShutdownTimer, ITrialService, ShutdownTimer
    {
        public Logger Logger { get; } = LogManager.getLogger("TrialController");

        void Trial()
        {
            // The license service is given the application's core Controller instance, resolved
            // from the App container.
            new TrialKeyLicenseService(App.GetInstance<ch.cyberduck.core.Controller>()).install(new TrialCallback(this));
        }

        public partial class DialogUpgradeLicenseVerifierCallback : LicenseVerifierCallback
        {
            private readonly TrialController trialController;

            public DialogUpgradeLicenseVerifierCallback(TrialController trialController)
            {
                this.trialController = trialController;
            }
        }

        public partial class ShutdownCallback : AbstractShutdownTimer.Callback
        {
            private readonly TrialController trialController;

            public ShutdownCallback(TrialController trialController)
            {
                this.trialController = trialController;
            }

            public void done()
            {
                // InvokeAsync queues the dialog and returns immediately, so done does not wait for
                // the dialog to be shown or closed.
                App.GetInstance<IDispatch>().InvokeAsync(new Action(ShowExpiredDialog));
            }
        }

        public partial class TrialCallback : TrialKeyLicenseService.Callback, LicenseVerifierCallback
        {
            private readonly TrialController trialController;

            public TrialCallback(TrialController trialController)
            {
                this.trialController = trialController;
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if the current application is not an App.
        /// </summary>
        public App App { get; } = (App) System.Windows.Application.Current;
    }
}
