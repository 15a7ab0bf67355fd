/*
 * Combines several bound values into one bool with And or Or for WPF multi-bindings; the binding
 * is one-way only, so ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Linq;

namespace ch.iterate.mountainduck.windows.Views
{
    public class MultipleBoolConverter : IMultiValueConverter
    {
        public EvaluationMethod Method { get; set; }

        public enum EvaluationMethod
        {
            And,
            Or
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            switch (Method)
            {
                case EvaluationMethod.And:
                    // OfType skips values that are not bool, such as UnsetValue, so And over no
                    // booleans yields true and Or yields false. For example, {true, null} with And
                    // gives true.
                    return values.OfType<bool>().All(x => x);
                case EvaluationMethod.Or:
                    return values.OfType<bool>().Any(x => x);
                default:
                    return false;
            }
        }


        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

    }
}
