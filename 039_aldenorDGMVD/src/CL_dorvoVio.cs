/*
 * Bundles the user commands of a terrain-model module that works inside a VectorDraw document. The
 * constructor builds the shared application object, routes its messages to the document prompt,
 * restores the last-used settings and copies the active environment path into a static field that
 * the commands pass on. Most commands follow one path: create a fresh VectorDrawDgmLoader for the
 * application object and the current document, ask for a model from the drawing or a file, run one
 * operation, copy the loader's breakline and boundary flags into the application's show flags,
 * open the preview dialog and, on OK, call DropDgmInDwg and then Draw. The parameter objects for
 * interpolation, masses, profile, slope and offset are instance fields, so values entered in one
 * call are the starting values of the next. The grid and geostatistics commands show a modeless
 * dialog and pump window messages until that dialog's Closed handler clears its field.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Reflection;

using VectorDraw.Geometry;
using VectorDraw.Actions;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;

using aldenor.Achse;
using aldenor.GEO;
using aldenor.DGM;
using aldenor.VDRAW;
using eSelectDGM = aldenor.DGM_VD.FRM_VD_melbeVik_Select_DgmName.eSelectDGM;

namespace aldenor.DGM_VD
{
    /// <summary>
    ///  Dies ist die Hauptklasse des externen Modules
    ///  Sie ist u. a. von z. B. von form_main.cs, vdcAppManager.cs
    ///                           und vdcActiveDocument.cs aus aufrufbar 
    ///  Sie enthält alle Funktionen (CMD...) des externen Modules 
    ///  Hier ist das einzige Klassenobjekt des Modules angelegt 
    /// </summary>
    public class CL_dorvoVio
    {
        ///////////////////
        /// Definitionen zur Usermessage-Verarbeitung
        ///
        internal aldenor.DGM.CL_melbeVik_App m_clDgmApp;
        /// <summary>
        /// Aktives VectorDraw-Dokument des Anwenders
        /// </summary>
        internal VectorDraw.Professional.vdObjects.vdDocument m_clVdDocument;

        /// <summary>
        /// Dialog für den Setup des Raster 
        /// </summary>
        internal Frm_melbeVik_DefineRaster m_DlgDefineGrid = null;
        /// <summary>
        /// Merker für die Rückgabe des Dialogergebnisses
        /// </summary>
        internal DialogResult m_DefineGridDialogResult = DialogResult.None;

        /// <summary>
        /// Dialog für die Geostatistik 
        /// </summary>
        internal FRM_VD_melbeVik_GeoStat m_DlgGeoStat = null;
        /// <summary>
        /// Merker für die Rückgabe des Dialogergebnisses
        /// </summary>
        internal DialogResult m_GeoStatDialogResult = DialogResult.None;

        /// <summary>
        /// Parameter für die Interpolation von Schnittpolylinien 
        /// (bleibt erhalten zwischen zwei Aufrufen)
        /// </summary>
        internal CL_melbeVik_Parameter_InterPolPoly m_clParamInterpolPoly = new CL_melbeVik_Parameter_InterPolPoly();

        /// <summary>
        /// Parameter für die Massenberechnung 
        /// (bleiben erhalten zwischen zwei Aufrufen)
        /// </summary>
        internal CL_melbeVik_Parameter_Massen m_clParamMassen = new CL_melbeVik_Parameter_Massen();

        /// <summary>
        /// Parameter für das Profil zeichnen
        /// (bleiben erhalten zwischen zwei Aufrufen)
        /// </summary>
        internal CL_melbeVik_Parameter_Profil m_clParamProfil 
                                           = new CL_melbeVik_Parameter_Profil();

        /// <summary>
        /// Parameter für die Boeschungsberechung
        /// (bleiben erhalten zwischen zwei Aufrufen)
        /// </summary>
        internal CL_melbeVik_BoeschParameter m_clParamBoeschung = new CL_melbeVik_BoeschParameter();

        /// <summary>
        /// Parameter für den Versatz bzw. Offset einer Polylinie 
        /// (bleiben erhalten zwischen zwei Aufrufen)
        /// </summary>
        internal aldenor.VDRAW.CL_aldenorPolyOffsetParameter m_clOffsetParameter 
                                                    = new aldenor.VDRAW.CL_aldenorPolyOffsetParameter();


        /// <summary>
        /// Konstruktor für Klassenobjekt 
        /// erzeugt melbeVik_Application und eine 
        /// Verknüpfung zum übergebenen VectorDraw-Dokument
        /// </summary>
        /// <param name="clVdDocument">aktives VectorDraw-Dokument</param>
        public CL_dorvoVio(VectorDraw.Professional.vdObjects.vdDocument clVdDocument,
                            bool bDebugMode)
        {
            // The application object is created first because every later step of the constructor,
            // and every command, reads paths and settings from it.
            m_clDgmApp = new aldenor.DGM.CL_melbeVik_App();

            // The debug flag is read again by the delete, merge and breakline commands. When it is
            // set, they open the preview dialog even after a failed operation.
            m_clDgmApp.m_bALDENOR_DEBUG = bDebugMode;

	        // Der Pfad der geladenen Applikation
            Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();

            // AppFileName is taken from the location of the executing assembly. The next line
            // reads AppPath to build the help file path, so the two assignments must stay in this
            // order.
            m_clDgmApp.AppFileName = assem.Location;
            // HelpFile is static on CL_melbeVik_App, so this assignment affects every instance. It
            // joins AppPath and the help file name with a literal backslash.
            aldenor.DGM.CL_melbeVik_App.HelpFile =m_clDgmApp.AppPath +"\\melbeVik.chm";

            // The document must be stored before the message delegate is set up, because
            // VD_Message writes to m_clVdDocument and would have no document before this line.
            m_clVdDocument = clVdDocument;

            // den Messagedelegate in der Application setzen
            m_clDgmApp.m_AppMsgFkt = new aldenor.DGM.melbeVik_App_Msg_Delegate(VD_Message);

            // The last-used settings are loaded before the environment path is read, so the path
            // copied on the next line is the one that results from that load.
            m_clDgmApp.Load_Ini_LastUsed();
            // m_csAktEnvPath is static. Almost every command passes it to the loader as the start
            // path for file queries, and CMD_melbeVik_Enviroment refreshes it.
            aldenor.DGM_VD.CL_dorvoVio.m_csAktEnvPath = m_clDgmApp.Enviroment.ActEnviroment.Path;
        } //CL_dorvoVio
        /************************************************************/


        public void VD_Message(string csMsg)
        {
            // Each text is written to the document prompt and followed by Prompt(null). This
            // pairing is used after every prompt text in the class.
            this.m_clVdDocument.Prompt(csMsg);
            this.m_clVdDocument.Prompt(null);
        }


        /************************************************************/
        #region aldenorProperties

        public aldenor.DGM.CL_melbeVik_App DgmApplikation
        {
            // Returns the same application object that is passed to every loader created in this
            // class.
            get { return m_clDgmApp; }
        }
        /************************************************************/
        /// <summary>
        /// Die Eigenschaft liefert das aktuelle VD-Dokument.
        /// </summary>
        public VectorDraw.Professional.vdObjects.vdDocument VdDocument
        {
            // The setter redirects all later commands and VD_Message to another document. Loaders
            // are created per call, so the next command after a change uses the new document.
            get	{return m_clVdDocument;}
            set {m_clVdDocument= value;}
        }
        /************************************************************/

        #endregion

        /// <summary>
        /// Versionsnummer des Directmoduls
        /// </summary>
        private static	string	m_csVersion = "1.22.26.6023";
        /// <summary>
        /// Datum der letzen Veränderung des Directmoduls
        /// </summary>
        private static	string	m_csDGMDate = "09.03.2015";
        /// <summary>
        /// aktueller Pfadname der Enviroment-Datei 
        /// </summary>
        private static	string	m_csAktEnvPath="";

        /// <summary>
        /// <B>[melbeVik_Version] -</B> gibt die Versionsnummer des Directmoduls aus
        /// </summary>
        public void CMD_melbeVik_Version()
        {
            // The leading CR LF puts the version text on a new prompt line. The string is filled
            // from the static field m_csVersion.
            m_clVdDocument.Prompt(String.Format("\r\n*** melbeVik Version: {0}",
                                  m_csVersion));
            m_clVdDocument.Prompt(null);

        } //CMD_melbeVik_Version

        /// <summary>
        /// <B>[gtcsDGM_Commands] -</B> gibt die möglichen Kommandos des Directmoduls aus
        /// </summary>
        public void CMD_melbeVik_Commands()
        {
            // Writes the heading line to the prompt, followed by the usual Prompt(null).
            m_clVdDocument.Prompt("\r\n*** melbeVik Kommandos:");
            m_clVdDocument.Prompt(null);
        } //CMD_melbeVik_Commands
        /************************************************************/

        /// <summary>
        /// <B>[melbeVik_Enviroment] -</B> Dialogfenster zur Definition der Enviroment-Datei
        /// aufrufen  
        /// </summary>
        public void CMD_melbeVik_Enviroment()
        {
            // The environment dialog receives the shared application object, so a new environment
            // chosen in the dialog becomes that object's active environment.
            aldenor.DGM_VD.Frm_melbeVik_Enviroment clDlg
                 = new aldenor.DGM_VD.Frm_melbeVik_Enviroment(this.m_clDgmApp);
            // The dialog is modal. Its result is ignored, and the path below is refreshed whether
            // the user confirmed or cancelled.
            clDlg.ShowDialog();

            // Copies the path of the now active environment into the static field, so every later
            // command starts its file queries there.
            m_csAktEnvPath = m_clDgmApp.Enviroment.ActEnviroment.Path;
        } //CMD_melbeVik_Enviroment


        /// <summary>
        /// <B>[melbeVik_ConvertVdPoints] -</B> wandelt die Punkt-Zeichnungselemente eines
        /// VD-Dokumentes in Symbolklassen
        /// </summary>
        public void CMD_melbeVik_ConvertVdPoints()
        {
            // A new loader is built for this call only. It is bound to the shared application
            // object and to the document that is current at this moment.
            aldenor.DGM_VD.VectorDrawDgmLoader clDgm 
                 = new aldenor.DGM_VD.VectorDrawDgmLoader(this.m_clDgmApp, this.m_clVdDocument);
            // The conversion of point entities into symbols is done entirely by the loader.
            clDgm.melbeVik_PointToSymbol();
        } //CMD_melbeVik_ConvertVdPoints

        /// <summary>
        /// <B>[melbeVik_Digitize] -</B> Digitierfenster zum Digitaliseren öffnen
        /// </summary>
        public void CMD_melbeVik_Digitize()
        {
            // The same pattern as the other command-line commands: a fresh loader, then a single
            // loader call that handles the prompts itself.
            aldenor.DGM_VD.VectorDrawDgmLoader clDgm 
                  = new aldenor.DGM_VD.VectorDrawDgmLoader(this.m_clDgmApp, this.m_clVdDocument);
            // The digitising dialog is driven by the loader on the command line.
            clDgm.CmdLineDlg_Digitize();
        } //CMD_melbeVik_Digitize

        /// <summary>
        /// <B>[melbeVik_ReplacePunktsymbol] -</B> digitalisierte Symbole ersetzen
        /// </summary>
        public void CMD_melbeVik_ReplacePunktsymbol()
        {
            // A fresh loader is created so that the replacement works on the current document.
            aldenor.DGM_VD.VectorDrawDgmLoader clDgm
                   = new aldenor.DGM_VD.VectorDrawDgmLoader(this.m_clDgmApp, this.m_clVdDocument);
            // Replacing the digitised symbols is handled completely inside the loader.
            clDgm.CmdLineDlg_ReplacePunktsymbol();
        } // CMD_melbeVik_ReplacePunktsymbol

        /// <summary>
        /// <B>[melbeVik_SelectItems] -</B> Datenpunkte im aktuellen Zeichnungsausschnitt
        /// selektieren
        /// </summary>
        public void CMD_melbeVik_SelectItems()
        {
            // The selection works on the drawing of the current document that is passed to the
            // loader.
            aldenor.DGM_VD.VectorDrawDgmLoader clDgm
                   = new aldenor.DGM_VD.VectorDrawDgmLoader(this.m_clDgmApp, this.m_clVdDocument);
            // The loader prompts for and selects the data points.
            clDgm.CmdLineDlg_Selection();
        } // CMD_melbeVik_SelectItems

        /// <summary>
        /// <B>[melbeVik_Poly3D_Versetzen] -</B> Versatz einer Polylinie nach links oder rechts
        /// </summary>
        public void CMD_melbeVik_Poly3D_Versetzen()
        {
            // The loader receives the persistent offset parameter object, the same object that
            // CMD_melbeVik_Poly3D_Offset passes.
            aldenor.DGM_VD.VectorDrawDgmLoader clDgm
                   = new aldenor.DGM_VD.VectorDrawDgmLoader(this.m_clDgmApp, this.m_clVdDocument);
            // The same m_clOffsetParameter object is handed to both the shift and the offset
            // command.
            clDgm.melbeVik_Poly3D_Versetzen(this.m_clOffsetParameter);
        } // CMD_melbeVik_Poly3D_Versetzen

        /// <summary>
        /// <B>[melbeVik_Poly3D_Offset] -</B> Offset einer Polylinie berechnen
        /// </summary>
        public void CMD_melbeVik_Poly3D_Offset()
        {
            // A fresh loader is created, as for the shift command directly above.
            aldenor.DGM_VD.VectorDrawDgmLoader clDgm
                   = new aldenor.DGM_VD.VectorDrawDgmLoader(this.m_clDgmApp, this.m_clVdDocument);
            // Uses the same offset parameters as CMD_melbeVik_Poly3D_Versetzen, not a separate
            // set.
            clDgm.melbeVik_Poly3D_Offset(this.m_clOffsetParameter);
        } // CMD_melbeVik_Poly3D_Offset

        /// <summary>
        /// <B>[melbeVik_Poly3D_Brechen] -</B> brecht eine Polylinie
        /// </summary>
        public void CMD_melbeVik_Poly3D_Brechen()
        {
            // This command does not use a loader. It works directly with the VectorDraw action
            // utility of the document.
            this.m_clVdDocument.Prompt("Welche Polylinie soll gebrochen werden:");

            // vdf receives the picked figure. pt receives the pick position and is reused as the
            // out variable for both break points later on.
            VectorDraw.Professional.vdPrimaries.vdFigure vdf;
            gPoint pt;
            // getUserEntity waits for the user to pick a figure. Its status decides whether the
            // command goes on.
            StatusCode returnCode = this.m_clVdDocument.ActionUtility.getUserEntity(out vdf, out pt);
            // The prompt is reset right after the pick, before the status is checked.
            this.m_clVdDocument.Prompt(null);

            // Any status other than Success, such as a cancelled pick, ends the command without
            // any change.
            if (returnCode == VectorDraw.Actions.StatusCode.Success)
            {
                // test: ist es eine 3D-Polylinie 
                if (typeof(VectorDraw.Professional.vdFigures.vdPolyline) == vdf.GetType())
                {
                    // The type test above compares the exact runtime type, so only a plain
                    // vdPolyline reaches this cast. Other figures end the command without a
                    // message.
                    VectorDraw.Professional.vdFigures.vdPolyline vdp =
                              (VectorDraw.Professional.vdFigures.vdPolyline)vdf;

                    // Grips are switched on and drawn so that the vertices are visible while the
                    // two break points are picked.
                    vdp.ShowGrips = true;
                    // DrawGrips renders with the active action render of the active layout.
                    vdp.DrawGrips(this.m_clVdDocument.ActiveLayOut.ActiveActionRender);

                    // Asks for the first break point. A cancel here skips the break but still
                    // switches the grips off further down.
                    this.m_clVdDocument.Prompt("erster Punkt:");
                    // The status of the first point decides whether the second point is asked for
                    // at all.
                    returnCode = this.m_clVdDocument.ActionUtility.getUserPoint(out pt);
                    this.m_clVdDocument.Prompt(null);
                    if (returnCode == VectorDraw.Actions.StatusCode.Success)
                    {
                        // The click is projected onto the polyline with getClosestPointTo, so a
                        // click beside the line still gives a break position on it.
                        gPoint pt1 = vdp.getClosestPointTo(pt);

                        // Asks for the second break point with the same projection as the first.
                        this.m_clVdDocument.Prompt("zweiter Punkt:");
                        returnCode
                              = this.m_clVdDocument.ActionUtility.getUserPoint(out pt);
                        // The prompt is reset before the status of the second point is checked.
                        this.m_clVdDocument.Prompt(null);
                        // The break runs only if both points were given.
                        if (returnCode == VectorDraw.Actions.StatusCode.Success)
                        {
                            vdFigure vdfNew;
                            // The second click is projected onto the polyline in the same way as
                            // the first.
                            gPoint pt2 = vdp.getClosestPointTo(pt);

                            // Break receives both projected points. The figure it produces is
                            // returned in vdfNew.
                            vdp.Break(pt1, pt2, out vdfNew);
                        } // if 
                    } //if
                    // The grips are switched off on every path that picked a vdPolyline, whether
                    // or not both points were given.
                    vdf.ShowGrips = false;
                } //if
            } //if
        } // CMD_melbeVik_Poly3D_Brechen

        /// <summary>
        /// <B>[melbeVik_Poly3D_Generalisieren] -</B> Polylinie/Polygon generalisieren
        /// </summary>
        public void CMD_melbeVik_Poly3D_Generalisieren()
        {
            // The default radius of 0.01 is declared outside the loop. A radius typed for one
            // polyline becomes the default offered for the next one.
            double dRadius=0.01;
            double dEingabe;
            // vdh holds the handle of the currently picked polygon. A null handle ends the loop.
            VectorDraw.Professional.vdObjects.vdHandle vdh = null;

            // The loop repeats until GetPolygon returns null, so several polylines can be
            // generalised in one call. The resource text is the selection prompt.
            while ( (vdh = aldenor.VDRAW.CL_aldenorVDRAW.GetPolygon(this.m_clVdDocument,aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32117)) != null)
            {
                // Converts the picked entity into a PolyLine3D of its vertices.
                aldenor.GEO.PolyLine3D vecPoints 
                     = aldenor.VDRAW.CL_aldenorVDRAW.GetPolyVekFromEntity(this.m_clVdDocument,vdh,false);
                // A null result or fewer than two points cannot be generalised. The highlight is
                // removed, a message is printed and the whole command ends, not just this pass of
                // the loop.
                if(vecPoints==null || vecPoints.Count<2)
                {
                    aldenor.VDRAW.CL_aldenorVDRAW.HighLightEntity(this.m_clVdDocument,vdh,false);
                    this.m_clVdDocument.Prompt("\r\n"+aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32363);
                    this.m_clVdDocument.Prompt(null);
                    return;
                } //if
                // The prompt shows the current radius with three decimals, for example "Radius
                // [0.010]:".
                this.m_clVdDocument.Prompt(String.Format("Radius [{0:F3}]:",dRadius));
                // If the status is not Success, the radius stays unchanged. For example, pressing
                // Enter after 0.05 had been typed earlier keeps 0.05.
                StatusCode status = this.m_clVdDocument.ActionUtility.getUserDouble(out dEingabe);
                this.m_clVdDocument.Prompt(null);
                if(status == VectorDraw.Actions.StatusCode.Success)
                    dRadius = dEingabe;

                // PunkteGeneralisieren is called on vecPoints, and the same object is then passed
                // on to CreatePolyline3D.
                vecPoints.PunkteGeneralisieren(dRadius);

                // The result is drawn as a new polyline on layer "0" with colour 4. The picked
                // entity is not deleted here.
                aldenor.VDRAW.CL_aldenorVDRAW.CreatePolyline3D(this.m_clVdDocument,vecPoints,
                                       "0",4,null);
                // Removes the highlight of the source entity before the next pick.
                aldenor.VDRAW.CL_aldenorVDRAW.HighLightEntity(this.m_clVdDocument,vdh,false);
            } //while
        }


        /// <summary>
        /// <B>[melbeVik_LoadIntoDrawing] -</B> DGM-Datei in die Zeichnung einlesen und sichtbar machen
        /// </summary>
        public void CMD_melbeVik_LoadIntoDrawing()
        {
            // The loader gets the shared application object and the current document. It does not
            // use the "this." prefix, but the fields are the same.
            aldenor.DGM_VD.VectorDrawDgmLoader clDgm
                  = new aldenor.DGM_VD.VectorDrawDgmLoader(m_clDgmApp, m_clVdDocument);
            // QueryAndLoad asks for a model file, using the resource title, the environment path
            // and the current command name. A false result, such as a cancelled dialog, ends the
            // command.
            if (!clDgm.QueryAndLoad(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30900, m_csAktEnvPath, m_clDgmApp.m_csAktCmdName, false, true))
                return;

            // LoadKomplett(false) must succeed before the show flags are set and the preview
            // dialog is opened. If it fails, the command ends quietly.
            if (clDgm.LoadKomplett(false))
            {
                // The show flags are filled from the loaded model just before the preview dialog
                // is created. Boundaries count if either an outer or an inner boundary is present.
                m_clDgmApp.m_bShowMitBrk = clDgm.MitBruchkanten;
                m_clDgmApp.m_bShowMitRnd = clDgm.MitAussenrand || clDgm.MitInnenrand;
                // Points and colour are switched off for this preview.
                m_clDgmApp.m_bShowMitPunkten = false;
                m_clDgmApp.m_bShowMitFarbe = false;

                // The two boolean arguments vary between commands: false, true here; true, false
                // for the org-data and data-check commands; false, false elsewhere.
                aldenor.DGM_VD.Frm_melbeVik_Show clDlg
                    = new aldenor.DGM_VD.Frm_melbeVik_Show(clDgm, false, true);
                // Only OK puts the model into the drawing. DropDgmInDwg is called first and Draw
                // second. Any other result skips both calls.
                if (clDlg.ShowDialog() == DialogResult.OK)
                {
                    clDgm.DropDgmInDwg();
                    clDgm.Draw();
                } //if
            } //if
        } //CMD_melbeVik_LoadIntoDrawing
        /************************************************************/
        /// <summary>
        /// <B>[melbeVik_LoadOrgData] -</B> Eingabedateien ins Zeichnung laden
        /// </summary>
        public void CMD_melbeVik_LoadOrgData()
        {
            // A fresh loader for reading the original input files, not a finished model.
            aldenor.DGM_VD.VectorDrawDgmLoader clDgm
                  = new aldenor.DGM_VD.VectorDrawDgmLoader(m_clDgmApp, m_clVdDocument);
            // Asks for the coordinate file name with the environment path as the start. A cancel
            // ends the command.
            if (!clDgm.QueryKooDateinameForInput(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30901, m_csAktEnvPath))
                return;

            // ExistRndBrkFiles runs between the file query and LoadData. The data-check and
            // triangulation commands use the same order.
            clDgm.ExistRndBrkFiles();

            // The preview is shown only if LoadData reports success.
            if (clDgm.LoadData())
            {
                // Breakline and boundary flags come from the loaded data, as in the other
                // commands.
                m_clDgmApp.m_bShowMitBrk    = clDgm.MitBruchkanten;
                m_clDgmApp.m_bShowMitRnd    = clDgm.MitAussenrand || clDgm.MitInnenrand;
                // Points are switched on here. Most other commands switch them off before their
                // preview.
                m_clDgmApp.m_bShowMitPunkten= true;
                m_clDgmApp.m_bShowMitFarbe  = false;

                // The first boolean is true here, as in the data check. The commands that load
                // finished models pass false.
                aldenor.DGM_VD.Frm_melbeVik_Show clDlg
                    = new aldenor.DGM_VD.Frm_melbeVik_Show(clDgm, true,false);
                // On OK the raw data is dropped into the drawing and drawn.
                if (clDlg.ShowDialog() == DialogResult.OK)
                {
                    clDgm.DropDgmInDwg();
                    clDgm.Draw();
                }
            } //if
        }
        /************************************************************/

        /// <summary>
        /// <B>[melbeVik_Import_REB] -</B> importiert DGM-Daten im REB-Format 
        /// und stellt sie in der Bildschirmansicht dar
        /// </summary>
        public void CMD_melbeVik_Import_REB()
        {
            // The import dialog fills this loader, so the loader is created before the dialog.
            VectorDrawDgmLoader clDgm
                = new VectorDrawDgmLoader(m_clDgmApp, m_clVdDocument);
            // err- und wrk- Dateien nicht löschen
            aldenor.DGM.FRM_melbeVik_Import_REB clDlgImport
                  = new aldenor.DGM.FRM_melbeVik_Import_REB(clDgm,m_csAktEnvPath,true);
            // The dialog does the reading. Only on OK is the point count reported and the preview
            // opened.
            if (clDlgImport.ShowDialog() == DialogResult.OK)
            {
                // IDS_DGM_32366 receives the line break as its first and clDgm.Punkte.Count as its
                // second format argument. The same message is used by every import command.
                m_clVdDocument.Prompt(string.Format(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32366
                                             ,"\r\n",clDgm.Punkte.Count));
                m_clVdDocument.Prompt(null);

                // The show flags are copied from the imported model. Boundaries count if either an
                // outer or an inner boundary is present.
                m_clDgmApp.m_bShowMitBrk = clDgm.MitBruchkanten;
                m_clDgmApp.m_bShowMitRnd = clDgm.MitAussenrand||clDgm.MitInnenrand;
                m_clDgmApp.m_bShowMitPunkten = false;
                m_clDgmApp.m_bShowMitFarbe = false;

                // The preview shows the imported model with both booleans set to false.
                aldenor.DGM_VD.Frm_melbeVik_Show clDlg
                    = new aldenor.DGM_VD.Frm_melbeVik_Show(clDgm, false,false);
                // The model enters the drawing only if the preview is confirmed with OK.
                if (clDlg.ShowDialog() == DialogResult.OK)
                {
                    clDgm.DropDgmInDwg();
                    clDgm.Draw();
                }
            } //if
        } //CMD_melbeVik_Import_REB
        /************************************************************/

        /// <summary>
        /// <B>[melbeVik_Export_REB] -</B> exportiert markierte DGM-Daten im REB-Format 
        /// </summary>
        public void CMD_melbeVik_Export_REB()
        {
            // The export works on a model that is already in the drawing, picked by the user.
            VectorDrawDgmLoader clDgm
                = new VectorDrawDgmLoader(m_clDgmApp,m_clVdDocument);

            // If no model can be picked and loaded, the cancel message IDS_DGM_30203 is printed
            // and nothing is written.
            if (!clDgm.SelectAndLoadDGM_FromDrawing(m_csAktEnvPath, false))
            {
                m_clVdDocument.Prompt(string.Format("\r\n{0}"
                                               ,aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30203));
                m_clVdDocument.Prompt(null);
                return;
            } //if

            // The save dialog is built here instead of in the loader, so title, filter and default
            // name are set in this method.
            SaveFileDialog clSaveFile = new SaveFileDialog();
            clSaveFile.Title = "Export in REB-Format";
            // CheckFileExists is false, so a new, not yet existing file name can be entered.
            clSaveFile.CheckFileExists = false;
            // With AddExtension set, a name typed without an extension gets the default extension,
            // so "gelaende" becomes "gelaende.dat".
            clSaveFile.AddExtension = true;
            clSaveFile.DefaultExt = ".dat";
            clSaveFile.Filter = "REB-Dateien (*.dat)|*.dat";
            // The dialog starts in the application's default data path, not in the environment
            // path.
            clSaveFile.InitialDirectory = clDgm.Application.DefaultDataPath;
            // The proposed name is the model's point file name with its extension replaced, so
            // "D:\daten\feld.xyz" becomes "D:\daten\feld.dat".
            clSaveFile.FileName = System.IO.Path.ChangeExtension(clDgm.FileName_Pkt
                                                          ,".dat");

            // Cancelling the save dialog prints the same cancel message as a failed pick.
            if (clSaveFile.ShowDialog() != DialogResult.OK)
            {
                m_clVdDocument.Prompt(string.Format("\r\n{0}"
                                     ,aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30203));
                m_clVdDocument.Prompt(null);
                return;
            } //if

            // The chosen file name is passed unchanged to the REB export.
            clDgm.ExportToREBfile(clSaveFile.FileName);

        } //CMD_melbeVik_Export_REB
        /************************************************************/

        /// <summary>
        /// <B>[melbeVik_Import_LandXML] -</B> importiert DGM-Daten im LandXML-Format 
        /// und stellt sie in der Bildschirmansicht dar
        /// </summary>
        public void CMD_melbeVik_Import_LandXML()
        {
            // Created before the dialog, because the LandXML import dialog writes into this
            // loader.
            VectorDrawDgmLoader clDgm
                = new VectorDrawDgmLoader(m_clDgmApp, m_clVdDocument);
            // err- und wrk- Dateien nicht löschen
            aldenor.DGM.FRM_melbeVik_Import_LandXML clDlgImport
                  = new aldenor.DGM.FRM_melbeVik_Import_LandXML(clDgm, m_csAktEnvPath,true);
            // As for REB, the dialog does the reading. On OK the count message and the preview
            // follow.
            if (clDlgImport.ShowDialog() == DialogResult.OK)
            {
                // Prints the number of imported points, with the line break as the first format
                // argument.
                m_clVdDocument.Prompt(string.Format(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32366
                                             ,"\r\n",clDgm.Punkte.Count));
                m_clVdDocument.Prompt(null);

                // In this command the boundary flag is set before the breakline flag. The order
                // has no effect, because both are plain assignments.
                m_clDgmApp.m_bShowMitRnd = clDgm.MitAussenrand || clDgm.MitInnenrand;
                m_clDgmApp.m_bShowMitBrk = clDgm.MitBruchkanten;
                m_clDgmApp.m_bShowMitPunkten = false;
                m_clDgmApp.m_bShowMitFarbe = false;

                // The preview of the LandXML data uses the same arguments as the REB import.
                aldenor.DGM_VD.Frm_melbeVik_Show clDlg
                    = new aldenor.DGM_VD.Frm_melbeVik_Show(clDgm, false,false);
                // DropDgmInDwg must come before Draw, as in every command here.
                if (clDlg.ShowDialog() == DialogResult.OK)
                {
                    clDgm.DropDgmInDwg();
                    clDgm.Draw();
                }
            } //if
        } //CMD_melbeVik_Import_LandXML
        /************************************************************/


        /// <summary>
        /// <B>[melbeVik_Export_LandXML] -</B> exportiert markierte DGM-Daten im LandXML-Format 
        /// </summary>
        public void CMD_melbeVik_Export_LandXML()
        {
            // The LandXML export also starts from a model picked in the drawing.
            VectorDrawDgmLoader clDgm
                = new VectorDrawDgmLoader(m_clDgmApp, m_clVdDocument);

            // A failed pick or load ends the command with the cancel message before any dialog
            // opens.
            if (!clDgm.SelectAndLoadDGM_FromDrawing(m_csAktEnvPath, false))
            {
                m_clVdDocument.Prompt(string.Format("\r\n{0}"
                                               , aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30203));
                m_clVdDocument.Prompt(null);
                return;
            } //if

            // Builds the save dialog for XML files.
            SaveFileDialog clSaveFile = new SaveFileDialog();
            clSaveFile.Title = "Export in LandXML-Format";
            clSaveFile.CheckFileExists = false;
            clSaveFile.AddExtension = true;
            // With ".xml" as the default extension and AddExtension set, "gelaende" is saved as
            // "gelaende.xml".
            clSaveFile.DefaultExt = ".xml";
            clSaveFile.Filter = "XML-Dateien (*.xml)|*.xml";
            // Starts in the default data path of the loader's application object.
            clSaveFile.InitialDirectory = clDgm.Application.DefaultDataPath;
            // Suggests the point file name with ".xml" instead of its old extension.
            clSaveFile.FileName = System.IO.Path.ChangeExtension(clDgm.FileName_Pkt, ".xml");

            // Cancelling prints the cancel message and writes nothing.
            if (clSaveFile.ShowDialog() != DialogResult.OK)
            {
                m_clVdDocument.Prompt(string.Format("\r\n{0}"
                                     , aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30203));
                m_clVdDocument.Prompt(null);
                return;
            } //if

            // The LandXML writer receives the file name chosen in the dialog.
            clDgm.ExportToLandXML(clSaveFile.FileName);

        } //CMD_melbeVik_Export_LandXML
        /************************************************************/

        /// <summary>
        /// <B>[melbeVik_Import_TIN] -</B> importiert DGM-Daten im TIN-Format 
        /// und stellt sie in der Bildschirmansicht dar
        /// </summary>
        public void CMD_melbeVik_Import_TIN()
        {
            // Unlike the REB and LandXML imports, the TIN import asks for the file here, before
            // any loader exists.
            OpenFileDialog clOpenFile = new OpenFileDialog();

            // Only one file can be chosen, because Multiselect is off.
            clOpenFile.Title = "TIN-Datei öffnen...";
            clOpenFile.Multiselect = false;
            clOpenFile.AddExtension = true;
            // The extension and the filter come from resources. CMD_melbeVik_Export_TIN uses the
            // same two resources, so the import and export dialogs match.
            clOpenFile.DefaultExt = aldenor.DGM_VD.Properties.dorvoVioRes.IDS_EXT_31015;
            clOpenFile.Filter = aldenor.DGM_VD.Properties.dorvoVioRes.IDS_EXT_31016;
            // The dialog starts in the application's default data path. FileName starts empty, so
            // no name is proposed.
            clOpenFile.InitialDirectory = m_clDgmApp.DefaultDataPath;
            clOpenFile.FileName = String.Empty;

            // Cancelling the file dialog ends the command before any loader is created.
            if (clOpenFile.ShowDialog() != DialogResult.OK)
                return;

            // The loader is created only after a file has been chosen.
            VectorDrawDgmLoader clDgm = new VectorDrawDgmLoader(m_clDgmApp, m_clVdDocument);

            // Any result other than DGM_Result.OK ends the command. No count message or preview
            // appears in that case.
            if (clDgm.eLoad_TIN_File(clOpenFile.FileName) != aldenor.DGM.DGM_Result.OK)
                return;

            // Reports how many points were read from the TIN file.
            m_clVdDocument.Prompt(String.Format(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32366
                                          , "\r\n", clDgm.Punkte.Count));
            m_clVdDocument.Prompt(null);

            // The show flags are copied from the loaded TIN model.
            m_clDgmApp.m_bShowMitRnd = clDgm.MitAussenrand || clDgm.MitInnenrand;
            m_clDgmApp.m_bShowMitBrk = clDgm.MitBruchkanten;
            m_clDgmApp.m_bShowMitPunkten = false;
            m_clDgmApp.m_bShowMitFarbe = false;

            // The preview uses false, false, as for the other imports.
            aldenor.DGM_VD.Frm_melbeVik_Show clDlg
                = new aldenor.DGM_VD.Frm_melbeVik_Show(clDgm, false, false);
            // The TIN model enters the drawing only on OK.
            if (clDlg.ShowDialog() == DialogResult.OK)
            {
                clDgm.DropDgmInDwg();
                clDgm.Draw();
            }
        } //CMD_melbeVik_Import_TIN
        /************************************************************/

        /// <summary>
        /// <B>[melbeVik_Export_TIN] -</B> exportiert markierte DGM-Daten im TIN-Format 
        /// </summary>
        public void CMD_melbeVik_Export_TIN()
        {
            // The TIN export reads a model that is already in the drawing.
            VectorDrawDgmLoader clDgm = new VectorDrawDgmLoader(m_clDgmApp, m_clVdDocument);

            // A failed pick prints the cancel message and ends the command.
            if (!clDgm.SelectAndLoadDGM_FromDrawing(m_csAktEnvPath, false))
            {
                m_clVdDocument.Prompt(string.Format("\r\n{0}"
                                               , aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30203));
                m_clVdDocument.Prompt(null);
                return;
            } //if

            // The save dialog for TIN uses the same extension and filter resources as the TIN
            // import.
            SaveFileDialog clSaveFile = new SaveFileDialog();
            clSaveFile.Title = "Export in TIN-Format";
            clSaveFile.CheckFileExists = false;
            clSaveFile.AddExtension = true;
            clSaveFile.DefaultExt = aldenor.DGM_VD.Properties.dorvoVioRes.IDS_EXT_31015;
            clSaveFile.Filter = aldenor.DGM_VD.Properties.dorvoVioRes.IDS_EXT_31016;
            clSaveFile.InitialDirectory = clDgm.Application.DefaultDataPath;
            // The proposed name gets the literal extension ".tin", while DefaultExt comes from a
            // resource.
            clSaveFile.FileName = System.IO.Path.ChangeExtension(clDgm.FileName_Pkt,".tin");

            // Cancelling the save dialog leaves no file behind.
            if (clSaveFile.ShowDialog() != DialogResult.OK)
            {
                m_clVdDocument.Prompt(string.Format("\r\n{0}"
                                     , aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30203));
                m_clVdDocument.Prompt(null);
                return;
            } //if

            // The TIN writer receives the chosen path.
            clDgm.ExportToTINfile(clSaveFile.FileName);

        } //CMD_melbeVik_Export_TIN
        /************************************************************/

        /// <summary>
        /// <B>[melbeVik_Import_UCD] -</B> importiert DGM-Daten im UCD-Format 
        /// und stellt sie in der Bildschirmansicht dar
        /// </summary>
        public void CMD_melbeVik_Import_UCD()
        {
            // The UCD import follows the TIN import step by step, with its own extension and
            // filter resources.
            OpenFileDialog clOpenFile = new OpenFileDialog();

            clOpenFile.Title = "UCD-Datei öffnen...";
            clOpenFile.Multiselect = false;
            clOpenFile.AddExtension = true;
            // The UCD extension and filter resources are shared with CMD_melbeVik_Export_UCD.
            clOpenFile.DefaultExt = aldenor.DGM_VD.Properties.dorvoVioRes.IDS_EXT_31017;
            clOpenFile.Filter = aldenor.DGM_VD.Properties.dorvoVioRes.IDS_EXT_31018;
            // The search starts in the default data path with an empty file name.
            clOpenFile.InitialDirectory = m_clDgmApp.DefaultDataPath;
            clOpenFile.FileName = String.Empty;

            // A cancel ends the command before a loader is created.
            if (clOpenFile.ShowDialog() != DialogResult.OK)
                return;

            // The loader is created only after a file has been chosen.
            VectorDrawDgmLoader clDgm = new VectorDrawDgmLoader(m_clDgmApp, m_clVdDocument);

            // Loading must return DGM_Result.OK. Otherwise the command ends without a message from
            // this method.
            if (clDgm.eLoad_UCD_File(clOpenFile.FileName) != aldenor.DGM.DGM_Result.OK)
                return;

            // Reports the number of points read from the UCD file.
            m_clVdDocument.Prompt(String.Format(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32366
                                          , "\r\n", clDgm.Punkte.Count));
            m_clVdDocument.Prompt(null);

            // Show flags from the loaded UCD model, points and colour off.
            m_clDgmApp.m_bShowMitRnd = clDgm.MitAussenrand || clDgm.MitInnenrand;
            m_clDgmApp.m_bShowMitBrk = clDgm.MitBruchkanten;
            m_clDgmApp.m_bShowMitPunkten = false;
            m_clDgmApp.m_bShowMitFarbe = false;

            // The preview of the UCD data uses false, false.
            aldenor.DGM_VD.Frm_melbeVik_Show clDlg
                = new aldenor.DGM_VD.Frm_melbeVik_Show(clDgm, false, false);
            // On OK the model is dropped into the drawing and drawn.
            if (clDlg.ShowDialog() == DialogResult.OK)
            {
                clDgm.DropDgmInDwg();
                clDgm.Draw();
            }
        } //CMD_melbeVik_Import_UCD
        /************************************************************/

        /// <summary>
        /// <B>[melbeVik_Export_UCD] -</B> exportiert markierte DGM-Daten im UCD-Format 
        /// </summary>
        public void CMD_melbeVik_Export_UCD()
        {
            // The UCD export starts from a model picked in the drawing.
            VectorDrawDgmLoader clDgm = new VectorDrawDgmLoader(m_clDgmApp, m_clVdDocument);

            // A model must be picked and loaded, otherwise the cancel message is printed.
            if (!clDgm.SelectAndLoadDGM_FromDrawing(m_csAktEnvPath, false))
            {
                m_clVdDocument.Prompt(string.Format("\r\n{0}"
                                               , aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30203));
                m_clVdDocument.Prompt(null);
                return;
            } //if

            // Save dialog for UCD, with extension and filter from the resources.
            SaveFileDialog clSaveFile = new SaveFileDialog();
            clSaveFile.Title = "Export in UCD-Format";
            clSaveFile.CheckFileExists = false;
            clSaveFile.AddExtension = true;
            clSaveFile.DefaultExt = aldenor.DGM_VD.Properties.dorvoVioRes.IDS_EXT_31017;
            clSaveFile.Filter = aldenor.DGM_VD.Properties.dorvoVioRes.IDS_EXT_31018;
            clSaveFile.InitialDirectory = clDgm.Application.DefaultDataPath;
            // Suggests the point file name with the extension ".ucd".
            clSaveFile.FileName = System.IO.Path.ChangeExtension(clDgm.FileName_Pkt, ".ucd");

            // Cancelling the save dialog writes nothing.
            if (clSaveFile.ShowDialog() != DialogResult.OK)
            {
                m_clVdDocument.Prompt(string.Format("\r\n{0}"
                                     , aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30203));
                m_clVdDocument.Prompt(null);
                return;
            } //if

            // The UCD writer receives the chosen file name.
            clDgm.ExportToUCDfile(clSaveFile.FileName);

        } //CMD_melbeVik_Export_UCD
        /************************************************************/

        /// <summary>
        /// <B>[melbeVik_Import_3DFaces] -</B> importiert DGM-Daten aus 3D-Faces 
        /// und stellt sie in der Bildschirmansicht dar
        /// </summary>
        public void CMD_melbeVik_Import_3DFaces()
        {
            // The 3D-face import gets its data through the loader, with no file dialog in this
            // method.
            VectorDrawDgmLoader clDgm
                = new VectorDrawDgmLoader(m_clDgmApp, m_clVdDocument);

            // Load_3DFaces receives the environment path. The method goes on directly to the count
            // message and the preview.
            clDgm.Load_3DFaces(m_csAktEnvPath);

            // Reports the value of clDgm.Punkte.Count after the load.
            m_clVdDocument.Prompt(String.Format(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32366
                                          , "\r\n", clDgm.Punkte.Count));
            m_clVdDocument.Prompt(null);

            // The flags are copied from what Load_3DFaces left in the loader.
            m_clDgmApp.m_bShowMitBrk = clDgm.MitBruchkanten;
            m_clDgmApp.m_bShowMitRnd = clDgm.MitAussenrand || clDgm.MitInnenrand;
            m_clDgmApp.m_bShowMitPunkten = false;
            m_clDgmApp.m_bShowMitFarbe = false;

            // Preview with false, false, as for the file imports.
            aldenor.DGM_VD.Frm_melbeVik_Show clDlg
                = new aldenor.DGM_VD.Frm_melbeVik_Show(clDgm, false, false);
            // On OK the model from the 3D faces enters the drawing.
            if (clDlg.ShowDialog() == DialogResult.OK)
            {
                clDgm.DropDgmInDwg();
                clDgm.Draw();
            }
        } //CMD_melbeVik_Import_3DFaces
        /************************************************************/

        /// <summary>
        /// <B>[melbeVik_Import_Polyfaces] -</B> importiert DGM-Daten aus Polyfaces 
        /// und stellt sie in der Bildschirmansicht dar
        /// </summary>
        public void CMD_melbeVik_Import_Polyfaces()
        {
            // The polyface import has the same structure as the 3D-face import.
            VectorDrawDgmLoader clDgm = new VectorDrawDgmLoader(m_clDgmApp, m_clVdDocument);

            // Load_Polyfaces receives the environment path. The steps that follow do not depend on
            // a status from it.
            clDgm.Load_Polyfaces(m_csAktEnvPath);

            // Prints the point count the loader holds after the load.
            m_clVdDocument.Prompt(String.Format(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32366
                                          , "\r\n", clDgm.Punkte.Count));
            m_clVdDocument.Prompt(null);

            // Breakline and boundary flags from the loader. Points and colour are switched off.
            m_clDgmApp.m_bShowMitBrk = clDgm.MitBruchkanten;
            m_clDgmApp.m_bShowMitRnd = clDgm.MitAussenrand || clDgm.MitInnenrand;
            m_clDgmApp.m_bShowMitPunkten = false;
            m_clDgmApp.m_bShowMitFarbe = false;

            // The preview of the polyface model.
            aldenor.DGM_VD.Frm_melbeVik_Show clDlg
                = new aldenor.DGM_VD.Frm_melbeVik_Show(clDgm, false, false);
            // DropDgmInDwg and Draw run only on OK.
            if (clDlg.ShowDialog() == DialogResult.OK)
            {
                clDgm.DropDgmInDwg();
                clDgm.Draw();
            }
        } //CMD_melbeVik_Import_Polyfaces
        /************************************************************/

        /// <summary>
        /// <B>[melbeVik_Import_Textfile] -</B> importiert DGM-Daten aus 
        /// Textdateien  
        /// und stellt sie in der Bildschirmansicht dar.
        /// </summary>
        public void CMD_melbeVik_Import_Textfile()
        {
            // The format dialog chooses how the point text file is laid out. Its second argument
            // is false.
            aldenor.DGM.FRM_melbeVik_DateiFormat clDlgPktTxtFormat 
                  = new aldenor.DGM.FRM_melbeVik_DateiFormat(m_clDgmApp,false);
            // Anything but OK ends the command before a loader is created.
            DialogResult ds = clDlgPktTxtFormat.ShowDialog();
            if (ds != DialogResult.OK) 
                return;

            // SelectedFormat is read only after OK, so the format belongs to the confirmed dialog.
            aldenor.DGM.CL_melbeVik_FileFormat clFormat = clDlgPktTxtFormat.SelectedFormat;

            // The loader is created only after a format has been chosen.
            VectorDrawDgmLoader clDgm 
                            = new VectorDrawDgmLoader(m_clDgmApp, m_clVdDocument);
            // This command sets no show flags and opens no preview dialog. It ends with
            // melbeVik_LoadPktSymbole.
            clDgm.melbeVik_LoadPktSymbole(clFormat);
        } //CMD_melbeVik_Import_Textfile
        /************************************************************/

        /// <summary>
        /// <B>[melbeVik_Import_TextfileKompakt] -</B> importiert DGM-Daten aus 
        /// Textdateien  
        /// und stellt sie in der Bildschirmansicht dar.(kompakt)
        /// </summary>
        public void CMD_melbeVik_Import_TextfileKompakt()
        {
            // Builds the settings file path from the user ini folder and a fixed file name, so
            // "D:\ini" gives "D:\ini\aldenor_sym.syt".
            string csPathIni = System.IO.Path.Combine(m_clDgmApp.UserIniPath, "aldenor_sym.syt");
            // The compact format dialog gets the application object, false, an empty string and
            // the settings file path.
            aldenor.DGM.FRM_melbeVik_DateiFormatKompakt clDlgPktTxtFormat
                  = new aldenor.DGM.FRM_melbeVik_DateiFormatKompakt(m_clDgmApp, false, string.Empty, csPathIni);
            // A cancel ends the command, and no format is used.
            DialogResult ds = clDlgPktTxtFormat.ShowDialog();
            if (ds != DialogResult.OK)
                return;

            // The chosen format is passed on unchanged to the loader.
            aldenor.DGM.CL_melbeVik_FileFormat clFormat = clDlgPktTxtFormat.SelectedFormat;

            VectorDrawDgmLoader clDgm
                            = new VectorDrawDgmLoader(m_clDgmApp, m_clVdDocument);
            // As in the plain text import, melbeVik_LoadPktSymbole does the loading with the
            // chosen format.
            clDgm.melbeVik_LoadPktSymbole(clFormat);
        } //CMD_melbeVik_Import_TextfileKompakt
        /************************************************************/


        /// <summary>
        /// <B>[melbeVik_Datencheck] -</B> Daten aus DGM_Datendatei in Zeichnung laden<BR/>
        /// prüft die Vollständigkeit der Punktdaten<BR/>
        /// - es muss von jedem Punkt einen Bruchkanten o. Rand geben<BR/>
        /// - gibt es unerwünschte Punkt innerhalb von Bruchkanten<BR/>
        /// - liegt eine Stichlinie vor<BR/>
        /// - testet, ob erlaubte bzw. unerlaubte Schnitte zwischen Polylinien<BR/>
        /// </summary>
        public void CMD_melbeVik_Datencheck()
        {
            // The data check works on the original input files, like CMD_melbeVik_LoadOrgData.
            VectorDrawDgmLoader clDgm
                  = new VectorDrawDgmLoader(this.m_clDgmApp, this.m_clVdDocument);

            // The coordinate file is queried first. A cancel ends the command.
            if (!clDgm.QueryKooDateinameForInput(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30901, m_csAktEnvPath))
                return;
            // ExistRndBrkFiles runs after the file query and before the preparation.
            clDgm.ExistRndBrkFiles();

            // csCmd is passed to PrepareOrgData and also appears in the error messages and in
            // their indentation.
            string csCmd = "melbeVik_PrepareData";
            bool bErfolg;
            // bErfolg is assigned inside the condition so that the error report below can still
            // test it after the preview.
            if (bErfolg=clDgm.PrepareOrgData(csCmd))
            {
                // The show flags are set only when the preparation succeeded.
                m_clDgmApp.m_bShowMitBrk = clDgm.MitBruchkanten;
                m_clDgmApp.m_bShowMitRnd = clDgm.MitAussenrand || clDgm.MitInnenrand;
                m_clDgmApp.m_bShowMitPunkten = false;
                m_clDgmApp.m_bShowMitFarbe = false;

                // The first boolean is true, as for the org-data load.
                aldenor.DGM_VD.Frm_melbeVik_Show clDlg
                    = new aldenor.DGM_VD.Frm_melbeVik_Show(clDgm, true,false);
                // On OK the checked data is dropped into the drawing and drawn.
                if (clDlg.ShowDialog() == DialogResult.OK)
                {
                    clDgm.DropDgmInDwg();
                    clDgm.Draw();
                }
            }
            // Messages are printed when the preparation failed or ErrorLevel is above zero. A
            // successful run with warnings still reports them.
            if (!bErfolg || clDgm.ErrorLevel>0)
            {
                // An ErrorLevel of Error selects message IDS_DGM_32432. Every other case,
                // including a plain failure, uses IDS_DGM_32433.
                if (clDgm.ErrorLevel == DGM_ErrorLevel.Error)
                    m_clVdDocument.Prompt(string.Format("\r\n"+ aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32432, csCmd));
                else
                    m_clVdDocument.Prompt(string.Format("\r\n"+ aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32433, csCmd));
                // The first message line is closed with Prompt(null) before the error file line is
                // printed.
                m_clVdDocument.Prompt(null);
                // The second line is indented by as many spaces as csCmd has characters.
                // "melbeVik_PrepareData" has 20 characters, so 20 spaces precede the error file
                // name.
                m_clVdDocument.Prompt(string.Format(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32434
                                             ,"\r\n"+new string(' ',csCmd.Length),clDgm.FileName_Err));
                m_clVdDocument.Prompt(null);
            } //if

        } //CMD_melbeVik_Datencheck
        /************************************************************/

        /// <summary>
        /// <B>[melbeVik_Triangulation] -</B> Triangulation anhand ORG-Daten berechnen
        /// </summary>
        public void CMD_melbeVik_Triangulation()
        {
            // The triangulation starts from the original input files, not from a finished model.
            VectorDrawDgmLoader clDgm
                  = new VectorDrawDgmLoader(this.m_clDgmApp, this.m_clVdDocument);

            // Asks for the coordinate input file. A cancel ends the command.
            if (!clDgm.QueryKooDateinameForInput(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30901, m_csAktEnvPath))
                return;

            // ExistRndBrkFiles is called before the triangulation dialog opens.
            clDgm.ExistRndBrkFiles();

            // The triangulation dialog receives the loader before Triangulation runs.
            Frm_melbeVik_Triangulation clDlg = new Frm_melbeVik_Triangulation(clDgm);

            // Anything other than OK in the triangulation dialog ends the command.
            if (clDlg.ShowDialog() != DialogResult.OK)
                return;

            // "melbeVik_Triangulation" has 22 characters, which later gives 22 spaces of
            // indentation in the error file line.
            string csCmd = "melbeVik_Triangulation";
            bool bErfolg;
            // As in the data check, bErfolg is kept for the error report after the preview.
            if (bErfolg = clDgm.Triangulation(csCmd))
            {
                // The show flags are set only after a successful triangulation.
                m_clDgmApp.m_bShowMitBrk = clDgm.MitBruchkanten;
                m_clDgmApp.m_bShowMitRnd = clDgm.MitAussenrand || clDgm.MitInnenrand;
                m_clDgmApp.m_bShowMitPunkten = false;
                m_clDgmApp.m_bShowMitFarbe = false;

                // The preview of the triangulated model uses false, false.
                aldenor.DGM_VD.Frm_melbeVik_Show clDlgShow
                    = new aldenor.DGM_VD.Frm_melbeVik_Show(clDgm, false,false);
                // On OK the triangulated model goes into the drawing.
                if (clDlgShow.ShowDialog() == DialogResult.OK)
                {
                    clDgm.DropDgmInDwg();
                    clDgm.Draw();
                }
            }
            // Reports problems when the triangulation failed or ErrorLevel is above zero.
            if (!bErfolg || clDgm.ErrorLevel > 0)
            {
                // Error level Error picks IDS_DGM_32432. Otherwise IDS_DGM_32433 is used.
                if (clDgm.ErrorLevel == DGM_ErrorLevel.Error)
                    m_clVdDocument.Prompt(string.Format("\r\n" + aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32432, csCmd));
                else
                    m_clVdDocument.Prompt(string.Format("\r\n" + aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32433, csCmd));
                // Ends the first message line before the error file is named.
                m_clVdDocument.Prompt(null);
                // The error file name follows, indented by the length of csCmd.
                m_clVdDocument.Prompt(string.Format(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32434
                                             , "\r\n" + new string(' ', csCmd.Length), clDgm.FileName_Err));
                m_clVdDocument.Prompt(null);
            } //if
        } //CMD_melbeVik_Triangulation
        /************************************************************/

