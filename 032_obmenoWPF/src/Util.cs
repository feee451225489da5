/*
 * Converts a System.Drawing image into a WPF ImageSource through a GDI bitmap handle. The GDI
 * handle is freed after the copy, whether or not the copy succeeds.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace obmeno.WPF
{
    static public class Util
    {
        /// <summary>
        /// Frees GDI objects. GetHbitmap hands out handles that the garbage collector does not
        /// release.
        /// </summary>
        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool DeleteObject(IntPtr hObject);

        static public ImageSource Convert_DrawingImage_To_ImageSource(Image Image)
        {
            Bitmap BitmapImage = new Bitmap(Image);

            // Creates a new GDI bitmap that this method must delete itself.
            IntPtr HBitmap = BitmapImage.GetHbitmap();

            try
            {
                ImageSource WpfBitmap =
                       System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                             HBitmap, IntPtr.Zero, Int32Rect.Empty,
                             BitmapSizeOptions.FromEmptyOptions());

                return WpfBitmap;
            }
            finally
            {
                // CreateBitmapSourceFromHBitmap has already copied the pixels, so the returned
                // ImageSource stays valid after the handle is deleted.
                DeleteObject(HBitmap);
            }
        }
    }

}
