using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using aldenor.GEO;

namespace aldenor.DGM
{
  /// <summary>
  /// Was die DGM-Befehle der Zeichenschicht (039 CL_dorvoVio) vom DGM brauchen: Dateiwahl,
  /// Einfügen von DGM und Bruchkanten, DG3-Massen, Ebenen und Durchstoßpunkt, TIN- und UCD-Dateien.
  /// </summary>
  public partial class CL_melbeVik
  {
    // Ebenen der Dreiecke (EbenenParameterBerechnen), Index wie m_clDreieck
    private List<S_Ebene> m_alEbenen = null;

    /// <summary>
    /// Fragt den Namen einer Punktdatei (.koo) zum Laden ab.
    /// </summary>
    public bool QueryKooDateinameForInput(string csTitel, string csAktEnvPath)
    {
      return DateiWaehlen(new OpenFileDialog(), csTitel, csAktEnvPath, "Punkte (*.koo)|*.koo");
    }

    #region Einfügen
    /// <summary>
    /// Fügt clDgm2 in dieses DGM ein: die Dreiecke und Punkte in seinem Außenrand entfallen,
    /// seine Punkte und Bruchkanten und sein Rand (als Bruchkante) kommen hinzu, dann wird neu
    /// trianguliert.
    /// </summary>
    public bool InsertDgm2(CL_melbeVik clDgm2)
    {
      if (clDgm2.m_clRand == null)
        return false;
      PolyLine3D clRand2 = clDgm2.m_clRand.ToPolyLine(clDgm2.m_clPunkte);
      if (!DelTriangsInPolygon(clRand2))
        return false;
      // Punkte auf dem Rand (aus dem Schnitt) zählen nicht als innen: sie bleiben, mit der Höhe
      // von DGM 2, sonst fiele ein Streifen außerhalb des Randes mit
      int nDreieck2 = -1;
      foreach (CL_melbeVik_TRIANG t in m_clDreieck)
        foreach (int n in new int[] { t.m_lIndPkt1, t.m_lIndPkt2, t.m_lIndPkt3 })
          if (t.m_lIndPkt1 >= 0 && aldenorGeo.PunktInPolygon(m_clPunkte[n].Koordinaten, clRand2))
          {
            if (Math.Abs(clRand2.Distance2D(m_clPunkte[n].Koordinaten)) > m_clApp.m_dPktFangRadius)
              t.m_lIndPkt1 = -1;
            else
              clDgm2.InterpolPktHoehe(m_clPunkte[n].Koordinaten, ref nDreieck2);
          }
      KomprimiereDGM(true);
      if (m_clRand != null) RandSetzen();
      int nIndex = -1;
      for (int i = 0; i < clDgm2.m_clPunkte.Count; i++)
        m_clPunkte.AddNewPunkt(new Point3D(clDgm2.m_clPunkte[i].Koordinaten), clDgm2.m_clPunkte[i].m_csPunktNr, ref nIndex);
      CL_melbeVik_POLYGON clPolygon = null;
      foreach (CL_melbeVik_POLYGON clBrk in clDgm2.m_clBrks)
        ConvertToBrk(clBrk.ToPolyLine(clDgm2.m_clPunkte), ref clPolygon, clBrk.PolyType == E_melbeVik_Poly.eLochpolygon);
      ConvertToBrk(clRand2, ref clPolygon, false);
      return DoTriangulation(false);
    }

    /// <summary>
    /// Fügt die Polylinie als Bruchkante ein. bInterpolierePunkte: die Linie erhält die Höhen des
    /// DGM und die Schnittpunkte mit den Dreieckskanten (das Gelände bleibt, wie es ist); sonst
    /// wird das Gelände auf die Höhen der Linie gezwungen. clFehlerPoly: die Bruchkante, mit der
    /// die Triangulation scheiterte.
    /// </summary>
    public bool InsertBrk(PolyLine3D clPoly, bool bInterpolierePunkte, out CL_melbeVik_POLYGON clFehlerPoly)
    {
      clFehlerPoly = null;
      PolyLine3D clLinie = clPoly;
      if (bInterpolierePunkte)
      {
        CL_aldenorProfilePoly clSpur = new CL_aldenorProfilePoly(clPoly);
        if (!SchnittspurErweitern(clSpur, false))
          return false;
        clLinie = new PolyLine3D();
        int nDreieck = -1;
        for (int i = 0; i < clSpur.Count; i++)
        {
          Point3D p = new Point3D(clSpur[i].m_clPoint);
          if (InterpolPktHoehe(p, ref nDreieck))
            clLinie.Add(p);
        }
      }
      CL_melbeVik_POLYGON clPolygon = null;
      if (!ConvertToBrk(clLinie, ref clPolygon, false))
        return false;
      if (DoTriangulation(false))
        return true;
      clFehlerPoly = clPolygon;
      return false;
    }
    #endregion

