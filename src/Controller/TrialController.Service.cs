/*
 * Handles licensing in the trial controller. Register keeps a license that is valid and passes the
 * upgrade check; any other license sends the controller back to the trial. The nested callbacks
 * turn results into dialogs, tray notices and shutdown requests. When the trial reports time left,
 * a notice gives the expiry and a shutdown callback is scheduled for that moment; an expired trial
 * hands over to a new shutdown callback at once. Both dialogs offer a custom button that opens the
 * store page from the "website.store" preference.
 */
using System;
using ch.cyberduck.core.aquaticprime;
using ch.cyberduck.core.local;
using ch.iterate.mountainduck.registration;
using ch.iterate.mountainduck.windows.i18n;
using ch.iterate.mountainduck.windows.Services.Dialogs;
using ch.iterate.mountainduck.windows.Services.Interfaces;

namespace ch.iterate.mountainduck.windows.Controller
{
    public partial class TrialController
    {
        public void register(License license)
        {
            // The upgrade verifier runs only for a license that is already valid. A license that
            // is invalid, or fails the upgrade check, falls through to Trial().
            if (license.isValid() && new UpgradeLicenseVerifier(license).verify(new DialogUpgradeLicenseVerifierCallback(this)))
            {
                Logger.info($"Registered to {license}");
                return;
            }
            Trial();
        }

        public void unregister()
        {
            cancel();
        }

        private static void OpenStore()
        {
            App.GetInstance<BrowserLauncher>().open(App.GetInstance<ch.cyberduck.core.preferences.Preferences>().getProperty("website.store"));
        }

        public partial class DialogUpgradeLicenseVerifierCallback
        {
            public void failure(string reason)
            {
                var preferences = App.GetInstance<ch.cyberduck.core.preferences.Preferences>();
                var result = App.GetInstance<IDialogService>().Show(
                    title: Localization.AssemblyProduct,
                    mainIcon: DialogIcon.Warning,
                    mainInstruction: string.Format(RegistrationStrings.YourRegisteredLicenseKeyIsNotValidForP1P2,
                        preferences.getProperty("application.name"), preferences.getProperty("application.version")),
                    content: reason,
                    commonButtons: DialogCommonButtons.Cancel,
                    customButtons: new[] { RegistrationStrings.Upgrade });
                // Index 0 is the first and only entry of customButtons, Upgrade. Cancel does not
                // open the store.
                if (result.CustomButtonResult == 0)
                {
                    OpenStore();
                }
            }
        }

        public partial class ShutdownCallback
        {
            /// <summary>
            /// This flag belongs to one instance, so each new ShutdownCallback shows the expired
            /// dialog once. Later calls on that instance skip straight to the shutdown request.
            /// </summary>
            private bool shown;

            private void ShowExpiredDialog()
            {
                if (!shown)
                {
                    shown = true;
                    var result = App.GetInstance<IDialogService>().Show(
                        title: Localization.AssemblyProduct,
                        mainIcon: DialogIcon.Warning,
                        mainInstruction: RegistrationStrings.YourTrialExpiredPleasePurchaseALicense,
                        commonButtons: DialogCommonButtons.Close,
                        customButtons: new[] { RegistrationStrings.Buy });
                    if (result.CustomButtonResult == 0)
                    {
                        OpenStore();
                    }
                }
                // Runs on every call, including repeats where the dialog is skipped.
                App.GetInstance<IAppService>().ShutdownApp();
                // Quitting is refused while a drive is busy: ask again in a minute.
                trialController.schedule(60 * 1000, this);
            }
        }

        public partial class TrialCallback
        {
            public void remaining(long milliseconds)
            {
                // Example: 3,600,000 milliseconds left at 9:00 gives an expiry of 10:00. It is
                // shown with the current culture's "f" pattern, full date and short time.
                var expiry = DateTime.Now.AddMilliseconds(milliseconds);
                App.GetInstance<ITrayService>().Notify(Localization.AssemblyProduct,
                    string.Format(RegistrationStrings.YourTrialKeyWillExpireOnP1, expiry.ToString("f")));
                // Uses the same amount, so the shutdown callback fires at the expiry just
                // announced.
                trialController.schedule(milliseconds, new ShutdownCallback(trialController));
            }

            public void expired()
            {
                new ShutdownCallback(trialController).done();
            }

            public void failure(string reason)
            {
                // A failure only logs a warning; nothing is scheduled and the app keeps running.
                trialController.Logger.warn(reason);
            }
        }
    }
}
