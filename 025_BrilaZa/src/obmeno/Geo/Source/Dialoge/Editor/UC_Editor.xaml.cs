/*
 * Edits the drawing element picked in the VectorDraw document of the parent page. A pick comes
 * from a grip selection or from the parent's picked handle and goes through Selection, which maps
 * the figure to one of four SetItem overloads: a stored OBMENO point, a stored OBMENO line, a
 * plain point or a plain polyline. SetItem fills the view model and sets the button states. For
 * lines, m_Line_index walks the vertices, and a marker circle, whose handle is kept in
 * m_VdHandle_Circle, shows the current vertex. Each field handler writes its new value into the
 * view model and calls SaveChanges, which writes back only to a stored point or line through the
 * parent's m_clPointsAndLines. SetEmptySelectState clears the shared selection fields and the
 * marker again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BrilaZa;
using BrilaZa.Source.Dialoge;
using aldenor.GEO;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using aldenor.VDRAW;
using obmeno.PaL;
using obmeno.Util;
using obmeno.WPF.OBMENO_Button;

namespace obmeno.Geo.Source.Dialoge.Editor
{
	/// <summary>
	/// Interaktionslogik für Editor.xaml
	/// </summary>
	public partial class UC_Editor : UserControl
	{
		#region Member
		/// <summary>
		/// Owning page that holds the drawing document, the point and line stores, the managers and
		/// the main menu; every read and write of data goes through it.
		/// </summary>
		private BrilaZa_Arbeiten m_clParentPage = null;
		private bool m_bSelectModeOn = false;
		private bool m_bCancel = false;
		private bool m_bWindowClosed = false;
		/// <summary>
		/// Stored point being edited. When it is non-null, SaveChanges and btn_delete_Click act on
		/// it before any line.
		/// </summary>
		private CL_obmenoPoint m_OBMENOPoint = null;
		/// <summary>
		/// Stored line being edited. It is null while a plain polyline is shown, and the navigation
		/// code then falls back to m_Polyline.
		/// </summary>
		private CL_obmenoLine m_OBMENOLine = null;
		/// <summary>
		/// Point read from a drawing figure that is in none of the stores; it is displayed but
		/// never written back.
		/// </summary>
		private Point3D m_Point = null;
		/// <summary>
		/// Vertices of a plain drawing figure, used for vertex navigation only when m_OBMENOLine is
		/// null.
		/// </summary>
		private PolyLine3D m_Polyline = null;
		/// <summary>
		/// Zero-based index of the shown vertex of the current line; the plus and minus buttons
		/// wrap it around both ends.
		/// </summary>
		internal Int32 m_Line_index = 0;
		/// <summary>
		/// Position of the marker circle for the current vertex. Null means no vertex is marked,
		/// and DrawCurrentPointOfLine then returns at once.
		/// </summary>
		public gPoint m_clCenter = null;
		/// <summary>
		/// Figure most recently passed to Selection; SetItem highlights its handle and Deselection
		/// removes that highlight.
		/// </summary>
		vdFigure selFigure = null;
		/// <summary>
		/// Handle of the marker circle in the document. While it is null the next draw creates a
		/// circle; otherwise the existing circle is moved.
		/// </summary>
		vdHandle m_VdHandle_Circle = null;
		/// <summary>
		/// Attachment paths queued by txt_Anhang_Click; they are moved after the next save and the
		/// list is then emptied.
		/// </summary>
		private List<String> LiToDel = new List<String>();
		#endregion
		#region Constructor
		/// <summary>
		/// Sets up the control, then shows the figure the parent has already picked, or the empty
		/// state when there is none.
		/// </summary>
		public UC_Editor( BrilaZa_Arbeiten clParentPage )
		{
			// Must run first, because it creates the named controls and the viewmodel_Editor
			// resource that Translate and Init use.
			InitializeComponent();
			Translate();
			m_clParentPage = clParentPage;
			viewmodel_Editor.Init( clParentPage );
			if( m_clParentPage.m_vdHndlPickedFigure != null )
			{
				// The picked handle is resolved to its figure and sent down the same Selection
				// path as a grip pick, which also stores it in the selFigure field.
				vdFigure selFigure = (vdFigure)m_clParentPage.m_vd_Frame.m_vd_Dokument.FindFromHandle( m_clParentPage.m_vdHndlPickedFigure, typeof( vdFigure ) );
				Selection( selFigure );
			}
			else SetEmptySelectState();
		}
		#endregion

		#region Business

		/// <summary>
		/// Fetched on each access from the control's resource dictionary, so the XAML bindings and
		/// this code work on one object.
		/// </summary>
		private Editor_Model viewmodel_Editor =>
			(Editor_Model)Resources[ "viewmodel_Editor" ];

		#region GUI Methods
		/// <summary>
		/// Turns the editable fields and the delete button on or off together.
		/// </summary>
		internal void OBMENOElement_selected( Boolean Status )
		{
			viewmodel_Editor.Txt_IsEnabled = Status;
			btn_delete.IsEnabled = Status;
		}

		/// <summary>
		/// Locks the three coordinate fields and the delete button.
		/// </summary>
		internal void DXFElement_selected( Boolean Status )
		{
			viewmodel_Editor.Txt_X_IsEnabled = false;
			viewmodel_Editor.Txt_Y_IsEnabled = false;
			viewmodel_Editor.Txt_Z_IsEnabled = false;
			btn_delete.IsEnabled = false;
		}

		/// <summary>
		/// Prepares the editor for a point. Stored points get editable fields, plain points get
		/// read-only fields. The vertex marker position is dropped, and the line navigation buttons
		/// give way to the point number.
		/// </summary>
		private void Point_selected( Boolean IsOBMENOPoint )
		{
			m_clParentPage.ClearAnweisung();
			if( IsOBMENOPoint ) OBMENOElement_selected( true );
			else viewmodel_Editor.Txt_IsEnabled = false;
			m_clCenter = null;
			SetSpecialLineButtons( false, IsOBMENOPoint );
		}

		/// <summary>
		/// Prepares the editor for a line. m_clCenter is kept because SetCurrentPointOfLine sets it
		/// right after.
		/// </summary>
		private void Line_selected( Boolean IsOBMENOLine )
		{
			m_clParentPage.ClearAnweisung();
			if( IsOBMENOLine ) OBMENOElement_selected( true );
			else viewmodel_Editor.Txt_IsEnabled = false;
			SetSpecialLineButtons( true, IsOBMENOLine );
		}

		private void DXF_selected()
		{
			OBMENOElement_selected( false );
			m_clCenter = null;
		}

		/// <summary>
		/// Places the marker circle on m_clCenter, or moves it there. It draws nothing while
		/// all-vertices mode is on, because no single vertex is current then.
		/// </summary>
		internal void DrawCurrentPointOfLine()
		{
			if( m_clCenter == null ) return;
			// ein Punkt einzeln			
			if( !obmeno.WPF.OBMENO_Button.obmenoButtonExtension.GetIsActive( btn_alle ) )
			{
				if( m_OBMENOLine != null )
				{
					Point3D clMyPoint = new Point3D( m_clCenter.x, m_clCenter.y, m_clCenter.z );
					// Within the tolerance of IDENT_3D, the center is snapped to the exact stored
					// vertex values, so display rounding cannot shift the marker.
					if( m_OBMENOLine.Polyline[ m_Line_index ].IDENT_3D( clMyPoint ) )//überprüfung rundungsfehler double
					{
						m_clCenter.x = m_OBMENOLine.Polyline[ m_Line_index ].X;
						m_clCenter.y = m_OBMENOLine.Polyline[ m_Line_index ].Y;
						m_clCenter.z = m_OBMENOLine.Polyline[ m_Line_index ].Z;
					}
				}
				try
				{
					// An existing circle is looked up by its handle and recentred. Otherwise a new
					// circle is created, and its handle is kept for later moves and for
					// Delete_CircleForLinePoint.
					if( m_VdHandle_Circle != null  )
					{
						vdCircle m_vdCircle = (vdCircle)m_clParentPage.m_vd_Frame.m_vd_Dokument.FindFromHandle( m_VdHandle_Circle, typeof( vdCircle ) );
						m_vdCircle.Center = m_clCenter;
						m_vdCircle.Update();
						m_clParentPage.m_vd_Frame.m_vd_Dokument.Redraw( false );
					}
					else
						m_VdHandle_Circle = CL_aldenorVDRAW.CreateCircle( m_clParentPage.m_vd_Frame.m_vd_Dokument, new Point3D( m_clCenter.x, m_clCenter.y, m_clCenter.z ), 0.25, 0.15, "BRILAZA_Editor", 0, null);				
				}
				catch( Exception ex )
				{
					// Failures while drawing are only logged, with the inner message if there is
					// one and the stack trace; the editor state stays as it is.
					String csTempMessage = (ex.InnerException != null && !String.IsNullOrEmpty( ex.InnerException.Message )) ? ex.InnerException.Message : "";					
					Logger.writeToLogFile("Exception caught: " + ex.Message + "\n" + csTempMessage + "\n" +
						ex.TargetSite.ToString() + Environment.StackTrace);
				}
			}
		}

		/// <summary>
		/// Shows vertex m_Line_index of the current line, taken from the OBMENO line if one is
		/// set and otherwise from the plain polyline. m_Line_index must lie in 0..Count-1 of that
		/// line. The label shows it one-based, so index 0 is shown as "1".
		/// </summary>
		private void SetCurrentPointOfLine()
		{
			if( m_OBMENOLine != null )
			{
				lbl_LinePointNr.Content = ( m_Line_index + 1 ).ToString();
				viewmodel_Editor.Txt_X = m_OBMENOLine.Polyline[ m_Line_index ].X;
				viewmodel_Editor.Txt_Y = m_OBMENOLine.Polyline[ m_Line_index ].Y;
				viewmodel_Editor.Txt_Z = m_OBMENOLine.Polyline[ m_Line_index ].Z;
				// The existing gPoint is reused through SetValue, so the marker circle, whose
				// Center was assigned from it, gets the new position on the next draw.
				if( m_clCenter == null ) m_clCenter = new gPoint( m_OBMENOLine.Polyline[ m_Line_index ].X, m_OBMENOLine.Polyline[ m_Line_index ].Y, m_OBMENOLine.Polyline[ m_Line_index ].Z );
				else m_clCenter.SetValue( m_OBMENOLine.Polyline[ m_Line_index ].X, m_OBMENOLine.Polyline[ m_Line_index ].Y, m_OBMENOLine.Polyline[ m_Line_index ].Z );
			}
			else
			{
				lbl_LinePointNr.Content = ( m_Line_index + 1 ).ToString();
				viewmodel_Editor.Txt_X = m_Polyline[ m_Line_index ].X;
				viewmodel_Editor.Txt_Y = m_Polyline[ m_Line_index ].Y;
				viewmodel_Editor.Txt_Z = m_Polyline[ m_Line_index ].Z;
				if( m_clCenter == null ) m_clCenter = new gPoint( m_Polyline[ m_Line_index ].X, m_Polyline[ m_Line_index ].Y, m_Polyline[ m_Line_index ].Z );
				else m_clCenter.SetValue( m_Polyline[ m_Line_index ].X, m_Polyline[ m_Line_index ].Y, m_Polyline[ m_Line_index ].Z );
			}
			// Draws or moves the marker for the vertex that was just shown.
			DrawCurrentPointOfLine();
		}

		/// <summary>
		/// Schreibt die Attribute in den Editor für OBMENO_Polypunkt
		/// </summary>
		/// <param name="clOBMENOPoint"></param>
		internal void SetItem( CL_obmenoPoint clOBMENOPoint )
		{
			// A null point leaves the editor unchanged.
			if( clOBMENOPoint == null ) return;
			m_OBMENOPoint = clOBMENOPoint;
			Point_selected( true );
			// A leading asterisk marks a point that has dedicated DGM keys, for example "*Point"
			// when KeysOfDedicatedDgms holds one key.
			viewmodel_Editor.Txt_Typ = m_OBMENOPoint.KeysOfDedicatedDgms.Count > 0 ? "*Point" : "Point";
			viewmodel_Editor.Txt_Punktnummer = m_OBMENOPoint.Attributes.PointNo;
			viewmodel_Editor.Txt_Beschreibung = m_OBMENOPoint.Attributes.Description;
			viewmodel_Editor.Txt_Code = m_OBMENOPoint.Attributes.Code;
			viewmodel_Editor.Txt_Layer = m_OBMENOPoint.Attributes.Layername;
			viewmodel_Editor.Txt_Anhang = m_OBMENOPoint.Attributes.Attachment;
			viewmodel_Editor.Txt_X = m_OBMENOPoint.obmenoPoint.X;
			viewmodel_Editor.Txt_Y = m_OBMENOPoint.obmenoPoint.Y;
			viewmodel_Editor.Txt_Z = m_OBMENOPoint.obmenoPoint.Z;
			// Point_selected has just set the caption to the whole-line text through
			// SetSpecialLineButtons, so it is set back to point deletion here.
			btn_delete.Content = App.Translate( "Glossar_PunktLöschen", "Punkt löschen" );
			// Reference and stake-out points, and points described as "OBMENO-DGM", are shown
			// read-only and cannot be deleted.
			if( m_OBMENOPoint.Attributes.Code == "Reference" || m_OBMENOPoint.Attributes.Code == "StakeOut" || m_OBMENOPoint.Attributes.Description == "OBMENO-DGM" )
			{
				btn_delete.IsEnabled = false;
				viewmodel_Editor.Txt_IsEnabled = false;
			}
			// Relies on selFigure, which Selection sets before it calls this overload.
			CL_aldenorVDRAW.HighLightEntity( m_clParentPage.m_vd_Frame.m_vd_Dokument, selFigure.Handle, true ); //Hervorhebung
		}

		/// <summary>
		/// Schreibt die Attribute in den Editor für OBMENO_Linie
		/// </summary>
		/// <param name="clOBMENOLine"></param>
		internal void SetItem( CL_obmenoLine clOBMENOLine )
		{
			if( clOBMENOLine == null ) return;
			m_OBMENOLine = clOBMENOLine;
			// Clearing the point makes SaveChanges and btn_delete_Click act on the line.
			m_OBMENOPoint = null;
			Line_selected( true );
			viewmodel_Editor.Txt_Typ = clOBMENOLine.KeysOfDedicatedDgms.Count > 0 ? "*Linie" : "Linie";
			viewmodel_Editor.Txt_Beschreibung = m_OBMENOLine.Attributes.Description;
			viewmodel_Editor.Txt_Code = m_OBMENOLine.Attributes.Code;
			viewmodel_Editor.Txt_Layer = m_OBMENOLine.Attributes.Layername;
			viewmodel_Editor.Txt_Anhang = m_OBMENOLine.Attributes.Attachment;
			// Every new line starts at its first vertex, which the label shows as "1".
			m_Line_index = 0;
			// The area and closed toggles mirror the stored attributes, so the next click flips
			// the real state.
			btn_Flaeche.SetIsSelected( m_OBMENOLine.Attributes.IsArea );
			btn_Geschlossen.SetIsSelected( m_OBMENOLine.Attributes.Closed );

			SetCurrentPointOfLine();
			CL_aldenorVDRAW.HighLightEntity( m_clParentPage.m_vd_Frame.m_vd_Dokument, selFigure.Handle, true ); //Hervorhebung
		}

		/// <summary>
		/// Setzt Item als einzelnen Punkt
		/// </summary>
		/// <param name="clPoint"></param>
		internal void SetItem( Point3D clPoint, vdHandle VdHandleFigure )
		{
			// A null point leaves the editor unchanged.
			if( clPoint == null ) return;
			m_Point = clPoint;
			// Both stored references are cleared, so SaveChanges has nothing to write for a plain
			// point.
			m_OBMENOPoint = null;
			m_OBMENOLine = null;
			Point_selected( false );
			viewmodel_Editor.Txt_Typ = "Point";
			viewmodel_Editor.Txt_Punktnummer = String.Empty;
			viewmodel_Editor.Txt_Beschreibung = String.Empty;
			viewmodel_Editor.Txt_Code = String.Empty;
			// The layer is the only attribute a plain figure supplies; the other text fields are
			// emptied.
			viewmodel_Editor.Txt_Layer = selFigure != null ? selFigure.Layer.Name : String.Empty;
			viewmodel_Editor.Txt_Anhang = String.Empty;
			viewmodel_Editor.Txt_X = m_Point.X;
			viewmodel_Editor.Txt_Y = m_Point.Y;
			viewmodel_Editor.Txt_Z = m_Point.Z;
			btn_delete.Content = App.Translate( "Glossar_PunktLöschen", "Punkt löschen" );
			CL_aldenorVDRAW.HighLightEntity( m_clParentPage.m_vd_Frame.m_vd_Dokument, selFigure.Handle, true ); //Hervorhebung
		}

		/// <summary>
		/// Setzt Item als einzelne Linie
		/// </summary>
		/// <param name="clLine"></param>
		internal void SetItem( PolyLine3D clLine, vdHandle VdHandleFigure )
		{
			if( clLine == null ) return;
			// Figures on the layer "OBMENO-Maschine" are ignored and leave the editor unchanged.
			if( "OBMENO-Maschine" == ( (vdFigure)m_clParentPage.m_vd_Frame.m_vd_Dokument.FindFromHandle( VdHandleFigure, typeof( vdFigure ) ) ).Layer.Name ) return; //Filter Maschine
			// Clearing the OBMENO line makes SetCurrentPointOfLine, the plus and minus buttons
			// and SaveChanges use m_Polyline instead.
			m_OBMENOLine = null; //Nicht OBMENO Linie
			m_OBMENOPoint = null;
			m_Polyline = clLine;
			Line_selected( false );
			viewmodel_Editor.Txt_Typ = "Linie";
			viewmodel_Editor.Txt_Beschreibung = String.Empty;
			viewmodel_Editor.Txt_Code = String.Empty;
			viewmodel_Editor.Txt_Layer = selFigure != null ? selFigure.Layer.Name : String.Empty;
			viewmodel_Editor.Txt_Anhang = String.Empty;
			// These fields are filled from vertex 1 first and then overwritten by
			// SetCurrentPointOfLine with vertex 0.
			viewmodel_Editor.Txt_X = clLine[ 1 ].X;
			viewmodel_Editor.Txt_Y = clLine[ 1 ].Y;
			viewmodel_Editor.Txt_Z = clLine[ 1 ].Z;
			m_Line_index = 0;
			SetCurrentPointOfLine();
			CL_aldenorVDRAW.HighLightEntity( m_clParentPage.m_vd_Frame.m_vd_Dokument, selFigure.Handle, true ); //Hervorhebung
		}

		/// <summary>
		/// Setzt die OBMENO-Linie Buttons
		/// </summary>
		/// <param name="bOn"></param>
		private void SetSpecialLineButtons( Boolean bOn, Boolean IsOBMENOLine )
		{
			viewmodel_Editor.Txt_Punktnummer_Visibility = !bOn ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
			lbl_LinePointNr.Visibility = bOn ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
			btn_alle.Visibility = bOn ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
			btn_minus.Visibility = bOn ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
			btn_plus.Visibility = bOn ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
			if( IsOBMENOLine )
			{
				// When bOn is false the && stops before Count is read, so a null m_OBMENOLine is
				// not touched on this path. The closed toggle is hidden once the line is an area.
				btn_Flaeche.Visibility = bOn && m_OBMENOLine.Polyline.Count > 2 ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
				btn_Geschlossen.Visibility = bOn && m_OBMENOLine.Polyline.Count > 2 && !m_OBMENOLine.Attributes.IsArea ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
				btn_delete.Content = bOn && m_OBMENOLine.Polyline.Count > 2 ? App.Translate( "Glossar_PunktLöschen", "Punkt löschen" ) : App.Translate( "Glossar_LinieLöschen", "Linienzug löschen" );
			}
			else //DXF Linie
			{
				// Plain lines get no all-vertices mode and no area or closed toggles, because none
				// of these can be saved for them.
				btn_alle.Visibility = System.Windows.Visibility.Hidden;
				btn_Flaeche.Visibility = System.Windows.Visibility.Hidden;
				btn_Geschlossen.Visibility = System.Windows.Visibility.Hidden;
			}
		}

		/// <summary>
		/// Setzt den Editor auf den Zustand ohne Auswahl zurück
		/// </summary>
		private void SetEmptySelectState()
		{
			// NaN shows empty coordinate fields instead of a real position.
			viewmodel_Editor.Txt_X = Double.NaN;
			viewmodel_Editor.Txt_Y = Double.NaN;
			viewmodel_Editor.Txt_Z = Double.NaN;
			viewmodel_Editor.Txt_Beschreibung = String.Empty;
			viewmodel_Editor.Txt_Code = String.Empty;
			viewmodel_Editor.Txt_Layer = String.Empty;
			viewmodel_Editor.Txt_Punktnummer = String.Empty;
			viewmodel_Editor.Txt_Typ = String.Empty;
			viewmodel_Editor.Txt_Anhang = String.Empty;
			Txt_IsEnable( false );
			// Leaves all-vertices mode, so the next line starts in single-vertex mode.
			btn_alle.SetIsActive( false );
			btn_delete.IsEnabled = false;
			// Passing true with bOn false only hides the line buttons. m_OBMENOLine is still
			// dereferenced here, so this runs before it is cleared below.
			SetSpecialLineButtons( false, true );
			m_clParentPage.SetAnweisung( App.Translate( "Glossar_ElementAuswählen", "Element wählen" ) );
			m_OBMENOLine = null;
			m_OBMENOPoint = null;
			m_Point = null;
			m_Polyline = null;
			m_clCenter = null;
			// Marks the marker circle as deleted and clears its handle, so the next line creates a
			// fresh circle.
			Delete_CircleForLinePoint();
			m_clParentPage.m_vd_Frame.m_vd_Dokument.Redraw( false );
		}

		private void Txt_IsEnable( Boolean IsEnable )
		{
			viewmodel_Editor.Txt_IsEnabled = IsEnable;
		}

		/// <summary>
		/// Gibt den freien Mauseingabemodus für den Dialog frei
		/// </summary>
		internal void Start_Selection()
		{
			m_clParentPage.m_bMouseEventOff = true;
			m_clParentPage.m_vd_Frame.m_vd_Dokument.EnableAutoGripOn = true;
			m_clParentPage.m_vd_Frame.m_vd_Dokument.GripSelectionModified += OnGripSelectionModified;
		}

		/// <summary>
		/// Runs on every grip selection change, shows the picked figures and then empties the grip
		/// selection for the next pick.
		/// </summary>
		private void OnGripSelectionModified( object sender, vdLayout layout, vdSelection gripSelection )
		{
			// The handler is detached while the filter runs, so changes made by filtering do not
			// reach it. It is attached again before the figures are shown.
			m_clParentPage.m_vd_Frame.m_vd_Dokument.GripSelectionModified -= OnGripSelectionModified;

			vdFilterObject filter = new vdFilterObject();
			filter.Deleted = 0;

			// nur nicht gelöschte Figuren rein !!!
			gripSelection.ApplyFilter( filter );

			m_clParentPage.m_vd_Frame.m_vd_Dokument.GripSelectionModified += OnGripSelectionModified;
			// Figures that survive the filter are shown in the editor.
			if( gripSelection.Count != 0 )
			{
				Selection( gripSelection );
			}
			if( gripSelection.Count > 0 )
			{
				// The grip selection is emptied one element at a time and invalidated, so the
				// grips disappear and the next pick starts from nothing.
				while( gripSelection.Count > 0 )
					gripSelection.RemoveAt( 0 );

				gripSelection.Invalidate();
			}
		}

		/// <summary>
		/// Clears the previous highlight and marker, then shows each figure in turn. Each figure
		/// overwrites the editor state, so the last figure in the selection is the one that stays.
		/// Exceptions are swallowed and leave whatever state was reached.
		/// </summary>
		private void Selection( vdSelection selection )
		{
			try
			{
				Deselection();
				foreach( vdFigure myFigure in selection )
				{
					Selection( myFigure );
				}
			}
			catch { }
		}

		/// <summary>
		/// Maps a drawing figure to an editor item. A vdInsert is looked up by its VectorDraw
		/// handle, first among the points, then the fix points, then the stake-out points, and
		/// otherwise shown as a plain point. A vdPolyline is shown as a OBMENO line if its handle
		/// is known, otherwise as plain geometry. Lines, arcs, circles and ellipses always become
		/// plain polylines.
		/// </summary>
		private void Selection( vdFigure figure )
		{
			try
			{
				// Stored before any SetItem call, because SetItem highlights it and reads its
				// layer.
				selFigure = figure;
				// The comparison is by exact type, so a subclass of these types matches no branch
				// and the editor stays unchanged.
				Type myType = figure.GetType();
				if( myType == typeof( vdInsert ) ) //Punkte
				{
					// auf OBMENO-Punkt prüfen
					KeyValuePair<Int32, CL_obmenoPoint> PointEntry = m_clParentPage.m_clPointsAndLines.Points.PointEntries
						.SingleOrDefault( x => x.Value.Attributes.VdrawHandle == figure.Handle );
					if( PointEntry.Value != null ) //Überprüfung ob Punkt existiert 
					{
						CL_obmenoPoint clOBMENOPoint = PointEntry.Value;
						SetItem( clOBMENOPoint );
						return;
					}

					// auf FixPoint resp. StakeOutPoint prüfen
					var FixPointEntry = m_clParentPage.m_clFixAndStakeOutPoints.FixPoints.PointEntries.SingleOrDefault( x => x.Value.Attributes.VdrawHandle == figure.Handle );
					if( FixPointEntry.Value != null ) //Überprüfung ob Punkt existiert 
					{
						CL_obmenoPoint clOBMENOPoint = FixPointEntry.Value;
						SetItem( clOBMENOPoint );
						return;
					}
					var StakeOutPointEntry = m_clParentPage.m_clFixAndStakeOutPoints.StakeOutPoints.PointEntries.SingleOrDefault( x => x.Value.Attributes.VdrawHandle == figure.Handle );
					if( StakeOutPointEntry.Value != null ) //Überprüfung ob Punkt existiert 
					{
						CL_obmenoPoint clOBMENOPoint = StakeOutPointEntry.Value;
						SetItem( clOBMENOPoint );
						return;
					}
					// An insert found in none of the three stores is shown as a plain point at its
					// insertion point.
					SetItem( new Point3D( ( (vdInsert)figure ).InsertionPoint.x, ( (vdInsert)figure ).InsertionPoint.y, ( (vdInsert)figure ).InsertionPoint.z ), figure.Handle ); // nicht in _clPointsAndLines enthalten
					return;
				}
				if( myType == typeof( vdPoint ) ) //Punkt
				{
					SetItem( new Point3D( ( (vdPoint)figure ).InsertionPoint.x, ( (vdPoint)figure ).InsertionPoint.y, ( (vdPoint)figure ).InsertionPoint.z ), figure.Handle ); // nicht in _clPointsAndLines enthalten
					return;
				}
				if( myType == typeof( vdPolyline ) ) //PolyLine
				{
					// auf OBMENO-Polyline prüfen, Zuordnung über das VectorDraw-Handle
					KeyValuePair<Int32, CL_obmenoLine> LineEntry = m_clParentPage.m_clPointsAndLines.Lines.LineEntries
						.SingleOrDefault( x => x.Value.Attributes.VdrawHandle == figure.Handle );
					if( LineEntry.Value != null ) //Überprüfung ob Line existiert 
					{
						CL_obmenoLine clOBMENOLine = (CL_obmenoLine)LineEntry.Value;
						SetItem( clOBMENOLine );
					}
					else
					{
						// An unknown polyline is converted to a PolyLine3D and shown as a plain
						// line.
						SetItem( CL_aldenorVDRAW.GetPolyVekFromEntity( figure, true ), figure.Handle ); // nicht in _clPointsAndLines enthalten
					}
					return;
				}
				if( myType == typeof( vdLine ) || myType == typeof( vdArc ) || myType == typeof( vdCircle ) || myType == typeof( vdEllipse ) ) //PolyLine
				{
					// These curves are converted to vertex lists, so they can be stepped through
					// like a polyline.
					SetItem( CL_aldenorVDRAW.GetPolyVekFromEntity( figure, true ), figure.Handle ); // nicht in _clPointsAndLines enthalten
					return;
				}
			}
			catch { }
		}

		/// <summary>
		/// Setzt die Selektierungen zurück
		/// </summary>
		private void Deselection()
		{
			if( selFigure != null )
			{
				if( m_clParentPage.m_vd_Frame.m_vd_Dokument != null )
				{
					selFigure.HighLight = false;
					CL_aldenorVDRAW.HighLightEntity( m_clParentPage.m_vd_Frame.m_vd_Dokument, selFigure.Handle, false );
					Delete_CircleForLinePoint();
				}
			}
			// Also removes the marker when no figure was picked. After the first call the handle
			// is null, so a second call does nothing.
			Delete_CircleForLinePoint();
		}

		/// <summary>
		/// Removes the marker circle for the current vertex, if there is one.
		/// </summary>
		private void Delete_CircleForLinePoint()
		{
			if( m_VdHandle_Circle != null )
			{
				// evtl. altes Kreis-Figure löschen
				vdCircle m_vdCircle = (vdCircle)m_clParentPage.m_vd_Frame.m_vd_Dokument.FindFromHandle( m_VdHandle_Circle, typeof( vdCircle ) );
				// The circle is flagged as deleted and invalidated, not taken out of the document.
				m_vdCircle.Deleted = true;
				m_vdCircle.Invalidate();
				m_clParentPage.m_vd_Frame.m_vd_Dokument.Redraw( false );
				// Both handle and center are cleared. The next SetCurrentPointOfLine sets a new
				// center, and the draw then creates a new circle.
				m_VdHandle_Circle = null;
				m_clCenter = null;
			}
		}

		#endregion
		#endregion
		#region Events

		#region Buttons
		/// <summary>
		/// Beendet den Editor und gibt die Mainmenübuttons wieder frei.
		/// </summary>
		private void btn_Beenden_Click( Object sender, EventArgs e )
		{
			// Releases the document first, then puts the main menu back into the parent's menu
			// frame.
			Beenden();
			m_clParentPage.frame_menue.Navigate( m_clParentPage.m_clMainMenu );
		}

		/// <summary>
		/// Undoes UserControl_Loaded: turns parent mouse handling back on, turns auto grips off and
		/// detaches the grip handler. It also enables the main menu buttons and the description
		/// panel again and removes highlight and marker.
		/// </summary>
		public void Beenden()
		{
			m_clParentPage.m_bMouseEventOff = false;
			// Without a document there are no grips or handler to release; the remaining steps
			// still run.
			if( m_clParentPage.m_vd_Frame.m_vd_Dokument != null )
			{
				m_clParentPage.m_vd_Frame.m_vd_Dokument.EnableAutoGripOn = false;
				m_clParentPage.m_vd_Frame.m_vd_Dokument.GripSelectionModified -= OnGripSelectionModified;
			}
			m_clParentPage.m_clMainMenu.ButtonIsEnable( true );
			m_clParentPage.UC_Beschreibung.IsEnabled = true;
			Deselection();
		}

		/// <summary>
		/// Liest die Koordinaten aus dem Editor
		/// </summary>
		private Boolean GetCurrentCoordinates( out Point3D clNewPoint, out Boolean bOnlyZ )
		{
			//Bool wird gesetzt um zu prüfen ob alle Werte im Array übergeben werden sollen
			clNewPoint = new Point3D();
			// In all-vertices mode only Z is taken; X and Y keep the values that new Point3D gives
			// them.
			bOnlyZ = btn_alle.GetIsActive();
			// X/Y nur bei Einzelpunkt übernehmen
			if( !bOnlyZ )
			{
				clNewPoint.X = viewmodel_Editor.Txt_X;
				clNewPoint.Y = viewmodel_Editor.Txt_Y;
			}
			clNewPoint.Z = viewmodel_Editor.Txt_Z;
			return true;
		}

		/// <summary>
		/// Übernimmt die Änderungen am ausgewählten OBMENO-Punkt und speichert sie
		/// </summary>
		private void UpdatePoint()
		{
			Boolean _bNeedFullUpdate = false;
			Boolean _bGewerkTableUpdate = false;
			String m_csPunktnr = viewmodel_Editor.Txt_Punktnummer.Trim();
			String m_csBeschreibung = viewmodel_Editor.Txt_Beschreibung.Trim();
			String m_csCode = viewmodel_Editor.Txt_Code.Trim();
			String m_csLayer = viewmodel_Editor.Txt_Layer.Trim();
			String m_csAnlage = viewmodel_Editor.Txt_Anhang.Trim();
			if( m_csPunktnr.CompareTo( m_OBMENOPoint.Attributes.PointNo ) != 0 )
			{
				_bNeedFullUpdate = true;
				_bGewerkTableUpdate = true;
			}
			if( m_csCode.CompareTo( m_OBMENOPoint.Attributes.Code ) != 0 ) _bNeedFullUpdate = true;
			if( m_csBeschreibung.CompareTo( m_OBMENOPoint.Attributes.Description ) != 0 ) _bNeedFullUpdate = true;
			if( m_csLayer.CompareTo( m_OBMENOPoint.Attributes.Layername ) != 0 ) _bNeedFullUpdate = true;
			if( m_csAnlage.CompareTo( m_OBMENOPoint.Attributes.Attachment ) != 0 ) _bNeedFullUpdate = true;
			// überprüft Z-Koordinate
			Point3D clNewPoint;
			Boolean bOnlyZ;
			if( !GetCurrentCoordinates( out clNewPoint, out bOnlyZ ) ) return;
			// Prüfung, ändert sich die Geometrie
			if( !clNewPoint.IDENT_3D( m_OBMENOPoint.obmenoPoint ) )
			{
				_bNeedFullUpdate = true;
				m_OBMENOPoint.Update( clNewPoint, m_clParentPage.m_vd_Frame.m_vd_Dokument );
			}
			//Änderung gefunden - speichern
			if( _bNeedFullUpdate )
			{
				if( _bGewerkTableUpdate )
				{
					// The old number is removed while the attributes still hold it, so
					// UpdatePointNo must come after RemovePointNo and AddPointNo.
					m_clParentPage.m_obmenoPointManager.RemovePointNo( m_OBMENOPoint.Attributes.PointNo );
					m_clParentPage.m_obmenoPointManager.AddPointNo( m_csPunktnr );
					m_OBMENOPoint.Attributes.UpdatePointNo( m_csPunktnr );
				}
				m_OBMENOPoint.Attributes.Update( m_csCode, m_csBeschreibung, m_csLayer);
				m_OBMENOPoint.Attributes.UpdateAttachment( m_csAnlage );
				if( m_OBMENOPoint != null )
				{
					// Points that belong to DGMs make those DGMs rebuild with the changed values.
					if( m_OBMENOPoint.KeysOfDedicatedDgms.Count > 0 )
						m_clParentPage.m_clPointsAndLines.UpdateDGMs( m_clParentPage.m_vd_Frame.m_vd_Dokument, m_clParentPage.m_clDgmApp, m_OBMENOPoint.KeysOfDedicatedDgms, CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.DGM_Path, CL_OBMENO_Pilot_Global.m_clPointSymbols );
				}
				// The stored symbol's relative path is needed to redraw the point when it is
				// saved.
				String csTempSymbolPath = CL_OBMENO_Pilot_Global.m_clPointSymbols.GetItem_Symbol( m_OBMENOPoint.Attributes.Symbol ).PathRelative_Symbol;
				m_clParentPage.m_clPointsAndLines.UpdateAndSave( m_OBMENOPoint, m_clParentPage.m_vd_Frame.m_vd_Dokument, csTempSymbolPath, CL_OBMENO_Pilot_Global.m_csApplicationName, "PointsAndLines" );
				// Refreshes the description panel only when it shows this same point and selection
				// is active there.
				if( m_clParentPage.btn_auswaehlen.GetIsSelect() && m_OBMENOPoint == m_clParentPage.UC_Beschreibung.OBMENO_Point )
					m_clParentPage.UC_Beschreibung.Set( m_OBMENOPoint, m_clParentPage.m_clPointsAndLines, m_clParentPage.m_vd_Frame.m_vd_Dokument );
			}
		}

		/// <summary>
		/// Writes the changed attributes and coordinates to the stored line and always saves it.
		/// The flag only controls whether the attributes are rewritten.
		/// </summary>
		private void UpdateLine()
		{
			Boolean _bNeedFullUpdate = false;
			// The description is compared untrimmed, unlike the other fields.
			String csNewDescription = viewmodel_Editor.Txt_Beschreibung;
			String csNewCode = viewmodel_Editor.Txt_Code.Trim();
			String csNewLayer = viewmodel_Editor.Txt_Layer.Trim();
			String m_csAnlage = viewmodel_Editor.Txt_Anhang.Trim();
			if( csNewCode.CompareTo( m_OBMENOLine.Attributes.Code ) != 0 ) _bNeedFullUpdate = true;
			if( csNewDescription.CompareTo( m_OBMENOLine.Attributes.Description ) != 0 ) _bNeedFullUpdate = true;
			if( csNewLayer.CompareTo( m_OBMENOLine.Attributes.Layername ) != 0 ) _bNeedFullUpdate = true;
			if( m_csAnlage.CompareTo( m_OBMENOLine.Attributes.Attachment ) != 0 ) _bNeedFullUpdate = true;
			// überprüft Z-Koordinate
			Point3D clNewPoint;
			Boolean bOnlyZ;
			if( !GetCurrentCoordinates( out clNewPoint, out bOnlyZ ) ) return;
			if( _bNeedFullUpdate )
			{
				m_OBMENOLine.Attributes.Update( csNewCode, csNewDescription, csNewLayer );
				m_OBMENOLine.Attributes.UpdateAttachment( m_csAnlage );
			}
			// In all-vertices mode the entered Z is given to the whole line; otherwise only the
			// current vertex changes, and only if it moved beyond the IDENT_3D tolerance.
			if( bOnlyZ )
				m_OBMENOLine.Update_Z_Value( clNewPoint.Z );
			else
			{
				if( !clNewPoint.IDENT_3D( m_OBMENOLine.Polyline[ m_Line_index ] ) ) //überprüfung rundungsfehler double
				{
					_bNeedFullUpdate = true;
					m_OBMENOLine.UpdatePoint( clNewPoint, m_Line_index );
				}
			}
			// The line symbol is looked up from code, width, symbol, layer and colour, so it
			// matches the attributes just written.
			CL_obmenoLineSymbol clLineSymbol = CL_OBMENO_Pilot_Global.m_clLineSymbols.GetItem_Symbol( m_OBMENOLine.Attributes.Code, m_OBMENOLine.Attributes.Width, m_OBMENOLine.Attributes.Symbol, m_OBMENOLine.Attributes.Layername, m_OBMENOLine.Attributes.aldenorColor.Argb );
			m_OBMENOLine.UpdateLineDescription( m_clParentPage.m_vd_Frame.m_vd_Dokument );
			if( m_OBMENOLine.KeysOfDedicatedDgms.Count > 0 ) //is part of one or more dgms
				m_clParentPage.m_clPointsAndLines.UpdateDGMs( m_clParentPage.m_vd_Frame.m_vd_Dokument, m_clParentPage.m_clDgmApp, m_OBMENOLine.KeysOfDedicatedDgms, CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.DGM_Path, CL_OBMENO_Pilot_Global.m_clPointSymbols );
			m_clParentPage.m_clPointsAndLines.UpdateAndSave( m_OBMENOLine, m_clParentPage.m_vd_Frame.m_vd_Dokument, clLineSymbol, CL_OBMENO_Pilot_Global.m_csApplicationName, "PointsAndLines" );
			// The field is reloaded from the attributes after the save, so it shows what was
			// stored.
			viewmodel_Editor.Txt_Beschreibung = m_OBMENOLine.Attributes.Description;
			UC_Beschreibung_Update();
		}

		/// <summary>
		/// Moves every queued attachment via CurrentToDeleted, then empties the list so no file is
		/// handled twice.
		/// </summary>
		private void AnhangToDeleted()
		{
			foreach( String path in LiToDel )
			{
				BrilaZa_Tools.Dateihandling.CurrentToDeleted( path );
			}
			LiToDel.Clear();
		}

		private void btn_Adopt_Click( object sender, System.Windows.RoutedEventArgs e )
		{
			SaveChanges();
		}

		/// <summary>
		/// Saves to whichever OBMENO element is selected; a point takes precedence. Plain drawing
		/// figures are never written back. Queued attachments are moved away only after the save.
		/// </summary>
		private void SaveChanges()
		{
			if( m_OBMENOPoint != null ) UpdatePoint();
			else if( m_OBMENOLine != null ) UpdateLine();
			// Runs after the save, so an attachment is moved only once the element has been
			// written.
			if( LiToDel.Count > 0 ) AnhangToDeleted();
		}

		/// <summary>
		/// Löscht den ausgewählten Punkt der ausgewählten Line
		/// </summary>
		private void btn_delete_Click( Object sender, System.Windows.RoutedEventArgs e )
		{
			String csInfo = String.Empty;
			// The action is chosen by comparing the button caption with the translated whole-line
			// text, so the caption set elsewhere decides what is deleted.
			if( btn_delete.Content.ToString() == App.Translate( "Glossar_LinieLöschen", "Linienzug löschen" ) )
				csInfo = App.Translate( "QU_LinieLöschenLang", "Soll der ausgewählte Liniezug gelöscht werden?" );
			else
				csInfo = App.Translate( "QU_PunktLöschenLang", "Soll der ausgewählte Punkt gelöscht werden?" );
			using( OBMENOMessageBoxen.ObmenoMessageBox msg = new OBMENOMessageBoxen.ObmenoMessageBox( OBMENOMessageBoxen.MsgTitle.FE_Fehler, OBMENOMessageBoxen.ButLayout.OkCancel, csInfo, new System.Drawing.Point( 0, 0 ), new System.Drawing.Size( 720, 560 ), CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode ) )
			{
				msg.ShowDialog();
				// Cancelling the dialog leaves everything unchanged.
				if( msg.DialogResult == System.Windows.Forms.DialogResult.Cancel ) return;
			}
			Boolean bElementRemoved = false;
			if( m_OBMENOPoint != null ) //OBMENOPunkt
			{
				//Wenn der Punkt Teil eines oder mehrerer DGM ist, werden diese beim Löschvorgang auch upgedatet
				m_clParentPage.m_obmenoPointManager.RemovePointNo( m_OBMENOPoint );
				m_clParentPage.m_clPointsAndLines.RemoveAndSave( m_OBMENOPoint, m_clParentPage.m_vd_Frame.m_vd_Dokument );
				if( m_OBMENOPoint.KeysOfDedicatedDgms.Count > 0 ) //is part of one or more dgms
					m_clParentPage.m_clPointsAndLines.UpdateDGMs( m_clParentPage.m_vd_Frame.m_vd_Dokument, m_clParentPage.m_clDgmApp, m_OBMENOPoint.KeysOfDedicatedDgms, CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.DGM_Path, CL_OBMENO_Pilot_Global.m_clPointSymbols );

				// If the parent still has this point picked, its pick is cleared so it no longer
				// refers to a removed figure.
				if( m_clParentPage.m_vdHndlPickedFigure != null && m_clParentPage.bIsOBMENO )
				{
					//OBMENOPunkt
					if( m_OBMENOPoint.Attributes.VdrawHandle == m_clParentPage.m_vdHndlPickedFigure )
						m_clParentPage.Command_DeSelectFigure();
				}
				bElementRemoved = true;
			}
			else if( m_OBMENOLine != null ) //OBMENOLine
			{
				// The marker position is dropped; the single-vertex branch sets it again through
				// SetCurrentPointOfLine.
				m_clCenter = null;
				if( btn_delete.Content.ToString() == App.Translate( "Glossar_LinieLöschen", "Linienzug löschen" ) )
				{
					m_clParentPage.m_obmenoLineManager.RemovePointNo( m_OBMENOLine );
					m_clParentPage.m_clPointsAndLines.RemoveAndSave( m_OBMENOLine, m_clParentPage.m_vd_Frame.m_vd_Dokument );
					bElementRemoved = true;
					Deselection();
					if( m_clParentPage.m_vdHndlPickedFigure != null && m_clParentPage.bIsOBMENO )
					{
						//OBMENOLine
						if( m_OBMENOLine.Attributes.VdrawHandle == m_clParentPage.m_vdHndlPickedFigure )
							m_clParentPage.Command_DeSelectFigure();
					}
				}
				else
				{
					// Removes only the current vertex and saves the line with the symbol for its
					// code.
					m_OBMENOLine.RemovePoint( m_Line_index, m_clParentPage.m_vd_Frame.m_vd_Dokument );
					CL_obmenoLineSymbol clLineSymbol = CL_OBMENO_Pilot_Global.m_clLineSymbols.GetItem( m_OBMENOLine.Attributes.Code );
					m_clParentPage.m_clPointsAndLines.UpdateAndSave( m_OBMENOLine, m_clParentPage.m_vd_Frame.m_vd_Dokument, clLineSymbol, CL_OBMENO_Pilot_Global.m_csApplicationName, "PointsAndLines" );
					// Pulls the index back when the last vertex was removed. With 4 vertices and
					// index 3, Count becomes 3 and the index becomes 2.
					if( m_Line_index >= m_OBMENOLine.Polyline.Count ) m_Line_index--;
					SetCurrentPointOfLine();
					// With two or fewer vertices left, area and closed make no sense, and only the
					// whole line can be deleted.
					if( m_OBMENOLine.Polyline.Count <= 2 )
					{
						btn_Flaeche.IsEnabled = false;
						btn_Geschlossen.IsEnabled = false;
						btn_delete.Content = App.Translate( "Glossar_LinieLöschen", "Linienzug löschen" );
					}
					viewmodel_Editor.Txt_Beschreibung = m_OBMENOLine.Attributes.Description;
					( (CL_aldenorPolyOffsetParameter)m_clParentPage.m_clRover.SelectedFigure.OffsetParameter ).m_clPoly = m_OBMENOLine.Polyline;
					m_clParentPage.m_vdHndlPickedFigure = m_OBMENOLine.Attributes.VdrawHandle;
					if( m_clParentPage.m_clRover.SelectedFigure.SelectedFigure != 0 ) m_clParentPage.m_clRover.Set_Selected_Figure( m_OBMENOLine.Attributes.VdrawHandle ); //Generiert aus neuen Polyoffset Parameter die entspr. Figur
				}
				// DGMs that contain the line are rebuilt and the stores saved, for both the
				// whole-line and the single-vertex case.
				if( m_OBMENOLine.KeysOfDedicatedDgms.Count > 0 ) //is part of one or more dgms
				{
					m_clParentPage.m_clPointsAndLines.UpdateDGMs( m_clParentPage.m_vd_Frame.m_vd_Dokument, m_clParentPage.m_clDgmApp, m_OBMENOLine.KeysOfDedicatedDgms, CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.DGM_Path, CL_OBMENO_Pilot_Global.m_clPointSymbols );
					m_clParentPage.m_clPointsAndLines.Save();
				}
			}
			// After a removal nothing is left to edit, so the editor returns to the empty state.
			if( bElementRemoved )
			{
				m_OBMENOPoint = null;
				m_OBMENOLine = null;
				SetEmptySelectState();
			}
			UC_Beschreibung_Update();
		}

		/// <summary>
		/// Switches the line between area and open, saves, and reloads the editor, which also
		/// resets the vertex index to 0.
		/// </summary>
		private void btn_Flaeche_Click( Object sender, System.Windows.RoutedEventArgs e )
		{
			if( !m_OBMENOLine.Attributes.IsArea )
			{
				m_OBMENOLine.ChangeToArea( m_clParentPage.m_vd_Frame.m_vd_Dokument );
				m_clParentPage.m_clPointsAndLines.Save();
			}
			else
			{
				m_OBMENOLine.TurnOffArea( m_clParentPage.m_vd_Frame.m_vd_Dokument );
				m_clParentPage.m_clPointsAndLines.Save();
			}
			// The closed toggle is hidden while the line is an area.
			btn_Geschlossen.Visibility = m_OBMENOLine.Attributes.IsArea ? System.Windows.Visibility.Hidden : System.Windows.Visibility.Visible;
			viewmodel_Editor.Txt_Beschreibung = m_OBMENOLine.Attributes.Description;
			btn_Flaeche.SetIsSelected( m_OBMENOLine.Attributes.IsArea );
			btn_Geschlossen.SetIsSelected( m_OBMENOLine.Attributes.Closed );
			SetItem( m_OBMENOLine );
		}

		/// <summary>
		/// Switches the closed state of the line and saves it.
		/// </summary>
		private void btn_Geschlossen_Click( Object sender, System.Windows.RoutedEventArgs e )
		{
			if( !m_OBMENOLine.Attributes.Closed )
			{
				m_OBMENOLine.LineClose( m_clParentPage.m_vd_Frame.m_vd_Dokument, true );
				m_clParentPage.m_clPointsAndLines.Save();
			}
			else
			{
				m_OBMENOLine.LineClose( m_clParentPage.m_vd_Frame.m_vd_Dokument, false );
				m_clParentPage.m_clPointsAndLines.Save();
			}
			viewmodel_Editor.Txt_Beschreibung = m_OBMENOLine.Attributes.Description;
			btn_Geschlossen.SetIsSelected( m_OBMENOLine.Attributes.Closed );
		}

		/// <summary>
		/// Steps to the next vertex and wraps at the end: with 5 vertices, index 4 becomes 0.
		/// Leaves all-vertices mode and unlocks X and Y again.
		/// </summary>
		private void btn_plus_Click( Object sender, System.Windows.RoutedEventArgs e )
		{
			if( m_OBMENOLine != null )
			{
				if( m_OBMENOLine.Polyline.Count > 2 ) btn_delete.Content = App.Translate( "Glossar_PunktLöschen", "Punkt löschen" );
				m_Line_index++;
				if( m_Line_index >= m_OBMENOLine.Polyline.Count ) m_Line_index = 0;
				viewmodel_Editor.Txt_X_IsEnabled = true;
				viewmodel_Editor.Txt_Y_IsEnabled = true;
			}
			else
			{
				btn_delete.Content = App.Translate( "Glossar_PunktLöschen", "Punkt löschen" );
				m_Line_index++;
				if( m_Line_index >= m_Polyline.Count ) m_Line_index = 0;
			}
			btn_alle.SetIsActive( false );
			SetCurrentPointOfLine();
		}

		/// <summary>
		/// Steps to the previous vertex and wraps at the start: index 0 becomes Count - 1.
		/// </summary>
		private void btn_minus_Click( Object sender, System.Windows.RoutedEventArgs e )
		{
			if( m_OBMENOLine != null )
			{
				if( m_OBMENOLine.Polyline.Count > 2 ) btn_delete.Content = App.Translate( "Glossar_PunktLöschen", "Punkt löschen" );
				m_Line_index--;
				if( m_Line_index < 0 ) m_Line_index = m_OBMENOLine.Polyline.Count - 1;
				viewmodel_Editor.Txt_X_IsEnabled = true;
				viewmodel_Editor.Txt_Y_IsEnabled = true;
			}
			else
			{
				btn_delete.Content = App.Translate( "Glossar_PunktLöschen", "Punkt löschen" );
				m_Line_index--;
				if( m_Line_index < 0 ) m_Line_index = m_Polyline.Count - 1;
			}
			btn_alle.SetIsActive( false );
			SetCurrentPointOfLine();
		}

		/// <summary>
		/// Turns all-vertices mode on or off. On: the fields show NaN, X and Y are locked so only Z
		/// can be set for the whole line, and the caption switches to whole-line deletion. Off:
		/// single-vertex editing returns at the clamped index.
		/// </summary>
		private void btn_alle_Click( Object sender, System.Windows.RoutedEventArgs e )
		{
			if( !btn_alle.GetIsActive() )
			{
				lbl_LinePointNr.Content = String.Empty;
				viewmodel_Editor.Txt_X = Double.NaN;
				viewmodel_Editor.Txt_Y = Double.NaN;
				viewmodel_Editor.Txt_Z = Double.NaN;
				viewmodel_Editor.Txt_X_IsEnabled = false;
				viewmodel_Editor.Txt_Y_IsEnabled = false;
				btn_delete.Content = App.Translate( "Glossar_LinieLöschen", "Linienzug löschen" );
				// Dropping the center stops DrawCurrentPointOfLine from moving the marker while no
				// single vertex is current.
				m_clCenter = null;
				btn_alle.SetIsActive( true );
				m_clParentPage.m_vd_Frame.m_vd_Dokument.Redraw( true );
			}
			else
			{
				btn_delete.Content = App.Translate( "Glossar_PunktLöschen", "Punkt löschen" );
				if( m_Line_index < 0 ) m_Line_index = m_OBMENOLine.Polyline.Count - 1;
				if( m_Line_index >= m_OBMENOLine.Polyline.Count ) m_Line_index = 0;
				viewmodel_Editor.Txt_X_IsEnabled = true;
				viewmodel_Editor.Txt_Y_IsEnabled = true;
				btn_alle.SetIsActive( false );
				SetCurrentPointOfLine();
			}
		}

		private void txt_Punktnummer_Click( Object sender, System.Windows.RoutedEventArgs e )
		{
			// A WinForms TextBox serves as the buffer for the on-screen keyboard dialog.
			System.Windows.Forms.TextBox txtBox = new System.Windows.Forms.TextBox();
			txtBox.Text = viewmodel_Editor.Txt_Punktnummer;
			using( EvraRio.TastaturAlpha TB = new EvraRio.TastaturAlpha( txtBox, CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode ) )
			{
				TB.ShowDialog();
				if( TB.DialogResult == System.Windows.Forms.DialogResult.OK )
				{
					// A number the point manager already contains is refused with a warning, and
					// nothing is saved.
					if( !m_clParentPage.m_obmenoPointManager.Contains( txtBox.Text.Trim() ) )
					{
						viewmodel_Editor.Txt_Punktnummer = txtBox.Text.Trim();
						SaveChanges();
					}
					else
					{
						using( OBMENOMessageBoxen.ObmenoMessageBox msgBox = new OBMENOMessageBoxen.ObmenoMessageBox( OBMENOMessageBoxen.MsgTitle.FE_Fehler, OBMENOMessageBoxen.ButLayout.OK, App.Translate( "WARN_PunktnummerExistiertSchon", "Punktnummer existiert bereits!" ), new System.Drawing.Point( 0, 0 ), new System.Drawing.Size( 720, 560 ), CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode ) )
						{
							msgBox.ShowDialog();
							return;
						}
					}
				}
			}
		}

		private void txt_Beschreibung_Click( Object sender, System.Windows.RoutedEventArgs e )
		{
			// Edits the description through Edit_Beschreibung and saves at once.
			viewmodel_Editor.Txt_Beschreibung = Edit_Beschreibung( viewmodel_Editor.Txt_Beschreibung );
			SaveChanges();
		}

		private void txt_Layer_Click( Object sender, System.Windows.RoutedEventArgs e )
		{
			// Asks the parent to open layer selection for the editor menu.
			m_clParentPage.Command_LayerSelection( BrilaZa_Arbeiten_Model.eMenu.Editor );
		}

		/// <summary>
		/// Takes a chosen layer name and saves it; null leaves the editor unchanged.
		/// </summary>
		public void Set_Layer( String LayerName )
		{
			if( LayerName != null )
			{
				viewmodel_Editor.Txt_Layer = LayerName;
				SaveChanges();
			}
		}

		private void txt_Code_Click( Object sender, System.Windows.RoutedEventArgs e )
		{
			BrilaZa_Dialog_Code _clCode = null;
			// The code dialog is opened in point mode only when a stored point is selected.
			if( m_OBMENOPoint != null ) _clCode = new BrilaZa_Dialog_Code( m_clParentPage, true );
			else _clCode = new BrilaZa_Dialog_Code( m_clParentPage, false );
			// The code is taken and saved only when the dialog returns true.
			if( (Boolean)_clCode.ShowDialog() )
			{
				viewmodel_Editor.Txt_Code = _clCode.m_csSelectedCode;
				SaveChanges();
			}
		}

		/// <summary>
		/// Öffnet die Zahleneingabe und übernimmt einen geänderten Wert.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void txt_X_Click( Object sender, System.Windows.RoutedEventArgs e )
		{
			// The value is saved only if it differs. NaN never equals itself, so a field showing
			// NaN always counts as changed.
			Double dValue = OBMENO_Number_Keyboard.GetDouble(viewmodel_Editor.Txt_X, true,true);
			if( viewmodel_Editor.Txt_X != dValue )
			{
				viewmodel_Editor.Txt_X = dValue;
				SaveChanges();
			}
		}

		/// <summary>
		/// Öffnet die Zahleneingabe und übernimmt einen geänderten Wert.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void txt_Y_Click( Object sender, System.Windows.RoutedEventArgs e )
		{
			Double dValue = OBMENO_Number_Keyboard.GetDouble( viewmodel_Editor.Txt_Y, true,true );
			if( viewmodel_Editor.Txt_Y != dValue )
			{
				viewmodel_Editor.Txt_Y = dValue;
				SaveChanges();
			}
		}

		/// <summary>
		/// Öffnet die Zahleneingabe und übernimmt einen geänderten Wert.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void txt_Z_Click( Object sender, System.Windows.RoutedEventArgs e )
		{
			Double dValue = OBMENO_Number_Keyboard.GetDouble( viewmodel_Editor.Txt_Z, true,true );
			if( viewmodel_Editor.Txt_Z != dValue )
			{
				viewmodel_Editor.Txt_Z = dValue;
				SaveChanges();
			}
		}

		private void txt_Anhang_Click( Object sender, System.Windows.RoutedEventArgs e )
		{
			// The control is hidden while the attachment dialog is open and shown again
			// afterwards.
			BrilaZa_Dialog_Anlage form = new BrilaZa_Dialog_Anlage( viewmodel_Editor.Txt_Anhang );

			this.Visibility = System.Windows.Visibility.Hidden;
			form.Topmost = true;
			form.ShowDialog();
			form.BringIntoView();
			this.Visibility = System.Windows.Visibility.Visible;

			if( form.viewmodel.m_FilePath != null )
			{
				// The stored value is made relative by removing the media folder and a backslash,
				// for example media folder + "\\a.jpg" becomes "a.jpg".
				if( form.viewmodel.m_FilePath.Replace( CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Medien_Path + "\\", String.Empty ) != viewmodel_Editor.Txt_Anhang )
					viewmodel_Editor.Txt_Anhang = form.viewmodel.m_FilePath.Replace( CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Medien_Path + "\\", String.Empty );
				// When the attachment is empty after this, the dialog's file-to-move path is
				// queued and moved after the save.
				if( String.IsNullOrEmpty( viewmodel_Editor.Txt_Anhang ) )
				{
					LiToDel.Add( form.viewmodel.m_csFilePathToMove );
				}
			}
			SaveChanges();
		}

		/// <summary>
		/// Refreshes the description panel when it shows the element being edited and selection is
		/// active there.
		/// </summary>
		private void UC_Beschreibung_Update()
		{
			if( m_OBMENOLine != null )
			{
				if( m_clParentPage.btn_auswaehlen.GetIsSelected() && m_OBMENOLine == m_clParentPage.UC_Beschreibung.OBMENO_Line )
					m_clParentPage.UC_Beschreibung.Set( m_OBMENOLine, m_clParentPage.m_clPointsAndLines, m_clParentPage.m_vd_Frame.m_vd_Dokument );
			}
			if( m_OBMENOPoint != null )
			{
				if( m_clParentPage.btn_auswaehlen.GetIsSelected() && m_OBMENOPoint == m_clParentPage.UC_Beschreibung.OBMENO_Point )
					m_clParentPage.UC_Beschreibung.Set( m_OBMENOLine, m_clParentPage.m_clPointsAndLines, m_clParentPage.m_vd_Frame.m_vd_Dokument );
			}
		}

		#endregion

		private void picOBMENO_MouseLeftButtonDown( object sender, System.Windows.Input.MouseButtonEventArgs e )
		{
			// Clicking the picture ends the editor like the exit button.
			btn_Beenden_Click( this, EventArgs.Empty );
		}

		private void lbl_Kopf_MouseLeftButtonDown( object sender, System.Windows.Input.MouseButtonEventArgs e )
		{

		}

		/// <summary>
		/// Übersetzung der UI-Elemente
		/// </summary>
		private void Translate()
		{
			viewmodel_Editor.Txt_Titel = App.Translate( "Glossar_Bearbeiten", "Bearbeiten" );
			lbl_Typ.Text = App.Translate( "Glossar_Typ", lbl_Typ.Text ) + ":";
			lbl_Punktnummer.Text = App.Translate( "Glossar_Punktnummer", lbl_Punktnummer.Text ) + ":";
			lbl_Beschreibung.Text = App.Translate( "Glossar_Beschreibung", lbl_Beschreibung.Text ) + ":";
			lbl_Code.Text = App.Translate( "Glossar_Code", lbl_Code.Text ) + ":";
			lbl_Layer.Text = App.Translate( "Glossar_Layer", lbl_Layer.Text ) + ":";
			lbl_Anhang.Text = App.Translate( "Glossar_Anhang", lbl_Anhang.Text ) + ":";
			btn_alle.Content = App.Translate( "Glossar_Alle", btn_alle.Content.ToString() );
			btn_Geschlossen.Content = App.Translate( "Glossar_LinieSchliessen", btn_Geschlossen.Content.ToString() );
			btn_Flaeche.Content = App.Translate( "Glossar_Flaeche", btn_Flaeche.Content.ToString() );
		}

		/// <summary>
		/// Attaches the grip handler each time the control loads; Beenden detaches one attachment.
		/// </summary>
		private void UserControl_Loaded( object sender, System.Windows.RoutedEventArgs e )
		{
			m_clParentPage.m_bMouseEventOff = true;
			m_clParentPage.m_vd_Frame.m_vd_Dokument.EnableAutoGripOn = true;
			m_clParentPage.m_vd_Frame.m_vd_Dokument.GripSelectionModified += OnGripSelectionModified;
		}

		#endregion

		#region Funktionen
		/// <summary>
		/// Lets the user edit the head of a description, turns its spaces into underscores and
		/// keeps the last two words. For "Mauer Nord 12 3", the head is "Mauer Nord" and the rest "
		/// 12 3"; unchanged, it returns "Mauer_Nord 12 3". For "A B", the head is "A" and the rest
		/// " B".
		/// </summary>
		public static String Edit_Beschreibung( String csInput )
		{
			String csDescription = csInput;
			String csMyDescr = String.Empty;
			String csRemainder = String.Empty;
			Int32 iIndex = csDescription.LastIndexOf( " " );
			// A description without a space, or exactly "aus OBMENO-Navi aufgenommen", is edited
			// whole and nothing is appended.
			if( iIndex >= 0 && csDescription != "aus OBMENO-Navi aufgenommen" )
			{
				csMyDescr = csDescription.Substring( 0, iIndex );
				Int32 iIndex2 = csMyDescr.LastIndexOf( " " );
				if( iIndex2 >= 0 ) csMyDescr = csMyDescr.Substring( 0, iIndex2 );
				// An empty head, as in " X", leaves the whole text as the rest, and the user
				// starts from an empty string.
				if( csMyDescr.Length >= 1 ) csRemainder = csDescription.Replace( csMyDescr, "" );
				else csRemainder = csDescription;
			}
			else
			{
				csMyDescr = csDescription;
			}

			String csNewDescr = OBMENO_Keyboard.GetString(csMyDescr, false, false);
			//ersetze ' ' durch '_' in Gesamtstring, Rest bleibt erhalten
			return csNewDescr.Replace(" ", "_") + csRemainder;
		}
		#endregion
	}		
}
