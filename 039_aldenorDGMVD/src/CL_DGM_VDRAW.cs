/*
 * Lets the user sort drawing entities into three handle lists (boundary m_SS_Rand, breaklines
 * m_SS_Bruch, other objects m_SS_Sonst) and prepares them for a terrain-model triangulation. It
 * also defines a small statistics subclass that holds a VectorDraw document. CmdLineDlg_Selection
 * runs a keyword prompt loop that fills the lists through AddEntitiyToSelection with highlighting.
 * The TriangulationOfSelectionSet overloads sort a given vdSelection without prompts, write the
 * lists to a .koo file, run Triangulation and DrawDialog, and always close the error file and
 * delete the .koo file. The lists must be filled before SaveSelectedEntities, and the shared
 * pattern Application.m_csDGMMatchPS is overridden only while sorting, then restored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Geometry;
using VectorDraw.Actions;
using VectorDraw.Professional.vdPrimaries;
using aldenor.VDRAW;
using System.IO;
using aldenor.DGM_VD.Properties;
using VectorDraw.Professional.Constants;

namespace aldenor.DGM_VD
{
  /// <summary>
  /// melbeVik Routinen für VectorDraw
  /// </summary>
  public partial class VectorDrawDgmLoader : aldenor.DGM.DgmBase
  {
    #region ***** ENUM ******
    /// <summary>
    /// Übergabewert für die LÖschroutine
    /// </summary>
    public enum eDeleteTriangles
    {
      /// <summary>
      /// Numerically ByPointOrLine (3) equals ByPoint | ByLine (1 | 2).
      /// </summary>
      ByPoint       = 1,  // Loesche alle Dreiecke, an denen der Punkt hängt
      ByLine        = 2,  // Loesche alle Dreiecke, auf Parallele zur Linie
      ByPointOrLine = 3   // Loesche alle Dreiecke, an denen der Punkt hängt oder auf Parallele zur Linie
    }

    /// <summary>
    /// Selektionstypen
    /// </summary>
    private enum SelectionType
    {
      /// <summary> Randpolylinie </summary>
      SEL_RAND  = 0,
      /// <summary> Bruchpolylinie </summary>
      SEL_BRUCH = 1,
      /// <summary> sonstige Objekte </summary>
      SEL_SONST = 2
    }

    /// <summary>
    /// Bearbeitungsbefehle
    /// </summary>
    internal enum eEDIT_Cmd
    {
      EXIT          = 0, // Beenden
      HOEHE         = 1, // Z-Werte an 1-3 ausgewählten Vertices in Liste anzeigen (und aktualisieren!)
      MOVEZ         = 2,
      SCALEZ        = 3, // Z-Wert von mind. 2 ausgewählten Vertices anzeigen und aktualisieren bzw Scaling anwenden
      TAUSCHEN      = 4, // Austausch
      LOESCHEN      = 5, // Dreieck in markiertem Vertex löschen
      ADDPUNKT      = 6, // add
      NEUZ          = 7, // Neuberechnung für JEDEN Z-Wert
      AUTONEUZ      = 8, // Neuberechnung nach jeder Änderung
      ABBRECHEN     = 9, // neue BKs etc wieder rückgängig machen
      SICHERN      = 10  // Neue BKs etc sichern
    }
    #endregion

    #region ***** PUBLIC METHODS *****
    /// <summary>
    /// Outer loop repeats while rc is Success. Every keyword branch except eXit ends by setting rc
    /// to Success, so only eXit (Cancel) or a null user string ends the dialog. On exit all three
    /// lists are unhighlighted but keep their handles.
    /// </summary>
    public void CmdLineDlg_Selection()
    {
      // Variablen
      gPoint clPT;
      // Reused by every branch as the out target of the pick and selection calls.
      vdFigure clVD_Fgr = null;
      String csResult = String.Empty;
      StatusCode rc = StatusCode.Error;
      // Keywords the prompt accepts. Their order here has no effect on which branch below handles
      // an answer.
      String[] achK_WPolyRand   = new String[]{Properties.dorvoVioRes.KeyWord_Bruchkante, 
                                               Properties.dorvoVioRes.KeyWord_Rand, 
                                               Properties.dorvoVioRes.KeyWord_CPoly, 
                                               Properties.dorvoVioRes.KeyWord_WPoly, 
                                               Properties.dorvoVioRes.KeyWord_SOnstige, 
                                               Properties.dorvoVioRes.KeyWord_Del, 
                                               Properties.dorvoVioRes.KeyWord_PSmuster, 
                                               Properties.dorvoVioRes.KeyWord_SIchern, 
                                               Properties.dorvoVioRes.KeyWord_Neu, 
                                               Properties.dorvoVioRes.KeyWord_eXit};

      // Auswahlsets aanlegen
      m_SS_Sonst = new List<vdHandle>();
      // New lists on each call, so any selection left from an earlier dialog or triangulation is
      // discarded.
      m_SS_Bruch = new List<vdHandle>();
      m_SS_Rand  = new List<vdHandle>();

      do
      {
        // Abfrage
        m_clVdDocument.Prompt(Properties.dorvoVioRes.IDS_DGM_32320);
        // KeyWord(SOnstige) is passed as the second argument alongside the accepted keywords.
        m_clVdDocument.ActionUtility.SetAcceptedStringValues(achK_WPolyRand, KeyWord(dorvoVioRes.KeyWord_SOnstige));
        csResult = m_clVdDocument.ActionUtility.getUserString();
        m_clVdDocument.Prompt(null);
        // A null answer leaves the loop at once, going straight to the final unhighlighting.
        if (csResult == null) break;
        rc = StatusCode.Success;

        // wie wurde geantwortet?
        if (csResult.Equals(KeyWord(Properties.dorvoVioRes.KeyWord_eXit)))
        {
          // Cancel fails the outer while test, ending the dialog.
          rc = StatusCode.Cancel;
        }
        else if (csResult.Equals(KeyWord(Properties.dorvoVioRes.KeyWord_Neu)))
        {
          // Highlighting is removed while the handles are still in the lists; after Clear the
          // lists could no longer be used to find them.
          CL_aldenorVDRAW.HighLightEntities(m_clVdDocument, m_SS_Sonst, false);
          CL_aldenorVDRAW.HighLightEntities(m_clVdDocument, m_SS_Bruch, false);
          CL_aldenorVDRAW.HighLightEntities(m_clVdDocument, m_SS_Rand, false);
          m_SS_Sonst.Clear();
          m_SS_Bruch.Clear();
          m_SS_Rand.Clear();
          rc = StatusCode.Success;
        }
				else if (csResult.Equals(KeyWord(Properties.dorvoVioRes.KeyWord_SIchern)))
				{
					// Selektionsergebnis sichern
					SaveSelectedEntities();
				}
        else if (csResult.Equals(KeyWord(Properties.dorvoVioRes.KeyWord_PSmuster)))
        {
          // Shows the current point-symbol pattern, then asks for a new one. A null or empty
          // answer keeps the old pattern, and any other answer is trimmed and stored globally,
          // where IsPunktSymbol reads it.
          m_clVdDocument.Prompt("\r\n" + Properties.dorvoVioRes.IDS_DGM_32440 + Application.m_csDGMMatchPS);
          m_clVdDocument.Prompt(null);
          m_clVdDocument.Prompt(Properties.dorvoVioRes.IDS_DGM_32441);
          string csText = m_clVdDocument.ActionUtility.getUserString();
          m_clVdDocument.Prompt(null);
          if (!string.IsNullOrEmpty(csText))
            Application.m_csDGMMatchPS = csText.Trim();
          rc = StatusCode.Success;
        }
        else if (csResult.Equals(KeyWord(Properties.dorvoVioRes.KeyWord_Bruchkante)))
        {
          // Picks repeat until getUserEntity returns anything but Success, so several breaklines
          // can be added in one pass.
          do
          {
            m_clVdDocument.Prompt(Properties.dorvoVioRes.IDS_DGM_32302);
            rc = m_clVdDocument.ActionUtility.getUserEntity(out clVD_Fgr, out clPT);
            m_clVdDocument.Prompt(null);

            if (rc == StatusCode.Success)
            {
              // Only objects accepted by Is3DLineObject are added; other picks are ignored with no
              // message.
              if (CL_aldenorVDRAW.Is3DLineObject(clVD_Fgr))
                AddEntitiyToSelection(clVD_Fgr.Handle, SelectionType.SEL_BRUCH, true);
            }
          } while (rc == StatusCode.Success);

          // When the inner pick loop ends, rc holds the non-success pick status, which would also
          // end the outer keyword loop without this reset.
          rc = StatusCode.Success;  // sonst wird While(Schein) wiederholt ...
        }
        else if (csResult.Equals(KeyWord(Properties.dorvoVioRes.KeyWord_Rand)))
        {
          // A single pick per keyword, unlike the breakline and other-object branches, which loop.
          m_clVdDocument.Prompt(Properties.dorvoVioRes.IDS_DGM_32303);
          rc = m_clVdDocument.ActionUtility.getUserEntity(out clVD_Fgr, out clPT);
          m_clVdDocument.Prompt(null);

          if (rc == StatusCode.Success)
          {
            if (CL_aldenorVDRAW.Is3DLineObject(clVD_Fgr))
              AddEntitiyToSelection(clVD_Fgr.Handle, SelectionType.SEL_RAND, true);
          }
          else
          {
            // A failed pick shows a message; rc is then reset below, so the keyword prompt
            // returns.
            m_clVdDocument.Prompt("\r\n" + dorvoVioRes.IDS_DGM_32323);
            m_clVdDocument.Prompt(null);

          }
            
          
          rc = StatusCode.Success;  // sonst wird While(Schein) wiederholt ...
        }
        else if (csResult.Equals(KeyWord(Properties.dorvoVioRes.KeyWord_SOnstige)))
        {
          // Accepts both 3D line objects and point symbols matching the current pattern, and files
          // both as SEL_SONST. The CPoly/WPoly branch files lines as breaklines instead.
          do
          {
            m_clVdDocument.Prompt(Properties.dorvoVioRes.IDS_DGM_32301);
            rc = m_clVdDocument.ActionUtility.getUserEntity(out clVD_Fgr, out clPT);
            m_clVdDocument.Prompt(null);

            if (rc == StatusCode.Success)
            {
              if (CL_aldenorVDRAW.Is3DLineObject(clVD_Fgr))
                AddEntitiyToSelection(clVD_Fgr.Handle, SelectionType.SEL_SONST, true);
              if (CL_aldenorVDRAW.IsPunktSymbol(m_clVdDocument, clVD_Fgr.Handle, Application.m_csDGMMatchPS))
                AddEntitiyToSelection(clVD_Fgr.Handle, SelectionType.SEL_SONST, true);
            }
            else
            {
              m_clVdDocument.Prompt("\r\n" + Properties.dorvoVioRes.IDS_DGM_32323);
              m_clVdDocument.Prompt(null);
            }
          } while (rc == StatusCode.Success);

          rc = StatusCode.Success;  // sonst wird While(Schein) wiederholt ...
        }
        else if (csResult.Equals(KeyWord(Properties.dorvoVioRes.KeyWord_CPoly)) || csResult.Equals(KeyWord(Properties.dorvoVioRes.KeyWord_WPoly)))
        {
          // CPoly selects with the command string "USERcp" and WPoly with "USERwp".
          string csUserCommand = (csResult.Equals(KeyWord(Properties.dorvoVioRes.KeyWord_CPoly)) ? "USERcp": "USERwp");

          m_clVdDocument.Prompt(Properties.dorvoVioRes.IDS_DGM_32301);
          bool bSel = m_clVdDocument.CommandAction.CmdSelect(csUserCommand);
          // The result of CmdSelect is read from the selection named "VDRAW_PREVIOUS_SELSET". If
          // no selection of that name exists, nothing is added.
          vdSelection clTempSelSet = m_clVdDocument.Selections.FindName("VDRAW_PREVIOUS_SELSET");
          m_clVdDocument.Prompt(null);

          if (clTempSelSet != null)
          {
            for (int i = 0; i < clTempSelSet.Count; i++)
            {
              // Each entity is tested separately: 3D lines go to the breaklines and matching point
              // symbols to the other objects.
              clVD_Fgr = clTempSelSet[i];
              if (CL_aldenorVDRAW.Is3DLineObject(clVD_Fgr))
                AddEntitiyToSelection(clVD_Fgr.Handle, SelectionType.SEL_BRUCH, true);
              if (CL_aldenorVDRAW.IsPunktSymbol(m_clVdDocument, clVD_Fgr.Handle, Application.m_csDGMMatchPS))
                AddEntitiyToSelection(clVD_Fgr.Handle, SelectionType.SEL_SONST, true);
            }
          }

          rc = StatusCode.Success;  // sonst wird While(Schein) wiederholt ...
        }
        else if (csResult.Equals(KeyWord(Properties.dorvoVioRes.KeyWord_Del)))
        {
          // Each picked handle is removed from the first list that contains it, checked in the
          // order boundary, breakline, other, and is unhighlighted. A handle found in none of the
          // lists changes nothing.
          do
          {
            m_clVdDocument.Prompt(Properties.dorvoVioRes.IDS_DGM_32304);
            rc = m_clVdDocument.ActionUtility.getUserEntity(out clVD_Fgr, out clPT);
            m_clVdDocument.Prompt(null);

            if (rc == StatusCode.Success)
            {
              if (m_SS_Rand.Contains(clVD_Fgr.Handle))
              {
                m_SS_Rand.Remove(clVD_Fgr.Handle);
                CL_aldenorVDRAW.HighLightEntity(m_clVdDocument, clVD_Fgr.Handle, false);
              }
              else if (m_SS_Bruch.Contains(clVD_Fgr.Handle))
              {
                m_SS_Bruch.Remove(clVD_Fgr.Handle);
                CL_aldenorVDRAW.HighLightEntity(m_clVdDocument, clVD_Fgr.Handle, false);
              }
              else if (m_SS_Sonst.Contains(clVD_Fgr.Handle))
              {
                m_SS_Sonst.Remove(clVD_Fgr.Handle);
                CL_aldenorVDRAW.HighLightEntity(m_clVdDocument, clVD_Fgr.Handle, false);
              }

              // The summary of list contents is printed after every successful pick, even when
              // nothing was removed.
              WriteMessageOfSelectedItems();
            }
            else
            {
              m_clVdDocument.Prompt("\r\n" + Properties.dorvoVioRes.IDS_DGM_32323);
              m_clVdDocument.Prompt(null);

            }
          } while (rc == StatusCode.Success);

          rc = StatusCode.Success;  // sonst wird While(Schein) wiederholt ...
        }
      } while (rc == StatusCode.Success);

      // Darstellung loeschen
      CL_aldenorVDRAW.HighLightEntities(m_clVdDocument, m_SS_Sonst, false);
      CL_aldenorVDRAW.HighLightEntities(m_clVdDocument, m_SS_Bruch, false);
      CL_aldenorVDRAW.HighLightEntities(m_clVdDocument, m_SS_Rand, false);
    }

    /// <summary>
    /// Returns silently for a null or empty selection. The tests below are independent, so one
    /// entity can match more than one and be added more than once. Entities are added without
    /// highlighting, and IsVDrawPoint is tested here although the interactive dialog does not test
    /// it.
    /// </summary>
    public void TriangulationOfSelectionSet(vdSelection clSelSet, string csPattern, string csDgmName)
    {
      if (clSelSet == null)
        return;
      if (!
          (clSelSet.Count > 0))
        return;

      // Clear is called before the lists are rebuilt, and again after the file is written.
      Clear();

      // Variablen
      vdFigure clVD_Fgr = null;
      // The global pattern is saved so the csPattern override only affects the sorting loop below.
      string csDGMMatchPSOld = Application.m_csDGMMatchPS;

      // Auswahlsets anlegen
      m_SS_Sonst = new List<vdHandle>();
      m_SS_Bruch = new List<vdHandle>();
      m_SS_Rand  = new List<vdHandle>();

      // A null or empty csPattern keeps the current global pattern; any other value is trimmed
      // first.
      if (!string.IsNullOrEmpty(csPattern))
        Application.m_csDGMMatchPS = csPattern.Trim();

      // Objekte sortieren
      for (int i = 0; i < clSelSet.Count; i++)
      {
        clVD_Fgr = clSelSet[i];

        if (CL_aldenorVDRAW.Is3DLineObject(clVD_Fgr))
          AddEntitiyToSelection(clVD_Fgr.Handle, SelectionType.SEL_BRUCH, false);
        if (CL_aldenorVDRAW.IsPunktSymbol(m_clVdDocument, clVD_Fgr.Handle, Application.m_csDGMMatchPS))
          AddEntitiyToSelection(clVD_Fgr.Handle, SelectionType.SEL_SONST, false);
        if (CL_aldenorVDRAW.IsVDrawPoint(m_clVdDocument, clVD_Fgr.Handle))
          AddEntitiyToSelection(clVD_Fgr.Handle, SelectionType.SEL_SONST, false);
      }

      // Darstellung loeschen
      CL_aldenorVDRAW.HighLightEntities(m_clVdDocument, m_SS_Sonst, false);
      CL_aldenorVDRAW.HighLightEntities(m_clVdDocument, m_SS_Bruch, false);
      CL_aldenorVDRAW.HighLightEntities(m_clVdDocument, m_SS_Rand, false);

      // Temporäre Textdatei für die Objektselektion auf dem Festplatte ablegen
      string csKooFile = System.IO.Path.Combine(Application.DefaultDataPath, System.IO.Path.GetFileName(csDgmName));
      // Only the file name of csDgmName is kept. For example, "D:\proj\site.dgm" becomes
      // "site.dgm", is joined to Application.DefaultDataPath, and becomes "site.koo" in that
      // folder.
      csKooFile = System.IO.Path.ChangeExtension(csKooFile, ".koo");
      // The file is written while the lists are filled and before the global pattern is restored.
      SaveSelectedEntities(csKooFile);

      // Globaler Parameter wieder zurücksetzen
      Application.m_csDGMMatchPS = csDGMMatchPSOld;

      Clear();

      // Triangulation durchführen
      try
      {
        // DrawDialog runs only when Triangulation returns true. Any exception from either call is
        // caught and discarded, so the caller gets no error.
        if (Triangulation("Convert_SelectionSet"))
          DrawDialog();
      }
      catch (Exception)
      {
      }
      finally
      {
        // External Errorfile schließen
        CloseErrorDatei("TriangulationOfSelectionSet");

        // Runs whether or not triangulation succeeded or threw, so the error file is closed and
        // the temporary .koo file is passed to RemoveFiles in every case; 1044 is passed
        // unchanged.
        RemoveFiles(csKooFile,
                    1044);
      }
    }

    /// <summary>
    /// führt die Konvertierung für ein SelectionSet im aktiven Dokument
    /// durch, wobei ein zufälliger Dateiname festgelegt wird
    /// </summary>
    /// <param name="clSelSet">Selektieres SelSet</param>
    /// <param name="csPattern">ggf. Pattern zur Texterkennung</param>
    public void TriangulationOfSelectionSet(vdSelection clSelSet, string csPattern)
    {
      // GetRandomFileName returns a random name with a three-letter extension, for example
      // "k3j2x9qa.p0z". The called overload turns it into "k3j2x9qa.koo" in
      // Application.DefaultDataPath.
      string csDGM_Name = System.IO.Path.GetRandomFileName();
      TriangulationOfSelectionSet(clSelSet, csPattern, csDGM_Name);
    }
    /// <summary>
    /// führt die Konvertierung für ein SelectionSet im aktiven Dokument
    /// mit zusätzlicher Randpolylinie durch
    /// </summary>
    /// <param name="clSelSet">Selektieres SelSet</param>
    /// <param name="clHdlPolyRand">Externe Polylinie als Rand</param>
    /// <param name="csPattern">ggf. Pattern zur Texterkennung</param>
    /// <param name="csDgmName">Name für die temporäre Datei</param>
    public void TriangulationOfSelectionSet(vdSelection clSelSet, vdHandle clHdlPolyRand, string csPattern, string csDgmName)
    {
      // Same steps as the overload without a boundary, except that one handle is taken out of the
      // general sorting and added as the boundary.
      if (clSelSet == null)
        return;
      if (!(clSelSet.Count > 0))
        return;

      Clear();

      // Variablen
      vdFigure clVD_Fgr = null;
      string csDGMMatchPSOld = Application.m_csDGMMatchPS;

      // Auswahlsets anlegen
      m_SS_Sonst = new List<vdHandle>();
      m_SS_Bruch = new List<vdHandle>();
      m_SS_Rand  = new List<vdHandle>();

      if (!string.IsNullOrEmpty(csPattern))
        Application.m_csDGMMatchPS = csPattern.Trim();

      // Objekte sortieren
      for (int i = 0; i < clSelSet.Count; i++)
      {
        clVD_Fgr = clSelSet[i];

        // The entity whose handle equals clHdlPolyRand is skipped here, so the boundary polyline
        // is not also filed as a breakline or other object.
        if (clVD_Fgr.Handle == clHdlPolyRand)
          continue;

        if (CL_aldenorVDRAW.Is3DLineObject(clVD_Fgr))
          AddEntitiyToSelection(clVD_Fgr.Handle, SelectionType.SEL_BRUCH, false);
        if (CL_aldenorVDRAW.IsPunktSymbol(m_clVdDocument, clVD_Fgr.Handle, Application.m_csDGMMatchPS))
          AddEntitiyToSelection(clVD_Fgr.Handle, SelectionType.SEL_SONST, false);
        if (CL_aldenorVDRAW.IsVDrawPoint(m_clVdDocument, clVD_Fgr.Handle))
          AddEntitiyToSelection(clVD_Fgr.Handle, SelectionType.SEL_SONST, false);
      }

      // Contour Polyline
      if (clHdlPolyRand != null)
        AddEntitiyToSelection(clHdlPolyRand, SelectionType.SEL_RAND, false);

      // Darstellung loeschen
      CL_aldenorVDRAW.HighLightEntities(m_clVdDocument, m_SS_Sonst, false);
      CL_aldenorVDRAW.HighLightEntities(m_clVdDocument, m_SS_Bruch, false);
      CL_aldenorVDRAW.HighLightEntities(m_clVdDocument, m_SS_Rand, false);

      // Temporäre Textdatei für die Objektselektion auf dem Festplatte ablegen
      string csKooFile = System.IO.Path.Combine(Application.DefaultDataPath, System.IO.Path.GetFileName(csDgmName));
      csKooFile = System.IO.Path.ChangeExtension(csKooFile, ".koo");
      SaveSelectedEntities(csKooFile);

      // Globaler Parameter wieder zurücksetzen
      Application.m_csDGMMatchPS = csDGMMatchPSOld;

      Clear();

      // Triangulation durchführen
      try
      {
        // As in the other overload, DrawDialog runs only after a successful triangulation, and
        // exceptions are discarded.
        if (Triangulation("Convert_SelectionSet"))
          DrawDialog();
      }
      catch (Exception)
      {
      }
      finally
      {
        // External Erorfile schließen
        CloseErrorDatei("TriangulationOfSelectionSet");

        // Cleanup matches the other overload: the error file is closed and the .koo file is
        // removed even after a failure.
        RemoveFiles(csKooFile,
                    1044);
      }
    }
    #endregion
  }

  /// <summary>
  /// Statistics subclass that adds a VectorDraw document reference to the base class built from the
  /// DGM application object.
  /// </summary>
  public class CL_dorvoVioRAW_GeoStat : aldenor.DGM.CL_melbeVik_GeoStat
  {
    /// <summary>
    /// Set only by the constructor; internal, so other code in this assembly can read or replace
    /// it.
    /// </summary>
    internal vdDocument m_clVdDocument = null;
    private const string m_csApplicationName = "EXAMPLE_DGM_VDRAW";

    //-----------------------------------
    public CL_dorvoVioRAW_GeoStat(aldenor.DGM.CL_melbeVik_App clDgmApp, vdDocument clVdDocument)
      : base(clDgmApp)
    {
      // Zeiger auf die VectorDraw Document-Struktur übergeben
      m_clVdDocument = clVdDocument;
    }

    //-----------------------------------
    public void Calculate()
    {
      // Delegates to the base calculation and always passes false.
      BvMuS_Calculate(false);
    }

    //-----------------------------------
  } // Class: CL_dorvoVioRAW_GeoStat
}
