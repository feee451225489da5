/*
 * Viewmodel for the editor panel: bindable text, coordinate, enabled and visibility properties,
 * plus a back command. Init must be called with the work page before Zurueck_Command runs, because
 * going back navigates that page's menu frame. Each setter stores its value and raises a change
 * notification only when the value differs. Txt_IsEnabled also pushes its value onto the three
 * coordinate flags.
 */
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using BrilaZa.Source;
using System.Windows;
using System.Windows.Input;
using BrilaZa.Source.Dialoge;


namespace obmeno.Geo.Source.Dialoge.Editor
{
    public class Editor_Model : BrilaZa.Source.BrilaZa_ViewmodelBase
    {



        #region "Buttons"

        /// <summary>
        /// A new command object is built on each read, and each one calls OnBack.
        /// </summary>
        public ICommand Zurueck_Command
        {
            get { return new BrilaZa_RelayCommand(param => this.OnBack()); }
        }

        #endregion



        #region "Public Funtions"

        /// <summary>
        /// Only stores the page and resets no property, so values from an earlier use stay.
        /// </summary>
        public void Init(BrilaZa.BrilaZa_Arbeiten _ParentPage)
        {
            this.ParentPage = _ParentPage;
        }

        #endregion



        #region "Private Funktion"

        /// <summary>
        /// Unlike the height check panel, going back here leaves the measure button state
        /// untouched.
        /// </summary>
        private void OnBack()
        {
            ParentPage.frame_menue.NavigationService.GoBack();
        }

        #endregion



        #region "Properties"

        /// <summary>
        /// Default title; Txt_Typ and the other text fields start as empty strings, not null.
        /// </summary>
        private string _Txt_Titel = "Editor";
        /// <summary>
        /// Plain auto-property with no notification; it is null until Init runs, and OnBack throws
        /// before then.
        /// </summary>
        public BrilaZa.BrilaZa_Arbeiten ParentPage { get; set; }


        public string Txt_Titel
        {
            get
            {
                return _Txt_Titel;
            }
            set
            {
                if (value != _Txt_Titel)
                {
                    _Txt_Titel = value;
                    this.NotifyPropertyChanged("Txt_Titel");
                }
            }
        }

        /// <summary>
        /// Strings are compared by value, so assigning an equal string raises no notification.
        /// </summary>
        private string _Txt_Typ = "";
        public string Txt_Typ
        {
            get
            {
                return _Txt_Typ;
            }
            set
            {
                if (value != _Txt_Typ)
                {
                    _Txt_Typ = value;
                    this.NotifyPropertyChanged("Txt_Typ");
                }
            }
        }

        /// <summary>
        /// Its visibility is controlled separately through Txt_Punktnummer_Visibility further down.
        /// </summary>
        private string _Txt_Punktnummer = "";
        public string Txt_Punktnummer
        {
            get
            {
                return _Txt_Punktnummer;
            }
            set
            {
                if (value != _Txt_Punktnummer)
                {
                    _Txt_Punktnummer = value;
                    this.NotifyPropertyChanged("Txt_Punktnummer");
                }
            }
        }

        /// <summary>
        /// Follows the same store-and-notify-on-change pattern as the other text fields.
        /// </summary>
        private string _Txt_Code = "";
        public string Txt_Code
        {
            get
            {
                return _Txt_Code;
            }
            set
            {
                if (value != _Txt_Code)
                {
                    _Txt_Code = value;
                    this.NotifyPropertyChanged("Txt_Code");
                }
            }
        }

        /// <summary>
        /// Same pattern; it starts empty until something assigns a layer name.
        /// </summary>
        private string _Txt_Layer = "";
        public string Txt_Layer
        {
            get
            {
                return _Txt_Layer;
            }
            set
            {
                if (value != _Txt_Layer)
                {
                    _Txt_Layer = value;
                    this.NotifyPropertyChanged("Txt_Layer");
                }
            }
        }

        /// <summary>
        /// Same pattern as the text fields above.
        /// </summary>
        private string _Txt_Beschreibung = "";
        public string Txt_Beschreibung
        {
            get
            {
                return _Txt_Beschreibung;
            }
            set
            {
                if (value != _Txt_Beschreibung)
                {
                    _Txt_Beschreibung = value;
                    this.NotifyPropertyChanged("Txt_Beschreibung");
                }
            }
        }

