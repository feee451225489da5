/*
 * View model behind the point-measurement menu, exposing translated captions, label texts,
 * visibility and enabled flags for binding, plus commands that toggle per-point overrides for
 * number, description, code and layer. It works on two objects assigned from outside: the working
 * page m_clParentPage, which owns the point managers and the measure and cancel buttons, and the
 * menu view m_clParent, whose buttons hold the on/off state of each override. Picking a symbol
 * stores a reference symbol and a symbol to draw. Code and layer overrides change only the symbol
 * to draw, and their buttons stay active while it differs from the reference. Choosing a measuring
 * mode resets the view first, then starts the mode on the page.
 */
using BrilaZa.Source.Dialoge;
using obmeno.PaL;
using obmeno.PaLSelection;
using obmeno.WPF.OBMENO_Button;
using BrilaZa.Source.Machines;
using EvraRio;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;

namespace BrilaZa.Source.Menue
{
    public class BrilaZa_Menue_Punkt_Model : BrilaZa_ViewmodelBase
    {
        #region Internal Variables
        /// <summary>
        /// This always refers to this same instance, set in the constructor, so calls through it
        /// act on this view model itself.
        /// </summary>
        private BrilaZa_Menue_Punkt_Model Viewmodel_MenuePoint = null;
        /// <summary>
        /// The working page must be assigned before any command or handler runs, because they all
        /// call into it without null checks.
        /// </summary>
        public BrilaZa_Arbeiten m_clParentPage = null;

        /// <summary>
        /// Menu view whose buttons hold the active state of the number, description, code and layer
        /// overrides.
        /// </summary>
        public BrilaZa_Menue_Punkt m_clParent = null;
        public PointSelection m_clPointSelection = null;

        /// <summary>
        /// Reference symbol from the last pick; Set_Code and Set_Layer compare against it to decide
        /// whether their button is active.
        /// </summary>
        public CL_obmenoPointSymbol m_clSelectedSymbol = null;
        /// <summary>
        /// Symbol used for drawing, which receives the chosen code and layer. It stays null until a
        /// symbol is picked, and VisibleChanged uses that to lock the menu.
        /// </summary>
        public CL_obmenoPointSymbol m_clToDrawSymbol = null;
        /// <summary>
        /// Holds the inverse of ErweiterteButtons_Enable's argument, so it is true while the
        /// extended controls are locked.
        /// </summary>
        public bool m_bMessungAktiv = false;
        #endregion

        #region Translation

