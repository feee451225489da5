/*
 * Holds the bindable state of five view buttons and their surrounding stack panel: visibility,
 * image, a selected flag and a background brush derived from that flag. The constructor loads all
 * images, shows the buttons only when the given machine type is an excavator, and selects
 * Start_3D. Buttons bind to Command_ChangeView with an e_VectorDraw_View value as parameter.
 * Set_View then clears every selection, marks the matching button and raises Event_ChangeView, so
 * at most one button appears pressed at a time. Change notification goes through OnPropertyChanged
 * of the base class.
 */
namespace obmeno.Geo.VectorDraw
{
    using obmeno.WPF;
    using System;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using BrilaZa;
    using obmeno.Util;

    /// <summary>
    /// Model für die Views im VectorDraw
    /// </summary>
    public class UserControl_VectorDraw_ViewPanel_Model : obmeno.Util.OBMENO_ObservableObjekt
    {
        #region Declaration

        /// <summary>
        /// Raised by Set_View on every call, including a repeated click on the button that is
        /// already selected. It stays null until a caller subscribes.
        /// </summary>
        public EventHandler<e_VectorDraw_View> Event_ChangeView = null;

        // MaschienenTyp
        private eMaschine m_e_Maschine;

        // Stacpanel
        private Visibility m_Visibility_Stackpanel_Views = Visibility.Visible;

        // Start_3D View
        private Visibility m_Visibility_Button_Start_3D = Visibility.Visible;
        private ImageSource m_Image_Button_Start_3D;
        private bool m_bool_Select_Button_Start_3D;
        /// <summary>
        /// Stays the normal brush until the selection flag first becomes true.
        /// </summary>
        private Brush m_Background_Button_Start_3D = obmeno.WPF.OBMENO2024.Button_Brush_Normal;

        // Top View
        private Visibility m_Visibility_Button_Top = Visibility.Visible;
        private ImageSource m_Image_Button_Top;
        private bool m_bool_Select_Button_Top;
        private Brush m_Background_Button_Top = obmeno.WPF.OBMENO2024.Button_Brush_Normal;

        // Top Forward View
        private Visibility m_Visibility_Button_Top_Forward = Visibility.Visible;
        private ImageSource m_Image_Button_Top_Forward;
        private bool m_bool_Select_Button_Top_Forward;
        private Brush m_Background_Button_Top_Forward = obmeno.WPF.OBMENO2024.Button_Brush_Normal;

        // Lengthwise View
        private Visibility m_Visibility_Button_Lengthwise = Visibility.Visible;
        private ImageSource m_Image_Button_Lengthwise;
        private bool m_bool_Select_Button_Lengthwise;
        private Brush m_Background_Button_Lengthwise = obmeno.WPF.OBMENO2024.Button_Brush_Normal;

        // Crosswise View
        private Visibility m_Visibility_Button_Crosswise = Visibility.Visible;
        private ImageSource m_Image_Button_Crosswise;
        private bool m_bool_Select_Button_Crosswise;
        private Brush m_Background_Button_Crosswise = obmeno.WPF.OBMENO2024.Button_Brush_Normal;

        private ICommand m_Command_ChangeView;

        #endregion

        #region Constructor

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="_e_Maschine">Maschinentyp</param>
        public UserControl_VectorDraw_ViewPanel_Model(eMaschine _e_Maschine)
        {
            // Images are set first, then visibility, then the initial selection. Set_View raises
            // Event_ChangeView here too, but no handler can be attached yet, so the Start_3D start
            // view is reported to no one.
            Set_Button_Content();
            Set_MaschineTyp(_e_Maschine); // Nur für den Excavator
            Set_View(e_VectorDraw_View.Start_3D);
        }

        #endregion Constructor

        #region Public Members

        /// <summary>
        /// Visibility für das Stackpanel
        /// </summary>
        public Visibility Visibility_Stackpanel_Views
        {
            get { return m_Visibility_Stackpanel_Views; }
            set
            {
                if (m_Visibility_Stackpanel_Views != value)
                {
                    m_Visibility_Stackpanel_Views = value;
                    OnPropertyChanged("Visibility_Stackpanel_Views");
                }
            }
        }

        /// <summary>
        /// Visibility für den Start_3D-Button
        /// </summary>
        public Visibility Visibility_Button_Start_3D
        {
            get { return m_Visibility_Button_Start_3D; }
            set
            {
                // Only a changed value raises PropertyChanged. So Hide_All followed by setting
                // Visible again sends two notifications, while repeating the same value sends
                // none.
                if (m_Visibility_Button_Start_3D != value)
                {
                    m_Visibility_Button_Start_3D = value;
                    OnPropertyChanged("Visibility_Button_Start_3D");
                }
            }
        }

