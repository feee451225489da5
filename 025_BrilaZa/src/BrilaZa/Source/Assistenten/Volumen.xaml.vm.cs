/*
 * Adds to the volume viewmodel a settings-expander flag tied to Selected, an accessor for the
 * volume assistant and a grid zoom command, all delegating to state held elsewhere in the class.
 */
using OBMENO_Baugrube.Source;
using static BrilaZa.Source.Assistenten.BrilaZa_Assistenten_Utility;
using System;
using System.Windows;
using System.Windows.Input;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using MideZo.Data;
using MideZo.Interfaces;
using System.Threading.Tasks;

namespace BrilaZa.Source.Assistenten
{
    partial class BrilaZa_Assistenten_VolumenVM : BrilaZa_ViewmodelBase
    {
        #region Constructor
        #endregion Constructor

        #region Binding
        /// <summary>
        /// Computed on each read from Selected; it has no setter.
        /// </summary>
        public bool VolumenSettingsExpanderIsEnabled
        {
            get { return Selected; }
        }

        /// <summary>
        /// Returns null while the assistant has no document, so bindings see no assistant until one
        /// is set.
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
                // Both execution and its availability are delegated to the volume assistant.
                return new BrilaZa_RelayCommand(param => GridZoomCommand_Execute(), param => GridZoomCommand_CanExecute());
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

        #endregion Befehle

        #region Methoden
        #endregion Methoden
    }
}
