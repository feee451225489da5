/*
 * WPF binding converters: one maps enum values to ints and back using the enum type passed as
 * converter parameter, the other passes values through and maps a chosen DGM back to its name.
 */
using MideZo.Data;
using OBMENO_Baugrube.Source;
using System;
using System.Windows.Data;

namespace BrilaZa.Source.Assistenten
{
    public class EnumIntConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var retValue = 0;
            // Without a Type parameter Convert returns 0 and ConvertBack returns null.
            if (parameter is Type)
            {
                retValue = (int)Enum.Parse(parameter as Type, value.ToString());
            }
            return retValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Enum retValue = null;
            if (parameter is Type)
            {
                // Enum.Parse also accepts a numeric string, so an int 2 becomes "2" and then the
                // member whose value is 2.
                retValue = (Enum)Enum.Parse(parameter as Type, value.ToString());
            }
            return retValue;
        }
    }

    public class ActualDgmConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return value;

            DGM ret = (DGM)value;
            return (ret).Name;
        }
    }
}
