using ch.iterate.mountainduck.windows.Services.Interfaces;

namespace ch.iterate.mountainduck.windows.Commands
{
    /// <summary>
    /// Quits the program; the app refuses while a drive cannot be disconnected.
    /// </summary>
    public class ShutdownCommand : Command
    {
        public ShutdownCommand() : base(() => App.GetInstance<IAppService>().ShutdownApp())
        {
        }
    }
}
