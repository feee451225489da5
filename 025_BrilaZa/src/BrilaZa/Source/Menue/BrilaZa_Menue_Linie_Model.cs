using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using obmeno.WPF.OBMENO_Button;
using aldenor.VDRAW;
using EvraRio;
using obmeno.PaL;
using obmeno.PaLSelection;
using OBMENOMessageBoxen;
using aldenor.GEO;
using BrilaZa.Source.Dialoge;
using VectorDraw.Professional.vdObjects;

namespace BrilaZa.Source.Menue
{
    /// <summary>
    /// View model behind the line menu. It holds the chosen line symbol, the description, code and
    /// layer labels, the enable and visibility flags bound by the view, and the state of the
    /// extend, join and bundle modes. Most actions are passed on to the parent page m_clParentPage,
    /// so m_clParentPage and m_clParent must be set before any command or handler runs.
    /// </summary>
    public class BrilaZa_Menue_Linie_Model : BrilaZa_ViewmodelBase
    {
        #region Variablen
        #region Allgemein
        /// <summary>
        /// Refers to this same instance (set in the constructor), so "Viewmodel_MenueLine.X" and
        /// "X" reach the same member.
        /// </summary>
        BrilaZa_Menue_Linie_Model Viewmodel_MenueLine = null;

        //Parent & Rückgabecontainer
        public BrilaZa_Arbeiten m_clParentPage = null;
        public BrilaZa_Menue_Linie m_clParent = null;
        /// <summary>
        /// Created on first visibility in UserControl_IsVisibleChanged. Messung and
        /// ResetForSelectionchanged use it without a null check.
        /// </summary>
        public LineSelection m_clLineSelection = null;
        /// <summary>
        /// The symbol as picked in the selector. Code and layer overrides are compared against it
        /// to decide whether the "new" buttons show as active.
        /// </summary>
        public CL_obmenoLineSymbol m_clSelectedSymbol = null;
        /// <summary>
        /// The symbol actually used for drawing. Set_Code and Set_Layer change only this one, so
        /// m_clSelectedSymbol keeps the picked values for comparison and reset.
        /// </summary>
        public CL_obmenoLineSymbol m_clToDrawSymbol = null;
        /// <summary>
        /// Must hold the pick point before LineExtend_Line is called. That method clones it and
        /// then LineExtend_Clear sets it back to null.
        /// </summary>
        public Point3D LineExtend_PickPoint = null;
        public Point3D LineJoin_PickPoint_1 = null;
        public Point3D LineJoin_PickPoint_2 = null;
        public CL_obmenoLine LineJoin_Line_1 = null;
        public CL_obmenoLine LineJoin_Line_2 = null;

        //Status
        public bool m_bMessungAktiv = false;
        #endregion

        #region Propertys
        //Messwertlabels
        private string _lbl_Punktnummer = string.Empty;
        private string _lbl_Beschreibung = string.Empty;
        private string _lbl_Code = string.Empty;
        private string _lbl_Layer = string.Empty;
        private string _lbl_Symbol = string.Empty;

        //Sichtbarkeiten
        private Visibility _BeschreibungVisibility = Visibility.Visible;
        private Visibility _LayerVisibility = Visibility.Visible;
        private Visibility _CodeVisibility = Visibility.Visible;
        private Visibility _UC_SymbolSelection = Visibility.Visible;

        //Enabled
        private bool _BeschreibungEnabled = true;
        private bool _LayerEnabled = true;
        private bool _CodeEnabled = true;
        private bool _DGMNeuEnabled = true;
        private bool _ComboboxMessmodeEnabled = true;

        //Versatzvisibility
        private Visibility _UC_VersatzVisible = Visibility.Hidden;

        //Restlichen Buttons
        private bool _EscIsEnable = false;
        private bool _StartIsEnable = false;
        private bool _UndoIsEnable = false;

        //Neue Buttons
        private Visibility _DgmNeuVisible = Visibility.Visible;

        //Buttons: Linienzug_Ende etc
        private bool _LinienzugEndeEnabled = false;
        private bool _LinienzugSchliessenEnabled = false;
        private bool _FlaecheSpeichernEnabled = false;

        /// <summary>
        /// Konstruktor: setzt das Viewmodel und die Übersetzungen.
        /// </summary>
        public BrilaZa_Menue_Linie_Model()
        {
            Viewmodel_MenueLine = this;
            InitTranslation();
        }

        /// <summary>
        /// Den Viewmodel_MenueLine mit den aktuell zu zeigenden Labels: Beschreibung,Code,Layer,Symbol
        /// </summary>
        public string lbl_Punktnummer
        {
            get { return _lbl_Punktnummer; }
            set
            {
                // The setters of these bound properties raise a change notification only when the
                // value really changes, so assigning the same value does not refresh the view.
                if (value != _lbl_Punktnummer)
                {
                    _lbl_Punktnummer = value;
                    NotifyPropertyChanged("lbl_Punktnummer");
                }
            }
        }
        /// <summary>
        /// Den Viewmodel_MenueLine mit den aktuell zu zeigenden Labels: Beschreibung,Code,Layer,Symbol
        /// </summary>
        public string lbl_Beschreibung
        {
            get { return _lbl_Beschreibung; }
            set
            {
                if (value != _lbl_Beschreibung)
                {
                    _lbl_Beschreibung = value;
                    NotifyPropertyChanged("lbl_Beschreibung");
                }
            }
        }/// <summary>
         /// Den Viewmodel_MenueLine mit den aktuell zu zeigenden Labels: Beschreibung,Code,Layer,Symbol
         /// </summary>
        public string lbl_Code
        {
            get { return _lbl_Code; }
            set
            {
                if (value != _lbl_Code)
                {
                    _lbl_Code = value;
                    NotifyPropertyChanged("lbl_Code");
                }
            }
        }
        /// <summary>
        /// Den Viewmodel_MenueLine mit den aktuell zu zeigenden Labels: Beschreibung,Code,Layer,Symbol
        /// </summary>
        public string lbl_Layer
        {
            get { return _lbl_Layer; }
            set
            {
                if (value != _lbl_Layer)
                {
                    _lbl_Layer = value;
                    NotifyPropertyChanged("lbl_Layer");
                }
            }
        }
        /// <summary>
        /// Den Viewmodel_MenueLine mit den aktuell zu zeigenden Labels: Beschreibung,Code,Layer,Symbol
        /// </summary>
        public string lbl_Symbol
        {
            get { return _lbl_Symbol; }
            set
            {
                if (value != _lbl_Symbol)
                {
                    _lbl_Symbol = value;
                    NotifyPropertyChanged("lbl_Symbol");
                }
            }
        }

