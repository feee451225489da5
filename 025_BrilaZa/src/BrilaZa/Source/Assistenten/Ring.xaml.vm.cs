/*
 * Drives the boundary step of the volume assistant: on load it zooms the grid and keeps asking the
 * user for a polygon until the volume assistant accepts it as ring, then recalculates volumes and
 * marks the step selected. Delete removes the ring and restarts that input, Cancel removes it,
 * recalculates without it and reports an unfinished step, and Ok recalculates and reports a
 * finished one. Every completion raised through OnCompleted also raises UpdateValuesEvent. The two
 * DGM names from the constructor are passed to each recalculation after a ring is removed.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using static BrilaZa.Source.Assistenten.BrilaZa_Assistenten_Utility;
using MideZo.Interfaces;
using VectorDraw.Professional.ActionUtilities;

namespace BrilaZa.Source.Assistenten
{
    public class BrilaZa_Assistenten_RingVM : BrilaZa_ViewmodelBase
    {
        private readonly IVdContainer _vdContainer;
        private readonly IVolumenAssistent _volumenAssistent;

        private string PlannedDGM = String.Empty;
        private string ActualDGM = String.Empty;

        private bool _selected;

        /// <summary>
        /// Image shown for the step: the spinning mark while no ring is set, the ok image once
        /// Start has accepted one.
        /// </summary>
        private string _selectionAnimPath = @"/Resources/Bildmarke360Spin.gif";
        #region Constructor

        public BrilaZa_Assistenten_RingVM(IVdContainer vdContainer, IVolumenAssistent volumenAssistent, string csPlannedDGM, string csActualDGM)
        {
            this._vdContainer = vdContainer;
            this._volumenAssistent = volumenAssistent;

            this.PlannedDGM = csPlannedDGM;
            this.ActualDGM = csActualDGM;
        }
        #endregion

        #region Binding

        public string SelectionAnimPath
        {
            get { return _selectionAnimPath; }
            set
            {
                if (value != _selectionAnimPath)
                {
                    _selectionAnimPath = value;
                    NotifyPropertyChanged(nameof(SelectionAnimPath));
                }
            }
        }

        /// <summary>
        /// Set to true only by Start after a ring is accepted, which ends the input loop there;
        /// Delete and Cancel reset it.
        /// </summary>
        public bool Selected
        {
            get => _selected;
            set
            {
                if (value != _selected)
                {
                    _selected = value;
                    NotifyPropertyChanged(nameof(Selected));
                    // RingEnd is computed from Selected, so its binding must be told here as well.
                    NotifyPropertyChanged(nameof(RingEnd));
                }
            }
        }

        // Macht die inverse von Selected.
        public bool RingEnd => !Selected;

        #endregion

        #region Uebersetzungen
        public string Text_UmringDGM
        {
            get
            {
                return App.Translate("Volumen_UmringDGM", "Der Umring muss innerhalb der verwendeten DGMs liegen. Er sollte möglichst geschlossen sein. Beenden Sie die Markierung mit der rechten Maustaste oder Eingabetaste.");
            }
        }

        public string Text_Loeschen
        {
            get
            {
                return App.Translate("Volumen_Loeschen", "Löschen");
            }
        }

        public string Text_UmringBeenden
        {
            get
            {
                return App.Translate("Volumen_UmringBeenden", "Umring beenden");
            }
        }
        #endregion

        #region Befehle

        public ICommand CancelCommand
        {
            get
            {
                return new BrilaZa_RelayCommand(param => CancelCommand_Execute());
            }
        }

        public ICommand RingEndCommand
        {
            get 
            {
                return new BrilaZa_RelayCommand(param => RingEndCommand_Execute());
            }
        }

        public ICommand DeleteCommand
        {
            get
            {
                return new BrilaZa_RelayCommand(param => DeleteCommand_Execute());
            }
        }

        public ICommand OkCommand
        {
            get
            {
                return new BrilaZa_RelayCommand(param => OkCommand_Execute());
            }
        }

        /// <summary>
        /// Reports the step as not completed first, then cancels the running action, removes the
        /// ring and recalculates with only the two DGM names before redrawing and resetting the
        /// image and Selected.
        /// </summary>
        private void CancelCommand_Execute()
        {
            this.OnCompleted(new CompletedEventArgs() { Completed = false });
            _vdContainer.Cancel(true);
            _volumenAssistent.DeleteRing();
            _volumenAssistent.CalculateVolumes(this.PlannedDGM, this.ActualDGM, String.Empty, String.Empty);
            _vdContainer.Redraw(true);
            SelectionAnimPath = @"/Resources/Bildmarke360Spin.gif";
            Selected = false;
        }

        private void RingEndCommand_Execute()
        {
            this.Stop();
        }

        /// <summary>
        /// Unlike Cancel, raises no completion; Selected is reset before Start so its loop keeps
        /// asking until a new ring is accepted.
        /// </summary>
        private void DeleteCommand_Execute()
        {
            _volumenAssistent.DeleteRing();
            _volumenAssistent.CalculateVolumes(this.PlannedDGM, this.ActualDGM, String.Empty, String.Empty);
            _vdContainer.Redraw(true);
            SelectionAnimPath = @"/Resources/Bildmarke360Spin.gif";
            Selected = false;
            Start();
        }

        private void OkCommand_Execute()
        {
            _volumenAssistent.RecalculateVolumes();
            this.OnCompleted(new CompletedEventArgs() { Completed = true });

        }


        #endregion Befehle

        #region Events

        public event EventHandler<CompletedEventArgs> CompletedEvent;
        /// <summary>
        /// Raises CompletedEvent and then UpdateValuesEvent, so each completion also asks listeners
        /// to refresh values.
        /// </summary>
        protected virtual void OnCompleted(CompletedEventArgs e)
        {
            CompletedEvent?.Invoke(this, e);
            this.OnUpdateValuesEvent();
        }

        public event EventHandler UpdateValuesEvent;
        protected virtual void OnUpdateValuesEvent()
        {
            UpdateValuesEvent?.Invoke(this, EventArgs.Empty);
        }


        #endregion Events

        #region Methoden

        /// <summary>
        /// Called unawaited from the control's Loaded handler; after a 100 ms delay Start runs on
        /// the continuation, which resumes on the captured context, the UI thread when called from
        /// that handler.
        /// </summary>
        public async Task Loaded()
        {
            await Task.Delay(100);
            Start();
        }

        public void Unloaded()
        {
            _vdContainer.Redraw(false);
        }


        /// <summary>
        /// Loops until a ring is accepted: a null result from the point input means the user
        /// aborted, which reports an unfinished step and leaves the loop; a polygon with at most
        /// two points, or one SetRing refuses, asks again. Example: the user picks two points and
        /// confirms, Count is 2, so a new input starts.
        /// </summary>
        private void Start()
        {

            _volumenAssistent.GridZoom();

            do
            {
                var upcs = _vdContainer._vdDocument.ActionUtility.getUserPerigramViewCS(true, true);
                if (upcs == null)
                {
                    this.OnCompleted(new CompletedEventArgs() { Completed = false });
                    break;
                }
                else
                {
                    if (upcs.Count > 2)
                    {
                        if (_volumenAssistent.SetRing(upcs))
                        {
                            _volumenAssistent.RecalculateVolumes();
                            SelectionAnimPath = @"/Resources/ok.png";
                            _vdContainer.Redraw(false);
                            Selected = true;
                        }
                    }
                }
            } while (!Selected);

            this.OnUpdateValuesEvent();
        }

        private void Stop()
        {
            // Sends an empty command string to the document's active action control;
            // RingEndCommand uses this while Start waits on the point input.
            _vdContainer._vdDocument.PostCommandActionString(_vdContainer._vdDocument.ActiveActionControl, String.Empty);
        }
        #endregion
    }
}
