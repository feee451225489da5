/*
 * Builds the DGM held by this loader from a VectorDraw drawing and finds the point symbols and
 * label positions used when it is drawn. Each loader adds a temporary type-filtered selection to
 * m_clVdDocument, calls Clear(), collects the candidate layers or DGM names, asks the user through
 * a dialog when several remain, converts the matching entities and removes the selection again in
 * a finally block. 3D faces are turned into points and triangles directly. Polyfaces go through
 * Convert_Polyface, which appends to Punkte, adds triangles and sets the current color, layer and
 * FileName_Pkt from the polyface it converts.
 */
using aldenor.DGM;
using aldenor.GEO;
using aldenor.VDRAW;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using eSelectDGM = aldenor.DGM_VD.FRM_VD_melbeVik_Select_DgmName.eSelectDGM;

namespace aldenor.DGM_VD
{

    public partial class VectorDrawDgmLoader : DgmBase
    {

        /// <summary>
        /// Loads every vd3DFace on one layer into an emptied DGM. It returns false when the drawing
        /// has no 3D faces or the user cancels the layer dialog. The dialog is skipped when all
        /// faces share one layer.
        /// </summary>
        public bool Load_3DFacesEX(string csAktEnvPath)
        {
            // The selection is held only for the duration of this call and is removed in the
            // finally block, so an exception during conversion does not leave it in the document.
            vdSelection clVdSelFaces = m_clVdDocument.Selections.Add("3D_Faces");
            vdFilterObject clVdFilter = new vdFilterObject();
            clVdFilter.Types.AddItem("vd3DFace");
            clVdSelFaces.FilterSelect(clVdFilter);
            try
            {
                // The DGM is emptied before any face is read, so the result holds only the chosen
                // layer, and the early returns below leave it empty.
                Clear();

                // Distinct layer names in the order first seen; Contains keeps each name once even
                // when many faces share a layer.
                List<string> csLayerNames = new List<string>();
                for (int i = 0; i < clVdSelFaces.Count; i++)
                {
                    vd3DFace clVd3DFace = (vd3DFace)clVdSelFaces[i];
                    if (!csLayerNames.Contains(clVd3DFace.Layer.Name))
                        csLayerNames.Add(clVd3DFace.Layer.Name);
                }
                // With no 3D faces in the drawing the DGM stays cleared and nothing is saved.
                if (csLayerNames.Count == 0)
                    return false;

                string szLayer = string.Empty;
                if (csLayerNames.Count > 1)
                {
                    FRM_melbeVik_Import_3DFaces clFrmImport = new FRM_melbeVik_Import_3DFaces(this, csAktEnvPath, csLayerNames);
                    if (clFrmImport.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        return false;
                    szLayer = clFrmImport.SelectedLayer;
                }
                else
                    szLayer = csLayerNames[0];

                // clPkt and nPunktIndex are reused for every corner; nPunktIndex receives the
                // index of the found or newly added point.
                Point3D clPkt = null;
                int nPunktIndex = -1;
                // Sized four to hold all corners of a 3D face.
                int[] nDreieckpunkt = new int[4];

                for (int i = 0; i < clVdSelFaces.Count; i++)
                {
                    vd3DFace clVd3DFace = (vd3DFace)clVdSelFaces[i];
                    if (!clVd3DFace.Layer.Name.Equals(szLayer))
                        continue;
                    // All four vertices are read; a fourth corner that differs from the third and
                    // the first adds a second triangle, so quads keep both halves.
                    for (int j = 0; j < 4; j++)
                    {
                        clPkt = new Point3D(clVd3DFace.VertexList[j].x, clVd3DFace.VertexList[j].y, clVd3DFace.VertexList[j].z);
                        // Corners within 0.01 of an existing point reuse that point, so
                        // neighbouring faces share vertices; for example (0,0,0) and (0.005,0,0)
                        // map to one index.
                        if (Punkte.PunktExistiert(clPkt, 0.01, ref nPunktIndex)/*already exist*/) {
                            nDreieckpunkt[j] = nPunktIndex;
                        }//if
                        else
                        {
                            Punkte.AddNewPunkt(clPkt, null, ref nPunktIndex);
                            nDreieckpunkt[j] = nPunktIndex;
                        }//else
                    }//for
                    // A face whose fourth corner repeats the third or first gives one triangle
                    // (0,1,2); otherwise the quad 0-1-2-3 is split along the diagonal 0-2 into
                    // (0,1,2) and (0,2,3).
                    AddDreieck(nDreieckpunkt[0], nDreieckpunkt[1], nDreieckpunkt[2]);
                    if (nDreieckpunkt[3] != nDreieckpunkt[2] && nDreieckpunkt[3] != nDreieckpunkt[0])
                        AddDreieck(nDreieckpunkt[0], nDreieckpunkt[2], nDreieckpunkt[3]);
                }//for
            }
            finally
            {
                // Only the selection object is removed here; the faces themselves stay in the
                // drawing.
                m_clVdDocument.Selections.RemoveItem(clVdSelFaces);
            }
            return true;
        }//Load_3DFacesEX

        /// <summary>
        /// Like Load_3DFacesEX, but the layer dialog is always shown, even for one layer or none,
        /// and the DGM is written with SaveDgmToFile afterwards, whose result is not checked.
        /// </summary>
        public bool Load_3DFaces(string csAktEnvPath)
        {
            vdSelection clVdSelFaces = m_clVdDocument.Selections.Add("3D_Faces");
            vdFilterObject clVdFilter = new vdFilterObject();
            clVdFilter.Types.AddItem("vd3DFace");
            clVdSelFaces.FilterSelect(clVdFilter);
            try
            {
                Clear();

                List<string> csLayerNames = new List<string>();
                for (int i = 0; i < clVdSelFaces.Count; i++)
                {
                    vd3DFace clVd3DFace = (vd3DFace)clVdSelFaces[i];
                    if (!csLayerNames.Contains(clVd3DFace.Layer.Name))
                        csLayerNames.Add(clVd3DFace.Layer.Name);
                }

                // The dialog is built and shown before the list is checked, so an empty list still
                // reaches the user.
                FRM_melbeVik_Import_3DFaces clFrmImport = new FRM_melbeVik_Import_3DFaces(this, csAktEnvPath, csLayerNames);
                if (clFrmImport.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return false;

                Point3D clPkt = null;
                int nPunktIndex = -1;
                int[] nDreieckpunkt = new int[4];
                string szLayer = clFrmImport.SelectedLayer;
                for (int i = 0; i < clVdSelFaces.Count; i++)
                {
                    vd3DFace clVd3DFace = (vd3DFace)clVdSelFaces[i];
                    if (!clVd3DFace.Layer.Name.Equals(szLayer))
                        continue;
                    for (int j = 0; j < 4; j++)
                    {
                        clPkt = new Point3D(clVd3DFace.VertexList[j].x, clVd3DFace.VertexList[j].y, clVd3DFace.VertexList[j].z);
                        if (Punkte.PunktExistiert(clPkt, 0.01, ref nPunktIndex)/*already exist*/){
                            nDreieckpunkt[j] = nPunktIndex;
                        }//if
                        else {
                            Punkte.AddNewPunkt(clPkt, null, ref nPunktIndex);
                            nDreieckpunkt[j] = nPunktIndex;
                        }//else
                    }//for
                    AddDreieck(nDreieckpunkt[0], nDreieckpunkt[1], nDreieckpunkt[2]);
                    if (nDreieckpunkt[3] != nDreieckpunkt[2] && nDreieckpunkt[3] != nDreieckpunkt[0])
                        AddDreieck(nDreieckpunkt[0], nDreieckpunkt[2], nDreieckpunkt[3]);
                }//for
            }
            finally
            {
                m_clVdDocument.Selections.RemoveItem(clVdSelFaces);
            }
            // Reached only after the selection is removed; a cancelled dialog returns false before
            // saving.
            this.SaveDgmToFile();
            return true;
        }//Load_3DFaces


        /// <summary>
        /// Appends one polyface to the DGM: every vertex becomes a new point, the face list becomes
        /// triangles, and the polyface's color, layer and derived file name become the current
        /// ones. The return is dgmError_NoDgmData when a face refers to a point that cannot be
        /// found or when removing double points fails. Triangles added before that failure stay in
        /// the DGM.
        /// </summary>
        internal DGM_Result Convert_Polyface(vdPolyface VdPolyface)
        {
            Point3D clPkt = null;
            int nPunktIndex = -1;
            // Index 3 holds the optional fourth corner of a face; the split into one or two
            // triangles depends on it below.
            int[] nDreieckpunkt = new int[4]; //max 4 Punkte für 1Dreieck

            //Polyface anpassen; enthaltene Punkte in clPkt schreiben 
            // The loaders' loops convert each polyface of a layer or model in turn: its points and
            // triangles are added to those read before, its points numbered on ("#n") after those.
            int nNrBasis = Punkte.Count;
            // Every vertex is added without a tolerance check, so one new point per vertex is
            // appended after the nNrBasis points already present.
            for (int j = 0; j < VdPolyface.VertexList.Count; j++)
            {
                clPkt = new Point3D(VdPolyface.VertexList[j].x, VdPolyface.VertexList[j].y, VdPolyface.VertexList[j].z);

                Punkte.AddNewPunkt(clPkt, null, ref nPunktIndex);
            }//for
            // Runs once after all vertices of this polyface are added; when Punkte.m_lAnzPktIdent
            // is above zero afterwards, DelDoppeltePunkte is called below once the triangles are
            // built.
            Punkte.CheckIdentPkt(0.0);		// Kosmetische Arbeit

            //Punkte austauschen in Bezug auf FaceList, so dass die Indizes wieder
            //stimmen (gleiche Punktkoordinaten dürfen nur durch den einen Punkt ersetzt werden)
            for (int i = 0; i < VdPolyface.FaceList.Count; i++)
            {
                // Each face takes five FaceList entries: the four read here with i++ and one more
                // skipped by the loop's own i++. Entries are one-based, so subtracting 1 turns
                // entry 3 into vertex 2, and an entry of 0 becomes -1.
                nDreieckpunkt[0] = VdPolyface.FaceList[i++] - 1;
                nDreieckpunkt[1] = VdPolyface.FaceList[i++] - 1;
                nDreieckpunkt[2] = VdPolyface.FaceList[i++] - 1;
                nDreieckpunkt[3] = VdPolyface.FaceList[i++] - 1;

                for (int j = 0; j < 4; j++)
                {
                    //auch der Punkt 0 kann ein negatives Bit haben -->rausnehmen
                    if (nDreieckpunkt[j] < 0)
                        continue;
                    // Points are looked up by the number "#n" built from the one-based vertex
                    // position after nNrBasis, not by list position, because the point list is
                    // sorted and may no longer match the drawing's vertex order.
                    string csPktNr = string.Format("#{0}", nNrBasis + nDreieckpunkt[j] + 1);
                    bool bIdentPunkt = false;
                    // Example: with nNrBasis = 10 and FaceList entry 3, the vertex is 2 and the
                    // number searched is "#13", the third point of this polyface. bIdentPunkt is
                    // read out but not used.
                    nPunktIndex = Punkte.IndexNrSorted(csPktNr, out bIdentPunkt);
                    // A face pointing past the vertex list ends the conversion with an error;
                    // faces converted so far remain.
                    if (nPunktIndex < 0)
                        return DGM_Result.dgmError_NoDgmData;
                    nDreieckpunkt[j] = nPunktIndex;
                }//for

                // Only a missing (negative) fourth corner or one equal to the first gives a single
                // triangle; otherwise the split is (0,1,2) and (0,2,3), as for 3D faces.
                if (nDreieckpunkt[3] < 0 || nDreieckpunkt[3] == nDreieckpunkt[0])   // 4. Punkt fehlt oder gleich 1. Punkt
                {
                    AddDreieck(nDreieckpunkt[0], nDreieckpunkt[1], nDreieckpunkt[2]);
                }//if
                else  // Polygon / 4. Punkt auch vorhanden
                {
                    AddDreieck(nDreieckpunkt[0], nDreieckpunkt[1], nDreieckpunkt[2]);
                    AddDreieck(nDreieckpunkt[0], nDreieckpunkt[2], nDreieckpunkt[3]);
                }//else

            }//for
            //Doppelte Punkte beseitigen
            if (Punkte.m_lAnzPktIdent > 0)
            {
                // Runs after the triangles are added, so their indices are still those found by
                // IndexNrSorted when the double points are removed.
                if (!this.DelDoppeltePunkte())
                    return DGM_Result.dgmError_NoDgmData;
            }//if

            // These fields are overwritten by each polyface converted, so after a multi-polyface
            // load they describe the last one.
            CurrentColor = VdPolyface.PenColor.SystemColor;
            m_nCurrentColorIndex = VdPolyface.PenColor.ColorIndex;
            CurrentAlphaBlending = VdPolyface.PenColor.AlphaBlending;
            CurrentLayerDgm = VdPolyface.Layer.Name;
            this.FileName_Pkt = DgmNameFromLayerName(VdPolyface.Layer.Name);
            m_bLoadedFromDrawing = true;
            return DGM_Result.dgmError_None;
        }//Convert_Polyface

        /// <summary>
        /// <para>Lädt alle Polyfaces im Zeichnungsdokument in ein neues oder bereits vorhandene DGM. </para>
        /// <para>Es können mehreren Polyfaceebenen enthalten sein. Eine der DGM-Polyfaceebenen ist dabei zu selektieren </para>
        /// <para>(vom Nutzer per Dialog), bzw. als einzige Ebene mit Polyface-Inhalten im Zeichnungsdokument vorhanden. </para>
        /// </summary>
        /// <param name="csAktEnvPath"></param>
        /// <returns></returns>
        public DGM_Result eLoad_PolyfacesEX(string csAktEnvPath)
        {
            // Collects all vdPolyface entities. The selection reuses the name "3D_Faces" and is
            // emptied and removed in finally.
            vdSelection clVdSelPolyface = m_clVdDocument.Selections.Add("3D_Faces");
            vdFilterObject clVdFilter = new vdFilterObject();
            clVdFilter.Types.AddItem("vdPolyface");
            clVdSelPolyface.FilterSelect(clVdFilter);
            try
            {
                Clear();

                //Layernamest alle vdPolyface-Entities einer Zeichnung, um
                //davon das einzig zutreffende für das DGM auszuwählen
                List<string> csLayerNames = new List<string>();
                for (int i = 0; i < clVdSelPolyface.Count; i++)
                {
                    vdPolyface clVdPolyface = (vdPolyface)clVdSelPolyface[i];
                    if (!csLayerNames.Contains(clVdPolyface.Layer.Name))
                        csLayerNames.Add(clVdPolyface.Layer.Name);
                }

                // No polyfaces at all gives a distinct error code rather than a cancel.
                if (csLayerNames.Count == 0)
                    return DGM_Result.dgmError_melbeVikByNameFromDrawing_NoEntities;

                string szLayer = string.Empty;
                // The user chooses only when polyfaces lie on more than one layer; a single layer
                // is taken without asking.
                if (csLayerNames.Count > 1)
                {
                    FRM_melbeVik_Import_3DFaces clFrmImport = new FRM_melbeVik_Import_3DFaces(this, csAktEnvPath, csLayerNames);
                    if (clFrmImport.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        return DGM_Result.dgmError_Import_CanceledByUser;
                    szLayer = clFrmImport.SelectedLayer;
                }
                else
                    szLayer = csLayerNames[0];

                // Every polyface on the chosen layer is appended in turn to the cleared DGM, so
                // several polyfaces on one layer merge into one model.
                for (int i = 0; i < clVdSelPolyface.Count; i++)
                {
                    vdPolyface clVdPolyface = (vdPolyface)clVdSelPolyface[i];
                    if (!clVdPolyface.Layer.Name.Equals(szLayer))
                        continue;

                    // The first failing polyface stops the load and its code is returned; the
                    // finally block still cleans up the selection.
                    DGM_Result eHdl = this.Convert_Polyface(clVdPolyface);
                    if (eHdl != DGM_Result.dgmError_None)
                        return eHdl;
                }//for
            }
            finally 
            {
                // RemoveAll empties the selection before it is taken out of the document's
                // selection list.
                clVdSelPolyface.RemoveAll();
                m_clVdDocument.Selections.RemoveItem(clVdSelPolyface);
            }
            return DGM_Result.dgmError_None;
        }//eLoad_PolyfacesEX

        /// <summary>
        /// Boolean form of eLoad_PolyfacesEX; any error or cancel gives false.
        /// </summary>
        public bool Load_PolyfacesEX(string csAktEnvPath)
        {
            return eLoad_PolyfacesEX(csAktEnvPath) == DGM_Result.dgmError_None;
        }//Load_PolyfacesEX

        /// <summary>
        /// Like eLoad_PolyfacesEX, but the layer dialog is always shown once polyfaces exist, and
        /// after a successful load the DGM is saved; the save result becomes the return value.
        /// </summary>
        public DGM_Result eLoad_Polyfaces(string csAktEnvPath)
        {
            DGM_Result eRetCode = DGM_Result.dgmError_None;

            vdSelection clVdSelPolyface = m_clVdDocument.Selections.Add("3D_Faces");
            vdFilterObject clVdFilter = new vdFilterObject();
            clVdFilter.Types.AddItem("vdPolyface");
            clVdSelPolyface.FilterSelect(clVdFilter);
            try
            {
                Clear();

                //Layernamest alle vdPolyface-Entities einer Zeichnung, um
                //davon das einzig zutreffende für das DGM auszuwählen
                List<string> csLayerNames = new List<string>();
                for (int i = 0; i < clVdSelPolyface.Count; i++)
                {
                    vdPolyface clVdPolyface = (vdPolyface)clVdSelPolyface[i];
                    if (!csLayerNames.Contains(clVdPolyface.Layer.Name))
                        csLayerNames.Add(clVdPolyface.Layer.Name);
                }
                if (csLayerNames.Count == 0)
                    return DGM_Result.dgmError_melbeVikByNameFromDrawing_NoEntities;

                // The dialog is shown even when only one layer holds polyfaces.
                FRM_melbeVik_Import_3DFaces clFrmImport = new FRM_melbeVik_Import_3DFaces(this, csAktEnvPath, csLayerNames);
                DialogResult eUserSelect = clFrmImport.ShowDialog();
                if (eUserSelect != DialogResult.OK)
                    return DGM_Result.dgmError_Import_CanceledByUser;
                string szLayer = clFrmImport.SelectedLayer;

                for (int i = 0; i < clVdSelPolyface.Count; i++)
                {
                    vdPolyface clVdPolyface = (vdPolyface)clVdSelPolyface[i];
                    if (!clVdPolyface.Layer.Name.Equals(szLayer))
                        continue;

                    eRetCode = this.Convert_Polyface(clVdPolyface);
                    if (eRetCode != DGM_Result.dgmError_None)
                        return eRetCode;
                }//for
            }
            finally
            {
                clVdSelPolyface.RemoveAll();
                m_clVdDocument.Selections.RemoveItem(clVdSelPolyface);
            }
            // Reached only when every polyface converted; error and cancel returns skip the save.
            eRetCode = this.SaveDgmToFile();
            return eRetCode;
        }//eLoad_Polyfaces

        /// <summary>
        /// Boolean form of eLoad_Polyfaces, true only when loading and saving both succeed.
        /// </summary>
        public bool Load_Polyfaces(string csAktEnvPath)
        {
            return eLoad_Polyfaces(csAktEnvPath) == DGM_Result.dgmError_None;
        }//Load_Polyfaces

        /// <summary>
        /// Loads the polyface tagged as DGM from the entities that SelectAllEntitiesInDrawing
        /// returns for csDgmName. FileName_Pkt is set to csDgmName whether or not conversion
        /// succeeded, and with no tagged polyface the result is dgmError_None with an empty DGM.
        /// </summary>
        public DGM_Result eLoad_melbeVikByNameFromDrawing(string csDgmName)
        {
            vdSelection clVdSelDGM = SelectAllEntitiesInDrawing(m_clVdDocument, csDgmName);
            if (clVdSelDGM == null)
                return DGM_Result.dgmError_melbeVikByNameFromDrawing_NoSelection;
            Clear();

            DGM_Result eRetCode = DGM_Result.dgmError_None;
            // Walks the selection from its end, so the first tagged polyface met is the last in
            // selection order.
            for (int i = clVdSelDGM.Count - 1; i >= 0; i--)
            {
                vdFigure clVdFigure = clVdSelDGM[i];
                vdXProperties plXProperties = clVdFigure.XProperties;
                if (clVdFigure.Deleted || plXProperties == null)
                    continue;
                // Only figures tagged with PolyfaceXDataCode are cast to vdPolyface; deleted
                // figures and those without XProperties were skipped above.
                if (IstDGM(clVdFigure, PolyfaceXDataCode))
                {
                    vdPolyface clVdPolyface = (vdPolyface)clVdSelDGM[i];
                    eRetCode = Convert_Polyface(clVdPolyface);
                    if (eRetCode != DGM_Result.dgmError_None)
                    {
                        break;
                    }
                    else
                        clVdSelDGM.RemoveAt(i);
                    // The loop ends after the first tagged polyface, whether its conversion
                    // succeeded or not.
                    break;
                }
            }
            // Overrides the file name Convert_Polyface derived from the layer name.
            FileName_Pkt = csDgmName;
            clVdSelDGM.RemoveAll();
            m_clVdDocument.Selections.RemoveItem(clVdSelDGM);
            return eRetCode;
        }//eLoad_melbeVikByNameFromDrawing

        public bool Load_melbeVikByNameFromDrawing(string csDgmName)
        {
            return eLoad_melbeVikByNameFromDrawing(csDgmName) == DGM_Result.dgmError_None;
        }


        /// <summary>
        /// Loads a complete DGM by name: first all tagged polyfaces, then the boundary,
        /// inner-boundary chains and break lines among the remaining entities. The first polyface
        /// that fails to convert is returned as the error; otherwise the result is dgmError_None.
        /// </summary>
        public DGM_Result eLoad_TotalgtcDgmByNameFromDrawing(string csDgmName)
        {
            vdSelection clVdSelDGM = SelectAllEntitiesInDrawing(m_clVdDocument, csDgmName);
            if (clVdSelDGM == null)
                return DGM_Result.dgmError_melbeVikByNameFromDrawing_NoSelection;
            Clear();

            DGM_Result eRetCode = DGM_Result.dgmError_None;
            try
            {
                // Iterating backwards lets RemoveAt(i) drop a converted polyface without shifting
                // the figures still to be visited, so the second loop sees only the non-polyface
                // entities.
                for (int i = clVdSelDGM.Count - 1; i >= 0; i--)
                {
                    vdFigure clVdFigure = clVdSelDGM[i];
                    vdXProperties plXProperties = clVdFigure.XProperties;
                    if (clVdFigure.Deleted || plXProperties == null)
                        continue;
                    if (IstDGM(clVdFigure, PolyfaceXDataCode))
                    {
                        vdPolyface clVdPolyface = (vdPolyface)clVdSelDGM[i];
                        eRetCode = Convert_Polyface(clVdPolyface);
                        if (eRetCode != DGM_Result.dgmError_None)
                            return eRetCode;
                        // Unlike eLoad_melbeVikByNameFromDrawing, the loop goes on after a
                        // success, so every tagged polyface is appended.
                        clVdSelDGM.RemoveAt(i);
                    }
                }//for
                // A given name wins; with an empty name the file name set by the last converted
                // polyface is kept, and "TempDGM" is used only when none was set.
                if (!string.IsNullOrEmpty(csDgmName))
                    FileName_Pkt = csDgmName;
                else if (string.IsNullOrEmpty(FileName_Pkt))
                    FileName_Pkt = "TempDGM";

                // Forward pass over the figures left after the polyfaces were removed; each figure
                // is tested against all three codes, so one figure can feed more than one
                // converter.
                for (int i = 0; i < clVdSelDGM.Count; i++)
                {
                    vdFigure clVdFigure = clVdSelDGM[i];
                    vdXProperties plXProperties = clVdFigure.XProperties;
                    if (clVdFigure.Deleted || plXProperties == null)
                        continue;

                    // Boundary polygon: the entity's coordinates go to ConvertToRnd and its layer
                    // becomes the current boundary layer.
                    if (IstDGM(clVdFigure, RoundXDataCode, csDgmName))
                    { //Rand (Koordinaten von Entity)
                        PolyLine3D clCoordList = CL_aldenorVDRAW.GetPolyVekFromEntity(clVdFigure, true);
                        CL_melbeVik_POLYGON plTmp = default(CL_melbeVik_POLYGON);
                        ConvertToRnd(clCoordList, ref plTmp);
                        CurrentLayerRnd = clVdFigure.Layer.Name;
                    }
                    // Inner-boundary chains go through ConvertToBrk with true; plain break lines
                    // below use false, and both set the current break-line layer.
                    if (IstDGM(clVdFigure, InnerRoundXDataCode, csDgmName))
                    { //Ketten aus IRND-Strukturlinien (Koordinaten von Entity)
                        PolyLine3D clCoordList = CL_aldenorVDRAW.GetPolyVekFromEntity(clVdFigure, true);
                        CL_melbeVik_POLYGON plTmp = default(CL_melbeVik_POLYGON);
                        ConvertToBrk(clCoordList, ref plTmp, true);
                        CurrentLayerBrk = clVdFigure.Layer.Name;
                    }

                    // The last matching figure's layer is the one kept in CurrentLayerBrk, whether
                    // it was an inner boundary or a break line.
                    if (IstDGM(clVdFigure, BreakXDataCode, csDgmName))
                    {//Bruchkanten
                        PolyLine3D clCoordList = CL_aldenorVDRAW.GetPolyVekFromEntity(clVdFigure, true);
                        CL_melbeVik_POLYGON plTmp = default(CL_melbeVik_POLYGON);
                        ConvertToBrk(clCoordList, ref plTmp, false);
                        CurrentLayerBrk = clVdFigure.Layer.Name;
                    }
                }

            }
            finally
            {
                clVdSelDGM.RemoveAll();
                m_clVdDocument.Selections.RemoveItem(clVdSelDGM);
            }
            return DGM_Result.dgmError_None;
        }//eLoad_TotalgtcDgmByNameFromDrawing

        public bool Load_TotalgtcDgmByNameFromDrawing(string csDgmName)
        {
            return eLoad_TotalgtcDgmByNameFromDrawing(csDgmName) == DGM_Result.dgmError_None;
        }

        /// <summary>
        /// Picks one DGM name from the drawing and loads it with Load_TotalgtcDgmByNameFromDrawing.
        /// bWithSaveAs is only passed on to the selection dialog.
        /// </summary>
        public bool SelectAndLoadDGM_FromDrawing(string csAktEnvPath, bool bWithSaveAs)
        {
            string szDGM = string.Empty;
            // DGMs among the selected entities take precedence; the whole drawing is searched only
            // when none are selected.
            List<string> csDGMNames = GetSelectedDgmsOfDrawing(m_clVdDocument);

            if (csDGMNames.Count == 0)
                csDGMNames = GetDgmsOfDrawing(m_clVdDocument);
            if (csDGMNames == null || csDGMNames.Count == 0)
                return false;

            // The dialog appears only for more than one candidate; a single DGM is loaded without
            // asking.
            if (csDGMNames.Count > 1)
            {
                FRM_VD_melbeVik_Select_DgmName frm = new FRM_VD_melbeVik_Select_DgmName(this, csAktEnvPath, csDGMNames,bWithSaveAs);
                DialogResult eUserSelect = frm.ShowDialog();
                if (eUserSelect != DialogResult.OK)
                    return false;
                szDGM = frm.SelectedDGM;
            }
            else
                szDGM = csDGMNames[0];

            if (this.Load_TotalgtcDgmByNameFromDrawing(szDGM))
                return true;

            return false;

        }

        /// <summary>
        /// Chooses where a DGM comes from and lets the loaders or the dialog load it.
        /// bLoadedFromFile starts true and stays true for the file-only modes and for a cancelled
        /// dialog; after the dialog it is true only when the user chose a file.
        /// </summary>
        public bool QueryAndLoad_FromDrawingOrFile(string csTitel, string csAktEnvPath, string csCmdName, 
            bool bOpenErrDatei, eSelectDGM _eSelectDGM, out bool bLoadedFromFile)
        {
            bLoadedFromFile = true;

            // The file-only modes skip the drawing search and go straight to QueryAndLoad or
            // QueryAndLoad_DG3.
            if(_eSelectDGM == eSelectDGM.OnlyDg1)
                return this.QueryAndLoad(csTitel, csAktEnvPath, csCmdName, bOpenErrDatei, false);
            if(_eSelectDGM == eSelectDGM.OnlyDg3)
                return this.QueryAndLoad_DG3(csTitel, csAktEnvPath, csCmdName, bOpenErrDatei, false);
            
            // Same candidate rule as SelectAndLoadDGM_FromDrawing: selected DGMs first, then all
            // DGMs in the drawing.
            List<string> csDGMNames = GetSelectedDgmsOfDrawing(m_clVdDocument);
            if (csDGMNames.Count == 0)
                csDGMNames = GetDgmsOfDrawing(m_clVdDocument);
            // Only the drawing-only modes need candidates; the other modes still show the dialog
            // so a file can be chosen.
            if ((_eSelectDGM == eSelectDGM.OnlyFromDrawing || _eSelectDGM == eSelectDGM.OnlyFromDrawingWithSaveAs)
                && (csDGMNames == null || csDGMNames.Count == 0))
                return false;

            FRM_VD_melbeVik_Select_DgmName frm = new FRM_VD_melbeVik_Select_DgmName(this, csAktEnvPath, csDGMNames, _eSelectDGM, csTitel, csCmdName, bOpenErrDatei);
            if (frm.ShowDialog() != DialogResult.OK)
                return false;

            // The dialog performs the loading itself; DGMgeladen reports whether it succeeded.
            bLoadedFromFile = !string.IsNullOrEmpty(frm.SelectedFilename);
            return frm.DGMgeladen;
        }
        /// <summary>
        /// Overload for callers that do not need to know whether the DGM came from a file.
        /// </summary>
        public bool QueryAndLoad_FromDrawingOrFile(string csTitel, string csAktEnvPath, string csCmdName, 
            bool bOpenErrDatei, eSelectDGM _eSelectDGM)
        {
            bool bLoadedFromFile;
            return QueryAndLoad_FromDrawingOrFile(csTitel, csAktEnvPath, csCmdName, bOpenErrDatei, _eSelectDGM, out bLoadedFromFile);
        }



        /// <summary>
		/// Entfernt den Pfad aus dem Punktsymbol-Dateinamen, wenn er einer der Symbol-Suchordner ist
		/// </summary>
		/// <param name="clDgmApplication"></param>
		/// <param name="csPktSymbol"></param>
		/// <returns></returns>
		public static string TrimPunktsymbol_Filename(CL_melbeVik_App clDgmApplication, string csPktSymbol)
		{
            // Strips the folder from a symbol path when that folder is one of the symbol search
            // folders, compared case-insensitively, so the name can be found again through the
            // search.
            string sPath = Path.GetDirectoryName(csPktSymbol);

            List<string> csPp = clDgmApplication.ListOfSymbolSearchFolders(csPktSymbol);

            for (int i = 0; i < csPp.Count; i++)
            {
                // Example: "C:\Sym\a.vdf" with a search folder "c:\sym" returns "a.vdf"; a path in
                // any other folder is returned unchanged.
                if (sPath.Equals(csPp[i], System.StringComparison.InvariantCultureIgnoreCase))
                    return Path.GetFileName(csPktSymbol);
            }
            return csPktSymbol;
        }//TrimPunktsymbol_Filename

        /// <summary>
        /// Looks for the bare file name only in the user ini folder and then the application
        /// folder, in that order, ignoring any folder in csPktSymbol.
        /// </summary>
        public static bool CheckFilePunktsymbol_AppExact(CL_melbeVik_App clDgmApplication, string csPktSymbol, out string csPktSymbolFileName)
        {
            csPktSymbolFileName = string.Empty;
            string csFileName = Path.GetFileName(csPktSymbol);

            List<string> csSearchList = new List<string>();
            // The list order decides which copy is found when both folders hold the symbol.
            csSearchList.Add(clDgmApplication.UserIniPath);
            csSearchList.Add(clDgmApplication.AppPath);

            return CL_aldenorVDRAW.CheckFilePunktsymbol(csSearchList, csFileName, out csPktSymbolFileName);
        }//CheckFilePunktsymbol_AppExact

        /// <summary>
        /// Accepts the symbol path as given when the file exists there; otherwise the full
        /// csPktSymbol is handed to the search over the application's symbol search folders.
        /// </summary>
        public static bool CheckFilePunktsymbol(CL_melbeVik_App clDgmApplication, string csPktSymbol, out string csPktSymbolFileName)
        {
            csPktSymbolFileName = string.Empty;

            // An existing file is returned without consulting the search folders.
            if (File.Exists(csPktSymbol))
            {
                csPktSymbolFileName = csPktSymbol;
                return true;
            }

            List<string> csSearchList = clDgmApplication.ListOfSymbolSearchFolders(csPktSymbol); 

            return CL_aldenorVDRAW.CheckFilePunktsymbol(csSearchList, csPktSymbol, out csPktSymbolFileName);
        }//CheckFilePunktsymbol

        /// <summary>
        /// Instance form using this loader's Application configuration.
        /// </summary>
        public bool CheckFilePunktsymbol( string csPktSymbol, out string csPktSymbolFileName)
        {
            return CheckFilePunktsymbol(this.Application, csPktSymbol, out csPktSymbolFileName);
        }

        /// <summary>
		/// Checks whether the point symbol exists as a drawing block, as a file or in the symbol search folders
		/// </summary>
		/// <param name="szPktSymbol">name of the drawing block or symbol file</param>
		/// <param name="csFullFilename">full name of the symbol file found</param>
		/// <returns>true, if the symbol exists</returns>
		public bool PunktSymbolDateiExist(string szPktSymbol, out string csFullFilename)
		{
            // csFullFilename stays the given name when a drawing block or existing file is found;
            // only the folder search can replace it.
            csFullFilename = szPktSymbol;

            // A block of that name already in the drawing counts as the symbol, before any file is
            // looked for.
            if (CL_aldenorVDRAW.BlockExist(szPktSymbol, m_clVdDocument))
                return true;
            
            if (File.Exists(szPktSymbol))
                return true;

            return this.CheckFilePunktsymbol(szPktSymbol, out csFullFilename);
		}//PunktSymbolDateiExist


        /// <summary>
        /// Places a multi-line text next to a point symbol in one of four corners. The offset is
        /// the symbol's extent on that side times the file format scale. The text is anchored at
        /// the corner facing the symbol.
        /// </summary>
        private void DrawText_PktSymbol(string szText, Point3D BasePoint,
            CL_melbeVik_PointSymbol clAktPktSymbol, eDGM_PntSymAttrPosition ePos, string csLayer, CL_melbeVik_FileFormat clAktFileFormat)
        {
            aldenorVDraw_MTEXT_POS tAttachment;

            Point3D clNewPoint = new Point3D();
            double dDeltaX;
            double dDeltaY;

            // Positions other than the four corner cases draw no text.
            switch (ePos)
            {
                case eDGM_PntSymAttrPosition.OberhalbRechts:
                    // Example: Xplus 2, Yplus 1 and Massstab 500 put the text 1000 right of and
                    // 500 above the base point, anchored at ULINKS.
                    dDeltaX = clAktPktSymbol.Xplus * clAktFileFormat.Massstab;
                    dDeltaY = clAktPktSymbol.Yplus * clAktFileFormat.Massstab;
                    tAttachment = aldenorVDraw_MTEXT_POS.ULINKS;
                    break;
                case eDGM_PntSymAttrPosition.UnterhalbRechts:
                    dDeltaX = clAktPktSymbol.Xplus * clAktFileFormat.Massstab;
                    dDeltaY = -clAktPktSymbol.Yminus * clAktFileFormat.Massstab;
                    tAttachment = aldenorVDraw_MTEXT_POS.OLINKS;
                    break;
                case eDGM_PntSymAttrPosition.UnterhalbLinks:
                    dDeltaX = -clAktPktSymbol.Xminus * clAktFileFormat.Massstab;
                    dDeltaY = -clAktPktSymbol.Yminus * clAktFileFormat.Massstab;
                    tAttachment = aldenorVDraw_MTEXT_POS.ORECHTS;
                    break;
                case eDGM_PntSymAttrPosition.OberhalbLinks:
                    dDeltaX = -clAktPktSymbol.Xminus * clAktFileFormat.Massstab;
                    dDeltaY = clAktPktSymbol.Yplus * clAktFileFormat.Massstab;
                    tAttachment = aldenorVDraw_MTEXT_POS.URECHTS;
                    break;
                default:
                    return;
            }
            // Only X and Y are shifted; the text keeps the base point's height.
            clNewPoint.X = BasePoint.X + dDeltaX;
            clNewPoint.Y = BasePoint.Y + dDeltaY;
            clNewPoint.Z = BasePoint.Z;

            CL_aldenorVDRAW.CreateMText(m_clVdDocument, clNewPoint, szText, tAttachment, clAktFileFormat.TextHeight,
                0, string.Empty, csLayer, null);
        }//DrawText_PktSymbol

        /// <summary>
        /// Resolves the symbol for code csKzSymbol and its file. Resolution is skipped, keeping
        /// clAktPktSymbol and csPktSymbolFileName from the last call, when the code maps to the
        /// same table index as nLastIdxSymbol. It returns false only when neither the symbol's file
        /// nor the standard fallback file exists.
        /// </summary>
        internal bool GetActualPointSymbol(CL_melbeVik_FileFormat clAktFileFormat, string csKzSymbol,
          ref int nLastIdxSymbol, ref CL_melbeVik_PointSymbol clAktPktSymbol, 
          ref string csPktSymbolFileName)
        {
            // The index of the requested code is compared with the cached index; -1 (not in the
            // table) never counts as cached.
            int nIndex = clAktFileFormat.SymbolTable.IndexOfSymbol(csKzSymbol);
            if (nLastIdxSymbol != nIndex || nIndex == -1)
            {
                if (nIndex < 0)
                {
                    // Selbstdefiniertes Symbol nicht gefunden => StdSymbol verwenden
                    nIndex = clAktFileFormat.SymbolTable.IndexOfSymbol(clAktFileFormat.StdKzSymbol);
                    // When even the standard code is missing, a new symbol named after the
                    // application's default point symbol is used.
                    if (nIndex < 0) //kein Symbol vorhanden --> Standard-Symbol erzeugen
                    {
                        clAktPktSymbol = new CL_melbeVik_PointSymbol();
                        clAktPktSymbol.InternalSymbolName = CL_melbeVik_App.Defaults.PointSymbol;
                    }
                    else
                        clAktPktSymbol = clAktFileFormat.SymbolTable[nIndex];
                }
                else
                    clAktPktSymbol = clAktFileFormat.SymbolTable[nIndex];
                // The symbol file is looked up under the user ini path with the extension forced
                // to ".vdf", then checked as block, file or via the search folders.
                string sFilename = clAktPktSymbol.InternalSymbolName;
                sFilename = this.Application.FileNameAtUserIniPath(sFilename); 
                sFilename = Path.ChangeExtension(sFilename, ".vdf");
                // If the resolved symbol has no file, the standard symbol is tried once more, with
                // the same default-symbol fallback, and the load fails only if that file is
                // missing too.
                if (!this.PunktSymbolDateiExist(sFilename, out csPktSymbolFileName))
                {
                    // Selbstdefiniertes Symbol nicht gefunden => StdSymbol verwenden
                    nIndex = clAktFileFormat.SymbolTable.IndexOfSymbol(clAktFileFormat.StdKzSymbol);
                    if (nIndex < 0) //kein Symbol vorhanden --> Standard-Symbol erzeugen
                    {
                        clAktPktSymbol = new CL_melbeVik_PointSymbol();
                        clAktPktSymbol.InternalSymbolName = CL_melbeVik_App.Defaults.PointSymbol;
                    }
                    else
                        clAktPktSymbol = clAktFileFormat.SymbolTable[nIndex];

                    sFilename = clAktPktSymbol.InternalSymbolName;
                    sFilename = this.Application.FileNameAtUserIniPath(sFilename); 
                    sFilename = Path.ChangeExtension(sFilename, ".vdf");
                    if (!this.PunktSymbolDateiExist(sFilename, out csPktSymbolFileName))
                        return false;
                }
                // The cache stores the index actually used, which may be the standard symbol's or
                // -1 for the created default, so a later call for the same code that did not
                // resolve to itself resolves again.
                nLastIdxSymbol = nIndex;
            }
            return true;
        }//GetActualPointSymbol

    } //class
} //namespace
