/*
 * A disposable window bound to an IBookmarkVolumeService through DataContext, which can be shown
 * and closed.
 */
using System;

namespace ch.iterate.mountainduck.windows.Services.Interfaces
{
    public interface IBookmarkVolumeView : IDisposable
    {
        IBookmarkVolumeService DataContext { get; set; }

        void Close();
        void Show();
    }
}
