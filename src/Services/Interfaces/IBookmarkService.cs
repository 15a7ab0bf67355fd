/*
 * Exposes the bookmark collection of Host entries, along with create, delete and edit operations
 * and a Load step.
 */
using ch.cyberduck.core;
using ch.iterate.mountainduck.windows.Interop;

namespace ch.iterate.mountainduck.windows.Services.Interfaces
{
    public interface IBookmarkService
    {
        CyberduckCollection<AbstractHostCollection, Host> Bookmarks { get; }

        Host CreateBookmark();
        void DeleteBookmark(Host bookmark);
        void EditBookmark(Host bookmark);

        void Load();
    }
}
