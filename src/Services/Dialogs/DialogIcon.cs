/*
 * Icons a dialog can show, used by IDialogService.Show for both mainIcon and footerIcon.
 */
namespace ch.iterate.mountainduck.windows.Services.Dialogs
{
    public enum DialogIcon : uint
    {
        None = 0,
        Shield = 0xFFFC,

        Question = 0x0068,
        Information = 0xFFFD,
        Error = 0xFFFE,
        Warning = 0xFFFF
    }
}
