/*
 * Mounts, reveals and disconnects hosts, raising Mounted and Unmounted with the Host. The
 * filesystem overload of Disconnect names a parameter await, which is legal outside async methods.
 * TryDisconnectAll reports its outcome as a bool.
 */
using System;
using ch.cyberduck.core;
using ch.iterate.mountainduck.fs;

namespace ch.iterate.mountainduck.windows.Services.Interfaces
{
    public interface IMountService
    {
        event EventHandler<Host> Mounted;
        event EventHandler<Host> Unmounted;
        
        void Disconnect(Host bookmark);

        void Disconnect(SessionFilesystem fs, bool await);

        void Mount(Host host);
        void Mount(Host host, bool reveal);
        bool IsMounted(Host host);

        void Reveal(Host host);

        void Terminal(Host host);

        bool TryDisconnectAll();
    }
}
