using System.Collections.Generic;
using System.IO;
using System.Linq;
using aldenor.DGM;
using aldenor.DGM_VD;
using aldenor.GEO;
using VectorDraw.Professional.Components;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Geometry;

namespace Tests.PaL044
{
  /// <summary>Zeichnungen und DGMs, die die Tests brauchen, über den CAD-Ersatz erzeugt.</summary>
  internal static class Hilfen
  {
    internal static vdDocument Dokument() { return new vdDocumentComponent(null).Document; }

    /// <summary>Punktsymbol: Kreis (r 0.5) und ein Attribut für die Punktnummer.</summary>
    internal static string Symbol(string csFile)
    {
      vdDocument doc = Dokument();
      doc.Model.Entities.AddItem(new vdCircle(doc) { Center = new gPoint(0, 0, 0), Radius = 0.5 });
      doc.Model.Entities.AddItem(new vdAttribDef { TagString = "PNR", TextString = "", InsertionPoint = new gPoint(0.6, 0.6, 0), Height = 0.3 });
      Directory.CreateDirectory(Path.GetDirectoryName(csFile));
      doc.SaveAs(csFile);
      return csFile;
    }

    /// <summary>Block als Kantenzug durch die Ecken eines Quaders dx × dy × dz ab dem Ursprung.</summary>
    internal static string Quader(string csFile, double dx, double dy, double dz)
    {
      vdDocument doc = Dokument();
      vdPolyline pl = new vdPolyline(doc);
      foreach (gPoint p in new[] { new gPoint(0, 0, 0), new gPoint(dx, 0, 0), new gPoint(dx, dy, 0), new gPoint(dx, dy, dz), new gPoint(0, dy, dz), new gPoint(0, 0, dz) })
        pl.VertexList.Add(p);
      doc.Model.Entities.AddItem(pl);
      Directory.CreateDirectory(Path.GetDirectoryName(csFile));
      doc.SaveAs(csFile);
      return csFile;
    }

    internal static List<vdFigure> Figuren(vdDocument doc, string csLayer)
    {
      return doc.ActiveLayOut.Entities.Cast<vdFigure>().Where(f => !f.Deleted && f.Layer != null && f.Layer.Name == csLayer).ToList();
    }

    internal static object XD(vdFigure f, int i) { return ((vdProperty)f.XProperties[i]).PropValue; }

    /// <summary>DGM aus vier Eckpunkten ±50 m um (x0, y0): Ebene z = z0 + a·(x - x0).</summary>
    internal static CL_dorvoVioRAW Ebene(vdDocument doc, double x0, double y0, double z0, double a)
    {
      CL_dorvoVioRAW dgm = new CL_dorvoVioRAW(new CL_melbeVik_App(), doc);
      int idx = -1;
      foreach (double dx in new[] { -50.0, 50.0 })
        foreach (double dy in new[] { -50.0, 50.0 })
          dgm.Punkte.AddNewPunkt(new Point3D(x0 + dx, y0 + dy, z0 + a * dx), null, ref idx);
      dgm.DoTriangulation(false);
      return dgm;
    }
  }
}
