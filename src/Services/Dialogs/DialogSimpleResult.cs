/*
 * Dialog outcomes with fixed numeric values, plus Command and Custom alongside the common button
 * results.
 */
namespace ch.iterate.mountainduck.windows.Services.Dialogs
{
    public enum DialogSimpleResult : int
    {
        None = 0,
        Ok = 1,
        Cancel = 2,
        Retry = 4,
        Yes = 6,
        No = 7,
        Close = 8,
        Command = 20,
        Custom = 21,
    }
}
