/*
 * A calibration window: the constructor loads language texts into static settings, translates the
 * title, instruction and button, then stores the receiver. Clicking the start button swaps the
 * button row for a progress bar, starts a 100 ms timer and calls EMB_Kalib on the receiver. Each
 * tick raises the bar by one; when it is full, the layout is restored, EMB_Kalib_Date_Auslesen is
 * called and the window is hidden, so MyShow can show it again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using aldenor;
using aldenor.Language;

using obmeno.Receiver.Konfig;
using obmeno.Receiver.UserControls.Properties;
using obmeno.Util;

namespace obmeno.Receiver.UserControls
{
    /// <summary>
    /// Interaction logic for ucRoverEBM_Calib.xaml
    /// </summary>
    public partial class ucRoverEBM_Calib : Window
    {
        #region public Members

        public ucRoverEBM_Calib(string _csProgramm, eAldenorLanguage _eLanguage, CL_Receiver _Data)
        {
            InitializeComponent();

            m_csProgramm = _csProgramm;

            // SetLanguage must run before Translate, because Translate reads the static settings
            // that SetLanguage fills.
            SetLanguage(_eLanguage);
            Translate();

            m_cl_Receiver = _Data;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The template must contain elements named "border_top" and "picOBMENO"; dragging
            // the first moves the window and clicking the second hides it.
            DockPanel myTitlebar = this.GetTemplateChild("border_top") as DockPanel;
            myTitlebar.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(lbl_Kopf_MouseLeftButtonDown);

            Image Bild = this.GetTemplateChild("picOBMENO") as Image;
            Bild.MouseLeftButtonDown += new MouseButtonEventHandler(picOBMENO_MouseLeftButtonDown);
        }

        private void lbl_Kopf_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void picOBMENO_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            MyClose();
        }

        /// <summary>
        /// Hides rather than closes, so this instance stays usable and MyShow can make it visible
        /// again.
        /// </summary>
        public void MyClose()
        {
            Visibility = System.Windows.Visibility.Hidden;
        }

        public void MyShow()
        {
            Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Static, so every instance shares the language loaded by the latest SetLanguage call.
        /// </summary>
        public static CL_aldenorLanguageSettings m_cl_aldenorLanguageSettings = new CL_aldenorLanguageSettings();
        public static eAldenorLanguage m_eAldenorLanguage = new eAldenorLanguage();

        #endregion

        #region internal Members

        internal static void SetLanguage(eAldenorLanguage eLanguage)
        {
            //Sprach-Textdatei laden
            m_cl_aldenorLanguageSettings = Translation.Instance.Init("Receiver_UserControls", Properties.Resources.aldenorOBMENO_Resources_Receiver_UserControls, eLanguage);

            m_eAldenorLanguage = eLanguage;
        }
        #endregion

        #region private Members

        private string m_csProgramm = string.Empty;
        private CL_Receiver m_cl_Receiver;
        private DispatcherTimer m_clTimer = new DispatcherTimer();

        private void Translate()
        {
            // For example, a program name "rover" gives a title starting with "ROVER - ".
            Title = m_csProgramm.ToUpper() + " - " + m_cl_aldenorLanguageSettings.Translate("ID_EBM_Titel", "ID_EBM_Titel");
            txt_Anweisung.Text = m_cl_aldenorLanguageSettings.Translate("ID_EBM_Anweisung_1", "ID_EBM_Anweisung_1");
            btn_EBM_Kalib.Content = m_cl_aldenorLanguageSettings.Translate("ID_EBM_Start", "ID_EBM_Start");
        }

        #endregion

        private void btn_EBM_Kalib_Click(object sender, RoutedEventArgs e)
        {
            PB_Calib.Value = 0;
            Row_PB.Height = new GridLength(70);
            Row_Button.Height = new GridLength(0);
            PB_Calib.Visibility = Visibility.Visible;
            btn_EBM_Kalib.Visibility = Visibility.Hidden;

            // At 100 ms per tick a full run lasts Maximum tenths of a second; a maximum of 100
            // takes about 10 seconds.
            m_clTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);
            m_clTimer.IsEnabled = true;
            // The handler is added on each click and removed when the bar is full; the button is
            // hidden while the bar runs, so only one subscription exists at a time.
            m_clTimer.Tick += new EventHandler(m_clTimer_Tick);
            m_clTimer.Start();

            // The bar tracks elapsed timer ticks and gets no progress reports from the receiver.
            m_cl_Receiver.EMB_Kalib();
        }

        private void m_clTimer_Tick(object sender, EventArgs e)
        {
            PB_Calib.Value++;
            // The equality test relies on Maximum being a whole number reachable from 0 in steps
            // of 1.
            if (PB_Calib.Value == PB_Calib.Maximum)
            {
                m_clTimer.Stop();
                // A new delegate for the same method and target compares equal, so this removes
                // the one added on click.
                m_clTimer.Tick -= new EventHandler(m_clTimer_Tick);
                Row_PB.Height = new GridLength(0);
                Row_Button.Height = new GridLength(70);
                PB_Calib.Visibility = Visibility.Hidden;
                btn_EBM_Kalib.Visibility = Visibility.Visible;
                m_cl_Receiver.EMB_Kalib_Date_Auslesen();
                MyClose();
            }
        }

    }
}
