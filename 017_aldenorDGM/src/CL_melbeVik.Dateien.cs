using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using aldenor.GEO;

namespace aldenor.DGM
{
  public partial class CL_melbeVik
  {
    private static readonly CultureInfo m_ciDatei = CultureInfo.InvariantCulture;

    #region DGM-Dateien (.dg1, .dg3)
    /// <summary>
    /// Speichert das DGM als .dg1 (FileName_Dg1).
    /// </summary>
    public DGM_Result SaveDgmToFile()
    {
      return SchreibeDgmDatei(FileName_Dg1, false);
    }

    internal DGM_Result SaveDg3ToFile()
    {
      return SchreibeDgmDatei(FileName_Dg3, true);
    }

    /// <summary>
    /// Textformat: Kopfzeile (18 Zeichen, Version an Position 11), Schalter, Punkte
    /// (Nr;X;Y;Z;Attribut;Berücksichtigen), Dreiecke (Indizes), Polygone (Typ;Indizes).
    /// </summary>
    private DGM_Result SchreibeDgmDatei(string csDatei, bool bDg3)
    {
      if (string.IsNullOrEmpty(csDatei))
        return DGM_Result.ERR_Filename_NullOrEmpty;
      StreamWriter clWriter;
      try { clWriter = new StreamWriter(csDatei, false, new UTF8Encoding(false)); }
      catch { return DGM_Result.ERR_OpeningSaveFile; }
      using (clWriter)
      {
        clWriter.WriteLine(m_csDgmHeader);
        clWriter.WriteLine(string.Format(m_ciDatei, "MIT;{0};{1};{2};{3};{4}", m_bMitBruchkanten ? 1 : 0, m_bMitAussenrand ? 1 : 0,
                           m_bMitInnenrand ? 1 : 0, m_bMitAttributen ? 1 : 0, bDg3 ? 1 : 0));
        clWriter.WriteLine(string.Format(m_ciDatei, "PUNKTE;{0}", m_clPunkte.Count));
        for (int i = 0; i < m_clPunkte.Count; i++)
        {
          CL_melbeVik_Punkt p = m_clPunkte[i];
          clWriter.WriteLine(string.Format(m_ciDatei, "{0};{1:R};{2:R};{3:R};{4:R};{5}", p.m_csPunktNr, p.Koordinaten.X, p.Koordinaten.Y,
                             p.Koordinaten.Z, p.m_dAttribut, p.m_bBeruecksichtigen ? 1 : 0));
        }
        int nDreiecke = 0;
        foreach (CL_melbeVik_TRIANG t in m_clDreieck)
          if (t.m_lIndPkt1 >= 0) nDreiecke++;
        clWriter.WriteLine(string.Format(m_ciDatei, "DREIECKE;{0}", nDreiecke));
        foreach (CL_melbeVik_TRIANG t in m_clDreieck)
          if (t.m_lIndPkt1 >= 0)
            clWriter.WriteLine(string.Format(m_ciDatei, "{0};{1};{2}", t.m_lIndPkt1, t.m_lIndPkt2, t.m_lIndPkt3));
        List<CL_melbeVik_POLYGON> alPolys = AllePolygone();
        clWriter.WriteLine(string.Format(m_ciDatei, "POLYGONE;{0}", alPolys.Count));
        foreach (CL_melbeVik_POLYGON clPoly in alPolys)
          clWriter.WriteLine(((int)clPoly.PolyType).ToString(m_ciDatei) + ";" + string.Join(";", clPoly));
      }
      return DGM_Result.OK;
    }

    /// <summary>
    /// Lädt das DGM aus FileName_Dg1.
    /// </summary>
    public bool LoadKomplett(bool bOpenErrDatei)
    {
      if (bOpenErrDatei) OpenErrorDatei("LoadKomplett");
      bool bOk = LeseDgmDatei(FileName_Dg1);
      if (bOpenErrDatei) CloseErrorDatei("LoadKomplett");
      return bOk;
    }

