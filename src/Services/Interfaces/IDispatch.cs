/*
 * Runs delegates through a dispatcher, with Invoke and InvokeAsync forms for either a plain Action
 * or any delegate with arguments.
 */
using System;

namespace ch.iterate.mountainduck.windows.Services.Interfaces
{
    public interface IDispatch
    {
        void Invoke(Action a);
        void Invoke(Delegate d, params object[] p);

        void InvokeAsync(Action a);
        void InvokeAsync(Delegate d, params object[] p);
    }
}
