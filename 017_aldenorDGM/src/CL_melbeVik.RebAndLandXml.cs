/*
 * Reads and writes a terrain model (points, triangles, break and boundary polylines) as
 * fixed-column REB records and as LandXML, and renders a cut/fill volume summary as a PDF.
 * Load_REBfile reads the point file first, then the triangle data and finally the break lines,
 * because break-line records only name points and must resolve them against the loaded point list.
 * Point-number lookups only work between SortPktNr and PurgeSortPktNr on m_clPunkte. Each load
 * method wraps its reads in that pair. The mass-calculation export is split into calls that share
 * one StreamWriter: a start method opens it and writes the header, and a later method appends
 * records and closes it.
 */
using System;
using System.Linq;
using System.IO;
using aldenor;
using aldenor.GEO;

namespace aldenor.DGM
{
  /// <summary>
  /// Klasse verwaltet ein DGM (Digitales Gelaendemodell)
  /// </summary>
  public partial class CL_melbeVik
  {
    /// <summary>
    /// Funktion zur Prüfung eines Punktgebundenen Bruchkanten im Bestand importiert
    /// </summary>
    public bool Load_REBfile_DA49(string csFilename)
    {
      #region Variable
      string csString = string.Empty; // S
      string csOld = string.Empty;
      string csT = string.Empty;   // T
      string csLA = string.Empty;  // AL
      string csPnt = string.Empty; // Punktbezeichnung
      string csPtHl = string.Empty; // Punktbezeichnung fuer Hoehe
      string csPtHr = string.Empty; // Punktbezeichnung fuer Hoehe
      string csND = string.Empty;  // ND

      // Holds the point indexes resolved from the current type-49 record, at most seven per
      // record; -1 marks an empty or unknown slot.
      int[] ani = new int[7];
      CL_melbeVik_POLYGON poly = null;
      #endregion

      // Break lines only reference points by number, so without loaded points there is nothing to
      // resolve them against, and the method fails before opening the file.
      if (m_clPunkte.Count <= 0)
        return false;

      StreamReader srRead = new StreamReader(csFilename);
      if (srRead == null)
        return false;

      // IndexNrSorted below needs the sorted point-number index. If sorting fails, the reader is
      // closed and the partial sort state is discarded before returning false, so the point list
      // is left as it was.
      if (!m_clPunkte.SortPktNr())
      {
        srRead.Close();
        m_clPunkte.PurgeSortPktNr();
        if (m_ErrorDatei != null)
          m_ErrorDatei.WriteLine(Properties.melbeVikRes.IDS_DGMLIB_34165);

        return false;
      }

      #region Satzarten einlesen
      // Every slot starts empty, so a file without any type-49 record leaves poly null and adds
      // nothing.
      for (int i = 0; i < 7; i++)
        ani[i] = -1;
      bool rgn = false;

      // Stops at end of file; a type-99 record ends reading earlier.
      while (srRead.Peek() > -1) // Bis Dateiende oder bis End of Column
      {
        // Comment records are recognised on the raw line, before tabs are replaced and blanks
        // trimmed.
        csString = srRead.ReadLine();
        // ignorieren von Kommentarzeilen wie z.B. 0010 DA-Modifikation DAM REB 09.02 vom 30.06.2011
        if (csString.StartsWith("00"))
          continue;

        // Tabs become blanks and leading blanks are trimmed, so the fixed column widths below
        // count from the first visible character.
        csString = csString.Replace('\t', ' ');
        csString = csString.Trim();

        // csString is passed by ref together with a column width. The Substring calls that skip
        // separators rely on csString holding only the unread rest after each call. The first two
        // characters give the record type.
        csND = getNextDataColumn(ref csString, 2);
        if (csND.Equals("99"))
        {
          #region Satzart 99: Datenendsatz verwerten
          break;
          #endregion
        }
        else if (csND.Equals("49"))
        {
          #region Satzart 49: Bruchkanten Plandaten
          // Three characters identify the line (T); all records with the same value belong to one
          // polyline. The next single character is kept in csLA but is not used further.
          csT = getNextDataColumn(ref csString, 3);
          csLA = getNextDataColumn(ref csString, 1);

          csString = csString.Substring(1); // ein Leerzeichen einlesen
          // The two two-character point fields for heights are read only to move past them; the
          // point names follow.
          csPtHl = getNextDataColumn(ref csString, 2);

          csString = csString.Substring(1); // ein Leerzeichen einlesen
          csPtHr = getNextDataColumn(ref csString, 2);

          // in csString befindet sich noch der Rest
          for (int i = 0; i < 7; i++)
          {
            // Point names are 8 wide with a 2-character gap. Once the line runs out, the remaining
            // slots are set to -1, so names from the previous record can never leak into a shorter
            // one.
            if (csString.Length > 0)
            {
              csPnt = getNextDataColumn(ref csString, 8);
              // A name not found in the sorted point list gives a negative index and is later
              // treated like an empty slot.
              ani[i] = m_clPunkte.IndexNrSorted(csPnt, out rgn);

              // The gap is only skipped while text remains, so a line ending right after a name
              // does not fail on Substring.
              if (csString.Length > 0)
                csString = csString.Substring(2);
            }
            else
              ani[i] = -1;
          }


          // csOld starts empty, so the first type-49 record always opens a polygon; every later
          // change of T closes the running one.
          if (!csOld.Equals(csT))
          {
            // neue AL

            csOld = csT;

            #region evtl. abschließen der letzten Zeile
            if (poly != null)
            {
              // Extremwerte is run with the point list before a polygon is stored, as at every
              // other place a polygon goes into m_clBrks.
              if (poly.Count > 1) // eine Strecke muss mindestens aus 2 Punkten bestehen
              {
                poly.Extremwerte(Punkte);
                m_clBrks.Add(poly);
              }
            }
            #endregion

            // A new polygon is typed as break line at creation; only these typed polygons are
            // filled by this reader.
            poly = new CL_melbeVik_POLYGON();
            poly.m_eTyp = E_melbeVik_Poly.BRUCHKANTE;
          }

          #region aus der aktuellen Zeile die Polys bzw. Bruchkante schreiben
          for (int i = 0; i < 7; i++)
          {
            if (ani[i] >= 0)
            {
              // Continuation check for the first point of a record that extends a running polygon.
              // Example: record 1 of line T holds A..G, record 2 starts with G then H. G equals
              // the last stored point and is skipped, giving A..H. If record 2 started with X
              // instead, A..G would be stored and a new polygon X,H begun.
              if ((i == 0) && (poly.Count > 0))
              {
                // beim ersten Punkt vom Satz 
                // überprüfen ob dieser bereits leigt dann überspringen
                if (poly[poly.Count - 1] != ani[i])
                {
                  if (poly.Count > 1)
                  {
                    poly.Extremwerte(Punkte);
                    m_clBrks.Add(poly);
                  }
                  poly = new CL_melbeVik_POLYGON();
                  poly.m_eTyp = E_melbeVik_Poly.BRUCHKANTE;
                }
                else
                  continue;
              }
              // Points after the first are appended unchecked, so two equal consecutive names
              // inside one record give a repeated index.
              poly.Add(ani[i]);
            }
          }
          #endregion
          #endregion
        }
      } // end while
      #endregion

      #region evtl. die letzte Zeile abschließen
      // The last polygon is only stored here, because a polygon is otherwise closed only when the
      // next line or a discontinuity begins.
      if (poly != null)
      {
        if (poly.Count > 1) // eine Strecke muss mindestens aus 2 Punkten bestehen
        {
          poly.Extremwerte(Punkte);
          m_clBrks.Add(poly);
        }
      }
      #endregion

      // Releases the sorted index built above; it is only valid while the point list is unchanged.
      m_clPunkte.PurgeSortPktNr();
      srRead.Close();
      return true;
    }