#region DGM_DeleteTriangsInPoly
        public void DGM_CMD_DeleteTriangsInPoly()
        {
            // The log name passed to the load. CMD_DeleteTriangsOutOfPoly uses the same name.
            string csLogfile = "melbeVik_DeloutofPoly";
            VectorDrawDgmLoader clDgm
                  = new VectorDrawDgmLoader(this.m_clDgmApp, this.m_clVdDocument);
            // vdh stays null if no polygon is picked. That case closes the error file and prints
            // the cancel message.
            vdHandle vdh = null;

	        // lade die ORG- und die Triangulations-Daten
            if(!clDgm.QueryAndLoad_FromDrawingOrFile(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30900,
                 m_csAktEnvPath,csLogfile,false,eSelectDGM.FromDrawingOrDg1))
                return;


            // Wähle das 2D-/3D-Polygon/Polylinie 
            bool bOK = false;
	        // GetPolygon prompts with IDS_DGM_32117. A null result means no polygon was chosen.
	        if((vdh=aldenor.VDRAW.CL_aldenorVDRAW.GetPolygon(this.m_clVdDocument, aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32117))==null)
	        {
                // Even without a polygon the error file is closed, with the current command name
                // as argument.
                clDgm.CloseErrorDatei(m_clDgmApp.m_csAktCmdName);
                this.m_clVdDocument.Prompt("\r\n"+aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30203);
                this.m_clVdDocument.Prompt(null);
	        } //if
	        else
	        {
                // ausgewähltes Polygon (Objekt) in Geo-Objekt umwandeln
		        aldenor.GEO.PolyLine3D clPoly = aldenor.VDRAW.CL_aldenorVDRAW.GetPolyVekFromEntity(this.m_clVdDocument, vdh, false);
                // At least three points are required. With fewer, the deletion is skipped and bOK
                // stays false, which leads to the failure messages below.
                if (clPoly != null && clPoly.Count > 2)
                {
                    // The polygon is highlighted while the deletion runs and the output file is
                    // queried.
                    aldenor.VDRAW.CL_aldenorVDRAW.HighLightEntity(this.m_clVdDocument, vdh, true);
                    // After CheckClosed, an open outline is closed by setting Closed.
                    // DelTriangsInPolygon therefore always receives a closed polygon, and an open
                    // four-point line counts as a quadrilateral.
                    clPoly.CheckClosed();
                    if (!clPoly.Closed)
                        clPoly.Closed = true;
                    // DelTriangsInPolygon changes the loaded model. Its result decides whether the
                    // model is saved and whether the preview appears.
                    bOK = clDgm.DelTriangsInPolygon(clPoly);
                    // The error file is closed right after the deletion, before the save query.
                    clDgm.CloseErrorDatei(m_clDgmApp.m_csAktCmdName);

                    // The output file name is asked for only after a successful deletion. A cancel
                    // there leaves the model unsaved, but it can still be previewed below.
                    if (bOK)
                    {
                        // letzte Chance zum ändern der Darstellung
                        if (clDgm.QueryDateinameForOutput(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30950,
                                                       m_csAktEnvPath))
                        {
                            // SaveDgmToFile runs before UpdateKooBrkRnd.
                            clDgm.SaveDgmToFile();
                            clDgm.UpdateKooBrkRnd();
                        } //if
                    } //if
                    // The highlight is removed once the polygon has been processed.
                    aldenor.VDRAW.CL_aldenorVDRAW.HighLightEntity(this.m_clVdDocument, vdh, false);
                } //if

                // CloseErrorDatei is called again here for every picked polygon, including one
                // with too few points.
                clDgm.CloseErrorDatei(m_clDgmApp.m_csAktCmdName);
                // On failure, two prompt lines name the command and the error file.
                if(!bOK)
                {
                    this.m_clVdDocument.Prompt("\r\n"+ string.Format(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32433,
                                                   this.m_clDgmApp.m_csAktCmdName));
                    this.m_clVdDocument.Prompt(null);
                    // The error file line is indented by the length of the current command name
                    // held by the application.
                    this.m_clVdDocument.Prompt("\r\n"+ string.Format(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32434,
                                                           new string(' ',this.m_clDgmApp.m_csAktCmdName.Length),clDgm.FileName_Err));
                    this.m_clVdDocument.Prompt(null);
                } //if             

	            // With the debug flag set, the preview appears even when bOK is false.
	            if(bOK || m_clDgmApp.m_bALDENOR_DEBUG)
	            {
		            // zeige die 3D-Daten auf dem Bildschirm
                    m_clDgmApp.m_bShowMitBrk = clDgm.MitBruchkanten;
                    // Show flags for the changed model. Points and colour are off.
                    m_clDgmApp.m_bShowMitRnd = clDgm.MitAussenrand || clDgm.MitInnenrand;
                    m_clDgmApp.m_bShowMitPunkten = false;
                    m_clDgmApp.m_bShowMitFarbe = false;

                    // The preview shows the model after the deletion.
                    aldenor.DGM_VD.Frm_melbeVik_Show clDlg
                        = new aldenor.DGM_VD.Frm_melbeVik_Show(clDgm, false,false); 
                    // On OK the changed model is dropped into the drawing and drawn.
                    if (clDlg.ShowDialog() == DialogResult.OK)
		            {
                        clDgm.DropDgmInDwg();
                        clDgm.Draw();
		            } //if
	            } //if
            } //if
        } //DGM_CMD_DeleteTriangsInPoly
        /************************************************************/
