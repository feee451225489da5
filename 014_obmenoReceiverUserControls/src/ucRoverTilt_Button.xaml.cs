/*
 * Hosts the tilt toggle button and owns both its view model and the initialisation dialog window
 * it creates at construction. A click flips the button's IsEnable and mirrors it into the button's
 * selected look and into the dialog's Enable, then raises the public Click event. eHersteller,
 * declared here, selects which receiver's status rules the view models apply.
 */
using obmeno.Receiver.GNSS.RegEx.Parser;
using obmeno.WPF.OBMENO_Button;
using System.Windows;
using System.Windows.Controls;

namespace obmeno.Receiver.UserControls
{
    public enum eHersteller
    {
        None,
        HiTarget,
        Hemisphere
    }
    /// <summary>
    /// Interaktionslogik für ucRoverTilt_Button.xaml
    /// </summary>
    public partial class ucRoverTilt_Button : UserControl
    {
        #region Private Member
        private clRoverTilt_Button m_clRoverTiltButton;
        private ucRoverTilt_Init m_ucRoverTilt_Init;
        #endregion
        #region Public Event
        public event RoutedEventHandler Click;
        #endregion
        #region Constructor
        public ucRoverTilt_Button(string _csProgramm, aldenor.Language.eAldenorLanguage _eLanguage)
        {
            InitializeComponent();
            // The view model is bound as DataContext here; replacing RoverTiltButton later does
            // not rebind it.
            m_clRoverTiltButton = new clRoverTilt_Button();
            DataContext = m_clRoverTiltButton;
            m_ucRoverTilt_Init = new ucRoverTilt_Init(_csProgramm,_eLanguage,this);
        }       
        #endregion
        #region Properties
        public clRoverTilt_Button RoverTiltButton
        {
            get { return m_clRoverTiltButton; }
            set { m_clRoverTiltButton = value; }
        }
        public ucRoverTilt_Init RoverTiltInit
        {
            get { return m_ucRoverTilt_Init; }
            set { m_ucRoverTilt_Init = value; }
        }
        #endregion
        #region Event
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // IsEnable is flipped first, so the button's State is recomputed before the dialog
            // reacts. The dialog's own close image clears only the dialog's Enable, so after using
            // it the next click turns the button off.
            RoverTiltButton.IsEnable = !RoverTiltButton.IsEnable;
            obmenoButtonExtension.SetIsSelected(BTN, RoverTiltButton.IsEnable);
            RoverTiltInit.RoverTiltInit.Enable = RoverTiltButton.IsEnable;           
            if (Click != null)
                Click(this, e);
        }
        #endregion
        #region Close
        public void Close()
        {
            RoverTiltInit.Close();
        }
        #endregion
    }
}
