/*
 * Records audio from the wave device through MCI command strings sent to winmm and shows the
 * elapsed time while recording. A first click on the record image opens and starts the device,
 * picks a time-stamped target path and starts a 10 ms timer. A second click pauses, saves to a
 * fixed Audio.wav in the media folder, closes the device and shows OK. OK moves the fixed file to
 * the time-stamped path and returns true, while Cancel either discards the saved take or stops
 * recording and returns false.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;


namespace BrilaZa
{
    public partial class BrilaZa_Dialog_Audio : Window
    {
        #region ######################## Variablen ########################
        /// <summary>
        /// P/Invoke to the MCI string interface; every call passes null and 0 for the return buffer
        /// and callback and discards the returned code.
        /// </summary>
        [DllImport("winmm.dll")]
        private static extern int mciSendString(string MciComando, string MciRetorno, int MciRetornoLeng, int CallBack);

        /// <summary>
        /// True while the MCI alias is open and recording; it switches the record click between
        /// start and stop and tells StopAufnahme whether there is anything to close.
        /// </summary>
        private bool m_Aufnahme = false;
        /// <summary>
        /// Public so it can be read after the dialog returns true; it is set only when a recording
        /// starts.
        /// </summary>
        public string m_FilePath = null;
        private string m_FileName = null;

        /// <summary>
        /// Intermediate file: each take is first saved to this same path and only receives its
        /// time-stamped name when OK moves it.
        /// </summary>
        private string m_Default_FilePath = System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Medien_Path, "Audio.wav");
        private DateTime m_DateTime = DateTime.Now;

        private DispatcherTimer m_RecTimer = new DispatcherTimer();
        #endregion

        #region ######################## Konstruktor ########################
        public BrilaZa_Dialog_Audio()
        {
            InitializeComponent();
            Translate();

            // 10 ms interval; the label shows only tenths of a second, so several ticks in a row
            // write the same text.
            m_RecTimer.Interval = new TimeSpan(0, 0, 0, 0, 10);
            m_RecTimer.Tick += new EventHandler(m_RecTimer_Tick);
        }
        #endregion

        #region ######################## Aktionen ########################

        private void Rec_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // While OK is visible, a saved take awaits OK or Cancel, and the record image does
            // nothing.
            if (OK.Visibility != Visibility.Visible)
            {
                if (!m_Aufnahme)
                {
                    Rec.Source = new ImageSourceConverter().ConvertFromString("pack://application:,,,/Images/Buttons/Audio_rec.png") as ImageSource;
                    m_FileName = DateTime.Now.ToString("yyyy_MM_dd-hh_mm_ss") + ".wav";
                    m_FilePath = System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Medien_Path, m_FileName);

                    // The alias Audio ties together open, record, pause, save and close; a new
                    // waveaudio device holds the take until save writes it to disk.
                    mciSendString("open new type waveaudio alias Audio", null, 0, 0);
                    mciSendString("record Audio", null, 0, 0);

                    m_Aufnahme = true;
                    m_DateTime = DateTime.Now;
                    m_RecTimer.Start();
                }
                else
                {
                    m_RecTimer.Stop();
                    // Recording is paused before saving, then the alias is closed so that the next
                    // start can open it again.
                    mciSendString("pause Audio", null, 0, 0);
                    mciSendString("save Audio \"" + m_Default_FilePath + "\"", null, 0, 0);
                    mciSendString("close Audio", null, 0, 0);
                    Rec.Source = new ImageSourceConverter().ConvertFromString("pack://application:,,,/Images/Buttons/Audio.png") as ImageSource;
                    OK.Visibility = Visibility.Visible;
                    m_Aufnahme = false;
                }
            }
        }

        private void OK_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // File.Move throws IOException if m_FilePath already exists; m_FilePath is set only
            // when a recording starts, so OK relies on a take having been recorded and saved.
            System.IO.File.Move(m_Default_FilePath, m_FilePath);

            DialogResult = true;
        }

        private void Cancel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // With a saved take pending, Cancel only deletes it and returns to record mode, and
            // the dialog stays open; otherwise it ends any running recording and closes with
            // false.
            if (OK.Visibility == Visibility.Visible)
            {
                System.IO.File.Delete(m_Default_FilePath);
                OK.Visibility = Visibility.Hidden;
            }
            else
            {
                StopAufnahme();
                DialogResult = false;
            }
        }

        /// <summary>
        /// Closes the MCI alias without a save, so an unfinished take is dropped; it does nothing
        /// when no recording runs.
        /// </summary>
        private void StopAufnahme()
        {
            if (m_Aufnahme)
            {
                m_RecTimer.Stop();
                mciSendString("close Audio", null, 0, 0);
                m_Aufnahme = false;
            }
        }

        private void m_RecTimer_Tick(object sender, EventArgs e)
        {
            // Elapsed time since recording started, e.g. 75.34 s shows as 00:01:15.3.
            lbl_Time.Content = DateTime.Now.Subtract(m_DateTime).ToString(@"hh\:mm\:ss\.f");
        }

        private void picOBMENO_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            StopAufnahme();
            DialogResult = false;
            Close();
        }
        private void lbl_Kopf_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
        #endregion

        #region ######################## mehrsprachig ########################
        private void Translate()
        {
            // Kopf
            lbl_Kopf.Content = App.Translate("BrilaZa_LabelAudioRecorder", lbl_Kopf.Content.ToString());
        }
        #endregion
    }
}