        //-------Sichtbarkeiten------------
        /// <summary>
        /// Sichtbarkeit von Beschreibung im  Viewmodel_MenueLine
        /// </summary>
        public Visibility BeschreibungVisibility
        {
            get { return _BeschreibungVisibility; }
            set
            {
                if (_BeschreibungVisibility != value)
                {
                    _BeschreibungVisibility = value;
                    NotifyPropertyChanged("BeschreibungVisibility");
                }
            }
        }
        /// <summary>
        /// Sichtbarkeit von Layer im  Viewmodel_MenueLine
        /// </summary>
        public Visibility LayerVisibility
        {
            get { return _LayerVisibility; }
            set
            {
                if (_LayerVisibility != value)
                {
                    _LayerVisibility = value;
                    NotifyPropertyChanged("LayerVisibility");
                }
            }
        }
        /// <summary>
        /// Sichtbarkeit von Code im  Viewmodel_MenueLine
        /// </summary>
        public Visibility CodeVisibility
        {
            get { return _CodeVisibility; }
            set
            {
                if (_CodeVisibility != value)
                {
                    _CodeVisibility = value;
                    NotifyPropertyChanged("CodeVisibility");
                }
            }
        }
        /// <summary>
        /// Ist der Symbolselektor sichtbar oder nicht
        /// </summary>
        public Visibility UC_SymbolSelection
        {
            get { return _UC_SymbolSelection; }
            set
            {
                if (_UC_SymbolSelection != value)
                {
                    _UC_SymbolSelection = value;
                    NotifyPropertyChanged("UC_SymbolSelection");
                }
            }
        }



        //-------Enables-----------
        /// <summary>
        /// Ist die Descriptionliste im Viewmodel_MenueLine an oder aus?
        /// </summary>
        public bool BeschreibungEnabled
        {
            get { return _BeschreibungEnabled; }
            set
            {
                if (_BeschreibungEnabled != value)
                {
                    _BeschreibungEnabled = value;
                    NotifyPropertyChanged("BeschreibungEnabled");
                }
            }
        }
        /// <summary>
        /// Ist die Layerliste im Viewmodel_MenueLine an oder aus?
        /// </summary>
        public bool LayerEnabled
        {
            get { return _LayerEnabled; }
            set
            {
                if (_LayerEnabled != value)
                {
                    _LayerEnabled = value;
                    NotifyPropertyChanged("LayerEnabled");
                }
            }
        }
        /// <summary>
        /// Ist die Codeliste im  Viewmodel_MenueLine an oder aus?
        /// </summary>
        public bool CodeEnabled
        {
            get { return _CodeEnabled; }
            set
            {
                if (_CodeEnabled != value)
                {
                    _CodeEnabled = value;
                    NotifyPropertyChanged("CodeEnabled");
                }
            }
        }
        /// <summary>
        /// Ist diese Dgm-Schaltfläche im  Viewmodel_MenueLine an oder aus?
        /// </summary>
        public bool DGMNeuEnabled
        {
            get { return _DGMNeuEnabled; }
            set
            {
                if (_DGMNeuEnabled != value)
                {
                    _DGMNeuEnabled = value;
                    NotifyPropertyChanged("DGMNeuEnabled");
                }
            }
        }
        /// <summary>
        /// Ist die Messoption im Viewmodel_MenueLine an oder aus?
        /// </summary>
        public bool ComboboxMessmodeEnabled
        {
            get { return _ComboboxMessmodeEnabled; }
            set
            {
                if (_ComboboxMessmodeEnabled != value)
                {
                    _ComboboxMessmodeEnabled = value;
                    NotifyPropertyChanged("ComboboxMessmodeEnabled");
                }
            }
        }

        //------ Linienversatz -----------
        /// <summary>
        /// Ist der Versatz im Viewmodel_MenueLine sichtbar oder nicht?
        /// </summary>
        public Visibility UC_VersatzVisible
        {
            get { return _UC_VersatzVisible; }
            set
            {
                if (_UC_VersatzVisible != value)
                {
                    _UC_VersatzVisible = value;
                    NotifyPropertyChanged("UC_VersatzVisible");
                }
            }
        }
        //------------------------------

        //------ Restliche Buttons ---------
        /// <summary>
        /// Ist der ESC im Viewmodel_MenueLine an  oder aus?
        /// </summary>
        public bool EscIsEnable
        {
            get { return _EscIsEnable; }
            set
            {
                if (_EscIsEnable != value)
                {
                    _EscIsEnable = value;
                    NotifyPropertyChanged("EscIsEnable");
                }
            }
        }
        /// <summary>
        /// Ist Start im  Viewmodel_MenueLine an oder aus?
        /// </summary>
        public bool StartIsEnable
        {
            get { return _StartIsEnable; }
            set
            {
                if (_StartIsEnable != value)
                {
                    _StartIsEnable = value;
                    NotifyPropertyChanged("StartIsEnable");
                }
            }
        }
        /// <summary>
        /// Ist Undo im  Viewmodel_MenueLine an oder aus?
        /// </summary>
        public bool UndoIsEnable
        {
            get { return _UndoIsEnable; }
            set
            {
                if (_UndoIsEnable != value)
                {
                    _UndoIsEnable = value;
                    NotifyPropertyChanged("UndoIsEnable");
                }
            }
        }
        /// <summary>
        /// DgmNeu im  Viewmodel_MenueLine sichtbar oder nicht?
        /// </summary>
        public Visibility DgmNeuVisible
        {
            get { return _DgmNeuVisible; }
            set
            {
                if (_DgmNeuVisible != value)
                {
                    _DgmNeuVisible = value;
                    NotifyPropertyChanged("DgmNeuVisible");
                }
            }
        }

        //Buttons: Linienzug_Ende etc.
        /// <summary>
        /// Ist Linienzug Ende im  Viewmodel_MenueLine an oder aus?
        /// </summary>
        public bool LinienzugEndeEnabled
        {
            get { return _LinienzugEndeEnabled; }
            set
            {
                if (_LinienzugEndeEnabled != value)
                {
                    _LinienzugEndeEnabled = value;
                    NotifyPropertyChanged("LinienzugEndeEnabled");
                }
            }
        }
        /// <summary>
        /// Ist Linienzug Schliessen im  Viewmodel_MenueLine an oder aus?
        /// </summary>
        public bool LinienzugSchliessenEnabled
        {
            get { return _LinienzugSchliessenEnabled; }
            set
            {
                if (_LinienzugSchliessenEnabled != value)
                {
                    _LinienzugSchliessenEnabled = value;
                    NotifyPropertyChanged("LinienzugSchliessenEnabled");
                }
            }
        }
        /// <summary>
        /// Ist Flaeche speichern im  Viewmodel_MenueLine an oder aus?
        /// </summary>
        public bool FlaecheSpeichernEnabled
        {
            get { return _FlaecheSpeichernEnabled; }
            set
            {
                if (_FlaecheSpeichernEnabled != value)
                {
                    _FlaecheSpeichernEnabled = value;
                    NotifyPropertyChanged("FlaecheSpeichernEnabled");
                }
            }
        }
        #endregion
        #endregion

