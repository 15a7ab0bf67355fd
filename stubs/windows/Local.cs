// Stand-in for the storage library's Windows local services (Ch.Cyberduck.Core.Local): launching
// programs and files, the default browser, revealing files in Explorer and file kinds from the
// registry. The classes the program only names are empty.
using System;
using System.Diagnostics;
using ch.cyberduck.core;
using ch.cyberduck.core.local;
using Microsoft.Win32;

namespace Ch.Cyberduck.Core.Local
{
    /// <summary>
    /// A local file on Windows; only named by the program.
    /// </summary>
    public class SystemLocal : ch.cyberduck.core.Local
    {
        public SystemLocal(string path) : base(path)
        {
        }
    }

    /// <summary>
    /// Opens web addresses with the user's default browser through the Windows shell.
    /// </summary>
    public class DefaultBrowserLauncher : ProcessBrowserLauncher
    {
    }

    public class ExplorerRevealService : RevealService
    {
        private static readonly org.apache.log4j.Logger Log = org.apache.log4j.Logger.getLogger(typeof(ExplorerRevealService).FullName);

        public bool reveal(ch.cyberduck.core.Local file)
        {
            if (file == null || !file.exists())
            {
                return false;
            }
            var path = file.getAbsolute();
            var root = System.IO.Path.GetPathRoot(path);
            var arguments = string.Equals(root, path, StringComparison.OrdinalIgnoreCase) ? $"\"{path}\"" : $"/select,\"{path}\"";
            try
            {
                using (Process.Start(new ProcessStartInfo("explorer.exe", arguments) {UseShellExecute = true}))
                {
                }
                return true;
            }
            catch (Exception e) when (e is System.ComponentModel.Win32Exception || e is InvalidOperationException || e is System.IO.FileNotFoundException)
            {
                Log.warn($"Failure revealing {path}: {e.Message}");
                return false;
            }
        }
    }

    /// <summary>
    /// Moves deleted files to the Windows recycle bin; only named by the program.
    /// </summary>
    public class RecycleLocalTrashFeature
    {
    }

    /// <summary>
    /// Finds the programs registered for file types in the Windows registry; only named by the program.
    /// </summary>
    public class RegistryApplicationFinder
    {
    }

    public class Win32FileDescriptor : ExtensionFileDescriptor
    {
        public override string getKind(Path file)
        {
            if (!file.isDirectory())
            {
                var extension = file.getExtension();
                if (!string.IsNullOrEmpty(extension))
                {
                    var name = RegisteredTypeName(extension);
                    if (!string.IsNullOrEmpty(name))
                    {
                        return name;
                    }
                }
            }
            return base.getKind(file);
        }

        private static string RegisteredTypeName(string extension)
        {
            try
            {
                using (var type = Registry.ClassesRoot.OpenSubKey("." + extension))
                {
                    var progId = type?.GetValue(string.Empty) as string;
                    if (string.IsNullOrEmpty(progId))
                    {
                        return null;
                    }
                    using (var program = Registry.ClassesRoot.OpenSubKey(progId))
                    {
                        return program?.GetValue(string.Empty) as string;
                    }
                }
            }
            catch (Exception e) when (e is System.Security.SecurityException || e is UnauthorizedAccessException || e is System.IO.IOException || e is PlatformNotSupportedException)
            {
                return null;
            }
        }
    }

    public class WindowsApplicationLauncher : ProcessApplicationLauncher
    {
        public override bool open(ch.cyberduck.core.Local file)
        {
            if (file != null && file.isDirectory())
            {
                return Start(new ProcessStartInfo("explorer.exe", $"\"{file.getAbsolute()}\"") {UseShellExecute = true});
            }
            if (base.open(file))
            {
                return true;
            }
            return file != null && file.exists()
                   && Start(new ProcessStartInfo("rundll32.exe", $"shell32.dll,OpenAs_RunDLL {file.getAbsolute()}") {UseShellExecute = true});
        }
    }
}
