/*
 * Shows a media file after copying it into a fixed temp folder, choosing the view by file
 * extension. Images go into Image_Interface. A .wav file shows an audio icon and plays through
 * SoundPlayer. An .avi or .wmv file shows a video icon and sends Web_Interface to the copy. Any
 * other extension is shown in the visible Web_Interface. The close icon disposes the browser,
 * deletes the whole temp folder and returns DialogResult false.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace BrilaZa
{
    /// <summary>
    /// Interaktionslogik für BrilaZa_Dialog_Medien-Anzeige.xaml
    /// </summary>
    public partial class BrilaZa_Dialog_Medien_Anzeige : Window
    {
        private String m_csFilePath = String.Empty;

        private String m_csTempPath = "C:\\obmeno-pilot-data\\OBMENO-Geo\\Temp\\";

        private String m_csTempFilePath = String.Empty;

        public BrilaZa_Dialog_Medien_Anzeige(String filepath)
        {
            InitializeComponent();

            m_csFilePath = filepath;

            // Only the file name is kept. For example, "D:\a\foto.jpg" becomes the temp folder
            // plus "foto.jpg", so files with the same name from different folders share one copy.
            m_csTempFilePath = System.IO.Path.Combine(m_csTempPath, Path.GetFileName(m_csFilePath));

            // Does nothing if the folder exists. It must run before the copy, because File.Copy
            // does not create folders.
            Directory.CreateDirectory(m_csTempPath);

            // Overwrites an earlier copy. A missing source file throws here and the constructor
            // fails.
            File.Copy(m_csFilePath, m_csTempFilePath, true);

            //Standard bei allen visorgang
            Image_Interface.Visibility = Visibility.Hidden;
            Web_Interface.Visibility = Visibility.Hidden;
            
            // The comparison is case-sensitive. For example, ".JPG" falls to the default branch
            // and opens in the browser.
            switch (Path.GetExtension(m_csTempFilePath))
            {
                case ".png":
                case ".jpg":
                    {
                        Image_Interface.Visibility = Visibility.Visible;

                        var myBitmap = new BitmapImage();
                        myBitmap.BeginInit();
                        // OnLoad reads the whole file at EndInit, so the bitmap does not keep the
                        // temp copy open and the folder can be deleted later.
                        myBitmap.CacheOption = BitmapCacheOption.OnLoad;
                        myBitmap.UriSource = new Uri(m_csTempFilePath);
                        myBitmap.EndInit();
                        Image_Interface.Source = myBitmap;
                        break;
                    }
                case ".wav":
                    {
                        Image_Interface.Visibility = Visibility.Visible;

                        //Bild
                        var myBitmap = new BitmapImage();
                        myBitmap.BeginInit();
                        myBitmap.CacheOption = BitmapCacheOption.OnLoad;
                        myBitmap.UriSource = new Uri("pack://application:,,,/Images/Buttons/Audio.png");
                        myBitmap.EndInit();
                        Image_Interface.Source = myBitmap;

                        //Sound
                        System.Media.SoundPlayer sound = new System.Media.SoundPlayer(m_csTempFilePath);
                        // Play returns at once and the sound goes on playing in the background.
                        sound.Play();
                        break;
                    }
                case ".avi":
                case ".wmv":
                    {
                        Image_Interface.Visibility = Visibility.Visible;

                        //Bild
                        var myBitmap = new BitmapImage();
                        myBitmap.BeginInit();
                        myBitmap.CacheOption = BitmapCacheOption.OnLoad;
                        myBitmap.UriSource = new Uri("pack://application:,,,/Images/Buttons/Video.png");
                        myBitmap.EndInit();
                        Image_Interface.Source = myBitmap;

                        //Browser
                        Web_Interface.Navigate(new Uri(m_csTempFilePath));
                        break;
                    }
                default:
                    {
                        Web_Interface.Visibility = Visibility.Visible;
                        Web_Interface.Navigate(new Uri(m_csTempFilePath));
                        break;
                    }
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
        }

        /// <summary>
        /// Cleans up the temp folder and closes the dialog.
        /// </summary>
        private void picOBMENO_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The browser is disposed before the folder is deleted, because it may still have the
            // copied file open.
            Web_Interface.Dispose();

            // Removes every file in the temp folder, not just this copy. Errors, such as a file
            // still in use, are ignored.
            try { Directory.Delete(m_csTempPath, true); } catch { }

            DialogResult = false;

            Close();
        }

        private void lbl_Kopf_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
    }
}
