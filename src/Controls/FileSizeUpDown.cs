/*
 * Lookless WPF control for entering a file size as a whole number plus a unit suffix picked from a
 * list. Its template supplies the actual editors and binds them to the three dependency properties
 * declared here.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using ch.iterate.mountainduck.windows.Model;

// The default style of FileSizeUpDown is in Themes/Generic.xaml of this assembly.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

namespace ch.iterate.mountainduck.windows.Controls
{
    public class FileSizeUpDown : Control
    {
        public static readonly DependencyProperty FileSizesProperty = DependencyProperty.Register("FileSizes",
            typeof(IEnumerable<FileSizeSuffix>), typeof(FileSizeUpDown), new PropertyMetadata(null));

        /// <summary>
        /// The chosen suffix and the number both bind two-way by default, so edits made in the
        /// template reach a bound view model without Mode=TwoWay in XAML.
        /// </summary>
        public static readonly DependencyProperty FileSizeSuffixProperty =
            DependencyProperty.Register("FileSizeSuffix", typeof(FileSizeSuffix), typeof(FileSizeUpDown),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// There is no coercion or range check here, so negative values pass through exactly as
        /// set.
        /// </summary>
        public static readonly DependencyProperty FileSizeValueProperty =
            DependencyProperty.Register("FileSizeValue", typeof(int), typeof(FileSizeUpDown),
                new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        static FileSizeUpDown()
        {
            // Without this override WPF keeps using the base Control style key, and the
            // FileSizeUpDown style is never applied.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FileSizeUpDown), new FrameworkPropertyMetadata(typeof(FileSizeUpDown)));
        }

        public IEnumerable<FileSizeSuffix> FileSizes
        {
            get => (IEnumerable<FileSizeSuffix>) GetValue(FileSizesProperty);
            set => SetValue(FileSizesProperty, value);
        }

        public FileSizeSuffix FileSizeSuffix
        {
            get => (FileSizeSuffix) GetValue(FileSizeSuffixProperty);
            set => SetValue(FileSizeSuffixProperty, value);
        }

        public int FileSizeValue
        {
            get => (int) GetValue(FileSizeValueProperty);
            set => SetValue(FileSizeValueProperty, value);
        }
    }
}
