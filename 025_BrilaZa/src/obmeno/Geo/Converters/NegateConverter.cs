/*
 * Binding converter that inverts booleans in both directions and passes any other value through
 * unchanged.
 */
using System;
using System.Windows.Data;

namespace obmeno.Geo.Converters
{
    class NegateConverter : IValueConverter
    {

        /// Implementation of IValueConverter's Convert. If the 
        /// value passed in is a valid boolean, return its opposite
        #region IValueConverter Members
        public object Convert(
            object value,
            Type targetType,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            if (value is bool)
            {
                return !(bool)value;
            }
            return value;
        }

        /// <summary>
        /// Uses the same negation as Convert, so a bool round-trips through a two-way binding: true
        /// shows as false, and false written back stores true.
        /// </summary>
        public object ConvertBack(
            object value,
            Type targetType,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            if (value is bool)
            {
                return !(bool)value;
            }
            return value;
        }
        #endregion
    }
}
