/*
 * Opens the file info window for a selection on a mounted filesystem, first moving onto the WPF
 * dispatcher thread because windows must be created there. open gives the window's InfoController
 * the window, filesystem and selected files, refreshes the file list, and then shows the window
 * without blocking. select performs only the thread switch and does nothing else.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ch.cyberduck.core;
using ch.iterate.mountainduck.fs;
using ch.iterate.mountainduck.service;
using ch.iterate.mountainduck.windows.Controller;
using ch.iterate.mountainduck.windows.Views;
using Action = System.Action;
using Application = System.Windows.Application;

namespace ch.iterate.mountainduck.windows.Services
{
    public class ExplorerInfoService : InfoService
    {
        public void open(ch.cyberduck.core.Controller controller, SessionFilesystem filesystem, java.util.List selected)
        {
            // Dispatcher.Invoke is synchronous, so a caller on another thread waits until the
            // re-entered call has run on the UI thread.
            if (Thread.CurrentThread != Application.Current.Dispatcher.Thread)
            {
                Application.Current.Dispatcher.Invoke(new Action(() => open(controller, filesystem, selected)));
                return;
            }

            var window = new InfoWindow();

            var infoController = (InfoController) window.DataContext;
            infoController.Window = window;
            infoController.Filesystem = filesystem;
            infoController.Files.Source = selected;
            infoController.UpdateFiles();

            window.Show();
        }

        public void select(ch.cyberduck.core.Controller controller, SessionFilesystem filesystem, java.util.List selected)
        {
            if (Thread.CurrentThread != Application.Current.Dispatcher.Thread)
            {
                Application.Current.Dispatcher.Invoke(new Action(() => select(controller, filesystem, selected)));
                return;
            }
        }
    }
}
