/*
 * Builds colored variants of a symbol image for selection and converts images between WPF and GDI+
 * forms. ConvertToBitmap loads an image from a URI into a GDI+ Bitmap. ImageList passes that
 * bitmap to ChangeColor once for each palette color and returns named Symbol entries.
 * ConvertWpfImageToImage turns a WPF image back into a GDI+ Image.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using obmeno.Util;

namespace obmeno.PaLSelection
{
    internal class Internal
    {
        /// <summary>
        /// Returns one Symbol for each palette color, in palette order, and numbers them with two
        /// digits: for Name "Pt" the names run from "Pt01" to "Pt09".
        /// </summary>
        internal static List<Symbol> ImageList(string Name, System.Drawing.Bitmap Source)
        {
            List<Symbol> liSymbols = new List<Symbol>();
            foreach (System.Drawing.Color col in m_LiColors)
            {
                Symbol sym = new Symbol();
                sym.Name = Name + (liSymbols.Count + 1).ToString("D2");
                sym.Picture = ChangeColor(Source, col);
                liSymbols.Add(sym);
            }
            return liSymbols;
        }

        /// <summary>
        /// Palette of nine fully opaque colors, so ImageList always yields nine variants.
        /// </summary>
        static List<System.Drawing.Color> m_LiColors = new List<System.Drawing.Color>()
        {             
            System.Drawing.Color.FromArgb(255,0,0,0),
            System.Drawing.Color.FromArgb(255,255,0,0),
            System.Drawing.Color.FromArgb(255,0,0,255),
            System.Drawing.Color.FromArgb(255,0,255,0),
            System.Drawing.Color.FromArgb(255,255,0,255),
            System.Drawing.Color.FromArgb(255,255,128,0),                       
            System.Drawing.Color.FromArgb(255,0,255,255),
            System.Drawing.Color.FromArgb(255,255,255,0),
            System.Drawing.Color.FromArgb(255,0,255,128)
         };

        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Works on a copy, so the source bitmap is left unchanged; each pixel with any alpha above
        /// zero, including semi-transparent edges, becomes the opaque new color, and fully
        /// transparent pixels stay as they are.
        /// </summary>
        private static ImageSource ChangeColor(System.Drawing.Bitmap scrBitmap, System.Drawing.Color newColor)
        {
            System.Drawing.Bitmap changedBitmap = new System.Drawing.Bitmap(scrBitmap);

            for (int i = 0; i < changedBitmap.Height; i++)
            {
                for (int j = 0; j < changedBitmap.Width; j++)
                {
                    if (changedBitmap.GetPixel(j, i).A > 0)
                    {
                        changedBitmap.SetPixel(j, i, newColor);
                    }
                }
            }
            // The handle from GetHbitmap is released once the ImageSource has been created.
            IntPtr hBitmap = changedBitmap.GetHbitmap();
            ImageSource ims = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, System.Windows.Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
            DeleteObject(hBitmap);
            return ims;
        }

        /// <summary>
        /// Loads the image from a relative or absolute URI and re-encodes it as PNG in memory, so
        /// the GDI+ Bitmap is built from standard PNG data.
        /// </summary>
        internal static System.Drawing.Bitmap ConvertToBitmap(String Source)
        {
            System.Windows.Media.Imaging.BitmapImage bi = new System.Windows.Media.Imaging.BitmapImage(new Uri(Source, UriKind.RelativeOrAbsolute));
            System.Windows.Media.Imaging.PngBitmapEncoder enc = new System.Windows.Media.Imaging.PngBitmapEncoder();
            enc.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(bi));
            MemoryStream Stream = new MemoryStream();
            enc.Save(Stream);
            Stream.Flush();
            Stream.Position = 0;
            // The stream is rewound after saving and is left open, because the returned Bitmap
            // reads from it.
            return new System.Drawing.Bitmap(Stream);
        }

        internal void LoadLastSymbols()
        {


        }

        /// <summary>
        /// The cast throws InvalidCastException when the ImageSource is not a BitmapSource, for
        /// example a drawing-based image.
        /// </summary>
        public static System.Drawing.Image ConvertWpfImageToImage(ImageSource imageSource)
        {
            if (imageSource == null)
                throw new ArgumentNullException("imageSource", "Image darf nicht null sein.");

            // Convert image
            var encoder = new System.Windows.Media.Imaging.BmpBitmapEncoder();
            var memoryStream = new System.IO.MemoryStream();
            encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create((System.Windows.Media.Imaging.BitmapSource)imageSource));
            encoder.Save(memoryStream);
            memoryStream.Position = 0;

            // Create image and return
            var resizedImage = System.Drawing.Image.FromStream(memoryStream);
            return resizedImage;
        }

    }

    /// <summary>
    /// Pairs a display name with its colored image.
    /// </summary>
    public class Symbol
    {
        public string Name { get; set; }

        /// <summary>
        /// The picture is skipped by XML serialization, so only Name would be written.
        /// </summary>
        [XmlIgnore]
        public ImageSource Picture { get; set; }
    }
}