#endregion DGM_DeleteTriangsInPoly


#region DGM_DeleteTriangsOutOfPoly
        public void DGM_CMD_DeleteTriangsOutOfPoly()
        {
            // Same log name as the in-polygon variant.
            string csLogfile = "melbeVik_DeloutofPoly";
            VectorDrawDgmLoader clDgm
                  = new VectorDrawDgmLoader(this.m_clDgmApp, this.m_clVdDocument);
            // vdh receives the picked polygon. If it stays null, the command ends after the cancel
            // message.
            vdHandle vdh = null;

	        // lade die ORG- und die Triangulations-Daten
            if(!clDgm.QueryAndLoad_FromDrawingOrFile(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30900,
                 m_csAktEnvPath,csLogfile,false,eSelectDGM.FromDrawingOrDg1))
                return;


            // Wähle das 2D-/3D-Polygon/Polylinie 
            bool bOK = false;
	        // Prompts for the boundary polygon with IDS_DGM_32117.
	        if((vdh=aldenor.VDRAW.CL_aldenorVDRAW.GetPolygon(this.m_clVdDocument, aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32117))==null)
	        {
                // Closes the error file even when no polygon was chosen.
                clDgm.CloseErrorDatei(m_clDgmApp.m_csAktCmdName);
                this.m_clVdDocument.Prompt("\r\n"+aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30203);
                this.m_clVdDocument.Prompt(null);
	        } //if
	        else
	        {
                // ausgewähltes Polygon (Objekt) in Geo-Objekt umwandeln
		        aldenor.GEO.PolyLine3D clPoly = aldenor.VDRAW.CL_aldenorVDRAW.GetPolyVekFromEntity(this.m_clVdDocument, vdh, false);
                // Needs more than two points so that a closed area can be formed. Otherwise bOK
                // stays false.
                if (clPoly != null && clPoly.Count > 2)
                {
                    // Highlights the outline while triangles outside it are removed.
                    aldenor.VDRAW.CL_aldenorVDRAW.HighLightEntity(this.m_clVdDocument, vdh, true);
                    // An outline that is still open after CheckClosed is closed by setting Closed.
                    clPoly.CheckClosed();
                    if (!clPoly.Closed)
                        clPoly.Closed = true;
                    // DelTriangsOutOfPolygon keeps the triangles inside the outline and removes
                    // the rest of the loaded model.
                    bOK = clDgm.DelTriangsOutOfPolygon(clPoly);
                    // The error file is closed before the output file query.
                    clDgm.CloseErrorDatei(m_clDgmApp.m_csAktCmdName);

                    // The save query appears only after a successful deletion.
                    if (bOK)
                    {
                        // letzte Chance zum ändern der Darstellung
                        if (clDgm.QueryDateinameForOutput(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30950,
                                                       m_csAktEnvPath))
                        {
                            // SaveDgmToFile is followed by UpdateKooBrkRnd, in the same order as
                            // in the in-polygon variant.
                            clDgm.SaveDgmToFile();
                            clDgm.UpdateKooBrkRnd();
                        } //if
                    } //if
                    // Removes the outline highlight.
                    aldenor.VDRAW.CL_aldenorVDRAW.HighLightEntity(this.m_clVdDocument, vdh, false);
                } //if

                // Closes the error file once more after the polygon was processed.
                clDgm.CloseErrorDatei(m_clDgmApp.m_csAktCmdName);
                // Failure messages name the command and the error file.
                if(!bOK)
                {
                    this.m_clVdDocument.Prompt("\r\n"+ string.Format(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32433,
                                                   this.m_clDgmApp.m_csAktCmdName));
                    this.m_clVdDocument.Prompt(null);
                    // The indentation equals the length of m_csAktCmdName.
                    this.m_clVdDocument.Prompt("\r\n"+ string.Format(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32434,
                                                           new string(' ',this.m_clDgmApp.m_csAktCmdName.Length),clDgm.FileName_Err));
                    this.m_clVdDocument.Prompt(null);
                } //if             

	            // The preview opens on success, or in debug mode also after a failure.
	            if(bOK || m_clDgmApp.m_bALDENOR_DEBUG)
	            {
		            // zeige die 3D-Daten auf dem Bildschirm
                    m_clDgmApp.m_bShowMitBrk = clDgm.MitBruchkanten;
                    // Boundaries count if either an outer or an inner boundary is present.
                    m_clDgmApp.m_bShowMitRnd = clDgm.MitAussenrand || clDgm.MitInnenrand;
                    m_clDgmApp.m_bShowMitPunkten = false;
                    m_clDgmApp.m_bShowMitFarbe = false;

                    // Preview of the clipped model.
                    aldenor.DGM_VD.Frm_melbeVik_Show clDlg
                        = new aldenor.DGM_VD.Frm_melbeVik_Show(clDgm, false,false); 
                    // Only OK puts the clipped model into the drawing.
                    if (clDlg.ShowDialog() == DialogResult.OK)
		            {
                        clDgm.DropDgmInDwg();
                        clDgm.Draw();
		            } //if
	            } //if
            } //if
        } //DGM_CMD_DeleteTriangsOutOfPoly
        /************************************************************/
