/*
 * Holds the bindable state of the rover tilt toggle button: an Off, Init or On state and an Image
 * whose source matches it. Status from a HiTarget or a Hemisphere receiver is reduced to a step
 * number from -1 to 4. Set_Button then maps that step and IsEnable to State: disabled gives Off,
 * step 4 gives On and any other step gives Init. Each HiTarget status setter re-evaluates at once,
 * so the Update_ methods can cause intermediate State changes while they assign fields one by one;
 * listeners see each change through OnStateChanged and PropertyChanged.
 */
using obmeno.Receiver.GNSS.RegEx.Parser;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace obmeno.Receiver.UserControls
{
    public class clRoverTilt_Button : INotifyPropertyChanged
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
        /// Public field that backs Hersteller, so writing either one changes the same value; with
        /// None, Update_Button does nothing.
        /// </summary>
        public eHersteller m_Hersteller = eHersteller.None;
        public enum eState
        {
            Off,
            Init,
            On
        }
        #endregion
        #region Private Member
        private Image m_Image;
        private Visibility m_Visibility;
        private clRoverTilt_Button.eState m_State;
        private int m_GNSSSolution_HiTarget;
        private int m_InitializationStatus_HiTarget;
        private int m_DataAvailableStatus_HiTarget;
        private GEINS_Data.cl_InitSate m_InitState_Hemisphere;
        /// <summary>
        /// Starts false, so every evaluation yields Off until IsEnable is set.
        /// </summary>
        private bool m_bIsEnable;
        #endregion
        #region Events
        public event EventHandler<eState> OnStateChanged;
        #endregion
        #region Constructor
        /// <summary>
        /// Each HiTarget setter below already runs Set_Button, and with IsEnable still false each
        /// one yields Off; the final State assignment creates the image again after Button_Image is
        /// cleared.
        /// </summary>
        public clRoverTilt_Button()
        {
            GNSSSolution_HiTarget = -1;
            InitializationStatus_HiTarget = -1;
            DataAvailableStatus_HiTarget = -1;
            Button_Image = null;
            Visibility =  Visibility.Visible;
            State = eState.Off;
        }
        #endregion
        #region Properties
        public Image Button_Image
        {
            get { return m_Image; }
            set
            {
                m_Image = value;
                OnPropertyChanged("Button_Image");
            }
        }
        public Visibility Visibility
        {
            get { return m_Visibility; }
            set
            {
                m_Visibility = value;
                OnPropertyChanged("Visibility");
            }
        }
        /// <summary>
        /// Toggling re-evaluates through Update_Button, which acts only when Hersteller is HiTarget
        /// or Hemisphere; with None, State keeps its old value.
        /// </summary>
        public bool IsEnable
        {
            get { return m_bIsEnable; }
            set
            {
                m_bIsEnable = value;
                Update_Button();
            }
        }
        public clRoverTilt_Button.eState State
        {
            get { return m_State; }
            set
            {
                // The event fires only on an actual change and before m_State is stored, so a
                // handler that reads State still sees the old value.
                if (State != value)
                {
                    OnStateChanged?.Invoke(this, value);
                }

                m_State = value;
                // The image and its source are reassigned on every set, even when State did not
                // change.
                if (Button_Image == null)
                    Button_Image = new Image();
                switch (State)
                {
                    case eState.Off:
                        Button_Image.Source = new ImageSourceConverter().ConvertFromString("pack://application:,,,/OBMENO-Receiver-UserControls;component/Images/Tilt/Rover_Tilt.png") as System.Windows.Media.ImageSource;
                        break;
                    case eState.Init:
                        Button_Image.Source = new ImageSourceConverter().ConvertFromString("pack://application:,,,/OBMENO-Receiver-UserControls;component/Images/Tilt/Rover_TiltFail.png") as System.Windows.Media.ImageSource;
                        break;
                    case eState.On:
                        Button_Image.Source = new ImageSourceConverter().ConvertFromString("pack://application:,,,/OBMENO-Receiver-UserControls;component/Images/Tilt/Rover_TiltOk.png") as System.Windows.Media.ImageSource;
                        break;
                }
                OnPropertyChanged("MyImage");
            }
        }
        public int GNSSSolution_HiTarget
        {
            get { return m_GNSSSolution_HiTarget; }
            set
            {
                m_GNSSSolution_HiTarget = value;
                // Uses the HiTarget rule whatever Hersteller is, so writing a HiTarget field while
                // Hemisphere is selected still drives State from the HiTarget values.
                Set_Button(Get_Complete_State_HiTarget());
            }
        }
        public int InitializationStatus_HiTarget
        {
            get { return m_InitializationStatus_HiTarget; }
            set
            {
                m_InitializationStatus_HiTarget = value;
                Set_Button(Get_Complete_State_HiTarget());
            }
        }
        public int DataAvailableStatus_HiTarget
        {
            get { return m_DataAvailableStatus_HiTarget; }
            set
            {
                m_DataAvailableStatus_HiTarget = value;
                Set_Button(Get_Complete_State_HiTarget());
            }
        }
        public GEINS_Data.cl_InitSate InitState_Hemisphere
        {
            get { return m_InitState_Hemisphere; }
            set
            {
                m_InitState_Hemisphere = value;
                // Unlike the HiTarget setters, this goes through Hersteller, so a new Hemisphere
                // state changes State only while Hemisphere is selected.
                Update_Button();
            }
        }
        //Welcher Messkopf wird genutzt HiTarget oder Hemisphere
        public eHersteller Hersteller
        {
            get { return m_Hersteller; }
            set { m_Hersteller = value; }
        }
        #endregion
        #region Update
        public void Update_Button( int _GNSSSolution, int _InitializationStatus, int _DataAvailableStatus)
        {
            Update_Button_HiTarget(_GNSSSolution, _InitializationStatus, _DataAvailableStatus);
        }
        public void Update_Button_HiTarget(int _GNSSSolution, int _InitializationStatus, int _DataAvailableStatus)
        {
            // Hersteller is set first so the closing Update_Button uses the HiTarget rule. Each
            // assignment below re-evaluates with partly new values: going from (4,0,1) to (4,2,0)
            // passes through (4,2,1), which is step 4, so while enabled State briefly becomes On
            // and OnStateChanged fires twice.
            Hersteller = eHersteller.HiTarget;
            GNSSSolution_HiTarget = _GNSSSolution;
            InitializationStatus_HiTarget = _InitializationStatus;
            DataAvailableStatus_HiTarget = _DataAvailableStatus;
            Update_Button();
        }
        public void Update_Button_Hemisphere(GEINS_Data.cl_InitSate _InitState_Hemisphere)
        {
            // Setting Hersteller first lets the InitState_Hemisphere setter already apply the
            // Hemisphere rule; the Update_Button that follows repeats it with the same result.
            Hersteller = eHersteller.Hemisphere;
            InitState_Hemisphere = _InitState_Hemisphere;
            Update_Button();
        }
        #endregion
        #region Private Member
        private void Update_Button()
        {
            switch(Hersteller)
            {
                case eHersteller.HiTarget:
                    Set_Button(Get_Complete_State_HiTarget());
                    break;
                case eHersteller.Hemisphere:
                    Set_Button(Get_Complete_State_Hemisphere());
                    break;
            }   
        }
        private int Get_Complete_State_HiTarget()
        {
            // A GNSS solution other than 4 gives 0; with solution 4, initialization status 0, 1
            // and 2 give 1, 2 and 3, and status 2 with data available 1 gives 4; any other status
            // gives -1. Example: (4,2,1) gives 4, (4,2,0) gives 3 and (3,2,1) gives 0.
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
            // Flags are checked in priority order, so Ready wins over any other flag set at the
            // same time; when no flag is set the result is -1.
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
        private void Set_Button(int _State)
        {
            // Only step 4 maps to On; while enabled, -1 and steps 0 to 3 all show Init.
            if (IsEnable)
            {
                switch (_State)
                {
                    case 4:
                        State = eState.On;
                        break;
                    default:
                        State = eState.Init;
                        break;
                }
            }
            else
            {
                State = eState.Off;
            }
        }
        #endregion
    }
}
