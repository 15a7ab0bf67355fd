/*
 * Handles a reload request by dropping the cached remote listing and then asking the Nativity
 * shell integration to refresh the matching local path in Explorer.
 */
using System;
using System.Linq;
using ch.cyberduck.core;
using ch.iterate.mountainduck.fs;
using ch.iterate.mountainduck.service;
using ch.iterate.mountainduck.windows.Controller;
using ch.iterate.mountainduck.windows.Views;
using org.apache.log4j;
using Action = System.Action;
using Application = System.Windows.Application;

namespace ch.iterate.mountainduck.windows.Services
{
    public class ExplorerReloadService : ReloadService
    {
        public Logger Log { get; } = Logger.getLogger("ExplorerReloadService");

        public void reload(SessionFilesystem fs, Path remote, Local l)
        {
            // For a file, the parent directory's cached listing is invalidated because that
            // listing holds the file; a directory invalidates its own entry.
            fs.getCache().invalidate(remote.isDirectory() ? remote : remote.getParent());
            Log.info(string.Concat("Request Explorer refresh for ", l));
            App.GetInstance<com.liferay.nativity.control.NativityControl>().refreshFiles(new string[] { l.getAbsolute() });
        }
    }
}
