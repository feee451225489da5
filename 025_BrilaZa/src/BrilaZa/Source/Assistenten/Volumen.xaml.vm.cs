using OBMENO_Baugrube.Source;
using BrilaZa.Source.Assistenten.BrilaZa_Assistenten_Utility;
using System;
using System.Windows;
using System.Windows.Input;
using VectorDraw.Geometry;
using MiviTro.Professional.vdCollections;
using MiviTro.Professional.vdFigures;
using MiviTro.Professional.vdObjects;
using MideZo.Data;
using MideZo.Instance;
using MideZo.Interfaces;
using OBMENO_Plan.Source.Model;
using System.Threading.Tasks;
using App = BrilaZa.Source.App;

namespace BrilaZa.Source.Assistenten
{
    partial class BrilaZa_Assistenten_VolumenVM : BrilaZa_ViewmodelBase
    {
        #region Constructor
        #endregion Constructor

        #region Binding
        public bool VolumenSettingsExpanderIsEnabled
        {
            get { return EmDgmIsSelected; }
        }

        /// <summary>
        /// Returns null while no document is open, so bindings to the assistant show nothing
        /// instead of reading from an empty assistant.
        /// </summary>
        public MideZo.Interfaces.IVolumenAssistent VolumenAssistent
        {
            get
            {
                if (this._volumenAssistent.Document != null)
                    return this._volumenAssistent;
                return null;
            }
        }
        #endregion

        #region Uebersetzungen
        #endregion

        #region Befehle

        public ICommand GridZoomCommand
        {
            get
            {
                return new BrilaZa_RelayCommand(param => GridZoomCommand_Execute(), param => GridZoomCommand_CanExecute());
            }
        }

        public ICommand OkCommand
        {
            get
            {
                return new BrilaZa_RelayCommand(param => OkCommand_Execute());
            }
        }

        private bool GridZoomCommand_CanExecute()
        {
            return _volumenAssistent.GridZoomCanExecute();
        }

        private void GridZoomCommand_Execute()
        {
            _volumenAssistent.GridZoom();
        }

        private void OkCommand_Execute()
        {
            _volumenAssistent.CloseDocument();
            this.OnCompleted(new CompletedEventArgs() { Completed = true });

        }

        #endregion Befehle

        #region Events

        public event EventHandler<MessageboxEventArgs> MessageboxEvent;

        #endregion Events

        #region Methoden

        /// <summary>
        /// A calculation requested while the view was unloaded is run once here and the flag is
        /// cleared first, so it cannot run twice.
        /// </summary>
        public async Task Loaded()
        {
            if (this._needUpdate)
            {
                this._needUpdate = false;
                this._volumenAssistent.CalculateVolumes(this.PlannedDGM, this.ActualDGM, this.PlannedDGMBBName, this.ActualDGMBBName);
            }
            await Task.Delay(100);
            // LoadedFlag is set only after the delay, so changes made in the first 100 ms are
            // deferred through _needUpdate.
            this._volumenAssistent.LoadedFlag = true;
        }

        public void Unloaded()
        {
            this._volumenAssistent.LoadedFlag = false;
        }

        /// <summary>
        /// While the view is not loaded, the calculation is postponed by setting _needUpdate;
        /// Loaded then runs it.
        /// </summary>
        private async void UpdateVolumeCalculation(bool plannedDgm)
        {
            if (plannedDgm)
                this.PlannedDGM = this.PlannedDGM_Path;
            else
                this.ActualDGM = this.ActualDGM_Path;

            if (this.LoadedFlag == true)
            {
                this._volumenAssistent.CalculateVolumes(this.PlannedDGM, this.ActualDGM, this.PlannedDGMBBName, this.ActualDGMBBName);
            }
            else
            {
                this._needUpdate = true;
            }
        }

        public void SettingsVM_CompletedEvent(object sender, CompletedEventArgs e)
        {
            // Only confirmed settings changes (Completed = true) trigger a new calculation.
            if (e.Completed)
                this._volumenAssistent.CalculateVolumes(this.PlannedDGM, this.ActualDGM, this.PlannedDGMBBName, this.ActualDGMBBName);
        }
        #endregion Methoden
    }
}
