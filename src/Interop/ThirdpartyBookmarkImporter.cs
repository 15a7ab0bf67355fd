/*
 * Imports bookmarks from third-party clients into the application's bookmark collection once per
 * client. Only installed clients are considered. For each one, a boolean preference records a
 * successful load, and later runs skip that client. Loaded hosts are added unless an existing
 * bookmark matches the same scheme, hostname, port and username.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.cyberduck.core;
using ch.cyberduck.core.exception;
using ch.cyberduck.core.importer;
using ch.cyberduck.core.preferences;
using ch.iterate.mountainduck.windows.Services.Interfaces;
using org.apache.log4j;

namespace ch.iterate.mountainduck.windows.Interop
{
    public static class ThirdpartyBookmarkImporter
    {
        /// <summary>
        /// Clients are processed in this order. When two clients hold the same host, the first one
        /// in the list adds it and the later one is filtered out as a match.
        /// </summary>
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

        /// <summary>
        /// Imports into the bookmarks held by the application's bookmark service.
        /// </summary>
        public static void Import() => Import(ThirdpartyBookmarks, App.GetInstance<IBookmarkService>().Bookmarks);

        public static void Import(IEnumerable<ThirdpartyBookmarkCollection> collections, ICollection<Host> bookmarks)
        {
            var preferences = PreferencesFactory.get();
            foreach (var collection in collections.Where(c => c.isInstalled()))
            {
                // The preference key is bookmark.import followed by the collection's name, so each
                // client has its own once-only flag.
                var imported = $"bookmark.import.{collection.getName()}";
                if (preferences.getBoolean(imported))
                {
                    continue;
                }
                try
                {
                    // A failed load is logged and the flag stays unset, so the same client is
                    // tried again on the next import.
                    collection.load();
                }
                catch (BackgroundException e)
                {
                    Log.warn($"Failure importing bookmarks from {collection.getName()}. {e.Message}");
                    continue;
                }
                // The flag is set once the load succeeds, before any host is added.
                preferences.setProperty(imported, true);
                // ToList runs the duplicate filter against the bookmarks as they were before this
                // collection is added. Two matching hosts inside one collection therefore both
                // pass. Entries that are not Host objects are ignored.
                foreach (var host in collection.OfType<Host>().Where(h => !bookmarks.Any(b => IsSame(b, h))).ToList())
                {
                    bookmarks.Add(host);
                }
            }
        }

        /// <summary>
        /// The hostname comparison ignores case, so Example.COM and example.com on the same scheme,
        /// port and username match. Usernames compare case-sensitively. A missing protocol or
        /// missing credentials compares as null, so two hosts that both lack them count as equal on
        /// that part.
        /// </summary>
        private static bool IsSame(Host a, Host b)
        {
            return a.getProtocol()?.getScheme() == b.getProtocol()?.getScheme()
                   && string.Equals(a.getHostname(), b.getHostname(), StringComparison.OrdinalIgnoreCase)
                   && a.getPort() == b.getPort()
                   && string.Equals(a.getCredentials()?.getUsername(), b.getCredentials()?.getUsername());
        }

        private static readonly Logger Log = Logger.getLogger("ThirdpartyBookmarkImporter");
    }
}
