/*
 * Declares a serializable path-carrying message whose data is only the inherited Path string.
 */
using System;

namespace ch.iterate.mountainduck.windows.Messages
{
    [Serializable]
    public class ProfileMessage : PathMessage
    {
        public ProfileMessage(string path) : base(path)
        {
        }
    }
}
