/*
 * Drives a volume assistant that compares a planned and an actual terrain model (DGM) chosen by
 * name. Init wires the view model to a drawing document and a new VolumenAssistent working in the
 * global temp folder. Choosing either name resets the Created and Saved flags. CalculateVolumes
 * copies the chosen model files into a freshly emptied temp folder and asks the assistant for
 * area, excavation and embankment. Child views such as the ring editor go into SelectedViewModel
 * while the main panel is hidden, and they report back through CompletedEvent into ReceiveRing. OK
 * builds a PDF protocol, saves it and then raises CompletedEvent, and Unloaded removes the
 * assistant's layers from the drawing.
 */
using MideZo.Interfaces;
using OBMENO_Baugrube.Source;
using static BrilaZa.Source.Assistenten.Volumen;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Collections.ObjectModel;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using MideZo.Assistants;
using static BrilaZa.Source.Assistenten.BrilaZa_Assistenten_Utility;
using MideZo.Data;
using MideZo.Utilities;
using System.Drawing;
using Path = System.IO.Path;
using File = System.IO.File;
using Directory = System.IO.Directory;

namespace BrilaZa.Source.Assistenten
{
    public partial class BrilaZa_Assistenten_VolumenVM : BrilaZa_ViewmodelBase
    {
        /// <summary>
        /// Parent page whose mouse mode, menu and layer button this view model switches while the
        /// assistant is open.
        /// </summary>
        internal BrilaZa_Arbeiten m_clParentPage;
        /// <summary>
        /// Wraps the drawing document so that steps here can call Redraw after they change it.
        /// </summary>
        private IVdContainer _vdContainer;
        /// <summary>
        /// Holds the calculation state (models, ring, results, layers). It stays null until Init
        /// runs, which is why the result properties check it for null.
        /// </summary>
        public IVolumenAssistent _volumenAssistent;

        /// <summary>
        /// Holds the child view model shown in place of the main panel. The shown code adds one on
        /// ring definition and clears it in ReceiveRing and ReceiveSettings.
        /// </summary>
        public ObservableCollection<object> SelectedViewModel { get; } = new ObservableCollection<object>();
        private bool _mainPanelVisible = true;
        private bool _renderMode = false;
        private ObservableCollection<DGM> _allDGMs;
        private ObservableCollection<DGM> _allDGMsWithPath;
        private string _plannedName = null;
        private string _actualName = null;
        private int _SelectedTabIndex = 0;
        private bool _ringChecked;
        private bool _created;
        private bool _saved;

        #region CTOR

        public BrilaZa_Assistenten_VolumenVM()
        {

        }
        /// <summary>
        /// Init must run before any command or property that touches _volumenAssistent. AllDGMs is
        /// created before AllDGMsWithPath because the AllDGMsWithPath setter clears AllDGMs and
        /// refills it.
        /// </summary>
        public void Init(vdDocument document, BrilaZa_Arbeiten clParentPage)
        {
            m_clParentPage = clParentPage;
            _vdContainer = new IVdContainer();
            _vdContainer._vdDocument = document;
            var pathTemp = CL_OBMENO_Pilot_Global.Geo_FolderPath_Temp;
            _volumenAssistent = new VolumenAssistent(_vdContainer._vdDocument, pathTemp);
            AllDGMs = new ObservableCollection<DGM>();
            AllDGMsWithPath = new ObservableCollection<DGM>();
            _volumenAssistent.NameSide = CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Name;
            _volumenAssistent.NameCraft = CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Name;
        }
        #endregion
        #region Properties


        public bool MainPanelVisible
        {
            get { return _mainPanelVisible; }
            set
            {
                if (_mainPanelVisible != value)
                {
                    _mainPanelVisible = value;
                    NotifyPropertyChanged("MainPanelVisible");
                }
            }
        }

        public ObservableCollection<DGM> AllDGMs
        {
            get { return _allDGMs; }
            set
            {
                if (value != _allDGMs)
                {
                    _allDGMs = value;
                    NotifyPropertyChanged("AllDGMs");
                }
            }
        }

