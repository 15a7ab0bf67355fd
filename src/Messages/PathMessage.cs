/*
 * Abstract serializable base for messages carrying one path string, set by the constructor and
 * writable afterward.
 */
using System;

namespace ch.iterate.mountainduck.windows.Messages
{
    [Serializable]
    public abstract class PathMessage : Message
    {
        public string Path { get; set; }

        /// <summary>
        /// Stores the argument as given, with no check, so a null path stays null.
        /// </summary>
        public PathMessage(string path)
        {
            Path = path;
        }
    }
}
