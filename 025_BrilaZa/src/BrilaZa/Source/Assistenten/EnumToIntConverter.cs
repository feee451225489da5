/*
 * Converts an enum value to its int for a WPF binding and an int back to EAngle; any other boxed
 * type makes the unboxing cast throw.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace BrilaZa.Source.Assistenten
{
    public class EnumToIntConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ((int)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ((MideZo.Data.EAngle)value);
        }
    }
}
