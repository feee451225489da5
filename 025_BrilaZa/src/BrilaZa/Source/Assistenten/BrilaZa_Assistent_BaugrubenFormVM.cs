/*
 * View model for the form step of the Baugrube assistant, where the user draws the outline as a
 * polyline or a circle. Setting _State ends any running Baugrube command on the parent page's
 * m_clBaugrube and starts the polyline or circle command. The drawn figure itself is held on the
 * parent view model. OK hands that figure to IBaugrubenAssistent.SetInitForm and raises
 * CompletedEvent, while cancel, a tab change and unloading interrupt the drawing through the
 * VectorDraw container and delete the init form. The constructor subscribes to the parent page's
 * MeasureModeChangedEvent, which finishes a circle drawing, and Unload removes that subscription.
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
using VectorDraw.Professional.vdPrimaries;
using static VectorDraw.Professional.vdObjects.vdDocument;

namespace BrilaZa.Source.Assistenten
{
    public class BrilaZa_Assistent_BaugrubenFormVM : BrilaZa_ViewmodelBase
    {
        #region Members

        private readonly IVdContainer _vdContainer;
        private readonly IBaugrubenAssistent _baugrubenAssistent;
        /// <summary>
        /// Set when a drawing is aborted by cancel, a tab change or unloading, and cleared when a
        /// new drawing starts; UnloadedCommand_Execute deletes the init form only while it is true.
        /// </summary>
        public bool Cancelled = false;
        private BrilaZa_Assistent_BaugrubeVM _Parent;

        private int _selectedIndex;
        /// <summary>
        /// Starts true and is set back to true by DeleteCommand_Execute; in this class only the
        /// cancel path sets it to false.
        /// </summary>
        private bool _isWorking = true;

        /// <summary>
        /// 0 means polygon drawing and 1 means circle drawing, as read by DrawTypePoly and
        /// DrawTypeCircle.
        /// </summary>
        private int _DrawTypeIndex = 0;

        private bool _isDrawing;
        private bool _firstPointDefined;
        private string _selectionAnimPath = "/Resources/Bildmarke360Spin.gif";

        private bool _isApplyAngleFocused;

        private double _angle = 90;
        private double _segmentLength = 1.0;

        /// <summary>
        /// Acts only on an actual change. It first ends the running Baugrube command, then stores
        /// the new state and starts the polyline command for OS_Poly or the circle command for
        /// OS_Circle; OS_None only ends. Assigning the state it already holds does nothing, so a
        /// running command is not restarted.
        /// </summary>
        private eOState _State { get => _eOState; 
            set 
            {
                if (_eOState != value)
                {
                    _Parent.m_clParentPage.m_clBaugrube.Command_Baugrube_End();
                    _eOState = value;
                    switch (value) 
                    {
                        case(eOState.OS_Poly): 
                            {
                                _Parent.m_clParentPage.m_clBaugrube.Command_Baugrube_Start_Polyline();
                                break;
                            }
                        case (eOState.OS_Circle):
                            {
                                // CircleDefinition is passed only when the command starts, so a
                                // change made while the circle command runs does not reach it
                                // until the state changes again.
                                _Parent.m_clParentPage.m_clBaugrube.Command_Baugrube_Start_Circle(CircleDefinition);
                                break;
                            }
                        default: break;
                    }
                }
            } 
        }
        private eOState _eOState = eOState.OS_None;

        private enum eOState
        {
            OS_None, 
            OS_Poly, 
            OS_Circle,
        }

        public enum eOSCircle
        {
            Radius,
            Point_2,
            Point_3,
        }

        private bool _DrawTypeEnabled = true;
        private ECircleDefinition _circleDefinition;
        private bool _IsPolyline;

        public event EventHandler<CompletedEventArgs> CompletedEvent;

        #endregion

        #region Public

        /// <summary>
        /// Without dependencies CanDelete returns false; the handlers that use _Parent need the
        /// three-argument constructor.
        /// </summary>
        public BrilaZa_Assistent_BaugrubenFormVM() { }
        public BrilaZa_Assistent_BaugrubenFormVM(
            IVdContainer vdContainer,
            IBaugrubenAssistent baugrubenAssistent,
            BrilaZa_Assistent_BaugrubeVM parent)
        {
            _vdContainer        = vdContainer;
            _baugrubenAssistent    = baugrubenAssistent;
            _Parent = parent;

            // This subscription keeps the instance reachable from the parent page until Unload
            // removes it.
            parent.m_clParentPage.MeasureModeChangedEvent += M_clParentPage_MeasureModeChangedEvent;
        }

        #endregion

        #region Properties

        public bool IsWorking        { get => _isWorking;        set { if (value != _isWorking       ) { _isWorking       = value; NotifyPropertyChanged(nameof(IsWorking     )); }  } }
        public int  SelectedIndex    { get => _selectedIndex;    set { if (value != _selectedIndex   ) { _selectedIndex   = value; NotifyPropertyChanged(nameof(SelectedIndex )); }  } }
        /// <summary>
        /// DrawTypePoly and DrawTypeCircle have no backing field, so their change notifications are
        /// raised here whenever the index changes.
        /// </summary>
        public int  DrawTypeIndex
        {
            get => _DrawTypeIndex;     
            set 
            {
                if(_DrawTypeIndex != value)
                {
                    _DrawTypeIndex  = value;

                    NotifyPropertyChanged(nameof(DrawTypeIndex));
                    NotifyPropertyChanged(nameof(DrawTypePoly));
                    NotifyPropertyChanged(nameof(DrawTypeCircle));
                }
            }
        }

        public bool DrawTypePoly   { get { return DrawTypeIndex == 0; } }
        public bool DrawTypeCircle { get { return DrawTypeIndex == 1; } }

        public string SelectionAnimPath
        {
            get => _selectionAnimPath;
            set { if (value != _selectionAnimPath) { _selectionAnimPath = value; NotifyPropertyChanged(nameof(SelectionAnimPath)); } }
        }

        /// <summary>
        /// Besides notifying, it switches SelectionAnimPath to the .gif resource while drawing and
        /// to ok.png when not.
        /// </summary>
        public bool IsDrawing        { get => _isDrawing;        set { if (value != _isDrawing       ) { _isDrawing       = value; NotifyPropertyChanged(nameof(IsDrawing     ));
                                                                         SelectionAnimPath = value ? "/Resources/Bildmarke360Spin.gif" : "/Resources/ok.png"; } }     }

        public bool FirstPointDefined
        {
            get => _firstPointDefined;
            set { if (value != _firstPointDefined) { _firstPointDefined = value; NotifyPropertyChanged(nameof(FirstPointDefined)); } }
        }

        public bool IsApplyAngleFocused
        {
            get => _isApplyAngleFocused;
            set { if (_isApplyAngleFocused != value) { _isApplyAngleFocused = value; NotifyPropertyChanged(nameof(IsApplyAngleFocused)); } }
        }

        public double Angle        { get => _angle;            set { if (value != _angle           ) { _angle            = value; NotifyPropertyChanged(nameof(Angle        )); } } }
        public double SegmentLength{ get => _segmentLength;    set { if (value != _segmentLength   ) { _segmentLength    = value; NotifyPropertyChanged(nameof(SegmentLength)); } } }

        public ECircleDefinition CircleDefinition { get => _circleDefinition; set { if (value != _circleDefinition) { _circleDefinition = value; NotifyPropertyChanged(nameof(CircleDefinition)); } } }
        public bool IsPolyline { get => _IsPolyline; set { if (value != _IsPolyline) { _IsPolyline = value; NotifyPropertyChanged(nameof(_IsPolyline)); CommandManager.InvalidateRequerySuggested(); } } }

        public bool DrawTypeEnabled { get => _DrawTypeEnabled; set { if (value != _DrawTypeEnabled) { _DrawTypeEnabled = value; NotifyPropertyChanged(nameof(DrawTypeEnabled)); } } }

        #endregion

        #region TextProperties

        public string Text_Polygon                  { get { return App.Translate("Baugrube_Polygon",                "Polygon");                 } }
        public string Text_ErsterPunkt              { get { return App.Translate("Baugrube_ErsterPunkt",            "Erster Punkt");            } }

        public string Text_Zeichnen                 { get { return App.Translate("Baugrube_Zeichnen",               "Zeichnen");                } }
        public string Text_Aufnehmen                { get { return App.Translate("Baugrube_Aufnehmen",              "Aufnehmen");               } }

        public string Text_Richtungswinkel          { get { return App.Translate("Baugrube_Richtungswinkel",        "Richtungswinkel");         } }
        public string Text_Liniensegmentedefinieren { get { return App.Translate("Baugrube_Liniensegmentedefinieren", "Liniensegmente definieren"); } }
        public string Text_Winkel                   { get { return App.Translate("Baugrube_Winkel",                 "Winkel");                  } }
        public string Text_Laenge                   { get { return App.Translate("Baugrube_Laenge",                 "Länge");                   } }

        public string Text_SegmentLoeschen          { get { return App.Translate("Baugrube_SegmentLoeschen",        "Segment löschen");         } }
        public string Text_SegmentZeichnen          { get { return App.Translate("Baugrube_SegmentZeichnen",        "Segment zeichnen");        } }

        public string Text_Kreis                    { get { return App.Translate("Baugrube_Kreis",                  "Kreis");                   } }
        public string Text_KreisDefinieren          { get { return App.Translate("Baugrube_KreisDefinieren",        "Kreis definieren");        } }
        public string Text_Radius                   { get { return App.Translate("Baugrube_Radius",                 "Radius");                  } }
        public string Text_ZweiPunkte               { get { return App.Translate("Baugrube_ZweiPunkte",             "Zwei Punkte");             } }
        public string Text_DreiPunkte               { get { return App.Translate("Baugrube_DreiPunkte",             "Drei Punkte");             } }
        public string Text_KreisZeichnen            { get { return App.Translate("Baugrube_KreisZeichnen",          "Kreis zeichnen");          } }

        public string Text_Loeschen                 { get { return App.Translate("Baugrube_Loeschen",               "Löschen");                 } }

        #endregion

        #region Commands

        /// <summary>
        /// Each command getter builds a new BrilaZa_RelayCommand on every read. Several handlers
        /// below call CommandManager.InvalidateRequerySuggested after changing state, so that WPF
        /// queries CanExecute again.
        /// </summary>
        public ICommand DeleteSegmentCommand => new BrilaZa_RelayCommand(param => DeleteSegmentCommand_Execute(),                param => DeleteSegmentCommand_CanExecute());
        public ICommand DrawSegmentCommand => new BrilaZa_RelayCommand(param => DrawSegmentCommand_Execute());


        public ICommand DrawPolygonCommand => new BrilaZa_RelayCommand(param => DrawPolygonCommand_Execute(),                   param => DrawPolygonCommand_CanExecute());
        public ICommand DrawCircleCommand => new BrilaZa_RelayCommand(param => DrawCircleCommand_Execute());

        public ICommand CancelCommand => new BrilaZa_RelayCommand(param => CancelCommand_Execute());
        public ICommand OkCommand => new BrilaZa_RelayCommand(param => OKCommand_Execute(), param => OKCommand_CanExecute());
        public ICommand SelectedTabItemChangedCommand => new BrilaZa_RelayCommand(param => SelectedTabItemChangedCommand_Execute());

        public ICommand ExpandedCommand => new BrilaZa_RelayCommand(param => ExpandedCommand_Execute());
        public ICommand UnloadedCommand => new BrilaZa_RelayCommand(param => UnloadedCommand_Execute());

        public ICommand DeleteCommand => new BrilaZa_RelayCommand(param => DeleteCommand_Execute(), param => DeleteCommand_CanExecute());

        #endregion

        #region Commands execution

        private bool DeleteSegmentCommand_CanExecute()
        {
            return CanDeleteSegment();
        }

        private void DeleteSegmentCommand_Execute()
        {
            CommandManager.InvalidateRequerySuggested();
        }

        private void DrawSegmentCommand_Execute()
        {
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Prevents a second start while a drawing runs; in this class only the cancel handler sets
        /// IsDrawing back to false.
        /// </summary>
        private bool DrawPolygonCommand_CanExecute() 
        { 
            return !IsDrawing;
        }

        /// <summary>
        /// Locks the draw-type choice, marks the drawing as running and clears Cancelled before the
        /// state change starts the polyline command.
        /// </summary>
        public void DrawPolygonCommand_Execute()
        {
            DrawTypeEnabled = false;
            IsDrawing       = true;
            Cancelled = false;
            _State = eOState.OS_Poly;
        }

        /// <summary>
        /// Unlike the polygon path, the state is switched first here, so the circle command starts
        /// with the current CircleDefinition before the flags change.
        /// </summary>
        private void DrawCircleCommand_Execute()
        {
            _State = eOState.OS_Circle;
            DrawTypeEnabled = false;
            IsDrawing = true;
            Cancelled = false;
        }

        /// <summary>
        /// Ends the Baugrube command directly instead of through _State, so _State keeps its value;
        /// completion is reported with Completed = false.
        /// </summary>
        private void CancelCommand_Execute()
        {
            IsDrawing   = false;
            IsWorking   = false;
            Cancelled = true;
            _Parent.m_clParentPage.m_clBaugrube.Command_Baugrube_End();
            OnCompleted(new CompletedEventArgs { Completed = false });
        }

        private bool OKCommand_CanExecute()
        {
            return CanOk();
        }

        /// <summary>
        /// Ends the command, then checks the figure for the current state. A polyline needs at
        /// least three vertices and a circle must exist; otherwise Completed = false is raised and
        /// nothing is handed over. Example: a polyline with two vertices fails, while one with four
        /// goes to SetInitForm and Completed = true follows. In OS_None nothing is handed over and
        /// Completed = true is raised.
        /// </summary>
        private void OKCommand_Execute()
        {
            _Parent.m_clParentPage.m_clBaugrube.Command_Baugrube_End();
            switch (_State)
            {
                case eOState.OS_Poly:
                    if (_Parent.Polyline == null || _Parent.Polyline.VertexList.Count < 3)
                    {
                        OnCompleted(new CompletedEventArgs { Completed = false });
                        return;
                    }
                    _baugrubenAssistent.SetInitForm(_Parent.Polyline);
                    break;
                case eOState.OS_Circle:
                    if (_Parent.Circle != null) _baugrubenAssistent.SetInitForm(_Parent.Circle);
                    else
                    {
                        OnCompleted(new CompletedEventArgs { Completed = false });
                        return;
                    }
                    break;
                default: break;
            }
            OnCompleted(new CompletedEventArgs { Completed = true });
        }

        /// <summary>
        /// Acts only while a drawing is active: it marks the drawing cancelled, cancels the
        /// container's running action, waits 100 ms and then deletes the init form.
        /// </summary>
        private async Task SelectedTabItemChangedCommand_Execute()
        {
            if (IsDrawing)
            {
                Cancelled = true;
                _vdContainer.Cancel(true);
                await Task.Delay(100);
                _baugrubenAssistent.DeleteInitForm();
            }
        }

        private async Task ExpandedCommand_Execute()
        {
            await Task.Delay(100);
            IsApplyAngleFocused = true;
        }

        /// <summary>
        /// Deletes the init form only when Cancelled is set. That happens either here, because
        /// IsDrawing is still true, or earlier through cancel or a tab change.
        /// </summary>
        private void UnloadedCommand_Execute()
        {
            if (IsDrawing)
            {
                Cancelled = true;
                _vdContainer.Cancel(true);
            }

            if (Cancelled)
            {
                _baugrubenAssistent.DeleteInitForm();
            }
        }

        private bool DeleteCommand_CanExecute()
        {
            return CanDelete();
        }

        /// <summary>
        /// Removes the assistant's init form and resets the step so that a first point can be
        /// defined again; CanDelete enables this only while an init form exists.
        /// </summary>
        private void DeleteCommand_Execute()
        {
            _baugrubenAssistent.DeleteInitForm();
            IsWorking = true;
            FirstPointDefined = false;
            CommandManager.InvalidateRequerySuggested();
        }

        #endregion

        #region Protected

        protected virtual void OnCompleted(CompletedEventArgs e)
        {
            CompletedEvent?.Invoke(this, e);
        }

        #endregion

        #region Public

        /// <summary>
        /// Detaches from the parent page's MeasureModeChangedEvent; while attached, the page keeps
        /// raising that event into this instance.
        /// </summary>
        public void Unload()
        {
            _Parent.m_clParentPage.MeasureModeChangedEvent -= M_clParentPage_MeasureModeChangedEvent;
        }

        #endregion

        #region Private

        private bool CanDeleteSegment()
        {
            return FirstPointDefined;
        }

        private bool CanDelete()
        {
            // An instance built with the parameterless constructor has no assistant and so never
            // allows deleting.
            if (_baugrubenAssistent == null) return false;
            return _baugrubenAssistent.InitForm != null;
        }

        /// <summary>
        /// IsPolyline is set from outside, for example through the Baugrube control's FormCanOK
        /// property.
        /// </summary>
        private bool CanOk()
        {
            return  IsPolyline;
        }

        /// <summary>
        /// Finishes a circle drawing when the parent page changes measure mode. If a circle exists,
        /// it goes to SetInitForm, Completed = true is raised and _State becomes OS_None, whose
        /// setter ends the Baugrube command. In polygon state, or while no circle exists yet, the
        /// event is ignored.
        /// </summary>
        private void M_clParentPage_MeasureModeChangedEvent(object sender, EventArgs e)
        {
            if (_State == eOState.OS_Circle)
            {
                if (_Parent.Circle == null) return;
                _baugrubenAssistent.SetInitForm(_Parent.Circle);
                OnCompleted(new CompletedEventArgs { Completed = true });
                _State = eOState.OS_None;
            }
        }

        #endregion
    }
}