#endregion DGM_DeleteTriangsOutOfPoly


#region DGM_InsertDgm2IntoDgm1
        /// <summary>
        /// <B>[DGM_InsertDgm2IntoDgm1] -</B> Verschneidet DGM-1 mit DGM-2
        /// </summary>
        public void DGM_CMD_InsertDgm2IntoDgm1()
        {
            // The log name for both loads of this merge.
            string csLogfile = "melbeVik_Verschneide";
            // Model 1 receives the result of the merge.
            VectorDrawDgmLoader clDgm1
                 = new VectorDrawDgmLoader(this.m_clDgmApp,this.m_clVdDocument);
            // Model 2 is inserted into model 1.
            VectorDrawDgmLoader clDgm2
                 = new VectorDrawDgmLoader(this.m_clDgmApp,this.m_clVdDocument);
            string csBaseName = "";

	        // lade DGM-1
            if(!clDgm1.QueryAndLoad_FromDrawingOrFile(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30902
                                                   ,m_csAktEnvPath,csLogfile,false,
                                                    eSelectDGM.FromDrawingOrDg1))
                return;

            // The base name of model 1 is stored before model 2 is loaded, for the message further
            // down.
            csBaseName = clDgm1.BaseName;
	        // lade DGM-2
            if(!clDgm2.QueryAndLoad_FromDrawingOrFile(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30902
                                                   ,m_csAktEnvPath,csLogfile,false,
                                                   eSelectDGM.FromDrawingOrDg1))
                return; 

	        // Model 2 must have an outer boundary. Without one the command returns without a
	        // message.
	        if(!clDgm2.MitAussenrand)
	        {
                // DGM 2 soll DGM 1 verschneiden muß mindestens
		        // einen Außenrand haben
		        return;
	        } //if
	        
            // The output file name for model 1 is asked for before the merge. A cancel ends the
            // command without merging.
            if(!clDgm1.QueryDateinameForOutput(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30951
                                                   ,m_csAktEnvPath))
                return;


            // PrintMessage on model 1 records the names of both models, first model 1, then model
            // 2.
            clDgm1.PrintMessage(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32145, csBaseName);
            // Model 2 is named by its own BaseName.
            clDgm1.PrintMessage(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32146, clDgm2.BaseName);

	        // bOK stays false if InsertDgm2 fails, and then the model is not saved.
	        bool	bOK;
	        // InsertDgm2 changes model 1 and leaves its result there.
	        bOK = clDgm1.InsertDgm2(clDgm2);
	        // The merged model is saved only if InsertDgm2 succeeded.
	        if(bOK)
		        clDgm1.SaveDgmToFile();

	        // This command closes the error file with csLogfile. Most other commands pass the
	        // current command name.
	        clDgm1.CloseErrorDatei(csLogfile);

	        // The preview appears on success, or in debug mode also after a failure.
	        if(bOK || m_clDgmApp.m_bALDENOR_DEBUG)
	        {
		        // zeige die Daten am Bildschirm
                m_clDgmApp.m_bShowMitBrk = clDgm1.MitBruchkanten;
                // The show flags are taken from model 1 after the merge.
                m_clDgmApp.m_bShowMitRnd = clDgm1.MitAussenrand || clDgm1.MitInnenrand;
                m_clDgmApp.m_bShowMitPunkten = false;
                m_clDgmApp.m_bShowMitFarbe = false;

                // Only model 1 is previewed and drawn.
                aldenor.DGM_VD.Frm_melbeVik_Show clDlg
                    = new aldenor.DGM_VD.Frm_melbeVik_Show(clDgm1, false,false); 
                // On OK the merged model 1 enters the drawing.
                if (clDlg.ShowDialog() == DialogResult.OK)
		        {
                    clDgm1.DropDgmInDwg();
                    clDgm1.Draw();
		        } //if
	        } //if
            /************************************************************/
        } //DGM_CMD_InsertDgm2IntoDgm1
#endregion DGM_InsertDgm2IntoDgm1

#region  DGM_InsertBreakLine
        /// <summary>
        /// <B>[DGM_InsertBrk,DGM_Zwang[E|L]] -</B> Fügt an der angegebenen Stelle 
        /// am Gelände eine Bruchkante ein bzw. zwingt das Gelände an diese Stelle</br>
        /// </summary>
        /// <param name="bInterpolierePunkte">
        /// true  - [DGM_InsertBrk] Fuegt eine Bruchkante am ausgewaehlte Profil ein. 
        /// false - [DGMZwang[E|L]] erzwingt das Gelaende an dieser Stelle (Linien oder Punkt-)
        ///</param>
        /// 
        public void DGM_CMD_InsertBrk(bool bInterpolierePunkte)
        {
            // Log name for the breakline insertion.
            string csLogfile = "melbeVik_InsertBrk";
            VectorDrawDgmLoader clDgm
                      = new VectorDrawDgmLoader(this.m_clDgmApp,this.m_clVdDocument);
            // vdh receives the picked line. If it stays null, only the cancel path runs.
            vdHandle vdh = null;


	        // lade die DGM-Daten und die Triangulationsdaten
            if(!clDgm.QueryAndLoad_FromDrawingOrFile(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30900,
                 m_csAktEnvPath,csLogfile,false,eSelectDGM.FromDrawingOrDg1))
                return;


            // Wähle eine 3D-Polylinie mit angeklickt wird 
	        bool bOK=false;
	        // Lets the user pick the line that becomes a breakline or a forcing line.
	        if((vdh=aldenor.VDRAW.CL_aldenorVDRAW.GetPolygon(this.m_clVdDocument, aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32117)) == null)
	        {
		        // Closes the error file when no line was picked.
		        clDgm.CloseErrorDatei(m_clDgmApp.m_csAktCmdName);
                this.m_clVdDocument.Prompt("\r\n"+aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30203);
                this.m_clVdDocument.Prompt(null);
	        } //if
	        else
	        {
                // ausgewähltes Polygon (Objekt) in Geo-Objekt umwandeln
                aldenor.GEO.PolyLine3D clPoly = aldenor.VDRAW.CL_aldenorVDRAW.GetPolyVekFromEntity(this.m_clVdDocument, vdh, false);
                // Two points are enough for a breakline. The delete commands need three.
                if (clPoly != null && clPoly.Count > 1)
                {
                    // Highlights the picked line during the insertion.
                    aldenor.VDRAW.CL_aldenorVDRAW.HighLightEntity(this.m_clVdDocument, vdh, true);
                    // clFehlerPoly is filled by InsertBrk through its out parameter.
                    aldenor.DGM.CL_melbeVik_POLYGON clFehlerPoly;
                    // bInterpolierePunkte is passed on unchanged: true inserts a breakline, false
                    // forces the terrain to the line or points.
                    bOK = clDgm.InsertBrk(clPoly,bInterpolierePunkte, out clFehlerPoly);
                    // The error file is closed before the save query.
                    clDgm.CloseErrorDatei(m_clDgmApp.m_csAktCmdName);

                    // The output file is asked for only after a successful insertion.
                    if (bOK)
                    {
                        // letzte Chance zum ändern der Darstellung
                        if (clDgm.QueryDateinameForOutput(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30950,
                                                       m_csAktEnvPath))
                        {
                            // SaveDgmToFile runs first, then UpdateKooBrkRnd.
                            clDgm.SaveDgmToFile();
                            clDgm.UpdateKooBrkRnd();
                        } //if
                    } //if
                    // Removes the highlight of the picked line.
                    aldenor.VDRAW.CL_aldenorVDRAW.HighLightEntity(this.m_clVdDocument, vdh, false);
                } //if

                // Closes the error file again for every picked line.
                clDgm.CloseErrorDatei(m_clDgmApp.m_csAktCmdName);
                // The failure report names the command and the error file.
                if(!bOK)
                {
                    this.m_clVdDocument.Prompt(string.Format("\r\n"+aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32433,
                                                   m_clDgmApp.m_csAktCmdName));
                    this.m_clVdDocument.Prompt(null);
                    // The error file line is indented by the length of the current command name.
                    this.m_clVdDocument.Prompt(string.Format("\r\n"+aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32434,
                                                           new string(' ',m_clDgmApp.m_csAktCmdName.Length),clDgm.FileName_Err));
                    this.m_clVdDocument.Prompt(null);
                } //if             

	            // With the debug flag set, the preview appears even after a failed insertion.
	            if(bOK || m_clDgmApp.m_bALDENOR_DEBUG)
	            {
		            // zeige die 3D-Daten auf dem Bildschirm
                    m_clDgmApp.m_bShowMitBrk = clDgm.MitBruchkanten;
                    // Boundary flag from outer or inner boundary.
                    m_clDgmApp.m_bShowMitRnd = clDgm.MitAussenrand || clDgm.MitInnenrand;
                    m_clDgmApp.m_bShowMitPunkten = false;
                    m_clDgmApp.m_bShowMitFarbe = false;

                    // Preview of the model with the new breakline.
                    aldenor.DGM_VD.Frm_melbeVik_Show clDlg
                        = new aldenor.DGM_VD.Frm_melbeVik_Show(clDgm, false,false); 
                    // DropDgmInDwg and Draw run only after OK.
                    if (clDlg.ShowDialog() == DialogResult.OK)
		            {
                        clDgm.DropDgmInDwg();
                        clDgm.Draw();
		            } //if
	            } //if
            } //if
        } //DGM_CMD_InsertBrk
        /************************************************************/

#endregion  DGM_InsertBreakLine

        /// <summary>
        /// <B>[melbeVik_Edit] -</B> öffnet die DGM-Datei zur Bearbeitung
        /// </summary>
        public void CMD_melbeVik_Edit()
        {
            // The edit command needs only one model, from the drawing or a DG1 file.
            VectorDrawDgmLoader clDgm
                = new VectorDrawDgmLoader(m_clDgmApp, m_clVdDocument);

            // Passes an empty title and an empty environment path. The log name is the current
            // command name of the application.
            if (!clDgm.QueryAndLoad_FromDrawingOrFile("", "",
                m_clDgmApp.m_csAktCmdName, false, eSelectDGM.FromDrawingOrDg1))
            {
                // If loading fails, the cancel message is printed and the editor does not open.
                m_clVdDocument.Prompt(string.Format("\r\n{0}"
                               , aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30203));
                m_clVdDocument.Prompt(null);
                return;
            }
            // Edit opens the loaded model for editing.
            clDgm.Edit();
        } //CMD_melbeVik_Edit

        /// <summary>
        /// <B>[melbeVik_ContourLines] -</B> Höhenlinien aufgrund der aktuellen ORG-Datei berechnen
        /// </summary>
        public void CMD_melbeVik_ContourLines()
        {
            // ds holds both the layer query result and the repeat answer of the message box.
            DialogResult ds = DialogResult.OK;
            // A single loader serves all contour runs of this call.
            VectorDrawDgmLoader clDgm 
                  = new aldenor.DGM_VD.VectorDrawDgmLoader(this.m_clDgmApp, this.m_clVdDocument);

            // Log name for the contour command.
            string csLogfile = "melbeVik_Isolinien"; 
            // Loads the model once. Every pass of the loop below reuses it.
            if (!clDgm.QueryAndLoad_FromDrawingOrFile(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30902,
                       m_csAktEnvPath,csLogfile, false,eSelectDGM.FromDrawingOrDg1))
                return;

            
            // The dialog is created once, outside the loop, so each repeat shows the same form
            // instance with the values last entered.
            Frm_melbeVik_Isolinien clDlg = new Frm_melbeVik_Isolinien(clDgm, 
                                                                  E_melbeVik_DlgColor.ShowBoth);
            // Each pass asks for settings, clears the layer if confirmed, creates the contour
            // lines and asks whether to continue.
            do
            {
                // Cancelling the settings dialog ends the command.
                if (clDlg.ShowDialog() != DialogResult.OK) 
                    return;

                // Dlg_DelIsoLayer asks about existing contour layer contents. Only Cancel ends the
                // command, and other answers go on to the calculation.
                ds = clDgm.Dlg_DelIsoLayer();
                if (ds == DialogResult.Cancel)
                    return;
                // The contour lines are created with the settings last confirmed in the dialog.
                clDgm.CreateContourLines();

                // weitere Profile erstellen?
                ds = MessageBox.Show(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32460,
                                      aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30102,
                                      MessageBoxButtons.YesNo);
            } while (ds == DialogResult.Yes);

        }   // CMD_melbeVik_ContourLines()	
        /**********************************************************/

        /// <summary>
        /// <B>[melbeVik_ContourLinesDG3] -</b> Isolinien aufgrund eine DG3-Datei berechnen
        /// </summary>
        public void CMD_melbeVik_ContourLinesDG3()
        {
            // This command loads DG3 data instead of a plain model.
            VectorDrawDgmLoader clDgm
                  = new aldenor.DGM_VD.VectorDrawDgmLoader(m_clDgmApp, m_clVdDocument);

            // The command name is set before the load, because QueryAndLoad_DG3 receives it as its
            // log name.
            m_clDgmApp.m_csAktCmdName = "melbeVik_IsoMassen";
            // Both trailing booleans are false, the same as in the DG3 area command.
            if (!clDgm.QueryAndLoad_DG3(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30900, m_csAktEnvPath,
                                     m_clDgmApp.m_csAktCmdName, false, false)) 
                return;
            // The height differences are set only for DG3 data with attributes. Otherwise the
            // contour action runs without that step.
            if (clDgm.IsDG3 && clDgm.MitAttributen)
                clDgm.SetDeltaHoehe_DG3();  // delta_Hoehe lesen
            // One action computes both the contour lines and the mass balance.
            clDgm.Action_ContourLinesMassenBilanz();
        }   // CMD_melbeVik_ContourLinesDG3()	
        /**********************************************************/


   
        /// <summary>
        /// <B>[melbeVik_Durchdringungslinien] -</B> Durchdringung zweier Geländemodelle berechnen
        /// </summary>
        public void CMD_melbeVik_Durchdringungslinie()
        {
            // Both loaders share the application object and the document.
            VectorDrawDgmLoader clDgm1
                  = new aldenor.DGM_VD.VectorDrawDgmLoader(m_clDgmApp, m_clVdDocument);
            VectorDrawDgmLoader clDgm2
                  = new aldenor.DGM_VD.VectorDrawDgmLoader(m_clDgmApp, m_clVdDocument);

            // The command name is set first. It is used in the titles and as the log name of both
            // loads.
            m_clDgmApp.m_csAktCmdName= "melbeVik_DLinien";
            // The title is formatted with the command name and an ordinal, "1. " here and "2. "
            // for the second model.
            string csTitle = String.Format(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30911, 
                                           m_clDgmApp.m_csAktCmdName,"1. ");
            // A cancel in the first model selection ends the command before the second selection.
            if (!clDgm1.QueryAndLoad_FromDrawingOrFile(csTitle, m_csAktEnvPath, m_clDgmApp.m_csAktCmdName,
                                                  false,eSelectDGM.FromDrawingOrDg1))
                return;

            // The same format as the first title, now for the second model.
            csTitle = String.Format(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30911, 
                                           m_clDgmApp.m_csAktCmdName, "2. ");
            // A cancel in the second selection ends the command without a result.
            if (!clDgm2.QueryAndLoad_FromDrawingOrFile(csTitle, m_csAktEnvPath, m_clDgmApp.m_csAktCmdName, false,
                                                  eSelectDGM.FromDrawingOrDg1)) 
                return;

            // SetToSameUcs must run before the intersection, because model 2 is aligned to model
            // 1.
            clDgm2.SetToSameUcs(clDgm1);
            // Model 1 computes the intersection lines with model 2.
            clDgm1.Action_Durchdringungslinien(clDgm2);
        } //CMD_melbeVik_Durchdringung
        /************************************************************/


    
