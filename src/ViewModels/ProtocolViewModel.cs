/*
 * Wraps a Cyberduck Protocol for display, copying its name and description and loading its icon
 * once into a frozen BitmapImage.
 */
using ch.cyberduck.core;
using System;
using System.IO;
using System.Windows.Media.Imaging;

namespace ch.iterate.mountainduck.windows.ViewModels
{
    public class ProtocolViewModel
    {
        public string Description { get; }

        public string Name { get; }

        public Protocol Protocol { get; }

        public BitmapImage Source { get; }

        public ProtocolViewModel(Protocol protocol)
        {
            Protocol = protocol;

            Name = protocol.getName();
            Description = protocol.getDescription();

            // Falls back to the disk image name when the protocol reports no icon.
            var iconName = protocol.icon();
            if (string.IsNullOrEmpty(iconName))
            {
                iconName = protocol.disk();
            }

            Source = new BitmapImage();
            Source.BeginInit();
            // OnLoad reads the whole image during EndInit.
            Source.CacheOption = BitmapCacheOption.OnLoad;
            // A rooted path is loaded directly as an absolute file URI.
            if (System.IO.Path.IsPathRooted(iconName))
            {
                Source.UriSource = new Uri(iconName, UriKind.Absolute);
            }
            else if (string.IsNullOrWhiteSpace(System.IO.Path.GetExtension(iconName)))
            {
                Source.UriSource = new Uri($"pack://application:,,,/Resources/images/{iconName}.tiff", UriKind.Absolute);
            }
            else
            {
                Source.UriSource = new Uri($"pack://application:,,,/Resources/images/{iconName}", UriKind.Absolute);
            }
            Source.EndInit();
            // Freezing makes the bitmap immutable so WPF can use it from any thread.
            Source.Freeze();
        }
    }
}
