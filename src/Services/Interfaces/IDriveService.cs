/*
 * Events for drive letters appearing and disappearing; the Invoke methods let code outside the
 * implementing class raise them, which C# events alone do not allow.
 */
using System;
using ch.iterate.mountainduck.windows.Events;

namespace ch.iterate.mountainduck.windows.Services.Interfaces
{
    public interface IDriveService
    {
        event EventHandler<DriveChangedEventArgs> DriveAdded;
        event EventHandler<DriveChangedEventArgs> DriveRemoved;

        void InvokeDriveAdded(string letter);
        void InvokeDriveRemoved(string letter);
    }
}