        /// <summary>
        /// Each caption is looked up through App.Translate, with a key and a default text, on every
        /// read; nothing is cached.
        /// </summary>
        public string Txt_PunktAufnehmen { get { return App.Translate("FRM_Navi_BUT_PointMeasure_1", "Punkt aufnehmen"); } }
        public string Txt_InDGMAufnehmen { get { return App.Translate("Glossar_InDGMaufnehmen", "in DGM aufnehmen"); } }
        public string Txt_ESC { get { return App.Translate("Menue_Punkt_ESC", "ESC"); } }
        /// <summary>
        /// Field captions get a trailing colon and space appended, for example "Code: ".
        /// </summary>
        public string Txt_Beschreibung { get { return App.Translate("Glossar_Beschreibung", "Beschreibung") + ": "; } }
        public string Txt_Keine { get { return App.Translate("Menue_Punkt_Keine", "keine"); } }
        public string Txt_Punktnummer { get { return App.Translate("Glossar_Punktnummer", "Punktnummer") + ": "; } }
        public string Txt_Auto { get { return App.Translate("Menue_Punkt_Auto", "auto"); } }
        public string Txt_Code { get { return App.Translate("Glossar_Code", "Code") + ": "; } }
        public string Txt_NDef { get { return App.Translate("Menue_Punkt_NDEF", "n.Def."); } }
        public string Txt_Layer { get { return App.Translate("Glossar_Layer", "Layer") + ": "; } }
        public string Txt_AutoAusSymbol { get { return App.Translate("Menue_Punkt_AutoAusSymbol", "auto aus Symbol"); } }
        public string Txt_LageMessen { get { return App.Translate("Menue_Punkt_1LageMessen", "1. Lage messen"); } }
        public string Txt_PunkteMessen { get { return App.Translate("Menue_Punkt_3PunkteMessen", "3 Punkte messen"); } }
        public string Txt_Messzeit { get { return App.Translate("Menue_Punkt_Messzeit", "Messzeit >= 10 sec"); } }
        public string Txt_Standardmessung { get { return App.Translate("Menue_Punkt_Standardmessung", "Standardmessung"); } }
        public string Txt_Meterstab { get { return App.Translate("Menue_Punkt_Meterstab", "indirekte Messung: Meterstab"); } }
        public string Txt_Einfluchten { get { return App.Translate("Menue_Punkt_Einfluchten", "indirekte Messung: Einfluchten"); } }
        public string Txt_Versatz { get { return App.Translate("Menue_Punkt_Versatz", "indirekte Messung: Versatz"); } }
        public string Txt_HoeheLage { get { return App.Translate("Menue_Punkt_HoeheLage", "Höhe und Lage getrennt messen"); } }
        public string Txt_Radienmittelpunkt { get { return App.Translate("Menue_Punkt_Radienmittelpunkt", "Radienmittelpunkt"); } }
        public string Txt_Praezisionsmessung { get { return App.Translate("Menue_Punkt_Praezisionsmessung", "Präzisionsmessung"); } }
        public string Txt_SymbolAuswaehlen { get { return App.Translate("Menue_Punkt_PunktWaehlen", "Bitte Punktsymbol auswählen"); } }

        #endregion Translation

        #region Properties

        #region Labelwerte

        /// <summary>
        /// Each label setter raises a change notification only when the text actually differs, so
        /// assigning the same text again does not refresh the bindings.
        /// </summary>
        private string _lbl_Punktnummer = string.Empty;
        public string lbl_Punktnummer
        {
            get { return _lbl_Punktnummer; }
            set
            {
                if (value != _lbl_Punktnummer)
                {
                    _lbl_Punktnummer = value;
                    NotifyPropertyChanged("lbl_Punktnummer");
                }
            }
        }

        private string _lbl_Beschreibung = string.Empty;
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
        }

        private string _lbl_Code = string.Empty;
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

        private string _lbl_Layer = string.Empty;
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

        #endregion Labelwerte

        #region Visibility

        /// <summary>
        /// The visibility and enabled flags follow the same notify-on-change pattern. All start as
        /// Visible or true, except the two indirect-measurement panels.
        /// </summary>
        private Visibility _BeschreibungVisibility = Visibility.Visible;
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

        private Visibility _LayerVisibility = Visibility.Visible;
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

        private Visibility _CodeVisibility = Visibility.Visible;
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

        private Visibility _PunktnummerVisibility = Visibility.Visible;
        public Visibility PunktnummerVisibility
        {
            get { return _PunktnummerVisibility; }
            set
            {
                if (_PunktnummerVisibility != value)
                {
                    _PunktnummerVisibility = value;
                    NotifyPropertyChanged("PunktnummerVisibility");
                }
            }
        }

        private Visibility _UC_SymbolSelection = Visibility.Visible;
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

        private bool _DGMNeuEnabled = true;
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
        private bool _ComboboxMessmodeEnabled = true;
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
        private bool _BeschreibungEnabled = true;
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
        private bool _LayerEnabled = true;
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
        private bool _CodeEnabled = true;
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
        private bool _PunktnummerEnabled = true;
        public bool PunktnummerEnabled
        {
            get { return _PunktnummerEnabled; }
            set
            {
                if (_PunktnummerEnabled != value)
                {
                    _PunktnummerEnabled = value;
                    NotifyPropertyChanged("PunktnummerEnabled");
                }
            }
        }

