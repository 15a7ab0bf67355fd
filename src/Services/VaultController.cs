/*
 * Shows the create-vault dialog on the UI thread and, when the user confirms, starts a background
 * worker that creates a vault folder with the chosen name in the working directory. Calls from
 * other threads are forwarded synchronously through the dispatcher. The regions offered come from
 * the host's protocol.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ch.cyberduck.core;
using ch.cyberduck.core.preferences;
using ch.cyberduck.core.threading;
using ch.cyberduck.core.transfer;
using ch.cyberduck.core.vault;
using ch.cyberduck.importer.model;
using ch.cyberduck.ui.browser;
using ch.iterate.mountainduck.fs;
using ch.iterate.mountainduck.service;
using ch.iterate.mountainduck.windows.ViewModels;
using ch.iterate.mountainduck.windows.Views;
using Action = System.Action;
using Application = System.Windows.Application;
using List = java.util.List;

namespace ch.iterate.mountainduck.windows.Services
{
    public class VaultController : VaultService
    {
        public void create(ch.cyberduck.core.Controller controller, SessionFilesystem fs, Path workdir, VaultService.Callback callback)
        {
            if (Thread.CurrentThread != Application.Current.Dispatcher.Thread)
            {
                Application.Current.Dispatcher.Invoke(new Action(() => create(controller, fs, workdir, callback)));
                return;
            }
            
            CreateVaultWindow window = new CreateVaultWindow();

            NewVaultViewModel vm = (NewVaultViewModel) window.DataContext;
            vm.JavaRegions.Source = fs.getHost().getProtocol().getRegions();
            vm.Regions.Reset();
            // Regions are offered only when the protocol defines some and the upload target found
            // for workdir is the root.
            vm.UseRegions = vm.JavaRegions.Count > 0 && new UploadTargetFinder(workdir).find(workdir).isRoot();

            var result = window.ShowDialog();
            // A null or false dialog result creates nothing.
            if (result.HasValue)
            {
                if (result.Value)
                {
                    // Region identifier may be null if not specified
                    Path vaultHome = new Path(workdir, vm.Name, java.util.EnumSet.of(AbstractPath.Type.directory));
                    VaultCredentials credentials = new VaultCredentials(vm.Passphrase);
                    credentials.setSaved(false);
                    // The region identifier is passed only when regions were offered. The vault
                    // uses the masterkey.cryptomator file name and the registry's default pepper.
                    controller.background(new WorkerBackgroundAction(controller, fs, new FilesystemCreateVaultWorker(fs, vm.UseRegions ? vm.SelectedRegion.Source.getIdentifier() : null, credentials, VaultFactory.get(vaultHome, "masterkey.cryptomator", DefaultVaultRegistry.DEFAULT_PEPPER), callback)));
                }
            }
        }
    }
}
