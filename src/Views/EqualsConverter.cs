/*
 * Binding converter that compares the bound value and the converter parameter by their string
 * forms. For example, an enum value Auto against the parameter "Auto" gives true, and two nulls
 * also give true. Converting back throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ch.iterate.mountainduck.windows.Views
{
    public class EqualsConverter : IValueConverter
    {
        public static EqualsConverter Instance { get; } = new EqualsConverter();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Equals(value?.ToString(), parameter?.ToString());
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
