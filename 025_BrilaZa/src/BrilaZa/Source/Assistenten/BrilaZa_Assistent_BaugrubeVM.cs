/*
 * Drives a step-by-step wizard for one excavation pit drawn in a VectorDraw document. Keypad
 * commands fill in name, heights, workspace, slope angle and topsoil depth, and each change is
 * passed to an IBaugrubenAssistent that redraws the outline and model. Child view models for
 * picking or drawing the outline, or for choosing a terrain model, are put in SelectedViewModel,
 * and they report back through CompletedEvent to Receive or SetUpperDGM. Volumes then come from
 * either an estimate or a chosen terrain model. OK saves a PDF protocol and REB22 files to a
 * chosen folder and draws the outlines as lines. Cancel deletes the pit. Both then reset every
 * field. Init must run before any command or setter that reaches the assistant.
 */
using aldenor.GEO.aldenorTools;
using MideZo.Assistants;
using MideZo.Data;
using MideZo.Interfaces;
using MideZo.Utilities;
using BrilaZa.Source.Dialoge;
using obmeno;
using obmeno.PaL;
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;

namespace BrilaZa.Source.Assistenten
{
	/// <summary>
	/// View model bound by the wizard page. Messages are raised as MessageboxEvent so that the page
	/// shows them, and the end of the wizard is signalled through CompletedEvent.
	/// </summary>
	public class BrilaZa_Assistent_BaugrubeVM : BrilaZa_ViewmodelBase
	{

		#region Member

		//## Interne Membervariablen
		

		internal BrilaZa_Arbeiten m_clParentPage;

		/// <summary>
		/// Wraps the drawing document that Init receives. It is shared with every child view model
		/// so that they all work on the same layers.
		/// </summary>
		public IVdContainer _vdContainer;

		/// <summary>
		/// Taken once in Init from the assistant's ActualBaugrube. Name, layers, geometry and
		/// volumes are all read from this object.
		/// </summary>
		private IBaugrube _baugrube;
		private IBaugrubenAssistent _baugrubenAssistent;
		/// <summary>
		/// Working folder "Baugrube" under the user's Gewerk path. The PDF preview expects its file
		/// here.
		/// </summary>
		private string grubepath;

		/// <summary>
		/// Becomes true only after a successful OK. It is passed on as Completed by both OK and
		/// Cancel.
		/// </summary>
		private bool _confirmed;
		private bool _saved;
		private bool _formDefined;

		
		private bool _Name_Visibility = true;
		/// <summary>
		/// -1000000 marks "not entered". Every check against -999999 treats values below it as
		/// missing.
		/// </summary>
		private double _PlannedHeight = -1000000;
		private double _MeasuredHeight = -1000000;
		private double _baseHeight = 0;
		private double _angle;
		private double _workspace = 0;
		private double _humusDepth;
		private bool _chooseDGMChecked = false;
		private IDGMWrapper SelectedDGM = null;
		private bool _estimateChecked = false;
		private string _groundLevel;
		private bool _mainPanelVisible = true;
		private string _area;
		private string _humusRemoval;
		private string _trench;
		private string _backfill;
		private bool _created = false;
		private bool _isNameFocused = false;
		private bool _isWorkspaceFocused = false;

		/// <summary>
		/// Unit in which Angle is read. Together they form a SlopeAngle wherever the model is
		/// drawn.
		/// </summary>
		private EAngle _angleType = EAngle.Grad;
		private vdPolyline _Polyline;
		/// <summary>
		/// Holds the active child view model. Only index 0 is inspected when it is cleared.
		/// </summary>
		private ObservableCollection<object> _SelectedViewModel = new ObservableCollection<object>();
		private int _SelectedTab = 0;

		public EExportOptions _ExportOptions;

		public aldenor.DGM_VD.CL_dorvoVioRAW m_clDorvoVio;
		internal string m_csLayerDGMTmp1 = "TempLayer1";

		#endregion

		#region Constructor

		public BrilaZa_Assistent_BaugrubeVM()
		{
		}

		#endregion

		#region Methods

		public void Init(vdDocument document, BrilaZa_Arbeiten clParentPage)
		{
			// Builds the container and the assistant from the given document. _baugrube is bound
			// to the assistant's current pit from here on.
			m_clParentPage = clParentPage;
			_vdContainer = new IVdContainer();
			_vdContainer._vdDocument = document;

			string gewerkPath = CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.GewerkPath;
			grubepath = Path.Combine(gewerkPath, "Baugrube");
			// FileInfo does not report folders as existing, but Directory.CreateDirectory does
			// nothing when the folder is already there.
			FileInfo fileInfo = new FileInfo(grubepath);
			if (!fileInfo.Exists)
			{
				Directory.CreateDirectory(grubepath);
			}

			_baugrubenAssistent = new BaugrubenAssistent(_vdContainer._vdDocument, grubepath);
			_baugrube = _baugrubenAssistent.ActualBaugrube;
		}

		/// <summary>
		/// Fills the event args with Result None and raises MessageboxEvent. The caller gets
		/// whatever result a handler writes back. With no handler the result stays None, so callers
		/// that test for Yes act as if the user answered No.
		/// </summary>
		private MessageBoxResult OurMessageBox(string Title, string Text, MessageBoxButton Button, MessageBoxImage Image = MessageBoxImage.None)
		{
			MessageboxEventArgs e = new MessageboxEventArgs();

			e.Title = Title;
			e.Text = Text;
			e.Button = Button;
			e.Icon = Image;
			e.Result = MessageBoxResult.None;

			OnMessageBoxEvent(e);

			return e.Result;
		}

		public event EventHandler<BrilaZa_Assistenten_Utility.CompletedEventArgs> CompletedEvent;
		protected virtual void OnCompleted(BrilaZa_Assistenten_Utility.CompletedEventArgs e)
		{
			CompletedEvent?.Invoke(this, e);
		}

		//## Event für Messageboxen
		public event EventHandler<MessageboxEventArgs> MessageboxEvent;
		protected virtual void OnMessageBoxEvent(MessageboxEventArgs e)
		{
			MessageboxEvent?.Invoke(this, e);
		}