    #region DG3 und Koordinatensystem
    /// <summary>
    /// Massen eines DG3 (Horizont 1 = Z, Horizont 2 = Attribut) je Dreieck über
    /// CL_melbeVik_TRIANG.DeltaVolumen_DG3: Auftrag (Horizont 2 höher) und Abtrag (negativ), ihre
    /// Grundflächen, und die Volumina beider Horizonte über der Höhe 0 in den Auftrags- und den
    /// Abtragsflächen.
    /// </summary>
    public void Massendifferenz(out double dAuftrag, out double dAbtrag, out double dGrundflaecheAuftrag, out double dGrundflaecheAbtrag,
                                out double dVolumen1Auftrag, out double dVolumen1Abtrag, out double dVolumen2Auftrag, out double dVolumen2Abtrag)
    {
      dAuftrag = dAbtrag = dGrundflaecheAuftrag = dGrundflaecheAbtrag = 0.0;
      dVolumen1Auftrag = dVolumen1Abtrag = dVolumen2Auftrag = dVolumen2Abtrag = 0.0;
      foreach (CL_melbeVik_TRIANG t in m_clDreieck)
      {
        if (t.m_lIndPkt1 < 0) continue;
        double v1 = 0.0, v2 = 0.0, a = 0.0;
        // v1, v2: Volumen bis zur Bezugshöhe 0, also -Z*A
        double d = t.DeltaVolumen_DG3(m_clPunkte, 0.0, ref v1, ref v2, ref a);
        if (d >= 0.0) { dAuftrag += d; dGrundflaecheAuftrag += a; dVolumen1Auftrag -= v1; dVolumen2Auftrag -= v2; }
        else { dAbtrag += d; dGrundflaecheAbtrag += a; dVolumen1Abtrag -= v1; dVolumen2Abtrag -= v2; }
      }
    }

    /// <summary>
    /// Setzt die Höhe jedes Punktes eines DG3 auf die Höhendifferenz der Horizonte
    /// (Attribut - Z), so dass Höhenlinien die Auftrags- und Abtragshöhen zeigen.
    /// </summary>
    public void SetDeltaHoehe_DG3()
    {
      for (int i = 0; i < m_clPunkte.Count; i++)
        m_clPunkte[i].Koordinaten.Z = m_clPunkte[i].m_dAttribut - m_clPunkte[i].Koordinaten.Z;
    }

    /// <summary>
    /// Rechnet die Punkte aus dem eigenen Benutzerkoordinatensystem in das von clDgm übernommene um.
    /// </summary>
    public void SetToSameUcs(CL_melbeVik clDgm)
    {
      CL_melbeVik_UCS u = UCS, z = clDgm.UCS;
      for (int i = 0; i < m_clPunkte.Count; i++)
      {
        Point3D p = m_clPunkte[i].Koordinaten;
        Point3D w = new Point3D(u.Origin.X + p.X * u.AxisX.X + p.Y * u.AxisY.X + p.Z * u.AxisZ.X - z.Origin.X,
                                u.Origin.Y + p.X * u.AxisX.Y + p.Y * u.AxisY.Y + p.Z * u.AxisZ.Y - z.Origin.Y,
                                u.Origin.Z + p.X * u.AxisX.Z + p.Y * u.AxisY.Z + p.Z * u.AxisZ.Z - z.Origin.Z);
        p.Set(w.X * z.AxisX.X + w.Y * z.AxisX.Y + w.Z * z.AxisX.Z, w.X * z.AxisY.X + w.Y * z.AxisY.Y + w.Z * z.AxisY.Z,
              w.X * z.AxisZ.X + w.Y * z.AxisZ.Y + w.Z * z.AxisZ.Z);
      }
      int k = 0;
      foreach (Point3D p in new[] { z.Origin, z.AxisX, z.AxisY, z.AxisZ })
        new[] { u.Origin, u.AxisX, u.AxisY, u.AxisZ }[k++].Set(p);
    }
    #endregion

