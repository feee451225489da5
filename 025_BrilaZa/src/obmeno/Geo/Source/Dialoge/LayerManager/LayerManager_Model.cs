/*
 * Backs a WPF layer-picker panel for a VectorDraw document. Init fills Layers from the document's
 * layers, leaving out internal ones, and the bound commands let the user show, hide, freeze or
 * thaw all layers at once, switch hatches, create a layer, and confirm or cancel. On OK or Back
 * the model reads ParentPage's active menu to decide which menu gets the chosen layer name and
 * where the frame navigates. Init must run before any command that touches the document, and
 * ParentPage must be set before OK or Back. Two static helpers write every layer's on, frozen and
 * lock flags to a file and restore them, saving again after a restore.
 */
using BrilaZa;
using BrilaZa.Source;
using obmeno.Plan;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace obmeno.Geo.Source.Dialoge.LayerManager
{
    public class LayerManager_Model : BrilaZa_ViewmodelBase
    {
        /// <summary>
        /// Set only by Init; OnHatches and OnNewLayer use it, so Init has to run before those
        /// commands fire.
        /// </summary>
        private vdDocument m_vdDokument = null;

        /// <summary>
        /// The one list instance the view binds to; Init and OnNewLayer add to it and it is never
        /// replaced, so the binding stays valid.
        /// </summary>
        private ObservableCollection<LayerInfo_Model> _Layers = new ObservableCollection<LayerInfo_Model>();
        private LayerInfo_Model _SelectedLayer;
        /// <summary>
        /// The Visible, Freeze and LockOn commands hand their command parameter on as a layer name
        /// through ToString; all other commands ignore the parameter.
        /// </summary>
        public ICommand VisibleCommand
        {
            get { return new BrilaZa_RelayCommand(param => OnVisible(param.ToString())); }
        }
        public ICommand FreezeCommand
        {
            get { return new BrilaZa_RelayCommand(param => OnFreeze(param.ToString())); }
        }
        public ICommand LockOnCommand
        {
            get { return new BrilaZa_RelayCommand(param => OnLockOn(param.ToString())); }
        }
        public ICommand HatchesCommand
        {
            get { return new BrilaZa_RelayCommand(param => OnHatches()); }
        }
        public ICommand AllVisibleCommand
        {
            get { return new BrilaZa_RelayCommand(param => OnAllVisible()); }
        }
        public ICommand AllFreezeCommand
        {
            get { return new BrilaZa_RelayCommand(param => OnAllFrozen()); }
        }
        public ICommand OKCommand
        {
            get { return new BrilaZa_RelayCommand(param => OnOk()); }
        }
        public ICommand NewLayerCommand
        {
            get { return new BrilaZa_RelayCommand(param => OnNewLayer()); }
        }
        public ICommand Zurueck_Command
        {
            get { return new BrilaZa_RelayCommand(param => OnBack()); }
        }
        public ICommand Expand
        {
            get { return new BrilaZa_RelayCommand(param => Resize()); }
        }
        public void Init(vdDocument _vdDokument)
        {
            m_vdDokument = _vdDokument;
            //****** PointDialog-Layerliste *****************************************
            foreach (vdLayer L in m_vdDokument.Layers)
            {
                // Skips every name that begins with "OBMENO-", which also covers m_csLayerAktiv,
                // and the layer named "0", so these internal layers never appear in the picker.
                if (L.Name.StartsWith("OBMENO-") == true || L.Name == "0") continue;
                if (L.Deleted) continue;
                LayerInfo_Model clLayerInfo = new LayerInfo_Model(L);
                Layers.Add(clLayerInfo);
            }
            // Orders the list by Name once, at load time.
            Layers.Sort(o => o.Name);
            // The column width depends on the layer count, so it is computed only after the list
            // is filled.
            ListView_Name_Width = Get_ListView_Name_Width();
            //**********************************************************************
        }
        /// <summary>
        /// Room taken from the name column when the list is long enough to show a vertical
        /// scrollbar.
        /// </summary>
        private double _ListView_Scrollbar_Width = 45;
        /// <summary>
        /// With 14 or more layers the name column shrinks by the scrollbar width, 190 - 45 = 145;
        /// with 13 or fewer it keeps the full 190.
        /// </summary>
        private double Get_ListView_Name_Width()
        {
            if (Layers.Count > 13)
                return _ListView_Name_Width_Default - _ListView_Scrollbar_Width;
            else
                return _ListView_Name_Width_Default;
        }
        /// <summary>
        /// Width the name column returns to whenever Resize runs in the expanded state.
        /// </summary>
        private double _ListView_Name_Width_Default = 190;
        private double _ListView_Name_Width = 190;
        public double ListView_Name_Width
        {
            get
            {
                return _ListView_Name_Width;
            }
            set
            {
                if (value != _ListView_Name_Width)
                {
                    _ListView_Name_Width = value;
                    NotifyPropertyChanged("ListView_Name_Width");
                }
            }
        }

        private string _Txt_Layer = "Layer";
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
                    NotifyPropertyChanged("Txt_Layer");
                }
            }
        }

        private string _Txt_Ok = "OK";
        public string Txt_Ok
        {
            get
            {
                return _Txt_Ok;
            }
            set
            {
                if (value != _Txt_Ok)
                {
                    _Txt_Ok = value;
                    NotifyPropertyChanged("Txt_Ok");
                }
            }
        }

        private bool _Ok_IsEnabled = false;
        public bool Ok_IsEnabled
        {
            get
            {
                return _Ok_IsEnabled;
            }
            set
            {
                if (value != _Ok_IsEnabled)
                {
                    _Ok_IsEnabled = value;
                    NotifyPropertyChanged("Ok_IsEnabled");
                }
            }
        }

        private string _Txt_NewLayer = "Neuer Layer";
        public string Txt_NewLayer
        {
            get
            {
                return _Txt_NewLayer;
            }
            set
            {
                if (value != _Txt_NewLayer)
                {
                    _Txt_NewLayer = value;
                    NotifyPropertyChanged("Txt_NewLayer");
                }
            }
        }

        private string _HeaderName = "Name";
        public string HeaderName
        {
            get
            {
                return _HeaderName;
            }
            set
            {
                if (value != _HeaderName)
                {
                    _HeaderName = value;
                    NotifyPropertyChanged("HeaderName");
                }
            }
        }

        private string _HeaderON = "On";
        public string HeaderON
        {
            get
            {
                return _HeaderON;
            }
            set
            {
                if (value != _HeaderON)
                {
                    _HeaderON = value;
                    NotifyPropertyChanged("HeaderON");
                }
            }
        }

        private string _HeaderFreeze = "Freeze";
        public string HeaderFreeze
        {
            get
            {
                return _HeaderFreeze;
            }
            set
            {
                if (value != _HeaderFreeze)
                {
                    _HeaderFreeze = value;
                    NotifyPropertyChanged("HeaderFreeze");
                }
            }
        }

        private string _HeaderLock = "Lock";
        public string HeaderLock
        {
            get
            {
                return _HeaderLock;
            }
            set
            {
                if (value != _HeaderLock)
                {
                    _HeaderLock = value;
                    NotifyPropertyChanged("HeaderLock");
                }
            }
        }
        public ObservableCollection<LayerInfo_Model> Layers
        {
            get { return _Layers; }
        }

        public LayerInfo_Model SelectedLayer
        {
            get { return _SelectedLayer; }
            set
            {
                if (value != _SelectedLayer)
                {
                    _SelectedLayer = value;
                    // Any change of selection, including a change to null, turns the OK button on;
                    // nothing in this class turns it off again.
                    Ok_IsEnabled = true;
                    NotifyPropertyChanged("SelectedLayer");
                }
            }
        }


        /// <summary>
        /// Name of the layer Load_LayerStates always makes the document's active layer; because it
        /// starts with "OBMENO-", Init keeps it out of the list.
        /// </summary>
        public static string m_csLayerAktiv = "OBMENO-ActiveLayer";

        /// <summary>
        /// Panel width restored by Resize when IsExpand is true.
        /// </summary>
        private double _Control_Width_Default = 310;
        private double _Control_Width = 310;
        [System.ComponentModel.TypeConverter(typeof(LengthConverter))]
        [System.Windows.Localizability(System.Windows.LocalizationCategory.None, Readability = System.Windows.Readability.Unreadable)]
        public double Control_Width
        {
            get
            {
                return _Control_Width;
            }
            set
            {
                if (value != _Control_Width)
                {
                    _Control_Width = value;
                    NotifyPropertyChanged("Control_Width");
                }
            }
        }
        /// <summary>
        /// Read by Resize: true restores the default widths, false fits the name column to the
        /// longest layer name.
        /// </summary>
        private bool _IsExpand = true;
        public bool IsExpand
        {
            get
            {
                return _IsExpand;
            }
            set
            {
                if (value != _IsExpand)
                {
                    _IsExpand = value;
                    NotifyPropertyChanged("IsExpand");
                }
            }
        }
        /// <summary>
        /// Bound flag only; the drawing changes when HatchesCommand runs OnHatches, which reads the
        /// current value.
        /// </summary>
        private bool _HatchesOn = false;
        public bool HatchesOn
        {
            get
            {
                return _HatchesOn;
            }
            set
            {
                if (value != _HatchesOn)
                {
                    _HatchesOn = value;
                    NotifyPropertyChanged("HatchesOn");
                }
            }
        }
        /// <summary>
        /// When the value actually changes, it is pushed to every listed layer, those flagged Aktiv
        /// included.
        /// </summary>
        private bool _AllOn = true;
        public bool AllOn
        {
            get
            {
                return _AllOn;
            }
            set
            {
                if (value != _AllOn)
                {
                    _AllOn = value;
                    NotifyPropertyChanged("AllOn");

                    foreach (var x in Layers)
                    {
                        x.On = _AllOn;
                    }
                }
            }
        }
        /// <summary>
        /// Same pattern as AllOn: a real change is copied to the Frozen flag of every listed layer.
        /// </summary>
        private bool _AllFrozen = false;
        public bool AllFrozen
        {
            get
            {
                return _AllFrozen;
            }
            set
            {
                if (value != _AllFrozen)
                {
                    _AllFrozen = value;
                    NotifyPropertyChanged("AllFrozen");

                    foreach (var x in Layers)
                    {
                        x.Frozen = _AllFrozen;
                    }
                }
            }
        }
        // Hatches on|off
        private void OnHatches()
        {
            // Passes the current HatchesOn value to the shared helper, then redraws so the change
            // shows at once.
            MideZo.Utilities.VdTools.SetVisibilityOfAllHatches(m_vdDokument, HatchesOn);
            m_vdDokument.Redraw(false);
        }
        //****AllVisible******************************************************************
        private void OnAllVisible()
        {
            foreach (LayerInfo_Model L in Layers)
            {
                // Layers flagged Aktiv keep their current visibility; every other layer takes the
                // AllOn value.
                if (L.Aktiv == true) continue;
                L.On = AllOn;
            }
        }
        //****AllFreeze******************************************************************
        private void OnAllFrozen()
        {
            foreach (LayerInfo_Model L in Layers)
            {
                // As in OnAllVisible, layers flagged Aktiv are left as they are.
                if (L.Aktiv == true) continue;
                L.Frozen = AllFrozen;
            }
        }
        //****AllLock********************************************************************
        private void OnAllLock()
        {
        }
        //******on/off********************************************************************
        private void OnVisible(string layerName)
        {

        }
        //******Frozen/Thawed**************************************************************
        private void OnFreeze(string layerName)
        {

        }
        //******Lock/Unlock**************************************************************
        private void OnLockOn(string layerName)
        {

        }
        //*****OK-Button******************************************************************
        private void OnOk()
        {
            // The menu that opened this panel is identified by AktivMenu; the chosen name goes to
            // that menu, and for any menu other than Point, Line or Editor nothing happens.
            if (ParentPage.viewmodel.AktivMenu == BrilaZa_Arbeiten_Model.eMenu.Point)
            {
                ParentPage.m_clPunktMenu.Viewmodel.Set_Layer(SelectedLayer.Name);
                ParentPage.frame_menue.Navigate(ParentPage.m_clPunktMenu);
            }

            else if (ParentPage.viewmodel.AktivMenu == BrilaZa_Arbeiten_Model.eMenu.Line)
            {
                ParentPage.m_clLinieMenu.Viewmodel.Set_Layer(SelectedLayer.Name);
                ParentPage.frame_menue.Navigate(ParentPage.m_clLinieMenu);
            }

            else if (ParentPage.viewmodel.AktivMenu == BrilaZa_Arbeiten_Model.eMenu.Editor)
            {
                ParentPage.m_clEditor.Set_Layer(SelectedLayer.Name);
                // The editor is left by stepping back in the frame's history instead of navigating
                // to a page, and AktivMenu is reset to Main afterwards.
                ParentPage.frame_menue.NavigationService.GoBack();
                ParentPage.viewmodel.AktivMenu = BrilaZa_Arbeiten_Model.eMenu.Main;
            }
        }

        private void OnBack()
        {
            // Point and Line menus are simply shown again, and their layer setting is not touched.
            if (ParentPage.viewmodel.AktivMenu == BrilaZa_Arbeiten_Model.eMenu.Point)
                ParentPage.frame_menue.Navigate(ParentPage.m_clPunktMenu);

            else if (ParentPage.viewmodel.AktivMenu == BrilaZa_Arbeiten_Model.eMenu.Line)
                ParentPage.frame_menue.Navigate(ParentPage.m_clLinieMenu);

            else if (ParentPage.viewmodel.AktivMenu == BrilaZa_Arbeiten_Model.eMenu.Editor)
            {
                // Cancelling from the editor passes null, so the editor is told no layer was
                // chosen before the frame steps back.
                ParentPage.m_clEditor.Set_Layer(null);
                ParentPage.frame_menue.NavigationService.GoBack();
                ParentPage.viewmodel.AktivMenu = BrilaZa_Arbeiten_Model.eMenu.Main;
            }
        }
        //*****Neuer Layer******************************************************************
        private void OnNewLayer()
        {
            // A Windows Forms TextBox is the target of the on-screen keyboard dialog, and its Text
            // is read as the new name once the dialog closes with OK.
            System.Windows.Forms.TextBox tb = new System.Windows.Forms.TextBox();
            tb.Text = "";

            // The keyboard layout follows the country code from the user configuration; the using
            // block disposes the dialog after use.
            using (var clTastatur = new EvraRio.TastaturAlpha(tb, CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
            {
                clTastatur.ShowDialog();
                if (clTastatur.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    string LayerName = tb.Text;

                    // The name is compared by exact, case-sensitive equality with the names
                    // already in Layers; a new layer is created only when no entry matches.
                    if (Layers.Any(i => i.Name == LayerName) == false)
                    {
                        vdLayer Layer = new vdLayer();
                        Layer.Name = LayerName;
                        // The layer is added both to the document, so it can be drawn on, and to
                        // the bound list, where it is appended at the end without sorting again.
                        m_vdDokument.Layers.Add(Layer);
                        Layers.Add(new LayerInfo_Model(Layer));
                    }

                    // Whether the name was new or already present, its entry is selected, and
                    // through the SelectedLayer setter this also enables OK.
                    var x = Layers.First(i => i.Name == LayerName);
                    SelectedLayer = x;
                }
            }
        }

        /// <summary>
        /// Host page whose viewmodel, frame and menus OnOk and OnBack use; it has to be assigned
        /// before either command runs.
        /// </summary>
        public BrilaZa_Arbeiten ParentPage { get; set; }

        private void Resize()
        {
            // Expanded state: the name column goes back to its count-based width and the panel to
            // 310.
            if (IsExpand)
            {
                ListView_Name_Width = Get_ListView_Name_Width();
                Control_Width = _Control_Width_Default;
                return;
            }
            // Collapsed state: the name column is sized to the longest layer name at 10 units per
            // character.
            int Len = 0;
            foreach (var Layer in Layers)
            {
                if (Len < Layer.Name.Length)
                    Len = Layer.Name.Length;
            }
            // Example: a longest name of 12 characters gives 120; with 15 or more layers the panel
            // becomes 120 + 115 + 45 = 280, otherwise 120 + 120 = 240.
            ListView_Name_Width = Len * 10;
            if (Layers.Count > 14)
                Control_Width = ListView_Name_Width + 115 + _ListView_Scrollbar_Width;
            else
                Control_Width = ListView_Name_Width + 120;
        }

        /// <summary>
        /// Records the name, lock, frozen and on flags of every layer in the document, internal
        /// ones included, and writes them to the given path.
        /// </summary>
        public static void Save_LayerStates(string _Path, vdDocument _Document)
        {
            CL_gV_LayerSettings x = new CL_gV_LayerSettings();
            foreach (vdLayer Layer in _Document.Layers)
            {
                // The constructor takes the flags in the order name, lock, frozen, on, which
                // differs from the order of the vdLayer properties read below.
                x.Add(new CL_gV_LayerState(Layer.Name, Layer.Lock, Layer.Frozen, Layer.On));
            }
            x.Serialize(_Path);
        }

        public static void Load_LayerStates(string _Path, vdDocument _Document)
        {
            CL_gV_LayerSettings clDocumentLayerStates = new CL_gV_LayerSettings();
            // Reads the stored states from the path and applies them by layer name; the file is
            // written again at the end.
            clDocumentLayerStates.Deserialize(_Path);

            foreach (CL_gV_LayerState layerState in clDocumentLayerStates)
            {
                // Each stored state is matched to a document layer by name.
                vdLayer Layer = _Document.Layers.FindName(layerState.LayerName);
                if (Layer == null)
                {
                    vdLayer L = new vdLayer();
                    L.Name = layerState.LayerName;
                    // For a name missing from the document, a layer object is built; names
                    // starting with "OBMENO-Maschine" are forced on, thawed and unlocked, and all
                    // other names take the stored flags.
                    if (L.Name.StartsWith("OBMENO-Maschine"))
                    {
                        L.On = true;
                        L.Frozen = false;
                        L.Lock = false;
                    }
                    else
                    {
                        L.On = layerState.On;
                        L.Frozen = layerState.Frozen;
                        L.Lock = layerState.Locked;
                    }
                }
                else
                {
                    try
                    {
                        // Layer "0" keeps its current flags. Any exception raised while setting
                        // another layer's flags is caught and ignored, and the loop goes on with
                        // the next stored state.
                        if (Layer.Name != "0")
                        {
                            Layer.On = layerState.On;
                            Layer.Frozen = layerState.Frozen;
                            Layer.Lock = layerState.Locked;
                        }
                    }
                    catch { }
                }
            }

            // After the stored states are applied, the layer named m_csLayerAktiv is looked up, or
            // built if absent, and always set to on, thawed and unlocked.
            vdLayer activeLayer = _Document.Layers.FindName(m_csLayerAktiv);
            if (activeLayer == null)
            {
                activeLayer = new vdLayer();
                activeLayer.Name = m_csLayerAktiv;
            }
            activeLayer.On = true;
            activeLayer.Frozen = false;
            activeLayer.Lock = false;
            // It is added to the document's layers and made the document's active layer, whatever
            // its stored flags were.
            _Document.Layers.Add(activeLayer);
            _Document.ActiveLayer = activeLayer;

            // Saving again writes the document's current layers back to the same path, so the file
            // then also holds the active layer with on, thawed and unlocked flags.
            Save_LayerStates(_Path, _Document);
        }
    }
}
