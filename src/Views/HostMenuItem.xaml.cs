/*
 * Tray menu entry for one host: each time the tray's context menu opens it calls Changed on the
 * host view model, and it stops listening when the dispatcher shuts down.
 */
using ch.iterate.mountainduck.windows.Controller;
using ch.iterate.mountainduck.windows.Services.Interfaces;
using ch.iterate.mountainduck.windows.Extensions;
using ch.iterate.mountainduck.windows.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;
using ch.iterate.mountainduck.windows.Reporting;

namespace ch.iterate.mountainduck.windows.Views
{
    /// <summary>
    /// Interaction logic for HostMenuItem.xaml
    /// </summary>
    public partial class HostMenuItem : MenuItem
    {
        /// <summary>
        /// Defaults to false; the constructor sets it before InitializeComponent runs.
        /// </summary>
        public static readonly DependencyProperty DeleteableProperty = DependencyProperty.Register("Deleteable", typeof(bool), typeof(HostMenuItem), new PropertyMetadata(false));

        public bool Deleteable
        {
            get
            {
                return (bool)GetValue(DeleteableProperty);
            }
            set
            {
                SetValue(DeleteableProperty, value);
            }
        }


        public HostViewModel Host { get; }

        public App App { get; } = (App)Application.Current;

        public HostMenuItem(HostViewModel host, bool deleteable = false)
        {
            Host = host;
            Deleteable = deleteable;
            // After this, the item subscribes to the Opened event of the tray context menu. The
            // tray service must be a TrayController, or As throws InvalidCastException, and the
            // subscription keeps this item referenced by the menu until the dispatcher shuts down.
            InitializeComponent();


            (App.GetInstance<ITrayService>().As<TrayController>().TaskbarIcon).ContextMenu.Opened += ContextMenu_Opened;
            Dispatcher.ShutdownStarted += Dispatcher_ShutdownStarted;
        }

        private void ContextMenu_Opened(object sender, RoutedEventArgs e)
        {
            Host.Changed();
        }

        /// <summary>
        /// Detaches from the same context menu, resolved again through the container.
        /// </summary>
        private void Dispatcher_ShutdownStarted(object sender, EventArgs e)
        {
            (App.GetInstance<ITrayService>().As<TrayController>().TaskbarIcon).ContextMenu.Opened -= ContextMenu_Opened;
        }
    }
}