    #region Ebenen und Durchstoßpunkt
    /// <summary>
    /// Berechnet die Ebenen (z = A*x + B*y + C) aller Dreiecke; false ohne Dreiecke.
    /// </summary>
    public bool EbenenParameterBerechnen()
    {
      m_alEbenen = new List<S_Ebene>(m_clDreieck.Count);
      foreach (CL_melbeVik_TRIANG t in m_clDreieck)
        m_alEbenen.Add(t.m_lIndPkt1 < 0 ? new S_Ebene() : Ebene(t));
      return m_clDreieck.Count > 0;
    }

    /// <summary>
    /// Durchstoßpunkt der Geraden, die in clPkt1 beginnt und in Richtung clPkt2 (Lage) mit dem
    /// Neigungswinkel dAlpha (Bogenmaß, steigend) läuft, mit dem DGM: der nächste zu clPkt1.
    /// Braucht EbenenParameterBerechnen.
    /// </summary>
    public bool Get_IntersectionPoint(Point3D clPkt1, Point3D clPkt2, double dAlpha, out Point3D clSchnitt)
    {
      clSchnitt = null;
      double dL = clPkt1.Distance2D(clPkt2);
      if (m_alEbenen == null || m_alEbenen.Count != m_clDreieck.Count || dL == 0.0)
        return false;
      double u = (clPkt2.X - clPkt1.X) / dL, v = (clPkt2.Y - clPkt1.Y) / dL, dTan = Math.Tan(dAlpha);
      double dBest = double.MaxValue;
      for (int i = 0; i < m_clDreieck.Count; i++)
      {
        if (m_clDreieck[i].m_lIndPkt1 < 0) continue;
        S_Ebene e = m_alEbenen[i];
        double dNenner = dTan - e.A * u - e.B * v;
        if (dNenner == 0.0) continue;
        double s = (e.A * clPkt1.X + e.B * clPkt1.Y + e.C - clPkt1.Z) / dNenner;
        Point3D p = new Point3D(clPkt1.X + s * u, clPkt1.Y + s * v, clPkt1.Z + s * dTan);
        if (s >= 0.0 && s < dBest && PunktImDreieck(m_clDreieck[i], p))
        {
          dBest = s;
          clSchnitt = p;
        }
      }
      return clSchnitt != null;
    }
    #endregion

    #region TIN und UCD
    /// <summary>
    /// Lädt ein DGM aus einer TIN-Datei (Textform: "VRTX Nr X Y Z" je Punkt, "TRGL a b c" je
    /// Dreieck über die Nummern der Punkte).
    /// </summary>
    public DGM_Result eLoad_TIN_File(string csFilename)
    {
      if (string.IsNullOrEmpty(csFilename))
        return DGM_Result.ERR_Filename_NullOrEmpty;
      if (!File.Exists(csFilename))
        return DGM_Result.ERR_OpeningLoadFile;
      Clear();
      Dictionary<string, int> dicNr = new Dictionary<string, int>();
      foreach (string csZeile in File.ReadAllLines(csFilename))
      {
        string[] asF = csZeile.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (asF.Length >= 5 && (asF[0] == "VRTX" || asF[0] == "PVRTX"))
          dicNr[asF[1]] = PunktAnfuegen(asF[1], asF[2], asF[3], asF[4]);
        else if (asF.Length >= 4 && asF[0] == "TRGL" && dicNr.ContainsKey(asF[1]) && dicNr.ContainsKey(asF[2]) && dicNr.ContainsKey(asF[3]))
          AddDreieck(dicNr[asF[1]], dicNr[asF[2]], dicNr[asF[3]]);
      }
      return DgmGeladen(csFilename);
    }

    public bool ExportToTINfile(string csFilename)
    {
      return SchreibeNetz(csFilename, "GOCAD TSurf 1\r\nTFACE", "VRTX {0} {1:R} {2:R} {3:R}", "TRGL {1} {2} {3}", "END", 1);
    }