		/// <summary>
		/// Detaches this view model's handler from the first child, if it is a form or select view
		/// model, and unloads a form view model. It then empties the collection, which makes the
		/// child view disappear.
		/// </summary>
		private void ClearViewmodel()
		{
			if (SelectedViewModel.Count > 0)
			{
				object mySelection = SelectedViewModel[0];

				if (mySelection is BrilaZa_Assistent_BaugrubenFormVM)
					((BrilaZa_Assistent_BaugrubenFormVM)mySelection).CompletedEvent -= CompletedHandler;

				if (mySelection is BrilaZa_Assistent_BaugrubenFormVM)
					((BrilaZa_Assistent_BaugrubenFormVM)mySelection).Unload();

				if (mySelection is BrilaZa_Assistent_BaugrubenSelectVM)
					((BrilaZa_Assistent_BaugrubenSelectVM)mySelection).CompletedEvent -= CompletedHandler;
			}
			SelectedViewModel.Clear();
		}

		/// <summary>
		/// Shared completion handler for every child view model added by this class.
		/// </summary>
		public void CompletedHandler(object sender, BrilaZa_Assistenten_Utility.CompletedEventArgs e)
		{
			Receive(e);
		}

		/// <summary>
		/// Returns to the main panel. On success it redraws the outline at the corrected base
		/// height (BaseHeight + HeightCorrection) and then the model from workspace, slope and
		/// depth. FormDefined becomes true and the focus moves to the workspace field. On failure
		/// only the child is removed.
		/// </summary>
		public void Receive(BrilaZa_Assistenten_Utility.CompletedEventArgs args)
		{
			ClearViewmodel();

			MainPanelVisible = true;
			if (args.Completed)
			{
				_baugrubenAssistent.DrawGrubenForm(BaseHeight + HeightCorrection);
				_baugrubenAssistent.DrawModel(Workspace, new SlopeAngle(Angle, AngleType), Depth);
				CommandManager.InvalidateRequerySuggested();

				FormDefined = true;
				IsWorkspaceFocused = true;
			}
		}

		/// <summary>
		/// Gate for both volume sources. It needs a non-zero workspace, a valid slope, topsoil
		/// thinner than Depth, and a completed model. Example: Depth 2.5 with HumusDepth 0.3
		/// passes, but HumusDepth 2.5 fails.
		/// </summary>
		private bool CanGenerateDGM()
		{
			return Workspace != 0 && Validate_Angle() && HumusDepth < Depth && _baugrubenAssistent.ModelCompleted;
		}

		public void Loaded()
		{
			IsNameFocused = true;
		}

		public void Unloaded()
		{
		}

		/// <summary>
		/// Removes the temporary, terrain-form, dimension and model layers. The temporary terrain
		/// model's own layer is removed only when one exists.
		/// </summary>
		private void DeleteTheRest()
		{
			_vdContainer.DeleteLayer(_baugrube.Layers.Temp, true);
			_vdContainer.DeleteLayer(_baugrube.Layers.DGMForm, true);
			_vdContainer.DeleteLayer(_baugrube.Layers.Bemassung, true);

			if (_baugrube.Geometry.TempDGM != null)
				_vdContainer.DeleteLayer(_baugrube.Geometry.TempDGM.Info.Layers.Main, true);

			_vdContainer.DeleteLayer(_baugrube.Layers.Model, true);
		}

		/// <summary>
		/// Zero counts as "not entered". Otherwise the angle is converted through SlopeAngle using
		/// AngleType, and it is valid only while the radian value stays strictly below the limit.
		/// </summary>
		private bool Validate_Angle()
		{
			if (Angle == 0)
				return false;

			SlopeAngle angle = new SlopeAngle(Angle, AngleType);

			// 89°
			if (angle.GetRadian() < 1.5533430342749532)
				return true;
			else
				return false;
		}

		#endregion
		#region Variables

		#region Name

		public int Shots { get; set; }
		public FileInfo ActSelectedFileXml { get; set; }
		public FileInfo SelectedFileXml { get; set; }

		/// <summary>
		/// True once a child has completed the outline. Several setters redraw only while this
		/// holds.
		/// </summary>
		public bool FormDefined
		{
			get
			{
				return _formDefined;
			}
			set
			{
				if (_formDefined != value)
				{
					_formDefined = value;
					NotifyPropertyChanged("FormDefined");
				}
			}
		}
		public Visibility NameLabelVisible
		{
			// Shows the placeholder label while the name is null or empty.
			get { return string.IsNullOrEmpty(Name) ? Visibility.Visible : Visibility.Collapsed; }
		}
		public string Name
		{
			get
			{
				// Null-safe read, because the getter can run before Init. The setter writes to
				// _baugrube without a null check, so it needs Init first.
				return _baugrube?.Name;
			}
			set
			{
				_baugrube.Name = value;
				NotifyPropertyChanged("Name");
				NotifyPropertyChanged("NameLabelVisible");
			}
		}

		public bool Name_Visibilty
		{
			get { return _Name_Visibility; }
			set
			{
				_Name_Visibility = value;
				NotifyPropertyChanged("Name_Visibilty");
			}
		}
		/// <summary>
		/// Also refreshes Depth, the correction texts and the check colour, which all derive from
		/// this value. The model is redrawn only after the outline exists and before the pit is
		/// completed.
		/// </summary>
		public double PlannedHeight
		{
			get { return _PlannedHeight; }
			set
			{
				if (_PlannedHeight != value)
				{
					_PlannedHeight = value;
					NotifyPropertyChanged("PlannedHeight");
					NotifyPropertyChanged("Depth");
					NotifyPropertyChanged("HeightCorrection");
					NotifyPropertyChanged("HeightCorrectionString");
					NotifyPropertyChanged("HeightCheckColor");
					NotifyPropertyChanged("BaseHeightString");

					if (FormDefined && !BaugrubeDefined)
						_baugrubenAssistent.DrawModel(Workspace, new SlopeAngle(Angle, AngleType), Depth);
				}
			}
		}
		/// <summary>
		/// Measured value used only for the height check. It does not redraw the model.
		/// </summary>
		public double MeasuredHeight
		{
			get { return _MeasuredHeight; }
			set
			{
				if (_MeasuredHeight != value)
				{
					_MeasuredHeight = value;
					NotifyPropertyChanged("MeasuredHeight");
					NotifyPropertyChanged("HeightCorrection");
					NotifyPropertyChanged("HeightCorrectionString");
					NotifyPropertyChanged("HeightCheckColor");
					NotifyPropertyChanged("BaseHeightString");
				}
			}
		}
		public double Depth
		{
			get
			{
				// Example: PlannedHeight 102.5 with BaseHeight 100 gives Depth 2.5. While
				// PlannedHeight is still -1000000, Depth is hugely negative.
				return PlannedHeight - BaseHeight;
			}
		}
		public double HeightCorrection
		{
			get
			{
				// Zero while either height is missing. Example: planned 102.50 and measured 102.47
				// give -0.03.
				if (PlannedHeight < -999999 || MeasuredHeight < -999999)
					return 0;
				return MeasuredHeight - PlannedHeight;
			}
		}