#region melbeVik_InterpolSchnitt
        /// <summary>
        /// <B>[melbeVik_Intpol_Polyline] -</B> interpoliert Höhen in Schnitt(poly)linien
        ///  auf Basis eines gewählten DGMs
        /// </summary>
        public void CMD_melbeVik_Intpol_Polyline()
        {
            // A single loader, the model it loads and the dialog parameters serve every polyline
            // picked in the loop.
            VectorDrawDgmLoader clDgm
                  = new aldenor.DGM_VD.VectorDrawDgmLoader(m_clDgmApp, m_clVdDocument);
            // Log name of this interpolation.
            string csLogfile = "melbeVik_Intpol_Polyline";
            // vdh holds the currently picked polyline. A null handle ends the loop.
            vdHandle vdh = null;

            // The model is loaded once before the loop starts.
            if (!clDgm.QueryAndLoad_FromDrawingOrFile(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30900,
                             m_csAktEnvPath,csLogfile, false,eSelectDGM.FromDrawingOrDg1)) 
                return;


            // The dialog gets the height range of the loaded model and the persistent parameters
            // from earlier calls.
            aldenor.DGM.FRM_melbeVik_InterpolPolygon clDlg
                       = new aldenor.DGM.FRM_melbeVik_InterpolPolygon(m_clDgmApp, clDgm.Z_min, clDgm.Z_max,
                                                m_clParamInterpolPoly);
            // A cancel ends the command before any polyline is picked.
            DialogResult ds = clDlg.ShowDialog();
            if (ds != DialogResult.OK) 
                return;

            // The parameters are copied back only on OK, so they become the defaults of the next
            // call.
            m_clParamInterpolPoly = clDlg.InterpolationsParameter;

            // bDelPoly records whether the picked entity was deleted. In that case its highlight
            // is not removed again.
            bool bDelPoly = false;
            // bOK carries the success of the extension and interpolation steps through each pass.
            bool bOK = false;
            // The loop ends only through the break below, when no polyline is picked.
            while (true)
            {
                // A null pick closes the error file, prints the cancel message and leaves the
                // loop.
                if ((vdh = aldenor.VDRAW.CL_aldenorVDRAW.GetPolygon(m_clVdDocument,aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32117)) == null)
                {
                    clDgm.CloseErrorDatei(m_clDgmApp.m_csAktCmdName);
                    this.m_clVdDocument.Prompt("\r\n" + aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30203);
                    this.m_clVdDocument.Prompt(null);
                    break;
                }

                // ausgewähltes Polygon (Objekt) in Geo-Objekt umwandeln
                aldenor.GEO.PolyLine3D clPoly = aldenor.VDRAW.CL_aldenorVDRAW.GetPolyVekFromEntity(this.m_clVdDocument, vdh, false);

                // A pick with fewer than two points is skipped, and the loop asks again.
                if (clPoly == null || clPoly.Count < 2)
                    continue;

                // Wraps the points in a profile polyline that stores an original and an
                // interpolated height for each point.
                aldenor.GEO.CL_aldenorProfilePoly clSpurGrid = new aldenor.GEO.CL_aldenorProfilePoly(clPoly);
                // Reset for each pick, so the state of an earlier pick cannot carry over.
                bDelPoly = false;

                // The polyline stays highlighted until it is deleted or the pass ends.
                aldenor.VDRAW.CL_aldenorVDRAW.HighLightEntity(this.m_clVdDocument, vdh, true);

                // In fill mode, Extend adds points every m_dStep along the line. If that fails, a
                // message is printed and the next pick follows.
                if (m_clParamInterpolPoly.m_eExtendPoints == eExtendProfilePoly.Auffuellen)
                {
                    // Extend receives the step width and true.
                    if (!clSpurGrid.Extend(m_clParamInterpolPoly.m_dStep, true))
                    {
                        // The failure message uses IDS_DGM_32433 without format arguments.
                        this.m_clVdDocument.Prompt("\r\n" + aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32433);
                        this.m_clVdDocument.Prompt(null);
                        continue;
                    }
                }

                // Start time for the two duration outputs below.
                DateTime clStart = DateTime.Now;
                // bOK starts as true, so the interpolation also runs when no extension of the cut
                // line is requested.
                bOK = true;
                // soll die Schnittspur erweitert werden?
                if (m_clParamInterpolPoly.m_eExtendPoints == eExtendProfilePoly.Extend)
                {
                    // Announces the extension of the cut line.
                    this.m_clVdDocument.Prompt("\r\n" + aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32344);
                    this.m_clVdDocument.Prompt(null);
                    // SchnittspurErweitern is called with false, as in the profile command.
                    bOK = clDgm.SchnittspurErweitern(clSpurGrid, false);
                } //if
                // The first duration covers the extension only.
                TimeSpan clDauer = DateTime.Now - clStart;
                // Printed in milliseconds, for example "Dauer: 153.2".
                this.m_clVdDocument.Prompt("\r\nDauer: " + clDauer.TotalMilliseconds.ToString());
                this.m_clVdDocument.Prompt(null);

                // Heights are interpolated only if the extension step succeeded or was not needed.
                if (bOK)
                {
                    // Interpoliere Höhen   
                    if (m_clParamInterpolPoly.m_eInterpolieren == eInterpolieren.EigenesGelaende_Aufdoppeln
                     || m_clParamInterpolPoly.m_eInterpolieren == eInterpolieren.EigenesGelaende_Abtragen)
                    {
                        // vorher original Hoehen in Interpol-Z's intern speichern
                        // (geht so besser ohne Änderungen an CL_aldenorProfilePoly
                        clSpurGrid.SetIntpolAsZ();
                        // Runs right after SetIntpolAsZ and before SchnittspurInterpolieren.
                        clSpurGrid.IntpolExtentsOrgZ();
                    }
                    // Points that cannot be interpolated get m_dZundef as their height.
                    bOK = clDgm.SchnittspurInterpolieren(clSpurGrid, m_clParamInterpolPoly.m_dZundef);
                } //if
                // Measured from the same clStart, so this second value includes the extension
                // time.
                TimeSpan clDauerZwischen = DateTime.Now - clStart;
                // Printed in milliseconds like the first value.
                this.m_clVdDocument.Prompt("\r\nDauer: " + clDauerZwischen.TotalMilliseconds.ToString());
                this.m_clVdDocument.Prompt(null);

                // The original polyline is deleted after a successful interpolation only when the
                // dialog asked for it.
                m_clParamInterpolPoly.m_bDeleteOrgPoly = clDlg.InterpolationsParameter.m_bDeleteOrgPoly;
                // New heights are written and a polyline is drawn only after a successful
                // interpolation.
                if (bOK)
                {
                    // doppeln der eigenen Höhen
                    switch (m_clParamInterpolPoly.m_eInterpolieren)
                    {
                        // Aufdoppeln adds the scaled value to the original height. With Z = 100.0,
                        // m_dZinterpoliert = 2.0 and m_dScale = 0.5 the result is 101.0.
                        case eInterpolieren.EigenesGelaende_Aufdoppeln:
                            // Runs over every point of the cut line and overwrites
                            // m_dZinterpoliert.
                            for (int i = 0; i< clSpurGrid.Count; i++)
                                clSpurGrid[i].m_dZinterpoliert = clSpurGrid[i].m_clPoint.Z +
                                                                 clSpurGrid[i].m_dZinterpoliert * m_clParamInterpolPoly.m_dScale;
                            break;
                        // Abtragen subtracts instead. The same numbers give 100.0 − 2.0 × 0.5 =
                        // 99.0.
                        case eInterpolieren.EigenesGelaende_Abtragen:
                            // Same loop as above, with the sign reversed.
                            for (int i = 0; i < clSpurGrid.Count; i++)
                                clSpurGrid[i].m_dZinterpoliert = clSpurGrid[i].m_clPoint.Z -
                                                                    clSpurGrid[i].m_dZinterpoliert * 
                                                                    m_clParamInterpolPoly.m_dScale;
                            break;
                        // Every other interpolation mode keeps the heights from
                        // SchnittspurInterpolieren unchanged.
                        default:
                            break;
                    }

                    // erzeuge LINE_-Layer und -Farbe
                    string csLayer;
                    // nColor receives the colour of the picked entity.
                    int nColor;
                    // Layer and colour are read from the picked entity, so the new polyline gets
                    // the same layer and colour.
                    aldenor.VDRAW.CL_aldenorVDRAW.GetLayerAndColor(m_clVdDocument, vdh, out csLayer,
                                                              out nColor);

                    // Draws the interpolated cut line as a new 3D polyline on that layer and in
                    // that colour.
                    aldenor.VDRAW.CL_aldenorVDRAW.CreatePolyline3D(m_clVdDocument, clSpurGrid, false, csLayer, nColor, null);

                    // lösche die selektierte Polylinie
                    if (m_clParamInterpolPoly.m_bDeleteOrgPoly)
                    {
                        // The original polyline is deleted, and bDelPoly then keeps the highlight
                        // reset from touching the deleted entity.
                        aldenor.VDRAW.CL_aldenorVDRAW.DeleteEntity(m_clVdDocument, vdh);
                        bDelPoly = true;
                    } //if
                } //if
                // If the entity still exists, its highlight is removed before the next pick.
                if (!bDelPoly)
                    aldenor.VDRAW.CL_aldenorVDRAW.HighLightEntity(this.m_clVdDocument, vdh, false);
            } //while
        } //DGM_CMD_InterpolPolyline
#endregion melbeVik_InterpolSchnitt

#region  melbeVik_RasterDefineGrid
        /// <summary>
        /// Merkt sich das Ergebnis des Raster-Definitionsdialoges beim Schließen
        /// </summary>
        internal void DefineGridDialog_Closed(object sender, System.EventArgs e)
        {
            // Stores the result before clearing the field. Clearing the field ends the DoEvents
            // loop in the grid commands, which then read m_DefineGridDialogResult.
            m_DefineGridDialogResult = m_DlgDefineGrid.DialogResult;
            // Setting the field to null is the only way the waiting loops of the two grid commands
            // end.
            m_DlgDefineGrid = null;
        } // DefineGridDialog_Closed



        /// <summary>
        /// <B>[melbeVik_Raster] -</B> Raster für das Raster-Basis-DGM festlegen 
        /// (um sich den Zeichnungsnullpunkt parken zu lassen)
        /// </summary>
        /// <param name="clParentForm">Das Parent-Formular für das Raster-Definitionformular</param>
        public void CMD_melbeVik_CreateGrid(Form clParentForm)
        {
            // A fresh loader for the model on which the grid is based.
            VectorDrawDgmLoader clDgm
                  = new VectorDrawDgmLoader(m_clDgmApp, m_clVdDocument);
            // The grid net object. Its corners are filled from the model's extent below.
            aldenorGridNet clGrid = new aldenorGridNet();

            // Loads the model file. A cancel ends the command.
            if (!clDgm.QueryAndLoad(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30900, m_csAktEnvPath, m_clDgmApp.m_csAktCmdName, false, true))
                return;

            // LoadKomplett(false) must succeed before the grid can be built from the model's
            // extent.
            if (!clDgm.LoadKomplett(false))
                return;

            // Cells without a height get Z_min as their null value.
            clGrid.NullValue  = clDgm.Z_min;
            // The grid spans the model's bounding box. With R 1000 to 1200 and H 500 to 650, the
            // bottom-left corner is (1000, 500) and the top-right corner is (1200, 650).
            clGrid.Point_BottomLeft.X = clDgm.R_min;
            clGrid.Point_BottomLeft.Y = clDgm.H_min;
            clGrid.Point_TopRight.X   = clDgm.R_max;
            clGrid.Point_TopRight.Y   = clDgm.H_max;
            // ElementeErmitteln runs after all four corner values are set.
            clGrid.ElementeErmitteln();

            // Passes true, true, true. The coloured grid command passes true, false, true.
            m_DlgDefineGrid = new aldenor.DGM_VD.Frm_melbeVik_DefineRaster(clDgm, clGrid
                                               ,true,true,true);				
            // The Closed handler is attached before Show, so closing the dialog always reaches
            // DefineGridDialog_Closed.
            m_DlgDefineGrid.Closed += new System.EventHandler(DefineGridDialog_Closed);
            // Shown modeless with a parent form, so the command itself has to wait for the dialog
            // to close.
            m_DlgDefineGrid.Show(clParentForm);

            // warten bis das Formular aufgespielt wird
            while (m_DlgDefineGrid != null)
            {
                // Processes window messages so the dialog can be used. The loop ends when the
                // Closed handler sets m_DlgDefineGrid to null.
                System.Windows.Forms.Application.DoEvents();
            }

            // The grid is drawn only if the dialog closed with OK.
            if(m_DefineGridDialogResult == DialogResult.OK)
            {
                // Dlg_DelGridLayer asks about the existing grid layer. Only OK leads to drawing.
                DialogResult ds = clDgm.Dlg_DelGridLayer();
                if(ds==DialogResult.OK)
                    clDgm.DrawGridNet(clGrid);
            }
        } //CMD_melbeVik_CreateGrid  
        /**********************************************************/
#endregion  melbeVik_RasterDefineGrid

#region  melbeVik_RasterColored
        /// <summary>
        /// <B>[melbeVik_Raster_Colored] -</B> Rasterzellen nach der Höhe farblich 
        /// unterschiedlich darstellen (die hohen Farbwerte sind rötlich,<BR/> 
        /// die tiefen eher bläulich) 
        /// </summary>
        public void CMD_melbeVik_CreateColoredGrid(Form clParentForm)
        {
            // Same start as CMD_melbeVik_CreateGrid: load the model and take its extent.
            VectorDrawDgmLoader clDgm
                  = new VectorDrawDgmLoader(m_clDgmApp, m_clVdDocument);
            // Grid net filled from the model's extent.
            aldenorGridNet clGrid = new aldenorGridNet();

            // Loading the model file can be cancelled here.
            if (!clDgm.QueryAndLoad(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30900, m_csAktEnvPath, m_clDgmApp.m_csAktCmdName, false, true))
                return;

            // The full model load must succeed before any cell height can be interpolated.
            if (!clDgm.LoadKomplett(false))
                return;

            // Z_min is both the null value of the grid and the lower value passed to FillGridNet.
            clGrid.NullValue = clDgm.Z_min;
            clGrid.Point_BottomLeft.X = clDgm.R_min;
            clGrid.Point_BottomLeft.Y = clDgm.H_min;
            clGrid.Point_TopRight.X = clDgm.R_max;
            clGrid.Point_TopRight.Y = clDgm.H_max;
            // Derives the grid elements after all four corner values are set.
            clGrid.ElementeErmitteln();

            // The middle boolean is false here, unlike in the plain grid command.
            m_DlgDefineGrid = new aldenor.DGM_VD.Frm_melbeVik_DefineRaster(clDgm, clGrid
                                               , true, false, true);
            // Uses the same Closed handler and result field as the plain grid command.
            m_DlgDefineGrid.Closed += new System.EventHandler(DefineGridDialog_Closed);
            // Modeless display, followed by the same message loop as in the plain grid command.
            m_DlgDefineGrid.Show(clParentForm);

            // warten bis das Formular aufgespielt wird
            while (m_DlgDefineGrid != null)
            {
                // Keeps the dialog responsive until its Closed handler clears the field.
                System.Windows.Forms.Application.DoEvents();
            }

            // Cell colours are computed only after OK.
            if (m_DefineGridDialogResult == DialogResult.OK)
            {
                // The layer query must return OK before the cells are computed.
                DialogResult ds = clDgm.Dlg_DelGridLayer();
                if (ds == DialogResult.OK)
                {
                    // Passed to FillGridNet as its status argument.
                    bool bStatus = true;
                    // One height per cell, indexed [iX, iY]. A grid of 4 columns and 3 rows gives
                    // 12 values.
                    double[,] dCellVal = new double[clGrid.Count_RX, clGrid.Count_HY];
                    // A single Point3D is reused for every cell centre.
                    Point3D MidPt = new Point3D();
                    // iDGMindex starts at −1 and is passed by ref from cell to cell, so each call
                    // receives the index the previous call left behind.
                    int iDGMindex = -1;
                    // Rows are the outer loop and columns the inner loop. The array index order
                    // [iX, iY] does not depend on this.
                    for (int iY = 0; iY < clGrid.Count_HY; iY++)
                    {
                        for (int iX = 0; iX < clGrid.Count_RX; iX++)
                        {
                            // Puts the centre of cell (iX, iY) into MidPt.
                            clGrid.MidPoint(MidPt, iX, iY);
                            // If the height cannot be interpolated, for example outside the model,
                            // the cell takes NullValue, which is Z_min.
                            if (!clDgm.InterpolPktHoehe(MidPt, ref iDGMindex))
                                MidPt.Z = clGrid.NullValue;
                            // Stores the height of this cell.
                            dCellVal[iX, iY] = MidPt.Z;
                        }
                    }

                    // Colours the cells from Z_min upward with the first colour scale of the
                    // application, the value 100 and the raster layer of the loader.
                    clDgm.FillGridNet(clGrid, dCellVal, clDgm.Z_min, clDgm.Application.ColorScales[0],
                           100, bStatus, clDgm.LayerRas);
                }
            }
        } //DGM_RasterColored
        /**********************************************************/
#endregion  DGM_RasterColored


#region  melbeVik_Geostatistik
        /// <summary>
        /// Merkt sich das Ergebnis des Geostatistik-Dialoges beim Schließen
        /// </summary>
        internal void GeoStatDialog_Closed(object sender, System.EventArgs e)
        {
            // Same pattern as DefineGridDialog_Closed: store the result first, then clear the
            // field that ends the waiting loop.
            m_GeoStatDialogResult = m_DlgGeoStat.DialogResult;
            // Clearing the field ends the DoEvents loop in CMD_melbeVik_Geostatistik.
            m_DlgGeoStat = null;
        } // GeoStatDialog_Closed



        /// <summary>
        /// <B>[melbeVik_Geostatistik] -</B> öffnet das Dialogfenster für die Berechnung
        /// der Geostatistik (interpolieren von unbekannten Punkten)
        /// </summary>
        /// <param name="clParentForm">Das Parent-Formular für das geostatistische Definitionformular</param>
        public void CMD_melbeVik_Geostatistik(Form clParentForm)
        {
            // The dialog gets the application object and the document.
            m_DlgGeoStat = new aldenor.DGM_VD.FRM_VD_melbeVik_GeoStat(m_clDgmApp, m_clVdDocument);
            // The handler is attached before Show, so the close is always recorded.
            m_DlgGeoStat.Closed += new System.EventHandler(GeoStatDialog_Closed);
            // Modeless display with a parent form.
            m_DlgGeoStat.Show(clParentForm);

            // warten bis das Formular aufgespielt wird
            while (m_DlgGeoStat != null)
            {
                // Keeps processing messages until the Closed handler sets m_DlgGeoStat to null.
                // The command does nothing with the stored result afterwards.
                System.Windows.Forms.Application.DoEvents();
            }
        } //CMD_melbeVik_Geostatistik
#endregion  melbeVik_Geostatistik



#region DGM_Volumen
        /// <summary>
        /// <B>[melbeVik_Volumen] -</B> berechnet das Volumen für das gewählte DGM
        /// </summary>
        public void CMD_melbeVik_Volumen()
        {
            // A fresh loader for the volume calculation.
            VectorDrawDgmLoader clDgm
                 = new VectorDrawDgmLoader(this.m_clDgmApp, this.m_clVdDocument);
            // Both values start at 0.0.
            double dVolumen=0.0,dRefHoehe=0.0;

            // The command name is set before the load, because it is passed as the log name.
            m_clDgmApp.m_csAktCmdName = "melbeVik_Volumen";
            // Only a successfully loaded model leads to the volume dialog.
            if(clDgm.QueryAndLoad_FromDrawingOrFile(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30900,
                                  m_csAktEnvPath,
                                  m_clDgmApp.m_csAktCmdName,false,
                                  eSelectDGM.FromDrawingOrDg1)
              )
                   {
                       // The volume dialog gets the loader.
                       aldenor.DGM.Frm_melbeVik_Volumen clDlg
                           = new aldenor.DGM.Frm_melbeVik_Volumen(clDgm);
                       // Only OK leads to a calculation.
                       DialogResult ds=clDlg.ShowDialog();      

                       if(ds==DialogResult.OK)
                       {
                           // The reference height comes from the dialog and is passed to Volumen.
                           dRefHoehe = clDlg.ReferenzHoehe;
                           // Volumen computes the volume relative to the reference height.
                           dVolumen = clDgm.Volumen(dRefHoehe);
                           // The first message receives the line break, the model's base name and
                           // the reference height.
                           this.m_clVdDocument.Prompt(String.Format(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32378
                                                          ,"\r\n",clDgm.BaseName,dRefHoehe));
                           this.m_clVdDocument.Prompt(null);
                           // The second message receives the line break and the volume.
                           this.m_clVdDocument.Prompt(String.Format(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32379
                                                          ,"\r\n",dVolumen));
                           this.m_clVdDocument.Prompt(null);
                       } //if
                   }  //if
        }  // CMD_melbeVik_Volumen
        /**********************************************************/
#endregion DGM_Volumen



#region DGM_Flaechen
        /// <summary>
        /// <B>[melbeVik_Flaechen] -</B> berechnet die Grundfläche für das gewählte DGM
        /// bzw. DG3 DGM
        /// </summary>
        public void CMD_melbeVik_Flaechen()
        {
            // A fresh loader for the area calculation.
            VectorDrawDgmLoader clDgm
                 = new VectorDrawDgmLoader(this.m_clDgmApp, this.m_clVdDocument);
            // dGesamt and dOberfl are filled by Flaechen through out parameters.
            double dGesamt;
            double dOberfl;

            // The command name contains the umlaut "ä". It is passed as the log name.
            m_clDgmApp.m_csAktCmdName = "melbeVik_Flächen";
            // The areas are computed only if a model was loaded.
            if(clDgm.QueryAndLoad_FromDrawingOrFile(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30900,
                                  m_csAktEnvPath,
                                  m_clDgmApp.m_csAktCmdName,false,
                                  eSelectDGM.FromDrawingOrDg1)
              )
            {
                // Flaechen returns two values, printed on two separate lines.
                clDgm.Flaechen(out dGesamt, out dOberfl);
                // The heading line names the model by its base name.
                this.m_clVdDocument.Prompt(string.Format(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32380
                                               ,"\r\n",clDgm.BaseName));
                this.m_clVdDocument.Prompt(null);
                // Prints dGesamt with IDS_DGM_32381.
                this.m_clVdDocument.Prompt(String.Format(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32381
                                               ,"\r\n",dGesamt));
                this.m_clVdDocument.Prompt(null);
                // Prints dOberfl with IDS_DGM_32382.
                this.m_clVdDocument.Prompt(String.Format(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32382
                                               ,"\r\n",dOberfl));
                this.m_clVdDocument.Prompt(null);
            } //if
        }  // CMD_melbeVik_Flaechen
        /**********************************************************/        

