/*
 * Wraps a Path and captures its name once, at construction, for display binding.
 */
using ch.cyberduck.core;
using ch.iterate.mountainduck.windows.Interop;

namespace ch.iterate.mountainduck.windows.ViewModels
{
    public class PathViewModel : SourceBridge<Path>
    {
        public string Name { get; }

        public PathViewModel(Path source) : base(source)
        {
            Name = Source.getName();
        }
    }
}
