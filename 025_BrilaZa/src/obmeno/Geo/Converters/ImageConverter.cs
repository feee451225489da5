/*
 * WPF value converter that turns a System.Drawing.Bitmap into a BitmapSource for display. It takes
 * a GDI bitmap handle from the Bitmap, builds the BitmapSource from that handle, and frees the
 * handle in a finally block; conversion is one-way.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Data;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace obmeno.Geo.Converters
{
    [ValueConversion(typeof(System.Drawing.Image), typeof(string))]
    class ImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A value that is not a Bitmap makes this cast throw, and a null value fails at the
            // GetHbitmap call.
            var bitmap = (System.Drawing.Bitmap)value;
            // GetHbitmap creates a new GDI object that must be released with DeleteObject; the
            // finally block below does this even if creation throws.
            var handle = bitmap.GetHbitmap();
            BitmapSource bitmapSource;

            try
            {
                bitmapSource = Imaging.CreateBitmapSourceFromHBitmap(
                    handle,
                    IntPtr.Zero,
                    System.Windows.Int32Rect.Empty,
                    BitmapSizeOptions.FromEmptyOptions());
            }
            finally
            {
                DeleteObject(handle);
            }

            return bitmapSource;
        }

        [DllImport("gdi32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        private static extern int DeleteObject(IntPtr o);

        /// <summary>
        /// Only Convert is supported; binding back throws NotSupportedException.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }



    }
}