    /// <summary>
    /// Funktion zur Prüfung eines REB-Datei import
    /// </summary>
    public bool Load_REBfile(string csFilenameDA45, 
                             string csFilenameDA49, 
                             string csFilenameDA58)
    {
      // Runs the three readers in a fixed order and returns false at the first that fails, leaving
      // whatever the earlier readers added in place.
      bool bOK = false;

      // Points come first: both later readers need m_clPunkte filled, and the break-line reader
      // returns false on an empty point list.
      bOK = Load_REBfile_DA45(csFilenameDA45);
      if (!bOK) 
        return bOK;

      // DA58: die DA58 kann auch in der DA45 Datei mitgeliefert werden, dann csFilenameDA58 = leer
      bOK = Load_REBfile_DA58(string.IsNullOrEmpty(csFilenameDA58) ? csFilenameDA45 : csFilenameDA58);
      // An empty DA49 name makes the break-line reader scan the DA45 file. There it only picks up
      // records of type 49, if present.
      if (!bOK) 
        return bOK;

      // DA49 (BR = Bruchkante): Bruchkanten aus dem Bestand lesen
      // 1. Datei: DA45-Datei, wenn keine Bruchkanten auszulesen sind
      // 2. Datei: DA49-Datei, wenn Bruchkanten auszulesen sind
      bOK = Load_REBfile_DA49(string.IsNullOrEmpty(csFilenameDA49) ? csFilenameDA45 : csFilenameDA49);
      
      return bOK;
    }

    /// <summary>
    /// Funktion schreibt die Polygone für Rand und Bruchkanten
    /// </summary>
    internal void ExportToREB_RndBrk( StreamWriter               clWriter, 
                                      CL_melbeVik_POLYGON          clBrkRnd,
                                      CL_melbeVik_Punkte           clPunkte,
                                      int                        nCountLine, 
                                      string                     csLinA)
    {
      // nPos walks through all polygon vertices; nZPos counts names on the current output line, at
      // most seven.
      int    nPos = 0;
      int    nZPos = 0;
      int    nZeile = 0;
      string csString = string.Empty;

      // A polygon is split into lines of seven names. For example, 16 vertices give three lines
      // with 7, 7 and 2 names, numbered 1 to 3 in nZeile. An empty polygon writes nothing.
      while (nPos < clBrkRnd.Count)
      {
        nZPos = 0;
        nZeile++;
        // Fixed-column record head. With nCountLine 3, csLinA "T" and nZeile 1 it gives "49  3 T
        // 1": number right-aligned in 3, label in 2, three blanks, sequence number in 2.
        csString = string.Format("49{0, 3:D}{1, 2}   {2, 2:D}", nCountLine,
                                                                csLinA,
                                                                nZeile);

        while ((nPos < clBrkRnd.Count) &&
               (nZPos < 7))
        {
          if (nZPos > 0) csString += "  ";
          // Each point number is written 8 wide with 2 blanks between numbers, which matches the
          // 8-character column and 2-character separator read by Load_REBfile_DA49.
          csString = string.Format("{0}{1, 8}", csString, clPunkte[clBrkRnd[nPos]].m_csPunktNr);

          nZPos++;
          nPos++;
        } // end while

        clWriter.WriteLine(csString);
      } // end while
    }

    /// <summary>
    /// Funktion schreib alle notwendigen Datensätze für den Rand hinzu
    /// </summary>
    private bool ExportToREB_Rnd(StreamWriter clWriter, ref int nCountLine)
    {
      // nCountLine is passed by ref and raised once per written polygon, so a caller can continue
      // the line numbering across the boundary and break-line writers.
      if (clWriter == null)
        return false;

      #region Rand schreiben
      // The outer boundary, when present, gets the first number; then every m_clBrks entry that is
      // not a break line and has points is written, each labelled "R".
      if (m_clRand != null)
      {
        nCountLine++;
        ExportToREB_RndBrk(clWriter, m_clRand, m_clPunkte, nCountLine, "R");
      }
      #endregion

      #region Zwangslinienrand schreiben
      for (int i = 0; i < m_clBrks.Count; i++)
      {
        // The filter uses PolyType. The reader above sets m_eTyp, so the export depends on both
        // members agreeing.
        if (m_clBrks[i].PolyType == E_melbeVik_Poly.BRUCHKANTE)
          continue;

        if (m_clBrks[i].Count <= 0)
          continue;

        nCountLine++;
        ExportToREB_RndBrk(clWriter, m_clBrks[i], m_clPunkte, nCountLine, "R");
      } // end for
      #endregion

      return true;
    }
    /// <summary>
    /// Funktion schreib alle notwendigen Datensätze für Bruchkanten hinzu
    /// </summary>
    private bool ExportToREB_Brk(StreamWriter clWriter, ref int nCountLine)
    {
      if (clWriter == null)
        return false;

      #region Bruchkanten schreiben
      // Mirror of the boundary writer: only entries whose PolyType is BRUCHKANTE and that have
      // points are written, labelled "T".
      for (int i = 0; i < m_clBrks.Count; i++)
      {
        if (m_clBrks[i].PolyType != E_melbeVik_Poly.BRUCHKANTE)
          continue;

        if (m_clBrks[i].Count <= 0)
          continue;

        nCountLine++;
        ExportToREB_RndBrk(clWriter, m_clBrks[i], m_clPunkte, nCountLine, "T");
      } // end for
      #endregion

      return true;
    }