    /// <summary>
    /// Lädt das DGM aus der Datei csDatei (.dg1).
    /// </summary>
    public bool LoadKomplett(string csDatei, bool bOpenErrDatei)
    {
      FileName_Pkt = csDatei;
      return LoadKomplett(bOpenErrDatei);
    }

    /// <summary>
    /// Lädt das DG3 (zwei Horizonte) aus FileName_Dg3.
    /// </summary>
    public bool LoadKomplett_DG3(bool bOpenErrDatei)
    {
      if (bOpenErrDatei) OpenErrorDatei("LoadKomplett_DG3");
      bool bOk = LeseDgmDatei(FileName_Dg3);
      if (bOpenErrDatei) CloseErrorDatei("LoadKomplett_DG3");
      return bOk;
    }

    private bool LeseDgmDatei(string csDatei)
    {
      Clear();
      if (string.IsNullOrEmpty(csDatei) || !File.Exists(csDatei))
      {
        PrintMessage("Datei nicht gefunden: " + csDatei);
        return false;
      }
      try
      {
        using (StreamReader clReader = new StreamReader(csDatei, Encoding.UTF8))
        {
          string csKopf = clReader.ReadLine();
          if (csKopf == null || !csKopf.Contains(DgmDGXversion))
            return false;
          string[] asMit = clReader.ReadLine().Split(';');
          m_bMitBruchkanten = asMit[1] == "1";
          m_bMitAussenrand = asMit[2] == "1";
          m_bMitInnenrand = asMit[3] == "1";
          m_bMitAttributen = asMit[4] == "1";
          m_bDG3 = asMit[5] == "1";
          int nPunkte = int.Parse(clReader.ReadLine().Split(';')[1], m_ciDatei);
          for (int i = 0; i < nPunkte; i++)
          {
            string[] asF = clReader.ReadLine().Split(';');
            int n = asF.Length;
            // die Punktnummer darf selbst ';' enthalten: die Zahlen stehen am Ende
            string csNr = string.Join(";", asF, 0, n - 5);
            CL_melbeVik_Punkt p = new CL_melbeVik_Punkt(new Point3D(double.Parse(asF[n - 5], m_ciDatei), double.Parse(asF[n - 4], m_ciDatei),
                                                                  double.Parse(asF[n - 3], m_ciDatei)), csNr);
            p.m_dAttribut = double.Parse(asF[n - 2], m_ciDatei);
            p.m_bBeruecksichtigen = asF[n - 1] == "1";
            m_clPunkte.Add(p);
          }
          int nDreiecke = int.Parse(clReader.ReadLine().Split(';')[1], m_ciDatei);
          for (int i = 0; i < nDreiecke; i++)
          {
            string[] asF = clReader.ReadLine().Split(';');
            m_clDreieck.Add(new CL_melbeVik_TRIANG(int.Parse(asF[0], m_ciDatei), int.Parse(asF[1], m_ciDatei), int.Parse(asF[2], m_ciDatei)));
          }
          int nPolys = int.Parse(clReader.ReadLine().Split(';')[1], m_ciDatei);
          for (int i = 0; i < nPolys; i++)
          {
            string[] asF = clReader.ReadLine().Split(';');
            CL_melbeVik_POLYGON clPoly = new CL_melbeVik_POLYGON();
            clPoly.m_eTyp = (E_melbeVik_Poly)int.Parse(asF[0], m_ciDatei);
            for (int k = 1; k < asF.Length; k++)
              clPoly.Add(int.Parse(asF[k], m_ciDatei));
            clPoly.Extremwerte(m_clPunkte);
            if (clPoly.PolyType == E_melbeVik_Poly.eRandpolygon) m_clRand = clPoly; else m_clBrks.Add(clPoly);
          }
        }
      }
      catch (Exception ex)
      {
        PrintMessage("Fehler beim Lesen von " + csDatei + ": " + ex.Message);
        Clear();
        return false;
      }
      KantenAufbauen();
      return true;
    }
    #endregion