        #region Commands
        /// <summary>
        /// Der Command, welcher für das Zurückblättern genutzt wird.
        /// </summary>
        public ICommand ESC_Command
        {
            // A new command object is created on each get. Each command only forwards to its
            // Execute method, and none defines a CanExecute condition here.
            get { return new BrilaZa_RelayCommand(param => this.ESC_Execute()); }
        }
        /// <summary>
        /// Der Command, welcher für die Startsequenz genutzt wird.
        /// </summary>
        public ICommand Start_Command
        {
            get { return new BrilaZa_RelayCommand(param => this.Start_Execute()); }
        }
        /// <summary>
        /// Der Command, welcher für die Undo genutzt wird.
        /// </summary>
        public ICommand Undo_Command
        {
            get { return new BrilaZa_RelayCommand(param => this.Undo_Execute()); }
        }
        /// <summary>
        /// Der Command, welcher für den Beschreibung Button genutzt wird.
        /// </summary>
        public ICommand Beschreibung_Command
        {
            get { return new BrilaZa_RelayCommand(param => this.Beschreibung_Execute()); }
        }
        /// <summary>
        /// Der Command, welcher für den Code Button genutzt wird.
        /// </summary>
        public ICommand Code_Command
        {
            get { return new BrilaZa_RelayCommand(param => this.Code_Execute()); }
        }
        /// <summary>
        /// Der Command, welcher für den Layer Button genutzt wird.
        /// </summary>
        public ICommand Layer_Command
        {
            get { return new BrilaZa_RelayCommand(param => this.Layer_Execute()); }
        }
        /// <summary>
        /// Der Command, welcher für das weiterblättern genutzt wird.
        /// </summary>
        public ICommand Zurueck_Command
        {
            get { return new BrilaZa_RelayCommand(param => this.Zurueck_Execute()); }
        }
        /// <summary>
        /// Der Command, welcher für den Button zum Beenden des Linienzugs genutzt wird.
        /// </summary>
        public ICommand LinienzugEnde_Command
        {
            get { return new BrilaZa_RelayCommand(param => this.LinienzugEnde_Execute()); }
        }
        /// <summary>
        /// Der Command, welcher für den Button zum schliessen des Linienzugs genutzt wird.
        /// </summary>
        public ICommand LinienzugSchliessen_Command
        {
            get { return new BrilaZa_RelayCommand(param => this.LinienzugSchliessen_Execute()); }
        }
        /// <summary>
        /// Der Command, welcher für den Flächen speichern Button genutzt wird.
        /// </summary>
        public ICommand FlaecheSpeichern_Command
        {
            get { return new BrilaZa_RelayCommand(param => this.FlaecheSpeichern_Execute()); }
        }
        /// <summary>
        /// Der Command, welcher für den "In DGM aufnehmen"-Button genutzt wird.
        /// </summary>
        public ICommand DGMaufnehmen_Command
        {
            get { return new BrilaZa_RelayCommand(param => this.DGMaufnehmen_Execute()); }
        }
        #endregion

        #region Methoden

