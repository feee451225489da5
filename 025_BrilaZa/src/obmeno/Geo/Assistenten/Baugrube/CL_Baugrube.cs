/*
 * Runs a point-capture workflow on the parent page's drawing document that ends in either a closed
 * polyline or a circle, and hands the result to the user control m_UC_Baugrube. The Command_
 * methods set the parent's measurement or selection mode and open the capture view. Measured
 * points then arrive through Baugrube_Polyline_Point_Add or Baugrube_Circle_Point_Add, and
 * Baugrube_Draw_Circle redraws a preview for the current cursor point. Polyline state lives on the
 * parent, mainly its line manager and point counter, while circle points live in
 * m_List_CirclePoints. Command_Baugrube_Start_Circle must run before any circle method, because it
 * creates that list.
 */
using aldenor.GEO;
using aldenor.VDRAW;
using obmeno.Geo.Source.Dialoge.CheckHeight;
using obmeno.PaL;
using MideZo.Data;
using OBMENO_Baugrube;
using System.Collections.Generic;
using System.Drawing;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using static VectorDraw.Professional.Constants.VdConstFill;
namespace obmeno.Geo.Assistenten.Baugrube
{
  internal class CL_Baugrube
  {
    /// <summary>
    /// Parent page that owns the document, the line manager, the point counter and the measurement
    /// and selection modes; every step below reads or changes its state.
    /// </summary>
    private BrilaZa.BrilaZa_Arbeiten m_clParentPage = null;
    /// <summary>
    /// Receives the finished polyline or circle and the FormCanOK and SelectionCanOK flags.
    /// </summary>
    internal BrilaZa.Source.Assistenten.Baugrube m_UC_Baugrube = null;
    /// <summary>
    /// Layer for the point markers, the line under construction and the final circle; it is deleted
    /// when a measurement ends.
    /// </summary>
    private string csLayer_Konstruktion = "OBMENO-Baugrube_Konstruktion";
    /// <summary>
    /// Layer for the preview circle only; it is emptied and deleted before each new preview and
    /// when a circle measurement ends.
    /// </summary>
    private string csLayer_Rubberband = "OBMENO-Baugrube_Rubberband";
    /// <summary>
    /// Null until a circle command starts. Its count decides completion: two points for the radius
    /// and two-point modes, three for the three-point mode.
    /// </summary>
    private List<Point3D> m_List_CirclePoints = null;

