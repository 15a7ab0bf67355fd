/*
 * Asks the app service to shut the application down; it can always run.
 */
using ch.iterate.mountainduck.windows.Services.Interfaces;

namespace ch.iterate.mountainduck.windows.Commands
{
    public class ShutdownCommand : Command
    {
        public ShutdownCommand() : base(() => App.GetInstance<IAppService>().ShutdownApp())
        {
        }
    }
}