        /// <summary>
        /// Assigning a new list copies its items into AllDGMs, so both lists hold the same DGM
        /// objects. The setter raises no change notification for AllDGMsWithPath itself, and the
        /// file paths used by CalculateVolumes are looked up here.
        /// </summary>
        public ObservableCollection<DGM> AllDGMsWithPath
        {
            get { return _allDGMsWithPath; }
            set
            {
                if (value != _allDGMsWithPath)
                {
                    _allDGMsWithPath = value;
                    AllDGMs.Clear();
                    foreach (var item in AllDGMsWithPath)
                        AllDGMs.Add(item);
                }
            }
        }

        /// <summary>
        /// Assigning the current non-null name again deselects it. For example, with "A" selected,
        /// setting "A" recursively sets PlannedName to null, which runs the change hooks and
        /// notifications once. The outer call then sees null equal to null and does nothing more.
        /// </summary>
        public string PlannedName
        {
            get { return _plannedName; }
            set
            {
                // Compares against the property, not the field. The recursive assignment inside
                // therefore goes through the full change path.
                if(value != null && PlannedName == value)
                {
                    PlannedName = null;
                    value = null;
                }                
                if (_plannedName != value)
                {
                    OnPlannedNameChanging(_plannedName, value);
                    _plannedName = value;
                    NotifyPropertyChanged("PlannedName");
                    NotifyPropertyChanged("Area");
                    NotifyPropertyChanged("Excavation");
                    NotifyPropertyChanged("Embankment");
                    NotifyPropertyChanged("Selected");
                    // The Calc and DefineRing commands depend on Selected, so WPF is asked to
                    // re-query their CanExecute.
                    CommandManager.InvalidateRequerySuggested();
                    OnPlannedNameChanged(_plannedName);
                }
            }
        }

        /// <summary>
        /// Any model change invalidates an earlier protocol and save, so both flags go back to
        /// false. FreezeAllLayers(false) is called on the old planned model only when a name was
        /// set before.
        /// </summary>
        private void OnPlannedNameChanging(string oldValue, string value)
        {
            Created = false;
            Saved = false;
            if (!string.IsNullOrEmpty(oldValue))
                _volumenAssistent.PlannedDGM?.FreezeAllLayers(false);
        }

        /// <summary>
        /// Clears the assistant when planned and actual are equal, which includes both being null.
        /// It also clears when both are empty, for example "" and null.
        /// </summary>
        private void OnPlannedNameChanged(string value)
        {
            if (value == ActualName)
                _volumenAssistent.Clear();
            else if (string.IsNullOrEmpty(value) && string.IsNullOrEmpty(ActualName))
                _volumenAssistent.Clear();
        }

        /// <summary>
        /// Same change path as PlannedName, but selecting the same name again does not toggle it
        /// off.
        /// </summary>
        public string ActualName
        {
            get { return _actualName; }
            set
            {
                if (_actualName != value)
                {
                    OnActualNameChanging(_actualName, value);
                    _actualName = value;
                    NotifyPropertyChanged("ActualName");
                    NotifyPropertyChanged("Area");
                    NotifyPropertyChanged("Excavation");
                    NotifyPropertyChanged("Embankment");
                    NotifyPropertyChanged("Selected");
                    CommandManager.InvalidateRequerySuggested();
                    OnActualNameChanged(_actualName);
                }
            }
        }

        private void OnActualNameChanging(string oldValue, string value)
        {
            Created = false;
            Saved = false;
            if (!string.IsNullOrEmpty(oldValue))
                _volumenAssistent.ActualDGM?.FreezeAllLayers(false);
        }

        private void OnActualNameChanged(string value)
        {
            if (value == PlannedName)
                _volumenAssistent.Clear();
            else if (string.IsNullOrEmpty(value) && string.IsNullOrEmpty(PlannedName))
                _volumenAssistent.Clear();
        }

