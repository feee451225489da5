/*
 * A WPF editor window for viewing and changing one point or line picked in the drawing document
 * that it shares with its parent page. The constructor takes the document, the points-and-lines
 * store and the point and line managers from the parent page. Once the content has rendered, any
 * figure already picked on the parent is loaded, and then Select_PointOrLine runs a pick loop: it
 * waits for a pick, clears the form and fills it through the SetItem overload that matches the
 * kind of element picked. The touch-keyboard handlers only change the displayed texts and mark
 * btn_Adopt. The Adopt and delete handlers write changes back through the managers and the store,
 * which saves them. For lines, m_Line_index selects the current vertex, and a helper circle drawn
 * in the document at that vertex is tracked by m_VdHandle_Circle and removed on reset and on
 * close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using System.Windows.Interop;
using System.Runtime.InteropServices;
using System.Drawing;

using aldenor.VDRAW;
using aldenor.GEO;

using obmeno.PaL;

using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Generics;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Actions;
using VectorDraw.Render;
using VectorDraw.Serialize;

using EvraRio;
using obmeno.WPF.OBMENO_Button;
using static BrilaZa.BrilaZa_Tools;
using obmeno.Util;


namespace BrilaZa
{
  public partial class BrilaZa_Dialog_Editor : Window
  {
    /// <summary>
    /// Parent page that supplies the document, the managers, the number culture, the main menu and
    /// the description panel. It is set once in the constructor and read by almost every method.
    /// </summary>
    BrilaZa_Arbeiten m_clParentPage = null;

    /// <summary>
    /// While this is true, a pick is pending in the document's command action, so Window_Closing
    /// and Beenden call Cancel1 only in that state.
    /// </summary>
    bool m_bSelectModeOn = false; // Schalter "Element auswaehlen" ein(true) / aus(false)
    /// <summary>
    /// Ends both the inner and the outer loop of Select_PointOrLine; Window_Closing and Beenden set
    /// it.
    /// </summary>
    bool m_bCancel = false;
    /// <summary>
    /// Set in Window_Closing so that BringToFront does not show the window again after it has
    /// closed.
    /// </summary>
    bool m_bWindowClosed = false;

    /// <summary>
    /// Currently edited OBMENO point or line. btn_Adopt_Click and btn_delete_Click test the point
    /// first, so the point wins if both are set.
    /// </summary>
    CL_obmenoPoint m_OBMENOPoint = null;
    CL_obmenoLine m_OBMENOLine = null;

    /// <summary>
    /// Picked plain drawing point or polyline. When m_OBMENOLine is null, vertex stepping and
    /// display use m_Polyline.
    /// </summary>
    Point3D m_Point = null;
    PolyLine3D m_Polyline = null;

    /// <summary>
    /// Zero-based index of the current vertex. It is shown one-based in lbl_LinePointNr, and plus
    /// and minus wrap it around the vertex count.
    /// </summary>
    internal int m_Line_index = 0;

    CL_obmenoPointsAndLines m_clPointsAndLines = null;

    internal CL_obmenoPointManager m_obmenoPointManager = null;
    internal CL_obmenoLineManager m_obmenoLineManager = null;
    vdDocument m_clVdDocument = null;

    /// <summary>
    /// Position of the helper circle. While it is null, DrawCurrentPointOfLine draws nothing.
    /// Selecting a point or switching on "all" mode clears it.
    /// </summary>
    public gPoint m_clCenter = null;

    /// <summary>
    /// Figure found from the picked handle, used only to read its layer name for display.
    /// </summary>
    vdFigure selFigure = null;
    /// <summary>
    /// The current pick and the previous pick. The previous handle is kept so that its highlight
    /// can be removed after a new pick.
    /// </summary>
    vdHandle VdHandleFigure = null;
    vdHandle oldVdHandleFigure = null;
    /// <summary>
    /// Handle of the helper circle, or null when none exists. DrawCurrentPointOfLine creates the
    /// circle once and moves it afterwards.
    /// </summary>
    vdHandle m_VdHandle_Circle = null;

    /// <summary>
    /// Attachment files that the attachment dialog cleared. AnhangToDeleted moves them only when
    /// Adopt is pressed.
    /// </summary>
    List<string> LiToDel = new List<string>();

    public BrilaZa_Dialog_Editor(BrilaZa_Arbeiten clParentPage) : base()
    {
      // Translate must run after InitializeComponent, because it reads the default XAML texts as
      // fallbacks.
      InitializeComponent();
      Translate();

      m_clParentPage = clParentPage;
      // The document, store and managers are shared with the parent page, not copied, so changes
      // made here show up there at once.
      m_clVdDocument = clParentPage.m_vd_Frame.m_vd_Dokument;
      m_clPointsAndLines = clParentPage.m_clPointsAndLines;
      m_obmenoPointManager = clParentPage.m_obmenoPointManager;
      m_obmenoLineManager = clParentPage.m_obmenoLineManager;

      this.Top = 20;
      this.Left = 20;
    }

    /// <summary>
    /// Wires template parts: the top border drags the window, and the logo image ends the editor
    /// through the same path as the end button.
    /// </summary>
    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();

      DockPanel dockPanel_Top = this.GetTemplateChild("border_top") as DockPanel;
      dockPanel_Top.MouseLeftButtonDown += lbl_Kopf_MouseLeftButtonDown;

      System.Windows.Controls.Image pic = this.GetTemplateChild("picOBMENO") as System.Windows.Controls.Image;
      pic.MouseLeftButtonDown += picOBMENO_MouseLeftButtonDown;
    }

    /// <summary>
    /// Enables or disables the editable fields and the delete, adopt and new buttons together, and
    /// collapses the selection prompt row to zero height. The point number field is not touched;
    /// the callers set it.
    /// </summary>
    internal void OBMENOElement_selected(bool Status)
    {
      txt_X.IsEnabled = Status;
      txt_Y.IsEnabled = Status;
      txt_Z.IsEnabled = Status;

      txt_Beschreibung.IsEnabled = Status;
      txt_Code.IsEnabled = Status;
      txt_Layer.IsEnabled = Status;
      txt_Anhang.IsEnabled = Status;
      btn_delete.IsEnabled = Status;
      btn_Adopt.IsEnabled = Status;
      btn_New.IsEnabled = Status;

      Grid_Auswahl.Height = new GridLength(0);
    }

    /// <summary>
    /// Plain drawing elements cannot be edited here, so every field and the delete and adopt
    /// buttons are disabled, and only btn_New follows Status.
    /// </summary>
    internal void DXFElement_selected(bool Status)
    {
      // Textfelder generell auf "deaktiviert" schalten
      txt_X.IsEnabled = false;
      txt_Y.IsEnabled = false;
      txt_Z.IsEnabled = false;
      txt_Beschreibung.IsEnabled = false;
      txt_Code.IsEnabled = false;
      txt_Layer.IsEnabled = false;
      txt_Anhang.IsEnabled = false;
      txt_Punktnummer.IsEnabled = false;

      btn_delete.IsEnabled = false;
      btn_Adopt.IsEnabled = false;
      btn_New.IsEnabled = Status;

      Grid_Auswahl.Height = new GridLength(0);
    }

    /// <summary>
    /// Clears m_clCenter so that no vertex marker position stays from a previous line. The point
    /// number is editable only for OBMENO points. With bOn false, SetSpecialLineButtons hides
    /// vertex navigation without reading m_OBMENOLine.
    /// </summary>
    void Point_selected(bool IsOBMENOPoint)
    {
      if(IsOBMENOPoint)
        OBMENOElement_selected(true);
      else
        DXFElement_selected(true);

      m_clCenter = null;
      txt_Punktnummer.IsEnabled = IsOBMENOPoint;
      SetSpecialLineButtons(false, IsOBMENOPoint);
    }

    /// <summary>
    /// Lines never have an editable point number; vertex navigation is shown, and the area and
    /// closed buttons only for OBMENO lines.
    /// </summary>
    void Line_selected(bool IsOBMENOLine)
    {
      if (IsOBMENOLine)
        OBMENOElement_selected(true);
      else
        DXFElement_selected(true);

      txt_Punktnummer.IsEnabled = false;
      SetSpecialLineButtons(true, IsOBMENOLine);
    }

    void DXF_selected()
    {
      // Disables all editing fields and buttons and collapses the prompt row, then drops the
      // vertex marker position.
      OBMENOElement_selected(false);

      m_clCenter = null;
      txt_Punktnummer.IsEnabled = false;
    }

    /// <summary>
    /// Moves or creates the helper circle at m_clCenter. It does nothing when no position is set or
    /// when "all" mode is on, because then no single vertex is current.
    /// </summary>
    internal void DrawCurrentPointOfLine()
    {
      if (m_clCenter == null)
        return;

      if (btn_alle.GetIsActive() == false)
      {
        if (m_OBMENOLine != null)
        {
          Point3D aktPunkt = new Point3D(m_clCenter.x, m_clCenter.y, m_clCenter.z);

          // When the marker position matches the current vertex under IDENT_3D, the vertex
          // coordinates are copied in exactly so that the circle sits on the vertex.
          if (m_OBMENOLine.Polyline[m_Line_index].IDENT_3D(aktPunkt))
          {
            m_clCenter.x = m_OBMENOLine.Polyline[m_Line_index].X;
            m_clCenter.y = m_OBMENOLine.Polyline[m_Line_index].Y;
            m_clCenter.z = m_OBMENOLine.Polyline[m_Line_index].Z;
          }
        }

        try
        {
          // The circle is created only once; later calls change its center, update it and redraw
          // without regenerating.
          if (m_VdHandle_Circle != null)
          {
            vdCircle clCircle = (vdCircle)m_clParentPage.m_vd_Frame.m_vd_Dokument.FindFromHandle(m_VdHandle_Circle, typeof(vdCircle));
            clCircle.Center = m_clCenter;

            clCircle.Update();
            m_clParentPage.m_vd_Frame.m_vd_Dokument.Redraw(false);
          }
          else
          {
            // Creates the circle at a new Point3D built from m_clCenter and keeps its handle, so
            // that later calls only move it.
            m_VdHandle_Circle = CL_aldenorVDRAW.CreateCircle(m_clParentPage.m_vd_Frame.m_vd_Dokument, new Point3D(m_clCenter.x, m_clCenter.y, m_clCenter.z), 0.25, 0.15, "BRILAZA_Editor", 0, null);
          }
        }
        catch (Exception ex)
        {
          // Drawing failures are only logged, so a missing circle never stops the editor; the
          // inner message part is empty when there is none.
          string strInnerEx = ((ex.InnerException != null) && (!string.IsNullOrEmpty(ex.InnerException.Message))) ? ex.InnerException.Message : "";
          Logger.writeToLogFile("Exception caught: " + ex.Message + "\n" + strInnerEx + "\n" + ex.TargetSite.ToString() + Environment.StackTrace);
        }

      }
    }

    /// <summary>
    /// Shows vertex m_Line_index of the OBMENO line, or of the DXF polyline when no OBMENO line
    /// is set. It moves the marker to that vertex. The index must be in the range 0 to Count-1.
    /// </summary>
    void SetCurrentPointOfLine()
    {
      if (m_OBMENOLine != null)
      {
        // The label is one-based: m_Line_index 0 shows "1". Coordinates use two decimals in the
        // parent's culture, so 12.345 shows as 12.35 or 12,35.
        lbl_LinePointNr.Content = (m_Line_index + 1).ToString();
        txt_X.Content = string.Format(m_clParentPage.cultInfo, "{0:F2}", m_OBMENOLine.Polyline[m_Line_index].X);
        txt_Y.Content = string.Format(m_clParentPage.cultInfo, "{0:F2}", m_OBMENOLine.Polyline[m_Line_index].Y);
        txt_Z.Content = string.Format(m_clParentPage.cultInfo, "{0:F2}", m_OBMENOLine.Polyline[m_Line_index].Z);

        // The existing gPoint is reused by SetValue once it exists, and a new one is made only
        // when the position is null.
        if (m_clCenter == null)
          m_clCenter = new gPoint(m_OBMENOLine.Polyline[m_Line_index].X, m_OBMENOLine.Polyline[m_Line_index].Y, m_OBMENOLine.Polyline[m_Line_index].Z);
        else
          m_clCenter.SetValue(m_OBMENOLine.Polyline[m_Line_index].X, m_OBMENOLine.Polyline[m_Line_index].Y, m_OBMENOLine.Polyline[m_Line_index].Z);

      }
      else // DXF-Linie
      {
        // Same display for a plain polyline taken from m_Polyline, which is used whenever no
        // OBMENO line is set.
        lbl_LinePointNr.Content = (m_Line_index + 1).ToString();
        txt_X.Content = string.Format(m_clParentPage.cultInfo, "{0:F2}", m_Polyline[m_Line_index].X);
        txt_Y.Content = string.Format(m_clParentPage.cultInfo, "{0:F2}", m_Polyline[m_Line_index].Y);
        txt_Z.Content = string.Format(m_clParentPage.cultInfo, "{0:F2}", m_Polyline[m_Line_index].Z);

        if (m_clCenter == null)
          m_clCenter = new gPoint(m_Polyline[m_Line_index].X, m_Polyline[m_Line_index].Y, m_Polyline[m_Line_index].Z);
        else
          m_clCenter.SetValue(m_Polyline[m_Line_index].X, m_Polyline[m_Line_index].Y, m_Polyline[m_Line_index].Z);
      }

      // Redraws the helper circle for the vertex just shown.
      DrawCurrentPointOfLine();
    }

    /// <summary>
    /// Loads an OBMENO point into the form; a null argument leaves the form as it is.
    /// </summary>
    internal void SetItem(CL_obmenoPoint clOBMENOPoint)
    {
      if (clOBMENOPoint == null)
        return;

      m_OBMENOPoint = clOBMENOPoint;

      Point_selected(true);

      // TextBox-Felder mit den Informationen des ausgewaehlten PiL fuellen
      txt_Typ.Content = m_OBMENOPoint.KeysOfDedicatedDgms.Count > 0 ? "*Point" : "Point";
      
      txt_Punktnummer.Content = m_OBMENOPoint.Attributes.PointNo;
      txt_Beschreibung.Content = m_OBMENOPoint.Attributes.Description;
      txt_Code.Content = m_OBMENOPoint.Attributes.Code;
      txt_Layer.Content = m_OBMENOPoint.Attributes.Layername;
      txt_Anhang.Content = m_OBMENOPoint.Attributes.Attachment;


      txt_X.Content = string.Format(m_clParentPage.cultInfo, "{0:F2}", m_OBMENOPoint.obmenoPoint.X);
      txt_Y.Content = string.Format(m_clParentPage.cultInfo, "{0:F2}", m_OBMENOPoint.obmenoPoint.Y);
      txt_Z.Content = string.Format(m_clParentPage.cultInfo, "{0:F2}", m_OBMENOPoint.obmenoPoint.Z);
      btn_delete.Content = App.Translate("Glossar_PunktLöschen", "Punkt löschen");

      // Reference and stake-out points and OBMENO-DGM points are shown read-only. Adopt and
      // delete stay disabled for them.
      if (m_OBMENOPoint.Attributes.Code == "Reference" || m_OBMENOPoint.Attributes.Code == "StakeOut" || m_OBMENOPoint.Attributes.Description == "OBMENO-DGM")
      {
        this.btn_Adopt.IsEnabled = false;
        this.btn_delete.IsEnabled = false;

        // Txt_IsEnable(false) also disables the point number field that Point_selected had
        // enabled.
        Txt_IsEnable(false);

      }
    }

    /// <summary>
    /// Loads an OBMENO line and starts at its first vertex. The asterisk has the same DGM meaning
    /// as for points.
    /// </summary>
    internal void SetItem(CL_obmenoLine clOBMENOLine)
    {
      if (clOBMENOLine == null)
        return;

      m_OBMENOLine = clOBMENOLine;

      Line_selected(true);

      txt_Typ.Content = "Linie";
      if (clOBMENOLine.KeysOfDedicatedDgms.Count > 0)
      {
        txt_Typ.Content = "*Linie";
      }
      txt_Beschreibung.Content = m_OBMENOLine.Attributes.Description;
      txt_Code.Content = m_OBMENOLine.Attributes.Code;
      txt_Layer.Content = m_OBMENOLine.Attributes.Layername;
      txt_Anhang.Content = m_OBMENOLine.Attributes.Attachment;

      // Index 0 must be set before SetCurrentPointOfLine, which reads Polyline[m_Line_index].
      m_Line_index = 0;

      // The area and closed button states mirror the line's attributes each time a line is loaded.
      btn_Flaeche.SetIsSelected(m_OBMENOLine.Attributes.IsArea);
      btn_Geschlossen.SetIsSelected(m_OBMENOLine.Attributes.Closed);

      SetCurrentPointOfLine();
    }

    /// <summary>
    /// Loads a plain drawing point. It has no attributes, so only the layer name, taken from the
    /// figure found by handle, and the coordinates are shown.
    /// </summary>
    internal void SetItem(Point3D clPoint, vdHandle VdHandleFigure)
    {
      if (clPoint == null)
        return;

      m_Point = clPoint;

      Point_selected(false);

      selFigure = (vdFigure)m_clParentPage.m_vd_Frame.m_vd_Dokument.FindFromHandle(VdHandleFigure, typeof(vdFigure));

      txt_Typ.Content = "Point";
      txt_Punktnummer.Content = string.Empty;
      txt_Beschreibung.Content = string.Empty;
      txt_Code.Content = string.Empty;
      txt_Layer.Content = (selFigure != null) ? selFigure.Layer.Name : string.Empty;
      txt_Anhang.Content = string.Empty;


      txt_X.Content = string.Format(m_clParentPage.cultInfo, "{0:F2}", m_Point.X);
      txt_Y.Content = string.Format(m_clParentPage.cultInfo, "{0:F2}", m_Point.Y);
      txt_Z.Content = string.Format(m_clParentPage.cultInfo, "{0:F2}", m_Point.Z);
      btn_delete.Content = App.Translate("Glossar_PunktLöschen", "Punkt löschen");
    }

    /// <summary>
    /// Loads a plain polyline. Picks on the "OBMENO-Maschine" layer return before any field is set,
    /// so the form stays as SetEmptySelectState left it.
    /// </summary>
    internal void SetItem(PolyLine3D clLine, vdHandle VdHandleFigure)
    {
      if (clLine == null)
        return;


      // pruefen, ob eine OBMENO-Maschine geholt wurde
      if ("OBMENO-Maschine" == ((vdFigure)m_clParentPage.m_vd_Frame.m_vd_Dokument.FindFromHandle(VdHandleFigure, typeof(vdFigure))).Layer.Name)
        return;

      // m_OBMENOLine is cleared so that SetCurrentPointOfLine and the plus and minus buttons use
      // m_Polyline.
      m_OBMENOLine = null;
      m_Polyline = clLine;

      Line_selected(false);

      selFigure = (vdFigure)m_clParentPage.m_vd_Frame.m_vd_Dokument.FindFromHandle(VdHandleFigure, typeof(vdFigure));

      btn_New.IsEnabled = true;

      txt_Typ.Content = "Linie";
      txt_Beschreibung.Content = string.Empty;
      txt_Code.Content = string.Empty;
      txt_Layer.Content = (selFigure != null) ? selFigure.Layer.Name : string.Empty;
      txt_Anhang.Content = string.Empty;

      txt_X.Content = (selFigure != null) ? clLine[1].X.ToString("F2") : string.Empty;
      txt_Y.Content = (selFigure != null) ? clLine[1].Y.ToString("F2") : string.Empty;
      txt_Z.Content = (selFigure != null) ? clLine[1].Z.ToString("F2") : string.Empty;

      // Starts at vertex 0; SetCurrentPointOfLine then writes its coordinates into the X, Y and Z
      // fields.
      m_Line_index = 0;
      SetCurrentPointOfLine();
    }

    /// <summary>
    /// Shows or hides vertex navigation. The area and closed buttons appear only for OBMENO lines
    /// with more than two vertices, and closed is hidden while the line is an area. With bOn false,
    /// the &amp;&amp; conditions stop before m_OBMENOLine is read, so it may be null.
    /// </summary>
    void SetSpecialLineButtons(bool bOn, bool IsOBMENOLine)
    {
      this.lbl_LinePointNr.Visibility = bOn ? Visibility.Visible : Visibility.Hidden;
      this.btn_alle.Visibility = bOn ? Visibility.Visible : Visibility.Hidden;
      this.btn_minus.Visibility = bOn ? Visibility.Visible : Visibility.Hidden;
      this.btn_plus.Visibility = bOn ? Visibility.Visible : Visibility.Hidden;

      if (IsOBMENOLine)
      {
        this.btn_Flaeche.Visibility = bOn && (m_OBMENOLine.Polyline.Count > 2) ? Visibility.Visible : Visibility.Hidden;
        this.btn_Geschlossen.Visibility = (bOn && (m_OBMENOLine.Polyline.Count > 2) && !m_OBMENOLine.Attributes.IsArea) ? Visibility.Visible : Visibility.Hidden;
        // A single vertex can be deleted only while more than two remain; with two vertices the
        // button deletes the whole line.
        this.btn_delete.Content = bOn && (m_OBMENOLine.Polyline.Count > 2) ? App.Translate("Glossar_PunktLöschen", "Punkt löschen") : App.Translate("Glossar_LinieLöschen", "Linienzug löschen");
      }
      else
      {
        // Plain polylines get stepping only: "all" mode, area and closed are hidden even when bOn
        // is true.
        this.btn_alle.Visibility = Visibility.Hidden;
        this.btn_Flaeche.Visibility = Visibility.Hidden;
        this.btn_Geschlossen.Visibility = Visibility.Hidden;
      }
    }

    /// <summary>
    /// Returns the form to "nothing selected": fields cleared and disabled, buttons off, prompt row
    /// shown at height 60, selection references and marker removed, and the document redrawn.
    /// </summary>
    void SetEmptySelectState()
    {
      this.txt_X.Content = string.Empty;
      this.txt_Y.Content = string.Empty;
      this.txt_Z.Content = string.Empty;

      this.txt_Beschreibung.Content = string.Empty;
      this.txt_Code.Content = string.Empty;
      this.txt_Layer.Content = string.Empty;

      this.txt_Punktnummer.Content = string.Empty;
      this.txt_Typ.Content = string.Empty;
      this.txt_Anhang.Content = string.Empty;

      this.Txt_IsEnable(false);

      this.btn_Adopt.SetIsSelect(false);
      this.btn_alle.SetIsActive(false);

      btn_delete.IsEnabled = false;
      btn_Adopt.IsEnabled = false;
      btn_New.IsEnabled = false;
      // Passing true is safe with a null line because bOn is false.
      SetSpecialLineButtons(false, true);

      Grid_Auswahl.Height = new GridLength(60);

      m_OBMENOLine = null;
      m_OBMENOPoint = null;
      m_Point = null;
      m_Polyline = null;

      m_clCenter = null;

      Delete_CircleForLinePoint();

      m_clVdDocument.Redraw(false);
    }

    void Txt_IsEnable(bool IsEnable)
    {
      this.txt_X.IsEnabled = IsEnable;
      this.txt_Y.IsEnabled = IsEnable;
      this.txt_Z.IsEnabled = IsEnable;

      this.txt_Beschreibung.IsEnabled = IsEnable;
      this.txt_Code.IsEnabled = IsEnable;
      this.txt_Layer.IsEnabled = IsEnable;

      this.txt_Punktnummer.IsEnabled = IsEnable;
      this.txt_Typ.IsEnabled = IsEnable;
      this.txt_Anhang.IsEnabled = IsEnable;
    }

    /// <summary>
    /// Runs on the UI thread and returns only when m_bCancel or the parent's m_bBacktoStart is set.
    /// The parent's mouse-click handling is switched off while it runs. Each outer pass cancels any
    /// pending command, waits in the inner loop for a usable pick, resets the form and fills it
    /// through the SetItem overload chosen by the returned flags.
    /// </summary>
    internal void Select_PointOrLine()
    {
      VdHandleFigure = null;
      oldVdHandleFigure = null;

      m_bCancel = false;

      m_clParentPage.m_bMouseEventOff = true;

      while (!m_bCancel && !m_clParentPage.m_bBacktoStart)
      {
        CL_obmenoPoint clOBMENOPoint = null;
        CL_obmenoLine clOBMENOLine = null;
        Point3D clDXFPoint = null;
        PolyLine3D clPolyline = null;
        bool bIsOBMENOPointOrLine = false;
        bool select = false;

        // Clears any command still running in the document before a new pick is requested.
        m_clParentPage.m_vd_Frame.m_vd_Dokument.CommandAction.Cancel();

        bool bIsPoint = false, bSingleSelect = false;

        while (!m_clParentPage.m_bBacktoStart && !m_bCancel && !bSingleSelect && !select)
        {
          m_bSelectModeOn = true;

          // Keeps the previous pick so that its highlight can be removed once the new pick is
          // accepted.
          if (VdHandleFigure != null) oldVdHandleFigure = VdHandleFigure;

          VdHandleFigure = m_clPointsAndLines.Select_PointOrLine(m_clParentPage.m_vd_Frame.m_vd_Dokument, "Punkt oder Linie wählen", m_clParentPage.m_clFixAndStakeOutPoints,
                                                                 out clOBMENOPoint, out clOBMENOLine, out bIsOBMENOPointOrLine, out bIsPoint,
                                                                 out clDXFPoint, out clPolyline, out bSingleSelect);

          // Figures on the "OBMENO-Maschine" layer cannot be picked. They are un-highlighted and
          // the handle is cleared, so the inner loop asks for another pick.
          if ((VdHandleFigure != null) && ("OBMENO-Maschine" == ((vdFigure)m_clParentPage.m_vd_Frame.m_vd_Dokument.FindFromHandle(VdHandleFigure, typeof(vdFigure))).Layer.Name))
          {
            CL_aldenorVDRAW.HighLightEntity(m_clParentPage.m_vd_Frame.m_vd_Dokument, VdHandleFigure, false);
            m_clParentPage.m_vd_Frame.m_vd_Dokument.Redraw(false);
            bSingleSelect = false;
            select = false;
            VdHandleFigure = null;
          }
          else
          {
            // A non-null handle ends the inner loop; a single-select result from the store ends it
            // as well.
            if (VdHandleFigure != null) select = true;

            // The old highlight is removed only while not cancelled; on cancel, Window_Closing and
            // Beenden remove the highlights.
            if ((oldVdHandleFigure != null) && (!m_bCancel)) CL_aldenorVDRAW.HighLightEntity(m_clVdDocument, oldVdHandleFigure, false);
          }
        }

        // The form is cleared before SetItem, so no field from the previous element stays,
        // including the marker circle.
        SetEmptySelectState();

        // The OBMENO flag and the point flag from the pick decide which of the four SetItem
        // overloads runs.
        if (bIsOBMENOPointOrLine)
        {
          if (bIsPoint)
            SetItem(clOBMENOPoint);
          else
            SetItem(clOBMENOLine);
        }
        else
        {
          if (bIsPoint)
            SetItem(clDXFPoint, VdHandleFigure);
          else
            SetItem(clPolyline, VdHandleFigure);
        }

        BringToFront();
        m_bSelectModeOn = false;
      }
    }

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
    }

    /// <summary>
    /// Shows the window again if it is hidden and brings it above the drawing. Setting Topmost to
    /// false and then true puts the window on top again even when it was already Topmost.
    /// </summary>
    private void BringToFront()
    {
      if (m_bWindowClosed)
        return;

      if (!IsVisible)
        Show();
            
      Activate();
      Topmost = false;  // important
      Topmost = true;   // important
      Focus();         // important
    }

    /// <summary>
    /// First preloads the figure already picked on the parent page, choosing the overload by the
    /// parent's OBMENO flag, then enters the pick loop. That call does not return until the loop
    /// ends.
    /// </summary>
    private void Window_ContentRendered(object sender, EventArgs e)
    {
      this.BringIntoView();

      if (m_clParentPage.m_vdHndlPickedFigure != null)
      {
        vdHandle VdHandleFigure = m_clParentPage.m_vdHndlPickedFigure;

        if (m_clParentPage.bIsOBMENO)
        {
          if (m_clParentPage.clOBMENOPoint != null)
            this.SetItem(m_clParentPage.clOBMENOPoint);
          if (m_clParentPage.clOBMENOLine != null)
            this.SetItem(m_clParentPage.clOBMENOLine);
        }
        else
        {
          if (m_clParentPage.clPoint != null)
            this.SetItem(m_clParentPage.clPoint, VdHandleFigure);
          if (m_clParentPage.clPolyline != null)
            this.SetItem(m_clParentPage.clPolyline, VdHandleFigure);
        }
      }

      Select_PointOrLine();
    }

    /// <summary>
    /// Aborts a pending pick, stops the loop, gives mouse handling back to the parent, removes
    /// highlights of the edited OBMENO item and deletes the helper circle.
    /// </summary>
    private void Window_Closing(object sender, CancelEventArgs e)
    {
      if (m_bSelectModeOn)
      {
        m_clParentPage.m_vd_Frame.m_vd_Dokument.CommandAction.Cancel1();
      }

      m_bWindowClosed = true;
      m_bCancel = true;
      m_clParentPage.m_bMouseEventOff = false;

      if (m_OBMENOPoint != null)
        CL_aldenorVDRAW.HighLightEntity(m_clVdDocument, m_OBMENOPoint.Attributes.VdrawHandle, false);
      if (m_OBMENOLine != null)
        CL_aldenorVDRAW.HighLightEntity(m_clVdDocument, m_OBMENOLine.Attributes.VdrawHandle, false);

      Delete_CircleForLinePoint();
      m_clVdDocument.Redraw(false);
    }

    /// <summary>
    /// Marks the helper circle deleted and invalidates it. Clearing the handle makes the next
    /// DrawCurrentPointOfLine create a new circle.
    /// </summary>
    void Delete_CircleForLinePoint()
    {
      // Hilfskreis ausblenden
      if (m_VdHandle_Circle != null)
      {
        vdCircle clCircle = (vdCircle)m_clParentPage.m_vd_Frame.m_vd_Dokument.FindFromHandle(m_VdHandle_Circle, typeof(vdCircle));
        clCircle.Deleted = true;
        clCircle.Invalidate();
        m_VdHandle_Circle = null;
      }

    }

    /// <summary>
    /// beendet das Editor-Window
    /// </summary>
    private void btn_Beenden_Click(object sender, EventArgs e)
    {
      Beenden();
    }

    /// <summary>
    /// Gives control back to the parent page: home button, description list, editor button and
    /// mouse clicks are re-enabled. It then stops the pick loop and closes the window, which also
    /// runs Window_Closing.
    /// </summary>
    public void Beenden()
    {
      m_clParentPage.m_clMainMenu.ButtonIsEnable(true);//Home Button wieder aktivieren
      m_clParentPage.UC_Beschreibung.IsEnabled = true; // Aktualisieren der Punktbeschreibungsliste ermöglichen

      m_clParentPage.m_clMainMenu.btn_Editor.SetIsSelected(false); // EditorButton ausschalten

      m_clParentPage.m_bMouseEventOff = false; // m_vdControlEvent_MouseClick wieder aktivieren

      m_bCancel = true;

      if (m_bSelectModeOn)
      {
        m_clParentPage.m_vd_Frame.m_vd_Dokument.CommandAction.Cancel1();
      }


      // Removes the highlight from the current and the previous pick and clears both handles,
      // which ends the loop.
      while (VdHandleFigure != null || oldVdHandleFigure != null)
      {
        aldenor.VDRAW.CL_aldenorVDRAW.HighLightEntity(m_clVdDocument, oldVdHandleFigure, false);
        aldenor.VDRAW.CL_aldenorVDRAW.HighLightEntity(m_clVdDocument, VdHandleFigure, false);
        VdHandleFigure = null;
        oldVdHandleFigure = null;

        System.Threading.Thread.Sleep(5);
      }


      // Resetting before Close leaves no selection references or helper circle in the shared
      // document.
      SetEmptySelectState();//setzt die Elemente im Editorplan auf Standard zurück

      this.Close(); // BrilaZa_Dialog_Editor wird geschlossen
    }

    private void btn_New_Click(object sender, RoutedEventArgs e)
    {
    }

    /// <summary>
    /// Parses the coordinate fields with the parent's number style and culture into a new point. In
    /// "all" mode only Z is parsed and X and Y keep their defaults; bOnlyZ tells the caller that
    /// mode. Parsing stops at the first failure, which names the value in a warning: an empty Y
    /// field gives "Y-Wert kann nicht konvertiert werden!" and Z is not tried. It returns false
    /// then, and callers change nothing.
    /// </summary>
    bool GetCurrentCoordinates(out Point3D clNewPoint, out bool bOnlyZ)
    {
      clNewPoint = new Point3D();
      bOnlyZ = false;
      string s = string.Empty;
      bool bError = false;
      double dValue;

      bOnlyZ = this.btn_alle.GetIsActive();

      if (!bOnlyZ)
      {
        if (double.TryParse(txt_X.Content.ToString().Trim(), m_clParentPage.NumForm, m_clParentPage.cultInfo, out dValue))
          clNewPoint.X = dValue;
        else
        {
          bError = true;
          s = "X-Wert";
        }

        if (!bError)
        {
          if (double.TryParse(txt_Y.Content.ToString().Trim(), m_clParentPage.NumForm, m_clParentPage.cultInfo, out dValue))
            clNewPoint.Y = dValue;
          else
          {
            bError = true;
            s = "Y-Wert";
          }
        }
      }

      if (!bError)
      {
        if (double.TryParse(txt_Z.Content.ToString().Trim(), m_clParentPage.NumForm, m_clParentPage.cultInfo, out dValue))
          clNewPoint.Z = dValue;
        else
        {
          bError = true;
          s = "Z-Wert";
        }
      }

      if (bError)
      {
        s = s + " kann nicht konvertiert werden!";
        using (OBMENOMessageBoxen.ObmenoMessageBox clMessageBox = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Warnung, OBMENOMessageBoxen.ButLayout.OK, s, new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560), CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
        {
          clMessageBox.ShowDialog();
        }

        return false;
      }

      return true;
    }

    /// <summary>
    /// Writes form changes back to the selected OBMENO point. Field texts are trimmed and compared
    /// with the attributes, and a changed point number is marked as relevant to the point manager.
    /// The coordinates are parsed before anything is written, so a parse error leaves the point
    /// unchanged.
    /// </summary>
    private void UpdatePoint()
    {
      bool bSave = false;
      bool bIDrelevant = false;

      string sPunktnummer = txt_Punktnummer.Content.ToString().Trim();
      string sBeschreibung = txt_Beschreibung.Content.ToString().Trim();
      string sCode = txt_Code.Content.ToString().Trim();
      string sLayer = txt_Layer.Content.ToString().Trim();
      string sAnhang = txt_Anhang.Content.ToString().Trim();

      if (sPunktnummer.CompareTo(m_OBMENOPoint.Attributes.PointNo) != 0)
      {
        bSave = true;
        bIDrelevant = true;
      }

      bSave |= (sCode.CompareTo(m_OBMENOPoint.Attributes.Code) != 0);
      bSave |= (sBeschreibung.CompareTo(m_OBMENOPoint.Attributes.Description) != 0);
      bSave |= (sLayer.CompareTo(m_OBMENOPoint.Attributes.Layername) != 0);
      bSave |= (sAnhang.CompareTo(m_OBMENOPoint.Attributes.Attachment) != 0);

      Point3D clNewPoint;
      bool bOnlyZ;

      if (!GetCurrentCoordinates(out clNewPoint, out bOnlyZ))
        return;


      // The geometry is updated in the document only when the parsed position differs under
      // IDENT_3D.
      if (!clNewPoint.IDENT_3D(m_OBMENOPoint.obmenoPoint))
      {
        bSave = true;
        m_OBMENOPoint.Update(clNewPoint, m_clParentPage.m_vd_Frame.m_vd_Dokument);
      }

      if (bSave)
      {
        if (bIDrelevant)
        {
          // The manager must drop the old number before UpdatePointNo overwrites it, because
          // RemovePointNo reads the number still stored in the attributes.
          m_obmenoPointManager.RemovePointNo(m_OBMENOPoint.Attributes.PointNo);
          m_obmenoPointManager.AddPointNo(sPunktnummer);
          m_OBMENOPoint.Attributes.UpdatePointNo(sPunktnummer);
        }
        m_OBMENOPoint.Attributes.Update(sCode, sBeschreibung, sLayer);
        m_OBMENOPoint.Attributes.UpdateAttachment(sAnhang);

        if (m_OBMENOPoint != null)
        {
          // Points that belong to DGMs trigger a rebuild of those DGMs after the attribute change.
          if (m_OBMENOPoint.KeysOfDedicatedDgms.Count > 0)
            m_clPointsAndLines.UpdateDGMs(m_clVdDocument, m_clParentPage.m_clDgmApp, m_OBMENOPoint.KeysOfDedicatedDgms, CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.DGM_Path, CL_OBMENO_Pilot_Global.m_clPointSymbols);
        }

                // The stored symbol name is resolved to its relative path, which UpdateAndSave
                // needs to redraw and persist the point.
                string sSymbol = CL_OBMENO_Pilot_Global.m_clPointSymbols.GetItem_Symbol(m_OBMENOPoint.Attributes.Symbol).PathRelative_Symbol;

        m_clPointsAndLines.UpdateAndSave(m_OBMENOPoint, m_clVdDocument, sSymbol,
                                         CL_OBMENO_Pilot_Global.m_csApplicationName, "PointsAndLines");

        // The parent's description panel is refreshed only when its select mode is on and it shows
        // this same point.
        if (m_clParentPage.btn_auswaehlen.GetIsSelect())
        {
          if (m_OBMENOPoint == m_clParentPage.UC_Beschreibung.OBMENO_Point)
            m_clParentPage.UC_Beschreibung.Set(m_OBMENOPoint, m_clPointsAndLines, m_clVdDocument);
        }
      }
    }

    /// <summary>
    /// Runs only when btn_Adopt is marked, which the field handlers do when a text changed.
    /// Attribute changes are applied first. In "all" mode the parsed Z is set on the whole line;
    /// otherwise only the current vertex is replaced, and only if it differs.
    /// </summary>
    private void UpdateLine()
    {
      if (!btn_Adopt.GetIsSelect())
        return;

      bool bSave = false;

      string sBeschreibung = txt_Beschreibung.Content.ToString();
      string sCode = txt_Code.Content.ToString().Trim();
      string sLayer = txt_Layer.Content.ToString().Trim();
      string sAnhang = txt_Anhang.Content.ToString().Trim();

      bSave |= (sCode.CompareTo(m_OBMENOLine.Attributes.Code) != 0);
      bSave |= (sBeschreibung.CompareTo(m_OBMENOLine.Attributes.Description) != 0);
      bSave |= (sLayer.CompareTo(m_OBMENOLine.Attributes.Layername) != 0);
      bSave |= (sAnhang.CompareTo(m_OBMENOLine.Attributes.Attachment) != 0);

      Point3D clNewPoint;
      bool bOnlyZ;

      if (!GetCurrentCoordinates(out clNewPoint, out bOnlyZ))
        return;

      if (bSave)
      {
        m_OBMENOLine.Attributes.Update(sCode, sBeschreibung, sLayer);
        m_OBMENOLine.Attributes.UpdateAttachment(sAnhang);
      }

      if (bOnlyZ)
        m_OBMENOLine.Update_Z_Value(clNewPoint.Z);
      else
      {
        if (!clNewPoint.IDENT_3D(m_OBMENOLine.Polyline[m_Line_index]))
        {
          bSave = true;
          m_OBMENOLine.UpdatePoint(clNewPoint, m_Line_index);
        }
      }

      // gleichen Symbolzuweisung beibehalten
      CL_obmenoLineSymbol clOBMENOLineSymbol = CL_OBMENO_Pilot_Global.m_clLineSymbols.GetItem_Symbol(m_OBMENOLine.Attributes.Code, m_OBMENOLine.Attributes.Width, m_OBMENOLine.Attributes.Symbol, m_OBMENOLine.Attributes.Layername, m_OBMENOLine.Attributes.aldenorColor.Argb);

      // The line's description can change here, so the form shows the description read back from
      // the attributes afterwards.
      m_OBMENOLine.UpdateLineDescription(m_clVdDocument);

      if (m_OBMENOLine.KeysOfDedicatedDgms.Count > 0)
        m_clPointsAndLines.UpdateDGMs(m_clVdDocument, m_clParentPage.m_clDgmApp, m_OBMENOLine.KeysOfDedicatedDgms,
                                      CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.DGM_Path, CL_OBMENO_Pilot_Global.m_clPointSymbols);

      m_clPointsAndLines.UpdateAndSave(m_OBMENOLine, m_clVdDocument, clOBMENOLineSymbol,
                                       CL_OBMENO_Pilot_Global.m_csApplicationName, "PointsAndLines");

      txt_Beschreibung.Content = m_OBMENOLine.Attributes.Description;

      this.UC_Beschreibung_Update();
    }

    /// <summary>
    /// Moves each queued attachment with CurrentToDeleted and empties the list, so files are not
    /// moved twice.
    /// </summary>
    private void AnhangToDeleted()
    {
      foreach (string sFile in LiToDel)
      {
        Dateihandling.CurrentToDeleted(sFile);
      }
      LiToDel.Clear();
    }

    /// <summary>
    /// Updates the point, or else the line; queued attachment removals are done only after that
    /// update. The Adopt mark is then cleared.
    /// </summary>
    private void btn_Adopt_Click(object sender, RoutedEventArgs e)
    {
      if (m_OBMENOPoint != null)
        this.UpdatePoint();
      else if (m_OBMENOLine != null)
        this.UpdateLine();

      if (LiToDel.Count > 0)
        AnhangToDeleted();

      this.btn_Adopt.SetIsSelect(false);
    }

    private void btn_delete_Click(object sender, RoutedEventArgs e)
    {
      string sText = string.Empty;
      // The caption of the delete button decides both the question and, for lines, whether the
      // whole line or one vertex is removed. It is compared with translated texts, so it must be
      // set with the same keys.
      if (btn_delete.Content.ToString() == App.Translate("Glossar_LinieLöschen", "Linienzug löschen"))
        sText = App.Translate("QU_LinieLöschenLang", "Soll der ausgewählte Liniezug gelöscht werden?");
      else
        sText = App.Translate("QU_PunktLöschenLang", "Soll der ausgewählte Punkt gelöscht werden?");

      using (OBMENOMessageBoxen.ObmenoMessageBox frm = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Warnung, OBMENOMessageBoxen.ButLayout.JaNein, sText, new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560), CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
      {
        frm.ShowDialog();
        // Only a Cancel result aborts; any other result goes on to delete.
        if (frm.DialogResult == System.Windows.Forms.DialogResult.Cancel)
          return;
      }

      bool bBeenden = false;

      // Deleting a point releases its number in the manager, removes and saves it, rebuilds linked
      // DGMs and, if the parent shows this point as its picked figure, deselects it there.
      if (m_OBMENOPoint != null)
      {
        m_obmenoPointManager.RemovePointNo(m_OBMENOPoint);

        m_clPointsAndLines.RemoveAndSave(m_OBMENOPoint, m_clVdDocument);

        if (m_OBMENOPoint.KeysOfDedicatedDgms.Count > 0)
          m_clPointsAndLines.UpdateDGMs(m_clVdDocument, m_clParentPage.m_clDgmApp, m_OBMENOPoint.KeysOfDedicatedDgms,
                                        CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.DGM_Path, CL_OBMENO_Pilot_Global.m_clPointSymbols);


        // Punkt im Dialog rechts im Feld ausgewählter Punkt löschen
        if ((m_clParentPage.m_vdHndlPickedFigure != null) && m_clParentPage.bIsOBMENO)
        {
          if (m_OBMENOPoint.Attributes.VdrawHandle == m_clParentPage.m_vdHndlPickedFigure)
            m_clParentPage.Command_DeSelectFigure();
        }

        bBeenden = true;
      }
      else if (m_OBMENOLine != null)
      {
        m_clCenter = null;

        // Whole-line deletion releases the line in the manager, removes and saves it and clears
        // the pick highlights.
        if (btn_delete.Content.ToString() == App.Translate("Glossar_LinieLöschen", "Linienzug löschen"))
        {
          m_obmenoLineManager.RemovePointNo(m_OBMENOLine);
          m_clPointsAndLines.RemoveAndSave(m_OBMENOLine, m_clVdDocument);
          bBeenden = true;
          CL_aldenorVDRAW.HighLightEntity(m_clVdDocument, VdHandleFigure, false);
          CL_aldenorVDRAW.HighLightEntity(m_clVdDocument, oldVdHandleFigure, false);

          // Linie im Dialog rechts im Feld ausgewählte Linie löschen
          if ((m_clParentPage.m_vdHndlPickedFigure != null) && m_clParentPage.bIsOBMENO)
          {
            if (m_OBMENOLine.Attributes.VdrawHandle == m_clParentPage.m_vdHndlPickedFigure)
              m_clParentPage.Command_DeSelectFigure();
          }
        }
        else
        {
          // Vertex deletion: the line is saved with the symbol of its code, and the index is kept
          // in range. With 4 vertices and index 3 deleted, the count becomes 3, index 3 is not
          // below 3, so it moves to 2.
          m_OBMENOLine.RemovePoint(m_Line_index, m_clVdDocument);

          CL_obmenoLineSymbol clLineSymbol = CL_OBMENO_Pilot_Global.m_clLineSymbols.GetItem(m_OBMENOLine.Attributes.Code);
          m_clPointsAndLines.UpdateAndSave(m_OBMENOLine, m_clVdDocument, clLineSymbol,
                                           CL_OBMENO_Pilot_Global.m_csApplicationName, "PointsAndLines");

          if (!(m_Line_index < m_OBMENOLine.Polyline.Count))
            m_Line_index--;

          this.SetCurrentPointOfLine();

          // Once two or fewer vertices remain, area and closed are disabled and the button
          // switches to deleting the whole line.
          if (!(m_OBMENOLine.Polyline.Count > 2))
          {
            btn_Flaeche.IsEnabled = false;
            btn_Geschlossen.IsEnabled = false;

            btn_delete.Content = App.Translate("Glossar_LinieLöschen", "Linienzug löschen");
          }

          txt_Beschreibung.Content = m_OBMENOLine.Attributes.Description;

          ((CL_aldenorPolyOffsetParameter)m_clParentPage.m_clRover.SelectedFigure.OffsetParameter).m_clPoly = m_OBMENOLine.Polyline;
          m_clParentPage.m_vdHndlPickedFigure = m_OBMENOLine.Attributes.VdrawHandle;
          if (m_clParentPage.m_clRover.SelectedFigure.SelectedFigure != 0)
            m_clParentPage.m_clRover.Set_Selected_Figure(m_OBMENOLine.Attributes.VdrawHandle);

        }

        // Linked DGMs are rebuilt after either kind of line deletion, and the store is saved
        // again.
        if (m_OBMENOLine.KeysOfDedicatedDgms.Count > 0)
        {
          m_clPointsAndLines.UpdateDGMs(m_clVdDocument, m_clParentPage.m_clDgmApp, m_OBMENOLine.KeysOfDedicatedDgms, 
                                        CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.DGM_Path, CL_OBMENO_Pilot_Global.m_clPointSymbols);
          m_clPointsAndLines.Save();
        }
      }

      // After a whole point or line is gone, the form is reset, since nothing remains to edit.
      if (bBeenden)
      {
        this.m_OBMENOPoint = null;
        this.m_OBMENOLine = null;

        SetEmptySelectState();
        this.btn_New_Click(this, e);
      }

      UC_Beschreibung_Update();
    }

    /// <summary>
    /// Toggles the line between area and plain line and saves. SetItem then reloads the form, which
    /// resets the vertex index to 0.
    /// </summary>
    private void btn_Flaeche_Click(object sender, RoutedEventArgs e)
    {
      if (!m_OBMENOLine.Attributes.IsArea)
      {
        m_OBMENOLine.ChangeToArea(m_clVdDocument);
        m_clPointsAndLines.Save();
      }
      else
      {
        m_OBMENOLine.TurnOffArea(m_clVdDocument);
        m_clPointsAndLines.Save();
      }
      
      this.btn_Geschlossen.Visibility = m_OBMENOLine.Attributes.IsArea ? Visibility.Hidden : Visibility.Visible;
      txt_Beschreibung.Content = m_OBMENOLine.Attributes.Description;
      this.btn_Flaeche.SetIsSelected(m_OBMENOLine.Attributes.IsArea);
      this.btn_Geschlossen.SetIsSelected(m_OBMENOLine.Attributes.Closed);

      this.SetItem(m_OBMENOLine);
    }

    /// <summary>
    /// Toggles whether the line is closed, saves, and shows the description that LineClose may have
    /// changed.
    /// </summary>
    private void btn_Geschlossen_Click(object sender, RoutedEventArgs e)
    {
      if (!m_OBMENOLine.Attributes.Closed)
      {
        m_OBMENOLine.LineClose(m_clVdDocument, true);
        m_clPointsAndLines.Save();
      }
      else
      {
        m_OBMENOLine.LineClose(m_clVdDocument, false);
        m_clPointsAndLines.Save();
      }

      txt_Beschreibung.Content = m_OBMENOLine.Attributes.Description;
      this.btn_Geschlossen.SetIsSelected(m_OBMENOLine.Attributes.Closed);
    }

    /// <summary>
    /// Steps to the next vertex and wraps to 0: with 5 vertices, index 4 goes to 5 and then to 0.
    /// Stepping leaves "all" mode, so X and Y become editable again.
    /// </summary>
    private void btn_plus_Click(object sender, RoutedEventArgs e)
    {
      if (m_OBMENOLine != null)
      {
        if (m_OBMENOLine.Polyline.Count > 2)
          btn_delete.Content = App.Translate("Glossar_PunktLöschen", "Punkt löschen");

        m_Line_index++;
        if (!(m_Line_index < m_OBMENOLine.Polyline.Count))
          m_Line_index = 0;

        this.txt_X.IsEnabled = true;
        this.txt_Y.IsEnabled = true;
      }
      else
      {
        btn_delete.Content = App.Translate("Glossar_PunktLöschen", "Punkt löschen");

        m_Line_index++;
        if (!(m_Line_index < m_Polyline.Count))
          m_Line_index = 0;
      }

      this.btn_alle.SetIsActive(false);
      SetCurrentPointOfLine();
    }

    /// <summary>
    /// Steps to the previous vertex and wraps to the last one: index 0 goes to -1 and then to
    /// Count-1.
    /// </summary>
    private void btn_minus_Click(object sender, RoutedEventArgs e)
    {
      if (m_OBMENOLine != null)
      {
        if (m_OBMENOLine.Polyline.Count > 2)
          btn_delete.Content = App.Translate("Glossar_PunktLöschen", "Punkt löschen");

        m_Line_index--;
        if (m_Line_index < 0)
          m_Line_index = m_OBMENOLine.Polyline.Count - 1;
      
        this.txt_X.IsEnabled = true;
        this.txt_Y.IsEnabled = true;
      }
      else
      {
        btn_delete.Content = App.Translate("Glossar_PunktLöschen", "Punkt löschen");

        m_Line_index--;
        if (m_Line_index < 0)
          m_Line_index = m_Polyline.Count - 1;
      }

      this.btn_alle.SetIsActive(false);
      SetCurrentPointOfLine();
    }

    /// <summary>
    /// Toggles "all" mode for an OBMENO line; plain polylines have the button hidden. On: vertex
    /// fields are cleared, X and Y disabled, delete targets the whole line, and the marker position
    /// is dropped, so only a Z for the whole line can be entered. Off: the index is clamped into
    /// range and the current vertex is shown again.
    /// </summary>
    private void btn_alle_Click(object sender, RoutedEventArgs e)
    {
      if (btn_alle.GetIsActive() == false)
      {
        lbl_LinePointNr.Content = string.Empty;
        txt_X.Content = string.Empty;
        txt_Y.Content = string.Empty;
        txt_Z.Content = string.Empty;

        this.txt_X.IsEnabled = false;
        this.txt_Y.IsEnabled = false;

        btn_delete.Content = App.Translate("Glossar_LinieLöschen", "Linienzug löschen");
        m_clCenter = null;

        btn_alle.SetIsActive(true);
        m_clVdDocument.Redraw(true);
      }
      else
      {
        btn_delete.Content = (m_OBMENOLine.Polyline.Count > 2) ? App.Translate("Glossar_PunktLöschen", "Punkt löschen") : App.Translate("Glossar_LinieLöschen", "Linienzug löschen");

        if (m_Line_index < 0)
          m_Line_index = m_OBMENOLine.Polyline.Count - 1;

        if (!(m_Line_index < m_OBMENOLine.Polyline.Count))
          m_Line_index = 0;

        this.txt_X.IsEnabled = true;
        this.txt_Y.IsEnabled = true;

        btn_alle.SetIsActive(false);
        SetCurrentPointOfLine();
      }
    }

    /// <summary>
    /// Edits the point number on the alphabetic touch keyboard through a WinForms TextBox. A number
    /// the point manager already holds is refused with a warning, and the field stays unchanged.
    /// </summary>
    private void txt_Punktnummer_Click(object sender, RoutedEventArgs e)
    {
      System.Windows.Forms.TextBox clTextBox = new System.Windows.Forms.TextBox();
      clTextBox.Text = txt_Punktnummer.Content.ToString();

      using (var frmTastatur = new EvraRio.TastaturAlpha(clTextBox, CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
      {
        frmTastatur.ShowDialog();
        if (frmTastatur.DialogResult == System.Windows.Forms.DialogResult.OK)
        {
          if (!(m_obmenoPointManager.Contains(clTextBox.Text.Trim())))
          {
            if (clTextBox.Text != txt_Punktnummer.Content.ToString())
              btn_Adopt.SetIsSelect(true);

            txt_Punktnummer.Content = clTextBox.Text.Trim();
          }
          else
          {
            using (OBMENOMessageBoxen.ObmenoMessageBox clMessageBox = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Warnung, OBMENOMessageBoxen.ButLayout.OK, App.Translate("WARN_PunktnummerExistiertSchon", "Punktnummer existiert bereits!"), new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560), CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
            {
              clMessageBox.ShowDialog();
              return;
            }
          }
        }
      }
    }

    /// <summary>
    /// Splits the description so that the last two space-separated words stay fixed and only the
    /// front is edited. For "Kante Nord 12 3": s becomes "Kante Nord", c becomes " 12 3". The
    /// edited text "Kante Sued" is stored as "Kante_Sued 12 3". A description with no space is
    /// edited whole, with nothing appended.
    /// </summary>
    private void txt_Beschreibung_Click(object sender, RoutedEventArgs e)
    {
      string Beschreibung = string.Empty + txt_Beschreibung.Content?.ToString();
      string s = string.Empty;
      string c = string.Empty;

      int pos = Beschreibung.LastIndexOf(" ");

      // The fixed text "aus OBMENO-Navi aufgenommen" is never split, so it always reaches the
      // keyboard whole and nothing is appended afterwards.
      if (pos >= 0 && Beschreibung != "aus OBMENO-Navi aufgenommen")
      {
        s = Beschreibung.Substring(0, pos);

        int posc = s.LastIndexOf(" ");
        if (posc >= 0)
          s = s.Substring(0, posc);

        // If the front part is one character or empty, the whole description becomes the suffix.
        if (s.Length > 1)
        {
          c = Beschreibung.Replace(s, "");
        }
        else
        {
          c = Beschreibung;
        }
      }
      else
      {
        s = Beschreibung;
      }


      System.Windows.Forms.TextBox textBox = new System.Windows.Forms.TextBox();
      textBox.Text = s;

      using (var frmTastatur = new TastaturAlpha(textBox, CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
      {
        frmTastatur.ShowDialog();
        if (frmTastatur.DialogResult == System.Windows.Forms.DialogResult.OK)
        {
          if (textBox.Text != this.txt_Beschreibung.Content.ToString())
            btn_Adopt.SetIsSelect(true);
          // Spaces in the edited part become underscores, which keeps the two-word suffix split
          // working the next time.
          this.txt_Beschreibung.Content = textBox.Text.Trim().Replace(" ", "_") + c;
        }
      }
    }

    private void txt_Layer_Click(object sender, RoutedEventArgs e)
    {
    }

    /// <summary>
    /// Opens the code picker, passing true for a point and false for a line. A different code marks
    /// Adopt.
    /// </summary>
    private void txt_Code_Click(object sender, RoutedEventArgs e)
    {
      BrilaZa_Dialog_Code frm = null;
      if (m_OBMENOPoint != null)
        frm = new BrilaZa_Dialog_Code(m_clParentPage, true);
      else
        frm = new BrilaZa_Dialog_Code(m_clParentPage, false);

      if (frm.ShowDialog().Value)
      {
        if (frm.m_csSelectedCode != txt_Code.Content.ToString())
          btn_Adopt.SetIsSelect(true);

        txt_Code.Content = frm.m_csSelectedCode;
      }
    }

    /// <summary>
    /// Commas become dots before the numeric keyboard opens. The text is stored as typed and parsed
    /// only in GetCurrentCoordinates with the parent's culture.
    /// </summary>
    private void txt_X_Click(object sender, RoutedEventArgs e)
    {
      System.Windows.Forms.TextBox textBox = new System.Windows.Forms.TextBox();
      textBox.Text = txt_X.Content.ToString().Replace(",", ".");

      using (var frmTastatur = new TastaturNum(textBox))
      {
        frmTastatur.ShowDialog();
        if (frmTastatur.DialogResult == System.Windows.Forms.DialogResult.OK)
        {
          textBox.Text = textBox.Text;
          if (textBox.Text != txt_X.Content.ToString())
            btn_Adopt.SetIsSelect(true);
          this.txt_X.Content = textBox.Text;
        }
      }
    }

    /// <summary>
    /// Same numeric keyboard editing as for X, applied to Y.
    /// </summary>
    private void txt_Y_Click(object sender, RoutedEventArgs e)
    {
      System.Windows.Forms.TextBox textBox = new System.Windows.Forms.TextBox();
      textBox.Text = txt_Y.Content.ToString().Replace(",", ".");

      using (var frmTastatur = new TastaturNum(textBox))
      {
        frmTastatur.ShowDialog();
        if (frmTastatur.DialogResult == System.Windows.Forms.DialogResult.OK)
        {
          textBox.Text = textBox.Text;
          if (textBox.Text != txt_Y.Content.ToString())
            btn_Adopt.SetIsSelect(true);

          this.txt_Y.Content = textBox.Text;
        }
      }
    }

    /// <summary>
    /// Same numeric keyboard editing as for X, applied to Z.
    /// </summary>
    private void txt_Z_Click(object sender, RoutedEventArgs e)
    {
      System.Windows.Forms.TextBox textBox = new System.Windows.Forms.TextBox();
      textBox.Text = txt_Z.Content.ToString().Replace(",", ".");

      using (var frmTastatur = new TastaturNum(textBox))
      {
        frmTastatur.ShowDialog();
        if (frmTastatur.DialogResult == System.Windows.Forms.DialogResult.OK)
        {
          textBox.Text = textBox.Text;

          if (textBox.Text != txt_Z.Content.ToString())
            btn_Adopt.SetIsSelect(true);
          this.txt_Z.Content = textBox.Text;
        }
      }
    }

    /// <summary>
    /// Shows the attachment dialog and stores the chosen path relative to the media folder: the
    /// media folder plus "\foto.jpg" becomes "foto.jpg".
    /// </summary>
    private void txt_Anhang_Click(object sender, RoutedEventArgs e)
    {
      BrilaZa_Dialog_Anlage frm = new BrilaZa_Dialog_Anlage(txt_Anhang.Content.ToString());

      //Solange BrilaZa_Dialog_Anlage angezeigt wird, wird BrilaZa_Dialog_Editor ausgeblendet, sonst entsteht eine Fokusverwirrung
      Visibility = Visibility.Hidden;
      frm.Topmost = true;
      frm.ShowDialog();
      frm.BringIntoView();
      Visibility = Visibility.Visible;

      if (frm.viewmodel.m_FilePath != null)
      {
        if (frm.viewmodel.m_FilePath.Replace(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Medien_Path + "\\", string.Empty) != txt_Anhang.Content.ToString())
          btn_Adopt.SetIsSelect(true);

        txt_Anhang.Content = frm.viewmodel.m_FilePath.Replace(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Medien_Path + "\\", string.Empty);

        // An empty result means the attachment was removed; its file is queued and moved only on
        // Adopt.
        if (string.IsNullOrEmpty(txt_Anhang.Content.ToString()))
        {
          LiToDel.Add(frm.viewmodel.m_csFilePathToMove);
        }
      }
    }


    /// <summary>
    /// Refreshes the parent's description panel only while its select mode is on and it shows the
    /// same OBMENO object as this editor.
    /// </summary>
    private void UC_Beschreibung_Update()
    {
      if (m_OBMENOLine != null)
      {
        if (m_clParentPage.btn_auswaehlen.GetIsSelected())
        {
          if (m_OBMENOLine == m_clParentPage.UC_Beschreibung.OBMENO_Line)
            m_clParentPage.UC_Beschreibung.Set(m_OBMENOLine, m_clPointsAndLines, m_clVdDocument);
        }
      }

      if (m_OBMENOPoint != null)
      {
        if (m_clParentPage.btn_auswaehlen.GetIsSelected())
        {
          if (m_OBMENOPoint == m_clParentPage.UC_Beschreibung.OBMENO_Point)
            m_clParentPage.UC_Beschreibung.Set(m_OBMENOLine, m_clPointsAndLines, m_clVdDocument);
        }
      }
    }

    /// <summary>
    /// Clicking the logo in the template ends the editor like the end button.
    /// </summary>
    private void picOBMENO_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      btn_Beenden_Click(this, EventArgs.Empty);
    }

    /// <summary>
    /// Dragging the header moves the window.
    /// </summary>
    private void lbl_Kopf_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      DragMove();
    }


    /// <summary>
    /// Übersetzen
    /// </summary>
    private void Translate()
    {
      this.Title = App.Translate("BrilaZa_Label_Bearbeiten", this.Title.ToString());

      lbl_Auswählen.Text = App.Translate("Glossar_ElementAuswählen", lbl_Auswählen.Text) + ":";
      lbl_Typ.Text = App.Translate("Glossar_Typ", lbl_Typ.Text);
      lbl_Punktnummer.Text = App.Translate("Glossar_Punktnummer", lbl_Punktnummer.Text) + ":";
      lbl_Beschreibung.Text = App.Translate("Glossar_Beschreibung", lbl_Beschreibung.Text) + ":";
      lbl_Code.Text = App.Translate("Glossar_Code", lbl_Code.Text) + ":";
      lbl_Layer.Text = App.Translate("Glossar_Layer", lbl_Layer.Text) + ":";
      lbl_Anhang.Text = App.Translate("Glossar_Anhang", lbl_Anhang.Text) + ":";

      btn_alle.Content = App.Translate("Glossar_Alle", btn_alle.Content.ToString());
      btn_Geschlossen.Content = App.Translate("Glossar_LinieSchliessen", btn_Schließen.Content.ToString());
      btn_Flaeche.Content = App.Translate("Glossar_Flaeche", btn_Flaeche.Content.ToString());
      btn_Adopt.Content = App.Translate("FRM_SensorConfig_BUT_AcceptMessung", btn_Adopt.Content.ToString());

    }
  }
}
