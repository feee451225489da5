/*
 * Runs a timed position measurement in a WPF control. Start arms a one-shot timer for the
 * measuring time, a stopwatch and a 250 ms update timer, while the caller feeds fixes through Add.
 * When the time runs out, Timer_Messung_Tick stops all timers, sets Finish and raises DoAktion
 * with Finish; the caller then calls FinishGetPos, which averages the collected fixes and derives
 * their spread. Stop and the cancel button end the run early and empty the list, and the button
 * also raises Abort. Pause and Resume move the remaining time in and out of the timer interval.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using aldenor.Language;
using obmeno.Global.Classes;
using obmeno.Util;
using MinoTra;
using Properties = obmeno.Util.Properties;

namespace obmeno.Global.UserControls
{
    /// <summary>
    /// Event argument telling the DoAktion subscriber whether the measurement ran to its end
    /// (Finish) or was cancelled (Abort).
    /// </summary>
    public class Aktion_UC_Messdialog : EventArgs
    {
        public enum eAktion { Finish, Abort }

        private eAktion _eAktions;
        public Aktion_UC_Messdialog(eAktion eAktions)
        {
            _eAktions = eAktions;
        }

        public eAktion DoAktion
        {
            get { return _eAktions; }
        }
    }

    /// <summary>
    /// Interaction logic for UC_Messdialog.xaml
    /// </summary>
    public partial class UC_Messdialog : UserControl
    {
        public event EventHandler<Aktion_UC_Messdialog> DoAktion;
        #region Properties
        CL_aldenorLanguageSettings m_clgtcLanguage = null;
        Translation m_clTranslation = Translation.Instance;

        /// <summary>
        /// Fixes collected since the last Start or Clear; L is latitude, B longitude, H altitude,
        /// as filled by Add.
        /// </summary>
        private List<Position> m_LiPos = new List<Position>();
        private DispatcherTimer m_Timer_Messung = new DispatcherTimer();
        internal DispatcherTimer m_Timer_Messung_Update = new DispatcherTimer();
        /// <summary>
        /// Counts the elapsed measuring time across pauses; Pause uses it to compute the remaining
        /// interval, and the update timer shows it on the progress bar.
        /// </summary>
        private Stopwatch m_Timer_Messung_Elapsed = new Stopwatch();
        /// <summary>
        /// Full measuring time from Start; Pause subtracts from this, not from the current,
        /// possibly shortened interval.
        /// </summary>
        private TimeSpan m_Messdauer;
        /// <summary>
        /// Set per run by Start; when true, FinishGetPos measures the horizontal spread in local
        /// coordinates instead of raw degrees.
        /// </summary>
        private bool m_bInUTMumrechnen = false;

        public enum eStatus { Messen, Pause, Stop, Finish }
        private eStatus m_eStatus = eStatus.Stop;
        #endregion
        #region Konstruktor UC_Messdialog
        public UC_Messdialog(eAldenorLanguage _eLanguage)
        {
            InitializeComponent();

            m_clgtcLanguage = Translation.Instance.Init("Global", Properties.Resources.aldenorOBMENO_Resources_Global, _eLanguage);
            Translate();
        }
        #endregion

        private void btn_Messung_Abbrechen_Click(object sender, RoutedEventArgs e)
        {
            Stop();
            My_Aktion(Aktion_UC_Messdialog.eAktion.Abort);
        }

        #region Public Methoden
        public void Clear()
        {
            m_LiPos.Clear();
        }

        /// <summary>
        /// Empties the list, then starts all three clocks. The progress bar maximum is the time
        /// minus one second, so with 30 s it is 29000 and the bar is full a second before the end;
        /// later values are clamped to that maximum.
        /// </summary>
        public void Start(int _Sec, bool _InUTMumrechnen)
        {
            m_bInUTMumrechnen = _InUTMumrechnen;

            Clear();

            m_Timer_Messung.Interval = m_Messdauer = new TimeSpan(0, 0, _Sec);
            pb_Messung.Maximum = (int) m_Timer_Messung.Interval.TotalMilliseconds - 1000;

            // The handler is attached per run because Stop and the finishing tick detach it again.
            m_Timer_Messung.Tick += Timer_Messung_Tick;
            m_Timer_Messung.IsEnabled = true;
            m_Timer_Messung.Start();

            m_Timer_Messung_Elapsed.Reset();
            m_Timer_Messung_Elapsed.Start();

            m_Timer_Messung_Update.Interval = new TimeSpan(0, 0, 0, 0, 250);
            m_Timer_Messung_Update.Tick += Timer_Messung_Update_Tick;
            m_Timer_Messung_Update.Start();

            m_eStatus = eStatus.Messen;            
        }

        public void Pause()
        {
            if (m_eStatus == eStatus.Pause) return;

            m_Timer_Messung.Stop();
            // The remaining time becomes the new interval, so Resume waits only for what is left.
            // The stopwatch counts across pauses, so it is taken from the whole measuring time:
            // with 30000 ms and 12000 ms elapsed, the new interval is 18000 ms.
            if ((int) m_Messdauer.TotalMilliseconds >
                m_Timer_Messung_Elapsed.ElapsedMilliseconds)
                m_Timer_Messung.Interval = TimeSpan.FromMilliseconds((int) m_Messdauer.TotalMilliseconds -
                                                        m_Timer_Messung_Elapsed.ElapsedMilliseconds);
            m_Timer_Messung_Elapsed.Stop();

            m_eStatus = eStatus.Pause;
        }

        /// <summary>
        /// Restarts the shortened interval set by Pause and lets the stopwatch go on from its
        /// frozen value.
        /// </summary>
        public void Resume()
        {
            if (m_eStatus == eStatus.Messen) return;
            m_Timer_Messung.Start();
            m_Timer_Messung_Elapsed.Start();
            m_eStatus = eStatus.Messen;
        }

        /// <summary>
        /// Ends the run at any point, detaches both tick handlers, resets the stopwatch and
        /// progress bar and drops all fixes, so FinishGetPos must run before Stop, not after.
        /// </summary>
        public void Stop()
        {

            m_Timer_Messung.Stop();
            m_Timer_Messung.Tick -= Timer_Messung_Tick;
            m_Timer_Messung.IsEnabled = false;

            m_Timer_Messung_Elapsed.Stop();
            m_Timer_Messung_Elapsed.Reset();

            m_Timer_Messung_Update.Stop();
            m_Timer_Messung_Update.Tick -= Timer_Messung_Update_Tick;

            Clear();

            pb_Messung.Value = 0;
            m_eStatus = eStatus.Stop;
        }

        /// <summary>
        /// Averages all fixes component by component and reports their spread: Std_Lage combines
        /// the two horizontal standard deviations, and Std_Hoehe is that of the altitudes. Call it
        /// after the Finish event and before Stop, Start or Clear, which empty the list.
        /// </summary>
        public Position FinishGetPos()
        {
            // Transformation initialisieren
            string sInitError = "C:\\obmeno-pilot-data\\OBMENO-Basis.utm";
            Transformation clTransformation = new Transformation();
            // The first fix is the reference point for the local transformation. An empty list
            // throws here. Add stores the latitude in L and the longitude in B.
            clTransformation.Initialize(eLocType.utmWithoutZone, 32, 0.0, 0.0, new sWGS84() { Latitude = m_LiPos[0].L, Longitude = m_LiPos[0].B, Altitude = m_LiPos[0].H }, ref sInitError, eAngleFormat.decimalDegree);
            clTransformation.Initialize(sInitError);

            Position clPos = new Position();
            List<double> liL = new List<double>();
            List<double> liB = new List<double>();
            List<double> liH = new List<double>();
            List<double> liX = new List<double>();
            List<double> liY = new List<double>();

            // One pass fills the sums for the mean and the value lists for the deviations; local X
            // and Y are computed only in UTM mode.
            foreach (var pos in m_LiPos)
            {
                Position test = new Position();

                // Umrechnungen in Lokale Koordinaten
                if (m_bInUTMumrechnen)
                {
                    sWGS84 clWGS = new sWGS84
                    {
                        Longitude = pos.B,
                        Latitude = pos.L,
                        Altitude = pos.H
                    };

                    sLocal clLocal = clTransformation.WGS84ToLocal(clWGS, eAngleFormat.decimalDegree);
                    liX.Add(clLocal.X);
                    liY.Add(clLocal.Y);
                }

                clPos.L += pos.L;
                clPos.B += pos.B;
                clPos.H += pos.H;

                liL.Add(pos.L);
                liB.Add(pos.B);
                liH.Add(pos.H);
            }

            // Plain arithmetic mean: fixes with L 48.0 and 48.2 give 48.1.
            clPos.L = clPos.L / m_LiPos.Count;
            clPos.B = clPos.B / m_LiPos.Count;
            clPos.H = clPos.H / m_LiPos.Count;  
            
            double dSX;
            double dSY;

            // Without UTM mode the horizontal deviations are taken from latitude and longitude
            // themselves, so they are in degrees.
            if (m_bInUTMumrechnen)
            {
                dSX = Berechnungen.Standardabweichung(liX, 3);
                dSY = Berechnungen.Standardabweichung(liY, 3);
            }
            else
            {
                dSX = Berechnungen.Standardabweichung(liL, 3);
                dSY = Berechnungen.Standardabweichung(liB, 3);
            }

            // Horizontal spread as the length of the two deviations: dSX 0.003 and dSY 0.004 give
            // 0.005. Fewer than two fixes give 0 for every deviation.
            clPos.Std_Lage = Math.Round(Math.Sqrt(Math.Pow(dSX, 2) + Math.Pow(dSY, 2)), 3);
            clPos.Std_Hoehe = Berechnungen.Standardabweichung(liH, 3);
       
            return clPos;     
        }

        /// <summary>
        /// Each fix is appended as it arrives; the update timer shows the growing count.
        /// </summary>
        public void Add(double Latitude_Decimal, double Longitude_Decimal, double Altitude)
        {
            m_LiPos.Add(new Position(Latitude_Decimal, Longitude_Decimal, Altitude));
        }

        public eStatus Status
        {
            get { return m_eStatus; }
        }

        #endregion

        /// <summary>
        /// Fires once at the end of the measuring time. Unlike Stop, it keeps the collected fixes,
        /// so the Finish subscriber can still read them through FinishGetPos.
        /// </summary>
        private void Timer_Messung_Tick(object sender, EventArgs e)
        {
            // Timer stoppen
            m_Timer_Messung.Stop();
            m_Timer_Messung.IsEnabled = false;
            m_Timer_Messung.Tick -= Timer_Messung_Tick;
            m_Timer_Messung_Elapsed.Stop();

            m_Timer_Messung_Update.Stop();
            m_Timer_Messung_Update.Tick -= Timer_Messung_Update_Tick;

            m_eStatus = eStatus.Finish;
            My_Aktion(Aktion_UC_Messdialog.eAktion.Finish);
        }

        private void Timer_Messung_Update_Tick(object sender, EventArgs e)
        {
            // Runs every 250 ms: the progress bar follows the elapsed milliseconds, and the label
            // shows how many fixes have arrived.
            pb_Messung.Value = (int) m_Timer_Messung_Elapsed.ElapsedMilliseconds;
            lbl_Messung4.Content = m_LiPos.Count;
        }

        #region Ereignis
        /// <summary>
        /// Raises DoAktion only when there is a subscriber; with no handler the action is dropped.
        /// </summary>
        private void My_Aktion(Aktion_UC_Messdialog.eAktion _eAktion)
        {
            if (DoAktion != null)
            {
                Aktion_UC_Messdialog clArgs = new Aktion_UC_Messdialog(_eAktion);
                DoAktion(this, clArgs);
            }
        }              
        #endregion

        #region Übersetzung
        private void Translate()
        {
           
        }    
        #endregion
    }
}
