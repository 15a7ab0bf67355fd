/*
 * Wraps one drive letter for display, treating the default char value '\0' as an automatic choice.
 * Each property branches on IsAuto. A real letter yields its root path, such as "E:\", the Local
 * for that root, and the volume name that DiskLetterVolumeService maps to the letter. The
 * automatic case yields fixed text, an empty string or null.
 */
using ch.cyberduck.core;
using ch.iterate.mountainduck.fs;
using Ch.Iterate.Mountainduck.Fs;

namespace ch.iterate.mountainduck.windows.ViewModels
{
    public class DriveViewModel
    {
        public string Description
        {
            get
            {
                if (IsAuto)
                    return "Auto";

                return Value;
            }
        }

        public char Drive => drive;

        /// <summary>
        /// A view model built with '\0' is the automatic entry, so Description shows "Auto" and
        /// Value stays empty without querying the mapping service.
        /// </summary>
        public bool IsAuto => Drive == default(char);

        public Local Local
        {
            get
            {
                if (!IsAuto)
                    return LocalFactory.get(Volume);

                return null;
            }
        }

        public string Value
        {
            get
            {
                if (!IsAuto)
                    return App.GetInstance<DiskLetterVolumeService>().Mappings()[Drive];

                return string.Empty;
            }
        }

        public string Volume
        {
            get
            {
                if (!IsAuto)
                    return string.Format("{0}:\\", Drive);

                return "Auto";
            }
        }

        public DriveViewModel(char drive) => this.drive = drive;

        private readonly char drive;
    }
}
