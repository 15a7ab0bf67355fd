/*
 * Button choices where combined members are bitwise ORs, e.g. YesNoCancel 0x000E = Yes 0x2 | No
 * 0x4 | Cancel 0x8.
 */
namespace ch.iterate.mountainduck.windows.Services.Dialogs
{
    public enum DialogCommonButtons : int
    {
        None = 0,
        OK = 0x0001,
        Yes = 0x0002,
        No = 0x0004,
        YesNo = 0x0006,
        Cancel = 0x0008,
        OKCancel = 0x0009,
        YesNoCancel = 0x000E,
        Retry = 0x0010,
        RetryCancel = 0x0018,
        Close = 0x0020
    }
}