    #region Punkt-, Bruchkanten- und Randdateien (.koo, .brk, .rnd)
    /// <summary>
    /// Schreibt die Punkte als .koo (Punktnummer X Y Z je Zeile).
    /// </summary>
    public bool SaveKoo()
    {
      if (string.IsNullOrEmpty(FileName_Pkt))
        return false;
      using (StreamWriter clWriter = new StreamWriter(FileName_Pkt, false, new UTF8Encoding(false)))
      {
        for (int i = 0; i < m_clPunkte.Count; i++)
        {
          Point3D p = m_clPunkte[i].Koordinaten;
          clWriter.WriteLine(string.Format(m_ciDatei, "{0} {1:R} {2:R} {3:R}", m_clPunkte[i].m_csPunktNr.Replace(' ', '_'), p.X, p.Y, p.Z));
        }
      }
      return true;
    }

    /// <summary>
    /// Schreibt Punkte (.koo), Bruchkanten und Innenränder (.brk) und den Rand (.rnd).
    /// </summary>
    public bool SaveKooBrkRnd()
    {
      if (!SaveKoo())
        return false;
      RemoveFiles(FileName_Pkt, 0x0010 | 0x0400);
      if (m_clBrks.Count > 0)
        SchreibePolygone(FileName_Brk, m_clBrks);
      if (m_clRand != null && m_clRand.Count > 2)
        SchreibePolygone(FileName_Rnd, new List<CL_melbeVik_POLYGON> { m_clRand });
      return true;
    }

    /// <summary>
    /// Schreibt die Dateien neu, wenn sie schon vorhanden sind.
    /// </summary>
    public bool UpdateKooBrkRnd()
    {
      return SaveKooBrkRnd();
    }

    /// <summary>
    /// Polygondatei: je Polygon eine Zeile "Typ Anzahl", dann die Punkte "X Y Z".
    /// </summary>
    private void SchreibePolygone(string csDatei, List<CL_melbeVik_POLYGON> alPolys)
    {
      using (StreamWriter clWriter = new StreamWriter(csDatei, false, new UTF8Encoding(false)))
      {
        foreach (CL_melbeVik_POLYGON clPoly in alPolys)
        {
          clWriter.WriteLine(string.Format(m_ciDatei, "{0} {1}", (int)clPoly.PolyType, clPoly.Count));
          foreach (int n in clPoly)
          {
            Point3D p = m_clPunkte[n].Koordinaten;
            clWriter.WriteLine(string.Format(m_ciDatei, "{0:R} {1:R} {2:R}", p.X, p.Y, p.Z));
          }
        }
      }
    }

    private void LesePolygone(string csDatei)
    {
      if (string.IsNullOrEmpty(csDatei) || !File.Exists(csDatei))
        return;
      string[] asZeilen = File.ReadAllLines(csDatei);
      int nZeile = 0;
      while (nZeile < asZeilen.Length)
      {
        string[] asKopf = asZeilen[nZeile++].Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (asKopf.Length < 2) continue;
        E_melbeVik_Poly eTyp = (E_melbeVik_Poly)int.Parse(asKopf[0], m_ciDatei);
        int nAnz = int.Parse(asKopf[1], m_ciDatei);
        PolyLine3D clPoly = new PolyLine3D();
        for (int i = 0; i < nAnz && nZeile < asZeilen.Length; i++)
        {
          string[] asF = asZeilen[nZeile++].Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
          clPoly.Add(new Point3D(double.Parse(asF[0], m_ciDatei), double.Parse(asF[1], m_ciDatei), double.Parse(asF[2], m_ciDatei)));
        }
        CL_melbeVik_POLYGON clPolygon = null;
        if (eTyp == E_melbeVik_Poly.eRandpolygon) ConvertToRnd(clPoly, ref clPolygon);
        else ConvertToBrk(clPoly, ref clPolygon, eTyp == E_melbeVik_Poly.eLochpolygon);
      }
    }

