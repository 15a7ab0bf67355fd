/*
 * Signature for handlers a dialog calls with itself, the event details and the caller's own data.
 */
using ch.iterate.mountainduck.windows.Services.Interfaces;

namespace ch.iterate.mountainduck.windows.Services.Dialogs
{
    public delegate bool DialogCallback(
        IDialogService dialog,
        DialogNotificationArgs args,
        object callbackData);
}