#endregion DGM_Flaechen

        
        #region Grundflaeche_DG3
        /// <summary>
        /// <B>[melbeVik_GrundflaecheDG3] -</B> berechnet die Grundfläche für das gewählte DG3-DGM
        /// </summary>
        public void CMD_melbeVik_GrundflaecheDG3()
        {
            // The DG3 area command uses QueryAndLoad_DG3 instead of the drawing-or-file load.
            VectorDrawDgmLoader clDgm
                 = new VectorDrawDgmLoader(this.m_clDgmApp, this.m_clVdDocument);
            // The four area values start at 0.0 and are set again just before the call.
            double csAuftragsfl=0.0,csAbtrag=0.0,csProjAuftrag = 0.0,csProjAbtrag = 0.0,
                   dGesamt,dOberfl;

            // The command name is set before the DG3 load, because it is passed as the log name.
            m_clDgmApp.m_csAktCmdName = "melbeVik_GrundflaecheDG3";
            // The areas are computed only if the DG3 load succeeded.
            if(clDgm.QueryAndLoad_DG3(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30900,m_csAktEnvPath,
                 m_clDgmApp.m_csAktCmdName,false,false))
            {
                // DG3 data with attributes leads to the mass difference. Any other model falls
                // back to the plain area output in the else branch.
                if(clDgm.IsDG3 && clDgm.MitAttributen)
                {
                    // The four mass values are received as out parameters and are not printed.
                    double csAuftrMass = 0.0, csAbtrgMass = 0.0, csProxAufMas = 0.0, csProxAbrMas = 0.0;
                    csAuftragsfl=0.0;
                    csAbtrag=0.0;
                    csProjAuftrag=0.0;
                    csProjAbtrag=0.0;
                    // Massendifferenz fills eight values. Only the four area values reach the
                    // prompt.
                    clDgm.Massendifferenz(out csAuftragsfl,out csAbtrag,out csProjAuftrag,out csProjAbtrag, 
                                          out csAuftrMass, out csAbtrgMass, out csProxAufMas, out csProxAbrMas);
                    // The first line prints the fill and cut areas.
                    this.m_clVdDocument.Prompt(string.Format("\r\n"+aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32282
                                                      ,csAuftragsfl,csAbtrag));
                    this.m_clVdDocument.Prompt(null);
                    // The third argument is the sum of both projected areas, so 120.5 and 80.0
                    // print a total of 200.5.
                    this.m_clVdDocument.Prompt(string.Format("\r\n"+
                        aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32284,csProjAuftrag,csProjAbtrag,
                        csProjAuftrag+csProjAbtrag));
                    this.m_clVdDocument.Prompt(null);
                } //if
                else
                {
                    // Without attributes, the same area output as CMD_melbeVik_Flaechen is used.
                    clDgm.Flaechen(out dGesamt, out dOberfl);
                    // The heading line with the base name.
                    this.m_clVdDocument.Prompt(string.Format(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32380
                                                   ,"\r\n",clDgm.BaseName));
                    this.m_clVdDocument.Prompt(null);
                    // Only dGesamt is printed here. dOberfl is computed but not shown.
                    this.m_clVdDocument.Prompt(String.Format(
                        aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32381
                                                   ,"\r\n",dGesamt));
                    this.m_clVdDocument.Prompt(null);
                } //else
           } //if
        }  // CMD_melbeVik_GrundflaecheDG3
        #endregion Grundflaeche_DG3
        /**********************************************************/        

#region DGM_Massenberechnung
        /// <summary>
        /// <B>[melbeVik_Massenberechnung] -</B>
        /// berechnet die Differenz zweier Geländemodelle, so dass z. B. die Menge
        /// Boden ermittelt werden kann, die für das Planum auszuheben und wegzutransportieren
        /// ist.
        /// Wird bSelectPoly auf false gesetzt, dann kann z. B. auch die Differenz zweier DGM 
        /// in der Fläche dargestellt werden. 
        /// </summary>
        /// <param name="bSelectPoly">
        /// Polyfeld soll selektiert werden
        /// </param>
        public void CMD_melbeVik_Massenberechnung(bool bSelectPoly)
        {
            // Model 1 is the model that is subtracted.
            VectorDrawDgmLoader clDgm1
                  = new VectorDrawDgmLoader(m_clDgmApp, m_clVdDocument);
            // Model 2 is compared against model 1.
            VectorDrawDgmLoader clDgm2
                  = new VectorDrawDgmLoader(m_clDgmApp, m_clVdDocument);
            // Log name for both loads.
            string csLogfile = "melbeVik_Massen";
            // The polygon handle stays null when bSelectPoly is false.
            vdHandle idVdPoly = null;
            // clPoly stays null when no polygon is selected, and it is passed to
            // Action_Massenberechnung as null.
            aldenor.GEO.PolyLine3D clPoly = null;

	        // lade das zu subtrahierende DGM1
            if(!clDgm1.QueryAndLoad_FromDrawingOrFile(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30912,
                 m_csAktEnvPath,csLogfile,false,eSelectDGM.FromDrawingOrDg1))
                return;

	        // lade das DGM-2
            if(!clDgm2.QueryAndLoad_FromDrawingOrFile(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30913,
                 m_csAktEnvPath,csLogfile,false,eSelectDGM.FromDrawingOrDg1))
                return;

            // The boundary polygon is asked for only when bSelectPoly is true.
            if(bSelectPoly)
            {
	            // Polygon auswählen
                if((idVdPoly=aldenor.VDRAW.CL_aldenorVDRAW.GetPolygon(this.m_clVdDocument, aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32117))==null)
                    return;
                // ausgewähltes Polygon (Objekt) in Geo-Objekt umwandeln
                clPoly = aldenor.VDRAW.CL_aldenorVDRAW.GetPolyVekFromEntity(this.m_clVdDocument, idVdPoly,
                                                                    false);
                // Fewer than two points or a failed conversion print IDS_DGM_32363 and end the
                // command.
                if (clPoly == null || clPoly.Count < 2)
                {
                    this.m_clVdDocument.Prompt("\r\n" + aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32363);
                    this.m_clVdDocument.Prompt(null);
                    return;
                }
                // After CheckClosed an open outline is closed by setting Closed, so the
                // calculation always gets a closed boundary.
                clPoly.CheckClosed();
                if (!clPoly.Closed)
                    clPoly.Closed = true;
                // The boundary stays highlighted during the calculation.
                aldenor.VDRAW.CL_aldenorVDRAW.HighLightEntity(this.m_clVdDocument, idVdPoly, true);
            } //if
            // Model 2 is aligned to model 1 before the calculation.
            clDgm2.SetToSameUcs(clDgm1);

            // Saves the alpha blending of model 2's application object, sets it to 100 for the
            // calculation and restores it afterwards.
            byte sDgmAlphaBlending = clDgm2.Application.m_sDgmAlphaBlending;
            // 100 is used only while Action_Massenberechnung runs.
            clDgm2.Application.m_sDgmAlphaBlending = 100;
            // m_clParamMassen is passed by ref, so values the action writes back persist for the
            // next call.
            clDgm1.Action_Massenberechnung(clDgm2, clPoly,ref m_clParamMassen);
            // Restores the saved alpha blending value.
            clDgm2.Application.m_sDgmAlphaBlending = sDgmAlphaBlending;

            // Removes the highlight only when a polygon was actually selected.
            if (bSelectPoly)
                aldenor.VDRAW.CL_aldenorVDRAW.HighLightEntity(this.m_clVdDocument, idVdPoly, false);
        } // CMD_melbeVik_Massenberechnung
        /**********************************************************/
#endregion DGM_Massenberechnung


#region DGM_Export_DG1 (einzeln)
        /// <summary>
        /// <B>[melbeVik_ExportFromDG1] -</B> erzeugt aus der DGM-File DG1 die 
        /// ORG-Daten Dateien (REB- oder Höhen- und Geländemodellpunkte: HGP/HGR/HGB)
        /// </summary>
        public void CMD_melbeVik_ExportFromDG1()
        {
            // Writes the original data files from a DG1 model file.
            VectorDrawDgmLoader clDgm
                = new VectorDrawDgmLoader(m_clDgmApp,m_clVdDocument);
            // Log name for this export.
            string csLogfile = "melbeVik_Export_DG1";
            string csLocDGM = string.Empty; // nicht verwendet

            // DG1-File bekommt kein Attribut (da die erzeugte ORG-DAtei auch immer
            // ohne Attribut erzeugt wird
            if(!clDgm.QueryAndLoad(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30900,m_csAktEnvPath,
                                   csLogfile,false,false))
                return;


            // speichere die Kooinatendatei (Geländemodellpunkte
            // gleichzeitig zur Kontrolle, dass es gespeichert werden konnte
            if (clDgm.QueryKooDateinameForOutput(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30951, 
                                              m_csAktEnvPath))
            {
                // SaveKooBrkRnd writes the coordinate, breakline and boundary output only after
                // the output name query returned true.
                clDgm.SaveKooBrkRnd();
            } //if
        }  // CMD_melbeVik_ExportFromDG1
        /**********************************************************/
#endregion DGM_Export_DG1


#region DGM_Export_Dwg (einzeln)
        /// <summary>
        /// <B>[melbeVik_ExportFromDrawing] -</B> erzeugt aus dem gewählten DGM aus
        /// der Zeichnung die ORG-Daten Dateien (REB- oder Höhen- und 
        /// Geländemodellpunkte: HGP/HGR/HGB)
        /// </summary>
        public void CMD_melbeVik_ExportFromDrawing()
        {
            // Exports a model picked in the drawing.
            VectorDrawDgmLoader clDgm
                 = new VectorDrawDgmLoader(m_clDgmApp,m_clVdDocument);

            // wähle das DGM
            if (clDgm.SelectAndLoadDGM_FromDrawing(m_csAktEnvPath,false))
            {
                // Asks for the output name. Both save calls run only after it returns true.
                if (clDgm.QueryDateinameForOutput(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30951, 
                                                  m_csAktEnvPath))
                {
                    // The model file is saved first, then the original data files.
                    clDgm.SaveDgmToFile();
                    // SaveKooBrkRnd writes coordinates, breaklines and boundaries.
                    clDgm.SaveKooBrkRnd();
                } //if
            } //if
        }  // CMD_melbeVik_ExportFromDrawing
        /**********************************************************/
#endregion DGM_Export_Dwg


#region DGM_CreateLine_ByNeigung
        /// <summary>
        /// <B>[melbeVik_Line_CreateByNeigung] -</B> berechnet eine Ebene durch den vorhandenen Raum,
        /// die als Anhaltspunkt benutzt kann, welche minimale Neigung eine Gleiche aufweisen muß,
        /// um übertragen zu werden
        /// </summary>
        public void CMD_melbeVik_Line_CreateByNeigung()
        {
            // The model is used only to compute plane parameters before the input loop.
            VectorDrawDgmLoader clDgm1
                 = new VectorDrawDgmLoader(m_clDgmApp, m_clVdDocument);

            // The command name is set before the load, because it is passed as the log name.
            m_clDgmApp.m_csAktCmdName = "melbeVik_Line_CreateByNeigung";
            // Loads the model from file. A cancel ends the command.
            if (!clDgm1.QueryAndLoad(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30900,
                                  m_csAktEnvPath,
                                  m_clDgmApp.m_csAktCmdName,false,false)) 
                return;

            // EbenenParameterBerechnen must succeed before any line can be drawn.
            if(!clDgm1.EbenenParameterBerechnen())
                return; 

            // dNeigung is the n of a slope 1:n, dAlpha the same slope in radians and dWinkel in
            // the display angle unit. All three are updated together whenever one of them changes.
            double dNeigung = 3.0;
            // For the default slope of 3 this gives the starting angle in radians.
            double dAlpha = Math.Atan(1.0/dNeigung);
            // Rho converts radians into the display unit. The division at the angle input converts
            // back.
            double dWinkel = dAlpha*aldenorGeo.Rho;
            string cs="";
            // The two keywords the user may type at the point prompt instead of clicking a point.
            string[] csAccept = {aldenor.DGM_VD.Properties.dorvoVioRes.KeyWord_Neigung
                                ,aldenor.DGM_VD.Properties.dorvoVioRes.KeyWord_Winkel };
            // iStatus holds the result of the last number input.
            VectorDraw.Actions.StatusCode iStatus = VectorDraw.Actions.StatusCode.Cancel;
            double dEingabe = 0.0;
            // The loop ends only when getUserPoint returns null.
            while(true)
            {
                // Prompts for a start point or one of the keywords.
                this.m_clVdDocument.Prompt(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32123);
                // The accepted keywords must be set before getUserPoint, so that typing one
                // returns a string instead of failing.
                this.m_clVdDocument.ActionUtility.SetAcceptedStringValues(csAccept,string.Empty);
                // The result is a string for a keyword, a gPoint for a click, or null, which ends
                // the command.
                object obj = this.m_clVdDocument.ActionUtility.getUserPoint();
                this.m_clVdDocument.Prompt(null);

                // null, for example from Escape, ends the command.
                if(obj==null)
                    return;
                // A typed keyword changes the slope or the angle without drawing anything.
                if(obj is string)
                {
                    // The typed keyword is compared below with both keyword resources.
                    string csWert = (string)obj;
                    // Compares with the keyword form of the slope resource that KeyWord returns.
                    if (csWert.Equals(VectorDrawDgmLoader.KeyWord(
                                               aldenor.DGM_VD.Properties.dorvoVioRes.KeyWord_Neigung)))
                    {
                        // InvariantCulture makes the current value print with a decimal point,
                        // whatever the culture setting.
                        cs = String.Format(CultureInfo.InvariantCulture
                                                    ,aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32124
                                                    ,dNeigung);
                        this.m_clVdDocument.Prompt(cs);
                        // The new slope is taken over only if the input returned Success.
                        iStatus = this.m_clVdDocument.ActionUtility.getUserDouble(out dEingabe);
                        this.m_clVdDocument.Prompt(null);

                        if(iStatus==VectorDraw.Actions.StatusCode.Success)
                        {
                            // neue Neigung eingegeben
                            dNeigung=dEingabe;
                            // A slope of 0 is mapped to a flat line. Without this branch, 1.0/0.0
                            // would be infinity and Atan would return a right angle.
                            if(dNeigung==0.0)
                            {
                                // Both the radian value and the display angle become zero.
                                dAlpha=0.0;
                                dWinkel=0.0;
                            }
                            else
                            {
                                // The slope is given as 1:n. For n = 3, Atan(1/3) is about 0.3217
                                // rad, and multiplying by aldenorGeo.Rho converts it to the angle
                                // unit shown to the user.
                                dAlpha = Math.Atan(1.0/dNeigung);
                                // Recomputes the display angle from the new radian value.
                                dWinkel = dAlpha*aldenorGeo.Rho;
                            }
                        } //if
                    }
                    else if (csWert.Equals(VectorDrawDgmLoader.KeyWord(
                                               aldenor.DGM_VD.Properties.dorvoVioRes.KeyWord_Winkel)))
                    { 
                        // Shows the current angle, formatted with a decimal point.
                        cs = String.Format(CultureInfo.InvariantCulture
                                                    ,aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32125
                                                    ,dWinkel);
                        this.m_clVdDocument.Prompt(cs);
                        // A new angle is taken over only on Success.
                        iStatus = this.m_clVdDocument.ActionUtility.getUserDouble(out dEingabe);
                        this.m_clVdDocument.Prompt(null);

                        if(iStatus==VectorDraw.Actions.StatusCode.Success)
                        {
                            // neuer Winkel eingegeben
                            dWinkel=dEingabe;
                            // An angle of 0 sets the slope to 0. This avoids 1.0/Tan(0), which
                            // would be infinity.
                            if(dWinkel==0.0)
                            {
                                // The flat case for an angle input.
                                dAlpha=0.0;
                                dNeigung=0.0;
                            }
                            else 
                            {
                                // The inverse of the slope conversion: display angle to radians,
                                // then n = 1/tan(α). A slope of 3 turned into an angle and back
                                // gives 3 again.
                                dAlpha = dWinkel/aldenorGeo.Rho;
                                // For example, α = Atan(1/3) gives 1/tan(α) = 3.
                                dNeigung = 1.0/Math.Tan(dAlpha);
                            }
                        } //if
                    }
                }
                else if(obj is gPoint)
                {
                    // A clicked point starts the line. Its height is the start height.
                    Point3D clPoly = aldenor.VDRAW.CL_aldenorVDRAW.New_Point3D((gPoint)obj);

                    // Prompts for the direction point.
                    this.m_clVdDocument.Prompt(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32126);
                    // getUserRefPointLine shows a rubber-band line from the first point while the
                    // second one is picked.
                    obj = this.m_clVdDocument.ActionUtility.getUserRefPointLine((gPoint)obj);
                    this.m_clVdDocument.Prompt(null);

                    // Anything other than a gPoint, such as a cancel, skips drawing and returns to
                    // the start prompt.
                    if(obj is gPoint)
                    {
                        // Only the horizontal position of the second point is used. Its Z is
                        // replaced on the next lines.
                        Point3D clPoly2 = aldenor.VDRAW.CL_aldenorVDRAW.New_Point3D((gPoint)obj);
                        // The horizontal distance sets the rise. A start Z of 100, a distance of
                        // 30 and a slope of 3 give 100 + 30 × tan(Atan(1/3)) = 110.
                        double dAbst = clPoly.Distance2D(clPoly2);
                        // The end height rises from the start height by distance × tan(α).
                        clPoly2.Z = clPoly.Z + (dAbst*Math.Tan(dAlpha));

                        // Draws the sloped line with a null layer and colour 256.
                        aldenor.VDRAW.CL_aldenorVDRAW.CreatePolyline3D(this.m_clVdDocument,clPoly,clPoly2,null
                                                    ,256, null);

                        // Redraws the document so the new line appears before the next prompt.
                        this.m_clVdDocument.Redraw(true);
                    } //if
                } //if
            } //while
        }  // CMD_melbeVik_Line_CreateByNeigung
        /**********************************************************/
#endregion DGM_CreateLine_ByNeigung

