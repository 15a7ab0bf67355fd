/*
 * Kinds of dialog events, each numbered explicitly, with the value 1 skipped between Created and
 * ButtonClicked.
 */
namespace ch.iterate.mountainduck.windows.Services.Dialogs
{
    public enum DialogNotification : int
    {
        Created = 0,
        ButtonClicked = 2,
        HyperlinkClicked = 3,
        Timer = 4,
        Destroyed = 5,
        RadioButtonClicked = 6,
        DialogConstructed = 7,
        VerificationClicked = 8,
        Help = 9,
        ExpandoButtonClicked = 10
    }
}
