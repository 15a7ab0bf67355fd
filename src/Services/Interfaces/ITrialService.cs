using ch.cyberduck.core.aquaticprime;

namespace ch.iterate.mountainduck.windows.Services.Interfaces
{
    public interface ITrialService
    {
        /// <summary>
        /// Starts the trial unless the licence given is valid.
        /// </summary>
        void register(License license);

        /// <summary>
        /// Ends the trial once a licence is activated.
        /// </summary>
        void unregister();
    }
}
