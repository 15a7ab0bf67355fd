/*
 * Abstract serializable base for messages naming a property; the name stays null until assigned.
 */
using System;

namespace ch.iterate.mountainduck.windows.Messages
{
    [Serializable]
    public abstract class PropertyMessage : Message
    {
        public string Property { get; set; }
    }
}
