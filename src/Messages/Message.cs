/*
 * Serves as the abstract, serializable root that each message type in these files derives from.
 */
using System;

namespace ch.iterate.mountainduck.windows.Messages
{
    [Serializable]
    public abstract class Message
    {
    }
}