		public double BaseHeight
		{
			get { return _baseHeight; }
			// A change redraws both the outline at the new base height and the model. This happens
			// only between outline definition and pit completion.
			set
			{
				if (_baseHeight != value)
				{
					_baseHeight = value;
					NotifyPropertyChanged("BaseHeight");
					NotifyPropertyChanged("HeightCheckColor");
					NotifyPropertyChanged("BaseHeightString");

					if (FormDefined && !BaugrubeDefined)
					{
						_baugrubenAssistent.DrawGrubenForm(value);
						_baugrubenAssistent.DrawModel(Workspace, new SlopeAngle(Angle, AngleType), Depth);
					}
				}
			}
		}

		public double Workspace
		{
			get { return _workspace; }
			// Redraws the model on every change until the pit is completed, even before an outline
			// exists, and re-evaluates command availability.
			set
			{
				if (value != _workspace)
				{
					_workspace = value;
					NotifyPropertyChanged("Workspace");
					if (!BaugrubeDefined)
						_baugrubenAssistent.DrawModel(value, new SlopeAngle(Angle, AngleType), Depth);

					CommandManager.InvalidateRequerySuggested();
				}
			}
		}

		public double Angle
		{
			get { return _angle; }
			set
			{
				// Same pattern as Workspace. Angle 0 is stored as well, but Validate_Angle rejects
				// it later.
				if (value != _angle)
				{
					_angle = value;
					NotifyPropertyChanged("Angle");
					if (!BaugrubeDefined)
						_baugrubenAssistent.DrawModel(Workspace, new SlopeAngle(Angle, AngleType), Depth);
					CommandManager.InvalidateRequerySuggested();
				}
			}
		}

		public double HumusDepth
		{
			get { return _humusDepth; }
			set
			{
				if (_humusDepth != value)
				{
					// A value at or above Depth is stored anyway, and only a warning is raised.
					// CanGenerateDGM then keeps both volume commands disabled.
					_humusDepth = value;
					NotifyPropertyChanged("HumusDepth");

					if (value >= Depth)
					{
						OurMessageBox(App.Translate("Baugrube_Humusstaerke", "Humusstärke"),
							App.Translate("Baugrube_HumusstaerkeUngueltig", "Humusstärke ist ungültig"), MessageBoxButton.OK, MessageBoxImage.Warning);
					}
					CommandManager.InvalidateRequerySuggested();
				}
			}
		}

		/// <summary>
		/// ChooseDGMChecked and EstimateChecked act as alternatives. Each success path sets its own
		/// flag and clears the other one.
		/// </summary>
		public bool ChooseDGMChecked
		{
			get
			{
				return _chooseDGMChecked;
			}
			set
			{
				if (_chooseDGMChecked != value)
				{
					_chooseDGMChecked = value;

					NotifyPropertyChanged("ChooseDGMChecked");
					NotifyPropertyChanged("WhenDGMChecked");
					NotifyPropertyChanged("WhenEstimatedChecked");
				}
			}
		}

		public bool EstimateChecked
		{
			get
			{
				return _estimateChecked;
			}
			set
			{
				if (_estimateChecked != value)
				{
					_estimateChecked = value;

					NotifyPropertyChanged("EstimateChecked");
					NotifyPropertyChanged("WhenDGMChecked");
					NotifyPropertyChanged("WhenEstimatedChecked");
				}
			}
		}

		public Visibility WhenDGMChecked
		{
			get { return ChooseDGMChecked ? Visibility.Visible : Visibility.Collapsed; }
		}
		public Visibility WhenEstimatedChecked
		{
			// Depends only on ChooseDGMChecked, so it is visible even when neither source has been
			// chosen.
			get { return ChooseDGMChecked ? Visibility.Collapsed : Visibility.Visible; }
		}

		public string GroundLevel
		{
			get { return _groundLevel; }
			set
			{
				if (value != _groundLevel)
				{
					_groundLevel = value;
					NotifyPropertyChanged("GroundLevel");
				}
			}
		}

		public string BaseHeightString
		{
			// Example: BaseHeight 100 and correction -0.03 give "99.97m". With no measurement the
			// correction is 0 and this shows "100m".
			get { return (Math.Round(BaseHeight + HeightCorrection, 2)).ToString() + "m"; }

		}

		public bool MainPanelVisible
		{
			get
			{
				return _mainPanelVisible;
			}
			set
			{
				if (value != _mainPanelVisible)
				{
					_mainPanelVisible = value;
					NotifyPropertyChanged("MainPanelVisible");
				}
			}
		}

		public string Area
		{
			get { return _area; }
			set
			{
				// String.Compare accepts null on either side, so setting null again does not raise
				// a notification.
				if (String.Compare(_area, value) != 0)
				{
					_area = value;
					NotifyPropertyChanged("Area");
				}
			}
		}

		public string HeightCorrectionString
		{
			get
			{
				// Shows "-" until both heights have been entered.
				if (PlannedHeight < -999999)
					return "-";
				else if (MeasuredHeight < -999999)
					return "-";
				else
					return (Math.Round(HeightCorrection, 2) + "m");
			}
		}

		public string HumusRemoval
		{
			get { return _humusRemoval; }
			set
			{
				if (String.Compare(_humusRemoval, value) != 0)
				{
					_humusRemoval = value;
					NotifyPropertyChanged("HumusRemoval");
				}
			}
		}

		public string Trench
		{
			get { return _trench; }
			set
			{
				if (String.Compare(_trench, value) != 0)
				{
					_trench = value;
					NotifyPropertyChanged("Trench");
				}
			}
		}

		public string Backfill
		{
			get { return _backfill; }
			set
			{
				if (String.Compare(_backfill, value) != 0)
				{
					_backfill = value;
					NotifyPropertyChanged("Backfill");
				}
			}
		}

		public bool Created
		{
			get { return _created; }
			set
			{
				if (_created != value)
				{
					_created = value;
					NotifyPropertyChanged("Created");
				}
			}
		}