    internal CL_Baugrube(BrilaZa.BrilaZa_Arbeiten _clParentPage)
    {
      m_clParentPage = _clParentPage;
      m_UC_Baugrube = new BrilaZa.Source.Assistenten.Baugrube(m_clParentPage.m_vd_Frame.m_vd_Dokument, m_clParentPage);
      m_UC_Baugrube.DGMs = BrilaZa.CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.DGMs();
    }
    // ********************************************************************************************
    internal void Command_Baugrube_CheckCommand()
    {
      // A new height-check control is created on every call and shown in the menu frame before the
      // mode changes.
      m_clParentPage.m_ucCheckHeight = new UC_CheckHeight(m_clParentPage.m_vd_Frame.m_vd_Dokument, m_clParentPage);
      m_clParentPage.frame_menue.Navigate(m_clParentPage.m_ucCheckHeight);
      m_clParentPage.m_eMeasurementMode = BrilaZa.eMeasurementMode.Baugrube_Höhenbezug;
      // Passes true here, while the polyline and circle starts pass false.
      m_clParentPage.Command_Load_MeasuringTime(true);
      m_clParentPage.NavigateToAufnahme();
    }
    // ********************************************************************************************
    internal void Command_Baugrube_Start_Polyline()
    {
      m_clParentPage.m_eMeasurementMode = BrilaZa.eMeasurementMode.Baugrube_PolyLine;
      m_clParentPage.Command_Load_MeasuringTime(false);
      m_clParentPage.NavigateToAufnahme();
      m_clParentPage.SetMessureBTNState(BrilaZa.eMessButtonState.Green);
    }
    // ********************************************************************************************
    internal void Command_Baugrube_Start_Circle(ECircleDefinition eCircle)
    {
      // Any other enum value keeps the previous measurement mode, but the point list below is
      // still reset and the view still opens.
      switch (eCircle)
      {
        case ECircleDefinition.Radius:
          m_clParentPage.m_eMeasurementMode = BrilaZa.eMeasurementMode.Baugrube_Circle_1;
          break;
        case ECircleDefinition.TwoPoints:
          m_clParentPage.m_eMeasurementMode = BrilaZa.eMeasurementMode.Baugrube_Circle_2;
          break;
        case ECircleDefinition.ThreePoints:
          m_clParentPage.m_eMeasurementMode = BrilaZa.eMeasurementMode.Baugrube_Circle_3;
          break;
      }
      // A fresh list discards points left over from an earlier circle run.
      m_List_CirclePoints = new List<Point3D>();
      m_clParentPage.Command_Load_MeasuringTime(false);
      m_clParentPage.NavigateToAufnahme();
      m_clParentPage.SetMessureBTNState(BrilaZa.eMessButtonState.Green);
    }
    // ********************************************************************************************
    internal void Command_Baugrube_Start_Select()
    {
      m_clParentPage.Selection_Start(BrilaZa.eSelectionMode.Baugrube);
    }
    // ********************************************************************************************
    internal void Command_Baugrube_End()
    {
      // Closes and hands over the line only in polyline mode or Baugrube selection mode, and only
      // with at least three points. With fewer points, the code after this block still ends the
      // measurement, so End also works as a cancel.
      if ((m_clParentPage.m_eMeasurementMode == BrilaZa.eMeasurementMode.Baugrube_PolyLine || m_clParentPage.m_eSelectionMode == BrilaZa.eSelectionMode.Baugrube) && m_clParentPage.m_nCurrNrOfPointsInLine >= 3)
      {
        m_clParentPage.m_obmenoLineManager.CloseLine();
        CL_obmenoLine clLine = m_clParentPage.m_obmenoLineManager.EndLine(BrilaZa.CL_OBMENO_Pilot_Global.m_csApplicationName, "PointsAndLines", BrilaZa.CL_OBMENO_Pilot_Global.m_ePL_Applikation);
        m_clParentPage.m_vd_Frame.m_vd_Dokument.Redraw(false);
        m_clParentPage.m_nCurrNrOfPointsInLine = 0;
        // This reads m_obmenoCurrentLine, not the value returned by EndLine.
        Baugrube_Polyline_Set(m_clParentPage.m_obmenoCurrentLine.Polyline);
      }

      // Runs whether or not a line was handed over.
      m_clParentPage.m_eMeasurementMode = BrilaZa.eMeasurementMode.None;
      m_clParentPage.SetMessureBTNState(BrilaZa.eMessButtonState.NotVisible);
      m_clParentPage.ClearRubberBand();
      // Only the construction layer is deleted here; the rubber band is cleared through the
      // parent.
      CL_aldenorVDRAW.DeleteLayer(csLayer_Konstruktion, m_clParentPage.m_vd_Frame.m_vd_Dokument);
      m_clParentPage.m_nCurrNrOfPointsInLine = 0;
      m_clParentPage.m_vd_Frame.m_vd_Dokument.Redraw(false);
    }
    // ********************************************************************************************
    internal void Baugrube_Polyline_Point_Add(Point3D clNewPoint)
    {
      // A counter of 0 starts a new line with the "Baugrube" symbol: width 0.05, SOLID, Black, on
      // the construction layer. Later points instead switch undo on.
      if (m_clParentPage.m_nCurrNrOfPointsInLine == 0)
      {
        m_clParentPage.m_obmenoCurrentLine = m_clParentPage.m_obmenoLineManager.StartLine(
            m_clParentPage.m_vd_Frame.m_vd_Dokument,
            new CL_obmenoLineSymbol("Baugrube",
                                        0.05,
                                        "SOLID",
                                        csLayer_Konstruktion,
                                        "Black",
                                        new CL_obmenoLineSymbolCollection()));
      }
      else
      {
        m_clParentPage.Set_Undo_On();
      }

      // The added point is kept on the parent as the last point of the line.
      m_clParentPage.m_clLastPointOfLine = m_clParentPage.m_obmenoLineManager.AddPointToLine(
          clNewPoint,
          true,
          BrilaZa.CL_OBMENO_Pilot_Global.m_clPointSymbols.DefaultSymbol,
          m_clParentPage.m_csPunktGenauigkeit,
          m_clParentPage.m_csDeviceInfo,
          BrilaZa.CL_OBMENO_Pilot_Global.m_csApplicationName,
          "PointsAndLines");
      m_clParentPage.m_nCurrNrOfPointsInLine++;
      // After the third point the counter is 3, so both OK flags become true. After the first or
      // second point they stay false.
      if (m_clParentPage.m_nCurrNrOfPointsInLine >= 3)
      {
        m_UC_Baugrube.FormCanOK = true;
        m_UC_Baugrube.SelectionCanOK = true;
      }
      else
      {
        m_UC_Baugrube.FormCanOK = false;
        m_UC_Baugrube.SelectionCanOK = false;
      }
    }
    // ********************************************************************************************
    internal void Baugrube_Polyline_Set(PolyLine3D Line)
    {
      // Builds a separate vdPolyline for the control, copying each point's X, Y and Z into a
      // gPoint.
      vdPolyline clTmpLine = new vdPolyline();

      foreach (Point3D pt in Line)
      {
        clTmpLine.VertexList.Add(new global::VectorDraw.Geometry.gPoint(pt.X, pt.Y, pt.Z));
      }

      m_UC_Baugrube.Polyline = clTmpLine;

      // When the line came from a selection, the selection ends once the line is handed over.
      if (m_clParentPage.m_eSelectionMode == BrilaZa.eSelectionMode.Baugrube)
        m_clParentPage.Selection_Stop();
    }
    // ********************************************************************************************
    internal void Baugrube_Circle_Point_Add(Point3D clNewPoint)
    {
      // Each measured point gets a 0.1 marker circle on the construction layer. The returned
      // handle is not needed.
      _ = CL_aldenorVDRAW.CreateCircle(m_clParentPage.m_vd_Frame.m_vd_Dokument, clNewPoint, 0.1, csLayer_Konstruktion, Color.Black, null);
      m_List_CirclePoints.Add(clNewPoint);
      // After a case completes, Messung_Beenden sets the mode to None. Later calls then only add a
      // marker and a list entry, because no case matches.
      switch (m_clParentPage.m_eMeasurementMode)
      {
        case BrilaZa.eMeasurementMode.Baugrube_Circle_1:
          // Radius mode: the first point is the center and the second sets the radius by 2D
          // distance, so heights are ignored. For example, points (0,0,5) and (3,4,9) give a
          // radius of 5.
          if (m_List_CirclePoints.Count == 2)
          {
            vdHandle hResult = CL_aldenorVDRAW.CreateCircle(m_clParentPage.m_vd_Frame.m_vd_Dokument, m_List_CirclePoints[0],
                                                        m_List_CirclePoints[0].Distance2D(m_List_CirclePoints[1]),
                                                        csLayer_Konstruktion, Color.Black, null);
            // Turns the returned handle back into the figure so its center and radius can be read.
            vdCircle clCircle = (vdCircle)(vdFigure)m_clParentPage.m_vd_Frame.m_vd_Dokument.FindFromHandle(hResult, typeof(vdFigure));

            // The control gets a new vdCircle holding only center and radius, so it does not
            // depend on this figure, which Messung_Beenden's clearing of the construction layer
            // affects.
            Baugrube_Circle_Set(clCircle);
            Messung_Beenden();
          }
          break;
        case BrilaZa.eMeasurementMode.Baugrube_Circle_2:
          if (m_List_CirclePoints.Count == 2)
          {
            // Two-point mode passes both measured points to CreateCircle_2Point.
            vdHandle hResult = CL_aldenorVDRAW.CreateCircle_2Point(m_clParentPage.m_vd_Frame.m_vd_Dokument, m_List_CirclePoints[0], m_List_CirclePoints[1], 0.1, csLayer_Konstruktion, Color.Black, "Solid", null);
            vdCircle clCircle = (vdCircle)(vdFigure)m_clParentPage.m_vd_Frame.m_vd_Dokument.FindFromHandle(hResult, typeof(vdFigure));

            Baugrube_Circle_Set(clCircle);
            Messung_Beenden();
          }
          break;
        case BrilaZa.eMeasurementMode.Baugrube_Circle_3:
          // Three-point mode waits for the third point before building the circle.
          if (m_List_CirclePoints.Count == 3)
          {
            vdHandle hResult = CL_aldenorVDRAW.CreateCircle_3Point(m_clParentPage.m_vd_Frame.m_vd_Dokument,
                                                               m_List_CirclePoints[0],
                                                               m_List_CirclePoints[1],
                                                               m_List_CirclePoints[2],
                                                               0.1, csLayer_Konstruktion, Color.Black, "Solid", null);
            vdCircle clCircle = (vdCircle)(vdFigure)m_clParentPage.m_vd_Frame.m_vd_Dokument.FindFromHandle(hResult, typeof(vdFigure));

            Baugrube_Circle_Set(clCircle);
            Messung_Beenden();
          }
          break;
      }

    }
    // ********************************************************************************************
    internal void Baugrube_Circle_Set(vdCircle circle)
    {
      vdCircle clTmpCircle = new vdCircle();
      clTmpCircle.Center = circle.Center;
      clTmpCircle.Radius = circle.Radius;
      m_UC_Baugrube.Circle = clTmpCircle;
    }
    // ********************************************************************************************
    internal void Baugrube_Draw_Circle(Point3D aktPoint)
    {
      // Removes the previous preview first, so at most one preview circle exists after each call.
      CL_aldenorVDRAW.DeleteAllEntitiesOfLayer(csLayer_Rubberband, m_clParentPage.m_vd_Frame.m_vd_Dokument);
      CL_aldenorVDRAW.DeleteLayer(csLayer_Rubberband, m_clParentPage.m_vd_Frame.m_vd_Dokument);

      switch (m_clParentPage.m_eMeasurementMode)
      {
        case BrilaZa.eMeasurementMode.Baugrube_Circle_1:
          // A preview needs the center; the cursor point supplies the radius, drawn with the
          // thinner 0.01 width.
          if (m_List_CirclePoints.Count > 0)
          {
            vdHandle hResult = CL_aldenorVDRAW.CreateCircle(m_clParentPage.m_vd_Frame.m_vd_Dokument, m_List_CirclePoints[0],
                                                        m_List_CirclePoints[0].Distance2D(aktPoint),
                                                        0.01, csLayer_Rubberband, Color.Black, VdFillModeNone, null);
          }
          // Redraws even when no point exists yet, so that a removed preview disappears.
          m_clParentPage.m_vd_Frame.m_vd_Dokument.Redraw(false);
          break;
        case BrilaZa.eMeasurementMode.Baugrube_Circle_2:
          if (m_List_CirclePoints.Count > 0)
          {
            vdHandle hResult = CL_aldenorVDRAW.CreateCircle_2Point(m_clParentPage.m_vd_Frame.m_vd_Dokument, m_List_CirclePoints[0], aktPoint, 0.01, csLayer_Rubberband, Color.Black, "Solid", null);
          }
          m_clParentPage.m_vd_Frame.m_vd_Dokument.Redraw(false);
          break;
        case BrilaZa.eMeasurementMode.Baugrube_Circle_3:
          // Needs two fixed points plus the cursor point. With fewer points, only the redraw
          // happens.
          if (m_List_CirclePoints.Count > 1)
          {
            vdHandle hResult = CL_aldenorVDRAW.CreateCircle_3Point(m_clParentPage.m_vd_Frame.m_vd_Dokument,
                                                               m_List_CirclePoints[0],
                                                               m_List_CirclePoints[1],
                                                               aktPoint, 0.01, csLayer_Rubberband, Color.Black, "Solid", null);
          }
          m_clParentPage.m_vd_Frame.m_vd_Dokument.Redraw(false);
          break;
      }
    }
    // ********************************************************************************************
    //Bringt die Messung zum Ende.

    private void Messung_Beenden()
    {
      // Clears the preview and construction layers, then resets the mode and hides the measure
      // button.
      CL_aldenorVDRAW.DeleteAllEntitiesOfLayer(csLayer_Rubberband, m_clParentPage.m_vd_Frame.m_vd_Dokument);
      CL_aldenorVDRAW.DeleteLayer(csLayer_Rubberband, m_clParentPage.m_vd_Frame.m_vd_Dokument);

      CL_aldenorVDRAW.DeleteAllEntitiesOfLayer(csLayer_Konstruktion, m_clParentPage.m_vd_Frame.m_vd_Dokument);
      CL_aldenorVDRAW.DeleteLayer(csLayer_Konstruktion, m_clParentPage.m_vd_Frame.m_vd_Dokument);

      m_clParentPage.m_eMeasurementMode = BrilaZa.eMeasurementMode.None;
      m_clParentPage.SetMessureBTNState(BrilaZa.eMessButtonState.NotVisible);
      CL_aldenorVDRAW.DeleteLayer(csLayer_Konstruktion, m_clParentPage.m_vd_Frame.m_vd_Dokument);
      m_clParentPage.m_vd_Frame.m_vd_Dokument.Redraw(false);
    }
    // ********************************************************************************************
  }
}
