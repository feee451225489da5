/*
 * Picks the foreground brush for a bound double: one brush for NaN, one for values near zero, one
 * for positive values and one for negative values; converting back is not supported.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

using obmeno.WPF;

namespace BrilaZa.Source.Arbeiten
{
    public class Convert_DoubleToForeground : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast needs a boxed double; any other boxed type throws
            // InvalidCastException.
            double _dbValue = (double)value;

            // NaN is tested first because every comparison with NaN is false, so NaN would
            // otherwise fall through to the Minus brush. The Ok band is open: 0.004 and -0.0049
            // get Ok, but 0.005 gets Plus.
            if (Double.IsNaN(_dbValue))
                return OBMENO2024.Arbeiten_ValueLabel_Brush_IsNaN;
            else if (_dbValue < 0.005 && _dbValue > -0.005)
                return OBMENO2024.Arbeiten_ValueLabel_Brush_Ok;
            else if (_dbValue > 0.0)
                return OBMENO2024.Arbeiten_ValueLabel_Brush_Plus;
            else
                return OBMENO2024.Arbeiten_ValueLabel_Brush_Minus;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