		public bool IsNameFocused
		{
			get { return _isNameFocused; }
			set
			{
				if (_isNameFocused != value)
				{
					_isNameFocused = value;
					NotifyPropertyChanged("IsNameFocused");
				}
			}
		}
		public bool IsWorkspaceFocused
		{
			get { return _isWorkspaceFocused; }
			set
			{
				// Same as an inequality test: it notifies only on an actual change.
				if (_isWorkspaceFocused == !value)
				{
					_isWorkspaceFocused = value;
					NotifyPropertyChanged("IsWorkspaceFocused");
				}
			}
		}
		public EAngle AngleType
		{
			get { return _angleType; }
			set
			{
				if (_angleType != value)
				{
					_angleType = value;
					NotifyPropertyChanged("AngleType");

					// With no angle entered, only the unit is stored. The model is not redrawn and
					// commands are not re-queried.
					if (Angle == 0)
						return;

					if (!BaugrubeDefined)
						_baugrubenAssistent.DrawModel(Workspace, new SlopeAngle(Angle, AngleType), Depth);

					CommandManager.InvalidateRequerySuggested();
				}
			}
		}

		public ObservableCollection<object> SelectedViewModel
		{
			get { return _SelectedViewModel; }
			set
			{
				if (_SelectedViewModel != value)
				{
					_SelectedViewModel = value;
					NotifyPropertyChanged("SelectedViewModel");
				}
			}
		}

		public int SelectedTab
		{
			get { return _SelectedTab; }
			set
			{
				if (_SelectedTab != value)
				{
					_SelectedTab = value;
					NotifyPropertyChanged("SelectedTab");
				}
			}
		}


		public SolidColorBrush HeightCheckColor
		{
			get
			{
				// White while a height is missing. Otherwise green when the heights differ by less
				// than 0.05, else red. Example: 102.50 and 102.47 differ by 0.03, which gives
				// green.
				if (PlannedHeight < -999999)
					return new SolidColorBrush(Colors.White);
				else if (MeasuredHeight < -999999)
					return new SolidColorBrush(Colors.White);
				else
					return Math.Abs(PlannedHeight - MeasuredHeight) < 0.05 ? new SolidColorBrush(Colors.Green) : new SolidColorBrush(Colors.Red);
			}
		}

		public vdPolyline Polyline
		{
			get { return _Polyline; }
			set
			{
				if (_Polyline != value)
				{

					_Polyline = value;
					// SingleOrDefault throws if more than one select view model is present. When
					// none is present, the polyline is only stored.
					object firstSelection = SelectedViewModel.SingleOrDefault(x => x.GetType() == typeof(BrilaZa_Assistent_BaugrubenSelectVM));
					if (firstSelection != null)
					{
						// An outline needs at least three vertices. Null or fewer vertices reports
						// failure, so Receive just returns to the main panel without drawing.
						if (Polyline == null || Polyline.VertexList.Count < 3)
						{
							((BrilaZa_Assistent_BaugrubenSelectVM)firstSelection).OnCompleted(new BrilaZa_Assistenten_Utility.CompletedEventArgs { Completed = false });
							return;
						}
						// The outline is handed to the assistant before Completed = true is
						// raised. Receive then draws from it.
						_baugrubenAssistent.SetInitForm(Polyline);
						((BrilaZa_Assistent_BaugrubenSelectVM)firstSelection).OnCompleted(new BrilaZa_Assistenten_Utility.CompletedEventArgs { Completed = true });

					}
				}
			}
		}

		public vdCircle Circle { get; set; }


		#region export options

		public EExportOptions ExportOptions
		{
			get { return _ExportOptions; }
			set
			{
				// Stored without a change notification. It is read only when a PDF protocol is
				// created.
				if (_ExportOptions != value)
				{
					_ExportOptions = value;
				}
			}
		}


		#endregion
		#endregion
		#region Translate

		public string Text_Name
		{
			get { return App.Translate("Baugrube_Name", "Name"); }
		}
		public string Text_Baugrubenassistent
		{
			get { return App.Translate("Baugrube_Baugrubenassistent", "Baugrubenassistent"); }
		}
		public string Text_Sohlhoehe
		{
			get { return App.Translate("Baugrube_Sohlhoehe", "Sohlhöhe"); }
		}
		public string Text_ElementeWaehlen
		{
			get { return App.Translate("Baugrube_ElementeWaehlen", "Elemente wählen"); }
		}
		public string Text_Konstruieren
		{
			get { return App.Translate("Baugrube_Konstruieren", "Baugrube konstruieren"); }
		}
		public string Text_Arbeitsraum
		{
			get { return App.Translate("Baugrube_Arbeitsraum", "Arbeitsraum"); }
		}
		public string Text_Boeschungswinkel
		{
			get { return App.Translate("Baugrube_Boeschungswinkel", "Böschungswinkel:"); }
		}


		public string Text_Humus
		{
			get { return App.Translate("Baugrube_Humus", "Humusstärke"); }
		}
		public string Text_DGMWaehlen
		{
			get { return App.Translate("Baugrube_DGMWaehlen", "DGM wählen"); }
		}

		public string Text_OhneDGM
		{
			get { return App.Translate("Baugrube_OhneDGM", "Ohne DGM"); }
		}
		public string Text_Ergebnisse
		{
			get { return App.Translate("Baugrube_Ergebnisse", "Ergebnisse"); }
		}
		public string Text_Gelaendehoehe
		{
			get { return App.Translate("Baugrube_Gelaendehoehe", "Geländehöhe"); }
		}
		public string Text_Flaeche
		{
			get { return App.Translate("Baugrube_Flaeche", "Fläche"); }
		}
		public string Text_Humusabtrag
		{
			get { return App.Translate("Baugrube_Humusabtrag", "Humusabtrag"); }
		}
		public string Text_Aushub
		{
			get { return App.Translate("Baugrube_Aushub", "Aushub"); }
		}
		public string Text_Rueckverfuellung
		{
			get { return App.Translate("Baugrube_Rueckverfuellung", "Rückverfüllung"); }
		}
		public string Text_Export
		{
			get { return App.Translate("Baugrube_Export", "Export"); }
		}
		public string Text_PDF
		{
			get { return App.Translate("Baugrube_PDF_Vorschau", "Vorschau PDF Protokoll"); }
		}
		public string Text_Check
		{
			get { return App.Translate("Baugrube_Hoehenueberpruefung", "Höhenüberprüfung"); }
		}
		public string Text_Eingabe_Tab
		{
			get { return App.Translate("Eingabe_Tab", "Eingabe"); }
		}
		public string Text_Ergebnis_Tab
		{
			get { return App.Translate("Ergebnis_Tab", "Ergebnis"); }
		}
		public string Text_Hoehenkorrektur
		{
			get { return App.Translate("Baugrube_Hoehenkorrektur", "Höhenkorrektur"); }
		}
		public string Text_DGM
		{
			get { return App.Translate("Baugrube_DGM", "DGM"); }
		}
		#endregion

