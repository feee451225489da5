/*
 * This converter pulls one coordinate out of a Point3D for a binding, chosen by the converter
 * parameter "x", "y" or "z" in any letter case. A value that is not a Point3D, a missing or
 * non-string parameter, or any other text gives null. It converts one way only.
 */
using aldenor.GEO;
using System;
using System.Windows.Data;

namespace BrilaZa.Source.Configuration
{
    public class Point3D2XYZConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!(value is Point3D)) return null;
            Point3D point = (Point3D)value;
            if (parameter == null) return null;
            if (!(parameter is string)) return null;
            switch ((parameter as string).ToLower())
            {
                case "x": return point.X;
                case "y": return point.Y;
                case "z": return point.Z;
                default: return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