        /// <summary>
        /// Using Hidden rather than Collapsed keeps the panel's layout space while it is not shown.
        /// </summary>
        private Visibility _UC_VersatzVisible = Visibility.Hidden;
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

        private Visibility _UC_MeterstabVisible = Visibility.Hidden;
        public Visibility UC_MeterstabVisible
        {
            get { return _UC_MeterstabVisible; }
            set
            {
                if (_UC_MeterstabVisible != value)
                {
                    _UC_MeterstabVisible = value;
                    NotifyPropertyChanged("UC_MeterstabVisible");
                }
            }
        }

        #endregion Visibility

        #endregion Properties

        #region Commands

        /// <summary>
        /// Each read of a command property builds a new relay command around its handler, and the
        /// command parameter is ignored.
        /// </summary>
        public ICommand ESC_Command
        {
            get
            {
                return new BrilaZa_RelayCommand((param) => ESC_Execute());
            }
        }

        public ICommand Undo_Command
        {
            get
            {
                return new BrilaZa_RelayCommand((param) => Undo_Execute());
            }
        }

        public ICommand Beschreibung_Command
        {
            get
            {
                return new BrilaZa_RelayCommand((param) => Beschreibung_Execute());
            }
        }

        public ICommand Punktnummer_Command
        {
            get
            {
                return new BrilaZa_RelayCommand((param) => Punktnummer_Execute());
            }
        }

        public ICommand Code_Command
        {
            get
            {
                return new BrilaZa_RelayCommand((param) => Code_Execute());
            }
        }

        public ICommand Layer_Command
        {
            get
            {
                return new BrilaZa_RelayCommand((param) => Layer_Execute());
            }
        }

        public ICommand DgmAufnehmen_Command
        {
            get
            {
                return new BrilaZa_RelayCommand((param) => DgmAufnehmen_Execute());
            }
        }

        public ICommand Zurueck_Command
        {
            get
            {
                return new BrilaZa_RelayCommand((param) => Zurueck_Execute());
            }
        }
        
        #endregion Commands

        #region Constructor

        public BrilaZa_Menue_Punkt_Model()
        {
            // This lets Viewmodel_MenuePoint and this be used interchangeably throughout the
            // class.
            Viewmodel_MenuePoint = this;
            // The labels start as automatic number and no description.
            InitTranslation();
        }
        

        #endregion Constructor

        #region Functions
        #region Buttons

        private void ESC_Execute()
        {
            m_clParentPage.Command_ActionCancel();
        }

        private void Undo_Execute()
        {
            m_clParentPage.Command_Undo();
        }

