/*
 * Declares a serializable Message subtype with no fields, so only its type carries meaning.
 */
using System;

namespace ch.iterate.mountainduck.windows.Messages
{
    [Serializable]
    public class ByeMessage : Message
    {
    }
}