    /// <summary>
    /// Funktion zum Exportieren einer .REB-Datei - Prüfung WG.1 (Bestandsdreiecke) und WG.3 (Bestandsklassifizierung)
    /// </summary>
    public DGM_Result eExportToREBfile(string csFilenameDA45)
    {
      // Writes one type-45 record per considered point and one type-58 record per valid triangle.
      // The file is overwritten, not appended.
      if (string.IsNullOrEmpty(csFilenameDA45))
        return DGM_Result.ERR_Filename_NullOrEmpty;

      /*
       * DA45: Aussendienst an Innendienst (Nullhorizont)
       * 00 PI-DA-Schnittstelle REB
       * 45    3444640000   5715840000      64790
       * 45    3444370000   5715840000      48850
       * 45    3444240000   5716080000      50390
       * 45    3444330000   5716130000      48180
       * 45    3444360000   5715410000      43330
       * 99
       */
      StreamWriter clWriter = new StreamWriter(csFilenameDA45, false);
      if (clWriter == null)
        return DGM_Result.ERR_OpeningSaveFile_DA45;

      Point3D              clPkt;
      CL_melbeVik_TRIANG     clDreieck;
      string               csLine;
      Int64                lX, lY, lZ;
      Int64                lTNr = 0;

      #region Punkte in Datei schreiben
      // First record is a "00" comment line carrying the target file name without extension. The
      // reader above skips lines starting with "00".
      csLine = string.Format("00 REB-Export REB 22.013 DGM {0}", System.IO.Path.GetFileNameWithoutExtension(csFilenameDA45));
      clWriter.WriteLine(csLine);

      // Points with m_bBeruecksichtigen false are left out of the file; the triangle loop below
      // writes point numbers by index without that check.
      for (int i = 0; i < m_clPunkte.Count; i++)
      {
        if (m_clPunkte[i].m_bBeruecksichtigen == true)
        { // in REB muessen die Koordinaten in Millimeter, Integer (9 Stellen) geschrieben werden
          clPkt = KoordWcs(i);

          // es müssen Integer erzeugt werden, da die Koordinatenangaben
          // auf Millimeter gerundet werden, bei dem Multiplizieren mal 1000 muss man aufpassen
          // dass es klassiche Rundungsfehler gibt!!!
          // 10.2 3444000.0 => 34439999.999 
          lX = (Int64)Math.Round(clPkt.X * 1000, 0);
          lY = (Int64)Math.Round(clPkt.Y * 1000, 0);
          lZ = (Int64)Math.Round(clPkt.Z * 1000, 0);

          // Layout: point number in 7 columns, a blank, then X, Y and Z in mm, each right-aligned
          // in 10 columns. An eight-character stored number yields seven characters after its
          // first is dropped, filling the column exactly.
          csLine = string.Format("45{0, 7} {1, 10:D}{2, 10:D}{3, 10:D}",
            m_clPunkte[i].m_csPunktNr.Substring(1), // die erste Stelle steht nicht im REB-Format
            lX, lY, lZ);
          clWriter.WriteLine(csLine);
        }
      } // end for
      #endregion

      #region Dreiecke in Datei schreiben
      for (int i = 0; i < m_clDreieck.Count; i++)
      {
        clDreieck = m_clDreieck[i];
        // A negative first index marks a triangle that is skipped. lTNr counts only written
        // triangles, so the numbers in the file run from 1 without gaps.
        if (clDreieck.m_lIndPkt1 < 0)
          continue;

        lTNr++;
        // Each corner is written by the stored point number with its first character dropped, the
        // same way the type-45 records name the points.
        csLine = string.Format("58     10       {0, 4:D}  {1, 8:D}  {2, 8:D}  {3, 8:D}",
                                lTNr,

                                m_clPunkte[clDreieck.m_lIndPkt1].m_csPunktNr.Substring(1),
                                m_clPunkte[clDreieck.m_lIndPkt2].m_csPunktNr.Substring(1),
                                m_clPunkte[clDreieck.m_lIndPkt3].m_csPunktNr.Substring(1));
        clWriter.WriteLine(csLine);
      } // end for

      #endregion

      clWriter.Close();
      return DGM_Result.OK;
    }

    public bool ExportToREBfile(string csFilenameDA45)
    {
      // Boolean wrapper; the specific DGM_Result is lost, so callers that need the reason must use
      // eExportToREBfile.
      return eExportToREBfile(csFilenameDA45) == DGM_Result.OK;
    }

