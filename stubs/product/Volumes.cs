// Stand-in for the product's Windows drive letter service (Ch.Iterate.Mountainduck.Fs): which drive
// letters are free (System.IO.DriveInfo) and which letter each mounted bookmark holds.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ch.cyberduck.core;
using ch.cyberduck.core.exception;

namespace Ch.Iterate.Mountainduck.Fs
{
    /// <summary>
    /// The drive letters D to Z a volume may be mounted at. A letter is taken when the system uses
    /// it or a mounted bookmark holds it. The letters held are kept for the whole process, as the
    /// drive letters are the machine's.
    /// </summary>
    public class DiskLetterVolumeService
    {
        private static readonly Dictionary<char, Host> Held = new Dictionary<char, Host>();

        private const char First = 'D';
        private const char Last = 'Z';

        public virtual IDictionary<char, string> Mappings()
        {
            var system = SystemLetters();
            var mappings = new SortedDictionary<char, string>();
            lock (Held)
            {
                for (var letter = First; letter <= Last; letter++)
                {
                    if (Held.TryGetValue(letter, out var holder))
                    {
                        mappings[letter] = $"{letter}: ({BookmarkNameProvider.toString(holder)})";
                    }
                    else if (!system.Contains(letter))
                    {
                        mappings[letter] = $"{letter}:";
                    }
                }
            }
            return mappings;
        }

        public virtual Local hold(Host bookmark)
        {
            var system = SystemLetters();
            lock (Held)
            {
                var wanted = Letter(bookmark.getVolume());
                if (wanted.HasValue)
                {
                    if (Held.TryGetValue(wanted.Value, out var holder) && !Same(holder, bookmark))
                    {
                        throw new BackgroundException("Drive letter in use",
                            $"{wanted.Value}: is used by {BookmarkNameProvider.toString(holder)}.");
                    }
                    if (!Held.ContainsKey(wanted.Value) && system.Contains(wanted.Value))
                    {
                        throw new BackgroundException("Drive letter in use", $"{wanted.Value}: is used by the system.");
                    }
                    Held[wanted.Value] = bookmark;
                    return Mountpoint(wanted.Value);
                }
                var existing = Held.Where(e => Same(e.Value, bookmark)).Select(e => (char?) e.Key).FirstOrDefault();
                if (existing.HasValue)
                {
                    return Mountpoint(existing.Value);
                }
                for (var letter = Last; letter >= First; letter--)
                {
                    if (!Held.ContainsKey(letter) && !system.Contains(letter))
                    {
                        Held[letter] = bookmark;
                        return Mountpoint(letter);
                    }
                }
            }
            throw new BackgroundException("No drive letter available", "Every drive letter from D: to Z: is in use.");
        }

        public virtual void release(Local mountpoint)
        {
            var letter = Letter(mountpoint);
            if (letter.HasValue)
            {
                lock (Held)
                {
                    Held.Remove(letter.Value);
                }
            }
        }

        public static char? Letter(Local mountpoint)
        {
            if (mountpoint == null)
            {
                return null;
            }
            var match = Regex.Match(mountpoint.ToString(), @"(?:^|[\\/])([A-Za-z]):[\\/]?$");
            return match.Success ? char.ToUpperInvariant(match.Groups[1].Value[0]) : null;
        }

        private static Local Mountpoint(char letter) => new Local($"{letter}:\\");

        private static bool Same(Host a, Host b) => ReferenceEquals(a, b) || (a != null && b != null && a.getUuid() == b.getUuid());

        private static HashSet<char> SystemLetters()
        {
            var letters = new HashSet<char>();
            DriveInfo[] drives;
            try
            {
                drives = DriveInfo.GetDrives();
            }
            catch (IOException)
            {
                return letters;
            }
            catch (UnauthorizedAccessException)
            {
                return letters;
            }
            foreach (var drive in drives)
            {
                var name = drive.Name;
                if (name.Length >= 2 && name[1] == ':' && char.IsLetter(name[0]))
                {
                    letters.Add(char.ToUpperInvariant(name[0]));
                }
            }
            return letters;
        }
    }

    public static class VolumeServiceFactory
    {
        private static readonly object Sync = new object();
        private static object instance;

        public static object get()
        {
            lock (Sync)
            {
                return instance ?? (instance = FactoryClass.create<object>("volumeservice"));
            }
        }
    }
}
