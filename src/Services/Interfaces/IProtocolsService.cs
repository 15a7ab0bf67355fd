/*
 * Holds protocols as a Java-backed list and a derived collection of view models, with Register as
 * its setup step.
 */
using ch.cyberduck.core;
using ch.iterate.mountainduck.windows.Interop;
using ch.iterate.mountainduck.windows.ViewModels;

namespace ch.iterate.mountainduck.windows.Services.Interfaces
{
    public interface IProtocolsService
    {
        JavaList<Protocol> Protocols { get; }
        DerivedCyberduckCollection<Protocol, ProtocolViewModel> ViewModels { get; }

        void Register();
    }
}