    /// <summary>
    /// Lädt Punkte (.koo), Bruchkanten (.brk) und Rand (.rnd) zu FileName_Pkt.
    /// </summary>
    public bool LoadData()
    {
      Clear();
      if (string.IsNullOrEmpty(FileName_Pkt) || !File.Exists(FileName_Pkt))
      {
        PrintMessage("Datei nicht gefunden: " + FileName_Pkt);
        return false;
      }
      int nIndex = -1;
      foreach (string csZeile in File.ReadAllLines(FileName_Pkt))
      {
        string[] asF = csZeile.Split(new char[] { ' ', '\t', ';' }, StringSplitOptions.RemoveEmptyEntries);
        if (asF.Length < 4) continue;
        double x, y, z;
        if (!double.TryParse(asF[1], NumberStyles.Float, m_ciDatei, out x) || !double.TryParse(asF[2], NumberStyles.Float, m_ciDatei, out y)
            || !double.TryParse(asF[3], NumberStyles.Float, m_ciDatei, out z))
          continue;
        m_clPunkte.AddNewPunkt(new Point3D(x, y, z), asF[0], ref nIndex);
      }
      m_nAnzPktDatei = m_clPunkte.Count;
      LesePolygone(FileName_Brk);
      LesePolygone(FileName_Rnd);
      return true;
    }

    public bool BrkFileExist
    {
      get { return !string.IsNullOrEmpty(FileName_Brk) && File.Exists(FileName_Brk); }
    }

    public bool RndFileExist
    {
      get { return !string.IsNullOrEmpty(FileName_Rnd) && File.Exists(FileName_Rnd); }
    }

    public bool ExistRndBrkFiles()
    {
      return BrkFileExist || RndFileExist;
    }

    /// <summary>
    /// Löscht die Dateien zu csDatei; nDateien ist eine Summe der Kennungen 0x0001 .dg1,
    /// 0x0002 .dg3, 0x0004 .koo, 0x0008 .err, 0x0010 .brk, 0x0400 .rnd (1044 = Koo-Bruch-Rand).
    /// </summary>
    public void RemoveFiles(string csDatei, int nDateien)
    {
      string csBasis = OhneDgmEndung(csDatei);
      if (string.IsNullOrEmpty(csBasis))
        return;
      string[] asEndung = { ".dg1", ".dg3", ".koo", ".err", ".brk", ".rnd" };
      int[] anKennung = { 0x0001, 0x0002, 0x0004, 0x0008, 0x0010, 0x0400 };
      for (int i = 0; i < asEndung.Length; i++)
      {
        if ((nDateien & anKennung[i]) == 0) continue;
        try { if (File.Exists(csBasis + asEndung[i])) File.Delete(csBasis + asEndung[i]); }
        catch { }
      }
    }
    #endregion

    #region Dialoge
    /// <summary>
    /// Fragt den Namen einer .dg1-Datei ab und lädt sie.
    /// </summary>
    public bool QueryAndLoad(string csTitel, string csAktEnvPath, string csCmdName, bool bOpenErrDatei, bool bNurName)
    {
      return DateiWaehlen(new OpenFileDialog(), csTitel, csAktEnvPath, "DGM (*.dg1)|*.dg1") && (bNurName || LoadKomplett(bOpenErrDatei));
    }

    /// <summary>
    /// Fragt den Namen einer .dg3-Datei ab und lädt sie.
    /// </summary>
    public bool QueryAndLoad_DG3(string csTitel, string csAktEnvPath, string csCmdName, bool bOpenErrDatei, bool bNurName)
    {
      return DateiWaehlen(new OpenFileDialog(), csTitel, csAktEnvPath, "DGM (*.dg3)|*.dg3") && (bNurName || LoadKomplett_DG3(bOpenErrDatei));
    }

    /// <summary>
    /// Fragt den Namen der .dg1-Datei zum Speichern ab.
    /// </summary>
    public bool QueryDateinameForOutput(string csTitel, string csAktEnvPath)
    {
      return DateiWaehlen(new SaveFileDialog(), csTitel, csAktEnvPath, "DGM (*.dg1)|*.dg1");
    }