    /// <summary>
    /// Funktion exportiert Abrechnungsline passend zum Bestands-DGM
    /// </summary>
    public bool ExportToREBfile_Abrechnungslinie(StreamWriter               clWriter, 
                                                 PolyLine3D                 clPoly)
    {
      if (clWriter == null)
        return false;

      string csLine;
      string csAL;
      string csSpace = new string(' ', 30);
      Int64 lX, lY, lZ;
      int nCountLine = 0;
      // nCount is the number of vertices that will be written; for a closed line the repeated
      // closing vertex is left out.
      int nCount = clPoly.Count;

      if (nCount > 1)
      {
        // If IDENT_2D reports the first and last vertex as matching, the last one is dropped. A
        // closed 5-vertex ring A,B,C,D,A is then written as AL1..AL4.
        if (clPoly[0].IDENT_2D(clPoly[nCount - 1]))
        {
          nCount--;
        }
      }

      #region Linie in Datei schreiben
      // in REB muessen die Koordinaten in Millimeter, Integer (9 Stellen) geschrieben werden
      for (int i = 0; i < nCount; i++)
      {
        lX = (Int64)Math.Round(clPoly[i].X * 1000, 0);
        lY = (Int64)Math.Round(clPoly[i].Y * 1000, 0);
        lZ = (Int64)Math.Round(clPoly[i].Z * 1000, 0);
        csAL = string.Format("AL{0}",
                                i + 1);

        // Example for the first vertex: "AL1" right-aligned in 8 columns, 30 blanks, then X, Y and
        // Z in whole millimetres, each in 10 columns.
        csLine = string.Format("30          {0, 8}{1}{2, 10:D}{3, 10:D}{4, 10:D}",
                                  csAL,
                                  csSpace,
                                  lX, lY, lZ);

        clWriter.WriteLine(csLine);
      } // end for
      #endregion

      #region Linie zu einer Riegelinie machen
      int     nPos = 0;
      int     nZPos = 0;

      // Second pass: the generated names are chained into type-49 records, seven per line. Ten
      // vertices give a line with AL1..AL7 and one with AL8..AL10.
      while (nPos < nCount)
      {
        nZPos = 0;
        nCountLine++;
        // nCountLine numbers the type-49 lines from 1. Unlike ExportToREB_RndBrk, the header has
        // no separate line number, and the names follow each other without a two-blank gap.
        csLine = string.Format("49   A    {0, 2:D}", nCountLine);

        while ((nPos < nCount) &&
               (nZPos < 7))
        {
          // Only one blank separates the header from the first name; later names are joined
          // directly, each padded to 8 columns.
          if (nZPos == 0) csLine += " ";
          csAL = string.Format("AL{0}",
                                nPos + 1);

          csLine = string.Format("{0}{1, 8}", csLine, csAL);

          nZPos++;
          nPos++;
        } // end while

        clWriter.WriteLine(csLine);
      } // end while
      #endregion

      // The writer is left open; the caller owns it and must close it.
      return true;
    }

    /// <summary>
    /// Funktion exportiert .DG3 nach dem REB-Format
    /// </summary>
    public StreamWriter StartExportToREBfile_Massenberechnung(string csFilename)
    {

      /*
       * DA45: 
       * 00 PI-DA-Schnittstelle REB
       * 45 1   3444640000   5715840000      64790
       * 45 1   3444370000   5715840000      48850
       * 45 1   3444240000   5716080000      50390
       * 45 1   3444330000   5716130000      48180
       * 45 1   3444360000   5715410000      43330
       * 45 2   3444640000   5715840000      64790
       * 45 2   3444370000   5715840000      48850
       * 45 2   3444240000   5716080000      50390
       * 45 2   3444330000   5716130000      48180
       * 45 2   3444360000   5715410000      43330
       * 99
       */
      StreamWriter clWriter = new StreamWriter(csFilename, false);
      // Returns the open writer so the caller can hand it to ExportToREBfile_Massenberechnung_DG3,
      // which writes the records and closes it.
      if (clWriter == null)
        return null;

      string csLine;

      // The header line names the target file without extension. It starts with "00", like the
      // comment lines the reader skips.
      csLine = string.Format("00 REB-Export REB 22.114 DGM Massenberechnung {0}", System.IO.Path.GetFileNameWithoutExtension(csFilename));
      clWriter.WriteLine(csLine);

      return clWriter;
    }

    public bool ExportToREBfile_Massenberechnung_DG3(StreamWriter clWriter)
    {

      Point3D              clPkt;
      CL_melbeVik_TRIANG     clDreieck;
      string               csLine;
      Int64                lX, lY, lZ;
      int                  lTNr = 0;

      // First horizon: every considered point with its model height, the point number prefixed
      // with "1". The same points are written again below as the second horizon.
      for (int i = 0; i < m_clPunkte.Count; i++)
      {
        if (m_clPunkte[i].m_bBeruecksichtigen == true)
        { // in REB muessen die Koordinaten in Millimeter, Integer (9 Stellen) geschrieben werden
          clPkt = KoordWcs(i);

          // es müssen Integer erzeugt werden, da die Koordinatenangaben
          // auf Millimeter gerundet werden, bei dem Multiplizieren mal 1000 muss man aufpassen
          // dass es klassiche Rundungsfehler gibt!!!
          // 10.2 3444000.0 => 34439999.999 
          lX = (Int64)Math.Round(clPkt.X * 1000, 0);
          lY = (Int64)Math.Round(clPkt.Y * 1000, 0);
          lZ = (Int64)Math.Round(clPkt.Z * 1000, 0);

          csLine = string.Format("45{0, 7} {1, 10:D}{2, 10:D}{3, 10:D}",
            "1" + m_clPunkte[i].m_csPunktNr, // Horizont 1
            lX, lY, lZ);
          clWriter.WriteLine(csLine);
        }
      } // end for

      for (int i = 0; i < m_clPunkte.Count; i++)
      {
        if (m_clPunkte[i].m_bBeruecksichtigen == true)
        { // in REB muessen die Koordinaten in Millimeter, Integer (9 Stellen) geschrieben werden
          clPkt = KoordWcs(i);
          // Second horizon: X and Y come from KoordWcs, but Z is replaced by the point attribute.
          // The attribute is taken as it is stored and does not pass through KoordWcs.
          clPkt.Z = m_clPunkte[i].m_dAttribut;

          // es müssen Integer erzeugt werden, da die Koordinatenangaben
          // auf Millimeter gerundet werden, bei dem Multiplizieren mal 1000 muss man aufpassen
          // dass es klassiche Rundungsfehler gibt!!!
          // 10.2 3444000.0 => 34439999.999 
          lX = (Int64)Math.Round(clPkt.X * 1000, 0);
          lY = (Int64)Math.Round(clPkt.Y * 1000, 0);
          lZ = (Int64)Math.Round(clPkt.Z * 1000, 0);

          csLine = string.Format("45{0, 7} {1, 10:D}{2, 10:D}{3, 10:D}",
            "2" + m_clPunkte[i].m_csPunktNr, // Horizont 2
            lX, lY, lZ);
          clWriter.WriteLine(csLine);
        }
      } // end for

      #region Dreiecke in Datei schreiben
      // Both horizons share the same triangle mesh. The triangles are written twice: as the "10"
      // set on "1" numbers and the "20" set on "2" numbers, matching the 10/20 codes in the result
      // listing.
      for (int i = 0; i < m_clDreieck.Count; i++)
      {
        clDreieck = m_clDreieck[i];
        if (clDreieck.m_lIndPkt1 < 0)
          continue;

        lTNr++;
        csLine = string.Format("58     10       {0, 4:D}  {1, 8:D}  {2, 8:D} {3, 8:D}",
                                lTNr,

                                "1" + m_clPunkte[clDreieck.m_lIndPkt1].m_csPunktNr,
                                "1" + m_clPunkte[clDreieck.m_lIndPkt2].m_csPunktNr,
                                "1" + m_clPunkte[clDreieck.m_lIndPkt3].m_csPunktNr);
        clWriter.WriteLine(csLine);
      } // end for
      #endregion

      #region Dreiecke in Datei schreiben
      // Numbering restarts at 1 so each triangle set is counted separately.
      lTNr = 0;
      for (int i = 0; i < m_clDreieck.Count; i++)
      {
        clDreieck = m_clDreieck[i];
        if (clDreieck.m_lIndPkt1 < 0)
          continue;

        lTNr++;
        csLine = string.Format("58     20       {0, 4:D}  {1, 8:D}  {2, 8:D} {3, 8:D}",
                                lTNr,

                                "2" + m_clPunkte[clDreieck.m_lIndPkt1].m_csPunktNr,
                                "2" + m_clPunkte[clDreieck.m_lIndPkt2].m_csPunktNr,
                                "2" + m_clPunkte[clDreieck.m_lIndPkt3].m_csPunktNr);
        clWriter.WriteLine(csLine);
      } // end for
      #endregion

      // Closes the writer obtained from StartExportToREBfile_Massenberechnung; it cannot be
      // written to afterwards.
      clWriter.Close();
      return true;
    }

