using System;
using System.Collections.Generic;
using System.Windows.Forms;

using aldenor.GEO;
using aldenor.DGM;
using aldenor.VDRAW;

using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace aldenor.DGM_VD
{
  /// <summary>
  /// DGMs der Zeichnung finden und auswählen, Rasterlayer und flaches Raster.
  /// </summary>
  public partial class VectorDrawDgmLoader : DgmBase
  {
    /// <summary>
    /// Wählt alle Elemente des DGM csDgmName (Netz, Bruch-, Rand-, Innenrandlinien, Punkte) in der
    /// Zeichnung aus. Die Auswahl muss der Aufrufer wieder aus dem Dokument entfernen.
    /// </summary>
    /// <param name="clVdDocument">Zeichnungsdokument.</param>
    /// <param name="csDgmName">DGM-Name (XData-Basisbezeichnung).</param>
    /// <returns>Auswahl, null wenn die Zeichnung nicht durchsucht werden konnte.</returns>
    public static vdSelection SelectAllEntitiesInDrawing(vdDocument clVdDocument, string csDgmName)
    {
      vdSelection clSelection = clVdDocument.Selections.Add("SelectDGM");
      vdFilterObject clFilter = new vdFilterObject();
      clFilter.XProperties.AddItem(VectorDrawDgmLoader.m_csApplicationName);
      try
      {
        clSelection.FilterSelect(clFilter);
        // Rückwärts, damit RemoveAt die noch offenen Indizes nicht verschiebt.
        for (int i = clSelection.Count - 1; i >= 0; i--)
        {
          vdFigure clFigure = clSelection[i];
          if (clFigure.Deleted || clFigure.XProperties == null)
            continue;
          if (!IstDGM_Element(clFigure.XProperties, csDgmName))
            clSelection.RemoveAt(i);
        }
      }
      catch (Exception)
      {
        clSelection.RemoveAll();
        clVdDocument.Selections.RemoveItem(clSelection);
        return null;
      }
      return clSelection;
    }

    /// <summary>
    /// Namen der DGMs (Netze), die in der Auswahl liegen; jeder Name einmal.
    /// </summary>
    private static List<string> GetDgmsOfSelectionSet(vdSelection clSelection)
    {
      List<string> csNames = new List<string>();
      for (int i = 0; i < clSelection.Count; i++)
      {
        vdFigure clFigure = clSelection[i];
        if (clFigure.Deleted || !IstDGM(clFigure))
          continue;
        string csName = (string)((vdProperty)clFigure.XProperties[0]).PropValue;
        if (!csNames.Contains(csName))
          csNames.Add(csName);
      }
      return csNames;
    }

    /// <summary>
    /// Namen aller DGMs der Zeichnung.
    /// </summary>
    public static List<string> GetDgmsOfDrawing(vdDocument clVdDocument)
    {
      vdSelection clSelection = clVdDocument.Selections.Add("SelectDGMs");
      vdFilterObject clFilter = new vdFilterObject();
      clFilter.XProperties.AddItem(VectorDrawDgmLoader.m_csApplicationName);
      try
      {
        clSelection.FilterSelect(clFilter);
        return GetDgmsOfSelectionSet(clSelection);
      }
      finally
      {
        clSelection.RemoveAll();
        clVdDocument.Selections.RemoveItem(clSelection);
      }
    }

    /// <summary>
    /// Namen der DGMs, die der Benutzer in der Zeichnung gewählt hat (Griffauswahl).
    /// </summary>
    public static List<string> GetSelectedDgmsOfDrawing(vdDocument clVdDocument)
    {
      vdSelection clGripSelection = clVdDocument.GetGripSelection();
      if (clGripSelection == null)
        return new List<string>();
      return GetDgmsOfSelectionSet(clGripSelection);
    }

    /// <summary>
    /// Fragt, wie mit einem schon vorhandenen Rasterlayer verfahren werden soll, und löscht danach.
    /// </summary>
    /// <returns>OK: das Raster kann gezeichnet werden.</returns>
    public DialogResult Dlg_DelGridLayer()
    {
      eDgmDelLayerItems eDelLayerItems;
      DialogResult eResult = this.Dlg_CheckLayerExist(this.LayerRas, out eDelLayerItems);
      if (eResult == DialogResult.OK)
        this.DropOnLayer(this.LayerRas, VectorDrawDgmLoader.RasterXDataFlag, eDelLayerItems);
      return eResult;
    }

    /// <summary>
    /// Zeichnet das Raster flach als Linien und beschriftet jede Zelle mit Spalte/Zeile (ab 1).
    /// </summary>
    /// <param name="clGridNet">Raster.</param>
    /// <param name="nGridKennung">XData-Kennung der Linien (0: ohne XData).</param>
    /// <param name="nTextKennung">XData-Kennung der Texte (0: ohne XData).</param>
    /// <param name="dTextHoehe">Texthöhe; 0 oder kleiner: keine Beschriftung.</param>
    /// <param name="csLayer">Layer.</param>
    public void DrawFlatGridNet(aldenorGridNet clGridNet, int nGridKennung, int nTextKennung, double dTextHoehe, string csLayer)
    {
      CL_aldenorXData clGridXData = null;
      if (nGridKennung > 0)
        clGridXData = new CL_aldenorXData(m_csApplicationName, BaseName, nGridKennung);

      // Count_HY Zellen brauchen Count_HY + 1 Linien.
      for (int i = 0; i <= clGridNet.Count_HY; i++)
        CL_aldenorVDRAW.CreatePolyline3D(m_clVdDocument, clGridNet.PunktKoordinaten(0, i), clGridNet.PunktKoordinaten(clGridNet.Count_RX, i),
                                         csLayer, 256, "ByLayer", 1.0, clGridXData);
      for (int i = 0; i <= clGridNet.Count_RX; i++)
        CL_aldenorVDRAW.CreatePolyline3D(m_clVdDocument, clGridNet.PunktKoordinaten(i, 0), clGridNet.PunktKoordinaten(i, clGridNet.Count_HY),
                                         csLayer, 256, "ByLayer", 1.0, clGridXData);

      if (dTextHoehe <= 0.0)
        return;

      Point3D clPkt1 = clGridNet.PunktKoordinaten(0, 0);
      Point3D clPkt2 = clGridNet.PunktKoordinaten(1, 0);
      double dWinkel = Math.Atan2(clPkt2.Y - clPkt1.Y, clPkt2.X - clPkt1.X);

      CL_aldenorXData clTextXData = null;
      if (nTextKennung > 0)
        clTextXData = new CL_aldenorXData(m_csApplicationName, BaseName, nTextKennung);

      for (int iy = 0; iy < clGridNet.Count_HY; iy++)
      {
        for (int ix = 0; ix < clGridNet.Count_RX; ix++)
        {
          Point3D clP1 = clGridNet.PunktKoordinaten(ix, iy);
          Point3D clP2 = clGridNet.PunktKoordinaten(ix + 1, iy + 1);
          // Zellmitte.
          clP1.X = (clP1.X + clP2.X) * 0.5;
          clP1.Y = (clP1.Y + clP2.Y) * 0.5;
          CL_aldenorVDRAW.CreateMText(m_clVdDocument, clP1, string.Format("{0}/{1}", ix + 1, iy + 1), aldenorVDraw_MTEXT_POS.ZENTRIERT,
                                      dTextHoehe, dWinkel, String.Empty, csLayer, 6, clTextXData);
        }
      }
    }
  }
}
