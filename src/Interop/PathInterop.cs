/*
 * Produces shortened path strings and WPF image sources for the file, folder and placeholder
 * icons. Shell icons are fetched as native handles through SHGetFileInfo and converted on the
 * dispatcher thread. Each handle is destroyed right after conversion. The fixed images are loaded
 * from pack resources, and every getter that creates a WPF image hops to the dispatcher thread
 * first when called from another thread.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using Ch.Cyberduck.Core.Resources;
using Ch.Cyberduck.Core;

namespace ch.iterate.mountainduck.windows.Interop
{
    public static class PathInterop
    {
        /// <summary>
        /// Win32 flag values for SHGetFileInfo and file attributes. Each value is a distinct bit,
        /// so adding them gives the same result as OR.
        /// </summary>
        private const uint SHGFI_ICON = 0x100;
        private const uint SHGFI_USEFILEATTRIBUTES = 0x10;
        private const uint SHGFI_OPENICON = 0x2;
        private const uint SHGFI_SMALLICON = 0x1;
        private const uint SHGFI_LARGEICON = 0x0;
        private const uint SHGFI_LINKOVERLAY = 0x8000;
        private const uint FILE_ATTRIBUTE_DIRECTORY = 0x10;
        private const uint FILE_ATTRIBUTE_NORMAL = 0x80;

        [DllImport("shlwapi.dll", CharSet = CharSet.Auto)]
        private static extern bool PathCompactPathEx([Out] StringBuilder pszOut, string szPath,
            int cchMax, int dwFlags);

        /// <summary>
        /// PathCompactPathEx counts the terminating null in cchMax, so a buffer of length+1 yields
        /// at most length visible characters. For example, the default 64 allocates 65. Any failure
        /// from the API throws a bare Exception.
        /// </summary>
        public static string Ellipsis(this string path, int length = 64)
        {
            var builder = new StringBuilder(length + 1);
            if (!PathCompactPathEx(builder, path, length + 1, 0))
            {
                throw new Exception();
            }

            return builder.ToString();
        }

        public static System.Windows.Media.ImageSource GetExecutableImageSource()
        {
            // The image is created on the dispatcher thread. A call from any other thread
            // re-enters this method there and returns its result.
            return Application.Current.Dispatcher.Thread != Thread.CurrentThread
                ? Application.Current.Dispatcher.Invoke(GetExecutableImageSource)
                : new BitmapImage(new Uri("pack://application:,,,/Resources/images/executable.tiff"));
        }

        public static System.Windows.Media.ImageSource GetFolderImageSource()
        {
            // Converts the shell's open-folder icon in large size. The result is null when the
            // shell returns no icon.
            return ImageSourceFromHIcon(GetFolderIcon(IconCache.IconSize.Large));
        }

        public static System.Windows.Media.ImageSource GetImageSourceFromExtension(string filename, bool isFolder)
        {
            // The filename only supplies the extension to the shell, so the file does not have to
            // exist.
            return ImageSourceFromHIcon(GetFileIconFromExtension(filename, isFolder, IconCache.IconSize.Large, false));
        }

        public static System.Windows.Media.ImageSource GetMultipleImageSource()
        {
            return Application.Current.Dispatcher.Thread != Thread.CurrentThread
                ? Application.Current.Dispatcher.Invoke(GetMultipleImageSource)
                : new BitmapImage(new Uri("pack://application:,,,/Resources/images/multiple.ico"));
        }

        public static System.Windows.Media.ImageSource GetNotFoundImageSource()
        {
            return Application.Current.Dispatcher.Thread != Thread.CurrentThread
                ? Application.Current.Dispatcher.Invoke(GetNotFoundImageSource)
                : new BitmapImage(new Uri("pack://application:,,,/Resources/images/notfound.tiff"));
        }

        /// <summary>
        /// SHGFI_USEFILEATTRIBUTES makes the shell choose the icon from the name and the given
        /// attributes without touching the disk. The caller owns the returned handle, and
        /// IntPtr.Zero means no icon.
        /// </summary>
        private static IntPtr GetFileIconFromExtension(string filename, bool isFolder, IconCache.IconSize size,
            bool linkOverlay)
        {
            Shell32.SHFILEINFO shinfo = new Shell32.SHFILEINFO();
            uint flags = SHGFI_ICON | SHGFI_USEFILEATTRIBUTES;

            if (linkOverlay)
                flags += SHGFI_LINKOVERLAY;

            if (IconCache.IconSize.Small == size)
            {
                flags += SHGFI_SMALLICON;
            }
            else
            {
                // SHGFI_LARGEICON is zero, so large size is the shell's default and this addition
                // does not change the flags.
                flags += SHGFI_LARGEICON;
            }

            uint fileAttributes = 0;
            // The directory attribute gets the generic folder icon. Any other case is treated as
            // an ordinary file with that extension.
            if (isFolder)
            {
                fileAttributes = FILE_ATTRIBUTE_DIRECTORY;
            }
            else
            {
                fileAttributes = FILE_ATTRIBUTE_NORMAL;
            }

            var ret = Shell32.SHGetFileInfo(
                filename,
                fileAttributes,
                ref shinfo,
                (uint)Marshal.SizeOf(shinfo),
                flags);

            // A zero return means failure, in which case shinfo.hIcon is not read.
            if (ret != IntPtr.Zero)
                return shinfo.hIcon;

            return IntPtr.Zero;
        }

        private static IntPtr GetFolderIcon(IconCache.IconSize size)
        {
            uint flags = SHGFI_ICON | SHGFI_USEFILEATTRIBUTES | SHGFI_OPENICON;

            if (IconCache.IconSize.Small == size)
            {
                flags += SHGFI_SMALLICON;
            }
            else
            {
                flags += SHGFI_LARGEICON;
            }

            Shell32.SHFILEINFO shinfo = new Shell32.SHFILEINFO();

            // With the directory attribute and USEFILEATTRIBUTES, the placeholder name is never
            // looked up. SHGFI_OPENICON requests the open-folder variant.
            var ret = Shell32.SHGetFileInfo("_unknown",
                FILE_ATTRIBUTE_DIRECTORY,
                ref shinfo,
                (uint)Marshal.SizeOf(shinfo),
                flags);

            if (ret != IntPtr.Zero)
                return shinfo.hIcon;

            return IntPtr.Zero;
        }

        /// <summary>
        /// Takes ownership of hIcon. A zero handle gives null without conversion.
        /// </summary>
        private static System.Windows.Media.ImageSource ImageSourceFromHIcon(IntPtr hIcon)
        {
            if (hIcon == IntPtr.Zero)
                return null;

            // The handle travels to the dispatcher thread unchanged, and only that nested call
            // converts and destroys it, so the handle is freed exactly once.
            if (Application.Current.Dispatcher.Thread != Thread.CurrentThread)
                return Application.Current.Dispatcher.Invoke(() => ImageSourceFromHIcon(hIcon));

            try
            {
                return Imaging.CreateBitmapSourceFromHIcon(hIcon,
                    Int32Rect.Empty,
                    BitmapSizeOptions.FromEmptyOptions());
            }
            finally
            {
                // The icon is destroyed in finally, so the native handle is released even if the
                // conversion throws.
                User32.DestroyIcon(hIcon);
            }
        }
    }
}