        public bool RingChecked
        {
            get { return _ringChecked; }
            set
            {
                if (_ringChecked != value)
                {
                    _ringChecked = value;
                    NotifyPropertyChanged("RingChecked");
                }
            }
        }

        public bool Created
        {
            get { return _created; }
            set
            {
                if (value != _created)
                {
                    _created = value;
                    NotifyPropertyChanged("Created");
                }
            }
        }

        public int SelectedTabIndex
        {
            get { return _SelectedTabIndex; }
            set
            {
                if (value != _SelectedTabIndex)
                {
                    _SelectedTabIndex = value;
                    NotifyPropertyChanged("SelectedTabIndex");
                }
            }
        }

        public bool Saved
        {
            get { return _saved; }
            set
            {
                if (value != _saved)
                {
                    _saved = value;
                    NotifyPropertyChanged("Saved");
                }
            }
        }

        /// <summary>
        /// Rounds to two decimals and appends the unit, for example 3.14159 gives "3.14m²". Before
        /// Init it shows "0.00m²".
        /// </summary>
        public string Area
        {
            get
            {
                return Math.Round((_volumenAssistent == null ? 0 : _volumenAssistent.Info.Area), 2).ToString("F2") + "m²";
            }
        }

        public string Excavation
        {
            get
            {
                return Math.Round((_volumenAssistent == null ? 0 : _volumenAssistent.Info.Excavation), 2).ToString("F2") + "m³";
            }
        }

        public string Embankment
        {
            get
            {
                return Math.Round((_volumenAssistent == null ? 0 : _volumenAssistent.Info.Embankment), 2).ToString("F2") + "m³";
            }
        }

        /// <summary>
        /// True once either name is non-null. An empty string counts as selected, and this gates
        /// the Calc and DefineRing commands.
        /// </summary>
        public bool Selected
        {
            get
            {
                return PlannedName != null || ActualName != null;
            }
        }

        #endregion
        #region Texte
        public string Text_Volumenassistent
        {
            get
            {
                return App.Translate("Volumen_Volumenassistent", "Volumenassistent");
            }
        }
        public string Text_Geplant
        {
            get
            {
                return App.Translate("Volumen_Geplant", "Geplant");
            }
        }
        public string Text_Bestand
        {
            get
            {
                return App.Translate("Volumen_Bestand", "Bestand");
            }
        }
        public string Text_UmringZiehen
        {
            get
            {
                return App.Translate("Volumen_UmringZiehen", "Umring ziehen");
            }
        }
        public string Text_UmringLoeschen
        {
            get
            {
                return App.Translate("Volumen_UmringLoeschen", "Umring löschen");
            }
        }
        public string Text_Ergebnisse
        {
            get
            {
                return App.Translate("Volumen_Ergebnisse", "Ergebnisse");
            }
        }
        public string Text_Grundflaeche
        {
            get
            {
                return App.Translate("Volumen_Grundflaeche", "Grundfläche");
            }
        }
        public string Text_Abtrag
        {
            get
            {
                return App.Translate("Volumen_Abtrag", "Abtrag");
            }
        }
        public string Text_Auftrag
        {
            get
            {
                return App.Translate("Volumen_Auftrag", "Auftrag");
            }
        }
        public string Text_Export
        {
            get
            {
                return App.Translate("Volumen_Export", "Export");
            }
        }
        public string Text_PDFProtokoll
        {
            get
            {
                return App.Translate("Volumen_PDFProtokoll", "PDF Protokoll");
            }
        }
        public string Text_Eingabe_Tab
        {
            get
            {
                return App.Translate("Eingabe_TabEingabe", "Eingabe");
            }
        }
        public string Text_Ergebnis_Tab
        {
            get
            {
                return App.Translate("Ergebnis_TabErgebnis", "Ergebnis");
            }
        }
        public string Text_BerechnungStarten
        {
            get
            {
                return App.Translate("Ergebnis_BerechnungStarten", "Berechnung starten");
            }
        }
        #endregion
        #region Commands