        /// <summary>
        /// Last of the text fields; like the others it starts empty.
        /// </summary>
        private string _Txt_Anhang = "";
        public string Txt_Anhang
        {
            get
            {
                return _Txt_Anhang;
            }
            set
            {
                if (value != _Txt_Anhang)
                {
                    _Txt_Anhang = value;
                    this.NotifyPropertyChanged("Txt_Anhang");
                }
            }
        }

        /// <summary>
        /// Coordinates are doubles compared with !=. Because NaN never equals itself, assigning NaN
        /// counts as a change and notifies every time.
        /// </summary>
        private double _Txt_X = 0;
        public double Txt_X
        {
            get
            {
                return _Txt_X;
            }
            set
            {
                if (value != _Txt_X)
                {
                    _Txt_X = value;
                    this.NotifyPropertyChanged("Txt_X");
                }
            }
        }

        private double _Txt_Y = 0;
        public double Txt_Y
        {
            get
            {
                return _Txt_Y;
            }
            set
            {
                if (value != _Txt_Y)
                {
                    _Txt_Y = value;
                    this.NotifyPropertyChanged("Txt_Y");
                }
            }
        }

        private double _Txt_Z = 0;
        public double Txt_Z
        {
            get
            {
                return _Txt_Z;
            }
            set
            {
                if (value != _Txt_Z)
                {
                    _Txt_Z = value;
                    this.NotifyPropertyChanged("Txt_Z");
                }
            }
        }


        /// <summary>
        /// Master switch for the three coordinate fields.
        /// </summary>
        private bool _Txt_IsEnabled = true;
        public bool Txt_IsEnabled
        {
            get
            {
                return _Txt_IsEnabled;
            }
            set
            {
                if (value != _Txt_IsEnabled)
                {
                    _Txt_IsEnabled = value;
                    this.NotifyPropertyChanged("Txt_IsEnabled");
                }

                // These three lines run even when Txt_IsEnabled did not change, so assigning it
                // again re-syncs X, Y and Z. For example, with Txt_Y_IsEnabled false, setting an
                // already-true Txt_IsEnabled to true enables Y again and notifies Txt_Y_IsEnabled.
                Txt_X_IsEnabled = value;
                Txt_Y_IsEnabled = value;
                Txt_Z_IsEnabled = value;
            }
        }



        /// <summary>
        /// Each coordinate flag can also be set on its own; the next Txt_IsEnabled assignment
        /// overrides it.
        /// </summary>
        private bool _Txt_X_IsEnabled = true;
        public bool Txt_X_IsEnabled
        {
            get
            {
                return _Txt_X_IsEnabled;
            }
            set
            {
                if (value != _Txt_X_IsEnabled)
                {
                    _Txt_X_IsEnabled = value;
                    this.NotifyPropertyChanged("Txt_X_IsEnabled");
                }
            }
        }

        private bool _Txt_Y_IsEnabled = true;
        public bool Txt_Y_IsEnabled
        {
            get
            {
                return _Txt_Y_IsEnabled;
            }
            set
            {
                if (value != _Txt_Y_IsEnabled)
                {
                    _Txt_Y_IsEnabled = value;
                    this.NotifyPropertyChanged("Txt_Y_IsEnabled");
                }
            }
        }

        private bool _Txt_Z_IsEnabled = true;
        public bool Txt_Z_IsEnabled
        {
            get
            {
                return _Txt_Z_IsEnabled;
            }
            set
            {
                if (value != _Txt_Z_IsEnabled)
                {
                    _Txt_Z_IsEnabled = value;
                    this.NotifyPropertyChanged("Txt_Z_IsEnabled");
                }
            }
        }


        /// <summary>
        /// Visible by default; a change notifies only this property, not the Txt_Punktnummer text.
        /// </summary>
        private Visibility _Txt_Punktnummer_Visibility = Visibility.Visible;
        public Visibility Txt_Punktnummer_Visibility
        {
            get
            {
                return _Txt_Punktnummer_Visibility;
            }
            set
            {
                if (value != _Txt_Punktnummer_Visibility)
                {
                    _Txt_Punktnummer_Visibility = value;
                    this.NotifyPropertyChanged("Txt_Punktnummer_Visibility");
                }
            }
        }

        #endregion
    }
}
