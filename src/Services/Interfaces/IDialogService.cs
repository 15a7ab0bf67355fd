/*
 * Drives a task-style dialog: Show assembles one from optional parts, MessageBox and ShowDialog
 * cover simpler cases, and the click and progress-bar methods act on a dialog from code.
 */
using System;
using ch.iterate.mountainduck.windows.Services.Dialogs;

namespace ch.iterate.mountainduck.windows.Services.Interfaces
{
    public interface IDialogService
    {
        void ClickCommandButton(int commandLinkId);
        void ClickCustomButton(int customButtonId);
        void SetProgressBarPosition(int value);
        /// <summary>
        /// The bounds are short values, so limits outside -32768 to 32767 cannot be passed.
        /// </summary>
        void SetProgressBarRange(short min, short max);

        /// <summary>
        /// Every parameter has a default, so callers name only the parts they need; commonButtons
        /// accepts combined flags such as YesNo, and callback and callbackData match
        /// DialogCallback's parameters.
        /// </summary>
        DialogResult Show(
            IntPtr owner = default(IntPtr),
            bool allowDialogCancellation = false,
            string title = null,
            DialogIcon mainIcon = DialogIcon.None,
            string mainInstruction = null,
            string content = null,
            string expandedInfo = null,
            bool expandedByDefault = false,
            DialogCommonButtons commonButtons = DialogCommonButtons.None,
            string[] customButtons = null,
            int? defaultButtonIndex = null,
            string[] radioButtons = null,
            string[] commandLinks = null,
            bool showProgressBar = false,
            bool showMarqueeProgressBar = false,
            DialogIcon footerIcon = DialogIcon.None,
            string footerText = null,
            bool expandToFooter = false,
            string verificationText = null,
            bool verificationByDefault = false,
            DialogCallback callback = null,
            object callbackData = null,
            bool enableCallbackTimer = false);

        DialogResult MessageBox(string title, string text, string[] buttons, DialogCallback callback);

        DialogResult ShowDialog(shares.dialogs.ConfirmationShareDialog dialog, DialogCallback callback);
    }
}
