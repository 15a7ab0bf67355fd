// Stand-in for the Hardcodet WPF tray icon library, over System.Windows.Forms.NotifyIcon: shows the
// icon and tool tip in the notification area while the program runs, opens the WPF context menu on
// a right click and shows balloons.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Forms = System.Windows.Forms;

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
        public static readonly DependencyProperty IconSourceProperty = DependencyProperty.Register(
            nameof(IconSource), typeof(ImageSource), typeof(TaskbarIcon),
            new FrameworkPropertyMetadata(null, (d, e) => ((TaskbarIcon)d).notifyIcon.Icon = ToIcon(e.NewValue as BitmapSource)));

        public static readonly DependencyProperty ToolTipTextProperty = DependencyProperty.Register(
            nameof(ToolTipText), typeof(string), typeof(TaskbarIcon),
            new FrameworkPropertyMetadata(string.Empty, (d, e) => ((TaskbarIcon)d).notifyIcon.Text = (string)e.NewValue));

        public static readonly RoutedEvent PreviewTrayContextMenuOpenEvent = EventManager.RegisterRoutedEvent(
            nameof(PreviewTrayContextMenuOpen), RoutingStrategy.Tunnel, typeof(RoutedEventHandler), typeof(TaskbarIcon));

        private readonly Forms.NotifyIcon notifyIcon = new Forms.NotifyIcon();
        private volatile bool disposed;

        public TaskbarIcon()
        {
            // Only a right-button release is handled here, and it opens the context menu; unlike
            // the library, this stub raises no tray mouse events such as TrayLeftMouseDown or
            // TrayMouseDoubleClick.
            notifyIcon.MouseUp += (sender, e) =>
            {
                if (e.Button == Forms.MouseButtons.Right)
                {
                    ShowTrayContextMenu();
                }
            };
            // The icon shows as soon as the element is created and stays until Dispose; this stub
            // ignores the element's Visibility, unlike the library, where a TaskbarIcon that is
            // not Visible is taken off the notification area.
            notifyIcon.Visible = true;
            Dispatcher.ShutdownStarted += (sender, e) => Dispose();
        }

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

        /// <summary>
        /// Raised before the context menu opens; a handler that sets Handled keeps it closed.
        /// </summary>
        public event RoutedEventHandler PreviewTrayContextMenuOpen
        {
            add => AddHandler(PreviewTrayContextMenuOpenEvent, value);
            remove => RemoveHandler(PreviewTrayContextMenuOpenEvent, value);
        }

        public void ShowTrayContextMenu()
        {
            if (disposed || ContextMenu == null)
            {
                return;
            }
            var preview = new RoutedEventArgs(PreviewTrayContextMenuOpenEvent, this);
            RaiseEvent(preview);
            if (preview.Handled)
            {
                return;
            }
            var menu = ContextMenu;
            if (menu.DataContext == null)
            {
                menu.DataContext = DataContext;
            }
            menu.Placement = PlacementMode.MousePoint;
            menu.IsOpen = true;
            // A menu of a window that is not in the foreground does not close on a click elsewhere.
            if (PresentationSource.FromVisual(menu) is HwndSource source)
            {
                SetForegroundWindow(source.Handle);
            }
        }

        public void ShowBalloonTip(string title, string message, BalloonIcon symbol)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                if (!disposed)
                {
                    notifyIcon.ShowBalloonTip(10000, title, message, (Forms.ToolTipIcon)symbol);
                }
            }));
        }

        /// <summary>
        /// Removes the icon from the notification area; safe from any thread.
        /// </summary>
        public void Dispose()
        {
            if (disposed)
            {
                return;
            }
            disposed = true;
            notifyIcon.Dispose();
        }

        private static System.Drawing.Icon ToIcon(BitmapSource image)
        {
            if (image == null)
            {
                return null;
            }
            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(image));
            using (var stream = new MemoryStream())
            {
                encoder.Save(stream);
                using (var bitmap = new System.Drawing.Bitmap(stream))
                {
                    return System.Drawing.Icon.FromHandle(bitmap.GetHicon());
                }
            }
        }

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr window);
    }
}