    /// <summary>
    /// Lädt ein DGM aus einer UCD-Datei (AVS): Kopf "Punkte Zellen ...", "Nr X Y Z" je Punkt,
    /// "Nr Material tri a b c" je Dreieck; andere Zellen werden übergangen.
    /// </summary>
    public DGM_Result eLoad_UCD_File(string csFilename)
    {
      if (string.IsNullOrEmpty(csFilename))
        return DGM_Result.ERR_Filename_NullOrEmpty;
      if (!File.Exists(csFilename))
        return DGM_Result.ERR_OpeningLoadFile;
      Clear();
      Dictionary<string, int> dicNr = new Dictionary<string, int>();
      int nPunkte = -1, nZellen = 0;
      foreach (string csZeile in File.ReadAllLines(csFilename))
      {
        string[] asF = csZeile.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (asF.Length == 0 || asF[0].StartsWith("#")) continue;
        if (nPunkte < 0)
        {
          nPunkte = int.Parse(asF[0], m_ciDatei);
          nZellen = int.Parse(asF[1], m_ciDatei);
        }
        else if (dicNr.Count < nPunkte && asF.Length >= 4)
          dicNr[asF[0]] = PunktAnfuegen(asF[0], asF[1], asF[2], asF[3]);
        else if (nZellen-- > 0 && asF.Length >= 6 && asF[2] == "tri" && dicNr.ContainsKey(asF[3]) && dicNr.ContainsKey(asF[4]) && dicNr.ContainsKey(asF[5]))
          AddDreieck(dicNr[asF[3]], dicNr[asF[4]], dicNr[asF[5]]);
      }
      return DgmGeladen(csFilename);
    }

    public bool ExportToUCDfile(string csFilename)
    {
      int nDreiecke = m_clDreieck.FindAll(t => t.m_lIndPkt1 >= 0).Count;
      return SchreibeNetz(csFilename, string.Format(m_ciDatei, "{0} {1} 0 0 0", m_clPunkte.Count, nDreiecke),
                          "{0} {1:R} {2:R} {3:R}", "{0} 1 tri {1} {2} {3}", null, 1);
    }

    private int PunktAnfuegen(string csNr, string csX, string csY, string csZ)
    {
      int nIndex = -1;
      m_clPunkte.AddNewPunkt(new Point3D(double.Parse(csX, m_ciDatei), double.Parse(csY, m_ciDatei), double.Parse(csZ, m_ciDatei)),
                             csNr, ref nIndex);
      return nIndex;
    }

    private DGM_Result DgmGeladen(string csFilename)
    {
      if (m_clPunkte.Count < 3)
        return DGM_Result.ERR_LessThan3Points;
      FileName_Pkt = Path.ChangeExtension(csFilename, ".koo");
      KantenAufbauen();
      RandSetzen();
      return m_clDreieck.Count > 0 ? DGM_Result.OK : DGM_Result.ERR_Triangulation;
    }

    /// <summary>
    /// Schreibt Kopf, Punkte ({0} Nummer ab nErste, {1..3} X Y Z), Dreiecke ({0} laufende Nummer
    /// ab nErste, {1..3} Punktnummern) und Schluss.
    /// </summary>
    private bool SchreibeNetz(string csFilename, string csKopf, string csPunkt, string csDreieck, string csSchluss, int nErste)
    {
      if (string.IsNullOrEmpty(csFilename) || m_clPunkte.Count == 0)
        return false;
      using (StreamWriter clWriter = new StreamWriter(csFilename, false, new UTF8Encoding(false)))
      {
        clWriter.WriteLine(csKopf);
        for (int i = 0; i < m_clPunkte.Count; i++)
        {
          Point3D p = m_clPunkte[i].Koordinaten;
          clWriter.WriteLine(string.Format(m_ciDatei, csPunkt, i + nErste, p.X, p.Y, p.Z));
        }
        int n = nErste;
        foreach (CL_melbeVik_TRIANG t in m_clDreieck)
          if (t.m_lIndPkt1 >= 0)
            clWriter.WriteLine(string.Format(m_ciDatei, csDreieck, n++, t.m_lIndPkt1 + nErste, t.m_lIndPkt2 + nErste, t.m_lIndPkt3 + nErste));
        if (csSchluss != null)
          clWriter.WriteLine(csSchluss);
      }
      return true;
    }
    #endregion
  }
}
