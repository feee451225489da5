/*
 * View model for the selection step of the Baugrube assistant, which takes its outline from the
 * parent view model's Polyline. Selected is the only OK condition; it is set from outside through
 * the Baugrube control's SelectionCanOK and cleared by DeleteCommand_Execute. OK ends the Baugrube
 * command on the parent page and hands the polyline to IBaugrubenAssistent.SetInitForm if it has
 * at least three vertices. Either way, CompletedEvent reports the outcome. Cancel and delete undo
 * the selection, and changing ActualBorderForm cancels the VectorDraw container's running action.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using aldenor;
using MideZo.Data;
using MideZo.Interfaces;
using static BrilaZa.Source.Assistenten.BrilaZa_Assistenten_Utility;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using static VectorDraw.Professional.vdObjects.vdDocument;

namespace BrilaZa.Source.Assistenten
{
    public class BrilaZa_Assistent_BaugrubenSelectVM : BrilaZa_ViewmodelBase
    {
        #region Members

        private readonly IVdContainer _vdContainer;
        private readonly IBaugrubenAssistent _baugrubenAssistent;
        private BrilaZa_Assistent_BaugrubeVM _Parent;

        private bool _inputChanged;
        private bool _selected;
        private string _selectionAnimPath = "/Resources/Bildmarke360Spin.gif";

        private EBorderForm _actualBorderForm;

        #endregion

        #region Public

        public BrilaZa_Assistent_BaugrubenSelectVM(){}
        public BrilaZa_Assistent_BaugrubenSelectVM(
            IVdContainer vdContainer,
            IBaugrubenAssistent baugrubenAssistent,
            BrilaZa_Assistent_BaugrubeVM parent)
        {
            _vdContainer        = vdContainer;
            _baugrubenAssistent    = baugrubenAssistent;
            _Parent = parent;
        }

        #endregion

        #region Properties

        /// <summary>
        /// A change also cancels whatever action the VectorDraw container is running, so an
        /// interaction started under the previous border form stops.
        /// </summary>
        public EBorderForm ActualBorderForm
        {
            get => _actualBorderForm;
            set
            {
                if (_actualBorderForm != value)
                {
                    _actualBorderForm = value;
                    NotifyPropertyChanged(nameof(ActualBorderForm));

                    _inputChanged = true;
                    _vdContainer.Cancel(true);
                }
            }
        }
        public string SelectionAnimPath
        {
            get => _selectionAnimPath;
            set { if (value != _selectionAnimPath) { _selectionAnimPath = value; NotifyPropertyChanged(nameof(SelectionAnimPath)); } }
        }

        public bool Selected
        {
            get => _selected;
            // InvalidateRequerySuggested makes WPF query the OK command again, and that command's
            // CanExecute is this flag.
            set { if (value != _selected) { _selected = value; NotifyPropertyChanged(nameof(Selected)); CommandManager.InvalidateRequerySuggested(); } }
        }

    #endregion

    #region TextProperties

    public string Text_Randform { get { return App.Translate("Baugrube_Randform", "Randform der Kante"); } }
        public string Text_Konvex { get { return App.Translate("Baugrube_Konvex", "Konvex"); } }
        public string Text_Konkav { get { return App.Translate("Baugrube_Konkav", "Konkav"); } }
        public string Text_Polygon { get { return App.Translate("Baugrube_Polygon", "Polygon"); } }
        public string Text_MarkierenSie { get { return App.Translate("Baugrube_MarkierenSie", "Markieren Sie die Objekte, die in das Modell aufgenommen werden sollen. Beenden Sie die Markierung mit der rechten Maustaste oder Eingabetaste. Es werden nur sichtbare, entsperrte Elemente markiert."); } }

        public string Text_Loeschen { get { return App.Translate("Baugrube_Loeschen", "Löschen"); } }

        #endregion

        #region Commands

        public ICommand OkCommand       => new BrilaZa_RelayCommand(param => OKCommand_Execute(),   param => OKCommand_CanExecute());
        public ICommand CancelCommand   => new BrilaZa_RelayCommand(param => CancelCommand_Execute());
        public ICommand LoadedCommand   => new BrilaZa_RelayCommand(param => LoadedCommand_Execute());

        public ICommand DeleteCommand   => new BrilaZa_RelayCommand(param => DeleteCommand_Execute());

        #endregion

        #region Commands execution

        private async Task LoadedCommand_Execute()
        {
                await Task.Delay(100);
        }

        /// <summary>
        /// With a selection made, the Baugrube command is ended and the init form deleted; without
        /// one, only the parent page's selection mode is stopped. Both paths report Completed =
        /// false.
        /// </summary>
        private void CancelCommand_Execute()
        {
            if (Selected)
            {
                _Parent.m_clParentPage.m_clBaugrube.Command_Baugrube_End();
                _baugrubenAssistent.DeleteInitForm();
                OnCompleted(new CompletedEventArgs { Completed = false });
            }
            else
            {
                _Parent.m_clParentPage.Selection_Stop();
                OnCompleted(new CompletedEventArgs { Completed = false });
            }
        }

        /// <summary>
        /// Returns the step to its unselected start: it ends the command, deletes the init form,
        /// restores the .gif image and clears Selected, which disables OK.
        /// </summary>
        private void DeleteCommand_Execute()
        {
            _Parent.m_clParentPage.m_clBaugrube.Command_Baugrube_End();
            _baugrubenAssistent.DeleteInitForm();
            SelectionAnimPath = "/Resources/Bildmarke360Spin.gif";
            Selected = false;
        }

        private bool OKCommand_CanExecute()
        {
            return CanOk();
        }

        /// <summary>
        /// Example: a polyline with three vertices is passed to SetInitForm and Completed = true
        /// follows. A missing polyline, or one with two vertices, gives Completed = false and
        /// nothing is handed over.
        /// </summary>
        private void OKCommand_Execute()
        {
            _Parent.m_clParentPage.m_clBaugrube.Command_Baugrube_End();
            if (_Parent.Polyline == null || _Parent.Polyline.VertexList.Count < 3)
            {
                OnCompleted(new CompletedEventArgs { Completed = false });
            }
            else
            {
                _baugrubenAssistent.SetInitForm(_Parent.Polyline);
                OnCompleted(new CompletedEventArgs { Completed = true });
            }
        }
        #endregion

        #region Public

        public event EventHandler<CompletedEventArgs> CompletedEvent;
        /// <summary>
        /// Public, so code outside this class can also raise the completion.
        /// </summary>
        public virtual void OnCompleted(CompletedEventArgs e)
        {
            CompletedEvent?.Invoke(this, e);
        }

        #endregion

        #region Private

        private bool CanOk()
        {
            return Selected;
        }

        #endregion
    }
}
