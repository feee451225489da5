/*
 * Holds the bindable state of one toggle button that opens or closes the excavator simulator: its
 * image, its visibility, a selected flag and a background brush derived from that flag. The
 * constructor loads the image and reads the global user configuration. As a result, the button
 * starts visible only for an excavator and always starts deselected. A view binds
 * Command_Button_Click, and each execution flips the flag and raises Event_Simulator_Button_Click
 * with the new value. Simulation_Closed resets the flag so the button shows as released again.
 * BoolEventArgs carries that single flag to subscribers.
 */
namespace obmeno.Geo.VectorDraw
{
    using obmeno.Geo.Source.Simulator;
    using BrilaZa;
    using System;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// Model für den Simulator-Button
    /// </summary>
    public class Button_Simulator_Model : obmeno.Util.OBMENO_ObservableObjekt
    {
        #region Declaration

        /// <summary>
        /// Raised after every toggle with the new selected state. The sender passed is always null,
        /// so handlers must rely on the argument only.
        /// </summary>
        public EventHandler<BoolEventArgs> Event_Simulator_Button_Click;
        public EventHandler<CL_SimulationData> OnDataChange;

        // Window
        private Window_Excavator_Simulator Window_Excavator_Simulator = null;

        // Stacpanel
        private Visibility m_Stackpanel_Simulator = Visibility.Visible;
        private Visibility m_Visibility_Button_Simulator = Visibility.Visible;
        private ImageSource m_Image_Button_Simulator;
        /// <summary>
        /// Selected state. It raises no PropertyChanged of its own, so the view learns about it
        /// only through Background_Button_Simulator.
        /// </summary>
        private bool m_bool_Button_Simulator;
        private Brush m_Background_Button_Simulator = obmeno.WPF.OBMENO2024.Button_Brush_Normal;


        private ICommand m_Command_Button_Click;

        #endregion

        #region Constructor

        /// <summary>
        /// Konstruktor
        /// </summary>
        public Button_Simulator_Model()
        {
            Set_Button_Content();
            // Overwrites the Visible default of the button and clears the selection, then shows
            // the button again only when the configured machine is an excavator.
            Set_MaschineTyp();
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Visibility für das Stackpanel
        /// </summary>
        public Visibility Visibility_Stackpanel_Simulator
        {
            get { return m_Stackpanel_Simulator; }
            set
            {
                if (m_Stackpanel_Simulator != value)
                {
                    m_Stackpanel_Simulator = value;
                    OnPropertyChanged("Visibility_Stackpanel_Simulator");
                }
            }
        }

        /// <summary>
        /// Visibility für den Button
        /// </summary>
        public Visibility Visibility_Button_Simulator
        {
            get { return m_Visibility_Button_Simulator; }
            set
            {
                if (m_Visibility_Button_Simulator != value)
                {
                    m_Visibility_Button_Simulator = value;
                    OnPropertyChanged("Visibility_Button_Simulator");
                }
            }
        }

        /// <summary>
        /// Bild für den Button
        /// </summary>
        public ImageSource Image_Button_Simulator
        {
            get { return m_Image_Button_Simulator; }
            set
            {
                if (m_Image_Button_Simulator != value)
                {
                    m_Image_Button_Simulator = value;
                    OnPropertyChanged("Image_Button_Simulator");
                }
            }
        }

        /// <summary>
        /// Button ausgewählt 
        /// </summary>
        public bool Select_Button_Simulator
        {
            get { return m_bool_Button_Simulator; }
            set
            {
                // Only a real change recomputes the brush, which comes from Button_Set_Selected
                // for the new value.
                if (m_bool_Button_Simulator != value)
                {
                    m_bool_Button_Simulator = value;
                    Background_Button_Simulator = obmeno.WPF.OBMENO2024.Button_Set_Selected(value);
                }
            }
        }

        /// <summary>
        /// Background für den Button
        /// </summary>
        public Brush Background_Button_Simulator
        {
            get { return m_Background_Button_Simulator; }
            set
            {
                // There is no equality check here, so every assignment raises PropertyChanged,
                // even when the same brush is set again.
                m_Background_Button_Simulator = value;
                OnPropertyChanged("Background_Button_Simulator");
            }
        }

        /// <summary>
        /// Comand für binding der view buttons
        /// </summary>
        public ICommand Command_Button_Click
        {
            get
            {
                if (m_Command_Button_Click == null)
                    m_Command_Button_Click = new obmeno.Util.OBMENO_RelayCommand(o => ButtonClick(o), o => true);
                return m_Command_Button_Click;
            }
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Vorgang wenn ein Button gedrückt wird
        /// </summary>
        /// <param name="obj">Object</param>
        private void ButtonClick(object obj)
        {
            // Toggle first, then report. Starting from false, the first click sets true and sends
            // Data = true; the second click sets false and sends Data = false.
            Select_Button_Simulator = ! Select_Button_Simulator;

            // The delegate field is null when nobody has subscribed, and the check keeps the
            // toggle working without a listener.
            if (Event_Simulator_Button_Click != null)
                Event_Simulator_Button_Click(null, new BoolEventArgs(Select_Button_Simulator));
        }

        /// <summary>
        /// Simulator wurde geschlossen
        /// </summary>
        public void Simulation_Closed()
        {
            // Clears the selection directly rather than through ButtonClick, so no click event is
            // raised.
            Deselect_All();
        }

        #endregion

        #region Control

        /// <summary>
        /// Buttoninhalt setzen
        /// </summary>
        private void Set_Button_Content()
        {
            // Pack URI into the application's resources. The image is set during construction,
            // before any view binds to the model.
            Image_Button_Simulator = new BitmapImage(new Uri(@"pack://application:,,,/Images/Excavator/Excavator_Simulator.png", UriKind.RelativeOrAbsolute));
        }

        /// <summary>
        /// Setzt den Maschinentyp 
        /// </summary>
        private void Set_MaschineTyp()
        {
            Hide_All();
            Deselect_All();

            // The machine type comes from the global configuration, not from a constructor
            // argument. For None, Rover or any other value the button stays hidden.
            switch (CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type)
            {
                case eMaschine.None:
                    break;

                case eMaschine.Excavator:
                    Visibility_Stackpanel_Simulator = Visibility.Visible;
                    Visibility_Button_Simulator = Visibility.Visible;
                    break;

                case eMaschine.Rover:
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Alle Buttons ausblenden
        /// </summary>
        private void Hide_All()
        {
            // Only the button is hidden. Visibility_Stackpanel_Simulator keeps its Visible default
            // for every machine type.
            Visibility_Button_Simulator = Visibility.Hidden;
        }

        /// <summary>
        /// Deselektiert alle Buttons
        /// </summary>
        private void Deselect_All()
        {
            Select_Button_Simulator = false;
        }

        #endregion
    }

    /// <summary>
    /// Boolean Event Argumente
    /// </summary>
    public class BoolEventArgs : EventArgs
    {
        /// <summary>
        /// Boolean-Daten
        /// </summary>
        public bool Data { get; set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="data">Boolean-``Data`` für Methoden die Argumente brauchen</param>
        public BoolEventArgs(bool data)
        {
            // Stores the flag given by the caller. UC_VectorDraw_Frame forwards these arguments
            // unchanged to Event_ShowSimulator.
            Data = data;
        }
    }
}