    /// <summary>
    /// Opens the result listing. The first horizon is the passed model clDGM1 with code 10, and the
    /// second is this instance with code 20.
    /// </summary>
    public StreamWriter StartExportToREB_MassenberechnungResultListing(string csFilename, CL_melbeVik clDGM1)
    {
      #region Ergebnisdatei anlegen
      StreamWriter clWriter = new StreamWriter(csFilename, false);
      if (clWriter == null)
        return null;

      string csLine;
      // Heading row placing "KZ" above the code column of the two lines below.
      csLine = string.Format("                                       KZ");
      clWriter.WriteLine(csLine);

      csLine = string.Format("1. Horizont    {0, 20}    10", System.IO.Path.GetFileNameWithoutExtension(clDGM1.FileName_Dg3));
      clWriter.WriteLine(csLine);

      csLine = string.Format("2. Horizont    {0, 20}    20", System.IO.Path.GetFileNameWithoutExtension(FileName_Dg3));
      clWriter.WriteLine(csLine);

      // Two blank lines separate the header from whatever the caller writes next on the returned,
      // still open writer.
      clWriter.WriteLine();
      clWriter.WriteLine();

      return clWriter;
      #endregion
    }

    public void ExportREB_ResultPDF(string _csHeader, 
                                    string _csProjekt, 
                                    string _csDGM1, 
                                    string _csDGM2, 
                                    string _csFilename, 
                                    double _dAuftrag, 
                                    double _dAbtrag,
                                    double _dGrundflaecheAuftrag,
                                    double _dGrundflaecheAbtrag,
                                    double _dOberflaecheAuftrag1, 
                                    double _dOberflaecheAbtrag1,
                                    double _dOberflaecheAuftrag2, 
                                    double _dOberflaecheAbtrag2)
    {
      // Model names longer than 10 characters are cut to 10 and marked with "*"; "Urgelaende_Nord"
      // becomes "Urgelaende*". The full names still appear in the info block.
      string csShort1 = _csDGM1.Length > 10 ? _csDGM1.Substring(0, 10) + "*" : _csDGM1;
      string csShort2 = _csDGM2.Length > 10 ? _csDGM2.Substring(0, 10) + "*" : _csDGM2;

      var document = new MigraDocCore.DocumentObjectModel.Document();
      document.Info.Title = _csHeader + " - " + _csProjekt;

      // DefineStyles must run before paragraphs use the "Heading1" to "Heading3" style names.
      DefineStyles(ref document);

      MigraDocCore.DocumentObjectModel.Section migradoc_Section = document.AddSection();
      migradoc_Section.PageSetup.PageFormat = MigraDocCore.DocumentObjectModel.PageFormat.A4;

      #region Überschrift
      MigraDocCore.DocumentObjectModel.Paragraph       migradoc_Title   = migradoc_Section.AddParagraph(_csHeader, "Heading1");

      // Border
      migradoc_Title.Format.Borders.Bottom = new MigraDocCore.DocumentObjectModel.Border() {
                                              Width = MigraDocCore.DocumentObjectModel.Unit.FromPoint(2),
                                              Color = MigraDocCore.DocumentObjectModel.Colors.Red
                                             };

      // Tabs after the title leave room on the heading line, where the logo is placed at the right
      // margin.
      Migradoc_AddTab(migradoc_Title, 4);

      #region Logo
      System.Drawing.ImageConverter ic = new System.Drawing.ImageConverter();
      // The embedded logo bitmap is converted to a byte array; the FromBinary delegate below
      // returns this array.
      byte[] btImage = ic.ConvertTo(aldenor.DGM.Properties.Resources.OBMENO_Logo, typeof(byte[])) as byte[];
      // MigraDocCore takes images as an image source (not as a "base64:" string); PdfSharpCore's
      // ImageSharp implementation reads them.
      if (MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes.ImageSource.ImageSourceImpl == null)
        MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes.ImageSource.ImageSourceImpl = new PdfSharpCore.Utils.ImageSharpImageSource<SixLabors.ImageSharp.PixelFormats.Rgba32>();
      MigraDocCore.DocumentObjectModel.Shapes.Image migradoc_Logo = migradoc_Title.AddImage(MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes.ImageSource.FromBinary("OBMENO_Logo", () => btImage));

      // The height is fixed at 0.75 cm and the width follows from the locked aspect ratio.
      migradoc_Logo.Height = "0.75cm";
      migradoc_Logo.LockAspectRatio = true;
      migradoc_Logo.RelativeVertical = MigraDocCore.DocumentObjectModel.Shapes.RelativeVertical.Line;
      migradoc_Logo.RelativeHorizontal = MigraDocCore.DocumentObjectModel.Shapes.RelativeHorizontal.Margin;
      migradoc_Logo.Top = MigraDocCore.DocumentObjectModel.Shapes.ShapePosition.Top;
      migradoc_Logo.Left = MigraDocCore.DocumentObjectModel.Shapes.ShapePosition.Right;
      migradoc_Logo.WrapFormat.Style = MigraDocCore.DocumentObjectModel.Shapes.WrapStyle.TopBottom;
      #endregion
      #endregion

      #region Info
      MigraDocCore.DocumentObjectModel.Paragraph       migradoc_Info   = migradoc_Section.AddParagraph();

      migradoc_Info.Format.SpaceBefore = "1cm";
      migradoc_Info.Style = "Heading2";

      migradoc_Info.AddFormattedText("Info:\n", MigraDocCore.DocumentObjectModel.TextFormat.Bold);

      Migradoc_AddTab(migradoc_Info, 1);
      migradoc_Info.AddFormattedText("Datum:", MigraDocCore.DocumentObjectModel.TextFormat.Bold);
      Migradoc_AddTab(migradoc_Info, 3);
      // The timestamp is taken at render time, not from the model data.
      migradoc_Info.AddText(DateTime.Now.ToString("dd.MM.yyyy HH:mm") + "\n");

      Migradoc_AddTab(migradoc_Info, 1);
      migradoc_Info.AddFormattedText("Projekt:", MigraDocCore.DocumentObjectModel.TextFormat.Bold);
      Migradoc_AddTab(migradoc_Info, 3);
      migradoc_Info.AddText(_csProjekt + "\n");

      Migradoc_AddTab(migradoc_Info, 1);
      migradoc_Info.AddFormattedText("verschnittene DGMs:\n", MigraDocCore.DocumentObjectModel.TextFormat.Bold);
      Migradoc_AddTab(migradoc_Info, 2);
      // Codes 10 and 20 match the horizon codes used in the mass-calculation REB export and
      // listing.
      migradoc_Info.AddText("10 - " + _csDGM1 + "\n");
      Migradoc_AddTab(migradoc_Info, 2);
      migradoc_Info.AddText("20 - " + _csDGM2 + "\n");
      #endregion

      #region Gesamtergebnis
      MigraDocCore.DocumentObjectModel.Paragraph       migradoc_All   = migradoc_Section.AddParagraph();

      migradoc_All.Format.SpaceBefore = "1cm";
      migradoc_All.Style = "Heading3";

      migradoc_All.AddFormattedText("Gesamtergebnis:\n", MigraDocCore.DocumentObjectModel.TextFormat.Bold);

      Migradoc_AddTab(migradoc_All, 1);
      migradoc_All.AddText("Grundfläche:");
      Migradoc_AddTab(migradoc_All, 2);
      // Total base area is the sum of the fill and cut base areas, rounded to three decimals
      // before being printed with three decimals.
      migradoc_All.AddText(string.Format("{0:F3} m²", Math.Round(_dGrundflaecheAuftrag + _dGrundflaecheAbtrag, 3)) + "\n");

      Migradoc_AddTab(migradoc_All, 1);
      migradoc_All.AddText("Oberfläche: 10 - " + csShort1 + ":");
      Migradoc_AddTab(migradoc_All, 2);
      // Surface area per model is the sum of its fill and cut parts; the label uses the shortened
      // name.
      migradoc_All.AddText(string.Format("{0:F3} m²", Math.Round(_dOberflaecheAbtrag1 + _dOberflaecheAuftrag1, 3)) + "\n");

      Migradoc_AddTab(migradoc_All, 1);
      migradoc_All.AddText("Oberfläche: 20 - " + csShort2 + ":");
      Migradoc_AddTab(migradoc_All, 2);
      migradoc_All.AddText(string.Format("{0:F3} m²", Math.Round(_dOberflaecheAbtrag2 + _dOberflaecheAuftrag2, 3)) + "\n");

      Migradoc_AddTab(migradoc_All, 1);
      migradoc_All.AddText("Abtrag:");
      Migradoc_AddTab(migradoc_All, 3);
      migradoc_All.AddText(string.Format("{0:F3} m³", Math.Round(_dAbtrag, 3)) + "\n");

      Migradoc_AddTab(migradoc_All, 1);
      migradoc_All.AddText("Auftrag:");
      Migradoc_AddTab(migradoc_All, 3);
      migradoc_All.AddText(string.Format("{0:F3} m³", Math.Round(_dAuftrag, 3)) + "\n");

      Migradoc_AddTab(migradoc_All, 1);
      migradoc_All.AddFormattedText("Gesamtvolumen:", MigraDocCore.DocumentObjectModel.TextFormat.Bold);
      Migradoc_AddTab(migradoc_All, 2);
      // Total volume adds cut and fill as positive amounts, so the result is the total moved
      // volume, not a net balance.
      migradoc_All.AddFormattedText(string.Format("{0:F3} m³", Math.Round(_dAbtrag + _dAuftrag, 3)) + "\n", MigraDocCore.DocumentObjectModel.TextFormat.Bold);
      #endregion

      #region Auftrag
      MigraDocCore.DocumentObjectModel.Paragraph       migradoc_Auftrag   = migradoc_Section.AddParagraph();

      // The spacing values here are written with a decimal comma, while the ones above use whole
      // numbers.
      migradoc_Auftrag.Format.SpaceBefore = "0,5cm";
      migradoc_Auftrag.Style = "Heading3";

      migradoc_Auftrag.AddFormattedText("Ergebnis Auftrag:\n", MigraDocCore.DocumentObjectModel.TextFormat.Bold);

      Migradoc_AddTab(migradoc_Auftrag, 1);
      migradoc_Auftrag.AddText("Grundfläche:");
      Migradoc_AddTab(migradoc_Auftrag, 2);
      migradoc_Auftrag.AddText(string.Format("{0:F3} m²", Math.Round(_dGrundflaecheAuftrag, 3)) + "\n");

      Migradoc_AddTab(migradoc_Auftrag, 1);
      migradoc_Auftrag.AddText("Oberfläche: 10 - " + csShort1 + ":");
      Migradoc_AddTab(migradoc_Auftrag, 2);
      migradoc_Auftrag.AddText(string.Format("{0:F3} m²", Math.Round(_dOberflaecheAuftrag1, 3)) + "\n");

      Migradoc_AddTab(migradoc_Auftrag, 1);
      migradoc_Auftrag.AddText("Oberfläche: 20 - " + csShort2 + ":");
      Migradoc_AddTab(migradoc_Auftrag, 2);
      migradoc_Auftrag.AddText(string.Format("{0:F3} m²", Math.Round(_dOberflaecheAuftrag2, 3)) + "\n");

      Migradoc_AddTab(migradoc_Auftrag, 1);
      migradoc_Auftrag.AddFormattedText("Volumen:", MigraDocCore.DocumentObjectModel.TextFormat.Bold);
      Migradoc_AddTab(migradoc_Auftrag, 2);
      migradoc_Auftrag.AddFormattedText(string.Format("{0:F3} m³", Math.Round(_dAuftrag, 3)) + "\n", MigraDocCore.DocumentObjectModel.TextFormat.Bold);
      #endregion

      #region Abtrag
      MigraDocCore.DocumentObjectModel.Paragraph       migradoc_Abtrag   = migradoc_Section.AddParagraph();

      migradoc_Abtrag.Format.SpaceBefore = "0,5cm";
      migradoc_Abtrag.Style = "Heading3";

      migradoc_Abtrag.AddFormattedText("Ergebnis Abtrag:\n", MigraDocCore.DocumentObjectModel.TextFormat.Bold);

      Migradoc_AddTab(migradoc_Abtrag, 1);
      migradoc_Abtrag.AddText("Grundfläche:");
      Migradoc_AddTab(migradoc_Abtrag, 2);
      migradoc_Abtrag.AddText(string.Format("{0:F3} m²", Math.Round(_dGrundflaecheAbtrag, 3)) + "\n");

      Migradoc_AddTab(migradoc_Abtrag, 1);
      migradoc_Abtrag.AddText("Oberfläche: 10 - " + csShort1 + ":");
      Migradoc_AddTab(migradoc_Abtrag, 2);
      migradoc_Abtrag.AddText(string.Format("{0:F3} m²", Math.Round(_dOberflaecheAbtrag1, 3)) + "\n");

      Migradoc_AddTab(migradoc_Abtrag, 1);
      migradoc_Abtrag.AddText("Oberfläche: 20 - "+ csShort2 +":");
      Migradoc_AddTab(migradoc_Abtrag, 2);
      migradoc_Abtrag.AddText(string.Format("{0:F3} m²", Math.Round(_dOberflaecheAbtrag2, 3)) + "\n");

      Migradoc_AddTab(migradoc_Abtrag, 1);
      migradoc_Abtrag.AddFormattedText("Volumen:", MigraDocCore.DocumentObjectModel.TextFormat.Bold);
      Migradoc_AddTab(migradoc_Abtrag, 2);
      migradoc_Abtrag.AddFormattedText(string.Format("{0:F3} m³", Math.Round(_dAbtrag, 3)) + "\n", MigraDocCore.DocumentObjectModel.TextFormat.Bold);
      #endregion

      // Although the variable is called header, it is the primary footer of the section.
      MigraDocCore.DocumentObjectModel.HeaderFooter header = migradoc_Section.Footers.Primary;
      header.AddParagraph("Volumenberechnung nach REB-VB 22.013");

      // The renderer is created with the flag true. The whole document is rendered in memory
      // before the save below.
      MigraDocCore.Rendering.PdfDocumentRenderer renderer = new MigraDocCore.Rendering.PdfDocumentRenderer(true);
      renderer.Document = document;
      renderer.RenderDocument();

      // Save the document...
      try
      {
        // Any exception from saving is caught and dropped; the method gives the caller no result
        // either way.
        renderer.PdfDocument.Save(_csFilename);
      }
      catch {}
    }