        /// <summary>
        /// Each read creates a new command instance. CanExecute is re-evaluated after
        /// CommandManager.InvalidateRequerySuggested.
        /// </summary>
        public ICommand DefineRingCommand
        {
            get
            {
                return new BrilaZa_RelayCommand(
                    param => DefineRingCommand_Execute(),
                    param => DefineRingCommand_CanExecute());
            }
        }

        public ICommand DeleteRingCommand
        {
            get
            {
                return new BrilaZa_RelayCommand(
                    param => DeleteRingCommand_Execute());
            }
        }

        public ICommand ExportREB22Command
        {
            get
            {
                return new BrilaZa_RelayCommand(
                    param => ExportREB22Command_Execute());
            }
        }

        public ICommand ExportPDFProtocolCommand
        {
            get
            {
                return new BrilaZa_RelayCommand(
                    param => ExportPDFProtocolCommand_Execute());
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                return new BrilaZa_RelayCommand(
                    param => CancelCommand_Execute());
            }
        }

        public ICommand OkCommand
        {
            get
            {
                return new BrilaZa_RelayCommand(
                    param => OkCommand_Execute());
            }
        }

        public ICommand CalcCommand
        {
            get
            {
                return new BrilaZa_RelayCommand(
                    param => CalcCommand_Execute(),
                    param => CalcCommand_CanExecute());
            }
        }

        private bool DefineRingCommand_CanExecute()
        {
            return Selected;
        }

        /// <summary>
        /// Computes volumes first so the ring editor starts from a current grid. If a ring already
        /// exists, it is deleted and the volumes are recomputed without it. The main panel is then
        /// hidden and the ring view model is pushed, and its events lead back to ReceiveRing and to
        /// refreshes of the result texts.
        /// </summary>
        private void DefineRingCommand_Execute()
        {
            CalculateVolumes();
            m_clParentPage.m_eMouseMode = eMouseMode.Volumen_Umring;
            if (_volumenAssistent.RingDefined)
            {
                _volumenAssistent.DeleteRing();
                CalculateVolumes();
                _vdContainer.Redraw();
            }
            MainPanelVisible = false;
            BrilaZa_Assistenten_RingVM viewmodel = new BrilaZa_Assistenten_RingVM(_vdContainer, _volumenAssistent, PlannedName, ActualName);
            viewmodel.CompletedEvent += RingVM_CompletedEvent;
            viewmodel.UpdateValuesEvent += RingVM_UpdateValuesEvent;
            SelectedViewModel.Add(viewmodel);
        }

        /// <summary>
        /// Recomputes without the ring and unchecks RingChecked. CalculateVolumes also sets Created
        /// to true.
        /// </summary>
        private void DeleteRingCommand_Execute()
        {
            _volumenAssistent.DeleteRing();
            CalculateVolumes();
            _vdContainer.Redraw();
            RingChecked = false;
            NotifyPropertyChanged("Area");
            NotifyPropertyChanged("Excavation");
            NotifyPropertyChanged("Embankment");
        }

