/*
 * Tray notifications, either a default one or one with a given title and description.
 */
namespace ch.iterate.mountainduck.windows.Services.Interfaces
{
    public interface ITrayService
    {
        void Notify();
        void Notify(string title, string description);
    }
}
