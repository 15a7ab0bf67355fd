/*
 * Declares a serializable message carrying nothing beyond the path passed to PathMessage's
 * constructor.
 */
using System;

namespace ch.iterate.mountainduck.windows.Messages
{
    [Serializable]
    public class LicenseMessage : PathMessage
    {
        public LicenseMessage(string path) : base(path)
        {
        }
    }
}
