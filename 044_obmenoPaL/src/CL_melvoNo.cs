/*
 * Holds one entry tagged eOBMENO_XDataID.DGM, made of a reference point and its attributes, and
 * builds a triangulated CL_dorvoVioRAW from the points and lines tagged with its key. CreateDgm
 * collects the tagged points, checks them, loads the tagged polylines, triangulates and moves
 * obmenoPoint to the mid point. Draw places a symbol at that point. CreateAndDrawNet first removes
 * any earlier figure, then builds the net and draws it with temporary plot settings. obmenoPoint
 * stays NaN until a build with more than two points succeeds, and the container relies on this to
 * drop entries.
 */
using System;

using VectorDraw.Professional.vdObjects;

using aldenor.GEO;
using aldenor.VDRAW;
using aldenor.DGM_VD;
using aldenor.DGM;

using obmeno.Util;

namespace obmeno.PaL
{
    [Serializable]
    public class CL_melvoNo
    {
        public Point3D obmenoPoint { get; set; }
        public CL_PaL_BaseAttributes Attributes { get; set; }
        /// <summary>
        /// Alpha value given to both the application and the net in CreateAndDrawNet; it is static,
        /// so a change affects every instance.
        /// </summary>
        public static byte DefaultAlphaBlending = 100;

        /// <summary>
        /// NaN coordinates mark a point not yet computed; CL_melvoNoContainer drops entries that
        /// still have them when drawing.
        /// </summary>
        public CL_melvoNo()
        {
            obmenoPoint = new Point3D(double.NaN, double.NaN, double.NaN);
            Attributes = new CL_PaL_BaseAttributes();
            Attributes.obmenoXDataID = eOBMENO_XDataID.DGM;
        }

        /// <summary>
        /// The name serves as both layer name and description, and CreateDgm also uses the
        /// description as the file name.
        /// </summary>
        public CL_melvoNo(string csName)
        {
            obmenoPoint = new Point3D(double.NaN, double.NaN, double.NaN);
            Attributes = new CL_PaL_BaseAttributes();
            Attributes.Layername = csName;
            Attributes.Description = csName;
            Attributes.obmenoXDataID = eOBMENO_XDataID.DGM;
        }

        /// <summary>
        /// Sum of the counts that both containers report for the key.
        /// </summary>
        public int CountDgmPoints(CL_obmenoPointContainer clPointsContainer, CL_obmenoLineContainer clLinesContainer, int nDgmKey)
        {
            int nCount = 0;
            nCount += clPointsContainer.CountDgmPoints(nDgmKey);
            nCount += clLinesContainer.CountDgmPoints(nDgmKey);
            return nCount;
        }

        public CL_dorvoVioRAW CreateDgm(vdDocument clVdDocument, CL_melbeVik_App clDgmApp, CL_obmenoPointContainer clPointsContainer, CL_obmenoLineContainer clLinesContainer, int nDgmKey, string csDgmPath)
        {
            // If fewer than three tagged points or lines are counted, the method returns null
            // before creating any object.
            if (CountDgmPoints(clPointsContainer, clLinesContainer, nDgmKey) < 3) { return null; }

            CL_dorvoVioRAW clDgm = new CL_dorvoVioRAW(clDgmApp, clVdDocument);
            int key = -1;

            foreach (var item in clPointsContainer.PointEntries)
            {
                if (item.Value.KeysOfDedicatedDgms.Contains(nDgmKey))
                {
                    // key is passed by reference and reused for every call; its returned value is
                    // not read here.
                    clDgm.Punkte.AddNewPunkt(item.Value.obmenoPoint, item.Value.Attributes.PointNo, ref key);
                }
            }

            // A failed CheckIdentPkt with the application's m_dPktFangRadius ends the build with
            // null.
            if (!clDgm.CheckIdentPkt(clDgm.Application.m_dPktFangRadius))
            {
                return null;
            }

            clDgm.DelDoppeltePunkte();

            foreach (var item in clLinesContainer.LineEntries)
            {
                if (item.Value.KeysOfDedicatedDgms.Contains(nDgmKey))
                {
                    clDgm.PolygonLaden(item.Value.Polyline);
                }
            }

            // If Punkte holds two or fewer entries, the net is returned untriangulated and
            // obmenoPoint keeps its previous value; a failed PrepareData returns null instead.
            if (clDgm.Punkte.Count > 2)
            {
                if (!clDgm.PrepareData(false)) { return null; }
                clDgm.DoTriangulation(false);

                if (!string.IsNullOrWhiteSpace(csDgmPath))
                {
                    // The file name is the folder plus Description, for example dgm and Site give
                    // dgm\Site on Windows, with no extension added here.
                    clDgm.FileName_Pkt = System.IO.Path.Combine(csDgmPath, Attributes.Description);
                    clDgm.SaveDgmToFile();
                }
                obmenoPoint = clDgm.Punkte.MidPoint();
            }

            return clDgm;
        }

