/*
 * Provides interactive command-line tools for a VectorDraw document: digitizing a combined 3D
 * polygon from picked symbols and 3D lines, a keyword menu that dispatches the digitizing
 * sub-commands, two commands that offset a picked polyline through a dialog, and a command that
 * places block symbols on point entities. Every command works through the shared document field
 * m_clVdDocument, prompting and reading user input in loops until the user cancels or declines to
 * continue. The digitizing code shares the fields m_csAktDigiLayer and m_dAktDigiHoehe, so a layer
 * or height set in one run remains in place for the next. The offset commands wrap each batch of
 * new entities in an undo begin/end pair, so one undo step removes that batch.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Windows.Forms;
using System.Globalization;
//
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdPrimaries;
//
using VectorDraw.Geometry;
using VectorDraw.Actions;
using VectorDraw.Render;
//
using aldenor.GEO;
using aldenor.VDRAW;
using aldenor.DGM;
using aldenor.DGM_VD.Properties;

namespace aldenor.DGM_VD
{
    public partial class VectorDrawDgmLoader : DgmBase
    {
        /// <summary>
        /// Builds one closed 3D polygon per pass of the outer loop. The user first picks a start
        /// entity, then enters the start height if it is out of range, then adds entities or uses
        /// keywords until Schliessen closes the polygon, then enters the end height if it is out of
        /// range, and finally undefined heights are interpolated. A live preview polyline is
        /// deleted and redrawn after each change.
        /// </summary>
        internal void CmdLineDlg_DigitizeKombiPolygon()
        {
            StatusCode sc = StatusCode.Cancel;

            // The allowed height range is asked once per call and applies to every polygon drawn
            // in this call; a start or end Z outside [ZMin, ZMax] forces a manual height entry.
            double ZMin = 0, ZMax = 0;
            m_clVdDocument.Prompt(dorvoVioRes.IDS_DGM_32169); // Minimalhöhe bestimmen
            sc = m_clVdDocument.ActionUtility.getUserDouble(out ZMin);
            m_clVdDocument.Prompt(null);
            // Cancelling either range prompt ends the command before anything is drawn.
            if (sc != StatusCode.Ok) return;

            m_clVdDocument.Prompt(dorvoVioRes.IDS_DGM_32170); // Maximalhöhe bestimmen
            sc = m_clVdDocument.ActionUtility.getUserDouble(out ZMax);
            m_clVdDocument.Prompt(null);
            if (sc != StatusCode.Ok) return;


            bool doloop = true;
            // Collects the handles of every picked entity so that their highlighting can be
            // removed together once the polygon is finished or abandoned.
            List<vdHandle> List_AnfaengeGeklicktEntities = new List<vdHandle>();
            PolyLine3D Poly_Geometry = new PolyLine3D();
            string csPrompt = dorvoVioRes.IDS_DGM_32171;
            DialogResult dr = DialogResult.Cancel;
            // Handle of the current preview polyline, or null when no preview exists; every redraw
            // deletes the entity it refers to before drawing a new one.
            vdHandle akt_Poly_MitLayer_Handle = null;
            gPoint vd_gPoint = null;
            vdFigure vdFig = null;

            // Keywords accepted at the option prompt, checked in the order height, close, back.
            string[] astrKeywords = new string[] {
                                                    dorvoVioRes.KeyWord_Hoehe,
                                                    dorvoVioRes.KeyWord_Schliessen,
                                                    dorvoVioRes.KeyWord_Zurueck
                                                 };

            // Used as the color index for every preview and final polyline drawn by this command.
            int iColIndex = 0;
            do
            {
                // Per-polygon state is reset here so that each new polygon starts empty, with no
                // preview and with the start prompt.
                Poly_Geometry = new PolyLine3D();
                csPrompt = dorvoVioRes.IDS_DGM_32171;
                akt_Poly_MitLayer_Handle = null;
                doloop = true;
                // Repeats until a usable start entity is picked: a block reference with an insert
                // position, or a 3D line entity that yields a polyline; picks of any other kind
                // are ignored and the prompt is shown again.
                while (doloop)
                {

                    m_clVdDocument.Prompt(csPrompt);
                    sc = m_clVdDocument.ActionUtility.getUserEntity(out vdFig, out vd_gPoint);
                    m_clVdDocument.Prompt(null);
                    // A cancelled pick leaves sc not Ok, which the check after this loop turns
                    // into leaving the whole command.
                    if (sc != StatusCode.Ok)
                    {
                        doloop = false;
                        break;
                    }



                    if (CL_aldenorVDRAW.IsBlockRefObject(vdFig))
                    {
                        Point3D clFangpunkt;
                        // A block reference contributes only its insert point as the first vertex;
                        // no preview is drawn for a single point.
                        if (CL_aldenorVDRAW.GetBlockRefInsertPosition(vdFig, out clFangpunkt))
                        {
                            CL_aldenorVDRAW.HighLightEntity(m_clVdDocument, vdFig.Handle, true);
                            Poly_Geometry.Add(clFangpunkt);
                            List_AnfaengeGeklicktEntities.Add(vdFig.Handle);
                            doloop = false;
                        }
                    }
                    else if (CL_aldenorVDRAW.Is3DLineObject(vdFig))
                    {
                        PolyLine3D clPolyVekFromEntity = CL_aldenorVDRAW.GetPolyVekFromEntity(vdFig, false);
                        if (clPolyVekFromEntity != null)
                        {
                            // Es kann sein, dass das Poly falsch herum orientiert ist
                            // und der erste gklickte Pkt der bisher gezeichneten Poly
                            // identisch oder am naechsten mit dem letzten Pkt des Poly 
                            // geklickten ist. Deshalb onOneFang AN schalten.
                            OsnapMode old = m_clVdDocument.osnapMode;
                            // End snapping limits the second pick to the entity's end points, so
                            // that the identity test below can match one of them exactly.
                            m_clVdDocument.osnapMode = OsnapMode.END; // nur die Endpkte gelten als Fang

                            m_clVdDocument.Prompt(dorvoVioRes.IDS_DGM_32173);
                            sc = m_clVdDocument.ActionUtility.getUserPoint(out vd_gPoint);
                            m_clVdDocument.Prompt(null);
                            // The previous snap mode is restored before the status is checked, so
                            // that it is back in place even if the pick was cancelled.
                            m_clVdDocument.osnapMode = old;
                            if (sc != StatusCode.Ok)
                            {
                                // A cancelled end-point pick returns to the entity prompt rather
                                // than ending the command.
                                continue;
                            }
                            Point3D clFangParallelZeichnung = new Point3D(vd_gPoint.x, vd_gPoint.y, vd_gPoint.z);

                            // If the user snapped to the entity's last vertex, the vertex list is
                            // reversed so that the clicked end becomes the start; for entity
                            // points A, B, C and a click on C, the appended order is C, B, A.
                            if (clFangParallelZeichnung.IDENT_3D(clPolyVekFromEntity[clPolyVekFromEntity.Count - 1])) // Ist auf FangPunk einen Endpkt geklickt worden
                                clPolyVekFromEntity.Invers();

                            Poly_Geometry.Append(clPolyVekFromEntity);
                            CL_aldenorVDRAW.HighLightEntity(m_clVdDocument, vdFig.Handle, true);
                            // akt. gepicktes wird so markiert und danach in Liste abgelegt
                            List_AnfaengeGeklicktEntities.Add(vdFig.Handle);
                            // Zeichne auf mit Layer
                            akt_Poly_MitLayer_Handle = CL_aldenorVDRAW.CreatePolyline3D(m_clVdDocument,
                                                                                    Poly_Geometry,
                                                                                    m_csAktDigiLayer,
                                                                                    iColIndex,
                                                                                    null);
                            // One accepted start entity ends the pick loop.
                            doloop = false;
                        }

                    }
                    // else NIX - Anders gepicktes mit AnfangsKoord-Ermittlung
                }
                // Reached with a non-Ok status only when the start pick was cancelled; this leaves
                // the outer loop without the "another polygon" query.
                if (sc != StatusCode.Ok)
                {
                    break;
                }

                // Jetzt die Abragung des Feldes Z
                csPrompt = string.Format(CultureInfo.InvariantCulture,
                                         dorvoVioRes.IDS_DGM_32175,
                                         Poly_Geometry[0].Z); // Anfangshoeheangabe
                // Writing a line and then Prompt(null) reports the start height on the command
                // line without leaving a pending prompt.
                m_clVdDocument.Prompt("\r\n" + csPrompt);
                m_clVdDocument.Prompt(null);

                // besteht der Z-Wert des letzten Eintrag nicht die Pruefung, setze MANUELLE Hoehe
                if (Poly_Geometry[0].Z < ZMin || Poly_Geometry[0].Z > ZMax)
                {
                    doloop = true;

                    do
                    {
                        // The height field is passed by ref and read after the call as the new Z;
                        // because it is a field, the value entered is kept for later prompts. An
                        // Error status jumps to ENDE_GETHOEHE, which removes the preview and skips
                        // interpolation.
                        sc = CmdLineDlg_DigiGetHoehe(dorvoVioRes.IDS_DGM_32179, ref m_dAktDigiHoehe);
                        if (sc == StatusCode.Error) goto ENDE_GETHOEHE; // Userbreak

                        Poly_Geometry[0].Z = m_dAktDigiHoehe;
                        doloop = false;
                        csPrompt = string.Format(CultureInfo.InvariantCulture, dorvoVioRes.IDS_DGM_32175, Poly_Geometry[0].Z); // Anfangshoeheangabe
                        m_clVdDocument.Prompt("\r\n" + csPrompt);
                        m_clVdDocument.Prompt(null);
                    }
                    while (doloop);

                }



                // The option loop ends only through the Schliessen keyword; a returned value that
                // is neither a keyword string nor a point leaves doloop true, so the prompt is
                // shown again.
                doloop = true;
                // Schleife fuer OPTIONS, (Return keepgoing nicht ESC!!!)
                do
                {
                    // The prompt shows the Z of the current last vertex, which the height keyword
                    // changes.
                    csPrompt = string.Format(CultureInfo.InvariantCulture,
                                             dorvoVioRes.IDS_DGM_32174,
                                             Poly_Geometry[Poly_Geometry.Count - 1].Z);

                    m_clVdDocument.Prompt(csPrompt);
                    // The keywords are set before each point request, so that getUserPoint can
                    // return either a matched keyword string or a picked gPoint.
                    m_clVdDocument.ActionUtility.SetAcceptedStringValues(astrKeywords, null);
                    object retObj = m_clVdDocument.ActionUtility.getUserPoint();
                    m_clVdDocument.Prompt(null);
                    if (retObj is string)
                    {
                        string csRet = (string)retObj;
                        if (csRet.Equals(KeyWord(dorvoVioRes.KeyWord_Hoehe)))
                        {
                            sc = CmdLineDlg_DigiGetHoehe(dorvoVioRes.IDS_DGM_32180, ref m_dAktDigiHoehe);
                            if (sc == StatusCode.Ok)
                            {
                                // Only the current last vertex receives the new height; earlier
                                // vertices keep their values.
                                Poly_Geometry[Poly_Geometry.Count - 1].Z = m_dAktDigiHoehe;
                            }
                        }
                        else if (csRet.Equals(KeyWord(dorvoVioRes.KeyWord_Schliessen)))
                        {
                            if (akt_Poly_MitLayer_Handle != null)
                                CL_aldenorVDRAW.DeleteEntity(m_clVdDocument, akt_Poly_MitLayer_Handle); // Im schreitenden Fertigen Poly, da gerade AnfangsPkt wiederholten 
                            // Marking the polygon closed before it is redrawn makes the preview
                            // join the last vertex back to the first.
                            Poly_Geometry.Closed = true;
                            doloop = false;
                            // Endgültig herstellen
                            akt_Poly_MitLayer_Handle = CL_aldenorVDRAW.CreatePolyline3D(m_clVdDocument,
                                                                                    Poly_Geometry,
                                                                                    m_csAktDigiLayer,
                                                                                    iColIndex,
                                                                                    null);
                            // Setting sc to Error here has no effect on the loop, which ends
                            // because doloop is false and the following break runs.
                            sc = StatusCode.Error;
                            m_clVdDocument.Redraw(true);
                            // The closed polygon drawn here is removed again before the one
                            // drawn after interpolation replaces it.
                            break;
                        }
                        else if (csRet.Equals(KeyWord(dorvoVioRes.KeyWord_Zurueck)))
                        {
                            // The first vertex is never removed, so the polygon always keeps its
                            // start point; one Zurueck removes a single vertex even if that vertex
                            // came from an appended line, and the entity stays in the highlight
                            // list.
                            if (Poly_Geometry.Count > 1)
                            {
                                if (akt_Poly_MitLayer_Handle != null)
                                    CL_aldenorVDRAW.DeleteEntity(m_clVdDocument, akt_Poly_MitLayer_Handle); // Im schreitenden Fertigen Poly, da gerade AnfangsPkt wiederholten 
                                Poly_Geometry.RemoveAt(Poly_Geometry.Count - 1);
                                akt_Poly_MitLayer_Handle = CL_aldenorVDRAW.CreatePolyline3D(m_clVdDocument,
                                                                                        Poly_Geometry,
                                                                                        m_csAktDigiLayer,
                                                                                        iColIndex,
                                                                                        null);
                                m_clVdDocument.Redraw(true);
                            }
                        }
                    }// if (retObj is string)
                    else if (retObj is gPoint)
                    { // Da picktes Point aus Keyword "Hoehe" auch ausgefuehrt werden kann, ist gPoint aus gewaehlt worden
                        vd_gPoint = (gPoint)retObj;
                        // The picked point becomes a degenerate crossing window, so the selection
                        // holds whatever figures the window hits at that spot.
                        gPoints clPoints = new gPoints();
                        clPoints.Add(vd_gPoint);
                        vdSelection clVdSelection = new vdSelection();
                        clVdSelection.RemoveAll(); // sel clears highlight
                        clVdSelection.Select(RenderSelect.SelectingMode.CrossingWindowRectangle, clPoints);
                        // Zero or several hits give no unique entity, so the option prompt is
                        // simply shown again.
                        if (clVdSelection.Count != 1) continue;

                        vdFig = clVdSelection[0];

                        if (CL_aldenorVDRAW.IsBlockRefObject(vdFig))
                        {
                            Point3D clFangpunkt;
                            if (CL_aldenorVDRAW.GetBlockRefInsertPosition(vdFig, out clFangpunkt))
                            {
                                // The preview is deleted only after the block position is known to
                                // exist, so a failed lookup leaves the current preview in place.
                                if (akt_Poly_MitLayer_Handle != null)
                                    CL_aldenorVDRAW.DeleteEntity(m_clVdDocument, akt_Poly_MitLayer_Handle);
                                CL_aldenorVDRAW.HighLightEntity(m_clVdDocument, vdFig.Handle, true);
                                Poly_Geometry.Add(clFangpunkt);
                                List_AnfaengeGeklicktEntities.Add(vdFig.Handle);
                                akt_Poly_MitLayer_Handle = CL_aldenorVDRAW.CreatePolyline3D(m_clVdDocument,
                                                                                        Poly_Geometry,
                                                                                        m_csAktDigiLayer,
                                                                                        iColIndex,
                                                                                        null);
                            }
                        }
                        else if (CL_aldenorVDRAW.Is3DLineObject(vdFig))
                        {
                            PolyLine3D clPolyVekFromEntity = CL_aldenorVDRAW.GetPolyVekFromEntity(vdFig, false);
                            if (clPolyVekFromEntity != null)
                            {
                                if (akt_Poly_MitLayer_Handle != null)
                                    CL_aldenorVDRAW.DeleteEntity(m_clVdDocument, akt_Poly_MitLayer_Handle);

                                // Es kann sein, dass das Poly falsch herum orientiert ist
                                // und der erste gklickte Pkt der bisher gezeichneten Poly
                                // identisch oder am naechsten mit dem letzten Pkt des Poly 
                                // geklickten ist.

                                if (Poly_Geometry[Poly_Geometry.Count - 1].Distance2D(clPolyVekFromEntity[clPolyVekFromEntity.Count - 1]) <
                                    Poly_Geometry[Poly_Geometry.Count - 1].Distance2D(clPolyVekFromEntity[0])
                                    ) clPolyVekFromEntity.Invers();
                                Poly_Geometry.Append(clPolyVekFromEntity);
                                CL_aldenorVDRAW.HighLightEntity(m_clVdDocument, vdFig.Handle, true);
                                // akt. gepicktes wird so markiert und danach in Liste abgelegt
                                List_AnfaengeGeklicktEntities.Add(vdFig.Handle);
                                // Zeichne auf; aelteste Mit Layerangabe
                                akt_Poly_MitLayer_Handle = CL_aldenorVDRAW.CreatePolyline3D(m_clVdDocument,
                                                                                        Poly_Geometry,
                                                                                        m_csAktDigiLayer,
                                                                                        iColIndex,
                                                                                        null);
                            }
                        }
                    }// vdFig else
                }
                while (doloop);
                // Ende der Options- Schleife


                csPrompt = string.Format(CultureInfo.InvariantCulture,
                                         dorvoVioRes.IDS_DGM_32176,
                                         Poly_Geometry[Poly_Geometry.Count - 1].Z);

                // Same report and range check as for the start height, applied to the last vertex
                // after the polygon was closed.
                m_clVdDocument.Prompt("\r\n" + csPrompt);
                m_clVdDocument.Prompt(null);
                // besteht der Z-Wert des letzten Eintrag nicht die Pruefung, setze MANUELLE Hoehe
                if (Poly_Geometry[Poly_Geometry.Count - 1].Z < ZMin || Poly_Geometry[Poly_Geometry.Count - 1].Z > ZMax)
                {
                    doloop = true;
                    do
                    {
                        // An Error from the end-height prompt also jumps past interpolation, so
                        // the closed preview is deleted and no polygon is kept.
                        sc = CmdLineDlg_DigiGetHoehe(dorvoVioRes.IDS_DGM_32181, ref m_dAktDigiHoehe);
                        if (sc == StatusCode.Error) goto ENDE_GETHOEHE; // Userbreak

                        Poly_Geometry[Poly_Geometry.Count - 1].Z = m_dAktDigiHoehe;
                        doloop = false;
                        csPrompt = string.Format(CultureInfo.InvariantCulture, dorvoVioRes.IDS_DGM_32176, Poly_Geometry[Poly_Geometry.Count - 1].Z);

                        m_clVdDocument.Prompt("\r\n" + csPrompt);
                        m_clVdDocument.Prompt(null);
                    }
                    while (doloop);
                }



                // AB HIER HOEHEN INTERPOLIEREN !
                InterpoliereUndefHoehen(Poly_Geometry, ZMin, ZMax);
                // The preview drawn at Schliessen is deleted here so that only the interpolated
                // polygon remains.
                if (akt_Poly_MitLayer_Handle != null)
                    CL_aldenorVDRAW.DeleteEntity(m_clVdDocument, akt_Poly_MitLayer_Handle);
                // Zeichne Dummy Polygon EIN MAL ENDGAELTIG auf
                akt_Poly_MitLayer_Handle = CL_aldenorVDRAW.CreatePolyline3D(m_clVdDocument,
                                                                        Poly_Geometry,
                                                                        m_csAktDigiLayer,
                                                                        iColIndex,
                                                                        null);
                // Clearing the handle keeps the final polygon from being deleted by the cleanup at
                // ENDE_GETHOEHE; the only path that reaches that label with a live handle is a
                // height-entry break.
                akt_Poly_MitLayer_Handle = null;
            ENDE_GETHOEHE:;

                if (akt_Poly_MitLayer_Handle != null)
                    CL_aldenorVDRAW.DeleteEntity(m_clVdDocument, akt_Poly_MitLayer_Handle);

                // Runs on both the normal path and the break path, so picked entities never stay
                // highlighted between polygons.
                CL_aldenorVDRAW.HighLightEntities(m_clVdDocument, List_AnfaengeGeklicktEntities, false);
                List_AnfaengeGeklicktEntities.Clear();

                // Only an OK answer starts another polygon with fresh state; the range ZMin/ZMax
                // is not asked again.
                dr = CL_aldenorVDRAW.QueryYesNo(m_clVdDocument,
                                            dorvoVioRes.IDS_DGM_32182,
                                            true); // "Weiteren KombiPolygon Zeichnen ???"
            }
            while (dr == DialogResult.OK);
        }

        /// <summary>
        /// Top-level digitizing menu: each matched keyword runs its sub-command, and the menu is
        /// shown again afterwards.
        /// </summary>
        public void CmdLineDlg_Digitize()
        {
            string csFunc = String.Empty;

            StatusCode sc = StatusCode.Cancel;
            string[] astrKeywords = new string[] {
                                                    dorvoVioRes.KeyWord_PUnkt,
                                                    dorvoVioRes.KeyWord_POlygon,
                                                    dorvoVioRes.KeyWord_Kpoly,
                                                    dorvoVioRes.KeyWord_Verbinde,
                                                    dorvoVioRes.KeyWord_eXit
                                                 };
            do
            {
                m_clVdDocument.Prompt(dorvoVioRes.IDS_DGM_32148);

                // The keyword list and the SOnstige keyword are both passed for this prompt; the
                // reply is compared against KeyWord(...) for each choice below.
                m_clVdDocument.ActionUtility.SetAcceptedStringValues(astrKeywords, KeyWord(dorvoVioRes.KeyWord_SOnstige));
                csFunc = m_clVdDocument.ActionUtility.getUserString();

                m_clVdDocument.Prompt(null);

                // A null reply ends the menu at once, without the exit message.
                if (csFunc == null) return;

                // A string that matches none of the keywords keeps sc Ok, so the menu is simply
                // shown again.
                sc = StatusCode.Ok;

                if (csFunc.Equals(KeyWord(dorvoVioRes.KeyWord_eXit)))
                {
                    m_clVdDocument.Prompt("\r\n" + dorvoVioRes.IDS_DGM_30203);
                    m_clVdDocument.Prompt(null);
                    // The exit keyword prints the cancel message and sets Error, the only status
                    // that ends the loop apart from a null reply.
                    sc = StatusCode.Error;
                }
                else if (csFunc.Equals(KeyWord(dorvoVioRes.KeyWord_PUnkt)))
                {
                    CmdLineDlg_DigitizePoints();
                    sc = StatusCode.Ok;
                }
                else if (csFunc.Equals(KeyWord(dorvoVioRes.KeyWord_POlygon)))
                {
                    CmdLineDlg_DigitizePolygon();
                    sc = StatusCode.Ok;
                }
                else if (csFunc.Equals(KeyWord(dorvoVioRes.KeyWord_Kpoly)))
                {
                    CmdLineDlg_DigitizeKombiPolygon();
                    sc = StatusCode.Ok;
                }
                else if (csFunc.Equals(KeyWord(dorvoVioRes.KeyWord_Verbinde)))
                {
                    CmdLineDlg_Poly3D_Combine();
                    sc = StatusCode.Ok;
                }
            }
            while (sc == StatusCode.Ok);
        }

        /// <summary>
        /// Asks for a point and reports on which side of the given polyline it lies. bLinks starts
        /// as true and is then set by GetSideOfPoly. No point returns Cancel with bLinks still
        /// true.
        /// </summary>
        internal static DialogResult CmdLineDlg_GetSeiteVonPoly(vdDocument clVdDocument, PolyLine3D clPolyPkt, out bool bLinks)
        {
            bLinks = true;
            clVdDocument.Prompt(dorvoVioRes.IDS_DGM_32127);
            object retObj = clVdDocument.ActionUtility.getUserPoint();
            clVdDocument.Prompt(null);
            if (retObj == null) return DialogResult.Cancel;
            gPoint vd_gPoint = (gPoint)retObj;
            Point3D clFangpunkt = new Point3D(vd_gPoint.x, vd_gPoint.y, vd_gPoint.z);

            CL_aldenorVDRAW.GetSideOfPoly(clFangpunkt, clPolyPkt, out bLinks);

            return DialogResult.OK;
        }

        /// <summary>
        /// Builds offset settings from a slope parameter item: layer, color, side, step and width
        /// (as the horizontal distance) are copied, while the pen width, vertical distance and
        /// polyline are left empty or zero. Thinning is set to Do_3D with a max angle of 0.5 and a
        /// tolerance of 1e-5, and generalizing is switched off with a radius of 0.01.
        /// </summary>
        CL_aldenorPolyOffsetParameter CreateOffsetParameterFrom(CL_melbeVik_BoeschParameter clFromItem)
        {
            CL_aldenorPolyOffsetParameter clOb = new CL_aldenorPolyOffsetParameter();
            clOb.m_csLayer = clFromItem.m_csLayer;
            clOb.m_nColorIndex = clFromItem.m_nFarbe;
            clOb.m_dPenWidth = 0;
            clOb.m_bDoLinksVomPolygon = clFromItem.m_bDoLinksVomPolygon;

            clOb.m_dStep = clFromItem.m_dStep;
            clOb.m_dHorizDist = clFromItem.m_dBreite;
            clOb.m_dVertDist = 0;

            clOb.m_eAusduennen = CL_aldenorPolyOffsetParameter.eAusduennen.Do_3D;
            clOb.m_dMaxWkl = 0.5;
            clOb.m_dToleranz = 0.00001; ;

            clOb.m_clPoly = null;

            clOb.m_bGeneralisieren = false;
            clOb.m_dGeneralisierungsRadius = 0.01;
            return clOb;
        }

        /// <summary>
        /// Loops over picked polylines until GetPolygon_LineArc returns null. For each one it asks
        /// for the side, shows the offset dialog and, on OK, draws the offset polyline, optional
        /// helper lines and optionally a redrawn source polyline. A source with too few points or a
        /// cancelled side pick ends the whole command rather than only that pick.
        /// </summary>
        public void melbeVik_Poly3D_Versetzen(CL_aldenorPolyOffsetParameter clOffsetParameter)
        {
            vdHandle clEntidententity = null;
            // Default layer for new entities; once the dialog supplies a non-empty layer, that
            // layer stays in use for later picks in this call.
            string akt_Layer = m_clVdDocument.ActiveLayer.Name;

            while ((clEntidententity = CL_aldenorVDRAW.GetPolygon_LineArc(m_clVdDocument, dorvoVioRes.IDS_DGM_32117)) != null)
            {
                PolyLine3D clKörper = CL_aldenorVDRAW.GetPolyVekFromEntity(m_clVdDocument, clEntidententity, false);
                if (clKörper == null || clKörper.Count < 2)
                {
                    CL_aldenorVDRAW.HighLightEntity(m_clVdDocument, clEntidententity, false);
                    m_clVdDocument.Prompt("\r\n" + dorvoVioRes.IDS_DGM_32363); // "... zu wenig Pkt
                    m_clVdDocument.Prompt(null);
                    return;
                }
                bool bLinks = true;
                DialogResult dlg = CmdLineDlg_GetSeiteVonPoly(m_clVdDocument, clKörper, out bLinks);
                if (dlg != DialogResult.OK)
                {
                    CL_aldenorVDRAW.HighLightEntity(m_clVdDocument, clEntidententity, false);
                    m_clVdDocument.Prompt("\r\n" + dorvoVioRes.IDS_DGM_30203); // "Funktion vom User abgebrochen. Kein Körper erzeugt"
                    m_clVdDocument.Prompt(null);
                    return;
                }
                // The side picked on screen is written into the parameters before the dialog
                // opens, so the dialog starts with it.
                clOffsetParameter.m_bDoLinksVomPolygon = bLinks;

                Frm_melbeVik_Poly3D_Versetzen dlgPolyOffset = new Frm_melbeVik_Poly3D_Versetzen(this,
                                                                                            clOffsetParameter);
                DialogResult Frmret = dlgPolyOffset.ShowDialog();

                if (Frmret == DialogResult.OK)
                {

                    // The dialog's parameters replace the caller's object for this and all later
                    // iterations.
                    clOffsetParameter = dlgPolyOffset.OffsetParameter;

                    PolyLine3D clHilfs = null;
                    List<Line3D> clLl_HilfslinienLad = new List<Line3D>();
                    // These two values are overwritten after the dialog, so whatever the dialog
                    // set for the generalizing radius and the tolerance is not used here.
                    clOffsetParameter.m_dGeneralisierungsRadius = 0.01;
                    clOffsetParameter.m_dToleranz = 0.000000001;

                    if (CL_aldenorVDRAW.Poly3D_Versetzen(clKörper, out clHilfs, out clLl_HilfslinienLad, clOffsetParameter))
                    {

                        // Every entity created or deleted up to Undo("end") belongs to one undo
                        // group.
                        m_clVdDocument.CommandAction.Undo("begin");

                        if (!String.IsNullOrEmpty(clOffsetParameter.m_csLayer)) akt_Layer = clOffsetParameter.m_csLayer;
                        // Hilfslinien auf
                        if (dlgPolyOffset.PlotHilfslinien && clLl_HilfslinienLad.Count > 0)
                        {
                            for (int i = 0; i < clLl_HilfslinienLad.Count; i++)
                            {
                                // Zero-length helper lines (both ends identical in 3D) are
                                // skipped; the others are drawn from Pkt1 to Pkt0.
                                if (clLl_HilfslinienLad[i].Pkt0.IDENT_3D(clLl_HilfslinienLad[i].Pkt1))
                                {
                                }
                                else CL_aldenorVDRAW.CreatePolyline3D(m_clVdDocument,
                                                                  clLl_HilfslinienLad[i].Pkt1,
                                                                  clLl_HilfslinienLad[i].Pkt0,
                                                                  akt_Layer,
                                                                  clOffsetParameter.m_nColorIndex,
                                                                  null);
                            }
                        }
                        if (dlgPolyOffset.PlotPolygon && clKörper.Count > 1)
                        {
                            string csLayerAkt = null;
                            int iFarbe = 0;

                            // The source entity is replaced by a new polyline built from the same
                            // vertices, keeping its original layer and color. The handle is nulled
                            // so that the unhighlight at the end of the iteration does not touch
                            // the deleted entity.
                            CL_aldenorVDRAW.GetLayerAndColor(m_clVdDocument, clEntidententity, out csLayerAkt, out iFarbe);
                            CL_aldenorVDRAW.DeleteEntity(m_clVdDocument, clEntidententity);
                            clEntidententity = null;
                            CL_aldenorVDRAW.CreatePolyline3D(m_clVdDocument,
                                                         clKörper,
                                                         csLayerAkt,
                                                         iFarbe,
                                                         null);
                        }
                        // clHilfs is filled by Poly3D_Versetzen when that call succeeds; with
                        // fewer than two points nothing is drawn.
                        if (clHilfs.Count > 1)
                        {
                            // Rounding to 5 decimals runs before thinning, so the thinning tests
                            // work on the rounded coordinates.
                            clHilfs.RoundPoints(5);
                            // Und hier die Ausduennung
                            if (clOffsetParameter.m_eAusduennen != 0) // nur bei JA
                            {
                                // Do_2D uses the 2D angle thinning with m_dMaxWkl, every other
                                // thinning mode the 3D tolerance.
                                if (clOffsetParameter.m_eAusduennen == CL_aldenorPolyOffsetParameter.eAusduennen.Do_2D)
                                    clHilfs.PunkteAusduennen_2D(clOffsetParameter.m_dMaxWkl);
                                else
                                    clHilfs.PunkteAusduennen_3D(clOffsetParameter.m_dToleranz);
                            }

                            CL_aldenorVDRAW.CreatePolyline3D(m_clVdDocument,
                                                         clHilfs,
                                                         akt_Layer,
                                                         clOffsetParameter.m_nColorIndex,
                                                         null);
                        }

                        m_clVdDocument.CommandAction.Undo("end");
                        m_clVdDocument.Redraw(true);

                    }
                }
                // Removes the pick highlight when the source entity still exists, that is, when
                // the dialog was cancelled, the offset failed or the source was not redrawn.
                if (clEntidententity != null) CL_aldenorVDRAW.HighLightEntity(m_clVdDocument, clEntidententity, false);
            }
        }

        /// <summary>
        /// Same pick, side and dialog sequence as melbeVik_Poly3D_Versetzen, but uses
        /// Poly3D_Offset_EX, which can return several offset polylines; of the dialog settings,
        /// only the horizontal distance, the vertical distance and the side are passed to it.
        /// </summary>
        public void melbeVik_Poly3D_Offset(CL_aldenorPolyOffsetParameter clOffsetParameter)
        {
            vdHandle clEntidententity = null;
            string akt_Layer = m_clVdDocument.ActiveLayer.Name;


            while ((clEntidententity = CL_aldenorVDRAW.GetPolygon_LineArc(m_clVdDocument, dorvoVioRes.IDS_DGM_32117)) != null)
            {
                PolyLine3D clKörper = CL_aldenorVDRAW.GetPolyVekFromEntity(m_clVdDocument, clEntidententity, false);

                // With fewer than two points there is nothing to offset, so the highlight is
                // cleared and the command ends.
                if (clKörper == null || clKörper.Count < 2)
                {
                    CL_aldenorVDRAW.HighLightEntity(m_clVdDocument, clEntidententity, false);
                    m_clVdDocument.Prompt("\r\n" + dorvoVioRes.IDS_DGM_32363); // zu wenig Pkt
                    m_clVdDocument.Prompt(null);
                    return;
                }
                bool bLinks = true;
                DialogResult dlg = CmdLineDlg_GetSeiteVonPoly(m_clVdDocument, clKörper, out bLinks);
                if (dlg != DialogResult.OK)
                {
                    CL_aldenorVDRAW.HighLightEntity(m_clVdDocument, clEntidententity, false);
                    m_clVdDocument.Prompt("\r\n" + dorvoVioRes.IDS_DGM_30203); // "Funktion abgebrochen. Kein Körper erzeugt"
                    m_clVdDocument.Prompt(null);
                    return;
                }
                clOffsetParameter.m_bDoLinksVomPolygon = bLinks;

                Frm_melbeVik_Poly3D_Versetzen dlgPolyOffset = new Frm_melbeVik_Poly3D_Versetzen(this,
                                                                                            clOffsetParameter);
                DialogResult Frmret = dlgPolyOffset.ShowDialog();

                if (Frmret == DialogResult.OK)
                {
                    // As in the other offset command, the dialog result replaces the parameter
                    // object for later picks.
                    clOffsetParameter = dlgPolyOffset.OffsetParameter;

                    List<PolyLine3D> clLl_VersatzPolygone = null;

                    if (CL_aldenorVDRAW.Poly3D_Offset_EX(m_clVdDocument,
                                         clKörper,
                                         out clLl_VersatzPolygone,
                                         clOffsetParameter.m_dHorizDist,
                                         clOffsetParameter.m_dVertDist,
                                         clOffsetParameter.m_bDoLinksVomPolygon))
                    {

                        // The source vertices are thinned with a fixed tolerance of 1e-5 after the
                        // offset is computed, so the thinning affects only the redrawn source
                        // polyline and not the offset result.
                        clKörper.PunkteAusduennen_3D(0.00001);

                        m_clVdDocument.CommandAction.Undo("begin");

                        // The dialog layer, if given, is used for all offset polylines; otherwise
                        // the active layer read at the start is used.
                        if (!String.IsNullOrEmpty(clOffsetParameter.m_csLayer)) akt_Layer = clOffsetParameter.m_csLayer;

                        if (dlgPolyOffset.PlotPolygon && clKörper.Count > 1)
                        {
                            string csLayerAkt = null;
                            int iFarbe = 0;
                            // Layer and color are read before the delete, because the handle is no
                            // longer valid afterwards.
                            CL_aldenorVDRAW.GetLayerAndColor(m_clVdDocument, clEntidententity, out csLayerAkt, out iFarbe);
                            CL_aldenorVDRAW.DeleteEntity(m_clVdDocument, clEntidententity);
                            clEntidententity = null;
                            CL_aldenorVDRAW.CreatePolyline3D(m_clVdDocument,
                                                         clKörper,
                                                         csLayerAkt,
                                                         iFarbe,
                                                         null);
                        }


                        // Each list entry is drawn with the same layer and the same color index
                        // taken from the parameters.
                        for (int i = 0; i < clLl_VersatzPolygone.Count; i++)
                        // i = 0 -> Plot in VersatzLine Layer + Color
                        // 1 -> BoeschLine Layer und Color
                        // 2 -> Velouere Layer, Color; usw...
                        {

                            CL_aldenorVDRAW.CreatePolyline3D(m_clVdDocument,
                                                         clLl_VersatzPolygone[i],
                                                         akt_Layer,
                                                         clOffsetParameter.m_nColorIndex,
                                                         null);
                        }

                        // Ends the undo group opened above, so the redrawn source and all offset
                        // polylines undo together.
                        m_clVdDocument.CommandAction.Undo("end");
                        m_clVdDocument.Redraw(true);
                    }
                }
                if (clEntidententity != null) CL_aldenorVDRAW.HighLightEntity(m_clVdDocument, clEntidententity, false);
            }

        }

        /// <summary>
        /// Replaces nothing but adds a block symbol at the insertion point of each selected point
        /// entity, repeating the selection until the user returns no selection.
        /// </summary>
        internal void melbeVik_PointToSymbol()
        {
            // An empty digitizing layer falls back to layer "0" and stays set in the field for
            // later commands.
            if (String.IsNullOrEmpty(m_csAktDigiLayer)) m_csAktDigiLayer = "0";
            // The symbol dialog is shown only when no symbol is set yet; the standard name is
            // assigned first, so the dialog opens with it.
            if (String.IsNullOrEmpty(m_csAktDigiPktSymbol))
            {
                m_csAktDigiPktSymbol = dorvoVioRes.IDS_FIL_31102; // Standard
                Dlg_QueryPunktsymbol();
            }

            StatusCode sc = StatusCode.Cancel;
            // One Point3D is reused and set again for every point entity before each insert.
            Point3D clOrigin = new Point3D();
            do
            {

                m_clVdDocument.Prompt(dorvoVioRes.IDS_DGM_32301); // Bitte Punkte waehlen . . . "
                vdSelection clVdSelection = m_clVdDocument.ActionUtility.getUserSelection();
                m_clVdDocument.Prompt(null);
                // Error is the default, so a null selection (a cancelled selection) ends the loop;
                // a returned selection sets Ok and asks again.
                sc = StatusCode.Error;
                if (clVdSelection != null)
                {
                    foreach (vdFigure vdFig in clVdSelection)
                    {
                        // Figures that are not vdPoint entities are skipped, and the point
                        // entities themselves stay in the drawing.
                        if (CL_aldenorVDRAW.IsTypeOf(vdFig, typeof(vdPoint)))
                        {
                            vdPoint clPt = (vdPoint)vdFig;
                            clOrigin.Set(clPt.InsertionPoint.x,
                                         clPt.InsertionPoint.y,
                                         clPt.InsertionPoint.z);
                            // Each symbol uses the current digitizing scale and layer fields, so
                            // changing them between runs changes every new insert.
                            CL_aldenorVDRAW.BlockInsert(m_clVdDocument,
                                                    m_csAktDigiPktSymbol,
                                                    clOrigin,
                                                    m_dAktDigiMassstab,
                                                    0,
                                                    m_csAktDigiLayer,
                                                    null);
                        }
                    }
                    // One redraw per selection batch rather than one per inserted symbol.
                    m_clVdDocument.Redraw(true);
                    sc = StatusCode.Ok;
                }

            }
            while (sc == StatusCode.Ok);
        }
    }
}
