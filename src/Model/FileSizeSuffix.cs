/*
 * Pairs a unit label with its byte multiplier, for example MB with 1048576, for picking file size
 * units. A collection type holds a list of these pairs.
 */
using System.Collections.ObjectModel;

namespace ch.iterate.mountainduck.windows.Model
{
    public class FileSizeSuffix
    {
        private string displayName;
        private long modifier;

        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        public long Modifier
        {
            get { return modifier; }
            set { modifier = value; }
        }
    }

    /// <summary>
    /// Adds no behaviour beyond Collection of FileSizeSuffix.
    /// </summary>
    public class FileSizeSuffixCollection : Collection<FileSizeSuffix>
    {
    }
}
