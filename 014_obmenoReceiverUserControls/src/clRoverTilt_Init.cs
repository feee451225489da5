/*
 * Drives the tilt initialisation dialog: three step texts with their colours and OK or Fail icons,
 * the dialog's visibility and an auto-hide timer. Status from a HiTarget or Hemisphere receiver is
 * reduced to the same step number from -1 to 4 that the button uses. Set_Dialog turns that step
 * into colours and icons and picks texts for the selected manufacturer. Visibility follows Enable:
 * disabled hides the dialog, enabled shows it below step 4, and step 4 starts a three-second timer
 * that hides it. Translations come from a static settings object shared by all instances, so
 * SetLanguage must run before any text is translated.
 */
using obmeno.Receiver.GNSS.RegEx.Parser;
using obmeno.Util;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;

namespace obmeno.Receiver.UserControls
{
    public class clRoverTilt_Init : INotifyPropertyChanged
    {
        #region PropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string Propertie)
        {
            if(PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(Propertie));
            }
        }
        #endregion
        #region Public Member
        /// <summary>
        /// Backs Hersteller; with None, Set_Dialog leaves the texts unchanged and Update_Init does
        /// nothing.
        /// </summary>
        public eHersteller m_Hersteller = eHersteller.None;
        /// <summary>
        /// Static, so every instance translates with whatever language the latest SetLanguage call
        /// loaded.
        /// </summary>
        public static aldenor.Language.CL_aldenorLanguageSettings m_cl_aldenorLanguageSettings = new aldenor.Language.CL_aldenorLanguageSettings();
        public static aldenor.Language.eAldenorLanguage m_eAldenorLanguage = default(aldenor.Language.eAldenorLanguage);
        #endregion
        #region Private Member
        private int m_GNSSSolution_HiTarget;
        private int m_InitializationStatus_HiTarget;
        private int m_DataAvailableStatus_HiTarget;
        private GEINS_Data.cl_InitSate m_InitState_Hemisphere;
        private string m_Text_1;
        private string m_Text_2;
        private string m_Text_3;
        private Brush m_Color_Text_1;
        private Brush m_Color_Text_2;
        private Brush m_Color_Text_3;
        private ImageSource m_Img_1;
        private ImageSource m_Img_2;
        private ImageSource m_Img_3;
        private Visibility m_Show;
        private bool m_bEnable;
        /// <summary>
        /// Non-null only while an auto-hide countdown runs; Start_Timer relies on this to avoid
        /// starting a second timer.
        /// </summary>
        private DispatcherTimer m_clCloseTimer;
        private string m_cs_OK = "pack://application:,,,/OBMENO-Receiver-UserControls;component/Images/OK.png";
        private string m_cs_Fail = "pack://application:,,,/OBMENO-Receiver-UserControls;component/Images/Fail.png";
        private string m_csProgramm = string.Empty;
        #endregion
        #region Constructor
        /// <summary>
        /// The language must be loaded before Translate_Standard reads it. The HiTarget setters
        /// each run Set_Dialog while Hersteller is None and Enable is false, so the generic texts
        /// stay, the look is step 0 (first text black, all icons Fail) and the dialog stays hidden.
        /// </summary>
        public clRoverTilt_Init(aldenor.Language.eAldenorLanguage _eLanguage)
        {          
            SetLanguage(_eLanguage);
            Translate_Standard();
            m_Hersteller = eHersteller.None;
            GNSSSolution_HiTarget = -1;
            InitializationStatus_HiTarget = -1;
            DataAvailableStatus_HiTarget = -1;
            MyShow = Visibility.Hidden;
        }
        #endregion
        #region Language
        internal static void SetLanguage(aldenor.Language.eAldenorLanguage eLanguage)
        {
            // Replaces the shared settings for all instances of this class; the dialog window
            // keeps its own separate static copy.
            m_cl_aldenorLanguageSettings = Translation.Instance.Init("Receiver_UserControls", Properties.Resources.aldenorOBMENO_Resources_Receiver_UserControls, eLanguage);
            m_eAldenorLanguage = eLanguage;
        }
        private void Translate_Standard()
        {
            // Texts without a manufacturer suffix, shown until Set_Dialog runs with HiTarget or
            // Hemisphere selected.
            Text_1 = m_cl_aldenorLanguageSettings.Translate("ID_Tilt_1", "ID_Tilt_1");
            Text_2 = m_cl_aldenorLanguageSettings.Translate("ID_Tilt_2", "ID_Tilt_2");
            Text_3 = m_cl_aldenorLanguageSettings.Translate("ID_Tilt_3", "ID_Tilt_3");
        }
        #endregion
        #region Timer
        private void Start_Timer()
        {
            //max 3 Seconds
            if (m_clCloseTimer == null && MyShow == Visibility.Visible)
            {
                // A DispatcherTimer ticks on the dispatcher thread that created it, so TimerTick
                // can change MyShow for bindings directly.
                m_clCloseTimer = new DispatcherTimer();
                m_clCloseTimer.Interval = System.TimeSpan.FromSeconds(3);
                m_clCloseTimer.Tick += TimerTick;
                m_clCloseTimer.Start();
            }
        }
        private void TimerTick(object sender, System.EventArgs e)
        {
            // Stopping, unsubscribing and clearing the field make the timer one-shot and let a
            // later step-4 update start a new one.
            m_clCloseTimer.Stop();
            m_clCloseTimer.Tick -= TimerTick;
            m_clCloseTimer = null;
            MyShow = Visibility.Hidden;
        }
        #endregion
        #region Properties
        public int GNSSSolution_HiTarget
        {
            get { return m_GNSSSolution_HiTarget; }
            set
            {
                m_GNSSSolution_HiTarget = value;
                // Uses the HiTarget rule whatever Hersteller is, so each single field write
                // updates colours, icons and visibility at once.
                Set_Dialog(Get_Complete_State_HiTarget());
            }
        }
        public int InitializationStatus_HiTarget
        {
            get { return m_InitializationStatus_HiTarget; }
            set
            {
                m_InitializationStatus_HiTarget = value;
                Set_Dialog(Get_Complete_State_HiTarget());
            }
        }
        public int DataAvailableStatus_HiTarget
        {
            get { return m_DataAvailableStatus_HiTarget; }
            set
            {
                m_DataAvailableStatus_HiTarget = value;
                Set_Dialog(Get_Complete_State_HiTarget());
            }
        }
        public GEINS_Data.cl_InitSate InitState_Hemisphere
        {
            get { return m_InitState_Hemisphere; }
            set
            {
                m_InitState_Hemisphere = value;
                // Applies the Hemisphere rule directly, without checking Hersteller.
                Set_Dialog(Get_Complete_State_Hemisphere());
            }
        }
        //Welcher Messkopf wird genutzt HiTarget oder Hemisphere
        public eHersteller Hersteller
        {
            get { return m_Hersteller; }
            set { m_Hersteller = value; }
        }
        public string Text_1
        {
            get { return m_Text_1; }
            set
            {
                m_Text_1 = value;
                OnPropertyChanged("Text_1");
            }
        }
        public string Text_2
        {
            get { return m_Text_2; }
            set
            {
                m_Text_2 = value;
                OnPropertyChanged("Text_2");
            }
        }
        public string Text_3
        {
            get { return m_Text_3; }
            set
            {
                m_Text_3 = value;
                OnPropertyChanged("Text_3");
            }
        }
        public Brush Color_Text_1
        {
            get { return m_Color_Text_1; }
            set
            {
                m_Color_Text_1 = value;
                OnPropertyChanged("Color_Text_1");
            }
        }
        public Brush Color_Text_2
        {
            get { return m_Color_Text_2; }
            set
            {
                m_Color_Text_2 = value;
                OnPropertyChanged("Color_Text_2");
            }
        }
        public Brush Color_Text_3
        {
            get { return m_Color_Text_3; }
            set
            {
                m_Color_Text_3 = value;
                OnPropertyChanged("Color_Text_3");
            }
        }
        public ImageSource Img_1
        {
            get { return m_Img_1; }
            set
            {
                m_Img_1 = value;
                OnPropertyChanged("Img_1");
            }
        }
        public ImageSource Img_2
        {
            get { return m_Img_2; }
            set
            {
                m_Img_2 = value;
                OnPropertyChanged("Img_2");
            }
        }
        public ImageSource Img_3
        {
            get { return m_Img_3; }
            set
            {
                m_Img_3 = value;
                OnPropertyChanged("Img_3");
            }
        }
        public Visibility MyShow
        {
            get { return m_Show; }
            set
            {
                m_Show = value;
                OnPropertyChanged("MyShow");
            }
        }
        public bool Enable
        {
            get { return m_bEnable; }
            set
            {
                // Enabling shows the dialog unless the step computed from the HiTarget fields is
                // 4. It does not call Set_Dialog, so texts and icons stay as last set. Disabling
                // hides the dialog but leaves a running timer, which still hides it when it fires,
                // even after a re-enable.
                m_bEnable = value;
                if(m_bEnable)
                {
                    if (Get_Complete_State_HiTarget() != 4)
                        MyShow = Visibility.Visible;
                }
                else
                    MyShow = Visibility.Hidden;            
            }
        }
        #endregion
        #region Complete State
        private int Get_Complete_State_HiTarget()
        {
            // Same rule as the button: a solution other than 4 gives 0; initialization status 0, 1
            // and 2 give 1, 2 and 3; status 2 with data available 1 gives 4; any other status
            // gives -1.
            if (GNSSSolution_HiTarget != 4)
                return 0;
            else if (InitializationStatus_HiTarget == 0)
                return 1;
            else if (InitializationStatus_HiTarget == 1)
                return 2;
            else if (InitializationStatus_HiTarget == 2)
                return DataAvailableStatus_HiTarget == 1 ? 4 : 3;
            else
                return -1;
        }
        private int Get_Complete_State_Hemisphere()
        {
            // Checking Ready, NeedMoving, GnssReject, Inaccurate and FInit in that order maps them
            // to 4 down to 0; when no flag is set the result is -1.
            if (InitState_Hemisphere.Ready)
                return 4;
            else if (InitState_Hemisphere.NeedMoving)
                return 3;
            else if (InitState_Hemisphere.GnssReject)
                return 2;
            else if (InitState_Hemisphere.Inaccurate)
                return 1;
            else if (InitState_Hemisphere.FInit)
                return 0;
            else
                return -1;
        }
        #endregion
        #region Set Module
        internal void Set_Dialog(int _State)
        {
            //Text + Hersteller
            switch(Hersteller)
            {
                case eHersteller.HiTarget:
                    Text_1 = m_cl_aldenorLanguageSettings.Translate("ID_Tilt_1_HiTarget", "ID_Tilt_1_HiTarget");
                    Text_2 = m_cl_aldenorLanguageSettings.Translate("ID_Tilt_2_HiTarget", "ID_Tilt_2_HiTarget");
                    Text_3 = m_cl_aldenorLanguageSettings.Translate("ID_Tilt_3_HiTarget", "ID_Tilt_3_HiTarget");
                    break;
                case eHersteller.Hemisphere:
                    Text_1 = m_cl_aldenorLanguageSettings.Translate("ID_Tilt_1_Hemisphere", "ID_Tilt_1_Hemisphere");
                    Text_2 = m_cl_aldenorLanguageSettings.Translate("ID_Tilt_2_Hemisphere", "ID_Tilt_2_Hemisphere");
                    Text_3 = m_cl_aldenorLanguageSettings.Translate("ID_Tilt_3_Hemisphere", "ID_Tilt_3_Hemisphere");
                    break;
            }
            // Each step brings one more line into play. -1 greys all three; 0 makes the first text
            // black; 1 marks the first OK and makes the second black; 2 and 3 both make all texts
            // black with two OK icons; 4 marks all three OK. A value outside -1 to 4 leaves
            // colours and icons unchanged.
            switch (_State)
            {
                case -1:
                    Color_Text_1 = Brushes.Gray;
                    Color_Text_2 = Brushes.Gray;
                    Color_Text_3 = Brushes.Gray;
                    Img_1 = SetImg(m_cs_Fail);
                    Img_2 = SetImg(m_cs_Fail);
                    Img_3 = SetImg(m_cs_Fail);
                    break;
                case 0:
                    Color_Text_1 = Brushes.Black;
                    Color_Text_2 = Brushes.Gray;
                    Color_Text_3 = Brushes.Gray;
                    Img_1 = SetImg(m_cs_Fail);
                    Img_2 = SetImg(m_cs_Fail);
                    Img_3 = SetImg(m_cs_Fail);
                    break;
                case 1:
                    Color_Text_1 = Brushes.Black;
                    Color_Text_2 = Brushes.Black;
                    Color_Text_3 = Brushes.Gray;
                    Img_1 = SetImg(m_cs_OK);
                    Img_2 = SetImg(m_cs_Fail);
                    Img_3 = SetImg(m_cs_Fail);
                    break;
                case 2:
                case 3:
                    Color_Text_1 = Brushes.Black;
                    Color_Text_2 = Brushes.Black;
                    Color_Text_3 = Brushes.Black;
                    Img_1 = SetImg(m_cs_OK);
                    Img_2 = SetImg(m_cs_OK);
                    Img_3 = SetImg(m_cs_Fail);
                    break;
                case 4:
                    Color_Text_1 = Brushes.Black;
                    Color_Text_2 = Brushes.Black;
                    Color_Text_3 = Brushes.Black;
                    Img_1 = SetImg(m_cs_OK);
                    Img_2 = SetImg(m_cs_OK);
                    Img_3 = SetImg(m_cs_OK);
                    break;
            }
            // While enabled, step 4 only arms the auto-hide timer and any other step shows the
            // dialog. A lower step does not stop a timer that is already running, so the dialog is
            // still hidden after its three seconds.
            if (Enable)
            {
                if (_State == 4)
                    Start_Timer();
                else
                    MyShow = Visibility.Visible;
            }
            else
            {
                MyShow = Visibility.Hidden;
            }          
            OnPropertyChanged("GNSSSolution");
            OnPropertyChanged("InitializationStatus");
            OnPropertyChanged("DataAvailableAtatus");
        }
        internal ImageSource SetImg(string _cs)
        {
            // ImageSourceConverter parses the pack URI into a new ImageSource on every call.
            return new ImageSourceConverter().ConvertFromString(_cs) as System.Windows.Media.ImageSource;
        }
        #endregion
        #region Update
        public void Update_Init(int _GNSSSolution, int _InitializationStatus, int _DataAvailableAtatus)
        {
            Update_Init_HiTarget(_GNSSSolution, _InitializationStatus, _DataAvailableAtatus);
        }
        public void Update_Init_HiTarget(int _GNSSSolution, int _InitializationStatus, int _DataAvailableAtatus)
        {
            // Hersteller is set first, so every Set_Dialog below already uses the HiTarget texts.
            // Each setter runs with partly updated values: going from (4,0,1) to (4,2,0) passes
            // through (4,2,1), step 4, which starts the hide timer if the dialog is enabled and
            // visible. The step 3 that follows keeps it shown, but the timer still hides it three
            // seconds later.
            Hersteller = eHersteller.HiTarget;
            GNSSSolution_HiTarget = _GNSSSolution;
            InitializationStatus_HiTarget = _InitializationStatus;
            DataAvailableStatus_HiTarget = _DataAvailableAtatus;
            Update_Init();
        }
        public void Update_Init_Hemisphere(GEINS_Data.cl_InitSate _InitSate)
        {
            // Setting Hersteller first makes the InitState_Hemisphere setter already use the
            // Hemisphere texts; Update_Init then runs Set_Dialog again with the same step.
            Hersteller = eHersteller.Hemisphere;
            InitState_Hemisphere = _InitSate;
            Update_Init();
        }
        public void Update_Init()
        {
            switch (Hersteller)
            {
                case eHersteller.HiTarget:
                    Set_Dialog(Get_Complete_State_HiTarget());
                    break;
                case eHersteller.Hemisphere:
                    Set_Dialog(Get_Complete_State_Hemisphere());
                    break;
            }
        }
        #endregion
    }
}
