/*
 * Serializable property message pairing the inherited property name with a new value string.
 */
using System;

namespace ch.iterate.mountainduck.windows.Messages
{
    [Serializable]
    public class UpdatePropertyMessage : PropertyMessage
    {
        public string Value { get; set; }
    }
}