        private void Beschreibung_Execute()
        {
            // If the button is inactive, this asks for a description; if it is active, it clears
            // the description.
            if (m_clParent.btn_Beschreibung_neu.GetIsActive() == false)
            {
                TextBox tbCurrentText = new TextBox();
                // The on-screen keyboard starts from the last description entered, so that text
                // can be reused or edited.
                tbCurrentText.Text = m_clParentPage.m_csLastPointDescription;

                using (TastaturAlpha clKeyboard = new TastaturAlpha(tbCurrentText, CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                {
                    clKeyboard.ShowDialog();

                    // Only a confirmed, non-blank text sets the label and activates the button; a
                    // cancel or a blank text leaves both unchanged.
                    if (clKeyboard.DialogResult == DialogResult.OK)
                    {
                        if (!string.IsNullOrWhiteSpace(tbCurrentText.Text))
                        {
                            lbl_Beschreibung = tbCurrentText.Text;
                            m_clParent.btn_Beschreibung_neu.SetIsActive(true);
                        }
                    }
                }
                // This runs for every dialog result, including cancel, and writes the text box
                // content as it currently stands.
                m_clParentPage.m_obmenoPointManager.DescriptionText = tbCurrentText.Text;
                m_clParentPage.m_csLastPointDescription = tbCurrentText.Text;
            }
            else
            {
                lbl_Beschreibung = Txt_Keine;
                // Switching off sets the no-description flag on the regular point manager only.
                m_clParentPage.m_obmenoPointManager.DoNoDescription = true;
                m_clParent.btn_Beschreibung_neu.SetIsActive(false);
            }
        }

        private void Punktnummer_Execute()
        {
            if (m_clParent.btn_Punktnummer_neu.GetIsActive() == false)
            {
                // If the button is inactive, this asks for a fixed point name and number; if it is
                // active, numbering goes back to automatic.
                Window_Arbeiten_Punktnummer dlg = new Window_Arbeiten_Punktnummer(m_clParentPage);
                dlg.ShowDialog();

                //Ausgabe PunktName und PunktNr
                if (dlg.DialogResult.GetValueOrDefault())
                {
                    // A confirmed dialog writes the same name and index to both point managers and
                    // turns off automatic numbering, so the choice applies whichever manager the
                    // current mode uses.
                    m_clParentPage.m_obmenoPointManager.PointName = dlg.PunktName;
                    m_clParentPage.m_obmenoPointManager.PunktNo = dlg.PunktIndex;
                    m_clParentPage.m_obmenoPointManager.PunktNo_Auto = false;
                    m_clParentPage.m_obmenoPointManager_FixPoints.PointName = dlg.PunktName;
                    m_clParentPage.m_obmenoPointManager_FixPoints.PunktNo = dlg.PunktIndex;
                    m_clParentPage.m_obmenoPointManager_FixPoints.PunktNo_Auto = false;

                    // The label shows the next-number preview only when a name was set, taken from
                    // the fixed-points manager under precision measurement and from the regular
                    // manager otherwise.
                    if (!string.IsNullOrWhiteSpace(m_clParentPage.m_obmenoPointManager.PointName))
                    {
                        if (m_clParentPage.m_eMeasurementMode == eMeasurementMode.Punkt_Präzisionsmessung)
                            lbl_Punktnummer = m_clParentPage.m_obmenoPointManager_FixPoints.PreviewOfNextPointNo;
                        else
                            lbl_Punktnummer = m_clParentPage.m_obmenoPointManager.PreviewOfNextPointNo;
                    }

                    m_clParent.btn_Punktnummer_neu.SetIsActive(true);
                }
                else
                {
                    // A cancelled dialog leaves the button off and restores automatic numbering on
                    // both managers; the label is not changed.
                    m_clParentPage.m_obmenoPointManager.PunktNo_Auto = true;
                    m_clParentPage.m_obmenoPointManager_FixPoints.PunktNo_Auto = true;
                }
            }
            else
            {
                lbl_Punktnummer = Txt_Auto;
                m_clParent.btn_Punktnummer_neu.SetIsActive(false);
                m_clParentPage.m_obmenoPointManager.PunktNo_Auto = true;
                m_clParentPage.m_obmenoPointManager_FixPoints.PunktNo_Auto = true;
            }
        }

        private void Code_Execute()
        {
            // If the button is inactive, a code is picked in a dialog, and a blank result changes
            // nothing. If it is active, the code reverts to the selected symbol's code, which
            // requires a symbol to have been picked.
            if (m_clParent.btn_Code.GetIsActive() == false)
            {
                BrilaZa_Dialog_Code dlg = new BrilaZa_Dialog_Code(m_clParentPage, true);
                dlg.ShowInTaskbar = true;
                dlg.ShowDialog();

                if (!string.IsNullOrWhiteSpace(dlg.m_csSelectedCode))
                {
                    Set_Code(dlg.m_csSelectedCode);
                }
            }
            else
            {
                //Code zurücksetzen
                Set_Code(m_clSelectedSymbol.Code);
            }
        }

        private void Layer_Execute()
        {
            if (m_clParent.btn_Layer_neu.GetIsActive() == false)
            {
                // If the button is inactive, the page opens its layer selection for the point
                // menu; this method does not set the layer itself.
                m_clParentPage.Command_LayerSelection(BrilaZa_Arbeiten_Model.eMenu.Point);
            }
            else
            {
                // If the button is active, the layer reverts to the selected symbol's layer name.
                Set_Layer(m_clSelectedSymbol.Layername);
            }
        }

        private void DgmAufnehmen_Execute()
        {
            // The button's selected state is set to the bool that the page command returns.
            m_clParent.btn_DgmNeu_neu.SetIsSelected(m_clParentPage.Command_In_DGM_aufnehmen());
        }

        private void Zurueck_Execute()
        {
            // Leaving the menu is refused while a measurement is running.
            if (m_clParent.Messung_aktiv()) return;
            // The default view is restored and the extended controls are unlocked before
            // navigating back.
            ResetForSelectionchanged();
            Viewmodel_MenuePoint.erweiterte_funktionen_abwaehlen();
            Viewmodel_MenuePoint.m_clParentPage.Navigate_Menu();
        }

        #endregion Buttons

        #region Functions

        public void Set_Code(string ToDrawCode)
        {
            // This requires m_clToDrawSymbol to be set, meaning a symbol has already been picked.
            m_clToDrawSymbol.Code = ToDrawCode;
            lbl_Code = ToDrawCode;

            // Code-Button aktiv wenn angezeigter Code vom Symbolcode abweicht
            if (m_clSelectedSymbol != null)
            {
                // For example, with symbol code "A", Set_Code("B") activates the button and
                // Set_Code("A") deactivates it. Without a selected symbol the button keeps its
                // current state.
                m_clParent.btn_Code.SetIsActive(lbl_Code != m_clSelectedSymbol.Code);
            }
        }

        public void Set_Layer(string ToDrawLayer)
        {
            m_clToDrawSymbol.Layername = ToDrawLayer;
            lbl_Layer = ToDrawLayer;

            // Layer-Button aktiv wenn angezeigter Layer vom Symbollayer abweicht
            if (m_clSelectedSymbol != null)
            {
                // Same rule as for the code, but compared against the symbol's layer name.
                m_clParent.btn_Layer_neu.SetIsActive(lbl_Layer != m_clSelectedSymbol.Layername);
            }
        }

        private void InitTranslation()
        {
            // The labels are set through their properties so that bindings receive the initial
            // texts.
            lbl_Punktnummer = Txt_Auto;
            lbl_Beschreibung = Txt_Keine;
        }

        public void enableAllElements(bool enable)
        {
            // This covers only the enabled flags; visibility and the point picker are left
            // unchanged.
            DGMNeuEnabled = enable;
            ComboboxMessmodeEnabled = enable;
            PunktnummerEnabled = enable;
            BeschreibungEnabled = enable;
            CodeEnabled = enable;
            LayerEnabled = enable;
        }

        public void erweiterte_funktionen_abwaehlen()
        {
            // Unlocking the extended controls here also turns the page's cancel function off; the
            // measure button then turns red.
            m_clParentPage.ClearAnweisung();
            ErweiterteButtons_Enable(true);
            m_clParentPage.SetMessureBTNState(eMessButtonState.Red);
        }

        public void ErweiterteButtons_Enable(bool Status)
        {
            ComboboxMessmodeEnabled = Status;
            // Locking (false) marks a measurement as active and turns the page's cancel function
            // on; unlocking (true) reverses both.
            m_bMessungAktiv = !Status;
            if (Status == false)
                m_clParentPage.Set_Cancel_On();
            else
                m_clParentPage.Set_Cancel_Off();
        }

        /// <summary>
        /// Resets number, description, code and layer to their automatic defaults. Both point
        /// managers are switched back to automatic numbering.
        /// </summary>
        public void SetToDefault()
        {
            //Pkt.Nr
            lbl_Punktnummer = Txt_Auto;
            // Both managers are reset because a number override is always written to both.
            m_clParentPage.m_obmenoPointManager.PunktNo_Auto = true;
            m_clParentPage.m_obmenoPointManager_FixPoints.PunktNo_Auto = true;
            this.m_clParent.btn_Punktnummer_neu.SetIsActive(false);

            //Beschreibung
            lbl_Beschreibung = Txt_Keine;
            // The description flag is set only on the regular point manager.
            m_clParentPage.m_obmenoPointManager.DoNoDescription = true;
            this.m_clParent.btn_Beschreibung_neu.SetIsActive(false);

            //Code
            lbl_Code = Txt_AutoAusSymbol;
            // Only the label and button are reset here; the code and layer stored in
            // m_clToDrawSymbol stay as they are until the next Set_Code or Set_Layer call.
            this.m_clParent.btn_Code.SetIsActive(false);

            //Layer
            lbl_Layer = Txt_NDef;
            // Layer assignment falls back to the regular point manager's automatic mode.
            m_clParentPage.m_obmenoPointManager.DoAutoLayer = true;
            this.m_clParent.btn_Layer_neu.SetIsActive(false);
        }

        public void PointSymbolSelection(CL_obmenoPointSymbol obmenoPointSymbol)
        {
            // A picked symbol enables measuring: the instruction is cleared, the measure button
            // turns green and all controls are enabled.
            m_clParentPage.ClearAnweisung();

            m_clParentPage.SetMessureBTNState(eMessButtonState.Green);

            enableAllElements(true);

            //Update der Elemente mit der Selektion
            m_clSelectedSymbol = obmenoPointSymbol.Clone();
            // Each field gets its own Clone() result: the first stays the reference for
            // comparisons, and the second takes the overrides.
            m_clToDrawSymbol = obmenoPointSymbol.Clone();

            // An active override survives a symbol change and is applied to the new symbol.
            // Set_Code then compares again, so an override of "B" on a new symbol whose code is
            // "B" leaves the button inactive.
            if (this.m_clParent.btn_Code.GetIsActive())
                Set_Code(lbl_Code);
            else
                Set_Code(m_clSelectedSymbol.Code);

            // A layer override is carried over in the same way.
            if (this.m_clParent.btn_Layer_neu.GetIsActive())
                Set_Layer(lbl_Layer);
            else
                Set_Layer(m_clSelectedSymbol.Layername);
        }

        public void VisibleChanged(bool NewValue)
        {

            // Hiding unsubscribes from symbol picks and showing subscribes again, so each
            // hide/show pair leaves a single subscription.
            if (NewValue == false)
            {
                m_clPointSelection.PointSymbolAuswahl -= PointSymbolSelection;
            }
            else
            {
                //Delegats funktionen neu belegen
                if (m_clPointSelection == null)
                    this.m_clPointSelection = new PointSelection(CL_OBMENO_Pilot_Global.m_clPointSymbols, eProgramm.Navi);

                m_clPointSelection.PointSymbolAuswahl += PointSymbolSelection;

                // The picker page is shown inside the menu's frame.
                m_clParent.frame_SymbolSelection.Navigate(m_clPointSelection);

                m_clParentPage.Command_Load_MeasuringTime(false);

                // With no symbol picked yet, the measure button is hidden, the user is asked to
                // pick a symbol, and the controls stay disabled until PointSymbolSelection enables
                // them.
                if (m_clToDrawSymbol == null)
                {
                    m_clParentPage.SetMessureBTNState(eMessButtonState.NotVisible);
                }

                // in DGM aufnehmen aus Instanzvariable holen
                m_clParent.btn_DgmNeu_neu.SetIsSelected(m_clParentPage.m_bDGMaufnahme);

                if (m_clToDrawSymbol == null)
                {
                    m_clParentPage.SetAnweisung(Txt_SymbolAuswaehlen);
                    this.enableAllElements(false);
                }
            }
        }

        internal void Combobox_Messmode_SelectionChanged(eMeasurementMode selected)
        {
            // The view is reset before the new mode is stored, so panels, hidden fields and
            // instructions left by the previous mode are cleared.
            ResetForSelectionchanged();

            m_clParentPage.m_eMeasurementMode = selected;

            // Modes without a case here only get the reset and have their mode stored.
            switch (selected)
            {
                // Meterstab and Versatz show their own input panel before the page starts the
                // mode.
                case eMeasurementMode.Punkt_Meterstab:
                    //Combobox Menü
                    Meterstab_Selected();
                    //Menü -> Meterstab
                    m_clParentPage.StartExtendedFunctions(eMeasurementMode.Punkt_Meterstab);
                    break;
                case eMeasurementMode.Punkt_Einfluchten:
                    //Combobox Menü
                    m_clParentPage.StartExtendedFunctions(eMeasurementMode.Punkt_Einfluchten);
                    break;
                case eMeasurementMode.Punkt_Versatz:
                    //Combobox Menü
                    Versatz_Selected();
                    //Menü -> Versatz
                    m_clParentPage.StartExtendedFunctions(eMeasurementMode.Punkt_Versatz);
                    break;
                // Höhe/Lage and Radienmittelpunkt show the instruction for their first step after
                // the mode starts.
                case eMeasurementMode.Punkt_HoeheLage:
                    //Combobox Menü
                    m_clParentPage.StartExtendedFunctions(eMeasurementMode.Punkt_HoeheLage);
                    //Info
                    m_clParentPage.SetAnweisung(Txt_LageMessen);
                    break;
                case eMeasurementMode.Punkt_RadienMittelpunkt:
                    //Combobox Menü
                    m_clParentPage.StartExtendedFunctions(eMeasurementMode.Punkt_RadienMittelpunkt);
                    //Info
                    m_clParentPage.SetAnweisung(Txt_PunkteMessen);
                    break;
                case eMeasurementMode.Punkt_Präzisionsmessung:
                    // Precision measurement hides the description, code, layer and symbol picker;
                    // the next reset shows them again.
                    Viewmodel_MenuePoint.BeschreibungVisibility = Visibility.Hidden;
                    Viewmodel_MenuePoint.CodeVisibility = Visibility.Hidden;
                    Viewmodel_MenuePoint.LayerVisibility = Visibility.Hidden;
                    Viewmodel_MenuePoint.UC_SymbolSelection = Visibility.Hidden;
                    m_clParentPage.PrecisionMeasurement_Selected();
                    m_clParentPage.StartExtendedFunctions(eMeasurementMode.Punkt_Präzisionsmessung);
                    break;
            }
        }

        private void ResetForSelectionchanged()
        {
            Viewmodel_MenuePoint.BeschreibungVisibility = Visibility.Visible;
            Viewmodel_MenuePoint.CodeVisibility = Visibility.Visible;
            Viewmodel_MenuePoint.LayerVisibility = Visibility.Visible;
            this.UC_SymbolSelection = Visibility.Visible;
            this.UC_VersatzVisible = Visibility.Hidden;
            this.UC_MeterstabVisible = Visibility.Hidden;
            m_clParentPage.Set_TiltButton(true);
            m_clParentPage.ClearAnweisung();
            // This needs m_clPointSelection, which is only created on the first call to
            // VisibleChanged(true).
            Viewmodel_MenuePoint.m_clPointSelection.IsEnabled = true;
            m_clParentPage.SetMessureBTNState(eMessButtonState.Green);

            // The measuring-time setting is reloaded with false, the same way as on each show.
            m_clParentPage.Command_Load_MeasuringTime(false);

        }

        private void Versatz_Selected()
        {
            // The panel stays visible until the next ResetForSelectionchanged call hides it.
            UC_VersatzVisible = Visibility.Visible;
        }

        private void Meterstab_Selected()
        {
            UC_MeterstabVisible = Visibility.Visible;
        }

        #endregion Functions
        #endregion Functions




    }
}
