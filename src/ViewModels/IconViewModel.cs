/*
 * Holds an icon name or path and turns it into an absolute URI for binding, announcing Source
 * whenever Icon changes.
 */
using System;
using System.IO;

namespace ch.iterate.mountainduck.windows.ViewModels
{
    public class IconViewModel : NotifyBase
    {
        public string Icon
        {
            get { return icon; }
            set
            {
                // Source is computed from icon and has no field, so its change is raised here.
                if (RaiseSetIfChanged(ref icon, value))
                    Notify(nameof(Source));
            }
        }

        public Uri Source
        {
            get
            {
                // Relative names resolve into the application's images folder; a name without an
                // extension, such as "folder", becomes "folder.tiff".
                if (!Path.IsPathRooted(icon))
                    return string.IsNullOrEmpty(Path.GetExtension(icon))
                        ? new Uri(string.Format("pack://application:,,,/Resources/images/{0}.tiff", icon),
                            UriKind.Absolute)
                        : new Uri(string.Format("pack://application:,,,/Resources/images/{0}", icon),
                            UriKind.Absolute);
                // Rooted paths are used directly as absolute URIs.
                return new Uri(icon, UriKind.Absolute);
            }
        }

        private string icon;
    }
}
