/*
 * Declares a serializable message whose only data is the Path inherited from PathMessage.
 */
using System;

namespace ch.iterate.mountainduck.windows.Messages
{
    [Serializable]
    public class BookmarkMessage : PathMessage
    {
        public BookmarkMessage(string path) : base(path)
        {
        }
    }
}