		/// <summary>
		/// False before Init. It becomes true once the assistant reports the pit as complete, and
		/// from then on input changes stop redrawing the model.
		/// </summary>
		public bool BaugrubeDefined
		{
			get
			{
				return _baugrubenAssistent != null && _baugrubenAssistent.BaugrubeCompleted;
			}
		}


		#endregion
		#region Commands

		#region Command-Properties
		/// <summary>
		/// Each getter returns a new relay command. CanExecute is re-checked after
		/// CommandManager.InvalidateRequerySuggested, which is why the setters and commands call
		/// it.
		/// </summary>
		public ICommand NameCommand
		{
			get
			{
				return new BrilaZa_RelayCommand(param => NameCommand_Execute());
			}
		}
		public ICommand DepthCommand
		{
			get
			{
				return new BrilaZa_RelayCommand(param => DepthCommand_Execute(), param => DepthCommand_CanExecute());
			}
		}

		public ICommand BaseHeightCommand
		{
			get
			{
				return new BrilaZa_RelayCommand(param => BaseHeightCommand_Execute(), param => BaseHeightCommand_CanExecute());
			}
		}

		public ICommand WorkspaceCommand
		{
			get
			{
				return new BrilaZa_RelayCommand(param => WorkspaceCommand_Execute(), param => WorkspaceCommand_CanExecute());
			}
		}
		public ICommand AngleCommand
		{
			get
			{
				return new BrilaZa_RelayCommand(param => AngleCommand_Execute(), param => AngleCommand_CanExecute());
			}
		}

		public ICommand HumusDepthCommand
		{
			get
			{
				return new BrilaZa_RelayCommand(param => HumusDepthCommand_Execute(), param => HumusDepthCommand_CanExecute());
			}
		}

		public ICommand ChooseDGMCommand
		{
			get
			{
				return new BrilaZa_RelayCommand(param => ChooseDGMCommand_Execute(), param => ChooseDGMCommand_CanExecute());
			}
		}

		public ICommand EstimateCommand
		{
			get
			{
				return new BrilaZa_RelayCommand(param => EstimateCommand_Execute(), param => EstimateCommand_CanExecute());
			}
		}

		public ICommand SelectFormCommand
		{
			get
			{
				return new BrilaZa_RelayCommand(param => SelectFormCommand_Execute(), param => SelectFormCommand_CanExecute());
			}
		}

		public ICommand DefineFormCommand
		{
			get
			{
				return new BrilaZa_RelayCommand(param => DefineFormCommand_Execute(), param => DefineFormCommand_CanExecute());
			}
		}

		public ICommand ExportREB22Command
		{
			get
			{
				return new BrilaZa_RelayCommand(param => ExportREB22Command_Execute());
			}
		}
		public ICommand ExportPDFCommand
		{
			get
			{
				return new BrilaZa_RelayCommand(param => ExportPDFCommand_Execute());
			}
		}

		public ICommand OkCommand
		{
			get
			{
				return new BrilaZa_RelayCommand(param => OkCommand_Execute());
			}
		}

		public ICommand PreviewPDFCommand
		{
			get
			{
				return new BrilaZa_RelayCommand(param => PreviewPDFCommand_Execute());
			}
		}

		public ICommand CancelCommand
		{
			get
			{
				return new BrilaZa_RelayCommand(param => CancelCommand_Execute());
			}
		}

		public ICommand CheckCommand
		{
			get
			{
				return new BrilaZa_RelayCommand(param => CheckCommand_Execute(), param => CheckCommand_CanExecute());
			}
		}
		/// <summary>
		/// Opens the on-screen keyboard with the current name and stores the text it returns.
		/// </summary>
		private void NameCommand_Execute()
		{
			Name = OBMENO_Keyboard.GetString(Name, false, false);
		}

		private bool DepthCommand_CanExecute()
		{
			return true;
		}
		private void DepthCommand_Execute()
		{
			// The setter already redraws under the same condition, so the explicit redraw below
			// repeats that same drawing.
			PlannedHeight = OBMENO_Number_Keyboard.GetDouble(PlannedHeight, false, true);
			CommandManager.InvalidateRequerySuggested();

			if (FormDefined && !BaugrubeDefined)
				_baugrubenAssistent.DrawModel(Workspace, new SlopeAngle(Angle, AngleType), Depth);
		}

		private bool BaseHeightCommand_CanExecute()
		{
			// Example: with BaseHeight 0 and no planned height, Depth is -1000000, so entering the
			// base height stays disabled.
			return Depth > -999999;
		}
		private void BaseHeightCommand_Execute()
		{
			BaseHeight = OBMENO_Number_Keyboard.GetDouble(BaseHeight, true, true);
			CommandManager.InvalidateRequerySuggested();

			// Unlike the setters, this also recomputes the volumes once a source has been chosen.
			ReCalculateAndDrawBaugrube();
		}

		private bool WorkspaceCommand_CanExecute()
		{
			// The workspace can be edited only after a base height and an outline exist.
			return BaseHeight != 0 && FormDefined;
		}
		private void WorkspaceCommand_Execute()
		{
			Workspace = OBMENO_Number_Keyboard.GetDouble(Workspace, false, true);
			CommandManager.InvalidateRequerySuggested();

			ReCalculateAndDrawBaugrube();
		}

		private bool AngleCommand_CanExecute()
		{
			return Workspace != 0;
		}
		private void AngleCommand_Execute()
		{
			Angle = OBMENO_Number_Keyboard.GetDouble(Angle, true, true);
			CommandManager.InvalidateRequerySuggested();

			Validate_Angle();
			ReCalculateAndDrawBaugrube();
		}

