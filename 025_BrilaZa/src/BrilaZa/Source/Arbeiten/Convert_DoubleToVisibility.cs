/*
 * Hides a bound element while its double is NaN and shows it otherwise; converting back is not
 * supported.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

using obmeno.WPF;

namespace BrilaZa.Source.Arbeiten
{
    public class Convert_DoubleToVisibility : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Hidden keeps the element's layout space, and the cast needs a boxed double.
            return Double.IsNaN((double)value) ? Visibility.Hidden : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