    /// <summary>
    /// Funktion importiert eine LandXML-Datei
    /// </summary>
    public DGM_Result eLoad_LandXML(string csFilename, int nIndexSurFace)
    {
      if (string.IsNullOrEmpty(csFilename))
        return DGM_Result.ERR_Filename_NullOrEmpty;

      // en-US parsing makes the dot the decimal separator for coordinates, whatever culture the
      // program runs in.
      System.Globalization.CultureInfo culture  = new System.Globalization.CultureInfo("en-US");

      // Load XML file
      System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
      // With no resolver set, external DTDs and entities referenced by the file are not fetched.
      doc.XmlResolver = null;
      doc.Load(csFilename);
      
      // All Pnts and Faces elements of the document are collected in document order. nIndexSurFace
      // picks the same position from both lists, so it selects one surface when each surface has
      // one of each.
      System.Xml.XmlNodeList Pnts     = doc.GetElementsByTagName("Pnts");         // PUNKTE
      System.Xml.XmlNodeList Faces    = doc.GetElementsByTagName("Faces");        // DREIECKE

      char[] delimiterChars = { ' ', '\n', '\r' }; // Trennung für die LandXML

      double      dX = 0, dY = 0, dZ = 0;
      string      strName = string.Empty;

      int         nIndex = -1;
      
      #region Einlesen der Punkte aus der LandXML-Datei
      System.Xml.XmlNode StrukturPunkte = Pnts[nIndexSurFace];
      // Every child node of the chosen Pnts element is read as a point; each needs at least three
      // numeric tokens.
      System.Xml.XmlNode curr = StrukturPunkte.FirstChild;

      while (curr != null)
      {
        string Wert = curr.InnerText.Trim();

        #region Prüfung ob Attribute, wenn Attribut dann auslesen und NULL setzen
        try
        {
          // A node without an id attribute gets a null name; such points cannot be found by the
          // face lookup below.
          strName = curr.Attributes["id"].Value;
        }
        catch
        {
          strName = null;
        }
        #endregion

        #region Koordinaten auslesen und in die Klasse schreiben
        string[] maintokens = Wert.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);

        dX = Double.Parse(maintokens[0], culture);
        dY = Double.Parse(maintokens[1], culture);
        dZ = Double.Parse(maintokens[2], culture);

        // The first two tokens are swapped when building the point. eExportToLandXML writes Y
        // before X, so a file written there is read back with the same axes.
        m_clPunkte.AddNewPunkt(new Point3D(dY, dX, dZ), strName, ref nIndex);
        #endregion

        curr = curr.NextSibling;
      } // end while
      #endregion

