/*
 * Converts a task dialog notification into the dialog service's own argument type by copying each
 * field once at construction. Handlers therefore never see the task dialog types.
 */
using TaskDialogNotificationArgs = Ch.Cyberduck.Core.TaskDialog.TaskDialogNotificationArgs;

namespace ch.iterate.mountainduck.windows.Services.Dialogs
{
    public class DialogNotificationArgs
    {
        public int ButtonId { get; }
        public int ButtonIndex { get; }
        public bool Expanded { get; }
        public string Hyperlink { get; }
        public DialogNotification Notification { get; }
        public uint TimerTickCount { get; }
        public bool VerificationFlagChecked { get; }

        public DialogNotificationArgs(TaskDialogNotificationArgs notificationArgs)
        {
            ButtonId = notificationArgs.ButtonId;
            ButtonIndex = notificationArgs.ButtonIndex;
            Expanded = notificationArgs.Expanded;
            Hyperlink = notificationArgs.Hyperlink;
            // The cast works by numeric value, so DialogNotification members must match the
            // TaskDialogNotification values.
            Notification = (DialogNotification)notificationArgs.Notification;
            TimerTickCount = notificationArgs.TimerTickCount;
            VerificationFlagChecked = notificationArgs.VerificationFlagChecked;
        }
    }
}