        /// <summary>
        /// Bild für den Start_3D-Button
        /// </summary>
        public ImageSource Image_Button_Start_3D
        {
            get { return m_Image_Button_Start_3D; }
            set
            {
                // This is a reference comparison, so a new BitmapImage for the same file still
                // counts as a change.
                if (m_Image_Button_Start_3D != value)
                {
                    m_Image_Button_Start_3D = value;
                    OnPropertyChanged("Image_Button_Start_3D");
                }
            }
        }

        /// <summary>
        /// Start_3D-Button ausgewählt (angedrückt)
        /// </summary>
        public bool Select_Button_Start_3D
        {
            get { return m_bool_Select_Button_Start_3D; }
            set
            {
                // Only a real change swaps the brush. The flag raises no PropertyChanged of its
                // own, so the view sees the selection only through Background_Button_Start_3D.
                if (m_bool_Select_Button_Start_3D != value)
                {
                    m_bool_Select_Button_Start_3D = value;
                    Background_Button_Start_3D = obmeno.WPF.OBMENO2024.Button_Set_Selected(value);
                }
            }
        }

        /// <summary>
        /// Background für den Start_3D-Button
        /// </summary>
        public Brush Background_Button_Start_3D
        {
            get { return m_Background_Button_Start_3D; }
            set
            {
                // Raises PropertyChanged on every assignment, even with the same brush, because
                // there is no equality check.
                m_Background_Button_Start_3D = value;
                OnPropertyChanged("Background_Button_Start_3D");
            }
        }

        /// <summary>
        /// Visibility für den Top-Button
        /// </summary>
        public Visibility Visibility_Button_Top
        {
            get { return m_Visibility_Button_Top; }
            set
            {
                if (m_Visibility_Button_Top != value)
                {
                    m_Visibility_Button_Top = value;
                    OnPropertyChanged("Visibility_Button_Top");
                }
            }
        }

        /// <summary>
        /// Bild für den Top-Button
        /// </summary>
        public ImageSource Image_Button_Top
        {
            get { return m_Image_Button_Top; }
            set
            {
                if (m_Image_Button_Top != value)
                {
                    m_Image_Button_Top = value;
                    OnPropertyChanged("Image_Button_Top");
                }
            }
        }

        /// <summary>
        /// Top-Button ausgewählt (angedrückt)
        /// </summary>
        public bool Select_Button_Top
        {
            get { return m_bool_Select_Button_Top; }
            set
            {
                if (m_bool_Select_Button_Top != value)
                {
                    // Same pattern as Start_3D: setting true twice leaves the Top brush untouched.
                    m_bool_Select_Button_Top = value;
                    Background_Button_Top = obmeno.WPF.OBMENO2024.Button_Set_Selected(value);
                }
            }
        }

        /// <summary>
        /// Background für den Top-Button
        /// </summary>
        public Brush Background_Button_Top
        {
            get { return m_Background_Button_Top; }
            set
            {
                m_Background_Button_Top = value;
                OnPropertyChanged("Background_Button_Top");
            }
        }

        /// <summary>
        /// Visibility für den Top_Forward-Button
        /// </summary>
        public Visibility Visibility_Button_Top_Forward
        {
            get { return m_Visibility_Button_Top_Forward; }
            set
            {
                if (m_Visibility_Button_Top_Forward != value)
                {
                    m_Visibility_Button_Top_Forward = value;
                    OnPropertyChanged("Visibility_Button_Top_Forward");
                }
            }
        }

        /// <summary>
        /// Bild für den Top_Forward-Button
        /// </summary>
        public ImageSource Image_Button_Top_Forward
        {
            get { return m_Image_Button_Top_Forward; }
            set
            {
                if (m_Image_Button_Top_Forward != value)
                {
                    m_Image_Button_Top_Forward = value;
                    OnPropertyChanged("Image_Button_Top_Forward");
                }
            }
        }

        /// <summary>
        /// Top_Forward-Button ausgewählt (angedrückt)
        /// </summary>
        public bool Select_Button_Top_Forward
        {
            get { return m_bool_Select_Button_Top_Forward; }
            set
            {
                if (m_bool_Select_Button_Top_Forward != value)
                {
                    m_bool_Select_Button_Top_Forward = value;
                    Background_Button_Top_Forward = obmeno.WPF.OBMENO2024.Button_Set_Selected(value);
                }
            }
        }

