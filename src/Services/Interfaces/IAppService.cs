/*
 * Two shutdown entry points for the application, and implementations define how they differ.
 */
namespace ch.iterate.mountainduck.windows.Services.Interfaces
{
    public interface IAppService
    {
        void ShutdownApp();
        void ShutdownAppWithoutAutostart();
    }
}