        private void ExportREB22Command_Execute()
        {
            string path = OpenFolderDialog();
            // An empty string means the folder dialog was cancelled.
            if (path == string.Empty)
                return;

            var completed = _volumenAssistent.CopyREB22Files(path);

            if (completed)
            {
                OurMessageBox(App.Translate("Volumen_Information", "Information"), App.Translate("Volumen_FilesSaved", "Dateien erfolgreich gespeichert."), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }
            else
            {
                OurMessageBox(App.Translate("Volumen_Speichern", "Speichern..."), App.Translate("Volumen_FilesNotSaved", "Die Dateien konnten nicht gespeichert werden."), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Builds the protocol only when none exists for the current selection, because Created is
        /// reset on every name change or completed ring. The copy runs even when creation returned
        /// false.
        /// </summary>
        private void ExportPDFProtocolCommand_Execute()
        {
            if (!Created)
                    Created = _volumenAssistent.CreatePDFProtocol();

            string path = OpenFolderDialog();
            if (path == string.Empty)
                return;

            var completed = _volumenAssistent.CopyPDFProtocol(path);
            if (completed)
            {
                OurMessageBox(App.Translate("Volumen_Information", "Information"), App.Translate("Volumen_FilesSaved", "Dateien erfolgreich gespeichert."), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }
            else
            {
                OurMessageBox(App.Translate("Volumen_Speichern", "Speichern..."), App.Translate("Volumen_FilesNotSaved", "Die Dateien konnten nicht gespeichert werden."), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Reports Completed = false to the owner, returns to the first tab and hands control back
        /// to the parent menu. The mouse mode is set to Selection and then to None.
        /// </summary>
        private void CancelCommand_Execute()
        {
            OnCompleted(new CompletedEventArgs { Completed = false });
            SelectedTabIndex = 0;
            m_clParentPage.Menue(this, EventArgs.Empty);
            m_clParentPage.m_eMouseMode = eMouseMode.Selection;
            m_clParentPage.m_eMouseMode = eMouseMode.None;
        }

        /// <summary>
        /// The steps run as a chain: create the protocol, then save, then complete. If the user
        /// cancels the folder choice, Saved stays false and no CompletedEvent is raised. Pressing
        /// OK again then retries only the save, because Created is already true.
        /// </summary>
        private void OkCommand_Execute()
        {
            if (!Created)
                Created = _volumenAssistent.CreatePDFProtocol();

            if (Created && !Saved)
                Saved = SaveCalculations();

            if(Saved)
                OnCompleted(new CompletedEventArgs { Completed = true });
        }

        private bool CalcCommand_CanExecute()
        {
            return Selected;
        }

        /// <summary>
        /// Switches to the results tab (index 1) after computing.
        /// </summary>
        private void CalcCommand_Execute()
        {
            CalculateVolumes();
            SelectedTabIndex = 1;
        }
        #endregion
        #region MessageBoxEvent
        public event EventHandler<MessageboxEventArgs> MessageboxEvent;
        protected virtual void OnMessageBoxEvent(MessageboxEventArgs e)
        {
            MessageboxEvent?.Invoke(this, e);
        }
        /// <summary>
        /// Shows a message box through the view's event handler, which is expected to fill
        /// e.Result. With no subscriber, the method returns MessageBoxResult.None.
        /// </summary>
        MessageBoxResult OurMessageBox(string Title, string Text, MessageBoxButton Button, MessageBoxImage Image = MessageBoxImage.None)
        {
            MessageboxEventArgs e = new MessageboxEventArgs
            {
                Title = Title,
                Text = Text,
                Button = Button,
                Icon = Image,
                Result = MessageBoxResult.None
            };

            OnMessageBoxEvent(e);
            return e.Result;
        }
        #endregion


        public event EventHandler<BrilaZa_Assistenten_Utility.CompletedEventArgs> CompletedEvent;
        protected virtual void OnCompleted(BrilaZa_Assistenten_Utility.CompletedEventArgs e)
        {
            CompletedEvent?.Invoke(this, e);
        }

        /// <summary>
        /// Uses BrilaZa_Assistenten_Utility.OpenFolder rather than OpenFolderDialog, so the chosen
        /// folder is not stored as the working directory. It returns false on cancel or when the
        /// copy fails, and OkCommand_Execute relies on that.
        /// </summary>
        private bool SaveCalculations()
        {
            string path = BrilaZa_Assistenten_Utility.OpenFolder(string.Empty);
            if (path == string.Empty)
                return false;

            var completed = _volumenAssistent.CopyPDFProtocol(path);
            if (completed)
            {
                OurMessageBox(App.Translate("Volumen_Information", "Information"), App.Translate("Volumen_FilesSaved", "Dateien erfolgreich gespeichert."), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }
            else
            {
                OurMessageBox(App.Translate("Volumen_Speichern", "Speichern") + "...", App.Translate("Volumen_FilesNotSaved", "Die Dateien konnten nicht gespeichert werden."), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }
            return completed;
        }

        private void RingVM_CompletedEvent(object sender, BrilaZa_Assistenten_Utility.CompletedEventArgs e)
        {
            ReceiveRing(e.Completed);
        }

        /// <summary>
        /// The ring editor changes the results while it is open, so the three result texts are
        /// refreshed.
        /// </summary>
        private void RingVM_UpdateValuesEvent(object sender, System.EventArgs e)
        {
            NotifyPropertyChanged("Area");
            NotifyPropertyChanged("Excavation");
            NotifyPropertyChanged("Embankment");
        }

        /// <summary>
        /// Closes the child view and shows the main panel. A completed ring invalidates the
        /// protocol and save, while a cancelled ring leaves them unchanged.
        /// </summary>
        public void ReceiveRing(bool Completed)
        {
            SelectedViewModel.Clear();
            MainPanelVisible = true;
            RingChecked = Completed;
            if (Completed)
            {
                Created = false;
                Saved = false;
            }
        }

        public void SettingsVM_CompletedEvent(object sender, BrilaZa_Assistenten_Utility.CompletedEventArgs e)
        {
            ReceiveSettings(e.Completed);
        }

        /// <summary>
        /// On completion with no model selected, the assistant is cleared. Otherwise volumes are
        /// recomputed and Created is set to true (CalculateVolumes also sets it). Either way Saved
        /// is reset so that OK saves again.
        /// </summary>
        public void ReceiveSettings(bool Completed)
        {
            SelectedViewModel.Clear();
            MainPanelVisible = true;
            if (Completed)
            {
                if (string.IsNullOrEmpty(ActualName) && string.IsNullOrEmpty(PlannedName))
                {
                    _volumenAssistent.Clear();
                    Created = false;
                }
                else
                {
                    CalculateVolumes();
                    Created = true;
                }
                _vdContainer.Redraw();
                Saved = false;
            }
        }

        /// <summary>
        /// The layer button stays disabled while the assistant is shown and is enabled again in
        /// Unloaded.
        /// </summary>
        public void Loaded()
        {
            m_clParentPage.btn_Layer.IsEnabled = false;
        }

        /// <summary>
        /// Clears the assistant, restores layer states from the craft's layer file and deletes the
        /// assistant's five layers with their entities. The layer states are then loaded once more
        /// after the deletion, and a redraw follows.
        /// </summary>
        public void Unloaded()
        {
            _volumenAssistent.Clear();
            
            obmeno.Geo.Source.Dialoge.LayerManager.LayerManager_Model.Load_LayerStates(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Layer_FilePath, _vdContainer._vdDocument);
            DeleteAllLayerEntitiesAndDeleteLayer(_volumenAssistent.Layers.Exacavation, _vdContainer._vdDocument);
            DeleteAllLayerEntitiesAndDeleteLayer(_volumenAssistent.Layers.Embankment, _vdContainer._vdDocument);
            DeleteAllLayerEntitiesAndDeleteLayer(_volumenAssistent.Layers.Grid, _vdContainer._vdDocument);
            DeleteAllLayerEntitiesAndDeleteLayer(_volumenAssistent.Layers.Main, _vdContainer._vdDocument);
            DeleteAllLayerEntitiesAndDeleteLayer(_volumenAssistent.Layers.TempDgm, _vdContainer._vdDocument);
            obmeno.Geo.Source.Dialoge.LayerManager.LayerManager_Model.Load_LayerStates(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Layer_FilePath, _vdContainer._vdDocument);

            m_clParentPage.btn_Layer.IsEnabled = true;
            _vdContainer.Redraw();
        }

        /// <summary>
        /// Each step has its own try, so a failure while deleting entities still lets the layer
        /// deletion run. All exceptions are discarded.
        /// </summary>
        private void DeleteAllLayerEntitiesAndDeleteLayer(string _csLayer, vdDocument _vdDocument)
        {
            try
            {
                VdTools.DeleteAllLayerEntities(_csLayer, _vdDocument);
            }
            catch { };

            try
            {
                VdTools.DeleteLayer(_csLayer, _vdDocument);
            }
            catch { };
        }
        /// <summary>
        /// Returns the chosen folder and stores it as BrilaZa_Start.m_WorkingDir as the start
        /// folder for the next dialog. It returns string.Empty unless DialogResult is true.
        /// </summary>
        private string OpenFolderDialog()
        {
            var dialog = new MelneRen.Transfer();
            dialog.LoadSave = MelneRen.DialogType.Export;
            dialog.GetOnlyDirectory = true;
            dialog.InitialDirectory = BrilaZa_Start.m_WorkingDir;
            dialog.ShowFiles = false;
            dialog.PreviewWindow = false;
            dialog.ShowDialog();
            if (dialog.DialogResult == true) { BrilaZa_Start.m_WorkingDir = dialog.SelectedPath; return dialog.SelectedPath; }
            return string.Empty;
        }
        /// <summary>
        /// Deletes the temp folder recursively and recreates it, so no file from an earlier run
        /// remains. File.Copy without overwrite therefore cannot meet an existing planned file.
        /// </summary>
        private void CalculateVolumes()
        {
            _volumenAssistent.Clear();

            if (Directory.Exists(CL_OBMENO_Pilot_Global.Geo_FolderPath_Temp))
                Directory.Delete(CL_OBMENO_Pilot_Global.Geo_FolderPath_Temp, true);
            Directory.CreateDirectory(CL_OBMENO_Pilot_Global.Geo_FolderPath_Temp);

            string csFilePlannedSource = string.Empty;
            string csFilePlanned = string.Empty;
            if (PlannedName != null)
            {
                // SingleOrDefault requires exactly one DGM with this name. With no match, reading
                // FilePath throws NullReferenceException, and with duplicates it throws
                // InvalidOperationException.
                csFilePlannedSource = AllDGMsWithPath.SingleOrDefault(x => x.Name == PlannedName).FilePath;
                csFilePlanned = System.IO.Path.Combine(CL_OBMENO_Pilot_Global.Geo_FolderPath_Temp, System.IO.Path.GetFileName(csFilePlannedSource));
            }

            if (!string.IsNullOrEmpty(csFilePlannedSource))
                System.IO.File.Copy(csFilePlannedSource, csFilePlanned);

            string csFileActualSource = string.Empty;
            string csFileActual = string.Empty;
            if (ActualName != null)
            {
                // When both names are equal, only the planned file is copied and the actual source
                // stays empty.
                if (PlannedName != ActualName)
                {
                    csFileActualSource = AllDGMsWithPath.SingleOrDefault(x => x.Name == ActualName).FilePath;
                    csFileActual = System.IO.Path.Combine(CL_OBMENO_Pilot_Global.Geo_FolderPath_Temp, System.IO.Path.GetFileName(csFileActualSource));
                }
            }


            // If a file with the same name is already in the temp folder, for example a planned
            // file sharing the actual file's name, the copy is skipped and that file is used.
            if (!string.IsNullOrEmpty(csFileActualSource) && !System.IO.File.Exists(csFileActual))
                System.IO.File.Copy(csFileActualSource, csFileActual);

            // When the names are equal, the actual name and path go in as empty, so the
            // calculation uses one model. For example, with Planned "A" and Actual "A", the call
            // receives ("A", "", tempA, "").
            _volumenAssistent.CalculateVolumes(PlannedName, PlannedName != ActualName ? ActualName : string.Empty, csFilePlanned, PlannedName != ActualName ? csFileActual : string.Empty);

            NotifyPropertyChanged("PlannedName");
            NotifyPropertyChanged("Area");
            NotifyPropertyChanged("Excavation");
            NotifyPropertyChanged("Embankment");
            NotifyPropertyChanged("Selected");
            // Zooms to the computed grid and redraws. Created is then set to true so that export
            // and OK use this result.
            _volumenAssistent.GridZoom();
            _vdContainer.Redraw();
            Created = true;
        }
    }
}