    /// <summary>
    /// Fragt den Namen der Punktdatei (.koo) zum Speichern ab.
    /// </summary>
    public bool QueryKooDateinameForOutput(string csTitel, string csAktEnvPath)
    {
      return DateiWaehlen(new SaveFileDialog(), csTitel, csAktEnvPath, "Punkte (*.koo)|*.koo");
    }

    /// <summary>
    /// Zeigt den Dateidialog; bei OK wird die gewählte Datei der Dateiname des DGM.
    /// </summary>
    private bool DateiWaehlen(FileDialog clDlg, string csTitel, string csAktEnvPath, string csFilter)
    {
      using (clDlg)
      {
        clDlg.Title = csTitel;
        clDlg.InitialDirectory = csAktEnvPath;
        clDlg.Filter = csFilter;
        if (clDlg.ShowDialog() != DialogResult.OK)
          return false;
        FileName_Pkt = clDlg.FileName;
      }
      return true;
    }
    #endregion

    #region Dynamisches DGM (.dg4x)
    /// <summary>
    /// Lädt das Raster eines dynamischen DGM (.dg4x, XML) zu FileName_Pkt.
    /// </summary>
    public bool Load_Dg4xFile()
    {
      aldenorGridNetExtended clGrid = aldenorGridNetExtended.Deserialize(FileName_Dg4x);
      if (clGrid == null)
        return false;
      m_dDynDGM_Grid = clGrid;
      return true;
    }

    /// <summary>
    /// Wandelt das Raster des dynamischen DGM in Punkte und Dreiecke um (je Zelle zwei Dreiecke).
    /// </summary>
    public bool DynDGM_ConvertDg4xToDg1()
    {
      if (m_dDynDGM_Grid == null)
        return false;
      aldenorGridNetExtended clGrid = m_dDynDGM_Grid;
      m_clPunkte.Clear();
      m_clDreieck.Clear();
      int nRX = clGrid.Count_RX, nHY = clGrid.Count_HY;
      int[,] anIndex = new int[nRX, nHY];
      for (int x = 0; x < nRX; x++)
        for (int y = 0; y < nHY; y++)
        {
          anIndex[x, y] = -1;
          if (clGrid.Data == null || !clGrid.Data[x][y].Defined) continue;
          Point3D p = clGrid.PunktKoordinaten(x, y);
          p.Z = clGrid.Data[x][y].Value;
          int n = -1;
          m_clPunkte.AddNewPunkt(p, null, ref n);
          anIndex[x, y] = n;
        }
      for (int x = 0; x + 1 < nRX; x++)
        for (int y = 0; y + 1 < nHY; y++)
        {
          int a = anIndex[x, y], b = anIndex[x + 1, y], c = anIndex[x + 1, y + 1], d = anIndex[x, y + 1];
          if (a >= 0 && b >= 0 && c >= 0) AddDreieck(a, b, c);
          if (a >= 0 && c >= 0 && d >= 0) AddDreieck(a, c, d);
        }
      KantenAufbauen();
      return m_clDreieck.Count > 0;
    }

    /// <summary>
    /// Zeigt die Punkte der aktuellen Sequenz an; die Darstellung liefert die Zeichenschicht.
    /// </summary>
    protected virtual void iDynDGM_DrawPointsOfActSequence(int nStart, int nEnd)
    {
    }
    #endregion

    #region REB
    /// <summary>
    /// Liefert die nächsten nBreite Zeichen (feste Spalten) und kürzt csString um sie.
    /// </summary>
    private static string getNextDataColumn(ref string csString, int nBreite)
    {
      if (csString.Length <= nBreite)
      {
        string csRest = csString;
        csString = string.Empty;
        return csRest;
      }
      string csSpalte = csString.Substring(0, nBreite);
      csString = csString.Substring(nBreite);
      return csSpalte;
    }