		private bool HumusDepthCommand_CanExecute()
		{
			// Topsoil depth becomes editable only once a valid slope has been entered.
			return Validate_Angle();
		}
		private void HumusDepthCommand_Execute()
		{
			HumusDepth = OBMENO_Number_Keyboard.GetDouble(HumusDepth, false, true);
			ReCalculateAndDrawBaugrube();
		}
		private void ChooseDGMCommand_Execute()
		{
			// Hides the main panel and starts the terrain model picker. SetUpperDGM is passed as
			// its callback, so the result comes back there rather than to Receive.
			MainPanelVisible = false;
			ChooseDGMChecked = false;
			BrilaZa_Assistent_DGMChooseVM vm = new BrilaZa_Assistent_DGMChooseVM(_vdContainer, SetUpperDGM, m_clParentPage, "BaugrubenAssistent");
			vm.CompletedEvent += CompletedHandler;
			SelectedViewModel.Add(vm);
		}
		private bool ChooseDGMCommand_CanExecute()
		{
			return CanGenerateDGM();
		}
		private void EstimateCommand_Execute()
		{
			// Builds the pit from Depth instead of a terrain model, and then reads the computed
			// volumes.
			_baugrubenAssistent.DrawEstimatedBaugrube(Depth, new SlopeAngle(Angle, AngleType), HumusDepth);
			_baugrubenAssistent.CalculateVolumes();
			// Rounding to 3 places and then formatting with F2 shows two decimals. Example:
			// 12.3456 gives "12.35m". The decimal separator follows the current culture.
			GroundLevel = Math.Round(MeasuredHeight, 3).ToString("F2") + "m";
			Area = Math.Round(_baugrube.Volumes.TotalArea, 3).ToString("F2") + "m²";
			HumusRemoval = Math.Round(_baugrube.Volumes.HumusRemoval, 3).ToString("F2") + "m³";
			Trench = Math.Round(_baugrube.Volumes.Trench, 3).ToString("F2") + "m³";
			Backfill = Math.Round(_baugrube.Volumes.Backfill, 3).ToString("F2") + "m³";
			// BaugrubeDefined has no setter, so it is announced by hand after the pit is drawn.
			NotifyPropertyChanged("BaugrubeDefined");
			EstimateChecked = true;
			if (ChooseDGMChecked)
				ChooseDGMChecked = false;
			// Switches the view to the results tab.
			SelectedTab = 1;
		}
		private bool EstimateCommand_CanExecute()
		{
			return CanGenerateDGM();
		}
		private bool SelectFormCommand_CanExecute()
		{
			return BaseHeight != 0;
		}
		private void SelectFormCommand_Execute()
		{
			// Asks before an existing outline is discarded. The default layers and the temporary
			// layer are then prepared before the selection child starts.
			if (ContinueToDefineForm())
			{
				_baugrube.SetDefaultLayers();
				_vdContainer.AddNewLayer(_baugrube.Layers.Temp);
				MainPanelVisible = false;
				BrilaZa_Assistent_BaugrubenSelectVM vm = new BrilaZa_Assistent_BaugrubenSelectVM(_vdContainer, _baugrubenAssistent, this);
				vm.CompletedEvent += CompletedHandler;
				SelectedViewModel.Add(vm);
				// The parent page starts the interactive selection. The Polyline setter later
				// finds this child in SelectedViewModel to report the result.
				m_clParentPage.m_clBaugrube.Command_Baugrube_Start_Select();
			}
		}

		private bool DefineFormCommand_CanExecute()
		{
			return BaseHeight != 0;
		}
		private void DefineFormCommand_Execute()
		{
			// Same preparation as selection, but the outline is drawn in the form child instead of
			// being picked.
			if (ContinueToDefineForm())
			{
				_baugrube.SetDefaultLayers();
				_vdContainer.AddNewLayer(_baugrube.Layers.Temp);
				MainPanelVisible = false;
				BrilaZa_Assistent_BaugrubenFormVM vm = new BrilaZa_Assistent_BaugrubenFormVM(_vdContainer, _baugrubenAssistent, this);
				vm.CompletedEvent += CompletedHandler;
				SelectedViewModel.Add(vm);
			}
		}