        #region Context-Menu
        /// <summary>
        /// Für den ESC-Button
        ///  Der ESC-Button soll die im UC ausgewählte Funktion beenden und den Messmodus zurücksetzen.
        /// </summary>
        private void ESC_Execute()
        {
            // Each mode has its own cancel path. Only the plain line and offset modes use the
            // general page cancel.
            switch (m_clParentPage.m_eMeasurementMode)
            {
                case eMeasurementMode.Linie_Erweitern:
                    LinieErweitern_Cancel();
                    break;
                case eMeasurementMode.Linie_Verbinden:
                    LinieVerbinden_Cancel();
                    break;
                case eMeasurementMode.Linie_Bündel:
                    // Selection is stopped first, then the bundle mode is put back to its "press
                    // Start" state.
                    m_clParentPage.Selection_Stop();
                    LinienBündel_Selected();
                    break;
                default://Linie, Linie Versatz
                    m_clParentPage.Command_ActionCancel();
                    break;
            }//switch
            // Cleared after every mode's cancel, so the measurement flag is off whichever branch
            // ran.
            Viewmodel_MenueLine.m_bMessungAktiv = false;
            EscIsEnable = false;
        }
        /// <summary>
        /// Für den Start-Button
        ///  StartButton nur im Linie erweitern, Linie verbinden und Linienbündel
        /// </summary>
        private void Start_Execute()
        {
            // Set before the switch, so the flag is true even in modes that have no start branch
            // here.
            Viewmodel_MenueLine.m_bMessungAktiv = true;
            switch (m_clParentPage.m_eMeasurementMode)
            {
                case eMeasurementMode.Linie_Erweitern:
                    LinieErweitern_Start();
                    break;
                case eMeasurementMode.Linie_Verbinden:
                    LinieVerbinden_Start();
                    break;
                case eMeasurementMode.Linie_Bündel:
                    LinienBündel_Start();
                    break;
            }//switch
        }
        /// <summary>
        /// Für den Undo-Button
        /// </summary>
        private void Undo_Execute()
        {
            m_clParentPage.Command_Undo();
        }
        /// <summary>
        /// Für den Description-Button
        /// Ist der Beschreibungsbutton nicht aktiv, wird per Tastatur eine neue Beschreibung eingegeben,
        /// anderenfalls wird die Beschreibung zurückgesetzt.
        /// </summary>
        private void Beschreibung_Execute()
        {
            // Inactive button means that no own description is set yet, so the keyboard opens.
            // Active button resets the description to "none".
            if (!m_clParent.btn_Beschreibung_neu.GetIsActive())
            {
                System.Windows.Forms.TextBox tbDescription = new System.Windows.Forms.TextBox();
                tbDescription.Text = m_clParentPage.m_csLastLineDescription;
                using (TastaturAlpha clTastatur = new TastaturAlpha(tbDescription, CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                {
                    clTastatur.ShowDialog();
                    if (clTastatur.DialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        // Empty or whitespace input leaves the label and button state unchanged.
                        if (!String.IsNullOrWhiteSpace(tbDescription.Text))
                        {
                            lbl_Beschreibung = tbDescription.Text;
                            m_clParent.btn_Beschreibung_neu.SetIsActive(true);
                        }
                    }
                }//using
                // Runs for every dialog result, so the manager and the last-description memory get
                // whatever the text box holds, including the prefilled last description when the
                // dialog is cancelled.
                this.m_clParentPage.m_obmenoLineManager.DescriptionText = tbDescription.Text;
                m_clParentPage.m_csLastLineDescription = tbDescription.Text;
            }
            else
            {
                lbl_Beschreibung = Txt_Keine;
                m_clParentPage.m_obmenoLineManager.DoNoDescription = true;
                m_clParent.btn_Beschreibung_neu.SetIsActive(false);
            }
        }
        /// <summary>
        /// Für den Code-Button
        /// Ist der Codebutton nicht aktiv, so wird ein Dialog angezeigt, in dem der gewünschte Code ausgewählt
        /// werden kann. Ist der Codebutton aktiv, wird wieder der Code des Symbols verwendet.
        /// </summary>
        private void Code_Execute()
        {
            if (!m_clParent.btn_Code_neu.GetIsActive())
            {
                BrilaZa_Dialog_Code dlgCode = new BrilaZa_Dialog_Code(m_clParentPage, true);
                dlgCode.ShowInTaskbar = true;
                dlgCode.ShowDialog();
                //Prüfen, ob ein Code ausgewählt wurde.
                if (!String.IsNullOrWhiteSpace(dlgCode.m_csSelectedCode))
                {
                    Set_Code(dlgCode.m_csSelectedCode);
                }
            }
            else
            {
                // Active button means an override exists, so this restores the code of the picked
                // symbol and Set_Code then clears the active state. m_clSelectedSymbol must not be
                // null here.
                Set_Code(m_clSelectedSymbol.Code);
            }
        }
        /// <summary>
        /// Für den Layer-Button
        /// </summary>
        private void Layer_Execute()
        {
            if (!m_clParent.btn_Layer_neu.GetIsActive())
            {
                // Layer choice runs through the page. The result is expected back through
                // Set_Layer.
                this.m_clParentPage.Command_LayerSelection(BrilaZa_Arbeiten_Model.eMenu.Line);
            }
            else
            {
                // Restores the layer of the picked symbol. Set_Layer then sets the button inactive
                // because the values match.
                Set_Layer(m_clSelectedSymbol.Layername);
            }
        }
        /// <summary>
        ///  Button, der den Linienzug beendet.
        ///  NUR IM NORMALEN LINIENMESSMODUS RELEVANT!
        /// </summary>
        private void LinienzugEnde_Execute()
        {
            this.m_clParentPage.Command_LineClose(BrilaZa_Arbeiten.eLineEnd.End);
        }
        /// <summary>
        /// Button, der die aktuelle Linie als polyline speichert.
        ///NUR IM NORMALEN LINIENMESSMODUS RELEVANT!
        /// </summary>
        private void FlaecheSpeichern_Execute()
        {
            this.m_clParentPage.Command_LineClose(BrilaZa_Arbeiten.eLineEnd.Area);
        }
        /// <summary>
        /// Button, der die aktuelle Linie schliesst und als Linie abspeichert.
        /// NUR IM NORMALEN LINIENMESSMODUS RELEVANT!
        /// </summary>
        private void LinienzugSchliessen_Execute()
        {
            this.m_clParentPage.Command_LineClose(BrilaZa_Arbeiten.eLineEnd.Close);
        }
        private void DGMaufnehmen_Execute()
        {
            // The button's selected state mirrors the value returned by the page command.
            m_clParent.btn_DgmNeu_neu.SetIsSelected(this.Viewmodel_MenueLine.m_clParentPage.Command_In_DGM_aufnehmen());
        }
        private void Zurueck_Execute()
        {
            // Going back is blocked while a measurement is running.
            if (m_clParent.Messung_aktiv()) return;
            erweiterte_funktionen_abwaehlen();
            m_clParentPage.ClearAnweisung();
            m_clParentPage.Navigate_Menu();
        }
        #endregion

        #region Symbol abschliessen
        /// <summary>
        ///  Setzt den aktuellen Code, der zum Zeichnen des Objekts genutzt wird.
        ///  Der Code der gezeichnet wird, muss unter Umständen vom Code vom aktuellen Symbol abweichen. Daher die Separation vom Code.
        /// </summary>
        /// <param name="ToDrawCode">Der aktuell zu zeichnende Code</param>
        public void Set_Code(string ToDrawCode)
        {
            // Needs m_clToDrawSymbol set. That happens only after a symbol has been picked in
            // LineSymbolSelection.
            m_clToDrawSymbol.Code = ToDrawCode;
            lbl_Code = ToDrawCode;
            if (m_clSelectedSymbol != null)
            {
                // The code button shows active exactly when the drawn code differs from the code
                // of the picked symbol. Setting the symbol's own code turns it off again.
                m_clParent.btn_Code_neu.SetIsActive(lbl_Code != m_clSelectedSymbol.Code);
            }
        }
        /// <summary>
        /// Setzt den aktuell zu gebenden Layer, in dem gezeichnet werden soll.
        /// Der Layer, der das Instrument zum Zeichnen vorgiebt verwendet, kann vom Layer des aktuellen Symbols, abweichen.
        /// Aus diesem Grund müssen diese zwei separiert werden.
        /// </summary>
        /// <param name="ToDrawLayer">Aktueller Layer in den gezeichnet, gespeichert werden soll.</param>
        public void Set_Layer(string ToDrawLayer)
        {
            m_clToDrawSymbol.Layername = ToDrawLayer;
            lbl_Layer = ToDrawLayer;
            if (m_clSelectedSymbol != null)
            {
                // The layer button shows active exactly when the drawn layer differs from the
                // layer of the picked symbol.
                m_clParent.btn_Layer_neu.SetIsActive(lbl_Layer != m_clSelectedSymbol.Layername);
            }
        }
        #endregion

        #region Übersetzungen
        private void InitTranslation()
        {
            //Feste Labels setzen
            lbl_Beschreibung = Txt_Keine;
        }

        public string Txt_InDGMAufnehmen
        {
            get { return App.Translate("Glossar_InDGMaufnehmen", "in DGM aufnehmen" ); }
        }
        public string Txt_ESC
        {
            get { return App.Translate("Menue_Linie_ESC", "ESC"); }
        }
        public string Txt_Start
        {
            get { return App.Translate("Menu_Linie_Start", "Start"); }
        }
        public string Txt_Beschreibung
        {
            get { return App.Translate("Glossar_Beschreibung", "Beschreibung")+": "; }
        }
        public string Txt_Keine
        {
            get { return App.Translate("Menue_Linie_Keine", "keine"); }
        }
        public string Txt_Auto
        {
            get { return App.Translate("Menue_Linie_Auto", "auto"); }
        }
        public string Txt_Code
        {
            get { return App.Translate("Glossar_Code", "Code")+": "; }
        }
        public string Txt_NDef
        {
            get { return App.Translate("Menue_Linie_NDEF", "n.Def."); }
        }
        public string Txt_Layer
        {
            get { return App.Translate("Glossar_Layer", "Layer") + ": "; }
        }
        public string Txt_Standardmessung
        {
            get { return App.Translate("Menue_Linie_Standardmessung", "Standardmessung"); }
        }
        public string Txt_Versatz
        {
            get { return App.Translate("Menue_Linie_Versatz", "indirekte Messung: Versatz"); }
        }
        public string Txt_Linienbuendel
        {
            get { return App.Translate("Menue_Linie_Linienbuendel", "Linienbündel"); }
        }
        public string Txt_LinieErweitern
        {
            get { return App.Translate("Menue_Linie_LinieErweitern", "Linie erweitern"); }
        }
        public string Txt_LinieVerbinden
        {
            get { return App.Translate("Menue_Linie_LinieVerbinden", "Linie verbinden"); }
        }
        public string Txt_LinieAufnehmen
        {
            get { return App.Translate("Menue_Linie_LinieAufnehmen", "Linie aufnehmen"); }
        }
        public string Txt_LinienzugEnden
        {
            get { return App.Translate("Menue_Linie_LinienzugEnden", "Linienzug enden"); }
        }
        public string Txt_LinienzugSchliessen
        {
            get { return App.Translate("Menue_Linie_LinienzugSchliessen", "Linienzug schließen"); }
        }
        public string Txt_AlsFlaecheSpeichern
        {
            get { return App.Translate("Menue_Linie_AlsFlaecheSpeichern", "als Fläche speichern"); }
        }
        public string Txt_AutoAusSymbol
        {
            get { return App.Translate("Menue_Linie_AutoAusSymbol", "auto aus Symbol"); }
        }
        public string Txt_SymbolAuswaehlen
        {
            get { return App.Translate("FRM_Navi_LBL_SelectLineSymbol", "Bitte Liniensymbol auswählen"); }
        }
        public string Txt_MessmodusAktiv
        {
            get { return App.Translate("WARN_MessungAktiv", "Messmodus aktiv|Bitte Messmodus verlassen und Vorgang wiederholen."); }
        }
        #endregion

        #region Help
        /// <summary>
        /// Macht das Selektieren des 1. Linien schön in einem Durchlauf.
        /// 
        /// Überprüft zusätzlich, ob ensprechende flags erfüllt sind oder nicht.
        /// </summary>
        /// <param name="vdObjHdl"></param>
        /// <param name="clObmenoLine"></param>
        /// <param name="clPickedPoint"></param>
        private bool Select_Line(ref vdHandle vdObjHdl, ref CL_obmenoLine clObmenoLine, ref Point3D clPickedPoint)
        {
            // Loops until a handle is returned or the action is cancelled. Mouse events of the
            // page stay off during the selection.
            vdObjHdl = null;
            m_clParentPage.m_bMouseEventOff = true;
            m_clParentPage.Line_Messung_aktiv(true);
            m_clParentPage.m_bActionIsCanceled = false;

            // A null handle without cancellation asks again. An exception shows a message and then
            // cancels, which ends the loop.
            while (vdObjHdl == null && !m_clParentPage.m_bActionIsCanceled)
            {
                try
                {
                    vdObjHdl = m_clParentPage.m_clPointsAndLines.Select_Line(m_clParentPage.m_vd_Frame.m_vd_Dokument, this.lbl_Symbol, out clObmenoLine, out clPickedPoint);
                }
                catch (Exception)
                {
                    using (ObmenoMessageBox clMsgBox = new ObmenoMessageBox(MsgTitle.Warning, ButLayout.OK,
                        App.Translate("MSG_SelectAnotherObject", "Bitte anderes Objekt wählen"), new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
                    {
                        clMsgBox.ShowDialog();
                        m_clParentPage.m_bActionIsCanceled = true;
                    }
                }
            }//while
            // On cancel both out-parameters are nulled and false is returned. m_bMouseEventOff is
            // reset to false only on success.
            if(m_clParentPage.m_bActionIsCanceled)
            {
                clObmenoLine = null;
                clPickedPoint = null;
                return false;
            }
            else
            {
                m_clParentPage.m_bMouseEventOff = false;
                return true;
            }
            
        }
        #endregion

        public void erweiterte_funktionen_abwaehlen()
        {
        }

        /// <summary>
        /// Schaltet alle Bedienelemente an oder aus.
        /// </summary>
        /// <param name="enable"></param>
        public void enableAllElements(bool enable)
        {
            DGMNeuEnabled = enable;
            ComboboxMessmodeEnabled = enable;
            BeschreibungEnabled = enable;
            CodeEnabled = enable;
            LayerEnabled = enable;
        }

        /// <summary>
        /// Ist die Messung aktiv oder nicht die Methode ist für die MessungDowonbutton_Click des UC.
        /// </summary>
        /// <param name="aktiv"></param>
        public void Messung_Aktiv(bool aktiv)
        {
            // Calls Messung first and then also locks the measure-mode combobox, which Messung
            // itself leaves alone. Inputs are disabled while active and enabled when inactive.
            Messung(aktiv);
            BeschreibungEnabled = !aktiv;
            CodeEnabled = !aktiv;
            LayerEnabled = !aktiv;
            DGMNeuEnabled = !aktiv;
            ComboboxMessmodeEnabled = !aktiv;
        }
        /// <summary>
        /// Setzt den Bool für die Erkennung der Messung.
        /// Aktiviert/deaktiviert die Schaltflächen.
        /// </summary>
        /// <param name="Status"></param>
        public void Messung(bool Status)
        {
            // Passes the state to the symbol selector as well, so symbol choice follows the same
            // on/off state as the buttons.
            m_clLineSelection.Messung(Status);
            BeschreibungEnabled = !Status;
            CodeEnabled = !Status;
            LayerEnabled = !Status;
            DGMNeuEnabled = !Status;
        }

        /// <summary>
        /// Schaltet die Buttons Ende, Schliessen und Fläche aus.
        /// </summary>
        public void Buttons_LineClose_etc_Off()
        {
            LinienzugSchliessenEnabled = false;
            LinienzugEndeEnabled = false;
            FlaecheSpeichernEnabled = false;
        }
        /// <summary>
        /// Setzt Beschreibung,Code und Layer auf default.
        /// </summary>
        public void SetToDefault()
        {
            //Beschreibung setzen
            lbl_Beschreibung = Txt_Keine;
            // Default state is no description, code taken from the symbol and automatic layer. All
            // three override buttons are set inactive to match.
            m_clParentPage.m_obmenoLineManager.DoNoDescription = true;
            m_clParent.btn_Beschreibung_neu.SetIsActive(false);
            //Code setzen
            lbl_Code = Txt_AutoAusSymbol;
            m_clParent.btn_Code_neu.SetIsActive(false);
            //Layer setzen
            lbl_Layer = Txt_NDef;
            m_clParentPage.m_obmenoLineManager.DoAutoLayer = true;
            m_clParent.btn_Layer_neu.SetIsActive(false);
        }
        /// <summary>
        /// Setzt die erweiterten Buttons
        /// </summary>
        /// <param name="Status"></param>
        public void ErweiterteButtons_Enable(bool Status)
        {
            // Inverse logic: enabling the extended buttons means no measurement is active.
            // Disabling them switches the page cancel on.
            m_bMessungAktiv = !Status;

            if (!Status) m_clParentPage.Set_Cancel_On();
            else
            {
                m_clParentPage.Set_Cancel_Off();
            }
        }
        #endregion
        /// <summary>
        /// Nach dem Auswählen einer der Selektierten Werte.
        /// </summary>
        /// <param name="selected"></param>
        internal void Combobox_Messmode_SelectionChanged(eMeasurementMode selected)
        {
            // Visibilities, Start, offset panel and instruction are reset before the new mode is
            // stored, so each mode only sets what differs from the defaults.
            ResetForSelectionchanged();
            m_clParentPage.m_eMeasurementMode = selected;
            switch (selected)
            {
                // Plain line mode needs nothing beyond the reset.
                case eMeasurementMode.Linie:
                    break;

                case eMeasurementMode.Linie_Versatz:
                    Versatz_Selected();
                    break;

                // The arc is started on the page and ended by StopFunctions_Line.
                case eMeasurementMode.Linie_Bogen:
                    m_clParentPage.StartExtendedFunctions(eMeasurementMode.Linie_Bogen);
                    break;

                case eMeasurementMode.Linie_Bündel:
                    LinienBündel_Selected();
                    break;

                case eMeasurementMode.Linie_Erweitern:
                    LinieErweitern_Selected();
                    break;

                case eMeasurementMode.Linie_Verbinden:
                    LinieVerbinden_Selected();
                    break;
            }
        }
        /// <summary>
        /// Ausblendungen resetten.
        /// </summary>
        private void ResetForSelectionchanged()
        {
            Viewmodel_MenueLine.BeschreibungVisibility = Visibility.Visible;
            Viewmodel_MenueLine.CodeVisibility = Visibility.Visible;
            Viewmodel_MenueLine.LayerVisibility = Visibility.Visible;
            UC_SymbolSelection = Visibility.Visible;
            this.StartIsEnable = false;
            this.UC_VersatzVisible = Visibility.Hidden;
            m_clParentPage.ClearAnweisung();
            this.m_clLineSelection.IsEnabled = true;
            m_clParentPage.SetMessureBTNState(eMessButtonState.Green);
        }
        internal void UserControl_IsVisibleChanged(bool newvalue)
        {
            if (!newvalue)
            {
                // Unsubscribing when hidden pairs with the subscription below, so repeated
                // show/hide does not add duplicate LineSymbolAuswahl handlers.
                this.m_clLineSelection.LineSymbolAuswahl -= new LineSelection.SymbolAuswahl_delegate(this.LineSymbolSelection);
                return;
            }
            if (this.m_clLineSelection == null)
            {
                this.m_clLineSelection = new LineSelection(CL_OBMENO_Pilot_Global.m_clLineSymbols, eProgramm.BrilaZa);
            }

            this.m_clLineSelection.LineSymbolAuswahl += new LineSelection.SymbolAuswahl_delegate(this.LineSymbolSelection);
            this.m_clParent.frame_SymbolSelection.Navigate(this.m_clLineSelection);
            this.m_clParentPage.Command_Load_MeasuringTime(false);
            // Until a symbol has been picked, the measure button is hidden, the "select symbol"
            // instruction is shown and all inputs are disabled. LineSymbolSelection enables them
            // again.
            if (this.m_clToDrawSymbol == null)
            {
                this.m_clParentPage.SetMessureBTNState(eMessButtonState.NotVisible);
            }
            // Syncs the terrain-model button with the page flag each time the menu becomes
            // visible.
            this.m_clParent.btn_DgmNeu_neu.SetIsSelected(m_clParentPage.m_bDGMaufnahme);
            if (this.m_clToDrawSymbol == null)
            {
                this.m_clParentPage.SetAnweisung(Txt_SymbolAuswaehlen);
                this.enableAllElements(false);
            }
        }
        internal void LineSymbolSelection(CL_obmenoLineSymbol obmenoLineSymbol)
        {
            // In extend, join and bundle modes the measure button and instruction stay as those
            // modes set them (red and "start" prompt). Only the other modes switch the button to
            // green.
            if (m_clParentPage.m_eMeasurementMode != eMeasurementMode.Linie_Erweitern &&
                m_clParentPage.m_eMeasurementMode != eMeasurementMode.Linie_Verbinden &&
                m_clParentPage.m_eMeasurementMode != eMeasurementMode.Linie_Bündel)
            {
                m_clParentPage.SetMessureBTNState(eMessButtonState.Green);
                m_clParentPage.ClearAnweisung();
            }
            enableAllElements(true);
            // Two separate Clone calls give the picked symbol and the drawing symbol their own
            // objects, so overrides written to m_clToDrawSymbol do not show up in
            // m_clSelectedSymbol.
            this.m_clSelectedSymbol = obmenoLineSymbol.Clone();
            this.m_clToDrawSymbol = obmenoLineSymbol.Clone();
            // When the code override button is active, the current override label is applied to
            // the new symbol again. Otherwise the label follows the code of the new symbol. The
            // layer line below follows the same rule.
            if (this.m_clParent.btn_Code_neu.GetIsActive()) Set_Code(this.lbl_Code); else this.lbl_Code = this.m_clSelectedSymbol.Code;
            if (this.m_clParent.btn_Layer_neu.GetIsActive()) Set_Layer(this.lbl_Layer); else this.lbl_Layer = this.m_clSelectedSymbol.Layername;
        }
        private void Versatz_Selected()
        {
            UC_VersatzVisible = Visibility.Visible;
        }
        #region Linie erweitern
        /// <summary>
        /// Akannahme des Linien erweitern Modis.
        /// </summary>
        private void LinieErweitern_Selected()
        {
            // Extend works on an existing line, so description, code, layer and symbol selection
            // are hidden. The measure button turns red until Start is pressed.
            Viewmodel_MenueLine.BeschreibungVisibility = Visibility.Hidden;
            Viewmodel_MenueLine.CodeVisibility = Visibility.Hidden;
            Viewmodel_MenueLine.LayerVisibility = Visibility.Hidden;
            UC_SymbolSelection = Visibility.Hidden;
            m_clParentPage.SetMessureBTNState(eMessButtonState.Red);
            m_clParentPage.SetAnweisung("Funktion mit Start starten" );
            StartIsEnable = true;
        }
        /// <summary>
        /// Start im Linien erweitern Modus gedrückt.
        /// </summary>
        private void LinieErweitern_Start()
        {
            StartIsEnable = false;
            EscIsEnable = true;
            m_clParentPage.SetAnweisung(App.Translate("Glossar_ElementAuswählen", "Glossar_ElementAuswählen"));
            // Line picking is done by the page selection tool. The picked line returns through
            // LineExtend_Line.
            m_clParentPage.Selection_Start(eSelectionMode.LineExtend);
        }
        /// <summary>
        /// Cancel im Linien erweitern Modus gedrückt.
        /// </summary>
        private void LinieErweitern_Cancel()
        {
            // Cancel is flagged first, so a running selection loop stops, and then selection is
            // ended.
            m_clParentPage.m_bActionIsCanceled = true;
            m_clParentPage.Selection_Stop();
            m_clParentPage.m_bActionCanBeCanceled = false;
            m_clParentPage.m_bActionCanUndo = false;
            UndoIsEnable = false;
            CL_obmenoLine clLine = null;
            // Only when an append is in progress is it ended and the line saved. Terrain models
            // are updated only for a line that belongs to at least one of them.
            if (m_clParentPage.m_obmenoCurrentLine != null)
            {
                clLine = m_clParentPage.m_obmenoLineManager.EndAppendToLine(CL_OBMENO_Pilot_Global.m_csApplicationName, "PointsAndLines", eOBMENO_XDataID.LineMeasured);
                if (clLine != null)
                {
                    clLine.UpdateLineDescription(m_clParentPage.m_vd_Frame.m_vd_Dokument);
                    if (clLine.KeysOfDedicatedDgms.Count > 0) m_clParentPage.m_clPointsAndLines.UpdateDGMs(m_clParentPage.m_vd_Frame.m_vd_Dokument, m_clParentPage.m_clDgmApp, clLine.KeysOfDedicatedDgms, CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.DGM_Path, CL_OBMENO_Pilot_Global.m_clPointSymbols);
                }
                m_clParentPage.m_clPointsAndLines.SerializeXML();
            }
            if (clLine != null) CL_aldenorVDRAW.HighLightEntity(m_clParentPage.m_vd_Frame.m_vd_Dokument, clLine.Attributes.VdrawHandle, false);
            m_clParentPage.m_nCurrNrOfPointsInLine = 0;
            m_clParentPage.ClearRubberBand();
            Messung_Aktiv(false);
            // Returns to the "press Start" state of the extend mode.
            LinieErweitern_Selected();
        }
        /// <summary>
        /// Eine Linie wurde im Selection- Tool ausgewählt.
        /// </summary>
        /// <param name="clObmenoLine"></param>
        internal void LineExtend_Line(CL_obmenoLine clObmenoLine)
        {
            // Cloned here because LineExtend_Clear at the end of this method nulls the field. The
            // copy stays valid for StartAppendToLine.
            Point3D clPickedPoint = LineExtend_PickPoint.Clone();
            // Distances from the rover ground position to the first and last vertex. The line is
            // reversed when its last vertex is farther away, so the nearer end becomes the end
            // that is appended to. Example: first vertex 2 m away, last 10 m away, so the line is
            // reversed.
            double dist1 = clObmenoLine.Polyline[0].Distance3D(m_clParentPage.m_clRover.Ground_Pos);
            double dist2 = clObmenoLine.Polyline[clObmenoLine.Polyline.Count - 1].Distance3D(m_clParentPage.m_clRover.Ground_Pos);
            if (dist2 > dist1) clObmenoLine.Reverse(m_clParentPage.m_vd_Frame.m_vd_Dokument);
            clObmenoLine.Draw(m_clParentPage.m_vd_Frame.m_vd_Dokument, "", "");
            // Appending starts from the picked point using the drawing symbol. The returned last
            // point feeds the rubber band drawn next.
            m_clParentPage.m_clLastPointOfLine = m_clParentPage.m_obmenoLineManager.StartAppendToLine(
                m_clParentPage.m_vd_Frame.m_vd_Dokument, clObmenoLine, m_clToDrawSymbol, clPickedPoint);
            m_clParentPage.m_nCurrNrOfPointsInLine = 1;
            m_clParentPage.m_obmenoCurrentLine = clObmenoLine;
            m_clParentPage.DrawRubberband(m_clParentPage.m_clRover.Ground_Pos, m_clToDrawSymbol.aldenorColor.SysColor);
            // Replaces the 1 set above with the vertex count of the existing line. Example: a line
            // with 5 vertices gives 5.
            m_clParentPage.m_nCurrNrOfPointsInLine = clObmenoLine.Polyline.Count;
            StartIsEnable = false;
            EscIsEnable = true;
            m_clParentPage.SetAnweisung(App.Translate("FRM_Navi_BUT_Measurement", ""));
            m_clParentPage.SetMessureBTNState(eMessButtonState.Green);
            // Clears the pick point, so the next extend needs a new selection to set
            // LineExtend_PickPoint again.
            LineExtend_Clear();
        }
        private void LineExtend_Clear()
        {
            LineExtend_PickPoint = null;
        }
        #endregion


        #region Linienverbinden
        /// <summary>
        /// Linien verbinden wurde ausgewählt.
        /// </summary>
        private void LinieVerbinden_Selected()
        {
            // Join shows the same reduced menu as extend, because the result takes its attributes
            // from the first picked line.
            Viewmodel_MenueLine.BeschreibungVisibility = Visibility.Hidden;
            Viewmodel_MenueLine.CodeVisibility = Visibility.Hidden;
            Viewmodel_MenueLine.LayerVisibility = Visibility.Hidden;
            UC_SymbolSelection = Visibility.Hidden;
            m_clParentPage.SetMessureBTNState(eMessButtonState.Red);
            m_clParentPage.SetAnweisung("Funktion mit Start starten");
            StartIsEnable = true;
        }
        /// <summary>
        /// Start im Linienverlängern Modus gedrückt wird.
        /// </summary>
        private void LinieVerbinden_Start()
        {
            StartIsEnable = false;
            EscIsEnable = true;
            // The mode combobox stays locked from Start until the join returns to start or is
            // cancelled, so the mode cannot change between the two picks.
            ComboboxMessmodeEnabled = false;
            m_clParentPage.SetAnweisung("1. "+App.Translate("Glossar_ElementAuswählen", "Glossar_ElementAuswählen"));
            m_clParentPage.Selection_Start(eSelectionMode.LineJoin);
        }
        /// <summary>
        /// Cancel im Linienverbindenmodus.
        /// </summary>
        private void LinieVerbinden_Cancel()
        {
            m_clParentPage.m_bActionIsCanceled = true;
            m_clParentPage.Selection_Stop();
            m_clParentPage.m_bActionCanBeCanceled = false;
            m_clParentPage.m_bActionCanUndo = false;
            UndoIsEnable = false;
            // Clears highlight and stored lines, so a new Start begins again with the first line.
            LineJoin_Clear();
            Messung_Aktiv(false);
            LinieVerbinden_Selected();
        }
        /// <summary>
        /// Setzt das Linienverbinden in den Startzustand zurück.
        /// </summary>
        private void LinieVerbinde_BackToStart()
        {
            m_clParentPage.SetAnweisung( "Funktion mit Start starten");
            StartIsEnable = true;
            EscIsEnable = false;
            ComboboxMessmodeEnabled = true;
        }
        /// <summary>
        /// Eine linie wurde gewählt.
        /// </summary>
        /// <param name="clObmenoLine"></param>
        /// <returns></returns>
        internal bool LineJoin_Line(CL_obmenoLine clObmenoLine)
        {
            // Join is a two-call sequence. The first call only stores and highlights line 1 and
            // returns false. The second call does the join and returns true.
            if (LineJoin_Line_1 == null)
            {
                LineJoin_Line_1 = clObmenoLine;
                m_clParentPage.SetAnweisung("2. " + App.Translate("Glossar_ElementAuswählen", "Glossar_ElementAuswählen"));
                CL_aldenorVDRAW.HighLightEntity(m_clParentPage.m_vd_Frame.m_vd_Dokument, clObmenoLine.Attributes.VdrawHandle, true);
                return false;
            }
            // Symbol to use for the resulting line.
            LineJoin_Line_2 = clObmenoLine;
            // The joined line takes code, width, layer, colour and line type from the first picked
            // line, whatever the attributes of the second.
            CL_obmenoLineSymbol clObmenoLineSymbol = new CL_obmenoLineSymbol();
            clObmenoLineSymbol.Code = LineJoin_Line_1.Attributes.Code;
            clObmenoLineSymbol.Width = LineJoin_Line_1.Attributes.Width;
            clObmenoLineSymbol.Layername = LineJoin_Line_1.Attributes.Layername;
            clObmenoLineSymbol.aldenorColor = LineJoin_Line_1.Attributes.aldenorColor;
            clObmenoLineSymbol.Linetype = LineJoin_Line_1.Attributes.Symbol;
            
            CL_obmenoLine clObmenoLine_joint = m_clParentPage.m_obmenoLineManager.JoinPolylines(m_clParentPage.m_vd_Frame.m_vd_Dokument, clObmenoLineSymbol, LineJoin_Line_1, LineJoin_Line_2,
                CL_OBMENO_Pilot_Global.m_csApplicationName, "PointsAndLines");
            // The original two lines are removed and the joined one saved only when JoinPolylines
            // returns a line. On null both originals stay untouched.
            if (clObmenoLine_joint != null)
            {
                m_clParentPage.m_clPointsAndLines.Lines.Remove(LineJoin_Line_1, m_clParentPage.m_vd_Frame.m_vd_Dokument);
                m_clParentPage.m_clPointsAndLines.Lines.Remove(LineJoin_Line_2, m_clParentPage.m_vd_Frame.m_vd_Dokument);
                clObmenoLine_joint.UpdateLineDescription(m_clParentPage.m_vd_Frame.m_vd_Dokument);
                m_clParentPage.m_clPointsAndLines.AddAndSave(clObmenoLine_joint);
                clObmenoLine_joint.DrawAllMeasuredPoints(m_clParentPage.m_vd_Frame.m_vd_Dokument, CL_OBMENO_Pilot_Global.m_csApplicationName, "PointsAndLines");
                LinieVerbinde_BackToStart();
            }
            else
            {
                LinieVerbinde_BackToStart();
            }
            // Reached after the second pick whether the join succeeded or not. Measurement state
            // and the stored pair are reset either way.
            m_bMessungAktiv = false;
            Messung_Aktiv(false);
            LineJoin_Clear();
            return true;
        }
        /// <summary>
        /// Letztendlich sind die zwei aktuell ausgewählten Linien NIE wirklich ausgewählt.
        /// Sie müssen daher nach der Verbindung der zwei Linien immer zurückgesetzt werden.
        /// </summary>
        private void LineJoin_Clear()
        {
            // Only line 1 was highlighted (on the first pick), so only it is un-highlighted here.
            if (LineJoin_Line_1 != null) CL_aldenorVDRAW.HighLightEntity(m_clParentPage.m_vd_Frame.m_vd_Dokument, LineJoin_Line_1.Attributes.VdrawHandle, false);
            LineJoin_PickPoint_1 = null;
            LineJoin_PickPoint_2 = null;
            LineJoin_Line_1 = null;
            LineJoin_Line_2 = null;
        }
        #endregion


        #region Linie Bündeln
        /// <summary>
        /// Linienbündel wurde ausgewählt.
        /// </summary>
        internal void LinienBündel_Selected()
        {
            m_clParentPage.SetMessureBTNState(eMessButtonState.Red);
            m_clParentPage.SetAnweisung("Funktion mit Start starten");
            StartIsEnable = true;
        }
        /// <summary>
        /// Start im Linienbündel Modus gedrückt.
        /// </summary>
        private void LinienBündel_Start()
        {
            StartIsEnable = false;
            EscIsEnable = true;
            m_clParentPage.SetAnweisung(App.Translate("Glossar_ElementAuswählen", "Glossar_ElementAuswählen"));
            m_clParentPage.Selection_Start(eSelectionMode.LineBundel);
        }
        /// <summary>
        /// Eine Linie wurde gewählt.
        /// </summary>
        /// <param name="Line"></param>
        internal void LinienBündel_Line(PolyLine3D Line)
        {
            // The picked polyline is handed to the page's bundle navigation. Start is enabled
            // again for another pick.
            m_clParentPage.Navigate_Linienbündel(Line);
            StartIsEnable = true;
            EscIsEnable = false;
        }
        /// <summary>
        /// Stop im Bündeln gedrückt.
        /// </summary>
        private void LinienBündel_BackToStart()
        {
            m_clParentPage.SetAnweisung("Funktion mit Start starten");
            StartIsEnable = true;
            EscIsEnable = false;
            ComboboxMessmodeEnabled = true;
            m_clLineSelection.IsEnabled = true;
        }
        #endregion

    }//class
}//namespace
