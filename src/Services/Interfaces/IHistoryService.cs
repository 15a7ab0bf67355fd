/*
 * A single Load step for history entries, with nothing returned.
 */
namespace ch.iterate.mountainduck.windows.Services.Interfaces
{
    public interface IHistoryService
    {
        void Load();
    }
}
