/*
 * Splits a bound string at its first colon, so one text can be shown as a label part and a value
 * part. The converter parameter chooses the part: "0" gives the trimmed label followed by ": ",
 * and "1" gives the trimmed rest. For example, "Temp : 21 C" gives "Temp: " for 0 and "21 C" for
 * 1.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Controls.Primitives;

namespace obmeno.WPF
{
    public class StringSplitConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is string stringValue && parameter is string indexString)
            {
                char colon = ':';
                // The limit of 2 keeps any later colons inside the value part. For example, "Zeit:
                // 12:30" gives "12:30" as the value.
                string[] parts = stringValue.Split(new char[] { colon }, 2);
                // A parameter that is not a number makes int.Parse throw a FormatException.
                int index = int.Parse(indexString);

                if (index < parts.Length)
                {
                    // For text with no colon, index 0 still returns the whole text with ": "
                    // appended. Index 1 then falls through to the empty string.
                    if (index == 0)
                    {
                        return parts[0].Trim() + colon.ToString() + " ";
                    }
                    else
                    {
                        return parts[1].Trim();
                    }
                }
                else if (index == 0) 
                    return value; 
            }
            // A non-string value or parameter, or an index of 2 or more, yields an empty string.
            return string.Empty;
        }

        /// <summary>
        /// Conversion is one-way, so bindings using this converter must not write back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
