/*
 * Loads, stores, draws, picks and exports two separate sets of survey points, reference (fix)
 * points and stake-out points, each held in its own point container keyed by drawing handle.
 * ReadCsv detects the separator, column layout and number culture from the first non-empty line of
 * a text file, then reads the file with LINQtoCSV into the container chosen by the point type. The
 * Draw overloads place every stored point in a vdDocument, using the default symbol's file
 * resolved against RootPath. Select_Point maps a picked drawing entity back to its stored point
 * through the same handle keys. Fixpoint_WriteToCsv writes the reference points back out as
 * semicolon-separated text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;
using System.Globalization;
using LINQtoCSV;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Geometry;
using VectorDraw.Actions;

using aldenor.GEO;
using aldenor.VDRAW;
using OBMENOMessageBoxen;
using obmeno.Util;
using obmeno.PaL.VDTools;



namespace obmeno.PaL
{
  public class CL_obmenoFixAndStakeOutPoints
  {
    #region Externals
    /// <summary>
    /// Base folder that the Draw methods combine with each default symbol's relative path; the
    /// parameterless constructor leaves it null, so it must be set before drawing.
    /// </summary>
    public string RootPath { get; set; }

    /// <summary>
    /// Symbol given to every reference point created by ReadCsv and used for drawing reference
    /// points.
    /// </summary>
    public CL_obmenoPointSymbol DefaultFixPointSymbol { get; set; }

    /// <summary>
    /// Symbol given to every stake-out point created by ReadCsv and used for drawing stake-out
    /// points.
    /// </summary>
    public CL_obmenoPointSymbol DefaultStakeOutPointSymbol { get; set; }
    #endregion
    #region privateMembers
    /// <summary>
    /// Reference points and stake-out points are kept in separate containers, and Select_Point
    /// searches them in that order.
    /// </summary>
    private CL_obmenoPointContainer m_FixPoints = new CL_obmenoPointContainer();
    private CL_obmenoPointContainer m_StakeOutPoints = new CL_obmenoPointContainer();
    #endregion

    /// <summary>
    /// Sets both default symbols with scale 0.5, their own layer names and no owning collection.
    /// </summary>
    public CL_obmenoFixAndStakeOutPoints(string csRootPath)
    {
      RootPath = csRootPath;
      DefaultFixPointSymbol = new CL_obmenoPointSymbol("Reference", @"SystemDrawings\PS_Festpunkt.vdcl", 0.5, "OBMENO_ReferencePoints", null);
      DefaultStakeOutPointSymbol = new CL_obmenoPointSymbol("StakeOut", @"SystemDrawings\PS_Absteckpunkt.vdcl", 0.5, "OBMENO_StakeOutPoints", null);
    }

    /// <summary>
    /// Leaves RootPath and both default symbols null; ReadCsv and Draw dereference the symbols, so
    /// a caller using this constructor must assign them first.
    /// </summary>
    public CL_obmenoFixAndStakeOutPoints()
    {
    }

    
    public CL_obmenoPointContainer FixPoints
    {
      get {return m_FixPoints;}
      set {m_FixPoints = value;}
    }
    
    public CL_obmenoPointContainer StakeOutPoints
    {
      get { return m_StakeOutPoints; }
      set { m_StakeOutPoints = value; }
    }
    

    #region Methods

    

    #region SelectPoint

    //Punkt anklicken und Dictionaryeintrag auslesen und Koordinaten berechnen
    public vdHandle Select_Point(vdDocument clVdDocument, string csPrompt, out CL_obmenoPoint clPoint)
    {
      return Select_Point(clVdDocument, csPrompt, out clPoint, null);
    }

    /// <summary>
    /// Picks an entity interactively when SelectedPoint is null, otherwise at the given point, and
    /// returns its handle with the matching stored point in clPoint. A failed pick returns null
    /// with clPoint null; an entity that belongs to neither container is un-highlighted and causes
    /// an exception.
    /// </summary>
    public vdHandle Select_Point(vdDocument clVdDocument, string csPrompt, out CL_obmenoPoint clPoint, gPoint SelectedPoint)
    {
      vdHandle clPointHandle = null;
      Point3D clPointToCalculate = null;
      bool bis3d = false;
      clPoint = null;

      StatusCode result;
      if (SelectedPoint == null) result = CL_obmenoVDRAW.PickDrawingItem(clVdDocument, ref clPointHandle, out clPointToCalculate, out bis3d);
      else result = CL_obmenoVDRAW.PickDrawingItemFromPoint(clVdDocument, ref clPointHandle, out clPointToCalculate, out bis3d, SelectedPoint);
      
      if (result != StatusCode.Success)
        return null;

      // The handle is the container key, so the lookup succeeds only for entities that this class
      // drew or stored.
      clPoint = m_FixPoints.GetValue(clPointHandle);

      if (clPoint == null)
        clPoint = m_StakeOutPoints.GetValue(clPointHandle);


      if (clPoint == null)
      {
        // Removes the pick highlight before throwing, so a rejected entity is not left marked in
        // the drawing.
        CL_aldenorVDRAW.HighLightEntity(clVdDocument, clPointHandle, false);
        clPointHandle = null;
        throw new Exception("Gewähltes Objekt nicht zulässig");
      }

      if (clPointHandle != null)
      {
        //Markierung setzen
        CL_aldenorVDRAW.HighLightEntity(clVdDocument, clPointHandle, true);
      }

      return clPointHandle;
    }
    #endregion

    #region WriteFileCsv

    /// <summary>
    /// Writes only the reference points, one row per point with point number and X, Y, Z, using
    /// semicolons, no header row and en-US culture so decimals are written with a point. Returns
    /// false for an empty or whitespace path or when the write throws; the failure is logged but
    /// not shown to the user.
    /// </summary>
    public bool Fixpoint_WriteToCsv(string csFilePath)
    {
      //Pfad überprüfen

      if (string.IsNullOrWhiteSpace(csFilePath))
        return false;

      List<CL_CSV_PointSymbolOut> clCSV_pointOut = new List<CL_CSV_PointSymbolOut>();


      string csSB = string.Empty;

      CsvFileDescription csvOut = new CsvFileDescription
      {
        SeparatorChar = ';',
        FirstLineHasColumnNames = false,
        EnforceCsvColumnAttribute = true,
        FileCultureInfo = new CultureInfo("en-US")
      };
      foreach (KeyValuePair<int, CL_obmenoPoint> kvp in m_FixPoints.PointEntries)
      {
        // Coordinates are rounded to three decimals with midpoint values rounded away from zero,
        // so each value is written with at most three decimals.
        clCSV_pointOut.Add(new CL_CSV_PointSymbolOut
        {
          id = kvp.Value.Attributes.PointNo,
          pX = Math.Round(kvp.Value.obmenoPoint.X, 3, MidpointRounding.AwayFromZero),
          pY = Math.Round(kvp.Value.obmenoPoint.Y, 3, MidpointRounding.AwayFromZero),
          pZ = Math.Round(kvp.Value.obmenoPoint.Z, 3, MidpointRounding.AwayFromZero)
        });
      }

      try
      {
        CsvContext cc = new CsvContext();
        cc.Write(clCSV_pointOut, csFilePath, csvOut);
      }
      catch
      {
        Logger.writeToLogFile("PAL to CSV Konvertierung fehlgeschlagen");
        return false;
      }

      return true;
    }
    #endregion

    #region ReadFileCsv

    private static Dictionary<eSeparatorChar, char> separatorDict = new Dictionary<eSeparatorChar, char>()
    {
      { eSeparatorChar.Komma, ',' },
      { eSeparatorChar.Leerzeichen, ' ' },
      { eSeparatorChar.Semikolon, ';' },
      { eSeparatorChar.Tabulator, '\t' }
    };

    private static Dictionary<eDezimalChar, char> dezimalDict = new Dictionary<eDezimalChar, char>()
    {
      { eDezimalChar.Komma, ',' },
      { eDezimalChar.Punkt, '.' }
    };

    /// <summary>
    /// Fills the container chosen by ePunktTyp from a text file. In eDateMode.New that container is
    /// emptied first, otherwise new points are added to the existing ones. The first non-empty line
    /// decides the separator, the column layout (5 fields long, 7 fields PaL, anything else short)
    /// and the number culture. Returns false and shows a message box when the file is too short or
    /// empty or cannot be read in the chosen layout.
    /// </summary>
    public bool ReadCsv(string csFilePath, eDateMode eActDateMode, eOBMENO_XDataID ePunktTyp)
    {

      CultureInfo CSVCulture = new CultureInfo("en-US");
      eSeparatorChar eSeparatorChar = eSeparatorChar.Leerzeichen;
      ePointDescription eRead_pointDesc = ePointDescription.koo_short;
      int nBestEntrys = 0;

     
      // The clearing happens before the file checks, so in New mode a file that is later rejected
      // still leaves the container empty.
      if (eActDateMode == eDateMode.New)
      {
        switch (ePunktTyp)
        {
          case eOBMENO_XDataID.ReferencePoint:

            m_FixPoints.PointEntries.Clear();
            break;
          case eOBMENO_XDataID.StakeOutPoint:

            m_StakeOutPoints.PointEntries.Clear();
            break;
        }
      }

      // A file of fewer than 4 bytes cannot hold one coordinate line and is rejected without a
      // message.
      if (new FileInfo(csFilePath).Length < 4)
      {
        return false;
      }

      string csFirstReadFileLine;
      using (StreamReader sr = new StreamReader(csFilePath))
      {
        csFirstReadFileLine = sr.ReadLine();
        // Leading empty lines are skipped; a file with only empty lines ends with null and is
        // rejected.
        while (csFirstReadFileLine != null && csFirstReadFileLine.Length == 0)
        {
          csFirstReadFileLine = sr.ReadLine();
        }
        sr.Close();

        if (csFirstReadFileLine == null)
          return false;

        // ermittle Trennzeichen
        foreach (eSeparatorChar separatorEntry in separatorDict.Keys)
        {
          // Each separator that splits the line into at least 4 fields, and into no fewer than the
          // best count so far, becomes the current choice, and the layout is taken from that
          // count. Example: "1;100,5;200,25;50,0;X" gives 4 fields with comma and 5 with
          // semicolon, so semicolon wins either way and the layout is koo_long. If no separator
          // reaches 4 fields, space and koo_short stay in place.
          string[] arsEntrys = csFirstReadFileLine.Split(new char[] { separatorDict[separatorEntry] },StringSplitOptions.RemoveEmptyEntries);
          int nSEntrys = arsEntrys.Count<string>();

          if (arsEntrys.Length < 4 || arsEntrys.Length < nBestEntrys)
            continue;
          nBestEntrys = arsEntrys.Length;
          if (eSeparatorChar != separatorEntry)
            eSeparatorChar = separatorEntry;

          if (arsEntrys.Length != 5 && arsEntrys.Length != 7)
            eRead_pointDesc = ePointDescription.koo_short;

          if (arsEntrys.Length == 5)
            eRead_pointDesc = ePointDescription.koo_long;

          if (arsEntrys.Length == 7)
            eRead_pointDesc = ePointDescription.PaL;
        }
        // This split keeps empty entries, so repeated separators raise the count used by the
        // culture test below.
        string[] arSEntrys = csFirstReadFileLine.Split(new char[] { separatorDict[eSeparatorChar] });

        // With a separator other than comma, a comma on the line is taken as a decimal comma when
        // the line has at most 4 entries or a field is a number with a decimal comma, so German
        // culture is used for parsing numbers.
        if ((arSEntrys.Length <= 4 || arSEntrys.Any(s => Regex.IsMatch(s.Trim(), @"^[+-]?\d+,\d+$"))) && eSeparatorChar != eSeparatorChar.Komma)
        {
          // prüfen ob angenommenes Trennzeichen ein Komma ist
          if (CountChar.getCountofChar(csFirstReadFileLine, ',') > 0)
            CSVCulture = new CultureInfo("DE-de");
        }
      }


      // IgnoreUnknownColumns lets rows carry more fields than the record class maps, and
      // EnforceCsvColumnAttribute limits the mapping to attributed properties.
      CsvFileDescription csvIn = new CsvFileDescription
      {
        SeparatorChar = separatorDict[eSeparatorChar],
        FirstLineHasColumnNames = false,
        EnforceCsvColumnAttribute = true,
        FileCultureInfo = CSVCulture,
        IgnoreUnknownColumns = true
      };

      CsvContext cc = new CsvContext();


      // The three branches differ only in the record class and in whether the point code is passed
      // on; only the short layout hands its code column to the new point.
      switch (eRead_pointDesc)
      {
        case ePointDescription.koo_short:
          IEnumerable<CL_CSV_PointKooShort> clPsK_in = null;
          //Read Psymbol
          try
          {
            clPsK_in = cc.Read<CL_CSV_PointKooShort>(csFilePath, csvIn);
          }
          catch(Exception _e)
          {
            string csErrorMessage = "\r\nDatei  " + csFilePath + "\r\nhat falsches Format!\r\nBitte Spaltenlayout überprüfen." + _e.Message;

            ObmenoMessageBox aldenorMessageBox = new ObmenoMessageBox(MsgTitle.Error, ButLayout.SchliessenButton, csErrorMessage, new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560));
            aldenorMessageBox.ShowDialog();

            return false;
          }
          try
          {
            // Count() enumerates the parsed rows, so format errors can be raised here as well as
            // in Read, which is why this check has its own try block.
            if (clPsK_in == null || clPsK_in.Count() == 0)
            {
              string csErrorMessage = "\r\nDatei  " + csFilePath + "\r\nhat falsches Format!\r\nBitte Spaltenlayout überprüfen.";
              ObmenoMessageBox aldenorMessageBox = new ObmenoMessageBox(MsgTitle.Error, ButLayout.SchliessenButton, csErrorMessage, new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560));
              aldenorMessageBox.ShowDialog();
              return false;
            }
          }
          catch (Exception _e)
          {
            string csErrorMessage = "\r\nDatei  " + csFilePath + "\r\nhat falsches Format!\r\nBitte Spaltenlayout überprüfen." + _e.Message;

            ObmenoMessageBox aldenorMessageBox = new ObmenoMessageBox(MsgTitle.Error, ButLayout.SchliessenButton, csErrorMessage, new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560));
            aldenorMessageBox.ShowDialog();

            return false;
          }

          // Each row becomes a new point with the default symbol of its type; a point type other
          // than reference or stake-out is read but not stored.
          foreach (CL_CSV_PointKooShort clPsK_entry in clPsK_in)
          {
            Point3D tempCPoint = new Point3D(clPsK_entry.pX, clPsK_entry.pY, clPsK_entry.pZ);

            switch (ePunktTyp)
            {
              case eOBMENO_XDataID.ReferencePoint:
                {
                  // The short layout's code column goes to the point, unlike the long and PaL
                  // layouts below.
                  CL_obmenoPoint clFixPoint = new CL_obmenoPoint(tempCPoint, DefaultFixPointSymbol, clPsK_entry.code);
                  m_FixPoints.Add(clFixPoint);
                  break;
                }

              case eOBMENO_XDataID.StakeOutPoint:
                {
                  CL_obmenoPoint clStakePoint = new CL_obmenoPoint(tempCPoint, DefaultStakeOutPointSymbol, clPsK_entry.code);
                  m_StakeOutPoints.Add(clStakePoint);
                  break;
                }
            }
          }
          clPsK_in = null;
          
          break;

        case ePointDescription.koo_long:
          IEnumerable<CL_CSV_PointKooLong> clPsKL_in = null;
          //Read Psymbol
          try
          {
            clPsKL_in = cc.Read<CL_CSV_PointKooLong>(csFilePath, csvIn);
          }
          catch (Exception _e)
          {
            string csErrorMessage = "\r\nDatei  " + csFilePath + "\r\nhat falsches Format!\r\nBitte Spaltenlayout überprüfen." + _e.Message;

            ObmenoMessageBox aldenorMessageBox = new ObmenoMessageBox(MsgTitle.Error, ButLayout.SchliessenButton, csErrorMessage, new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560));
            aldenorMessageBox.ShowDialog();

            return false;
          }
          try
          {
            if (clPsKL_in == null || clPsKL_in.Count() == 0)
            {
              string csErrorMessage = "\r\nDatei  " + csFilePath + "\r\nhat falsches Format!\r\nBitte Spaltenlayout überprüfen.";
              ObmenoMessageBox aldenorMessageBox = new ObmenoMessageBox(MsgTitle.Error, ButLayout.SchliessenButton, csErrorMessage, new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560));
              aldenorMessageBox.ShowDialog();
              return false;
            }
          }
          catch (Exception _e)
          {
            string csErrorMessage = "\r\nDatei  " + csFilePath + "\r\nhat falsches Format!\r\nBitte Spaltenlayout überprüfen." + _e.Message;

            ObmenoMessageBox aldenorMessageBox = new ObmenoMessageBox(MsgTitle.Error, ButLayout.SchliessenButton, csErrorMessage, new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560));
            aldenorMessageBox.ShowDialog();

            return false;
          }

          foreach (CL_CSV_PointKooLong clPsKL_entry in clPsKL_in)
          {
            Point3D tempCPoint = new Point3D(clPsKL_entry.pX, clPsKL_entry.pY, clPsKL_entry.pZ);

            switch (ePunktTyp)
            {
              case eOBMENO_XDataID.ReferencePoint:
                {
                  CL_obmenoPoint clFixPoint = new CL_obmenoPoint(tempCPoint, DefaultFixPointSymbol);
                  m_FixPoints.Add(clFixPoint);
                  break;
                }

              case eOBMENO_XDataID.StakeOutPoint:
                {
                  CL_obmenoPoint clStakePoint = new CL_obmenoPoint(tempCPoint, DefaultStakeOutPointSymbol);
                  m_StakeOutPoints.Add(clStakePoint);
                  break;
                }
            }
          }
          clPsKL_in = null;

          break;

        case ePointDescription.PaL:

          IEnumerable<CL_CSV_PointKooPaL> clPal_in = null;
          //Read Psymbol
          try
          {
            clPal_in = cc.Read<CL_CSV_PointKooPaL>(csFilePath, csvIn);
          }
          catch (Exception _e)
          {
            string csErrorMessage = "\r\nDatei  " + csFilePath + "\r\nhat falsches Format!\r\nBitte Spaltenlayout überprüfen." + _e.Message;

            ObmenoMessageBox aldenorMessageBox = new ObmenoMessageBox(MsgTitle.Error, ButLayout.SchliessenButton, csErrorMessage, new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560));
            aldenorMessageBox.ShowDialog();

            return false;
          }
          try
          {
            if (clPal_in == null || clPal_in.Count() == 0)
            {
              string csErrorMessage = "\r\nDatei  " + csFilePath + "\r\nhat falsches Format!\r\nBitte Spaltenlayout überprüfen.";
              ObmenoMessageBox aldenorMessageBox = new ObmenoMessageBox(MsgTitle.Error, ButLayout.SchliessenButton, csErrorMessage, new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560));
              aldenorMessageBox.ShowDialog();
              return false;
            }
          }
          catch (Exception _e)
          {
            string csErrorMessage = "\r\nDatei  " + csFilePath + "\r\nhat falsches Format!\r\nBitte Spaltenlayout überprüfen." + _e.Message;

            ObmenoMessageBox aldenorMessageBox = new ObmenoMessageBox(MsgTitle.Error, ButLayout.SchliessenButton, csErrorMessage, new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560));
            aldenorMessageBox.ShowDialog();

            return false;
          }


          foreach (CL_CSV_PointKooPaL clPal_entry in clPal_in)
          {
            Point3D tempCPoint = new Point3D(clPal_entry.pX, clPal_entry.pY, clPal_entry.pZ);

            switch (ePunktTyp)
            {
              case eOBMENO_XDataID.ReferencePoint:
                {
                  CL_obmenoPoint clFixPoint = new CL_obmenoPoint(tempCPoint, DefaultFixPointSymbol);
                  m_FixPoints.Add(clFixPoint);
                  break;
                }

              case eOBMENO_XDataID.StakeOutPoint:
                {
                  CL_obmenoPoint clStakePoint = new CL_obmenoPoint(tempCPoint, DefaultStakeOutPointSymbol);
                  m_StakeOutPoints.Add(clStakePoint);
                  break;
                }
            }
          }
          clPal_in = null;

          break;
      }
      return true;
    }
    #endregion

    /// <summary>
    /// Rewrites a delimited text file so that every run of spaces, commas, semicolons or tabs
    /// becomes one space, and saves it to the path given in csTempDir. Returns false only for a
    /// file shorter than 4 bytes or with no non-empty line.
    /// </summary>
    public bool ConvertCsvtoKoo(string csSourceFilePath, string csTempDir)
    {
      string csFileText = string.Empty;
      CultureInfo CSVCulture = new CultureInfo("en-US");
      eSeparatorChar eSeparatorChar = eSeparatorChar.Leerzeichen;

      //read/out_context erzeugen
      CsvContext cc = new CsvContext();


      if (new FileInfo(csSourceFilePath).Length < 4)
      {
        return false;
      }

      using (StreamReader sr = new StreamReader(csSourceFilePath))
      {
        string csFirstReadFileLine = sr.ReadLine();
        while (csFirstReadFileLine != null && csFirstReadFileLine.Length == 0)
        {
          csFirstReadFileLine = sr.ReadLine();
        }
        sr.Close();

        if (csFirstReadFileLine == null)
          return false;

        // ermittle Trennzeichen
        foreach (eSeparatorChar separatorEntry in separatorDict.Keys)
        {
          string[] arsEntrys = csFirstReadFileLine.Split(new char[] { separatorDict[separatorEntry] },StringSplitOptions.RemoveEmptyEntries);
          int nSEntrys = arsEntrys.Count<string>();

          if (arsEntrys.Length < 4)
            continue;
          if (eSeparatorChar != separatorEntry)
            eSeparatorChar = separatorEntry;
        }
      }

      csFileText = File.ReadAllText(csSourceFilePath);

      Regex rg = null;
      string csReplace = string.Empty;
      string csNew = string.Empty;
      string csRegex = string.Empty;
      //1)     [>>alle auftretenden bisherigen Trennzeichen<<]
      csRegex = "[ ,;\t]+";
      //2)     >>neues Trennzeichen<<
      csReplace = " ";

      rg = new Regex(csRegex);
      csNew = rg.Replace(csFileText, csReplace);

      File.WriteAllText(csTempDir,csNew);

      return true;


    }

    /// <summary>
    /// Draws a single point with the default symbol for its type, placing reference points under
    /// "FixPoints" and stake-out points under "StakeOutPoints"; any other type draws nothing.
    /// </summary>
    public void Draw(vdDocument clVdDocument, CL_obmenoPoint clPointEntry, eOBMENO_XDataID ePunktTyp, string csApplicationName)
    {
      string csPath = string.Empty;
      switch (ePunktTyp)
      {
        case eOBMENO_XDataID.ReferencePoint:
          csPath = Path.Combine(RootPath, DefaultFixPointSymbol.PathRelative_Symbol);
          clPointEntry.Draw(clVdDocument, csPath, csApplicationName, "FixPoints");
          break;
        case eOBMENO_XDataID.StakeOutPoint:
          csPath = Path.Combine(RootPath, DefaultStakeOutPointSymbol.PathRelative_Symbol);
          clPointEntry.Draw(clVdDocument, csPath, csApplicationName, "StakeOutPoints");
          break;
      }
    }

    /// <summary>
    /// Draws every point in the container for the given type, resolving the symbol file against
    /// RootPath for each point.
    /// </summary>
    public void Draw(vdDocument clVdDocument, eOBMENO_XDataID ePunktTyp, string csApplicationName)
    {
      switch (ePunktTyp)
      {
        case eOBMENO_XDataID.ReferencePoint:
          foreach (int nValue in m_FixPoints.PointEntries.Keys)
          {
            CL_obmenoPoint clPoint = m_FixPoints.GetValue(nValue);
            string csPath = Path.Combine(RootPath, DefaultFixPointSymbol.PathRelative_Symbol);
            clPoint.Draw(clVdDocument, csPath, csApplicationName, "FixPoints");
          }
          
          break;
        case eOBMENO_XDataID.StakeOutPoint:
          foreach (int nValue in m_StakeOutPoints.PointEntries.Keys)
          {
            CL_obmenoPoint clPoint = m_StakeOutPoints.GetValue(nValue);
            string csPath = Path.Combine(RootPath, DefaultStakeOutPointSymbol.PathRelative_Symbol);
            clPoint.Draw(clVdDocument, csPath, csApplicationName, "StakeOutPoints");
          }
          break;
      }
    }

    /// <summary>
    /// Same drawing as the overload above, and also records each drawn point number in the
    /// manager's used-number list so later numbering can avoid it.
    /// </summary>
    public void Draw(vdDocument clVdDocument, CL_obmenoPointManager cL_ObmenoPointManager, eOBMENO_XDataID ePunktTyp, string csApplicationName)
    {
      switch (ePunktTyp)
      {
        case eOBMENO_XDataID.ReferencePoint:
          foreach (int nValue in m_FixPoints.PointEntries.Keys)
          {
            CL_obmenoPoint clPoint = m_FixPoints.GetValue(nValue);
            string csPath = Path.Combine(RootPath, DefaultFixPointSymbol.PathRelative_Symbol);
            clPoint.Draw(clVdDocument, csPath, csApplicationName, "FixPoints");

            if (cL_ObmenoPointManager != null)
            {
              // The Contains check keeps each point number in the list at most once, even when
              // several points share a number.
              if (!cL_ObmenoPointManager.m_UsedPointNo.Contains(clPoint.Attributes.PointNo))
                cL_ObmenoPointManager.m_UsedPointNo.Add(clPoint.Attributes.PointNo);
            }            
          }
          break;
        case eOBMENO_XDataID.StakeOutPoint:
          foreach (int nValue in m_StakeOutPoints.PointEntries.Keys)
          {
            CL_obmenoPoint clPoint = m_StakeOutPoints.GetValue(nValue);
            string csPath = Path.Combine(RootPath, DefaultStakeOutPointSymbol.PathRelative_Symbol);
            clPoint.Draw(clVdDocument, csPath, csApplicationName, "StakeOutPoints");

            if (cL_ObmenoPointManager != null)
            {
              if (!cL_ObmenoPointManager.m_UsedPointNo.Contains(clPoint.Attributes.PointNo))
                cL_ObmenoPointManager.m_UsedPointNo.Add(clPoint.Attributes.PointNo);
            }
          }
          break;
      }
    }

    #endregion
  }
  //Klasse für CSV - Dateien (als Ausgabe)
  //***********************************************************************************
  public class CL_CSV_PointSymbolTableOut
  {
    /// <summary>
    /// FieldIndex fixes the column order 1 to 5: code, symbol path, picture path, scale, layer.
    /// </summary>
    [CsvColumn(FieldIndex = 1)]
    public string Code { get; set; }

    [CsvColumn(FieldIndex = 2)]
    public string SymbolPath { get; set; }

    [CsvColumn(FieldIndex = 3)]
    public string PicPath { get; set; }

    [CsvColumn(FieldIndex = 4)]
    public double Skale { get; set; }


    [CsvColumn(FieldIndex = 5)]
    public string Layer { get; set; }

  }
}