        /// <summary>
        /// Background für den Top_Forward-Button
        /// </summary>
        public Brush Background_Button_Top_Forward
        {
            get { return m_Background_Button_Top_Forward; }
            set
            {
                m_Background_Button_Top_Forward = value;
                OnPropertyChanged("Background_Button_Top_Forward");
            }
        }

        /// <summary>
        /// Visibility für den Lengthwise-Button
        /// </summary>
        public Visibility Visibility_Button_Lengthwise
        {
            get { return m_Visibility_Button_Lengthwise; }
            set
            {
                if (m_Visibility_Button_Lengthwise != value)
                {
                    m_Visibility_Button_Lengthwise = value;
                    OnPropertyChanged("Visibility_Button_Lengthwise");
                }
            }
        }

        /// <summary>
        /// Bild für den Lengthwise-Button
        /// </summary>
        public ImageSource Image_Button_Lengthwise
        {
            get { return m_Image_Button_Lengthwise; }
            set
            {
                if (m_Image_Button_Lengthwise != value)
                {
                    m_Image_Button_Lengthwise = value;
                    OnPropertyChanged("Image_Button_Lengthwise");
                }
            }
        }

        /// <summary>
        /// Lengthwise-Button ausgewählt (angedrückt)
        /// </summary>
        public bool Select_Button_Lengthwise
        {
            get { return m_bool_Select_Button_Lengthwise; }
            set
            {
                if (m_bool_Select_Button_Lengthwise != value)
                {
                    m_bool_Select_Button_Lengthwise = value;
                    Background_Button_Lengthwise = obmeno.WPF.OBMENO2024.Button_Set_Selected(value);
                }
            }
        }

        /// <summary>
        /// Background für den Lengthwise-Button
        /// </summary>
        public Brush Background_Button_Lengthwise
        {
            get { return m_Background_Button_Lengthwise; }
            set
            {
                m_Background_Button_Lengthwise = value;
                OnPropertyChanged("Background_Button_Lengthwise");
            }
        }

        /// <summary>
        /// Visibility für den Crosswise-Button
        /// </summary>
        public Visibility Visibility_Button_Crosswise
        {
            get { return m_Visibility_Button_Crosswise; }
            set
            {
                if (m_Visibility_Button_Crosswise != value)
                {
                    m_Visibility_Button_Crosswise = value;
                    OnPropertyChanged("Visibility_Button_Crosswise");
                }
            }
        }

        /// <summary>
        /// Bild für den Crosswise-Button
        /// </summary>
        public ImageSource Image_Button_Crosswise
        {
            get { return m_Image_Button_Crosswise; }
            set
            {
                if (m_Image_Button_Crosswise != value)
                {
                    m_Image_Button_Crosswise = value;
                    OnPropertyChanged("Image_Button_Crosswise");
                }
            }
        }

        /// <summary>
        /// Crosswise-Button ausgewählt (angedrückt)
        /// </summary>
        public bool Select_Button_Crosswise
        {
            get { return m_bool_Select_Button_Crosswise; }
            set
            {
                if (m_bool_Select_Button_Crosswise != value)
                {
                    m_bool_Select_Button_Crosswise = value;
                    Background_Button_Crosswise = obmeno.WPF.OBMENO2024.Button_Set_Selected(value);
                }
            }
        }

        /// <summary>
        /// Background für den Crosswise-Button
        /// </summary>
        public Brush Background_Button_Crosswise
        {
            get { return m_Background_Button_Crosswise; }
            set
            {
                m_Background_Button_Crosswise = value;
                OnPropertyChanged("Background_Button_Crosswise");
            }
        }

        /// <summary>
        /// Comand für binding der view buttons
        /// </summary>
        public ICommand Command_ChangeView
        {
            get
            {
                // Built on first read and reused afterwards. Can-execute always returns true, so
                // the command never disables the view buttons.
                if (m_Command_ChangeView == null)
                    m_Command_ChangeView = new obmeno.Util.OBMENO_RelayCommand(o => ChangeView(o), o => true);
                return m_Command_ChangeView;
            }
        }

        #endregion Public Members

        #region Private Members

        /// <summary>
        /// Vorgang wenn eine Button gedrückt wird
        /// </summary>
        /// <param name="obj">Object</param>
        private void ChangeView(object obj)
        {
            // The command parameter must be a boxed e_VectorDraw_View. Another type throws
            // InvalidCastException, and null throws NullReferenceException on unboxing.
            Set_View((e_VectorDraw_View)obj);
        }

