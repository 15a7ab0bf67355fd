/*
 * Implements the dialog service on top of a task dialog wrapper. Show passes its options through,
 * casting icon and button enums by value, and wraps the task dialog result. Its callback records
 * the dialog as ActiveTaskDialog when the Created notification arrives, so the click and progress
 * methods need a dialog to have been created first. MessageBox and the share confirmation dialog
 * are preset calls to Show. The share confirmation dialog copies the URL to the pasteboard when
 * its second button is chosen.
 */
using System;
using ch.iterate.mountainduck.service;
using ch.iterate.mountainduck.windows.i18n;
using ch.iterate.mountainduck.windows.Services.Dialogs;
using ch.iterate.mountainduck.windows.Services.Interfaces;
using DialogIcon = ch.iterate.mountainduck.windows.Services.Dialogs.DialogIcon;
using TaskDialogIcon = Ch.Cyberduck.Core.TaskDialog.TaskDialogIcon;
using TaskDialog = Ch.Cyberduck.Core.TaskDialog.TaskDialog;
using TaskDialogCallback = Ch.Cyberduck.Core.TaskDialog.TaskDialogCallback;
using IActiveTaskDialog = Ch.Cyberduck.Core.TaskDialog.IActiveTaskDialog;

namespace ch.iterate.mountainduck.windows.Services
{
    public class TaskDialogService : IDialogService
    {
        /// <summary>
        /// Null until the first dialog sends Created. It is replaced by each later dialog and is
        /// not cleared when a dialog closes.
        /// </summary>
        public IActiveTaskDialog ActiveTaskDialog { get; set; }

        public void ClickCommandButton(int commandButtonId)
        {
            // Calls on ActiveTaskDialog with no null check, so a dialog must already have been
            // created.
            ActiveTaskDialog.ClickCommandButton(commandButtonId);
        }

        public void ClickCustomButton(int customButtonId)
        {
            ActiveTaskDialog.ClickCustomButton(customButtonId);
        }

        public void SetProgressBarPosition(int value)
        {
            ActiveTaskDialog.SetProgressBarPosition(value);
        }

        public void SetProgressBarRange(short min, short max)
        {
            ActiveTaskDialog.SetProgressBarRange(min, max);
        }

        public DialogResult Show(IntPtr owner = default(IntPtr),
            bool allowDialogCancellation = false,
            string title = default(string),
            DialogIcon mainIcon = DialogIcon.None,
            string mainInstruction = default(string),
            string content = default(string),
            string expandedInfo = default(string),
            bool expandedByDefault = false,
            DialogCommonButtons commonButtons = DialogCommonButtons.None,
            string[] customButtons = default(string[]),
            int? defaultButtonIndex = default(int?),
            string[] radioButtons = default(string[]),
            string[] commandLinks = default(string[]),
            bool showProgressBar = false,
            bool showMarqueeProgressBar = false,
            DialogIcon footerIcon = DialogIcon.None,
            string footerText = default(string),
            bool expandToFooter = false,
            string verificationText = default(string),
            bool verificationByDefault = false,
            DialogCallback callback = null,
            object callbackData = null,
            bool enableCallbackTimer = false)
        {

            // The icon and common-button enums are cast by numeric value to the task dialog enums,
            // so their values must match.
            return new DialogResult(TaskDialog.Show(
                allowDialogCancellation: allowDialogCancellation,
                callback: (c, s, a) =>
                {
                    // The dialog is captured before the caller's callback runs, so the caller can
                    // already use the click and progress methods while handling Created.
                    if (s.Notification == Ch.Cyberduck.Core.TaskDialog.TaskDialogNotification.Created)
                        ActiveTaskDialog = c;

                    // Returns true only when a callback exists and returns true. A missing
                    // callback yields false.
                    return callback?.Invoke(this, new DialogNotificationArgs(s), a) == true;
                },
                callbackData: callbackData,
                commandLinks: commandLinks,
                commonButtons: (Ch.Cyberduck.Core.TaskDialog.TaskDialogCommonButtons)commonButtons,
                content: content,
                customButtons: customButtons,
                defaultButtonIndex: defaultButtonIndex,
                enableCallbackTimer: enableCallbackTimer,
                expandedByDefault: expandedByDefault,
                expandedInfo: expandedInfo,
                expandToFooter: expandToFooter,
                footerIcon: (TaskDialogIcon)footerIcon,
                footerText: footerText,
                mainIcon: (TaskDialogIcon)mainIcon,
                mainInstruction: mainInstruction,
                owner: owner,
                radioButtons: radioButtons,
                showMarqueeProgressBar: showMarqueeProgressBar,
                showProgressBar: showProgressBar,
                title: title,
                verificationByDefault: verificationByDefault,
                verificationText: verificationText));
        }

        public DialogResult MessageBox(string title, string text, string[] buttons, DialogCallback callback)
        {
            // The title also serves as the main instruction. The button texts go in as custom
            // buttons, so CustomButtonResult holds the index of the chosen one.
            return Show(title: title, mainInstruction: title, content: text, customButtons: buttons, callback: callback);
        }

        public DialogResult ShowDialog(shares.dialogs.ConfirmationShareDialog dialog, DialogCallback callback)
        {
            var url = dialog.Url.getUrl();
            // The URL is shown as a hyperlink in the content, and the help text is shown in the
            // footer.
            var result = Show(title: dialog.Title, mainInstruction: dialog.Title,
                content: $"<a href=\"{url}\">{url}</a>", footerText: dialog.Help,
                customButtons: new[] { PromptStrings.Continue, MainStrings.Copy }, callback: callback);
            // Copy is the second custom button, at index 1. Choosing it puts the URL on the
            // pasteboard after the dialog returns, and the result is returned in both cases.
            if (result.CustomButtonResult == 1)
            {
                PasteboardServiceFactory.get().add(PasteboardService.Type.url, url);
            }
            return result;
        }
    }
}
