/*
 * Binding converter that inverts a bool in both directions, so a control can bind to the opposite
 * of a flag.
 */
using System;
using System.Windows.Data;

namespace BrilaZa.Source.Assistenten
{
    [ValueConversion(typeof(bool), typeof(bool))]
    public class NegateBoolConverter : IValueConverter
    {
        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value passes through as null instead of throwing on the cast.
            if (value == null) return null;
            return !((bool)value);
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return null;
            return !((bool)value);
        }
    }
}