        public void Draw(vdDocument clVdDocument, CL_obmenoPointSymbolCollection clPointSymbolCollection, string csApplicationName, string csTheme)
        {
            bool flagDraw = true;
            //löschen und neu erstellen
            if (Attributes.m_VdHandle != null)
            {
                // An existing block reference is moved to the current point in place, and no new
                // symbol is drawn.
                if (CL_aldenorVDRAW.IsBlockRefObject(clVdDocument, Attributes.m_VdHandle))
                {
                    VectorDraw.Professional.vdFigures.vdInsert clBlockRef = (VectorDraw.Professional.vdFigures.vdInsert)clVdDocument.FindFromHandle(Attributes.m_VdHandle, typeof(VectorDraw.Professional.vdFigures.vdInsert));
                    clBlockRef.InsertionPoint.SetValue(obmenoPoint.X, obmenoPoint.Y, obmenoPoint.Z);
                    clBlockRef.Update();
                    clBlockRef.Invalidate();
                    flagDraw = false;
                }
                else
                {
                    // Any other figure behind the handle is flagged deleted; a new symbol is then
                    // drawn, and its handle replaces the old one.
                    VectorDraw.Professional.vdPrimaries.vdFigure clFigure = (VectorDraw.Professional.vdPrimaries.vdFigure)clVdDocument.FindFromHandle(Attributes.m_VdHandle, typeof(VectorDraw.Professional.vdPrimaries.vdFigure));

                    if (clFigure != null)
                    {
                        clFigure.Deleted = true;
                        clFigure.Update();
                        clFigure.Invalidate();
                    }
                }
            }

            if (flagDraw) { Attributes.m_VdHandle = clPointSymbolCollection.Draw(clVdDocument, obmenoPoint, Attributes.Code, Attributes.Description, Attributes.Layername, csApplicationName, csTheme, eOBMENO_XDataID.DGM); }
        }

        public void DrawAsNet(vdDocument clVdDocument, CL_obmenoPointsAndLines clPaL, int nDGMKey)
        {
            // Uses a fresh CL_melbeVik_App and an empty path, so no file is saved, and the
            // returned net is discarded.
            CreateAndDrawNet(clVdDocument, clPaL.Points, clPaL.Lines, new CL_melbeVik_App(), nDGMKey, string.Empty);
        }

        public CL_dorvoVioRAW CreateAndDrawNet(vdDocument clVdDocument, CL_obmenoPointContainer clPointsContainer, CL_obmenoLineContainer clLinesContainer, CL_melbeVik_App clDgmApp, int nDgmKey, string csDgmPath)
        {
            // The previous figure is flagged deleted and the document redrawn before the rebuild;
            // the handle itself is not cleared.
            if (Attributes.m_VdHandle != null)
            {
                VectorDraw.Professional.vdPrimaries.vdFigure clFigure = (VectorDraw.Professional.vdPrimaries.vdFigure)clVdDocument.FindFromHandle(Attributes.m_VdHandle, typeof(VectorDraw.Professional.vdPrimaries.vdFigure));


                if (clFigure != null)
                {
                    clFigure.Deleted = true;
                    clFigure.Invalidate();
                    clFigure.Update();
                    clVdDocument.Redraw(true);
                }
            }
            CL_dorvoVioRAW clDgm = CreateDgm(clVdDocument, clDgmApp, clPointsContainer, clLinesContainer, nDgmKey, csDgmPath);
            // When no net was built, nothing is drawn and the plot parameters are left untouched.
            if (clDgm == null) { return clDgm; }

            // The flags and prefixes set below are temporary: RestoreSavedPlotParameter after Draw
            // puts the saved values back, so these calls must stay in this order.
            clDgmApp.SaveCurrentPlotParameter();

            clDgmApp.m_bShowNetz = true;
            // Border and break-line display follow what the built net contains.
            clDgmApp.m_bShowMitRnd = (clDgm.Rand != null);
            clDgmApp.m_bShowMitBrk = (clDgm.Bruchkanten.Count > 0);
            clDgmApp.m_bShowMitFarbe = false;

            clDgmApp.m_sDgmAlphaBlending = DefaultAlphaBlending;
            clDgm.CurrentAlphaBlending = DefaultAlphaBlending;
            // An empty layer name keeps the application's current prefixes.
            if (!string.IsNullOrEmpty(Attributes.Layername))
            {
                clDgmApp.PraefixLayerDGM = Attributes.Layername;
                clDgmApp.PraefixLayerRND = Attributes.Layername;
            }

            clDgm.Draw();

            clDgmApp.RestoreSavedPlotParameter();

            return clDgm;
        }
    }
}