		private void ExportREB22Command_Execute()
		{
			// An empty folder result means nothing was chosen, and then nothing is exported.
			string dir = BrilaZa_Assistenten_Utility.OpenFolder(string.Empty);
			if (dir == string.Empty)
				return;
			bool success = _baugrubenAssistent.CopyREB22Files(dir);

			if (success)
			{
				OurMessageBox(App.Translate("Baugrube_Information", "Informationen"), App.Translate("Baugrube_FilesSaved", "Dateien erfolgreich gespeichert."), MessageBoxButton.OK, MessageBoxImage.Asterisk);
			}
			else
			{
				OurMessageBox(App.Translate("Baugrube_Speichern", "Speichern"), App.Translate("Baugrube_FilesNotSaved", "Die Dateien konnten nicht gespeichert werden."), MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}
		private void ExportPDFCommand_Execute()
		{
			
		}

		private void CancelCommand_Execute()
		{
			// With an outline present, the user must confirm the deletion. Answering No leaves
			// everything untouched and skips the reset and the return to the menu.
			if (_baugrubenAssistent.FormDefined)
			{
				MessageBoxResult result = OurMessageBox(
					App.Translate("Baugrube_BaugrubeLoeschen", "Baugrube löschen"),
					App.Translate("Baugrube_WirklichLoeschen", "Wollen Sie die Baugrube löschen?"),
					MessageBoxButton.YesNo);
				if (result == MessageBoxResult.Yes)
				{
					_baugrubenAssistent.DeleteBaugrube();
					DeleteTheRest();
					// _confirmed is still false unless OK has succeeded before.
					OnCompleted(new BrilaZa_Assistenten_Utility.CompletedEventArgs { Completed = _confirmed });
				}
				else
				{
					return;
				}
			}
			else
			{
				OnCompleted(new BrilaZa_Assistenten_Utility.CompletedEventArgs { Completed = _confirmed });
			}

			// The reset runs after the completion event, and then the parent page returns to its
			// menu.
			ResetAll();
			m_clParentPage.Menue(this, EventArgs.Empty);
		}
		private void PreviewPDFCommand_Execute()
		{

			// Writes the protocol using the site and Gewerk names from the user configuration. The
			// dialog then opens the PDF that is expected in the working folder under the pit name.
			if (_baugrubenAssistent.CreatePDFProtocol(
				CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Name,
				CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Name,
				ExportOptions))
			{
				string pdfPath = Path.Combine(grubepath, _baugrubenAssistent.ActualBaugrube.Name + ".pdf");

				
				BrilaZa_Dialog_Medien_Anzeige medienanzeige = new BrilaZa_Dialog_Medien_Anzeige(pdfPath);
				medienanzeige.ShowDialog(); 
			}
		}

		private void OkCommand_Execute()
		{
			// The lines are drawn before ResetAll, because the reset clears the name used as layer
			// name and deletes the geometry that the lines are built from.
			if (SaveBaugrube())
			{
				SetLinesToPaL();
				_confirmed = true;
				ResetAll();
				OnCompleted(new BrilaZa_Assistenten_Utility.CompletedEventArgs { Completed = _confirmed });
				NotifyPropertyChanged("BaugrubeDefined");
			}
		}

		/// <summary>
		/// Runs on every requery and updates the name label flag as a side effect. The check is
		/// allowed only once a name is set.
		/// </summary>
		private bool CheckCommand_CanExecute()
		{
			Name_Visibilty = string.IsNullOrEmpty(Name);
			return (!string.IsNullOrEmpty(Name));
		}
		private void CheckCommand_Execute()
		{
			
			m_clParentPage.m_clBaugrube.Command_Baugrube_CheckCommand();
			CommandManager.InvalidateRequerySuggested();
		}

		#endregion

		#region Custom Methods

		/// <summary>
		/// Returns true when no outline exists. Otherwise, after a Yes, it deletes the model and
		/// clears Circle and Polyline before continuing.
		/// </summary>
		private bool ContinueToDefineForm()
		{
			if (_baugrubenAssistent.FormDefined)
			{
				MessageBoxResult result = OurMessageBox(
					App.Translate("Baugrube_NeueBaugrube", "Neue Baugrube"),
					App.Translate("Baugrube_NeueBaugrubeKonstruieren", "Neue Baugrube konstruieren?"),
					MessageBoxButton.YesNo,
					MessageBoxImage.Question);
				if (result == MessageBoxResult.Yes)
				{
					_baugrubenAssistent.DeleteModel();
					Circle = null;
					Polyline = null;
					CommandManager.InvalidateRequerySuggested();
					return true;
				}
				else
					return false;
			}
			else
				return true;
		}

		/// <summary>
		/// The assistant gives three possible answers. Null means the existing terrain lies outside
		/// the planned pit. False means the terrain lies below the base. True means the pit is
		/// drawn on it. Every outcome ends on the main panel with the picker removed.
		/// </summary>
		private async Task SetUpperDGM(IDGMWrapper dgmWrapper)
		{
			var result = _baugrubenAssistent.IsBaugrubeCovered(dgmWrapper);
			if (result == null)
			{
				OurMessageBox(App.Translate("Baugrube_Sohlhoehe", "Sohlhöhe"), App.Translate("Baugrube_UrgelaendeInkompatibel", "DGM Bestand (Urgelände) liegt außerhalb des geplanten DGM's (Baugrube). Bitte anderes DGM wählen!"), MessageBoxButton.OK, MessageBoxImage.Warning);
			}
			else if (result == false)
			{
				OurMessageBox(App.Translate("Baugrube_Sohlhoehe", "Sohlhöhe"), App.Translate("Baugrube_DGMzutief", "DGM liegt unterhalb der Sohlhöhe.")
					+ Environment.NewLine
					+ App.Translate("Baugrube_BaugrubeErstellen", "Hinweis: Sie können die Baugrube mit geschätzter Höhe erstellen, um die Baugrube auszuheben und danach das Volumen über die Volumenberechnung ermitteln."),
					MessageBoxButton.OK, MessageBoxImage.Warning);
			}
			else
			{
				// The chosen model is kept so that later input changes recompute from it in
				// ReCalculateAndDrawBaugrube.
				SelectedDGM = dgmWrapper;
				_baugrubenAssistent.DrawBaugrube(dgmWrapper, new SlopeAngle(Angle, AngleType), HumusDepth);
				_baugrubenAssistent.CalculateVolumes();
				GroundLevel = _baugrube.Geometry.UpperDGM.Name;
				// Without a format string, up to three decimals are shown. Example: 3.14159 gives
				// "3.142m²". Backfill alone uses F2.
				Area = Math.Round(_baugrube.Volumes.TotalArea, 3).ToString() + "m²";
				HumusRemoval = Math.Round(_baugrube.Volumes.HumusRemoval, 3).ToString() + "m³";
				Trench = Math.Round(_baugrube.Volumes.Trench, 3).ToString() + "m³";
				Backfill = Math.Round(_baugrube.Volumes.Backfill, 3).ToString("F2") + "m³";
				NotifyPropertyChanged("BaugrubeDefined");
				ChooseDGMChecked = true;
				if (EstimateChecked)
					EstimateChecked = false;
				SelectedTab = 1;
			}
			MainPanelVisible = true;
			ClearViewmodel();
		}

		/// <summary>
		/// Creates a subfolder named after the pit in the chosen folder. The PDF is created and
		/// copied, then the REB22 files are copied. Any step that fails, or a cancelled folder
		/// choice, gives the error message and false.
		/// </summary>
		private bool SaveBaugrube()
		{
			bool saved = false;
			string dir = BrilaZa_Assistenten_Utility.OpenFolder(string.Empty);

			if (!string.IsNullOrEmpty(dir))
			{
				dir = Path.Combine(dir, Name);
				Directory.CreateDirectory(dir);
				if (_baugrubenAssistent.CreatePDFProtocol(CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Name, CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Name, ExportOptions))
				{
					if (_baugrubenAssistent.CopyPDFProtocol(dir))
					{
						if (_baugrubenAssistent.CopyREB22Files(dir))
						{
							saved = true;
						}
					}
				}
			}
			if (saved)
			{
				// Terrain model files are handed to the Gewerk only after every file has been
				// written.
				CopyDGMsToGewerk(dir);

				OurMessageBox(App.Translate("Baugrube_Information", "Informationen"), App.Translate("Baugrube_FilesSaved", "Dateien erfolgreich gespeichert."), MessageBoxButton.OK, MessageBoxImage.Asterisk);
			}
			else
			{
				OurMessageBox(App.Translate("Baugrube_Speichern", "Speichern"), App.Translate("Baugrube_FilesNotSaved", "Die Dateien konnten nicht gespeichert werden."), MessageBoxButton.OK, MessageBoxImage.Error);
			}
			return saved;
		}

		/// <summary>
		/// Turns three outlines into closed PaL lines on a layer named after the pit: the form
		/// (black, dashed), the workspace (blue, solid) and the slope top (red, HIDDEN2). Each is
		/// drawn into the parent's document, added to its point-and-line list, and that list is
		/// saved at the end.
		/// </summary>
		private void SetLinesToPaL()
		{
			CL_obmenoLine Title = new CL_obmenoLine();
			Title.Polyline = VdTools.TransformFormToPolyline(_baugrubenAssistent.ActualBaugrube.Geometry.Form);

			Title.Attributes.Closed = true;
			Title.Attributes.aldenorColor = new aldenor.GEO.aldenorTools.CL_aldenorColor(System.Drawing.Color.Black);
			Title.Attributes.Symbol = ("DASHED0");
			Title.Attributes.Width = 0.025;
			Title.Attributes.IsArea = false;
			Title.Attributes.Layername = this.Name;
			Title.Draw(m_clParentPage.m_vd_Frame.m_vd_Dokument, "OBMENO-GEO", "PaL");

			CL_obmenoLine Title2 = new CL_obmenoLine();
			Title2.Polyline = VdTools.TransformFormToPolyline(_baugrubenAssistent.ActualBaugrube.Geometry.Workspace);
			Title2.Attributes.Closed = true;
			Title2.Attributes.aldenorColor = new aldenor.GEO.aldenorTools.CL_aldenorColor(System.Drawing.Color.Blue);
			Title2.Attributes.Symbol = ("SOLID");
			Title2.Attributes.Width = 0.025;
			Title2.Attributes.IsArea = false;
			Title2.Attributes.Layername = this.Name;
			Title2.Draw(m_clParentPage.m_vd_Frame.m_vd_Dokument, "OBMENO-GEO", "PaL");

			CL_obmenoLine Title3 = new CL_obmenoLine();
			Title3.Polyline = VdTools.TransformFormToPolyline(_baugrubenAssistent.ActualBaugrube.Geometry.BoeschungsKopf);
			Title3.Attributes.Closed = true;
			Title3.Attributes.aldenorColor = new aldenor.GEO.aldenorTools.CL_aldenorColor(System.Drawing.Color.Red);
			Title3.Attributes.Symbol = ("HIDDEN2");
			Title3.Attributes.Width = 0.025;
			Title3.Attributes.IsArea = false;
			Title3.Attributes.Layername = this.Name;
			Title3.Draw(m_clParentPage.m_vd_Frame.m_vd_Dokument, "OBMENO-GEO", "PaL");

			m_clParentPage.m_clPointsAndLines.Add(Title);
			m_clParentPage.m_clPointsAndLines.Add(Title2);
			m_clParentPage.m_clPointsAndLines.Add(Title3);
			m_clParentPage.m_clPointsAndLines.Save();
		}

		private void CopyDGMsToGewerk(string dir)
		{
			// Copies each ".dg1" file from the save folder into the Gewerk terrain model folder. A
			// file is skipped when the parent's DGM list already holds a path with the same file
			// name.
			foreach (string dgm in Directory.GetFiles(dir))
			{
				if (Path.GetExtension(dgm) == ".dg1")
				{
					bool isCopy = true;
					foreach (string pathList in m_clParentPage.m_clBaugrube.m_UC_Baugrube.DGMs)
					{
						if (Path.GetFileName(pathList) == Path.GetFileName(dgm))
						{
							isCopy = false;
						}
					}
					if (isCopy)
						File.Copy(dgm,
							Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.DGM_Path,
							Path.GetFileName(dgm)));
				}
			}
		}
		/// <summary>
		/// FormDefined is cleared first, so the height setters below do not redraw.
		/// </summary>
		private void ResetAll()
		{
			SelectedTab = 0;
			FormDefined = false;
			Name = string.Empty;
			Name_Visibilty = true;
			BaseHeight = 0;
			Workspace = 0;
			Angle = 0;
			// With BaseHeight 0, PlannedHeight 1 gives Depth 1. Clearing HumusDepth to 0 then
			// stays below Depth and raises no warning. The sentinel is set again right after.
			PlannedHeight = 1;
			HumusDepth = 0;
			PlannedHeight = -1000000;
			MeasuredHeight = -1000000;
			ChooseDGMChecked = false;
			EstimateChecked = false;
			GroundLevel = null;
			MainPanelVisible = true;
			Area = null;
			HumusRemoval = null;
			Trench = null;
			Backfill = null;
			Created = false;
			IsNameFocused = true;
			Polyline = null;
			Circle = null;
			// The drawn model, the initial outline and the pit are all removed, and then the child
			// view is cleared.
			_baugrubenAssistent.DeleteModel();
			_baugrubenAssistent.DeleteInitForm();
			_baugrubenAssistent.DeleteBaugrube();
			ClearViewmodel();
		}

		/// <summary>
		/// Redraws the model and outline on every input. Volumes are recomputed only once a source
		/// has been chosen. A stored terrain model is used only while the terrain model option is checked.
		/// </summary>
		private void ReCalculateAndDrawBaugrube()
		{
			// Redraws the model at the current inputs and the outline at the corrected base
			// height, whether or not a volume source has been chosen.
			_baugrubenAssistent.RedrawModel(Workspace, new SlopeAngle(Angle, AngleType), Depth, BaseHeight);
			_baugrubenAssistent.DrawGrubenForm(BaseHeight + HeightCorrection);

			if (_baugrubenAssistent.FormDefined && Angle != 0 && Depth != 0 && (EstimateChecked || ChooseDGMChecked))
			{
				// The stored terrain model is used only while that option is checked and a model
				// was accepted. Otherwise the estimate from Depth is used.
				if (ChooseDGMChecked && SelectedDGM != null)
					_baugrubenAssistent.DrawBaugrube(SelectedDGM, new SlopeAngle(Angle, AngleType), HumusDepth);
				else
					_baugrubenAssistent.DrawEstimatedBaugrube(Depth, new SlopeAngle(Angle, AngleType), HumusDepth);

				_baugrubenAssistent.CalculateVolumes();
				GroundLevel = _baugrube.Geometry.UpperDGM.Name;
				Area = Math.Round(_baugrube.Volumes.TotalArea, 3).ToString() + "m²";
				HumusRemoval = Math.Round(_baugrube.Volumes.HumusRemoval, 3).ToString() + "m³";
				Trench = Math.Round(_baugrube.Volumes.Trench, 3).ToString() + "m³";
				Backfill = Math.Round(_baugrube.Volumes.Backfill, 3).ToString("F2") + "m³";
			}
		}

		#endregion
	}
}
#endregion
