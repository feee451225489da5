/*
 * Imports points from a text file into the VectorDraw document as block symbols, labels and
 * polylines, opens the LandXML and REB import dialogs, draws slope results, and builds contour
 * lines for each height level. For contours, the drivers call IsolinienBerechnen(z) and then read
 * ContourLines. Adjacent segments whose ends meet are chained into polylines, which are optionally
 * smoothed, cut into pieces to leave gaps for height text, and drawn on the layer of the matching
 * style. Prepare_ContourLayerName fills each style's FullLayer, so it runs before any styled
 * drawing. Styles with Argb -1 get their Argb derived from ColorIndex before use.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Collections.Generic;
using System.Drawing;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.Constants;
using VectorDraw.Serialize;
using aldenor.GEO;
using aldenor.TG;
using aldenor.DGM;
using aldenor.VDRAW;

namespace aldenor.DGM_VD
{
    /// <summary>class for managing one DGM (vdraw version)</summary>
    public partial class VectorDrawDgmLoader : DgmBase
    {
        #region load, save

        /// <summary>
        /// Reads the file one line at a time. It skips header lines at the start of each page,
        /// parses the line with ScanLine, and optionally converts polar values. It drops points
        /// with an undefined Z, resolves the point symbol, inserts a symbol block with attributes
        /// or texts, and collects points into 3D polylines. These polylines are closed by a
        /// poly-end marker or by the end of the file. Layer names for symbol, point number, height
        /// and polygon come from the symbol's layer on each drawn point.
        /// </summary>
        internal void melbeVik_LoadPktSymbole_ASCII(CL_melbeVik_FileFormat clAktFileFormat)
        {
            System.IO.StreamReader clInputFile = new System.IO.StreamReader(clAktFileFormat.InputFileName);
            if (clInputFile == null) return;

            string csZeile;
            string csPktSymbol = Application.m_csPktSymbol;
            string csLayerSymbolName = Application.PraefixLayerPS;
            string csLayerPktNrName = Application.PraefixLayerPN;
            string csLayerHoeheName = Application.PraefixLayerPH;
            string csLayerPolygonName = Application.PraefixLayerPL;

            string csLayerSymbol = string.Empty;
            string csLayerPktNr = string.Empty;
            string csLayerHoehe = string.Empty;
            string csLayerPolygon = string.Empty;
            string csHoehe = string.Empty;

            // Builds a composite format string from the decimal places. For example, DezimalPlaces
            // 3 gives "{0:F3}", so a height of 12.3456 is written as "12.346" with invariant
            // culture.
            string csFormat = "{0:F" + clAktFileFormat.DezimalPlaces.ToString() + "}";

            CL_melbeVik_PointSymbol clPointSymbol = null;
            int nLineCount = 0, nPktCount = 0, nPktCountDrawn = 0;
            // This index, together with clPointSymbol and csPktSymbol, is passed by ref to
            // GetActualPointSymbol on every line, so the symbol state from one line carries over
            // to the next.
            int nIndexLastPointSymbol = -1;

            aldenorPointAttr clPktAttr = null;
            string csSymbol = string.Empty;
            string csKzPolyEnde = string.Empty;

            // Collects consecutive points across lines until a poly-end marker is read or the file
            // ends.
            PolyLine3D clActPoly = new PolyLine3D();

            aldenor.GEO.CL_aldenorEarth clEarthClass = new aldenor.GEO.CL_aldenorEarth();
            // The ellipsoid object is used only when TransformPolarKoordinaten is set.
            clEarthClass.SetEllipsoid(eEARTH_ELLIPSOIDS.WGS_84, clAktFileFormat.MittlMeridian); // Earth immer WGS84 für DGK5, andere System immer per Transformation

            // With a special layer "A", each prefix gets "A_" appended. CreateLayerName later
            // joins that with the symbol's own layer.
            if (!string.IsNullOrEmpty(clAktFileFormat.Layer))
            {   // spezielles Layer
                csLayerSymbolName += clAktFileFormat.Layer + "_";
                csLayerPktNrName += clAktFileFormat.Layer + "_";
                csLayerHoeheName += clAktFileFormat.Layer + "_";
                csLayerPolygonName += clAktFileFormat.Layer + "_";
            }

            while (!clInputFile.EndOfStream)
            {
                csZeile = clInputFile.ReadLine();

                // A form feed resets the header counter, so the header lines are skipped again on
                // each page. With CountHeaderLines 2, the line holding the form feed counts as the
                // first skipped header line, the next line is also skipped, and the line after
                // that is read as data.
                if (clAktFileFormat.WithFormFeed && csZeile.IndexOf('\f') >= 0) nLineCount = 0;   // Seite zu Ende
                if (clAktFileFormat.CountHeaderLines > 0 && nLineCount < clAktFileFormat.CountHeaderLines)
                { nLineCount++; continue; }  // Headerzeile und Seitenvorschub überlesen

                // Counts every line past the header, including lines that ScanLine rejects.
                // Generated names like "P_4" therefore follow this line count, not the number of
                // drawn points.
                nPktCount++;

                if (!clAktFileFormat.ScanLine(csZeile, ref clPktAttr, ref csSymbol, ref csKzPolyEnde)) continue;

                // The parsed X and Y are taken as up/down and left/right angles in degrees. The
                // parsed point object itself is passed to Geo2Iso as the target.
                if (clAktFileFormat.TransformPolarKoordinaten)
                {   // Polar in Kartesisch umrechnen
                    CL_aldenorPolarPoint clPolPkt = new CL_aldenorPolarPoint();

                    clPolPkt.m_dUpDownAngleInDegrees = clPktAttr.m_clPoint.X;
                    clPolPkt.m_dLeftRightAngleInDegrees = clPktAttr.m_clPoint.Y;

                    clEarthClass.Geo2Iso(clPolPkt, clPktAttr.m_clPoint);
                }

                // When there is no point-number column, a name is built from the running line
                // count.
                if (clAktFileFormat.ColumnPointNo == 0) clPktAttr.m_csPunktnr = "P_" + nPktCount.ToString();

                // Points whose Z exactly equals Z_ValueUndef are skipped before symbol lookup, so
                // they are neither drawn nor added to a polyline.
                if (clPktAttr.m_clPoint.Z == clAktFileFormat.Z_ValueUndef) continue;

                if (!clAktFileFormat.UseDefaultFormat)
                {
                    // A marker line without coordinates only closes the polyline. It is drawn if
                    // it has at least two points, on the polygon layer of the previously drawn
                    // point, and is then cleared. The line itself adds no point.
                    if (clAktFileFormat.UseKzPolyEnd && csKzPolyEnde.Equals(clAktFileFormat.PatternPolyEnd) && !clAktFileFormat.KzPolyEndWithKoordinates)
                    {
                        if (clActPoly.Count > 1) aldenor.VDRAW.CL_aldenorVDRAW.CreatePolyline3D(m_clVdDocument, clActPoly, csLayerPolygon, 1, null);

                        clActPoly.Clear();

                        continue;
                    }
                }

                // If no symbol can be resolved, the point is neither drawn nor added to the
                // current polyline.
                if (!GetActualPointSymbol(clAktFileFormat, csSymbol, ref nIndexLastPointSymbol, ref clPointSymbol, ref csPktSymbol)) continue;

                csLayerSymbol = aldenor.VDRAW.CL_aldenorVDRAW.CreateLayerName(csLayerSymbolName, clPointSymbol.Layer);
                csLayerPktNr = aldenor.VDRAW.CL_aldenorVDRAW.CreateLayerName(csLayerPktNrName, clPointSymbol.Layer);
                csLayerHoehe = aldenor.VDRAW.CL_aldenorVDRAW.CreateLayerName(csLayerHoeheName, clPointSymbol.Layer);
                csLayerPolygon = aldenor.VDRAW.CL_aldenorVDRAW.CreateLayerName(csLayerPolygonName, clPointSymbol.Layer);

                // Counts points that passed symbol lookup, even when ShowSymbols is off. This
                // count is reported at the end.
                nPktCountDrawn++;

                if (clAktFileFormat.ShowSymbols)
                {
                    csHoehe = string.Format(CultureInfo.InvariantCulture, csFormat, clPktAttr.m_clPoint.Z);
                    // The height text is formatted before the block insert, so the same string
                    // serves both the block attribute and the free text.
                    vdHandle clNewSymbolHdl = aldenor.VDRAW.CL_aldenorVDRAW.BlockInsert_HDL(m_clVdDocument, csPktSymbol, clPktAttr.m_clPoint, clAktFileFormat.Massstab, 0.0, csLayerSymbol, (CL_aldenorXData)null);

                    // Attribute in Blockref. Diese können auch mit BlockRefEditAttributeByTagname gesetzt werden
                    if (clPointSymbol.PositionPointNo == -1) aldenor.VDRAW.CL_aldenorVDRAW.BlockRefEditAttribute(m_clVdDocument, clNewSymbolHdl, 0, clPktAttr.m_csPunktnr);
                    // Negative positions select a block attribute slot: -1 is slot 0 and -2 is
                    // slot 1. The point number is written before the height. A position of 0
                    // writes neither.
                    if (clPointSymbol.PositionAttribute == -1) aldenor.VDRAW.CL_aldenorVDRAW.BlockRefEditAttribute(m_clVdDocument, clNewSymbolHdl, 0, csHoehe);
                    if (clPointSymbol.PositionPointNo == -2) aldenor.VDRAW.CL_aldenorVDRAW.BlockRefEditAttribute(m_clVdDocument, clNewSymbolHdl, 1, clPktAttr.m_csPunktnr);
                    if (clPointSymbol.PositionAttribute == -2) aldenor.VDRAW.CL_aldenorVDRAW.BlockRefEditAttribute(m_clVdDocument, clNewSymbolHdl, 1, csHoehe);

                    // Texte zeichnen
                    if (clPointSymbol.PositionPointNo > 0) DrawText_PktSymbol(clPktAttr.m_csPunktnr, clPktAttr.m_clPoint, clPointSymbol, (eDGM_PntSymAttrPosition)clPointSymbol.PositionPointNo, csLayerPktNr, clAktFileFormat);
                    // Positive positions are cast to eDGM_PntSymAttrPosition and drawn as separate
                    // texts, on the point-number layer and the height layer respectively.
                    if (clPointSymbol.PositionAttribute > 0) DrawText_PktSymbol(csHoehe, clPktAttr.m_clPoint, clPointSymbol, (eDGM_PntSymAttrPosition)clPointSymbol.PositionAttribute, csLayerHoehe, clAktFileFormat);
                }

                // The point is added before the marker test. This means a marker line carrying
                // coordinates becomes the last vertex of the polyline it closes.
                if (clAktFileFormat.CreatePolyline)
                {
                    clActPoly.Add(clPktAttr.m_clPoint);
                    if (clAktFileFormat.UseKzPolyEnd && csKzPolyEnde.Equals(clAktFileFormat.PatternPolyEnd))
                    {
                        aldenor.VDRAW.CL_aldenorVDRAW.CreatePolyline3D(m_clVdDocument, clActPoly, csLayerPolygon, 1, null);
                        clActPoly.Clear();
                    }
                }
            }
            // After the loop, a remaining open polyline is drawn if it has at least two points. It
            // uses the polygon layer of the last drawn point.
            clInputFile.Close();

            if (clActPoly.Count > 1) aldenor.VDRAW.CL_aldenorVDRAW.CreatePolyline3D(m_clVdDocument, clActPoly, csLayerPolygon, 1, null);

            // Reports the number of lines read and the number of points drawn.
            m_clVdDocument.Prompt(String.Format("\r\n" + Properties.dorvoVioRes.IDS_DGM_32263, nPktCount, nPktCountDrawn)); // Anzahl Zeilen: # , gezeichnet: #
            m_clVdDocument.Prompt(null);
        }

        /// <summary>
        /// Each call replaces the symbol table with a newly loaded one before parsing. When
        /// CheckSymbolFile returns false, the method returns and no points are read.
        /// </summary>
        public void melbeVik_LoadPktSymbole(CL_melbeVik_FileFormat clAktFileFormat)
        {
            if (!clAktFileFormat.CheckSymbolFile(Application, false, true)) return; // falls Symboltabelle fehlt, Symbolhandling ignorieren
            clAktFileFormat.SymbolTable = new CL_melbeVik_PointSymbolContainer();
            clAktFileFormat.SymbolTable.LoadFromSytFile(clAktFileFormat.SymbolTableFileName);

            melbeVik_LoadPktSymbole_ASCII(clAktFileFormat);
        }

        #endregion

        #region Import xml, REB

        /// <summary>
        /// Clears the loader and then runs the import dialog on this instance. Punkte.Count is
        /// reported and DrawDialog runs only when the dialog closes with OK.
        /// </summary>
        public void Import_LandXML_Dialog(string csFileName, bool bSaveToFile)
        {
            Clear();
            FRM_melbeVik_Import_LandXML FRM = new FRM_melbeVik_Import_LandXML(this, Application.Enviroment.ActEnviroment.Path, bSaveToFile);
            FRM.LandXML_FileName = csFileName;
            if (FRM.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                m_clVdDocument.Prompt(String.Format(Properties.dorvoVioRes.IDS_DGM_32366, "\r\n", Punkte.Count));
                m_clVdDocument.Prompt(null);
                DrawDialog();
            }
        }

        /// <summary>
        /// Follows the same sequence as the LandXML import, but for REB files. No Prompt(null)
        /// follows the count message here.
        /// </summary>
        public void Import_REB_Dialog(string csFileName, bool bSaveToFile)
        {
            Clear();
            FRM_melbeVik_Import_REB FRM = new FRM_melbeVik_Import_REB(this, Application.Enviroment.ActEnviroment.Path, bSaveToFile);
            FRM.REB_FileName = csFileName;
            if (FRM.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                m_clVdDocument.Prompt(String.Format(Properties.dorvoVioRes.IDS_DGM_32366, "\r\n", Punkte.Count));
                DrawDialog();
            }
        }

        #endregion

        #region Böschungen

        /// <summary>
        /// Passes this loader and the top polygon to CL_melbeVik_Boeschung. If that succeeds, it
        /// optionally draws the helper lines (skipping those flagged bUndef) and the input polygon,
        /// then draws the resulting point polyline. All parts use the parameter layer and colour.
        /// It returns true only when the computation succeeded.
        /// </summary>
        public bool Create_BoeschungFromPoly(PolyLine3D clPoly, CL_melbeVik_BoeschParameter clParamBoeschung)
        {
            List<Line3D> clLines = null;
            PolyLine3D clPolypoints = null;
            bool bDrawn = false;

            if (CL_melbeVik_Boeschung.Create_BoeschungFromPoly(this, clPoly, clParamBoeschung, ref clPolypoints, ref clLines))
            {
                if (clParamBoeschung.m_bPlotHilfslinien)
                    for (int j = 0; j < clLines.Count; j++)
                        if (!clLines[j].bUndef) aldenor.VDRAW.CL_aldenorVDRAW.CreatePolyline3D(m_clVdDocument, clLines[j].Pkt0, clLines[j].Pkt1, clParamBoeschung.m_csLayer, clParamBoeschung.m_nFarbe, null);

                if (clParamBoeschung.m_bPlotPolygon)
                    if (clPoly.Count > 1) aldenor.VDRAW.CL_aldenorVDRAW.CreatePolyline3D(m_clVdDocument, clPoly, clParamBoeschung.m_csLayer, clParamBoeschung.m_nFarbe, null);
                if (clPolypoints.Count > 1) aldenor.VDRAW.CL_aldenorVDRAW.CreatePolyline3D(m_clVdDocument, clPolypoints, clParamBoeschung.m_csLayer, clParamBoeschung.m_nFarbe, null);
                bDrawn = true;
            }
            return bDrawn;
        }

        /// <summary>Neues Böschungsobjekt</summary>
        /// <param name="clPoly">;Polygon oben</param>
        /// <param name="clParamBoeschung">;Böschungsparameter</param>
        public bool Create_BoeschungToHorizont(PolyLine3D clPoly, CL_melbeVik_BoeschParameter clParamBoeschung)
        {
            // The computation returns upper and lower point lists that are paired by index. Helper
            // lines run from lower[j] to upper[j]. The layer stays empty unless m_csLayer has
            // text, and only the upper polyline is drawn as the result.
            bool bRes = false;

            string csLayer = String.Empty;
            PolyLine3D clPolyPointsOben = null;
            PolyLine3D clPolyPointsUnten = null;

            if (CL_melbeVik_Boeschung.Create_BoeschungToHorizont(clPoly, clParamBoeschung, ref clPolyPointsOben, ref clPolyPointsUnten))
            {
                if ((clParamBoeschung.m_csLayer.Length > 0)) csLayer = clParamBoeschung.m_csLayer;

                if (clParamBoeschung.m_bPlotHilfslinien)
                    if (clPolyPointsOben.Count > 1)
                        for (int j = 0; j < clPolyPointsOben.Count; j++)
                        {
                            // Pairs whose upper and lower points coincide in 3D produce no helper
                            // line.
                            if (clPolyPointsOben[j].IDENT_3D(clPolyPointsUnten[j])) continue;   // nicht zeichnen im Haupttal an den Rand

                            aldenor.VDRAW.CL_aldenorVDRAW.CreatePolyline3D(m_clVdDocument, clPolyPointsUnten[j], clPolyPointsOben[j], csLayer, clParamBoeschung.m_nFarbe, null);
                        }

                if (clParamBoeschung.m_bPlotPolygon)
                    if (clPoly.Count > 1) aldenor.VDRAW.CL_aldenorVDRAW.CreatePolyline3D(m_clVdDocument, clPoly, csLayer, clParamBoeschung.m_nFarbe, null);
                if (clPolyPointsOben.Count > 1) aldenor.VDRAW.CL_aldenorVDRAW.CreatePolyline3D(m_clVdDocument, clPolyPointsOben, csLayer, clParamBoeschung.m_nFarbe, null);

                bRes = true;
            }
            return bRes;
        }

        #endregion

        #region Isolinie

        /// <summary>Kante um "Länge" kürzen, ensprechend  Pkt0->Pkt1</summary>
        internal void CutKante(Point3D Pkt1, Point3D Pkt2, Point3D Pkt, double dLaenge)
        {
            // Writes into Pkt the point at plan distance dLaenge from Pkt1 towards Pkt2, with Z
            // interpolated by the same factor. For example, Pkt1 (0,0,10), Pkt2 (3,4,20) and
            // dLaenge 2.5 give a factor of 0.5 and a result of (1.5,2,15). A dLaenge larger than
            // the distance extrapolates beyond Pkt2. If the points coincide in plan, the double
            // division yields infinite or NaN coordinates.
            double dDelta;
            double dFaktor;
            // cut line from Pkt1 in direction of Pkt2 (can be also reverse order)
            dFaktor = dLaenge / Pkt1.Distance2D(Pkt2);
            dDelta = (Pkt2.X - Pkt1.X);
            Pkt.X = Pkt1.X + dDelta * dFaktor;
            dDelta = (Pkt2.Y - Pkt1.Y);
            Pkt.Y = Pkt1.Y + dDelta * dFaktor;
            dDelta = (Pkt2.Z - Pkt1.Z);
            Pkt.Z = Pkt1.Z + dDelta * dFaktor;
        }

        /// <summary>
        /// Looks for the next text gap on PolyPkt starting at index ia. On success it returns true
        /// with PktAnfang as the cut point where the line stops, ie as the segment holding that
        /// cut, WeiterAbPkt as the point where the line resumes at least dTxtLaenge further on, and
        /// it as the vertex after the resume point. On failure, ie is set to nPolyPkt, or to ia+1
        /// after a long jump. PolyPkt[ie] is modified temporarily and restored on every exit.
        /// </summary>
        internal bool BeschriftungMoeglich(Point3D[] PolyPkt, int nPolyPkt, int ia, ref int ie, ref int it, bool bIstIsoAnfang, Point3D PktAnfang, Point3D WeiterAbPkt, double dTxtLaenge, double dIsoStepText)
        {
            double dTemp, dLaenge, dRestLen, dWinkel1, dWinkel2;
            Point3D PktSpeicherStart = new Point3D();
            Point3D PktSpeicherEnde = new Point3D();
            Point3D NeuerPktAnfang = new Point3D();
            CIRCLE_2D ToCircle = new CIRCLE_2D();
            int Cnt;

            // On the first call, the counter starts at 0.9 of the spacing. The cut therefore lands
            // about a tenth of the spacing along the line. With a spacing of 100, the first gap
            // begins 10 units after ia.
            if (bIstIsoAnfang) dRestLen = dIsoStepText * 0.9;  // wegen Rundung innerhalb von CutKante()
            else
            {
                // Sprungstelle, Doppelpunkte
                if (PolyPkt[ia].Distance2D(PolyPkt[ia + 1]) / dIsoStepText > 50) // da muss man alle 50m nachsetzen
                {
                    ie = ia + 1;
                    // A first segment longer than 50 spacings is treated as a jump. The caller
                    // then draws nothing across it and continues at ia+1.
                    return false;
                }
                dRestLen = 0;
            }

            it = ia + 1;
            // Adds up segment lengths until the spacing is reached. Afterwards, it points two
            // vertices past the segment that holds the cut.
            while (dRestLen < dIsoStepText && it < nPolyPkt)
            {
                dRestLen += PolyPkt[it - 1].Distance2D(PolyPkt[it]);
                it++;
            }

            // Isolinie länger?
            if (dRestLen <= dIsoStepText && it >= nPolyPkt)
            {
                // The remaining line is shorter than the spacing, so no text fits and the caller
                // draws the rest unbroken.
                ie = nPolyPkt;
                return false;
            }

            // wir sind in der Mitte des Polyline
            ie = it - 2;
            // Subtracts the last segment again so that dTemp is the distance into segment ie where
            // the spacing is reached.
            dLaenge = PolyPkt[ie].Distance2D(PolyPkt[ie + 1]);
            dRestLen -= dLaenge;
            dTemp = dIsoStepText - dRestLen;

            CutKante(PolyPkt[ie], PolyPkt[ie + 1], PktAnfang, dTemp); 	// Durchstechungspunkt
            // verkürzte letzte Linie anlegen

            // den Bereich findet, wo der Test zutrifft
            do
            {
                it = ie + 1;

                PktSpeicherEnde.Set(PolyPkt[ie]);
                // Temporarily moves vertex ie onto the cut point, so distances and angles below
                // are measured from the start of the gap.
                PolyPkt[ie].Set(PktAnfang);
                dRestLen = 0;

                // der Winkeltest ist erst in der While-Schlaufe wichtig, nicht jedoch für den Startpunkt
                while (true)
                {
                    // Test hinter dem Sprung
                    dRestLen += PolyPkt[it - 1].Distance2D(PolyPkt[it]);

                    // Test gegen letzten Punkt
                    double dTemp2 = PolyPkt[ie].Distance2D(PolyPkt[it]);
                    // The gap ends only when both the path length and the straight-line distance
                    // from the cut point exceed the text length. This keeps the text from
                    // overlapping a line that bends back.
                    if (dRestLen > dTxtLaenge && dTemp2 > dTxtLaenge)
                    {
                        // If the gap lies within one segment, the resume point is cut along it.
                        // Otherwise, a circle of text-length radius around the cut point is
                        // intersected with the segment (it-1, it). If there is no intersection,
                        // the chord towards vertex it is used, and the resume point takes the cut
                        // point's Z.
                        if (ie == it - 1) CutKante(PolyPkt[ie], PolyPkt[it], WeiterAbPkt, dTxtLaenge);
                        else
                        {
                            ToCircle.rad = dTxtLaenge;
                            ToCircle.cp.Set(PolyPkt[ie]);
                            if (!CLgtcTG.intcircleln_ls(ToCircle, PolyPkt[it - 1], PolyPkt[it], PktSpeicherStart, NeuerPktAnfang, out Cnt))
                                CutKante(PolyPkt[ie], PolyPkt[it], WeiterAbPkt, dTxtLaenge);
                            else
                            {
                                WeiterAbPkt.Set(PktSpeicherStart);
                                WeiterAbPkt.Z = PolyPkt[ie].Z;
                            }
                        }
                        PolyPkt[ie].Set(PktSpeicherEnde);
                        return true;
                    }

                    // Test der Richtung
                    if (it == nPolyPkt - 1)
                    { // am ende des Polylines angelangt...
                        // Reaching the last vertex without enough room ends labelling for this
                        // polyline.
                        PolyPkt[ie].Set(PktSpeicherEnde);
                        ie = nPolyPkt;
                        return false;
                    }

                    // Compares the direction to the next vertex with the direction to vertex it+1.
                    // A turn of IsoDiffWinkel or more moves the gap start to the next vertex and
                    // restarts the search there.
                    dWinkel1 = aldenorGeo.Richtungswinkel(PolyPkt[ie], PolyPkt[ie + 1]);
                    dWinkel2 = aldenorGeo.Richtungswinkel(PolyPkt[ie], PolyPkt[it + 1]);

                    if (Math.Abs(aldenorGeo.DiffRichtungswinkel(dWinkel1, dWinkel2)) < CL_melbeVik_App.Defaults.IsoDiffWinkel)
                        // innerhalb des Grenzwinkels, weiter gehen...
                        it = it + 1;
                    else
                    {	// Richtung scharf geändert, wir starten neu

                        // falsche Endkoordinate wiederherstellen
                        PolyPkt[ie].Set(PktSpeicherEnde);
                        ie = ie + 1;		// die Suche beginnt auf dem Richtigen Segement
                        PktAnfang.Set(PolyPkt[ie]);
                        break;
                    }
                }
                
            }
            while (ie < nPolyPkt);
            // Schlaufe, bis durchmarschiert, außenrum

            ie = nPolyPkt;
            return false;
        }

        /// <summary>
        /// zeichne Isolinien des Höhenniveaus auf den Layer des Stils und beschrifte sie
        /// </summary>
        private bool DrawContourLinesAs(double dZaktuell, CL_melbeVik_ContourStyle clContourStyle)
        {
            // Splits ContourLines into chained polylines and, depending on the style, smooths each
            // one. Without text, each is drawn whole. With text, each is drawn in pieces with the
            // height text placed in the gaps found by BeschriftungMoeglich.
            bool bSpline = false;
            string csActHeight = "";
            double dZTextlength = 0.0;
            // With Add_Z, the polylines carry the contour height as their elevation. Otherwise
            // they lie at 0.
            double dActZ = clContourStyle.Add_Z ? dZaktuell : 0.0;
            Point3D[] PolyPunkte = null;

            if (ContourLines.Count < 1) return true;

            // A negative StepSpline selects the quadratic spline flag, 0 selects the fitting flag,
            // and a positive value runs the point smoothing below and then draws with the standard
            // flag.
            bSpline = (clContourStyle.DoSpline && clContourStyle.StepSpline < 0);

            // Text bestimmen und Allokieren

            if (clContourStyle.WithText)
            {   // Text geben lassen
                // "F0" plus CountDezimal gives a format such as "F02", which shows two decimals in
                // the current culture. For example, 245.50 with TextHeight 2 gives a text length
                // of 2 × (6+1) = 14.
                csActHeight = dZaktuell.ToString("F0" + clContourStyle.CountDezimal.ToString());
                dZTextlength = clContourStyle.TextHeight * (csActHeight.Length + 1.0); // 1 Zeichenlänge für \S..

                // The raised spacing is written into the style object, so it remains in effect for
                // later levels that use the same style. With a text length of 14, a spacing below
                // 28 becomes 28.
                if (dZTextlength * 2.0 >= clContourStyle.DistanceText) clContourStyle.DistanceText = dZTextlength * 2.0;  // Abstand größer als doppelte Textlänge
            }

            // A single segment without text is drawn directly as a two-point polyline.
            if (ContourLines.Count == 1 && !clContourStyle.WithText)
            {
                aldenor.VDRAW.CL_aldenorVDRAW.CreatePolyline2D(m_clVdDocument, ContourLines[0].Pkt0, ContourLines[0].Pkt1, dActZ, clContourStyle.LineWidth, clContourStyle.FullLayer, clContourStyle.Color.SysColor, DGM_XDKZ_ISO, m_csApplicationName, BaseName);
                aldenor.VDRAW.CL_aldenorVDRAW.LayerFreeze(clContourStyle.FullLayer, false, m_clVdDocument);
                return true;
            }

            int nEndeLine = 0, nPolyPunkte = 0;
            int iCount = 0;

            do
            {
                #region Linien definieren, die nicht unterbrochen sind (kein Irrtum, da wirklich der glewiche Punkt in Pkt0 und Pkt1 liegt)
                // Only neighbouring list entries are chained, and only while a segment's start
                // equals the previous end in plan. For example, segments 0→1, 1→2 and 5→6 give one
                // polyline of three points and one of two. The point count is the number of
                // segments plus one.
                iCount = nEndeLine;
                nEndeLine++;

                if (nEndeLine < ContourLines.Count)
                    while (ContourLines[nEndeLine].Pkt0.IDENT_2D(ContourLines[nEndeLine - 1].Pkt1))
                    {
                        nEndeLine++;
                        if (nEndeLine == ContourLines.Count) break;
                    }
                nPolyPunkte = nEndeLine - iCount + 1;
                #endregion

                PolyPunkte = new Point3D[nPolyPunkte];

                // Polyline füllen
                PolyPunkte[0] = new Point3D(ContourLines[iCount].Pkt0);
                for (int k = iCount; k < nEndeLine; k++)
                    PolyPunkte[k - iCount + 1] = new Point3D(ContourLines[k].Pkt1);

                #region Nachglätten
                if (clContourStyle.DoSpline && clContourStyle.StepSpline > 0)
                {
                    CL_aldenorGeo_Spline clAldenorSpline = new CL_aldenorGeo_Spline();
                    Point3D[] PolyPoints = null;
                    int nAnzPoints = 0;

                    // A polyline counts as closed when its first and last points coincide in plan.
                    // The spline call uses fixed filter settings of two passes with factor 0.4. If
                    // it fails, the unsmoothed points are kept.
                    bool bIsClosed = PolyPunkte[0].IDENT_2D(PolyPunkte[nPolyPunkte - 1]), bTransformPolar = false;
                    int nPolyFilterpasses = 2;      // Anzahl der Filterdurchläufe für Polyline
                    double dPolyFilterfactor = 0.4; // Filterfaktor für Filter zur Glättung für Polyline

                    if (clAldenorSpline.Spline(PolyPunkte, nPolyPunkte, out PolyPoints, out nAnzPoints, bIsClosed, clContourStyle.StepSpline, clContourStyle.SplineGewicht, bTransformPolar, nPolyFilterpasses, dPolyFilterfactor))
                    {
                        PolyPunkte = null;
                        PolyPunkte = PolyPoints;
                        nPolyPunkte = nAnzPoints;
                        PolyPoints = null;
                        nAnzPoints = 0;
                    }
                }
                #endregion

                // in POLYLINE schreiben
                if (!clContourStyle.WithText)
                {
                    if (clContourStyle.DoSpline && clContourStyle.StepSpline == 0)
                    {
                        VdConstSplineFlag csf = VdConstSplineFlag.SFlagFITTING;
                        aldenor.VDRAW.CL_aldenorVDRAW.CreatePolyline2D(m_clVdDocument, PolyPunkte, nPolyPunkte, dActZ, csf, clContourStyle.LineWidth, clContourStyle.FullLayer, clContourStyle.Color.SysColor, DGM_XDKZ_ISO, m_csApplicationName, BaseName);
                    }
                    else
                    {
                        VdConstSplineFlag csf = (bSpline) ? VdConstSplineFlag.SFlagQUADRATIC : VdConstSplineFlag.SFlagSTANDARD;
                        aldenor.VDRAW.CL_aldenorVDRAW.CreatePolyline2D(m_clVdDocument, PolyPunkte, nPolyPunkte, dActZ, csf, clContourStyle.LineWidth, clContourStyle.FullLayer, clContourStyle.Color.SysColor, DGM_XDKZ_ISO, m_csApplicationName, BaseName);
                    }
                }
                else
                {
                    #region // Layer mit Text

                    Point3D PktAnfang = new Point3D(); // auszuschneidender Punkt
                    Point3D PktEnde = new Point3D(); // neuer Linienendpunkt
                    Point3D WeiterAbPkt = new Point3D(); // neuer Linienanfang
                    Point3D TextPunkt = new Point3D();
                    int nAnfangIndex = 0;		// Anfang der Linie
                    int nEndeIndex = 0;	// Ende der Linie
                    int nSchnittIndex = 0;	// Startlinie für printf
                    bool bIstAnfang = true;    // Anfang spezieller Berechnung
                    double dZWinkel = 0;	// Winkel der Schrift
                    do
                    { // schreibe Text alle dIsoStepText

                        // Each pass either cuts out a text gap and draws the piece before it, or
                        // draws the rest of the line. The loop ends once nEndeIndex reaches the
                        // point count.
                        if (BeschriftungMoeglich(PolyPunkte, nPolyPunkte, nAnfangIndex, ref nEndeIndex, ref nSchnittIndex, bIstAnfang, PktAnfang, WeiterAbPkt, dZTextlength, clContourStyle.DistanceText))
                        {	// beschreibbar
                            bIstAnfang = false;
                            // Linie ausschneiden und schreiben
                            PktEnde.Set(PolyPunkte[nEndeIndex + 1]);
                            PolyPunkte[nEndeIndex + 1].Set(PktAnfang);
                            if (clContourStyle.DoSpline && clContourStyle.StepSpline == 0)
                            {
                                VdConstSplineFlag csf = VdConstSplineFlag.SFlagFITTING;
                                aldenor.VDRAW.CL_aldenorVDRAW.CreatePolyline2D(m_clVdDocument, PolyPunkte, nAnfangIndex, nEndeIndex - nAnfangIndex + 2, dActZ, csf, clContourStyle.LineWidth, clContourStyle.FullLayer, clContourStyle.Color.SysColor, DGM_XDKZ_ISO, m_csApplicationName, BaseName);
                            }
                            else
                            {
                                VdConstSplineFlag csf = (bSpline) ? VdConstSplineFlag.SFlagQUADRATIC : VdConstSplineFlag.SFlagSTANDARD;
                                aldenor.VDRAW.CL_aldenorVDRAW.CreatePolyline2D(m_clVdDocument, PolyPunkte, nAnfangIndex, nEndeIndex - nAnfangIndex + 2, dActZ, csf, clContourStyle.LineWidth, clContourStyle.FullLayer, clContourStyle.Color.SysColor, DGM_XDKZ_ISO, m_csApplicationName, BaseName);
                            }

                            PolyPunkte[nEndeIndex + 1].Set(PktEnde);

                            // Text in Mitte berechnen, der vorgfgebene Punkt ist nicht in der Mitte, da ein weiterer Überlappungstest
                            // durchgeführt wird
                            dZWinkel = Math.Atan2(WeiterAbPkt.Y - PktAnfang.Y, WeiterAbPkt.X - PktAnfang.X);
                            TextPunkt.X = (WeiterAbPkt.X + PktAnfang.X) * 0.5;
                            TextPunkt.Y = (WeiterAbPkt.Y + PktAnfang.Y) * 0.5;
                            // Hoehe bestimmen
                            TextPunkt.Z = PolyPunkte[nAnfangIndex].Z;
                            TextPunkt.Z = dActZ;

                            // falls am Zeichenwinkel spielereien gewünscht (0 .. 180)
                            if (!aldenor.DGM.CL_melbeVik_App.Defaults.DrawIsoTextNorm)
                            {
                                while (dZWinkel < 0.0) dZWinkel += 2.0 * Math.PI;
                                // Angles in (90°, 270°] are turned by 180° so the text does not
                                // read upside down. For example, 135° becomes 315°, and 270°
                                // becomes 90°.
                                if (dZWinkel > Math.PI / 2.0 && dZWinkel <= (Math.PI * 3.0 / 2.0)) dZWinkel += Math.PI;
                                while (dZWinkel >= (2.0 * Math.PI)) dZWinkel -= 2.0 * Math.PI;
                            }

                            // Zeichnen des Textes
                            aldenor.VDRAW.CL_aldenorVDRAW.CreateText(m_clVdDocument, TextPunkt, csActHeight, (VdConstVerJust)100, (VdConstHorJust)6, clContourStyle.TextHeight, dZWinkel, clContourStyle.FullLayer, clContourStyle.Color.SysColor, DGM_XDKZ_ISOTXT, m_csApplicationName, BaseName);

                            // alten Anfang setzen und Text zeichnen, Zwischenlinie wird gezeichnet
                            nAnfangIndex = nSchnittIndex - 1;
                            // The vertex before the resume point is permanently replaced by it, so
                            // the next piece starts at the end of the gap.
                            PolyPunkte[nAnfangIndex].Set(WeiterAbPkt);
                            nEndeIndex = nAnfangIndex;
                        }
                        else
                        {
                            // Endsegment zeichnen
                            if (clContourStyle.DoSpline && clContourStyle.StepSpline == 0)
                            {
                                VdConstSplineFlag csf = VdConstSplineFlag.SFlagFITTING;
                                // Draws points nAnfangIndex to nEndeIndex-1. When nEndeIndex
                                // equals the point count, this is the rest of the line. After a
                                // jump, only the start vertex is passed, so the long segment is
                                // left out.
                                aldenor.VDRAW.CL_aldenorVDRAW.CreatePolyline2D(m_clVdDocument, PolyPunkte, nAnfangIndex, nEndeIndex - nAnfangIndex, dActZ, csf, clContourStyle.LineWidth, clContourStyle.FullLayer, clContourStyle.Color.SysColor, DGM_XDKZ_ISO, m_csApplicationName, BaseName);
                            }
                            else
                            {
                                VdConstSplineFlag csf = (bSpline) ? VdConstSplineFlag.SFlagQUADRATIC : VdConstSplineFlag.SFlagSTANDARD;
                                aldenor.VDRAW.CL_aldenorVDRAW.CreatePolyline2D(m_clVdDocument, PolyPunkte, nAnfangIndex, nEndeIndex - nAnfangIndex, dActZ, csf, clContourStyle.LineWidth, clContourStyle.FullLayer, clContourStyle.Color.SysColor, DGM_XDKZ_ISO, m_csApplicationName, BaseName);
                            }
                            nAnfangIndex = nEndeIndex;

                        }
                    }
                    while (nEndeIndex < nPolyPunkte);

                    #endregion
                }
                // The array is rebuilt for each chained polyline.
                PolyPunkte = null;
                nPolyPunkte = 0;

            }
            while (nEndeLine < ContourLines.Count); // Linienschlaufe

            aldenor.VDRAW.CL_aldenorVDRAW.LayerFreeze(clContourStyle.FullLayer, false, m_clVdDocument);

            return true;
        }

        /// <summary>write raw contourlines to a vd document with a given layer and status</summary>
        /// <param name="csLayer">wanted layer</param>
        /// <param name="clColor">wanted color</param>
        internal bool DrawContourLines(string csLayer, Color clColor)
        {
            // Chains neighbouring segments the same way as the styled drawing. Each chain is drawn
            // at elevation 0 with the given layer and colour, with no smoothing or text. The
            // method always returns true.
            if (ContourLines.Count < 1) return true;

            int iCount, nEndeLine = 0;
            List<Point3D> PolyPunkte = new List<Point3D>();

            do
            {
                #region Linien definieren, die nicht unterbrochen sind (kein Irrtum, da wirklich der glewiche Punkt in Pkt0 und Pkt1 liegt)
                PolyPunkte.Clear();

                iCount = nEndeLine;
                nEndeLine++;

                if (nEndeLine < ContourLines.Count) while (ContourLines[nEndeLine].Pkt0.IDENT_2D(ContourLines[nEndeLine - 1].Pkt1))
                    {
                        nEndeLine++;
                        if (nEndeLine == ContourLines.Count) break;
                    }
                #endregion

                // Polyline füllen
                PolyPunkte.Add(new Point3D(ContourLines[iCount].Pkt0));

                for (int k = iCount; k < nEndeLine; k++)
                    PolyPunkte.Add(new Point3D(ContourLines[k].Pkt1));

                aldenor.VDRAW.CL_aldenorVDRAW.CreatePolyline2D(m_clVdDocument, PolyPunkte, 0.0, 0.0, csLayer, clColor, null);

            } while (nEndeLine < ContourLines.Count); // Linienschlaufe

            return true;
        }

        /// <summary>
        /// zeichne Isolinien des Höhenniveaus mit dem passenden Stil
        /// </summary>
        internal bool DrawContourLines(double dZaktuell, CL_melbeVik_Contours clContourStyles)
        {
            #region Style bestimmen und Spline prüfen

            // Missing styles, empty ContourLines or no style for this height return true without
            // drawing, so the calling loops carry on.
            if (clContourStyles == null) return true;

            if (ContourLines.Count < 1) return true;

            CL_melbeVik_ContourStyle clActContourStyle = clContourStyles.GetStyle(dZaktuell);
            if (clActContourStyle == null) return true;

            // The style's ColorIndex is recomputed from its Argb on each call before drawing.
            clActContourStyle.Color.ColorIndex = (short)aldenor.VDRAW.CL_aldenorVDRAW.ColorArgbToIndex(m_clVdDocument, clActContourStyle.Color.Argb);
            #endregion

            return DrawContourLinesAs(dZaktuell, clActContourStyle);
        }

        /// <summary>erzeugt Isolinien, soweit nicht schon vorhanden</summary>
        public void CreateContourLines()
        {
            // Layer names are prepared first because the drawing methods use each style's
            // FullLayer.
            Prepare_ContourLayerName();

            #region bestimme das Global gültige Def-Farbe aus Def-Argb
            for (int nIndex = 0; nIndex < Application.Contours.Count; nIndex++)
            {
                // An Argb of -1 marks a colour given only as an index, and its Argb is taken from
                // the document colour table.
                if (Application.Contours[nIndex].Color.Argb == -1)
                    Application.Contours[nIndex].Color.Argb = aldenor.VDRAW.CL_aldenorVDRAW.ColorIndexToArgb(m_clVdDocument, Application.Contours[nIndex].Color.ColorIndex);
            }
            #endregion

            double dAktZ;
            switch (Application.Contours.ContourDefinitionType)
            {
                case E_ContourDefType.MinMaxStep:   // definition über Minmax  + step

                    // Heights run from MinContour to MaxContour inclusive, and Step must be
                    // positive for the loop to end. Rounding each sum to 6 decimals stops drift.
                    // For example, 0.1+0.2 gives 0.3, so a maximum of exactly 0.3 is still
                    // reached.
                    dAktZ = Application.Contours.MinContour;
                    while (dAktZ <= Application.Contours.MaxContour)
                    {
                        IsolinienBerechnen(dAktZ);
                        if (ContourLines.Count == 0) { dAktZ = Math.Round(dAktZ + Application.Contours.Step, 6); continue; }

                        // Zeichnen der Isolinie
                        if (!DrawContourLines(dAktZ, Application.Contours)) break;

                        dAktZ = Math.Round(dAktZ + Application.Contours.Step, 6);
                    }
                    break;

                case E_ContourDefType.MinMax:   // definition ber alle zu zeichnenden höhen
                case E_ContourDefType.MinMaxWithStep2:

                    for (int j = 0; j < Application.Contours.Count; j++)
                    {
                        // In these modes, each style's Step holds the contour height itself.
                        dAktZ = Application.Contours[j].Step;

                        IsolinienBerechnen(dAktZ);
                        if (ContourLines.Count > 0 && !DrawContourLines(dAktZ, Application.Contours)) break;

                        // In MinMaxWithStep2, extra levels are drawn every Step2 of style j, up to
                        // but excluding the next style's height. Heights 100 and 110 with a Step2
                        // of 2.5 give 100, 102.5, 105, 107.5 and then 110. This assumes the styles
                        // are in ascending height order.
                        if (Application.Contours.ContourDefinitionType == E_ContourDefType.MinMax || j == Application.Contours.Count - 1) continue;

                        dAktZ = Math.Round(dAktZ + Application.Contours[j].Step2, 6);
                        while (dAktZ < Application.Contours[j + 1].Step)
                        {
                            IsolinienBerechnen(dAktZ);
                            if (ContourLines.Count == 0) { dAktZ = Math.Round(dAktZ + Application.Contours[j].Step2, 6); continue; }

                            // Zeichnen der Isolinie
                            if (!DrawContourLines(dAktZ, Application.Contours)) break;

                            dAktZ = Math.Round(dAktZ + Application.Contours[j].Step2, 6);
                        }
                    }

                    break;
            }
        }

        public void CreateFilledContourLines()
        {
            // Walks from MaxContour down to MinContour by Step, without the rounding used in
            // CreateContourLines. Each polyline from GetContourLines is drawn as a solid-filled
            // cubic spline on the style layer, with XData attached.
            Prepare_ContourLayerName();

            #region bestimme das Global gültige Def-Farbe aus Def-Argb
            for (int nIndex = 0; nIndex < Application.Contours.Count; nIndex++)
            {
                if (Application.Contours[nIndex].Color.Argb == -1)
                    Application.Contours[nIndex].Color.Argb = aldenor.VDRAW.CL_aldenorVDRAW.ColorIndexToArgb(m_clVdDocument, Application.Contours[nIndex].Color.ColorIndex);
            }
            #endregion

            for (double dAktZ = Application.Contours.MaxContour; dAktZ >= Application.Contours.MinContour; dAktZ -= Application.Contours.Step)
            {
                IsolinienBerechnen(dAktZ);
                if (ContourLines.Count == 0) continue;

                CL_melbeVik_ContourStyle clActStyle = Application.Contours.GetStyle(dAktZ);
                if (clActStyle == null) continue;

                List<PolyLine3D> PolyPunkte;
                PolyPunkte = GetContourLines(dAktZ, false, 10.0);

                for (int j = 0; j < PolyPunkte.Count; j++)
                {
                    aldenor.VDRAW.CL_aldenorXData clXData = new aldenor.VDRAW.CL_aldenorXData(m_csApplicationName, BaseName, DGM_XDKZ_ISO);

                    aldenor.VDRAW.CL_aldenorVDRAW.CreatePolyline2D(m_clVdDocument, PolyPunkte[j], dAktZ, VdConstSplineFlag.SFlagCUBIC, true, VdConstFill.VdFillModeSolid, clActStyle.LineWidth, clActStyle.FullLayer, clActStyle.Color.SysColor, clXData);
                }
            }
        }

        /// <summary>berechnet/setzt die Layernamen der Isolinien</summary>
        internal void Prepare_ContourLayerName()
        {
            // The prefix is either the standard ISO prefix or the user prefix, joined with
            // BaseName. Each style's FullLayer is that prefix joined with its LayerExtension.
            string csPraefixLayer;

            if (Application.Contours.UseStdLayerPraefix) csPraefixLayer = aldenor.VDRAW.CL_aldenorVDRAW.CreateLayerName(Application.PraefixLayerISO, BaseName);
            else csPraefixLayer = aldenor.VDRAW.CL_aldenorVDRAW.CreateLayerName(Application.Contours.LayerPraefix, BaseName);

            for (int i = 0; i < Application.Contours.Count; i++)
                Application.Contours[i].FullLayer = aldenor.VDRAW.CL_aldenorVDRAW.CreateLayerName(csPraefixLayer, Application.Contours[i].LayerExtension);
        }

        public System.Windows.Forms.DialogResult Prepare_DelIsoLayer()
        {
            // Returns None when there are no styles, No when none of the style layers exists, and
            // Yes otherwise. Each style's DelLayer flag is set to whether its layer exists.
            if (Application.Contours.Count == 0) return System.Windows.Forms.DialogResult.None;

            bool bDelLayerAvailible = false;
            Prepare_ContourLayerName();

            for (int j = 0; j < Application.Contours.Count; j++)
            {
                Application.Contours[j].DelLayer = aldenor.VDRAW.CL_aldenorVDRAW.LayerExist(Application.Contours[j].FullLayer, m_clVdDocument);
                if (Application.Contours[j].DelLayer) bDelLayerAvailible = true;
            }

            if (!bDelLayerAvailible) return System.Windows.Forms.DialogResult.No;

            return System.Windows.Forms.DialogResult.Yes;
        }

        #endregion
    }
}