      #region Prüfen ob weniger als min Dreiecksanzahl
      // The count includes any points the model held before this call, not only those read from
      // the file.
      if (m_clPunkte.Count < 3) 
        return DGM_Result.ERR_LessThan3Points;
      #endregion
      
      #region Dreiecke auslesen und in die Klasse schreiben
      // Face corners are resolved through the sorted point names, so the numbers in each face must
      // equal the id attributes of the points.
      int n12 = -1, n13 = -1, n23 = -1;
      bool bTemp;

      // sortieren der Punkte nach Punktnummer für die spätere Abfrage
      if (!m_clPunkte.SortPktNr())
      {
        m_clPunkte.PurgeSortPktNr();
        return DGM_Result.ERR_SortingPoints_MultiplePointNo;
      }

      System.Xml.XmlNode StrukturFaces = Faces[nIndexSurFace];
      System.Xml.XmlNode Struktur = StrukturFaces.FirstChild;
      
      while (Struktur != null)
      {
        string csMaintoken   = Struktur.InnerText.Trim();
        string[] maintokens = csMaintoken.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);

        string csPktNr1 = maintokens[0];
        string csPktNr2 = maintokens[1];
        string csPktNr3 = maintokens[2];

        // muessen Punktnummern sein
        n12 = m_clPunkte.IndexNrSorted(csPktNr1, out bTemp);
        n13 = m_clPunkte.IndexNrSorted(csPktNr2, out bTemp);
        n23 = m_clPunkte.IndexNrSorted(csPktNr3, out bTemp);