    /// <summary>
    /// Satzart 45: Punkte "45" + Punktnummer (7) + Leerzeichen + X, Y, Z in Millimetern (je 10).
    /// Die Punktnummer erhält vorn wieder die Stelle, die im REB-Format fehlt ("P").
    /// </summary>
    public bool Load_REBfile_DA45(string csFilenameDA45)
    {
      if (string.IsNullOrEmpty(csFilenameDA45) || !File.Exists(csFilenameDA45))
        return false;
      int nIndex = -1;
      foreach (string csZeile in File.ReadAllLines(csFilenameDA45))
      {
        string csString = csZeile.Replace('\t', ' ');
        if (!csString.StartsWith("45"))
          continue;
        csString = csString.Substring(2);
        string csPnt = getNextDataColumn(ref csString, 7).Trim();
        getNextDataColumn(ref csString, 1);
        long lX, lY, lZ;
        if (!long.TryParse(getNextDataColumn(ref csString, 10).Trim(), NumberStyles.Integer, m_ciDatei, out lX)
            || !long.TryParse(getNextDataColumn(ref csString, 10).Trim(), NumberStyles.Integer, m_ciDatei, out lY)
            || !long.TryParse(getNextDataColumn(ref csString, 10).Trim(), NumberStyles.Integer, m_ciDatei, out lZ))
          continue;
        m_clPunkte.AddNewPunkt(new Point3D(lX / 1000.0, lY / 1000.0, lZ / 1000.0), "P" + csPnt, ref nIndex);
      }
      return m_clPunkte.Count > 0;
    }

    /// <summary>
    /// Satzart 58: Dreiecke "58", Kennzahl, laufende Nummer und drei Punktnummern.
    /// </summary>
    public bool Load_REBfile_DA58(string csFilenameDA58)
    {
      if (string.IsNullOrEmpty(csFilenameDA58) || !File.Exists(csFilenameDA58))
        return false;
      if (!m_clPunkte.SortPktNr())
      {
        m_clPunkte.PurgeSortPktNr();
        if (m_ErrorDatei != null)
          m_ErrorDatei.WriteLine(Properties.melbeVikRes.IDS_DGMLIB_34165);
        return false;
      }
      bool bGefunden;
      foreach (string csZeile in File.ReadAllLines(csFilenameDA58))
      {
        string[] asF = csZeile.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (asF.Length < 6 || asF[0] != "58")
          continue;
        int n1 = m_clPunkte.IndexNrSorted("P" + asF[3], out bGefunden);
        int n2 = m_clPunkte.IndexNrSorted("P" + asF[4], out bGefunden);
        int n3 = m_clPunkte.IndexNrSorted("P" + asF[5], out bGefunden);
        if (n1 >= 0 && n2 >= 0 && n3 >= 0)
          AddDreieck(n1, n2, n3);
      }
      m_clPunkte.PurgeSortPktNr();
      KantenAufbauen();
      return true;
    }
    #endregion

    #region PDF
    /// <summary>
    /// Formatvorlagen des Ergebnisprotokolls.
    /// </summary>
    private void DefineStyles(ref MigraDocCore.DocumentObjectModel.Document document)
    {
      MigraDocCore.DocumentObjectModel.Style style = document.Styles["Normal"];
      style.Font.Name = "Arial";
      style.Font.Size = 10;
      style = document.Styles["Heading1"];
      style.Font.Size = 16;
      style.Font.Bold = true;
      style = document.Styles["Heading2"];
      style.Font.Size = 12;
      style = document.Styles["Heading3"];
      style.Font.Size = 11;
    }

    /// <summary>
    /// Fügt nAnzahl Tabulatoren an.
    /// </summary>
    private void Migradoc_AddTab(MigraDocCore.DocumentObjectModel.Paragraph paragraph, int nAnzahl)
    {
      for (int i = 0; i < nAnzahl; i++)
        paragraph.AddTab();
    }
    #endregion
  }
}
