// Stand-in for the Hardcodet WPF tray icon library. The notification area belongs to the Windows
// shell (a host program), so this element holds the icon, tool tip and context menu, raises the
// context-menu events when asked to open the menu, and records the last balloon instead of showing it.
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://www.hardcodet.net/taskbar", "Hardcodet.Wpf.TaskbarNotification")]
[assembly: XmlnsPrefix("http://www.hardcodet.net/taskbar", "tb")]

namespace Hardcodet.Wpf.TaskbarNotification
{
    public enum BalloonIcon
    {
        None,
        Info,
        Warning,
        Error
    }

    public class TaskbarIcon : FrameworkElement, IDisposable
    {
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register(
            nameof(Icon), typeof(ImageSource), typeof(TaskbarIcon), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty IconSourceProperty = DependencyProperty.Register(
            nameof(IconSource), typeof(ImageSource), typeof(TaskbarIcon),
            new FrameworkPropertyMetadata(null, (d, e) => ((TaskbarIcon)d).Icon = (ImageSource)e.NewValue));

        public static readonly DependencyProperty ToolTipTextProperty = DependencyProperty.Register(
            nameof(ToolTipText), typeof(string), typeof(TaskbarIcon), new FrameworkPropertyMetadata(string.Empty));

        public static readonly RoutedEvent PreviewTrayContextMenuOpenEvent = EventManager.RegisterRoutedEvent(
            nameof(PreviewTrayContextMenuOpen), RoutingStrategy.Tunnel, typeof(RoutedEventHandler), typeof(TaskbarIcon));

        public static readonly RoutedEvent TrayContextMenuOpenEvent = EventManager.RegisterRoutedEvent(
            nameof(TrayContextMenuOpen), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TaskbarIcon));

        private readonly object balloonSync = new object();
        private volatile bool disposed;
        private string balloonTitle;
        private string balloonMessage;
        private BalloonIcon balloonIcon;

        /// <summary>
        /// The image shown in the notification area.
        /// </summary>
        public ImageSource Icon
        {
            get => (ImageSource)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        /// <summary>
        /// The icon as XAML names it (a resource path); setting it sets <see cref="Icon"/>.
        /// </summary>
        public ImageSource IconSource
        {
            get => (ImageSource)GetValue(IconSourceProperty);
            set => SetValue(IconSourceProperty, value);
        }

        public string ToolTipText
        {
            get => (string)GetValue(ToolTipTextProperty);
            set => SetValue(ToolTipTextProperty, value);
        }

        public bool IsDisposed => disposed;

        /// <summary>
        /// Raised before the context menu opens; a handler that sets Handled keeps it closed.
        /// </summary>
        public event RoutedEventHandler PreviewTrayContextMenuOpen
        {
            add => AddHandler(PreviewTrayContextMenuOpenEvent, value);
            remove => RemoveHandler(PreviewTrayContextMenuOpenEvent, value);
        }

        public event RoutedEventHandler TrayContextMenuOpen
        {
            add => AddHandler(TrayContextMenuOpenEvent, value);
            remove => RemoveHandler(TrayContextMenuOpenEvent, value);
        }

        /// <summary>
        /// What the shell does on a right click on the icon: raises PreviewTrayContextMenuOpen and,
        /// unless a handler stopped it, opens the context menu. Returns whether the menu opened.
        /// </summary>
        public bool ShowTrayContextMenu()
        {
            if (disposed || ContextMenu == null)
            {
                return false;
            }
            var preview = new RoutedEventArgs(PreviewTrayContextMenuOpenEvent, this);
            RaiseEvent(preview);
            if (preview.Handled)
            {
                return false;
            }
            var menu = ContextMenu;
            if (menu.DataContext == null)
            {
                menu.DataContext = DataContext;
            }
            menu.Placement = PlacementMode.MousePoint;
            menu.IsOpen = true;
            RaiseEvent(new RoutedEventArgs(TrayContextMenuOpenEvent, this));
            return true;
        }

        /// <summary>
        /// Records the balloon; the shell would show it next to the icon.
        /// </summary>
        public void ShowBalloonTip(string title, string message, BalloonIcon symbol)
        {
            if (disposed)
            {
                return;
            }
            lock (balloonSync)
            {
                balloonTitle = title;
                balloonMessage = message;
                balloonIcon = symbol;
            }
        }

        public string BalloonTipTitle
        {
            get
            {
                lock (balloonSync)
                {
                    return balloonTitle;
                }
            }
        }

        public string BalloonTipMessage
        {
            get
            {
                lock (balloonSync)
                {
                    return balloonMessage;
                }
            }
        }

        public BalloonIcon BalloonTipIcon
        {
            get
            {
                lock (balloonSync)
                {
                    return balloonIcon;
                }
            }
        }

        /// <summary>
        /// Removes the icon. Safe from any thread, including a finalizer: the open menu is closed on
        /// the element's own thread.
        /// </summary>
        public void Dispose()
        {
            if (disposed)
            {
                return;
            }
            disposed = true;
            try
            {
                var dispatcher = Dispatcher;
                if (dispatcher != null && !dispatcher.HasShutdownStarted)
                {
                    dispatcher.BeginInvoke(new Action(() =>
                    {
                        if (ContextMenu != null)
                        {
                            ContextMenu.IsOpen = false;
                        }
                    }));
                }
            }
            catch (Exception)
            {
                // The element's thread is gone; nothing is shown any more.
            }
            GC.SuppressFinalize(this);
        }
    }
}
