/*
 * WPF window behind IBookmarkVolumeView: the service is its DataContext, both Dispose and Close
 * close it, and once it is closed the container releases that service.
 */
using System;
using ch.iterate.mountainduck.windows.Services.Interfaces;
using System.Windows;

namespace ch.iterate.mountainduck.windows.Views
{
    /// <summary>
    /// Interaction logic for BookmarkVolumeWindow.xaml
    /// </summary>
    public partial class BookmarkVolumeWindow : IBookmarkVolumeView
    {
        public BookmarkVolumeWindow()
        {
            InitializeComponent();
        }

        IBookmarkVolumeService IBookmarkVolumeView.DataContext
        {
            get
            {
                return (IBookmarkVolumeService)DataContext;
            }
            set
            {
                DataContext = value;
            }
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// Releasing here ties the service's lifetime to the window, so whatever DataContext holds
        /// at close is handed back to the container.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            App.Container.Release(DataContext);
        }

        void IBookmarkVolumeView.Close()
        {
            Close();
        }

        void IBookmarkVolumeView.Show()
        {
            Show();
        }
    }
}
