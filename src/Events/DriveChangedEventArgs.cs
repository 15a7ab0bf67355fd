/*
 * Event data that carries the letter of the drive that changed; it is set once at construction.
 */
using System;

namespace ch.iterate.mountainduck.windows.Events
{
    public class DriveChangedEventArgs : EventArgs
    {
        public DriveChangedEventArgs(string letter)
        {
            Letter = letter;
        }

        public string Letter { get; }
    }
}
