/*
 * A window that shows the tilt initialisation dialog, bound to its own clRoverTilt_Init view
 * model. The constructor loads a static language settings object, and the window's title and label
 * are filled from it. Once the template is applied, its header panel and close image are wired up.
 * The close image hides the dialog by clearing the view model's Enable rather than closing the
 * window.
 */
using obmeno.Util;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace obmeno.Receiver.UserControls
{
    /// <summary>
    /// Interaktionslogik für ucRoverTilt_Init.xaml
    /// </summary>
    public partial class ucRoverTilt_Init : Window
    {
        #region Public Member
        public clRoverTilt_Init m_clRoverTiltInit;
        #endregion
        #region Private Member
        private ucRoverTilt_Button m_ucRoverTilt_Button;
        #endregion
        #region Constructor
        public ucRoverTilt_Init(string _csProgramm,aldenor.Language.eAldenorLanguage _eLanguage, ucRoverTilt_Button _parent)
        {
            InitializeComponent();
            // The program name must be stored before Translate builds the title from it; a null
            // name makes ToUpper throw.
            m_csProgramm = _csProgramm;
            SetLanguage(_eLanguage);
            Translate();
            m_clRoverTiltInit = new clRoverTilt_Init(_eLanguage);
            DataContext = m_clRoverTiltInit;
            m_ucRoverTilt_Button = _parent;
        }
        #endregion
        #region Private Member
        /// <summary>
        /// The template must contain border_top and picOBMENO. If either is missing, the cast
        /// yields null and subscribing throws.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            var borderPanel = GetTemplateChild("border_top") as DockPanel;
            // DragMove runs inside a left-button-down handler, where it lets the user drag the
            // window by its header panel.
            borderPanel.MouseLeftButtonDown += lbl_Kopf_MouseLeftButtonDown;
            var _btnclose = GetTemplateChild("picOBMENO") as Image;
            _btnclose.MouseLeftButtonDown += picOBMENO_MouseLeftButtonDown;
        }
        #endregion
        #region Properties
        public clRoverTilt_Init RoverTiltInit
        {
            get { return m_clRoverTiltInit; }
            set { m_clRoverTiltInit = value; }
        }
        #endregion
        #region Events
        private void lbl_Kopf_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
        private void picOBMENO_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Enable false sets MyShow to Hidden; the window itself stays open and the parent
            // button keeps its IsEnable.
            m_clRoverTiltInit.Enable = false;
        }
        #endregion
        #region Methoden
        public static aldenor.Language.CL_aldenorLanguageSettings m_cl_aldenorLanguageSettings = new aldenor.Language.CL_aldenorLanguageSettings();
        public static aldenor.Language.eAldenorLanguage m_eAldenorLanguage = default(aldenor.Language.eAldenorLanguage);
        private string m_csProgramm = string.Empty;
        internal static void SetLanguage(aldenor.Language.eAldenorLanguage eLanguage)
        {
            // Replaces the static settings shared by all these windows, separate from the copy
            // that clRoverTilt_Init holds.
            m_cl_aldenorLanguageSettings = Translation.Instance.Init("Receiver_UserControls", Properties.Resources.aldenorOBMENO_Resources_Receiver_UserControls, eLanguage);
            m_eAldenorLanguage = eLanguage;
        }
        private void Translate()
        {
            // Example: the program name "rover" gives a title that starts with "ROVER - " followed
            // by the translated ID_Tilt_Titel text.
            Title = m_csProgramm.ToUpper() + " - " + m_cl_aldenorLanguageSettings.Translate("ID_Tilt_Titel", "ID_Tilt_Titel");
            lbl_Init.Content = m_cl_aldenorLanguageSettings.Translate("ID_Tilt_Init", "ID_Tilt_Init");
        }
        #endregion
    }
}