#region DGM_Durchstosspunkt
        /// <summary>
        /// <B>[melbeVik_Durchstosspunkt] -</B> berechnet einen Durchstosspunkt einer Linie mit dem DGM
        /// </summary>
        public void CMD_melbeVik_Durchstosspunkt()
        {
            // The piercing point needs a model from the drawing or a DG1 file.
            VectorDrawDgmLoader clDgm
                   = new VectorDrawDgmLoader(m_clDgmApp, m_clVdDocument);

            // The command name is set before the load and is used again in the failure message.
            m_clDgmApp.m_csAktCmdName= "melbeVik_Durchstosspunkt";
            // Loads the model. A cancel ends the command.
            if(!clDgm.QueryAndLoad_FromDrawingOrFile(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30900,
                     m_csAktEnvPath,m_clDgmApp.m_csAktCmdName,false,
                                    eSelectDGM.FromDrawingOrDg1)
              ) 
                return;

            // The plane parameters must be computable, as in the slope-line command.
            if(!clDgm.EbenenParameterBerechnen())
                return; 

            double dNeigung = 3.0;
            // Same slope and angle handling as in CMD_melbeVik_Line_CreateByNeigung. The two
            // commands must convert between slope and angle in the same way.
            double dAlpha = Math.Atan(1.0/dNeigung);
            // The default angle for the 1:3 slope, in the display unit.
            double dWinkel = dAlpha*aldenorGeo.Rho;
            // cs holds the formatted prompt for the slope or angle input.
            string cs="";
            // The keywords accepted at the point prompt.
            string[] csAccept = {aldenor.DGM_VD.Properties.dorvoVioRes.KeyWord_Neigung
                                ,aldenor.DGM_VD.Properties.dorvoVioRes.KeyWord_Winkel };
            // The status of the last number input.
            VectorDraw.Actions.StatusCode iStatus = VectorDraw.Actions.StatusCode.Cancel;
            // Receives the typed number.
            double dEingabe = 0.0;
            // Repeats until getUserPoint returns null.
            while(true)
            {
                // Prompts for a start point or a keyword.
                this.m_clVdDocument.Prompt(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32123);
                // The keywords are set again before every point request.
                this.m_clVdDocument.ActionUtility.SetAcceptedStringValues(csAccept,string.Empty);
                // Returns a string, a gPoint or null.
                object obj = this.m_clVdDocument.ActionUtility.getUserPoint();
                this.m_clVdDocument.Prompt(null);

                // null ends the command.
                if(obj==null)
                    return;
                // A keyword changes only the slope or angle values.
                if(obj is string)
                {
                    // The typed text is compared with both keyword resources.
                    string csWert = (string)obj;
                    if (csWert.Equals(VectorDrawDgmLoader.KeyWord(
                                               aldenor.DGM_VD.Properties.dorvoVioRes.KeyWord_Neigung)))
                    { 
                        // Shows the current slope with a decimal point.
                        cs = String.Format(CultureInfo.InvariantCulture
                                                    ,aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32124
                                                    ,dNeigung);
                        this.m_clVdDocument.Prompt(cs);
                        // A new slope is taken over only on Success.
                        iStatus = this.m_clVdDocument.ActionUtility.getUserDouble(out dEingabe);
                        this.m_clVdDocument.Prompt(null);

                        if(iStatus==VectorDraw.Actions.StatusCode.Success)
                        {
                            // neue Neigung eingegeben
                            dNeigung=dEingabe;
                            // A slope of 0 maps to a flat line, not to a vertical one.
                            if(dNeigung==0.0)
                            {
                                dAlpha=0.0;
                                dWinkel=0.0;
                            }
                            else
                            {
                                // Converts the slope 1:n into radians.
                                dAlpha = Math.Atan(1.0/dNeigung);
                                // Converts radians into the display angle unit.
                                dWinkel = dAlpha*aldenorGeo.Rho;
                            }
                        } //if
                    }

                    else if (csWert.Equals(VectorDrawDgmLoader.KeyWord(
                                               aldenor.DGM_VD.Properties.dorvoVioRes.KeyWord_Winkel)))
                    { 
                        // Shows the current angle with a decimal point.
                        cs = String.Format(CultureInfo.InvariantCulture
                                                    ,aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32125
                                                    ,dWinkel);
                        this.m_clVdDocument.Prompt(cs);
                        // A new angle is taken over only on Success.
                        iStatus = this.m_clVdDocument.ActionUtility.getUserDouble(out dEingabe);
                        this.m_clVdDocument.Prompt(null);

                        if(iStatus==VectorDraw.Actions.StatusCode.Success)
                        {
                            // neuer Winkel eingegeben
                            dWinkel=dEingabe;
                            // An angle of 0 sets the slope to 0 and avoids dividing by Tan(0).
                            if(dWinkel==0.0)
                            {
                                dAlpha=0.0;
                                dNeigung=0.0;
                            }
                            else 
                            {
                                // Display angle back to radians.
                                dAlpha = dWinkel/aldenorGeo.Rho;
                                // Slope n = 1/tan(α).
                                dNeigung = 1.0/Math.Tan(dAlpha);
                            }
                        } //if
                    }
                }
                else if(obj is gPoint)
                {
                    // The clicked start point of the sight line.
                    Point3D clPoly = aldenor.VDRAW.CL_aldenorVDRAW.New_Point3D((gPoint)obj);

                    // Asks for the direction point of the line.
                    this.m_clVdDocument.Prompt(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32126);
                    // A rubber-band line from the start point helps to pick the direction.
                    obj = this.m_clVdDocument.ActionUtility.getUserRefPointLine((gPoint)obj);
                    this.m_clVdDocument.Prompt(null);

                    // Only a picked point leads to the intersection test.
                    if(obj is gPoint)
                    {
                        // The direction point gives the horizontal direction. The slope comes from
                        // dAlpha.
                        Point3D clPoly2 = aldenor.VDRAW.CL_aldenorVDRAW.New_Point3D((gPoint)obj);
                        // Replaced by the out parameter of Get_IntersectionPoint.
                        Point3D clStoss = new aldenor.GEO.Point3D();

                        // Get_IntersectionPoint intersects the line from clPoly with slope dAlpha
                        // towards clPoly2 with the model. If it returns false, no point was found.
                        if(clDgm.Get_IntersectionPoint(clPoly,clPoly2,dAlpha,out clStoss))
                        {
                            // eine Polyline von Ursprungspunkt zum Durchstosspunkt
                            aldenor.VDRAW.CL_aldenorVDRAW.CreatePolyline3D(this.m_clVdDocument,clPoly,clStoss,
                                                        null,256, null);
                            // Redraws so the new line is visible.
                            this.m_clVdDocument.Redraw(true);
                        }
                        else
                        {
                            // Without an intersection, message IDS_DGM_32470 with the command name
                            // is printed and the loop asks for the next point.
                            this.m_clVdDocument.Prompt("\r\n"+string.Format(
                                aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32470
                                                ,this.m_clDgmApp.m_csAktCmdName)); 
                            this.m_clVdDocument.Prompt(null);
                        } //else
                    } //if
                } //if
            } //while
        }  // CMD_melbeVik_Durchstosspunkt
        /**********************************************************/
#endregion DGM_Durchsstosspunkt


#region DGM_BoeschungFromPoly
        /// <summary>
        /// <B>[melbeVik_BoeschungFromPoly] -</B> berechnet eine Böschungsgerade und/oder Polyline
        /// mit von Höhenlinien (einer Polylinie) und einer definierten Böschung (Neigung?)
        /// </summary>
        public void CMD_melbeVik_BoeschungFromPoly()
        {
            // The slope from a polyline uses the model loaded here.
            VectorDrawDgmLoader clDgm
                 = new VectorDrawDgmLoader(m_clDgmApp, m_clVdDocument);
            // Handle of the picked polyline.
            vdHandle vdh;

            // The command name is set before the load and serves as its log name.
            m_clDgmApp.m_csAktCmdName= "melbeVik_BoeschungFromPoly";
            // Loads the model. A cancel ends the command.
            if(!clDgm.QueryAndLoad_FromDrawingOrFile(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30900,
                     m_csAktEnvPath,m_clDgmApp.m_csAktCmdName,false,
                                    eSelectDGM.FromDrawingOrDg1)
              ) 
                return;

            // No polygon picked ends the command. The model loaded before is not used in that
            // case.
            if((vdh=aldenor.VDRAW.CL_aldenorVDRAW.GetPolygon(this.m_clVdDocument,aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32117))==null)
                return; 
            // Highlights the picked polyline while the side and the parameters are asked for.
            aldenor.VDRAW.CL_aldenorVDRAW.HighLightEntity(this.m_clVdDocument,vdh,true);

            // ausgewähltes Polygon (Objekt) in Geo-Objekt umwandeln
            aldenor.GEO.PolyLine3D clSpur = aldenor.VDRAW.CL_aldenorVDRAW.GetPolyVekFromEntity(this.m_clVdDocument,vdh,false);
            // The polyline must have at least two points.
            if (clSpur != null && clSpur.Count >= 2)
            {
                // eine Seite des Polygons klicken
                if (VectorDrawDgmLoader.CmdLineDlg_GetSeiteVonPoly(this.m_clVdDocument, 
                                  clSpur, out m_clParamBoeschung.m_bDoLinksVomPolygon) == DialogResult.OK)
                {
                    // The slope dialog runs in FromPoly mode and gets the persistent parameters,
                    // into which the chosen side was just written.
                    Frm_melbeVik_Boeschung clDlgBoesch  =
                        new Frm_melbeVik_Boeschung(this.m_clVdDocument, m_clParamBoeschung,
                                                              melbeVik_DlgParamBoeschung.FromPoly);
                    // Only OK leads to the calculation.
                    DialogResult ds = clDlgBoesch.ShowDialog();
                    if (ds == DialogResult.OK)
                    {
                        // The dialog's parameters replace the field, so they become the defaults
                        // of the next slope command.
                        m_clParamBoeschung = clDlgBoesch.BoeschParameter;

                        // Create_BoeschungFromPoly uses the loaded model, the polyline and the
                        // parameters.
                        if(clDgm.Create_BoeschungFromPoly(clSpur, m_clParamBoeschung))
                        {
                            // With m_bPlotPolygon set, the original polyline is deleted after a
                            // successful calculation.
                            if (m_clParamBoeschung.m_bPlotPolygon && clSpur.Count > 1)
                                aldenor.VDRAW.CL_aldenorVDRAW.DeleteEntity(this.m_clVdDocument,vdh);
                        } //if
                    } //if
                } //if
            } //if
            // Removes the highlight at the end of every path that picked a polygon.
            aldenor.VDRAW.CL_aldenorVDRAW.HighLightEntity(this.m_clVdDocument,vdh,false);
        }  // CMD_melbeVik_BoeschungFromPoly
        /**********************************************************/
#endregion DGM_BoeschungFromPoly
        

#region DGM_BoeschungToHorizont
        /// <summary>
        /// <B>[melbeVik_BoeschungToHorizont] -</B> berechnet die Schnittpunkte der Isolinien
        /// (eines Geländemodells) mit einem Schrägkegel bzw. einem Schräglinie-Polyfeld, die durch
        /// ihre Lage und eine Neigung definiert sind
        /// </summary>
        public void CMD_melbeVik_BoeschungToHorizont()
        {
            // lblsLine stays true while the picked entity still exists. Its highlight is then
            // removed at the end.
            bool lblsLine=true;

            // This command loads no model file. It starts directly with the polygon pick.
            vdHandle vdh = aldenor.VDRAW.CL_aldenorVDRAW.GetPolygon(this.m_clVdDocument,aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32117);
            // A missing pick ends the command.
            if (vdh == null)
                return;
            // Highlights the polygon during the following queries.
            aldenor.VDRAW.CL_aldenorVDRAW.HighLightEntity(this.m_clVdDocument, vdh, true);
            
            // ausgewähltes Polygon (Objekt) in Geo-Objekt umwandeln
            aldenor.GEO.PolyLine3D clSpur = aldenor.VDRAW.CL_aldenorVDRAW.GetPolyVekFromEntity(this.m_clVdDocument, vdh,
                                                                  false);

            // At least two points are needed.
            if (clSpur != null && clSpur.Count >= 2)
            {
                // eine Seite des Polygons klicken
                if (VectorDrawDgmLoader.CmdLineDlg_GetSeiteVonPoly(this.m_clVdDocument, 
                                  clSpur, out m_clParamBoeschung.m_bDoLinksVomPolygon) == DialogResult.OK)
                {
                    // The slope dialog runs in EinHorizont mode with the persistent parameters.
                    Frm_melbeVik_Boeschung clDlgBoesch  =
                            new Frm_melbeVik_Boeschung(this.m_clVdDocument, m_clParamBoeschung,
                                                              melbeVik_DlgParamBoeschung.EinHorizont);
                    // A cancel skips the calculation.
                    DialogResult ds = clDlgBoesch.ShowDialog();
                    if (ds == DialogResult.OK)
                    {
                        // The confirmed parameters are stored for the next call.
                        m_clParamBoeschung = clDlgBoesch.BoeschParameter;

                        // The loader is created only here, with no model loaded.
                        // Create_BoeschungToHorizont works from the polyline and the parameters.
                        VectorDrawDgmLoader clDgm
                               = new VectorDrawDgmLoader(m_clDgmApp, m_clVdDocument);
                        // The original polyline is deleted only on success and with m_bPlotPolygon
                        // set.
                        if (clDgm.Create_BoeschungToHorizont(clSpur,m_clParamBoeschung))
                        {
                            if (m_clParamBoeschung.m_bPlotPolygon && clSpur.Count > 1)
                            {
                                // Deletes the picked polyline.
                                aldenor.VDRAW.CL_aldenorVDRAW.DeleteEntity(this.m_clVdDocument, vdh);
                                // The entity no longer exists, so its highlight must not be
                                // removed at the end.
                                lblsLine = false;
                            } //if
                        } //if
                    } //if
                } //if
            } //if

            // Removes the highlight only if the entity was not deleted.
            if (lblsLine)
                aldenor.VDRAW.CL_aldenorVDRAW.HighLightEntity(this.m_clVdDocument, vdh, false);
    }  // CMD_melbeVik_BoeschungToHorizont
        /**********************************************************/
#endregion DGM_BoeschungToHorizont


#region DGM_BermeInHorizont
        /// <summary>
        /// <B>[melbeVik_BermeInHorizont] -</B> berechnet Bermen mit Neigung 
        /// und definierter Breite/Länge
        /// </summary> 
        public void CMD_melbeVik_BermeInHorizont()
        {
            // lblsLine tracks whether the picked entity still exists.
            bool lblsLine=true;
            // clET receives the first polyline from Create_Berme.
            aldenor.GEO.PolyLine3D clET = null;
            // clNeuET receives the second polyline from Create_Berme. The help lines pair its
            // points with those of clET.
            aldenor.GEO.PolyLine3D clNeuET = null;
            // An empty layer name is passed on unless the parameters name a layer.
            string csLayer= string.Empty;

            // The berm command starts with the polygon pick. No model is loaded.
            vdHandle vdh = aldenor.VDRAW.CL_aldenorVDRAW.GetPolygon(this.m_clVdDocument, aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32117);
            // No pick ends the command.
            if (vdh == null)
                return;
            // The polygon stays highlighted while the side and the dialog are handled.
            aldenor.VDRAW.CL_aldenorVDRAW.HighLightEntity(this.m_clVdDocument, vdh, true);
            
            // ausgewähltes Polygon (Objekt) in Geo-Objekt umwandeln
            aldenor.GEO.PolyLine3D clSpur = aldenor.VDRAW.CL_aldenorVDRAW.GetPolyVekFromEntity(this.m_clVdDocument, vdh,
                                                                    false);
            // The polyline must have at least two points.
            if (clSpur != null && clSpur.Count >= 2)
            {
                // eine Seite des Polygons klicken
                if (VectorDrawDgmLoader.CmdLineDlg_GetSeiteVonPoly(this.m_clVdDocument, 
                                  clSpur, out m_clParamBoeschung.m_bDoLinksVomPolygon) == DialogResult.OK)
                {
                    // The slope dialog runs in BreiteNiveau mode.
                    Frm_melbeVik_Boeschung clDlgBoesch  =
                            new Frm_melbeVik_Boeschung(this.m_clVdDocument, m_clParamBoeschung,
                                                              melbeVik_DlgParamBoeschung.BreiteNiveau);
                    // A cancel leaves the drawing unchanged.
                    DialogResult ds = clDlgBoesch.ShowDialog();
                    if (ds == DialogResult.OK)
                    {
                        // The dialog values become the persistent slope parameters.
                        m_clParamBoeschung = clDlgBoesch.BoeschParameter;

                        // Create_Berme is static and works only on the polyline and the
                        // parameters. It returns the two point lists through out parameters.
                        if(aldenor.DGM.CL_melbeVik_Boeschung.Create_Berme(clSpur,m_clParamBoeschung, out clET, out clNeuET))
                        {
                            // The layer from the parameters is used only if it is not empty.
                            if (m_clParamBoeschung.m_csLayer.Length > 0)
                                csLayer = m_clParamBoeschung.m_csLayer;

                            // Help lines are drawn only if requested and if clET has more than one
                            // point.
                            if (m_clParamBoeschung.m_bPlotHilfslinien && clET.Count > 1)
                            {
                                // Pairs clNeuET[i] with clET[i], so both lists are indexed in
                                // parallel up to clET.Count.
                                for (int i = 0; i < clET.Count; ++i)
                                {
                                    // Identical point pairs are skipped, so no zero-length help
                                    // lines are created.
                                    if (clET[i].IDENT_3D(clNeuET[i]))
                                        continue;

                                    // One help line from each point of clNeuET to its partner in
                                    // clET.
                                    aldenor.VDRAW.CL_aldenorVDRAW.CreatePolyline3D(this.m_clVdDocument, clNeuET[i],
                                                               clET[i],csLayer,m_clParamBoeschung.m_nFarbe, null);
                                }
                            }

                            // With m_bPlotPolygon set, the picked entity is replaced.
                            if (m_clParamBoeschung.m_bPlotPolygon && clSpur.Count > 1)
                            {
                                // Deletes the picked entity.
                                aldenor.VDRAW.CL_aldenorVDRAW.DeleteEntity(this.m_clVdDocument, vdh);
                                // The highlight must not be removed from the deleted entity.
                                lblsLine=false;
                                // Draws clSpur as a new polyline with the chosen layer and colour.
                                aldenor.VDRAW.CL_aldenorVDRAW.CreatePolyline3D(this.m_clVdDocument,clSpur,csLayer,
                                                            m_clParamBoeschung.m_nFarbe, null);
                            } //if

                            // Draws clET as its own polyline if it has more than one point.
                            if(clET.Count>1)
                                aldenor.VDRAW.CL_aldenorVDRAW.CreatePolyline3D(this.m_clVdDocument,clET,csLayer,
                                                            m_clParamBoeschung.m_nFarbe, null);
                        } //if
                    } //if
                } //if
            } //if

            // Removes the highlight only if the entity was not deleted.
            if (lblsLine)
                aldenor.VDRAW.CL_aldenorVDRAW.HighLightEntity(this.m_clVdDocument, vdh, false);
        } // CMD_melbeVik_BermeInHorizont
        /**********************************************************/
#endregion DGM_BermeInHorizont