        #endregion Private Members

        #region Control

        /// <summary>
        /// Buttoninhalt setzen
        /// </summary>
        private void Set_Button_Content()
        {
            Image_Button_Start_3D = new BitmapImage(new Uri(@"pack://application:,,,/Images/Excavator/Excavator_3D.png", UriKind.RelativeOrAbsolute));
            Image_Button_Top = new BitmapImage(new Uri(@"pack://application:,,,/Images/Excavator/Excavator_Top.png", UriKind.RelativeOrAbsolute));
            Image_Button_Top_Forward = new BitmapImage(new Uri(@"pack://application:,,,/Images/Excavator/Excavator_TopForward.png", UriKind.RelativeOrAbsolute));
            // Lengthwise shows Excavator_Bucket.png and Crosswise shows Excavator_Side.png, so the
            // file names do not follow the button names.
            Image_Button_Lengthwise = new BitmapImage(new Uri(@"pack://application:,,,/Images/Excavator/Excavator_Bucket.png", UriKind.RelativeOrAbsolute));
            Image_Button_Crosswise = new BitmapImage(new Uri(@"pack://application:,,,/Images/Excavator/Excavator_Side.png", UriKind.RelativeOrAbsolute));
        }

        /// <summary>
        /// Setzt den Maschinentyp 
        /// </summary>
        /// <param name="_e_Maschine">Maschinentyp</param>
        private void Set_MaschineTyp(eMaschine _e_Maschine)
        {
            m_e_Maschine = _e_Maschine;

            // Hide_All runs first, so every type except Excavator ends with all buttons and the
            // stack panel Hidden. In WPF, Hidden still reserves layout space, unlike Collapsed.
            Hide_All();

            switch (m_e_Maschine)
            {
                case eMaschine.None:
                    break;

                case eMaschine.Excavator:
                    // An excavator shows the panel and all five buttons; there is no choice per
                    // button.
                    Visibility_Stackpanel_Views = Visibility.Visible;
                    Visibility_Button_Start_3D = Visibility.Visible;
                    Visibility_Button_Top = Visibility.Visible;
                    Visibility_Button_Top_Forward = Visibility.Visible;
                    Visibility_Button_Lengthwise = Visibility.Visible;
                    Visibility_Button_Crosswise = Visibility.Visible;
                    break;

                // Rover, None and unknown types keep everything hidden.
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
            Visibility_Button_Start_3D = Visibility.Hidden;
            Visibility_Button_Top = Visibility.Hidden;
            Visibility_Button_Top_Forward = Visibility.Hidden;
            Visibility_Button_Lengthwise = Visibility.Hidden;
            Visibility_Button_Crosswise = Visibility.Hidden;
            Visibility_Stackpanel_Views = Visibility.Hidden;
        }

        /// <summary>
        /// Setzt den View
        /// </summary>
        /// <param name="_e_VectorDraw_View">View Enum</param>
        private void Set_View(e_VectorDraw_View _e_VectorDraw_View)
        {
            // Clearing first keeps the selection exclusive. Going from Top to Crosswise,
            // Select_Button_Top becomes false and gets its brush for false. Then
            // Select_Button_Crosswise becomes true and gets its brush for true.
            DeSelect_All_Buttons();

            switch (_e_VectorDraw_View)
            {
                case e_VectorDraw_View.Start_3D:
                    Select_Button_Start_3D = true;
                    break;

                case e_VectorDraw_View.Top:
                    Select_Button_Top = true;
                    break;

                case e_VectorDraw_View.Top_Forward:
                    Select_Button_Top_Forward = true;
                    break;

                case e_VectorDraw_View.Lengthwise:
                    Select_Button_Lengthwise = true;
                    break;

                case e_VectorDraw_View.Crosswise:
                    Select_Button_Crosswise = true;
                    break;

                // An unknown value leaves every button deselected, yet the event below is still
                // raised with that value.
                default:
                    break;
            }

            // Raised after the buttons are updated, so handlers already see the new selection
            // state.
            if (Event_ChangeView != null)
                Event_ChangeView(this, _e_VectorDraw_View);
        }

        /// <summary>
        /// Deselektiert alle Buttons
        /// </summary>
        private void DeSelect_All_Buttons()
        {
            // Each setter acts only on a change, so only the previously selected button actually
            // receives a new brush.
            Select_Button_Start_3D = false;
            Select_Button_Top = false;
            Select_Button_Top_Forward = false;
            Select_Button_Lengthwise = false;
            Select_Button_Crosswise = false;
        }

        #endregion
    }
}
