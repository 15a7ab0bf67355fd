/*
 * Turns WMI notifications about logical disks being created or deleted into DriveAdded and
 * DriveRemoved events. Two event queries on root\CIMV2 watch Win32_LogicalDisk instances, and each
 * arrival's DeviceID becomes a drive root string passed to the dispatch service. If starting the
 * watchers throws a COMException, everything is disposed at once and no drive events are raised.
 */
using System;
using System.Management;
using ch.iterate.mountainduck.windows.Events;
using ch.iterate.mountainduck.windows.Services.Interfaces;
using org.apache.log4j;

namespace ch.iterate.mountainduck.windows.Controller
{
    public class DriveController : AppController, IDriveService
    {
        private ManagementScope scope;
        private WqlEventQuery addQuery;
        private WqlEventQuery removeQuery;
        private ManagementEventWatcher addWatcher;
        private ManagementEventWatcher removeWatcher;

        public event EventHandler<DriveChangedEventArgs> DriveAdded;

        public event EventHandler<DriveChangedEventArgs> DriveRemoved;

        public override Logger Log { get; } = Logger.getLogger("DriveController");

        public DriveController()
        {
            scope = new ManagementScope(@"root\CIMV2");
            // The five-second interval is WMI's polling window, so a drive change can be reported
            // up to that long after it happens.
            addQuery = new WqlEventQuery("__InstanceCreationEvent", TimeSpan.FromSeconds(5),
                "TargetInstance ISA 'Win32_LogicalDisk'");
            removeQuery = new WqlEventQuery("__InstanceDeletionEvent", TimeSpan.FromSeconds(5),
                "TargetInstance ISA 'Win32_LogicalDisk'");
            addWatcher = new ManagementEventWatcher(scope, addQuery);
            removeWatcher = new ManagementEventWatcher(scope, removeQuery);
            addWatcher.EventArrived += AddWatcher_EventArrived;
            removeWatcher.EventArrived += RemoveWatcher_EventArrived;

            try
            {
                addWatcher.Start();
                removeWatcher.Start();
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                Log.debug(e.Message, e);
                // Stops, unhooks and nulls both watchers right away, leaving the controller
                // without drive notifications.
                OnDispose(true);
            }
        }

        public void InvokeDriveAdded(string letter)
        {
            // Handlers are invoked through the dispatch service instead of directly from the
            // watcher callback.
            App.GetInstance<IDispatch>().InvokeAsync(DriveAdded, this, new DriveChangedEventArgs(letter));
        }

        public void InvokeDriveRemoved(string letter)
        {
            App.GetInstance<IDispatch>().InvokeAsync(DriveRemoved, this, new DriveChangedEventArgs(letter));
        }

        protected override void OnDispose(bool managed)
        {
            if (managed)
            {
                // The null checks let this run safely a second time after the constructor has
                // already disposed the watchers. Each watcher is stopped before its handler is
                // removed and it is disposed.
                if (addWatcher != null)
                {
                    addWatcher.Stop();
                    addWatcher.EventArrived -= AddWatcher_EventArrived;
                    addWatcher.Dispose();
                }
                if (removeWatcher != null)
                {
                    removeWatcher.Stop();
                    removeWatcher.EventArrived -= RemoveWatcher_EventArrived;
                    removeWatcher.Dispose();
                }
                addWatcher = null;
                removeWatcher = null;
                addQuery = null;
                removeQuery = null;
                scope = null;
            }
        }

        private static string GetDriveLetter(EventArrivedEventArgs e)
        {
            // Appends a backslash to the DeviceID, for example "E:" becomes "E:\".
            return string.Format(@"{0}\", (string) ((ManagementBaseObject) e.NewEvent["TargetInstance"]).GetPropertyValue("DeviceID"));
        }

        private void AddWatcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
            InvokeDriveAdded(GetDriveLetter(e));
        }

        private void RemoveWatcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
            InvokeDriveRemoved(GetDriveLetter(e));
        }
    }
}