#region DGM_Profil
        /// <summary>
        /// <B>[melbeVik_CmdLineDlg_GetProfil] -</B> wählt ein Profil 
        /// (DiagrammDatenpolyline) an
        /// </summary>
        /// <param name="clDiagramm">VDiagramm-Klasse mit Achse als Bezugspunkt 
        /// und gewählter VD-Darstellung, die auffgefüllt wird</param>
        /// <param name="bWithBasePoint">soll der Bezugspunkt auch bestimmt werden</param>
        /// <returns>.OK  - Profil ist bestimmt<br/>
        ///          .Cancel - wurde nicht bestimmt</returns>
        internal DialogResult melbeVik_CmdLineDlg_GetProfil(aldenor.Achse.aldenorDiagramm clDiagramm,
                                                                         bool bWithBasePoint)
        {
            // Becomes true only after a valid value axis was picked and, if needed, a base point
            // was given.
            bool bPicked = false;
            // This point is not read afterwards.
            Point3D clPoint = new Point3D();

            // Sets the application name on the diagram, as CMD_melbeVik_Profil does.
            clDiagramm.SetApplikation(VectorDrawDgmLoader.melbeVikApplikationName,-1,-1,-1);

            // Repeats the pick until a valid profile is chosen or the user cancels.
            do
            {
                gPoint clPtVD = new gPoint();
                vdFigure clEntity= null;
                StatusCode eStat = StatusCode.Cancel;
                try
                {
                    this.m_clVdDocument.Prompt(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32340);
                    // Waits for the user to pick an entity.
                    eStat = this.m_clVdDocument.ActionUtility.getUserEntity(out clEntity, out clPtVD);
                    this.m_clVdDocument.Prompt(null);

                    // Any other status ends the loop at the break further down, and the method
                    // returns Cancel.
                    if(eStat== StatusCode.Success)
                    {
                        // A figure that is not a 3D line prints IDS_MSG_10113 and is asked for
                        // again.
                        if (!aldenor.VDRAW.CL_aldenorVDRAW.Is3DLineObject(clEntity))
                        {
                            // Message for a picked figure that is not a 3D line.
                            this.m_clVdDocument.Prompt("\r\n" + aldenor.DGM_VD.Properties.dorvoVioRes.IDS_MSG_10113);
                            this.m_clVdDocument.Prompt(null);
                            continue;
                        }

                        // Only a diagram entity of axis type Value is accepted.
                        if (clDiagramm.GetExtDataTyp(clEntity) != eAchsTyp.Value)
                        {
                            // Message for an entity without a value axis.
                            this.m_clVdDocument.Prompt("\r\n" + aldenor.DGM_VD.Properties.dorvoVioRes.ERR_NoValueAxis);
                            this.m_clVdDocument.Prompt(null);
                            continue;
                        }
                        // GetExtData reads the diagram data from the entity into clDiagramm. If it
                        // fails, the pick is asked for again.
                        if(!clDiagramm.GetExtData(this.m_clVdDocument, clEntity, true))
                        {
                            // Message for axis data that cannot be read.
                            this.m_clVdDocument.Prompt("\r\n" + aldenor.DGM_VD.Properties.dorvoVioRes.ERR_PickedAxis);
                            this.m_clVdDocument.Prompt(null);
                            continue;
                        }

                        // The base point is asked for only when bWithBasePoint is true.
                        // CMD_melbeVik_Profil_Delete passes false.
                        if(bWithBasePoint)
                        {
                            // wähle der Bezugspunkt des Profils/Schnittes
                        
                            //////////////////////////
                            // setzt Fang ein und aus
                            //////////////////////////
                            VectorDraw.Geometry.OsnapMode clBisherFang 
                                = this.m_clVdDocument.osnapMode;
                            ////////////////////////////////////
                            // stelle den Punktmodus für Punkt und Keypoint
                            // (ist anders als in AutoCAD)
                            this.m_clVdDocument.osnapMode
                                    =VectorDraw.Geometry.OsnapMode.KeyPoint | 
                                     VectorDraw.Geometry.OsnapMode.Point;

                            // Built from the diagram's current base point.
                            gPoint clPointVD 
                                = new gPoint(clDiagramm.BasePoint.X,clDiagramm.BasePoint.Y
                                            ,clDiagramm.BasePoint.Z);
                            // Prompts for the base point of the axis.
                            this.m_clVdDocument.Prompt(aldenor.DGM_VD.Properties.dorvoVioRes.PROMPT_BasePointAchse);
                            // getUserPoint overwrites clPointVD through its out parameter.
                            eStat=this.m_clVdDocument.ActionUtility.getUserPoint(out clPointVD);
                            this.m_clVdDocument.Prompt(null);
                            // alten Fang wieder einsetzen
                            this.m_clVdDocument.osnapMode = clBisherFang;

                            // The snap mode is already restored at this point. A cancel leaves the
                            // loop with bPicked false, so the method returns Cancel.
                            if(eStat!= StatusCode.Success)
                                break;
                            // Takes the point, including its Z.
                            Point3D clPt = new Point3D(clPointVD.x,clPointVD.y,clPointVD.z);
                            // The new base point is stored in the diagram.
                            clDiagramm.SetBasePoint(clPt);
                        }

                        // Setting bPicked makes the break below the normal way out.
                        bPicked = true;
                    }
                }
                catch(Exception e)
                {
                    // Any exception during the pick is shown with its message, and the pick is
                    // asked for again.
                    MessageBox.Show(aldenor.DGM_VD.Properties.dorvoVioRes.ERR_PickingAxes 
                                   + e.Message);
                    // In a do-while, continue jumps to the condition. bPicked is still false
                    // there, so the loop runs again.
                    continue;
                }
                // Reached after one pass that did not use continue, with a successful or a
                // cancelled pick.
                break;
            } while(!bPicked);

	        // OK means the diagram data, and the base point if requested, were set.
	        return (bPicked) ? DialogResult.OK : DialogResult.Cancel;
            /**********************************************************/
        }  // melbeVik_CmdLineDlg_GetProfil

        /// <summary>
        /// <B>[melbeVik_Profil_InputLaden] -</B> lädt die benötigten Profil-Inputdaten<br/>
        /// </summary>
        /// <param name="clDgm">dorvoVio-Klasse, die angelegt wird und später z. Zt. nicht
        ///                     mehr benötigt wird</param>
        /// <param name="clSpur">ist die Profil-Schnittebene, die angelegt wird</param>
        internal bool melbeVik_Profil_InputLaden(VectorDrawDgmLoader clDgm,
                                         aldenor.GEO.CL_aldenorProfilePoly clSpur)
        {
            // lade die DGM-Daten
	        if(!clDgm.QueryAndLoad_FromDrawingOrFile(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30900,
                        m_csAktEnvPath,
	                    m_clDgmApp.m_csAktCmdName,false,
		                eSelectDGM.FromDrawingOrDg1)
              )
                return false;
                    
	        // Frage nach dem Namen der Cut-Datei
            if(!clSpur.DlgQueryInputFileName(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30920, 
                                                    aldenor.DGM_VD.Properties.dorvoVioRes.FileExt_cut,
                                                    aldenor.DGM_VD.Properties.dorvoVioRes.FileFilter_cut,
                                                    m_clDgmApp.DefaultDataPath))
		        return false;


            // LoadFile reads the cut polyline from the chosen file with the application's culture
            // info.
            try 
            {
                // lade die Polylinie.cut = .grd
	            if(!clSpur.LoadFile(m_clDgmApp.m_IO_CultureInfo))
	                return false;
            } 
            catch {}

            // Reached after the model load and the file name query both succeeded.
            return true;
        }  // melbeVik_Profil_InputLaden
        /**********************************************************/


        /// <summary>
        /// <B>[melbeVik_Profil_Delete] -</B> löscht das gesamte Profil 
        /// </summary>
        internal void melbeVik_Profil_Delete()
        {
            // erfrage das Profildiagramm, da aber nicht viel mehr als 
            // der Profilname benötigt wird, wird die Delete-Methode 
            // der Diagrammklasse benutzt

            aldenor.Achse.aldenorDiagramm clDiagramm 
                = new aldenor.Achse.aldenorDiagramm(aldenor.Achse.eAchsTyp.Value,
				                                aldenor.Achse.eAchsTyp.Value);

            // Picks a profile without a base point. Only OK leads to the deletion.
            if(melbeVik_CmdLineDlg_GetProfil(clDiagramm,false)==DialogResult.OK) 
            {
		        // lösche alle Entities der entsprechenden Source-Struktur
                this.m_clVdDocument.CommandAction.Undo("begin");
                // The deletion sits between Undo "begin" and "end", so all removed entities form
                // one undo step.
                clDiagramm.Delete(this.m_clVdDocument, false, true);
                // Closes the undo group opened before the deletion.
                this.m_clVdDocument.CommandAction.Undo("end");
            } //if
            /**********************************************************/
        }  // melbeVik_Profil_Delete
            /**********************************************************/

        /// <summary>
        /// <B>[melbeVik_Draw_Profil] -</B> Nach dem Definieren der Schnittebene
        /// wir das Profil gezeichnet
        /// </summary>
        /// <param name="clProfilParam">Parameter für das Darstellen des Profils</param>
        /// <param name="clSpur">Schnittebene des Profils</param>
        /// <param name="dNotInterpoliert">
        /// wenn gleich dLastZ wird nicht interpoliert, 
        /// sondern nur die Schnittebene von Zeichnung/DGM interpoliert 
        /// </param>
        private void melbeVik_Draw_Profil(CL_melbeVik_Parameter_Profil clProfilParam,
								aldenor.GEO.CL_aldenorProfilePoly clSpur,
                                double dNotInterpoliert,
			                    bool bDrawNeigung)
        {
            // clAchs refers to the diagram held in the profile parameters, so axis settings
            // changed here stay in that object.
            aldenor.Achse.aldenorDiagramm clAchs = clProfilParam.m_clDiagramm;
            // Receives the clicked base point with Z set to 0.
            Point3D clBasePoint = new Point3D();
            // Receives the point for the values strip when existing axes are used.
            gPoint clNullPt = new gPoint();
            // This point is not read afterwards.
            Point3D clPoint = new Point3D();
            // Receives the clicked base point of new axes.
            gPoint clPointVD = new gPoint();
            // The default space for the values strip is one text height of the X axis. It grows
            // further down when there are horizons.
            double dWerteOben = clAchs.AxisXR.TextHeight;
            // Set when a values strip is drawn under the profile.
            bool bInsertValues = false;
            VectorDraw.Actions.StatusCode eStat;
            // The layer name is built from the profile prefix and the layer name in
            // m_clParamProfil.
            string csLayer=aldenor.VDRAW.CL_aldenorVDRAW.CreateLayerName(DgmApplikation.PraefixLayerPRF,
                                                     m_clParamProfil.m_csLayer);
            // This symbol object is not used afterwards.
            aldenorChartSymbol clSymbol = new aldenorChartSymbol();

            // New axes are built only when requested. Otherwise an existing diagram is reused.
            if(clProfilParam.m_bCreateAxes)
            {
                // Erzeuge Z-Koordinaten-Datenform für 3D
                clAchs.SetNewId(this.m_clVdDocument);
                // Places the axes on the profile layer with colour 7.
                clAchs.SetLayer(csLayer);
                // Colour 7 is given to the axes.
                clAchs.SetFarbe(7);

                // Parameter X-Achse
                clAchs.AxisXR.Legende = "";
                // The X axis runs from 0 to the total length of the cut line.
                clAchs.AxisXR.MinValue = 0.0;
                // GesamtLaenge gives the end value of the X axis.
                clAchs.AxisXR.MaxValue = clSpur.GesamtLaenge();
                // Ticks and labels share the same step width.
                clAchs.AxisXR.StepTicksValue = clProfilParam.m_dTicks_X;
                clAchs.AxisXR.StepTextValue = clProfilParam.m_dTicks_X;
                // Factor 1 applies unless style 1 changes it.
                clAchs.AxisXR.FaktorFormatValue = 1;
                // Style 1 uses three decimals with a factor of 0.001. Style 2 uses two decimals.
                // Every other style uses one decimal with an optional prefix.
                if(clProfilParam.m_nStil==1)
                {
                    // Three decimals for style 1.
                    clAchs.AxisXR.FormatValue = "{0:F3}";
                    // The factor 0.001 belongs to style 1 only.
                    clAchs.AxisXR.FaktorFormatValue=0.001;
                }
                else if(clProfilParam.m_nStil==2) 
                    clAchs.AxisXR.FormatValue = "{0:F2}";
                else
                {
                    // A non-empty base value is put in front of the format.
                    if (clProfilParam.m_csBasisWert.Length > 0)
                    {
                        // The base value is the start of the format string.
                        clAchs.AxisXR.FormatValue = clProfilParam.m_csBasisWert;
                        // With base value "km " the format becomes "km {0:F1}".
                        clAchs.AxisXR.FormatValue += "{0:F1}";
                    }
                    else
                        clAchs.AxisXR.FormatValue = "{0:F1}";
                }
                // Only every m_nStepPunktnr-th point gets a point number.
                clAchs.AxisXR.JedenNtenPunkt = clProfilParam.m_nStepPunktnr;
                // The X axis always uses scale 1.0. Only the Y axis is scaled.
                clAchs.AxisXR.Massstab = 1.0;

                // Parameter Y-Achse
                if(bDrawNeigung)
                    clAchs.AxisYH.Legende = aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32343;
                else
                    clAchs.AxisYH.Legende = aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32342;

                // The Y range comes from the parameters, which CMD_melbeVik_Profil fills with the
                // model's Z range.
                clAchs.AxisYH.MinValue = clProfilParam.m_dMinValue_Y;
                // The upper end of the Y axis.
                clAchs.AxisYH.MaxValue = clProfilParam.m_dMaxValue_Y;

                // Y ticks and labels share one step width.
                clAchs.AxisYH.StepTicksValue = clProfilParam.m_dTicks_Y;
                clAchs.AxisYH.StepTextValue = clProfilParam.m_dTicks_Y;
                // The Y scale stretches heights against the lengths on the X axis.
                clAchs.AxisYH.Massstab = clProfilParam.m_dScale_Y;
                // SetGrid(0) is called on the diagram.
                clAchs.SetGrid(0);

                // übernehme die Texthöhe
                clAchs.AxisXR.TextHeight = clProfilParam.m_dTxtHeight;
                // Same text height for the Y axis.
                clAchs.AxisYH.TextHeight = clProfilParam.m_dTxtHeight;

                ////////////////////////////////////
                // erfrage den Rechtswert des Bezugspunktes
                this.m_clVdDocument.Prompt(aldenor.DGM_VD.Properties.dorvoVioRes.PROMPT_BasePointAchse);
                // A cancelled base point ends the method before anything is drawn.
                eStat = this.m_clVdDocument.ActionUtility.getUserPoint(out clPointVD);
                this.m_clVdDocument.Prompt(null);
                if(eStat!= StatusCode.Success) 
                    return;
                // Only X and Y of the click are used. Z is set to 0.
                clBasePoint.Set(clPointVD.x,clPointVD.y,0);
                // The diagram is placed at the clicked point.
                clAchs.SetBasePoint(clBasePoint);

                // Werteleiste oben?
                bInsertValues = clProfilParam.m_nAnzHorizonte>0;
                if(bInsertValues)
                {
                    // The values strip starts 8 text heights above. With text height 2.5 that is
                    // 20, and point numbers drawn below add 30 more, 50 in total.
                    dWerteOben = clAchs.AxisXR.TextHeight*8;
                    // Point numbers shown but not on top add 12 text heights.
                    if (clProfilParam.m_bMitPunktnr
                         && !clProfilParam.m_bPunktnrOben)
                        dWerteOben += clAchs.AxisXR.TextHeight*12;
                }
            }
            // Zooms to the diagram before drawing.
            clAchs.Zoom(this.m_clVdDocument);

	        // Sicherstellung der benötigten Daten
            if (clProfilParam.m_bCreateAxes)
            {
                // Start value of the station numbering. It stays 0.0 without a base point number.
                double dBase = 0.0;
                // With a base point number, the length along the cut line up to that point is used
                // as the base.
                if (clProfilParam.m_csBasisPktNr.Length>0)
                    dBase=clSpur.SchnittLaengeBis(clProfilParam.m_csBasisPktNr);
                // A negative result is clamped to 0.0.
                if (dBase < 0.0)
                    dBase = 0.0;
                // Draws the profile frame with horizons, point numbers and the base value.
                clAchs.DrawProfil(this.m_clVdDocument,clSpur,
                                clProfilParam.m_nAnzHorizonte,clProfilParam.m_bMitPunktnr,
                                clProfilParam.m_bPunktnrOben,dBase);
            }
            else
            {
                ////////////////////////////////////
                // erfrage die neue Werteleiste 
                this.m_clVdDocument.Prompt(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32335);
                // With existing axes, a click sets the position of the new values strip. A cancel
                // draws no strip.
                eStat=this.m_clVdDocument.ActionUtility.getUserPoint(out clNullPt);
                this.m_clVdDocument.Prompt(null);
                // Only a successful click leads to a values strip.
                if(eStat== StatusCode.Success)
                {
                    // The strip's distance is the base point Y minus the clicked Y, so base Y 500
                    // and click Y 460 give 40.
                    dWerteOben = clAchs.BasePoint.Y - clNullPt.y;
                    // tue’s
                    bInsertValues=true;
                }
            }

            // zeichne Deckelachse
            if(bDrawNeigung)
            {
                // In slope mode the slope line is drawn and the values strip is switched off.
                clAchs.DrawLineNeigung(this.m_clVdDocument,clSpur,
				    dNotInterpoliert,
                                    clProfilParam.m_nLineColor, clProfilParam.m_dLineWidth,csLayer);
                // Slope mode never draws a values strip.
                bInsertValues=false;
            }
            else
                clAchs.DrawLine(this.m_clVdDocument,clSpur,
                                     dNotInterpoliert,
                                     clProfilParam.m_nLineColor, clProfilParam.m_dLineWidth,csLayer);
            // tue’s
            if(bInsertValues)    
                clAchs.DrawValues(this.m_clVdDocument,clSpur,dNotInterpoliert,dWerteOben,
                                             clProfilParam.m_nDezimal);
        }  // melbeVik_Draw_Profil
            /**********************************************************/

        /// <summary>
        /// <B>[melbeVik_Profil] -</B> schneidet ein 3d-Gelände (aus der Zeichnung)<br/>
        /// entlang einer 3d-Linie (Kappe), berechnet die Löcher (zwischen zwei Punkten) mit den
        /// höchsten Abweichungen und zeigt die Löcher in zwei grafischen Darstellungen<br/>
        ///  - Profil d. h. Schnitt entlang der Flächen- und Raumdarstellung
        ///  - Fehlerdiagramm (Achse:Fehler gegen Achse:Schnittspur) in 2D
        /// </summary>
        public void CMD_melbeVik_Profil()
        {
            // One loader serves the load, the extension and the interpolation.
            VectorDrawDgmLoader clDgm
                  = new aldenor.DGM_VD.VectorDrawDgmLoader(m_clDgmApp,m_clVdDocument);
            // The cut line. melbeVik_Profil_InputLaden fills it from a file.
            aldenor.GEO.CL_aldenorProfilePoly clSpur = new aldenor.GEO.CL_aldenorProfilePoly();
            // This string is not read afterwards.
            string csCmdName = string.Empty;
            // The command name is set before the input is loaded, because
            // melbeVik_Profil_InputLaden passes m_clDgmApp.m_csAktCmdName on as the log name.
            m_clDgmApp.m_csAktCmdName = "melbeVik_Profil";
  
            // Loads the model and the cut file. A false result ends the command.
            if(!melbeVik_Profil_InputLaden(clDgm,clSpur))
                return;
 
            // Sentinel height for points that cannot be interpolated. Being 100 above the highest
            // model point, it can never equal a real terrain height. With Z_max = 250.0 the
            // sentinel is 350.0. The same value has to reach SchnittspurInterpolieren,
            // melbeVik_Draw_Profil and clSpur.Save, so that all of them recognise the same
            // gaps.
            double dNotInterpoliert = clDgm.Z_max + 100.0;

            // initialisiere die Profilparameter Eigenschaften 
            m_clParamProfil.m_dMinDataValue_Y = clDgm.Z_min;
            // The Y data range and the Y axis range are reset to the model's height range on every
            // call, replacing values kept from the previous call.
            m_clParamProfil.m_dMaxDataValue_Y = clDgm.Z_max;
            // The Y axis starts at the model's lowest height.
            m_clParamProfil.m_dMinValue_Y = clDgm.Z_min;
            // The Y axis ends at the model's highest height.
            m_clParamProfil.m_dMaxValue_Y = clDgm.Z_max;
            // The layer is named after the cut file, so "D:\schnitte\achse1.cut" gives "achse1".
            m_clParamProfil.m_csLayer 
                = System.IO.Path.GetFileNameWithoutExtension(clSpur.m_csFileName);
            // Sets the application name on the stored diagram, as in
            // melbeVik_CmdLineDlg_GetProfil.
            m_clParamProfil.m_clDiagramm.SetApplikation(VectorDrawDgmLoader.melbeVikApplikationName,
                                                          -1,-1,-1);

            // The profile dialog gets the parameters, the cut line and the document.
            aldenor.DGM_VD.Frm_melbeVik_Profil clDlgProfil
                         = new aldenor.DGM_VD.Frm_melbeVik_Profil(m_clParamProfil,
                                        clSpur,m_clVdDocument);
            // A cancel ends the command before any calculation.
            if (clDlgProfil.ShowDialog() != DialogResult.OK) 
                return; 

            // The confirmed parameters replace the field and stay for the next profile.
            m_clParamProfil = clDlgProfil.DefinedParameter;

	        // erweitert die Linie (normalerweise sehr klein, bei gleichen Werten
            // bekommt man nämlich nur Zwei-Schnittpunkte)
            bool bOk = clDgm.SchnittspurErweitern(clSpur,false);
	        // Interpoliere aus der Clippedpolyline3D und erzeuge Profilpunkte
	        if(bOk)
		        bOk=clDgm.SchnittspurInterpolieren(clSpur, dNotInterpoliert);

	        // A failure in the extension or the interpolation prints IDS_DGM_32336 and ends the
	        // command before any layer is touched.
	        if(!bOk)
	        {
                // Message for an aborted profile.
                this.m_clVdDocument.Prompt("\r\n"+aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32336);
                this.m_clVdDocument.Prompt(null);

	            // die eine Profilachse wird wegen Abbruch nicht gezeichnet
	            return;
	        } //if


            // The same layer name as in melbeVik_Draw_Profil, built from the prefix and the
            // confirmed layer parameter.
            string csLayerName = aldenor.VDRAW.CL_aldenorVDRAW.CreateLayerName(DgmApplikation.PraefixLayerPRF,
                                                       m_clParamProfil.m_csLayer);
            // DelLayerItems is the starting value before the layer check sets eMode.
            aldenor.DGM.eDgmDelLayerItems eMode = eDgmDelLayerItems.DelLayerItems;

            DialogResult clDsLayer;
            // wenn Layer existiert, wähle was gelöscht werden soll
            clDsLayer = VectorDrawDgmLoader.Dlg_CheckLayerExist(csLayerName,out eMode, this.m_clVdDocument);
            // Cancelling the layer query ends the command without drawing.
            if (clDsLayer != DialogResult.OK)
                return; // Abbruch
            // DelTextLines asks the user to pick an existing profile and deletes it. DelLayerItems
            // clears the whole layer. Any other mode deletes nothing.
            switch (eMode)
            {
                // Deleting a single profile prompts for the profile to remove.
                case eDgmDelLayerItems.DelTextLines:
                    this.melbeVik_Profil_Delete();
                    break;
                // Removes every entity of the profile layer.
                case eDgmDelLayerItems.DelLayerItems:
                    aldenor.VDRAW.CL_aldenorVDRAW.DeleteAllEntitiesOfLayer(csLayerName, this.m_clVdDocument);
                    break;
            }

	        // zeichne die Daten von Schnittspurpunkten
            melbeVik_Draw_Profil(m_clParamProfil,
                                clSpur, dNotInterpoliert, false);

            // soll die Prozessdatei geschrieben werden
            clDsLayer = MessageBox.Show(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32345 + "\n" +
                             aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_32346, 
                             aldenor.DGM_VD.Properties.dorvoVioRes.FrmHeader_Query,
                             MessageBoxButtons.YesNo,
                             MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
            // The cut data is written only when the user answers Yes and then confirms a file
            // name.
            if (clDsLayer == DialogResult.Yes)
            {
                // The output query uses the cut file extension and filter and starts in the
                // default data path.
                if(clSpur.DlgQueryOutputFileName(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30956, 
                                                          aldenor.DGM_VD.Properties.dorvoVioRes.FileExt_cut,
                                                          aldenor.DGM_VD.Properties.dorvoVioRes.FileFilter_cut,
                                                          m_clDgmApp.DefaultDataPath))
                    clSpur.Save(dNotInterpoliert,m_clDgmApp.m_IO_CultureInfo);
            }

        } //CMD_melbeVik_Profil
        /************************************************************/
#endregion DGM_Profil
    }  // Klasse CL_dorvoVio
}