        // Faces whose corners are not all found are skipped without an error. Reading continues
        // with the next sibling.
        if ((n12 >= 0) &&
            (n13 >= 0) && 
            (n23 >= 0))
          this.AddDreieck(n12, n13, n23);
        
        
        Struktur = Struktur.NextSibling;
      } // end while
      
      // The sorted index is dropped after the faces have been resolved, leaving the point list
      // unchanged.
      m_clPunkte.PurgeSortPktNr();
      #endregion
      
      return DGM_Result.OK;
    }

    public bool Load_LandXML(string csFilename, int nIndexSurFace)
    {
      // Boolean wrapper; the DGM_Result detail such as too few points or duplicate numbers is
      // lost.
      return eLoad_LandXML(csFilename, nIndexSurFace) == DGM_Result.OK;
    }


   /// <summary>
   /// Funktion exportiert eine LandXML-Datei
   /// </summary>
    public DGM_Result eExportToLandXML(string csFilename)
    {
      if (string.IsNullOrEmpty(csFilename))
        return DGM_Result.ERR_Filename_NullOrEmpty;

      // The file is overwritten. The XML is written line by line as text, without an XML writer,
      // so names in the file name are not escaped.
      StreamWriter clWriter = new StreamWriter(csFilename, false);
      if (clWriter == null)
        return DGM_Result.ERR_OpeningSaveFile;

      Point3D clPkt;
      CL_melbeVik_TRIANG clDreieck;

      string csLine;
      int nCountDreieck = 0;

      clWriter.WriteLine("<?xml version=\"1.0\"?>");
      clWriter.WriteLine("<LandXML xmlns=\"http://www.landxml.org/schema/LandXML-1.1\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:schemaLocation=\"http://www.landxml.org/schema/LandXML-1.1 http://www.landxml.org/schema/LandXML-1.1/LandXML-1.1.xsd\" date=\"2006-03-11\" time=\"12:03:54\" version=\"1.1\" language=\"English\" readOnly=\"false\"> ");
      string header = "\t<Units>\r\n" +
                      "\t\t<Metric areaUnit=\"squareMeter\" linearUnit=\"meter\" volumeUnit=\"cubicMeter\" temperatureUnit=\"celsius\" pressureUnit=\"milliBars\" diameterUnit=\"millimeter\" angularUnit=\"decimal degrees\" directionUnit=\"decimal degrees\"></Metric>\r\n" +
                      "\t</Units>\r\n";
      clWriter.Write(header);
      clWriter.WriteLine("    <Surfaces>");
      // The surface name is the target file name without extension.
      clWriter.WriteLine("        <Surface name=\"{0}\">", System.IO.Path.GetFileNameWithoutExtension(csFilename));
      clWriter.WriteLine("            <SourceData></SourceData>");
      clWriter.WriteLine("            <Definition surfType=\"TIN\">");
      clWriter.WriteLine("                <Pnts>");

      #region Punkte in Datei schreiben
      string csindent = "                    ";
      // Point ids are the internal index plus 1, so ids start at 1. Points that are not considered
      // leave gaps in the id sequence.
      for (int i = 0; i < m_clPunkte.Count; i++)
      {
        if (m_clPunkte[i].m_bBeruecksichtigen == true)
        {
          clPkt = KoordWcs(i);
          // Coordinates are formatted with the program's IO culture, written in the order Y, X, Z.
          csLine = string.Format((IFormatProvider)m_clApp.m_IO_CultureInfo, "{0}<P id=\"{1}\">{2} {3} {4}</P>",
            csindent,
            i + 1, // muss in LandXML größer als 0 sein
            clPkt.Y,
            clPkt.X,
            clPkt.Z);
          clWriter.WriteLine(csLine);
        }
      } // end for
      #endregion

      clWriter.WriteLine("                </Pnts>");
      clWriter.WriteLine("                <Faces>");

      #region Dreiecke in Datei schreiben
      for (int i = 0; i < m_clDreieck.Count; i++)
      {
        clDreieck = m_clDreieck[i];
        // Triangles with a negative first index are skipped; the n attribute counts only written
        // faces, starting at 1.
        if (clDreieck.m_lIndPkt1 < 0)
          continue;

        nCountDreieck++;
        // Corners are written as internal index plus 1, the same rule as the point ids above. A
        // triangle on indexes 0, 4 and 7 is written as "1 5 8".
        csLine = String.Format("{0}<F n=\"{1}\">{2} {3} {4}</F>",
                                csindent,
                                nCountDreieck,
                                clDreieck.m_lIndPkt1 + 1,
                                clDreieck.m_lIndPkt2 + 1,
                                clDreieck.m_lIndPkt3 + 1);
        clWriter.WriteLine(csLine);
      } // end for
      #endregion

      clWriter.WriteLine("                </Faces>");                
      clWriter.WriteLine("            </Definition>");
      clWriter.WriteLine("        </Surface>");
      clWriter.WriteLine("    </Surfaces>");
      clWriter.WriteLine("</LandXML>");
                        
      clWriter.Close();
      return DGM_Result.OK;
    }

    public bool ExportToLandXML(string csFilename)
    {
      // Boolean wrapper around eExportToLandXML; only OK counts as success.
      return eExportToLandXML(csFilename) == DGM_Result.OK;
    }
  }
} // end namespace 
