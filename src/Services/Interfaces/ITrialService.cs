/*
 * Declares the calls that register a license and remove the registration.
 */
using ch.cyberduck.core.aquaticprime;

namespace ch.iterate.mountainduck.windows.Services.Interfaces
{
    public interface ITrialService
    {
        void register(License license);

        void unregister();
    }
}
