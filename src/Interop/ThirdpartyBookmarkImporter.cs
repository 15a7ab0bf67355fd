using System.Collections.Generic;
using ch.cyberduck.core.importer;

namespace ch.iterate.mountainduck.windows.Interop
{
    static class ThirdpartyBookmarkImporter
    {
        public static List<ThirdpartyBookmarkCollection> ThirdpartyBookmarks { get; } = new List<ThirdpartyBookmarkCollection>
        {
            new FilezillaBookmarkCollection(),
            new WinScpBookmarkCollection(),
            new SmartFtpBookmarkCollection(),
            new TotalCommanderBookmarkCollection(),
            new FlashFxp4UserBookmarkCollection(),
            new FlashFxp4CommonBookmarkCollection(),
            new FlashFxp3BookmarkCollection(),
            new WsFtpBookmarkCollection(),
            new FireFtpBookmarkCollection(),
            new CrossFtpBookmarkCollection(),
            new CloudberryS3BookmarkCollection(),
            new CloudberryGoogleBookmarkCollection(),
            new CloudberryAzureBookmarkCollection(),
            new S3BrowserBookmarkCollection(),
            new Expandrive5BookmarkCollection()
        };
    }
}
