// Stand-in for the storage library's Windows helpers that the program calls: the Shell32 and User32
// calls it makes for file icons, the icon cache's size choice, and placeholders for two namespaces
// the program imports without using a type from them (IKVM.Runtime and the core's Vault namespace).
using System;
using System.Runtime.InteropServices;

namespace Ch.Cyberduck.Core
{
    public static class Shell32
    {
        /// <summary>
        /// Retrieves information about a file or a file type from the Windows shell; with SHGFI_ICON
        /// the caller owns the icon handle returned in <see cref="SHFILEINFO.hIcon"/>.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi,
            uint cbFileInfo, uint uFlags);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct SHFILEINFO
        {
            public IntPtr hIcon;

            public int iIcon;

            public uint dwAttributes;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }
    }

    public static class User32
    {
        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool DestroyIcon(IntPtr hIcon);
    }
}

namespace Ch.Cyberduck.Core.Resources
{
    public class IconCache
    {
        public enum IconSize
        {
            Small = 16,
            Large = 32,
            ExtraLarge = 48
        }
    }
}

namespace Ch.Cyberduck.Core.Vault
{
    public static class VaultIntegration
    {
    }
}

namespace IKVM.Runtime
{
    public static class ByteCodeHelper
    {
    }
}
