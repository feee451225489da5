using AForge.Video;
using AForge.Video.DirectShow;
using Accord.Video.FFMPEG;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace BrilaZa.WebCam
{
    /// <summary>
    /// Webcam Fenster
    /// </summary>
    public partial class BrilaZa_Dialog_WebCam : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Frame size of the current camera, taken from the first frame after each start. It stays
        /// 0 x 0 until a frame has arrived, and the video writer is opened with this size.
        /// </summary>
        private Size m_Size_Video = new Size();
        private IVideoSource m_CL_videoSource = null;
        private FilterInfo _currentDevice = null;
        public ObservableCollection<FilterInfo> VideoDevices { get; set; }

        public FilterInfo CurrentDevice
        {
            get { return _currentDevice; }
            set { _currentDevice = value; OnPropertyChanged("CurrentDevice"); }
        }

        VideoFileWriter m_cl_VideoFileWriter = null;
        Boolean m_b_recording = false;
        private readonly object m_o_WriterLock = new object();
        /// <summary>
        /// Cleared on a camera switch, so the next frame reads the size of the new device.
        /// </summary>
        Boolean m_b_SizeIsSet = false;
        public string m_FileName = null;
        /// <summary>
        /// Start time of the current recording. The red timer label shows the time elapsed since
        /// this moment.
        /// </summary>
        private DateTime _firstFrameTime = DateTime.Now;

        eFileType m_e_FileType = eFileType.None;

        /// <summary>
        /// Konstruktor des Webcam-Dialoges
        /// </summary>
        public BrilaZa_Dialog_WebCam()
        {
            // The order matters. Translate needs lbl_Kopf from InitializeComponent, and
            // GetVideoDevices sets CurrentDevice before StartCamera. With no camera present,
            // StartCamera does nothing.
            InitializeComponent();
            DataContext = this;
            Translate();
            GetVideoDevices();
            StartCamera();
        }

        #region Eventhandler

        /// <summary>
        /// Event Handling - MouseLeftButtonDown in das Bild des Panels der Kamera
        /// </summary>
        /// <param name="sender">Objekt das den Event ausgelöst hat</param>
        /// <param name="e">MouseEventArgs</param>
        private void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Acts only while OK is hidden, that is, while no photo or video is waiting for
            // confirmation.
            if (this.OK.Visibility != Visibility.Visible)
            {
                IMG_Capture.Visibility = Visibility.Hidden;
                IMG_Side.Visibility = Visibility.Hidden;
                IMG_Image.Visibility = Visibility.Hidden;

                // Shows the recording icon. OK_IsVisibleChanged sets Foto.png again once OK
                // changes visibility.
                IMG_Image.Source = new ImageSourceConverter().ConvertFromString("pack://application:,,,/Images/Buttons/Foto_rec.png") as ImageSource;

                // The name has second resolution. File.Create in SaveUsingEncoder replaces an
                // existing file of the same name.
                m_FileName = DateTime.Now.ToString("yyyy_MM_dd-hh_mm_ss") + ".jpg";

                // The photo is rendered from the preview control rather than a camera frame, so it
                // has the displayed size.
                SaveUsingEncoder(System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Medien_Path, m_FileName));
                OK.Visibility = Visibility.Visible;
                Cancel.Visibility = Visibility.Visible;
                // Stopping after the save freezes the preview on the captured image until OK or
                // Cancel.
                StopCamera();
            }
        }

        /// <summary>
        /// Event Handling - Window_Closing des Webcam-Dialoges
        /// </summary>
        /// <param name="sender">Objekt das den Event ausgelöst hat</param>
        /// <param name="e">CancelEventArgs</param>
        private async void Window_Closing(object sender, CancelEventArgs e)
        {
            // Stops frame delivery when the dialog closes. SignalToStop does not wait for the
            // capture thread to end.
            StopCamera();
        }

        /// <summary>
        /// Event Handling - Mausklick auf der Seite den Capture Button des Webcam-Dialoges
        /// </summary>
        /// <param name="sender">Objekt das den Event ausgelöst hat</param>
        /// <param name="e">MouseButtonEventArgs</param>
        private async void Capture_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Same rule as for photos: no new capture while a result waits for OK or Cancel.
            // A recording starts only once the frame size of the current camera is known.
            if (this.OK.Visibility != Visibility.Visible && (m_b_recording || m_b_SizeIsSet))
            {
                IMG_Image.Visibility = Visibility.Hidden;
                IMG_Side.Visibility = Visibility.Hidden;

                // A second click ends the recording and releases the writer. The file stays until
                // OK or Cancel, and the camera keeps running.
                if (m_b_recording == true)
                {
                    lock (m_o_WriterLock)
                    {
                        m_b_recording = false;
                        m_cl_VideoFileWriter.Close();
                        m_cl_VideoFileWriter.Dispose();
                    }

                    m_e_FileType = eFileType.Video;

                    OK.Visibility = Visibility.Visible;
                    Cancel.Visibility = Visibility.Visible;
                }
                else
                {
                    // A first click starts a recording and shows the timer.
                    lbl_Time.Visibility = Visibility.Visible;

                    _firstFrameTime = DateTime.Now;

                    m_FileName = _firstFrameTime.ToString("yyyy_MM_dd-hh_mm_ss") + ".wmv";

                    m_cl_VideoFileWriter = new VideoFileWriter();

                    // Width and height come from the first frame of the current camera, rounded to
                    // whole pixels.
                    m_cl_VideoFileWriter.Open(System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Medien_Path, m_FileName), (int)Math.Round(m_Size_Video.Width, 0), (int)Math.Round(m_Size_Video.Height, 0));

                    // Set only after Open, so video_NewFrame writes only to an opened writer.
                    m_b_recording = true;
                }
            }
        }

        /// <summary>
        /// Event Handling - Mausklick auf der Seite Turn Button des Webcam-Dialoges
        /// </summary>
        /// <param name="sender">Objekt das den Event ausgelöst hat</param>
        /// <param name="e">RoutedEventArgs</param>
        private void Side_MouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            int new_index = -1;

            // Switches only if the current device name is still in the list.
            if (this.VideoDevices.Any(x => x.Name == this.CurrentDevice.Name))
            {
                StopCamera();
                // The pause gives the stopped device time before the next one opens. It blocks the
                // UI thread for 1.5 s.
                System.Threading.Thread.Sleep(1500);

                // Cycles through the devices. With 3 devices, index 2 goes to 3, which wraps to 0.
                new_index = VideoDevices.IndexOf(CurrentDevice);
                new_index++;
                if (new_index >= VideoDevices.Count) new_index = 0;
                CurrentDevice = VideoDevices[new_index];
                // Forces the frame size to be read again from the new camera.
                m_b_SizeIsSet = false;

                StartCamera();
            }
        }

        /// <summary>
        /// Event Handling - Mausklick auf den Button OK des Webcam-Dialoges
        /// </summary>
        /// <param name="sender">Objekt das den Event ausgelöst hat</param>
        /// <param name="e">RoutedEventArgs</param>
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        /// <summary>
        /// Event Handling - Mausklick auf den Button Cancel des Webcam-Dialoges
        /// </summary>
        /// <param name="sender">Objekt das den Event ausgelöst hat</param>
        /// <param name="e">RoutedEventArgs</param>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Acts only once a photo or video has been saved. It deletes that file, restores the
            // buttons and restarts the camera.
            if (m_e_FileType != eFileType.None)
            {
                IMG_Image.Visibility = Visibility.Visible;
                IMG_Capture.Visibility = Visibility.Visible;
                IMG_Side.Visibility = Visibility.Visible;
                lbl_Time.Visibility = Visibility.Hidden;

                OK.Visibility = Visibility.Collapsed;
                Cancel.Visibility = Visibility.Collapsed;

                System.IO.File.Delete(System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Medien_Path, m_FileName));

                // Only a photo stops the camera; after a video it is still running.
                if (m_e_FileType == eFileType.Picture)
                {
                    StartCamera();
                }

                m_e_FileType = eFileType.None;
            }
        }

        /// <summary>
        /// Event Handling - Wechsel der Sichtbarkeit des Buttons OK des Webcam-Dialoges
        /// </summary>
        /// <param name="sender">Objekt das den Event ausgelöst hat</param>
        /// <param name="e">DependencyPropertyChangedEventArgs</param>
        private void OK_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Runs when the image inside the OK button changes visibility. The sleep blocks the UI
            // thread for 100 ms.
            System.Threading.Thread.Sleep(100);

            IMG_Image.Source = new ImageSourceConverter().ConvertFromString("pack://application:,,,/Images/Buttons/Foto.png") as ImageSource;
        }

        /// <summary>
        /// Event Handling - Mausklick auf das OBMENO-Label des Webcam-Dialoges
        /// </summary>
        /// <param name="sender">Objekt das den Event ausgelöst hat</param>
        /// <param name="e">MouseButtonEventArgs</param>
        private void picOBMENO_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DialogResult = false;
        }

        #endregion Eventhandler

        #region Methoden

        /// <summary>
        /// Sprachumstellung
        /// </summary>
        private void Translate()
        {
            lbl_Kopf.Content = App.Translate("BrilaZa_Label_Kamera", lbl_Kopf.Content.ToString());
        }

        /// <summary>
        /// Videostream
        /// </summary>
        /// <param name="sender">Objekt das den Event ausgelöst hat</param>
        /// <param name="eventArgs">NewFrameEventArgs</param>
        void video_NewFrame(object sender, NewFrameEventArgs eventArgs)
        {
            // Runs on the capture thread, not the UI thread, so UI access goes through the
            // Dispatcher.
            try
            {
                BitmapImage bi;
                // Converts a clone of the frame, and the clone is disposed right after.
                using (var bitmap = (System.Drawing.Bitmap)eventArgs.Frame.Clone())
                {
                    bi = ToBitmapImage(bitmap);
                }

                bi.Freeze(); // avoid cross thread operations and prevents leaks
                Dispatcher.BeginInvoke(new ThreadStart(delegate { videoPlayer.Source = bi; }));

                // The size is read once per camera start, from the first frame.
                if (m_b_SizeIsSet == false)
                {
                    m_Size_Video = new Size(eventArgs.Frame.Width, eventArgs.Frame.Height);
                    m_b_SizeIsSet = true;
                }
            }
            catch (Exception)
            {
                // Any failure in conversion or display stops the camera.
                StopCamera();
            }

            if (m_b_recording == true)
            {
                // The writer receives every frame at the camera's own rate.
                lock (m_o_WriterLock)
                {
                    if (m_b_recording == true)
                    {
                        m_cl_VideoFileWriter.WriteVideoFrame(eventArgs.Frame);
                    }
                }

                // Invoke waits until the label is updated, so the capture thread pauses for each
                // frame.
                this.Dispatcher.Invoke(
                    DispatcherPriority.Normal,
                    new System.Windows.Forms.MethodInvoker(() =>
                    {
                        // For example, 65.3 s elapsed shows as "00:01:05.3".
                        lbl_Time.Content = DateTime.Now.Subtract(_firstFrameTime).ToString(@"hh\:mm\:ss\.f");
                    }
                    )
                );
            }
        }

        /// <summary>
        /// Erstellung einer Liste aller im System verfügbarer Videogeräte Kameras
        /// </summary>
        void GetVideoDevices()
        {
            // A snapshot of DirectShow video inputs taken when the dialog opens. Devices plugged
            // in later are not listed.
            VideoDevices = new ObservableCollection<FilterInfo>();

            foreach (FilterInfo videoDevice in new FilterInfoCollection(FilterCategory.VideoInputDevice))
            {
                VideoDevices.Add(videoDevice);
            }
            if (VideoDevices.Any())
            {
                // The first device is the default. An empty list leaves CurrentDevice null.
                CurrentDevice = VideoDevices[0];
            }
        }

        /// <summary>
        /// Start der Kameraanzeige
        /// </summary>
        private void StartCamera()
        {
            if (CurrentDevice != null)
            {
                // Each start creates a new capture device object and attaches the frame handler to
                // it.
                m_CL_videoSource = new VideoCaptureDevice(CurrentDevice.MonikerString);
                m_CL_videoSource.NewFrame += new NewFrameEventHandler(video_NewFrame);
                m_CL_videoSource.Start();
            }
        }

        /// <summary>
        /// Stoppen der Kameraanzeige
        /// </summary>
        private void StopCamera()
        {
            if (m_CL_videoSource != null)
            {
                // The handler is detached only while the source is running.
                if (m_CL_videoSource.IsRunning)
                {
                    m_CL_videoSource.SignalToStop();
                    m_CL_videoSource.NewFrame -= new NewFrameEventHandler(video_NewFrame);
                }
            }
        }

        /// <summary>
        /// Konvertierung eines Bitmapdatenformates in ein anderes (Bitmap -> BitmapImage)
        /// </summary>
        /// <param name="bitmap">das umzuwandelnde Datenformat Bitmap </param>
        /// <returns>das umgewandelte Datenformat BitmapImage</returns>
        public static BitmapImage ToBitmapImage(System.Drawing.Bitmap bitmap)
        {
            System.Windows.Media.Imaging.BitmapImage bitmapImage = new System.Windows.Media.Imaging.BitmapImage();
            bitmapImage.BeginInit();
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            // BMP is used as the intermediate format. Seeking back to 0 lets BitmapImage read from
            // the start.
            bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
            ms.Seek(0, System.IO.SeekOrigin.Begin);
            bitmapImage.StreamSource = ms;
            bitmapImage.EndInit();
            return bitmapImage;
        }

        /// <summary>
        /// Event für Änderungen in der View
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Interface Event OnPropertyChanged
        /// </summary>
        /// <param name="propertyName">Veränderte Property</param>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Speichern eines Bildes
        /// </summary>
        /// <param name="fileName">Filename für die zu speichernde Datei</param>
        void SaveUsingEncoder(string fileName)
        {

            FrameworkElement visual = this.videoPlayer;
            var encoder = new JpegBitmapEncoder();
            // The width and height are truncated to whole pixels at 96 dpi.
            RenderTargetBitmap bitmap = new RenderTargetBitmap((int)visual.ActualWidth, (int)visual.ActualHeight, 96d, 96d, System.Windows.Media.PixelFormats.Pbgra32);
            Size size = new Size(visual.ActualWidth, visual.ActualHeight);
            // Measure and Arrange with the current size before Render, so the bitmap matches the
            // on-screen layout.
            visual.Measure(size);
            visual.Arrange(new Rect(size));
            bitmap.Render(visual);
            BitmapFrame bitmapframe = BitmapFrame.Create(bitmap);
            encoder.Frames.Add(bitmapframe);
            using (var stream = File.Create(fileName))
            {
                encoder.Save(stream);
                stream.Close();
            }

            // Marks the result as a picture, which enables Cancel to delete the file.
            m_e_FileType = eFileType.Picture;
        }
        #endregion Methoden
    }
}
