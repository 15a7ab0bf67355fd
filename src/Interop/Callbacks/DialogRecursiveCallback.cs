/*
 * Asks the user, through a modal dialog, whether a setting should be applied recursively to a
 * directory's contents. It can remember that answer for the rest of this instance's life.
 */
using System.Threading;
using System.Windows;
using System.Windows.Interop;
using ch.cyberduck.core;
using ch.cyberduck.core.worker;
using ch.iterate.mountainduck.windows.i18n;
using ch.iterate.mountainduck.windows.Services.Dialogs;
using ch.iterate.mountainduck.windows.Services.Interfaces;

namespace ch.iterate.mountainduck.windows.Interop.Callbacks
{
    public class DialogRecursiveCallback : Worker.RecursiveCallback
    {
        /// <summary>
        /// Holds the remembered answer; it only takes effect once suppressed is set.
        /// </summary>
        private bool option;
        private Window parent;
        private WindowInteropHelper parentHelper;
        private bool suppressed;

        public DialogRecursiveCallback(Window parent)
        {
            this.parent = parent;
            parentHelper = new WindowInteropHelper(parent);
        }

        #region Functions

        public bool recurse(Path directory, object value)
        {
            if (suppressed)
                return option;

            // Calls from other threads block on the UI dispatcher and return the answer the dialog
            // gives there.
            if (Application.Current.Dispatcher.Thread != Thread.CurrentThread)
                return Application.Current.Dispatcher.Invoke(() => recurse(directory, value));
            var result = App.GetInstance<IDialogService>()
                .Show(parentHelper.Owner, true, InfoStrings.ApplyChangesRecursively,
                    DialogIcon.Warning,
                    InfoStrings.ApplyChangesRecursively,
                    $"Do you want to set {value} on {directory.getName()} recursively for all contained files?",
                    null,
                    false,
                    DialogCommonButtons.None,
                    null,
                    null,
                    null,
                    commandLinks: new[] { CredentialsStrings.Continue },
                    footerIcon: DialogIcon.Information, 
                    footerText: null, 
                    verificationText: LocalizableStrings.Always,
                    verificationByDefault: true);
            // Index 0 is the single Continue command link, so closing the dialog any other way
            // counts as declining.
            var executed = result.CommandButtonResult == 0;
            // The remembered answer follows the checkbox, not the button. Closing the dialog with
            // Always still ticked makes every later call return false without asking.
            if (result.VerificationChecked == true)
            {
                suppressed = true;
                option = executed;
            }

            return executed;
        }

        #endregion
    }
}
