/*
 * Shows a terrain-model file in a VectorDraw control embedded in a WPF page and lets the user
 * inspect it. The constructor only stores the path; the Loaded handler places the control in its
 * host, opens and configures the document, loads the model through the aldenor wrapper and draws
 * it as a gray mesh. The buttons change the view, zoom, pan, orbit or rendering mode, and Cancel
 * hands control back to the parent window's selection page. Orbit and Move work as mutually
 * exclusive toggles tracked by their IsSelected state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Forms;
using VectorDraw.Professional.Control;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using g3 = VectorDraw.Geometry;

namespace obmeno.DGM
{
	/// <summary>
	/// Interaktionslogik für Viewer.xaml
	/// </summary>
	public partial class Viewer : System.Windows.Controls.UserControl
	{
		private string m_csFilePath = string.Empty;

		internal MELVONO_Window m_clParentPage = null;

		private aldenor.DGM_VD.CL_dorvoVioRAW m_clDorvoVio = null;
		/// <summary>
		/// Created together with the viewer and handed to the mesh wrapper when the file loads.
		/// </summary>
		private aldenor.DGM.CL_melbeVik_App m_clDgmApp = new aldenor.DGM.CL_melbeVik_App();

		public VectorDrawBaseControl m_vdBaseControl = new VectorDrawBaseControl();
		internal vdDocument m_vdDokument = null;

		/// <summary>
		/// Set by the Orbit button and cleared by Cancel or by clicking Orbit again; Orbit loops
		/// while it is true.
		/// </summary>
		private bool m_bOrbit_ON = false;

		/// <summary>
		/// Nothing is opened here; the file loads only once the control is hosted, in
		/// Frame_VectorDraw_Loaded.
		/// </summary>
		public Viewer(MELVONO_Window clParentPage, string csDGM_FilePath)
		{
			InitializeComponent();

			m_clParentPage = clParentPage;
			m_csFilePath = csDGM_FilePath;

		}

		void Frame_VectorDraw_Loaded(object sender, RoutedEventArgs e)
		{
			// Hosting the control must come first; ActiveDocument is read from it on the next
			// line.
			Frame_VD.Child = this.m_vdBaseControl;
			m_vdDokument = m_vdBaseControl.ActiveDocument;
			m_vdBaseControl.ActiveDocument.Open(m_csFilePath);

			m_vdBaseControl.ActiveDocument.Palette.Background = System.Drawing.Color.White;
			// "E" zooms to the extents of the drawing.
			m_vdDokument.CommandAction.Zoom("E", 0, 0);
			m_vdDokument.ActiveLayOut.Render.GlobalProperties.PickSize = 20;
			vdDocument.MouseLogic = vdDocument.MouseLogicEnum.AutoCAD11;

			m_vdDokument.Open(m_csFilePath);
			m_vdDokument.ActiveLayOut.UCS("WORLD");
			m_vdDokument.CommandAction.View3D("TOP");
			m_vdDokument.ActiveLayOut.ZoomExtents();
			m_vdDokument.ActionLayout.World2ViewMatrix.Offset = new g3.gPoint();
			m_vdDokument.InsUnits = vdDocument.InsUnitsEnum.None;
			m_vdDokument.GlobalRenderProperties.LineDrawQualityMode = VectorDraw.Render.vdRender.RenderingQualityMode.Optimized;
			m_vdDokument.ActiveLayOut = m_vdDokument.Model;
			m_vdDokument.Angdir = VectorDraw.Professional.Constants.VdConstAngDir.AngdirClockWise;
			m_vdDokument.aunits = new g3.AUnits(g3.AUnits.AUnitType.Decimal, 2, g3.AUnits.AZeroSuppression.Feet);
			m_vdDokument.Palette.Background = System.Drawing.Color.White;
			m_vdDokument.EnableAutoGripOn = false;
			m_vdDokument.RenderMode = VectorDraw.Render.vdRender.Mode.Wire3d;

			// Reads the complete model from the file into the wrapper's structures, through its
			// CL_melbeVik base type, before drawing.
			m_clDorvoVio = new aldenor.DGM_VD.CL_dorvoVioRAW(m_clDgmApp, m_vdDokument);
			((aldenor.DGM.CL_melbeVik)m_clDorvoVio).LoadKomplett(m_csFilePath, false);
			// Draws the loaded model as a gray triangle mesh on a layer named
			// "OBMENO_Pilot_DGM"; the view is zoomed again afterwards so the new geometry is
			// included.
			m_clDorvoVio.DrawAsPNetz(System.Drawing.Color.Gray, 125, "OBMENO_Pilot_DGM");
			m_vdDokument.ActiveLayOut.ZoomExtents();
			// After drawing, the view returns to the top and zooms to extents so the mesh fills
			// the frame.
			m_vdDokument.CommandAction.View3D("VTOP");
			m_vdDokument.CommandAction.Zoom("E", 0, 0);
		}

		/// <summary>
		/// Any orbit command still running is cancelled before returning; a later Navigate_Viewer
		/// builds a new viewer anyway.
		/// </summary>
		private void btn_Cancel_Click(object sender, RoutedEventArgs e)
		{
			if (m_bOrbit_ON) m_vdDokument.CommandAction.Cancel1();
			m_bOrbit_ON = false;

			m_clParentPage.Navigate_Auswahl();
		}

		/// <summary>
		/// Turning Orbit on clears the Move highlight, so at most one of the two shows as active.
		/// </summary>
		private void btn_Orbit_Click(object sender, RoutedEventArgs e)
		{
			if (obmeno.WPF.OBMENO_Button.obmenoButtonExtension.GetIsSelected(btn_Orbit) == true)
			{
				btn_Orbit.SetValue(obmeno.WPF.OBMENO_Button.obmenoButtonExtension.IsSelectedProperty, false);

				m_bOrbit_ON = false;
				m_vdDokument.CommandAction.Cancel1();
			}
			else
			{
				btn_Orbit.SetValue(obmeno.WPF.OBMENO_Button.obmenoButtonExtension.IsSelectedProperty, true);
				btn_Move.SetValue(obmeno.WPF.OBMENO_Button.obmenoButtonExtension.IsSelectedProperty, false);
				m_bOrbit_ON = true;

				Orbit();
			}
		}

		/// <summary>
		/// Repeats the VROT view command while m_bOrbit_ON stays true, then cancels the last
		/// command.
		/// </summary>
		private void Orbit()
		{
			while (m_bOrbit_ON == true)
			{
				m_vdDokument.CommandAction.View3D("VROT");
			}

			m_vdDokument.CommandAction.Cancel1();
		}

		private void btn_Top_Click(object sender, RoutedEventArgs e)
		{
			m_vdDokument.CommandAction.View3D("VTOP");
		}

		private void btn_ZoomAll_Click(object sender, RoutedEventArgs e)
		{
			m_vdDokument.CommandAction.Zoom("E", 0, 0);
		}

		/// <summary>
		/// When switched on, it clears Orbit's highlight and starts interactive panning; when
		/// switched off, it cancels that command.
		/// </summary>
		private void btn_Move_Click(object sender, RoutedEventArgs e)
		{
			if (obmeno.WPF.OBMENO_Button.obmenoButtonExtension.GetIsSelected(btn_Move) == true)
			{
				btn_Move.SetValue(obmeno.WPF.OBMENO_Button.obmenoButtonExtension.IsSelectedProperty, false);
				m_vdDokument.CommandAction.Cancel1();
			}
			else
			{
				btn_Move.SetValue(obmeno.WPF.OBMENO_Button.obmenoButtonExtension.IsSelectedProperty, true);
				btn_Orbit.SetValue(obmeno.WPF.OBMENO_Button.obmenoButtonExtension.IsSelectedProperty, false);
				m_vdDokument.ActionUtility.getUserPan();
			}

		}

		private void btn_Minus_Click(object sender, RoutedEventArgs e)
		{
			// Scale factor 0.75 zooms out by a quarter, and the Plus button's 1.25 zooms in by a
			// quarter.
			m_vdDokument.CommandAction.Zoom("S", .75, 0);	
		}

		private void btn_Plus_Click(object sender, RoutedEventArgs e)
		{
			m_vdDokument.CommandAction.Zoom("S", 1.25, 0);
		}

		/// <summary>
		/// Toggles between wireframe and shaded rendering; the redraw makes the change visible.
		/// </summary>
		private void btn_RenderMode_Click(object sender, RoutedEventArgs e)
		{
			if (obmeno.WPF.OBMENO_Button.obmenoButtonExtension.GetIsSelected(btn_RenderMode) == true)
			{
				m_vdDokument.RenderMode = VectorDraw.Render.vdRender.Mode.Wire3d;
				btn_RenderMode.SetValue(obmeno.WPF.OBMENO_Button.obmenoButtonExtension.IsSelectedProperty, false);
			}
			else
			{
				m_vdDokument.RenderMode = VectorDraw.Render.vdRender.Mode.Render;
				btn_RenderMode.SetValue(obmeno.WPF.OBMENO_Button.obmenoButtonExtension.IsSelectedProperty, true);
			}

			m_vdDokument.Redraw(true);
		}

		private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			// Skipped until the control is loaded; afterwards the view tracks the frame, for
			// example a 600×800 frame gives a 530×788 border.
			if (this.IsLoaded == true)
			{
				Border_VD.Height = m_clParentPage.Frame_Anzeige.ActualHeight - 70;
				Border_VD.Width = m_clParentPage.Frame_Anzeige.ActualWidth - 12;
			}
		}

	}
}
