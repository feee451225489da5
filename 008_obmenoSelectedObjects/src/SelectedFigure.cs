/*
 * Keeps the geometry picked in a VectorDraw document (a point or a polyline) together with an
 * optional horizontal and vertical offset, and answers distance, height and reference-point
 * queries against it. CL_PolyOffsetParameter supplies starting settings; the point and line
 * handlers each hold a parent CL_SelectedFigure through which they reach the document, the
 * parameter objects and the drawing handles they share. The Set_SelectedFigure_* methods must run
 * first: they store the picked geometry, draw a highlight copy and, when an offset is set, an
 * offset figure that replaces the previous one. The query methods then read the offset variant,
 * which falls back to the plain geometry when both offsets are zero. The line handler also draws
 * upright and horizontal infinite orientation lines where a probe through the equipment reference
 * point meets the polyline, and moves existing lines through their stored handles instead of
 * creating new ones.
 */
using System;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdFigures;
using obmeno_PaL = obmeno.PaL;

using aldenor.GEO;
using aldenor.VDRAW;

namespace obmeno.SelectedObjects
{
    /// <summary>
    /// Verschiedene ALternativen für die Parametrisierung eines PolyOffset
    /// </summary>
    public class CL_PolyOffsetParameter : CL_aldenorPolyOffsetParameter
    {
        /// <summary>
        /// Fills the inherited fields with starting values so callers get a usable parameter set
        /// without further setup.
        /// </summary>
        public CL_PolyOffsetParameter()
        {
            m_csLayer = "0";
            m_bDoLinksVomPolygon = true;
            m_dStep = 5;
            m_eAusduennen = eAusduennen.Do_3D;
            m_dMaxWkl = 0.5;
            m_dToleranz = 1e-5;
            // No reference polygon is set here; DistanceToSelectedFigure_Line passes m_clPoly to
            // GetSideOfPoly to choose the sign of its result, so that query works from whatever
            // polygon is assigned later.
            m_clPoly = null;
            m_bGeneralisieren = false;
            m_dGeneralisierungsRadius = 0.01;
            // Properties der Figur, je nach Bedarf
            m_nColorIndex = 159;	// Farbe
            m_dPenWidth = 0.1; // Dicke
            m_csLineStyle = "DOT2";
            m_dLineScale = 1.5; // Größe des LineStyls
            m_bAutoHighlight = false; /* Höherer Rendering Aufwand*/
            // Both offsets start at zero; with these values the WithOffset properties of the point
            // and line classes return the geometry without offset.
            m_dHorizDist = 0;
            m_dVertDist = 0;
        }
    }
    
    /// <summary>
    /// Verwaltet einen selektierten Punkt
    /// </summary>
    public class CL_SelectedFigure_Point : CL_SelectedFigure
    {
        /// <summary>
        /// Parent object through which this class reaches the document, the offset and figure
        /// parameters and the drawing handles; its SelectedFigure state is switched to Point when a
        /// point is selected.
        /// </summary>
        private CL_SelectedFigure m_clParent;
        private Point3D m_clSelectedPoint;                          // selektierter Punkt
        private Point3D m_clSelectedPointWithOffset;                // Selektierter Punkt mit Offset (zB Kettenbahn). Bezugspunkt für alle Berechnungen.
        /// <summary>
        /// Kept across selections: when a later handle resolves to neither an insert nor a point,
        /// Set_SelectedFigure_Point falls back to the insertion point of the insert stored here.
        /// </summary>
        private vdHandle m_vdHandleInsert;                          // wenn es eine Insert eines Punktes ist, dann das Handle dazu

        //##ModelId=445C4118023C
        internal CL_SelectedFigure_Point(CL_SelectedFigure _Parent)
        {
            // Marks this handler object itself as a point figure; the parent is switched to Point
            // only when a point is actually selected.
            this.SelectedFigure = eSelectedFigure.Point;
            this.m_clParent = _Parent;
        }
        
        //##ModelId=446F6F5A009A
        internal Point3D clSelectedPoint
        {
            get
            {
                return m_clSelectedPoint;
            }
            set
            {
                m_clSelectedPoint = value;
            }
        }

        /// <summary>
        /// Öffentliches Property, ob swischen Selektiertem Objekt und Einsatzmittel ein Offset besteht.
        /// </summary>
        //##ModelId=446F6F5A009A
        internal Point3D clSelectedPointWithOffset
        {
            get
            {
                // When both offsets are zero the plain point is returned, so a stale value in
                // m_clSelectedPointWithOffset from an earlier offset selection is not read through
                // this getter; the offset point is only valid after Set_SelectedFigure_Point ran
                // with a non-zero offset.
                if (m_clParent.OffsetParameter.m_dHorizDist == 0 && m_clParent.OffsetParameter.m_dVertDist == 0)
                    return clSelectedPoint;
                else
                    return m_clSelectedPointWithOffset;
            }
            set
            {
                m_clSelectedPointWithOffset = value;
            }
        }

        /// <summary>
        /// returns the deltaHeight to the selected Figure (Point)
        /// </summary>
        //##ModelId=446F772C0100
        public double DeltaHeightToSelectedFigure_Point(Point3D clAktPoint)
        {
            // Positive when clAktPoint lies above the reference point; the offset point is used,
            // so with a vertical offset of 0.3 a query at Z 10 over a selection at Z 10 gives
            // -0.3.
            return clAktPoint.Z - this.clSelectedPointWithOffset.Z;
        }

        /// <summary>
        /// returns the point on the selected Figure (Point) for the given point: the point itself, or with a
        /// horizontal offset the point on the offset circle towards the given point
        /// </summary>
        public Point3D RefPointSelectedFigure_Point(Point3D clAktPoint)
        {
            // Works on a copy so the scaling below does not move the stored selection.
            Point3D clRefPoint = new Point3D(this.clSelectedPointWithOffset);
            // Distance in 2D only; Z of the result stays that of the offset point.
            double dAbstand = clAktPoint.Distance2D(clRefPoint);
            // Zero distance is skipped to avoid dividing by zero: a query exactly over the centre
            // gets the centre back.
            if (m_clParent.OffsetParameter.m_dHorizDist != 0 && dAbstand != 0)
            {
                // Scales the vector towards the query point to the offset radius. Example: centre
                // (0,0), m_dHorizDist 2, query (10,0) gives factor 0.2 and result (2,0). A query
                // inside the circle such as (1,0) gives factor 2 and also (2,0).
                double dFaktor = m_clParent.OffsetParameter.m_dHorizDist / dAbstand;
                clRefPoint.X += (clAktPoint.X - clRefPoint.X) * dFaktor;
                clRefPoint.Y += (clAktPoint.Y - clRefPoint.Y) * dFaktor;
            }
            return clRefPoint;
        }

        /// <summary>
        /// returns the distance (2D) to the selected Figure (Point); with a horizontal offset the distance to
        /// the offset circle (negative inside)
        /// </summary>
        public double DistanceToSelectedFigure_Point(Point3D clAktPoint)
        {
            // Signed distance to the offset circle: centre (0,0), radius 2, query (10,0) gives 8,
            // query (1,0) gives -1; with no horizontal offset it is the plain 2D distance to the
            // point.
            return clAktPoint.Distance2D(this.clSelectedPointWithOffset) - m_clParent.OffsetParameter.m_dHorizDist;
        }

        /// <summary>
        /// Selected_Figure Point is selektiert, in der View wird ein Kreis nach der aktuellen Spurbreite angelegt
        /// </summary>
        /// <param name="clHandle"></param>
        public void Set_SelectedFigure_Point(vdHandle clHandle)
        {
            // vorher falls noch was existiert = löschen
            m_clParent.SelectedFigure = eSelectedFigure.Point;
            // Cleared first so that, if the handle cannot be resolved and the method returns
            // early, no selected point is held.
            this.clSelectedPoint = null;
            // ist Figure Punkt selektiert ?
            gPoint refPoi = new gPoint();
            // Lookup order: the handle as an insert, then as a plain point, then the previously
            // stored insert handle as fallback.
            vdInsert vdIst = (vdInsert)m_clParent.VD_Document.FindFromHandle(clHandle, typeof(vdInsert));
            if (vdIst != null)
            {
                // wenn es eine Insert ist
                m_vdHandleInsert = clHandle;
                refPoi = vdIst.InsertionPoint;
            }
            else
            {
                // weiter ist es ein Punkt aktuell ?
                vdPoint vdPoint = (vdPoint)m_clParent.VD_Document.FindFromHandle(clHandle, typeof(vdPoint));
                if (vdPoint != null)
                    refPoi = vdPoint.InsertionPoint;
                else
                {

                    // Fallback when the new handle is neither an insert nor a point: the insertion
                    // point of the insert remembered from an earlier call is used; if that cannot
                    // be found either, the method returns with clSelectedPoint null and no figure
                    // drawn.
                    vdInsert vd_InsertHandle = (vdInsert)m_clParent.VD_Document.FindFromHandle(m_vdHandleInsert, typeof(vdInsert));
                    if (vd_InsertHandle != null)
                        refPoi = vd_InsertHandle.InsertionPoint;
                    else
                        return;
                }
            }
            // Copies the gPoint coordinates into the aldenor Point3D type that every query method
            // here reads.
            this.clSelectedPoint = new Point3D();
            this.clSelectedPoint.X = refPoi.x;
            this.clSelectedPoint.Y = refPoi.y;
            this.clSelectedPoint.Z = refPoi.z;

            // Marks the selection with a red sphere on the layer from SelectedFigure_Parameter;
            // the handle is stored on the parent, where it is shared.
            m_clParent.vdHndlSelectedFigure = CL_aldenorVDRAW.CreateSphere(m_clParent.VD_Document,
                                            this.clSelectedPoint,
                                            0.1,
                                            m_clParent.SelectedFigure_Parameter.m_csLayer,
                                            System.Drawing.Color.Red,
                                            null);
            // Highlighting vorerst fix
            if (m_clParent.vdHndlSelectedFigure != null)
            {
                // Highlighting happens only when creation returned a handle; m_bAutoHighlight is
                // passed through from the figure parameters.
                CL_aldenorVDRAW.HighLightEntity(m_clParent.VD_Document, m_clParent.vdHndlSelectedFigure, m_clParent.SelectedFigure_Parameter.m_bAutoHighlight);
            }

            // gibt es einen Offset ?
            if (m_clParent.OffsetParameter.m_dHorizDist != 0 || m_clParent.OffsetParameter.m_dVertDist != 0)
            {
                // The offset figure of the previous selection is removed before a new one is
                // built, so the parent references at most one offset figure.
                CL_aldenorVDRAW.DeleteEntitiy(m_clParent.VD_Document, m_clParent.vdHndlOffsetFigure);
                m_clParent.vdHndlOffsetFigure = null;

                // jetzt wird der Punkt berechnet für den unteren Aufsetzpunkt. Bezugsebene ist der Schienenkopf
                this.clSelectedPointWithOffset = new Point3D(this.m_clSelectedPoint);
                // Only the vertical offset changes the stored offset point; the horizontal offset
                // is applied at query time as a radius around it, see
                // RefPointSelectedFigure_Point.
                this.clSelectedPointWithOffset.Z += m_clParent.OffsetParameter.m_dVertDist;

                // Kreis für den so verschobenen Punkt
                if (m_clParent.OffsetParameter.m_dHorizDist != 0)
                {

                    // Writes into the shared offset parameter object, so later readers of
                    // m_csLineStyle see "DOT2" after any offset selection.
                    m_clParent.OffsetParameter.m_csLineStyle = "DOT2";
                    // With a horizontal offset, a blue circle of radius m_dHorizDist around the
                    // shifted point shows the offset; with a purely vertical offset, a blue sphere
                    // marks the shifted point instead.
                    m_clParent.vdHndlOffsetFigure = CL_aldenorVDRAW.CreateCircle(m_clParent.VD_Document,
                                            this.clSelectedPointWithOffset,
                                            m_clParent.OffsetParameter.m_dHorizDist,
                                            0.1,
                                            m_clParent.SelectedFigure_Parameter.m_csLayer,
                                            System.Drawing.Color.Blue,
                                            null);

                }
                else
                {
                    m_clParent.vdHndlOffsetFigure = CL_aldenorVDRAW.CreateSphere(m_clParent.VD_Document,
                        this.clSelectedPointWithOffset,
                        0.1,
                        m_clParent.SelectedFigure_Parameter.m_csLayer,
                        System.Drawing.Color.Blue,
                        null);
                }
            }
            else
            {
                // wenn nicht muss ein horiz. Kreis gelöscht sein
                if (m_clParent.vdHndlOffsetFigure != null)
                {
                    // Without an offset, any leftover offset figure is removed and its handle
                    // cleared.
                    CL_aldenorVDRAW.DeleteEntitiy(m_clParent.VD_Document, m_clParent.vdHndlOffsetFigure);
                    m_clParent.vdHndlOffsetFigure = null;
                }
            }
        }

    
	}


    /// <summary>
    /// Verwaltet ein PolyLine
    /// </summary>
    public class CL_SelectedFigure_Line
    {
        /// <summary>
        /// Parent shared with the point handler; it holds the document, the parameters, the figure
        /// handles and the orientation-line handles used below.
        /// </summary>
        private CL_SelectedFigure m_clParent;                        // das übergeordnete Objekt
	    private PolyLine3D m_clSelectedPolyLine;                     // Polyline von vdPoly
        /// <summary>
        /// Filled from the out argument of CreatePoly3DOffset and read through
        /// clSelectedPolyLineWithOffset only while an offset is non-zero.
        /// </summary>
        private PolyLine3D m_clSelectedPolyLineWithOffset;           // allenfalls Offset
        
    	//##ModelId=445C41500220
        internal CL_SelectedFigure_Line(CL_SelectedFigure _Parent)
        {
            // This constructor switches the parent's SelectedFigure to Line as soon as the handler
            // is built.
            _Parent.SelectedFigure = eSelectedFigure.Line;
            this.m_clParent = _Parent;
        }
        
    	//##ModelId=445C418402E6
        internal PolyLine3D clSelectedPolyLine
        {
            get
            {
                return m_clSelectedPolyLine;
            }
            set
            {
                m_clSelectedPolyLine = value;
            }
        }        
		//##ModelId=445D724700D2
        internal PolyLine3D clSelectedPolyLineWithOffset
        {
            get
            {
                // With both offsets zero this returns the same object as clSelectedPolyLine;
                // DrawOrientationLine relies on that reference equality to tell whether a separate
                // offset line exists.
                if (m_clParent.OffsetParameter.m_dHorizDist == 0 && m_clParent.OffsetParameter.m_dVertDist == 0)
                    return clSelectedPolyLine;
                else
                    return m_clSelectedPolyLineWithOffset;
            }
            set
            {
                m_clSelectedPolyLineWithOffset = value;
            }
        }

        #region Methoden   ==============================================================================


        #region Method DeltaHeightToSelectedFigure ================== 44700990276  === == == == = =

        /// <summary>
        /// Liefert die Höhendifferenz zum selektierte Polyline.
        /// </summary>
        /// <remarks>Höhendifferenz</remarks>
        //##ModelId=446F780803B9
        internal double DeltaHeightToSelectedFigure_Line(Point3D clAktPoint)
        {
            // Height difference to the point on the offset polyline found by
            // RefPointSelectedFigure_Line; positive when clAktPoint lies above it.
            return clAktPoint.Z - this.RefPointSelectedFigure_Line(clAktPoint).Z;
            //       Punkt im 2D                       - durch Z -Komponente     

        }
        #endregion        // DeltaHeightToSelectedFigure TS=20030127220609730

        #region Method Set_SelectedFigure_Line ====================== 445E7BB402BE ======== === == == = =

        /// <summary>
        /// Line/PolyLine (vdPoly) wird selektiert
        /// </summary>
        /// <param name="clFigure">selektiertes Objekt</param>
        //##ModelId=445E7BB402BE
        internal void Set_SelectedFigure_Line(vdFigure clFigure)
        {
            this.m_clParent.SelectedFigure = eSelectedFigure.Line;
            this.clSelectedPolyLine = null;

            // Width value handed to CopyPoly3D: 0.25 for pen widths up to 0.1, otherwise PenWidth
            // + 0.1, e.g. 0.3 for a pen width of 0.2.
            double dSchmallerStrichVon = 0.25;

            if (clFigure.PenWidth > 0.1)
                dSchmallerStrichVon = clFigure.PenWidth + 0.1;

            // For pen widths above 0.1 the expression reduces to 100·w²/(2.5·w) = 40·w, e.g. 8 for
            // w = 0.2; thinner pens use 4.0, which equals 40·w at exactly 0.1, so the value has no
            // jump at the threshold.
            double dFaktorDerVerkuerzung = 4.0;
            if (clFigure.PenWidth > 0.1)
                dFaktorDerVerkuerzung = clFigure.PenWidth * 10 * clFigure.PenWidth * 10 / (clFigure.PenWidth * 2.5);

            // Reads the vertices of the picked entity into the aldenor polyline that the query
            // methods work on.
            this.clSelectedPolyLine = CL_aldenorVDRAW.GetPolyVekFromEntity(clFigure, true);

            // Draws a copy of the polyline with the layer, line style and colour index from the
            // figure parameters; its handle goes to the parent as the selected-figure marker.
            m_clParent.vdHndlSelectedFigure = obmeno_PaL.VDTools.CL_obmenoVDRAW.CopyPoly3D(m_clParent.VD_Document,
                                                this.clSelectedPolyLine,
                                                m_clParent.SelectedFigure_Parameter.m_csLayer,
                                                dSchmallerStrichVon,
                                                m_clParent.SelectedFigure_Parameter.m_csLineStyle,
                                                dFaktorDerVerkuerzung,
                                                m_clParent.SelectedFigure_Parameter.m_nColorIndex);

            if (m_clParent.vdHndlSelectedFigure != null)
            {
                CL_aldenorVDRAW.HighLightEntity(m_clParent.VD_Document,m_clParent.vdHndlSelectedFigure, this.m_clParent.SelectedFigure_Parameter.m_bAutoHighlight);
            }
            // gibt es in X oder Y einen Offset ?
            if (m_clParent.OffsetParameter.m_dHorizDist != 0 || m_clParent.OffsetParameter.m_dVertDist != 0)
            {
                // vorher falls noch was existiert = löschen
                CL_aldenorVDRAW.DeleteEntitiy(m_clParent.VD_Document,m_clParent.vdHndlOffsetFigure);
                m_clParent.vdHndlOffsetFigure = null;

                // As in the point handler, the line style of the shared offset parameter is set to
                // DOT2 before the offset figure is built.
                m_clParent.OffsetParameter.m_csLineStyle = "DOT2";

                clSelectedPolyLineWithOffset = CL_aldenorVDRAW.GetPolyVekFromEntity(clFigure, true);

                // The offset polyline is written straight into m_clSelectedPolyLineWithOffset
                // through the out argument, built from the settings in OffsetParameter; the
                // returned handle replaces the one deleted above.
                m_clParent.vdHndlOffsetFigure = obmeno_PaL.VDTools.CL_obmenoVDRAW.CreatePoly3DOffset(m_clParent.VD_Document, this.m_clParent.OffsetParameter, out m_clSelectedPolyLineWithOffset);
            }
            else
            {
                // wenn nicht muss ein Offset (Linie) gelöscht sein
                if (m_clParent.vdHndlOffsetFigure != null)
                {
                    // Without an offset, a leftover offset line is removed;
                    // clSelectedPolyLineWithOffset then resolves to the plain polyline.
                    CL_aldenorVDRAW.DeleteEntitiy(m_clParent.VD_Document, m_clParent.vdHndlOffsetFigure);
                    m_clParent.vdHndlOffsetFigure = null;
                }
            }
        }


        #endregion        // Set_SelectedFigure_Line TS=20030815144924921

        #region Method DistanceToSelectedFigure ===================== 44700990276  === == == == = =

        /// <summary>
        /// Liefert den vektoriellen Abstand des Punktes von der selektierten Polyline
        /// </summary>
        /// <param name="clAltPkt">Punkt dessen Abstand gesucht wird</param>
        /// <returns>Abstand zum Polygon. - außerhalb des Polygons und + innerhalb</returns>
        //##ModelId=446F7A8E0232
        internal double DistanceToSelectedFigure_Line(aldenor.GEO.Point3D clAltPkt)
        {
            // Nearest point on the polyline used for queries, or null when neither candidate
            // search in LotPunkt2D_EX_Line yields one.
            Point3D clNearestPoint2D = this.LotPunkt2D_EX_Line(clAltPkt);
            if (clNearestPoint2D == null)
            {
                // abstand zum nächstliegenden Eckpunkt // = RefPointBetweenTwoPoints
                double dAbstandZumStart;
                double dAbstandZumEnde;

                // Fallback to the nearer end vertex; a tie picks the start, while
                // RefPointSelectedFigure_Line picks the end on a tie. At least one vertex is
                // needed here.
                dAbstandZumStart = clAltPkt.Distance2D(this.clSelectedPolyLineWithOffset[0]);

                dAbstandZumEnde = clAltPkt.Distance2D(this.clSelectedPolyLineWithOffset[this.clSelectedPolyLineWithOffset.Count - 1]);

                if (dAbstandZumStart <= dAbstandZumEnde)
                    clNearestPoint2D = this.clSelectedPolyLineWithOffset[0];
                else
                    clNearestPoint2D = this.clSelectedPolyLineWithOffset[this.clSelectedPolyLineWithOffset.Count - 1];
            }

            // Unsigned 2D distance; Z plays no part.
            double dAbstand = clAltPkt.Distance2D(clNearestPoint2D);

            bool bLinks;
            // The side is taken relative to OffsetParameter.m_clPoly, not the selected polyline,
            // so the sign follows whichever polygon is held there.
            aldenor.VDRAW.CL_aldenorVDRAW.GetSideOfPoly(clAltPkt,
                                this.m_clParent.OffsetParameter.m_clPoly,
                                out bLinks);

            // The left side yields a positive result and the right side a negative one, e.g. a
            // point 3 units to the right returns -3.
            if (!bLinks)
                dAbstand = -dAbstand;

            return dAbstand;
        }

        #endregion        // DistanceToSelectedFigure


        #region Method LotPunkt2D_EX  ========================= 44982DA401CC  === == == == = =

        /// <summary>
        /// liefert den nächstliegenden Punkt auf dem PolyLine undzwar in der Richtung des eingesetzten Gleisgerätes.
        /// </summary>
        /// <param name="clAktPkt"> Bezugspunkt für die Suche nach den nächsten Punkt auf dem PolyLine</param>
        /// <returns>nächster Punkt</returns>
        //##ModelId=448CA8710117
        internal Point3D LotPunkt2D_EX_Line(aldenor.GEO.Point3D clAktPkt)
        {
            // Perpendicular foot on one of the segments, with interpolated height, or null.
            Point3D clOhneTotenWinkel = this.LotPunkt2D_Line(clAktPkt);

            // Second candidate from PunktImTotenWinkel on the same polyline; either candidate may
            // be null.
            Point3D clMitFortsentzung = this.clSelectedPolyLineWithOffset.PunktImTotenWinkel(clAktPkt);

            // der punkt dessen Abstand zum Refpunkt des Gleisgerätes kleiner ist 
            if (clOhneTotenWinkel != null)
            {
                // With both candidates, the one nearer in 2D wins, and on equal distance the
                // segment foot is kept; with one candidate that one is returned, and null comes
                // back only when both are null.
                if (clMitFortsentzung != null)
                {
                    if (clMitFortsentzung.Distance2D(clAktPkt) < clOhneTotenWinkel.Distance2D(clAktPkt))
                        return clMitFortsentzung;
                    else
                        return clOhneTotenWinkel;
                }
                else
                    return clOhneTotenWinkel;
            }
            else
                return clMitFortsentzung;
        }


        #endregion        // LotPunkt2D_EX

        #region Method LotPunkt2D  =================================================
        /// <summary>
        /// Liefert den nächsten Punkt auf dem Linienzug vom gegebenen Punkt.
        /// </summary>
        /// <param name="clAktPunkt">Clicked untersuchung</param>
        /// <returns>nächster Punkt</returns>
        //##ModelId=446F78A701B1
        internal Point3D LotPunkt2D_Line(Point3D clAktPunkt)
        {
            Point3D pPntToTest = null;
            Point3D pPnt1 = null;
            Point3D pPnt2 = null;
            Point3D pPntFoot = null;
            double dTestDist = double.MaxValue;
            // Segment count: a closed polyline also tests the closing segment from the last vertex
            // back to the first, so 4 vertices give 4 segments closed and 3 open. An open polyline
            // with fewer than two vertices tests nothing and the method returns null.
            int nPoint = (clSelectedPolyLineWithOffset.Closed == true) ? (this.clSelectedPolyLineWithOffset.Count) : (this.clSelectedPolyLineWithOffset.Count - 1);

            // Stays -1 until a segment yields a foot; it records which segment holds the nearest
            // foot for the height step below.
            int nPntOfLinePoly = -1;
            for (Int32 nCount = 0; nCount < nPoint; nCount++)
            {
                pPntToTest = this.clSelectedPolyLineWithOffset[nCount];
                if (nCount < this.clSelectedPolyLineWithOffset.Count - 1)
                {
                    pPnt1 = this.clSelectedPolyLineWithOffset[nCount + 1];
                }
                else
                {
                    // The wrap to vertex 0 is reached only for the closing segment of a closed
                    // polyline.
                    pPnt1 = this.clSelectedPolyLineWithOffset[0];
                }

                // Candidate foot of clAktPunkt on the current segment; segments returning null are
                // skipped.
                pPnt2 = aldenorGeo.LotPntLine2D(clAktPunkt, pPntToTest, pPnt1, true);
                if (pPnt2 != null)
                {
                    // Strict less-than keeps the earlier segment on ties, e.g. for a foot at a
                    // vertex shared by two segments.
                    if (pPnt2.Distance2D(clAktPunkt) < dTestDist)
                    {
                        // Copied so that setting Z below does not alter the object returned by
                        // LotPntLine2D.
                        pPntFoot = new Point3D(pPnt2);
                        dTestDist = pPnt2.Distance2D(clAktPunkt);
                        nPntOfLinePoly = nCount;
                    }
                }
            }

            // Wenn ein Punkt des Polylinezuges gefunden wurden ...
            if (nPntOfLinePoly != -1)
            {
                // die Höhe im neuen Lotpunkt errechnen
                // wenn der Abstand zwischen pointl = 0 dann z-Koordinate vom Punkt übernehmen
                int nLetzterPunkt = nPntOfLinePoly + 1;
                // End vertex of the chosen segment, wrapping to 0 for the closing segment of a
                // closed polyline.
                if (nLetzterPunkt > this.clSelectedPolyLineWithOffset.Count - 1)
                {
                    nLetzterPunkt = 0;
                }

                double dAbstandVonPunkt0BisPunkt1 = this.clSelectedPolyLineWithOffset[nPntOfLinePoly].Distance2D(this.clSelectedPolyLineWithOffset[nLetzterPunkt]);
                double dAbstandVonPunkt0BisShfpkt = this.clSelectedPolyLineWithOffset[nPntOfLinePoly].Distance2D(pPntFoot);
                // A zero-length segment has no slope, so the Z of its start vertex is taken
                // instead of dividing by zero.
                if (dAbstandVonPunkt0BisPunkt1 == 0)
                {
                    pPntFoot.Z = this.clSelectedPolyLineWithOffset[nPntOfLinePoly].Z;
                }
                else
                {
                    double dHoehenDifferenz = this.clSelectedPolyLineWithOffset[nLetzterPunkt].Z - this.clSelectedPolyLineWithOffset[nPntOfLinePoly].Z;

                    // Linear interpolation by 2D distance along the segment. Example: start
                    // (0,0,10), end (10,0,20), foot (4,0) gives 10 + (10/10)·4 = 14.
                    pPntFoot.Z = this.clSelectedPolyLineWithOffset[nPntOfLinePoly].Z + (dHoehenDifferenz / dAbstandVonPunkt0BisPunkt1) * dAbstandVonPunkt0BisShfpkt;
                }
            }

            // Null when no segment produced a foot.
            return pPntFoot;
        }


        #endregion        // LotPunkt2D


        #region Method RefPointBetweenTwoPoints ===================== 44807922002A  === == == == = =
        /// <summary>
        /// Liefert den Punkt auf der Polyline, der dem Refernzpunkt am nächsten liegt
        /// </summary>
        /// <returns>der nächstliegende Eckpunkt</returns>
        /// <remarks>Bezieht sich auf den Punkt einer Polyline, der unter der Lotrechten des Referenzpunkt liegt.</remarks>
        //##ModelId=446F790C037F
        internal Point3D RefPointSelectedFigure_Line(Point3D clAktPkt)
        {
            // Same nearest-point search as DistanceToSelectedFigure_Line; the fallback below
            // compares the end vertices with strict less-than, so a tie returns the last vertex.
            Point3D clNearestPoint2D = this.LotPunkt2D_EX_Line(clAktPkt);
            if (clNearestPoint2D == null)
            {
                if (this.clSelectedPolyLineWithOffset[0].Distance2D(clAktPkt) < this.clSelectedPolyLineWithOffset[this.clSelectedPolyLineWithOffset.Count - 1].Distance2D(clAktPkt))
                    return this.clSelectedPolyLineWithOffset[0];
                else
                    return this.clSelectedPolyLineWithOffset[this.clSelectedPolyLineWithOffset.Count - 1];
            }
            return clNearestPoint2D;
        }


        #endregion        // RefPointBetweenTwoPoints TS=20030129162726687

        /// <summary>
        /// per Tag lengwise anzeigen ein Längsrichtungssymbol anzeigen
        /// </summary>
        internal void DrawOrientationLine(aldenor.GEO.Point3D clEquipmentReferencePoint, double dRichtung, eAldenorUnitAngle eUnitAngles, View.eView eAktView)
        {
            // Nothing is drawn before a line selection exists or while the parent holds a
            // different figure type.
            if (clSelectedPolyLineWithOffset == null)
                return;

            if (m_clParent.SelectedFigure != eSelectedFigure.Line)
                return;

            // Reference comparison: the offset getter returns the plain polyline when no offset is
            // set, so inequality means a separate offset line exists. Each line then gets its own
            // upright orientation line, blue for the offset and red for the plain one, and only
            // the offset call may draw the horizontal line, which has one shared handle.
            if (clSelectedPolyLineWithOffset != m_clSelectedPolyLine)
            {
                // zuerst die Linie mit dem Offset zeichnen, und dann die ohne offset neu !
                DrawOrientationLine(clSelectedPolyLineWithOffset,clEquipmentReferencePoint, dRichtung, eUnitAngles, eAktView, ref m_clParent.m_vdHDL_OrientationLine_Lengthwise_With_Offset, System.Drawing.Color.Blue, true);
                // The handle fields of the parent are passed by ref, so a newly created line's
                // handle is written straight back to the parent.
                DrawOrientationLine(m_clSelectedPolyLine,clEquipmentReferencePoint, dRichtung, eUnitAngles, eAktView, ref m_clParent.m_vdHDL_OrientationLine_Lengthwise, System.Drawing.Color.Red, false);
            }
            else
            {
                DrawOrientationLine(m_clSelectedPolyLine,clEquipmentReferencePoint, dRichtung, eUnitAngles, eAktView, ref m_clParent.m_vdHDL_OrientationLine_Lengthwise, System.Drawing.Color.Red, true);
            }
        }

        // zeichnet die Längs-Orientierungslinie 
        internal void DrawOrientationLine(aldenor.GEO.PolyLine3D clSelectedPolyLine, aldenor.GEO.Point3D clEquipmentReferencePoint, double dRichtung, eAldenorUnitAngle eUnitAngles, View.eView eAktView, ref vdHandle vdHDL_OrientationLine, System.Drawing.Color clColor, bool bDrawHorizontalLine)
        {
            // A missing polyline removes only the orientation line of the given handle.
            if (clSelectedPolyLine == null)
            {
                DeleteOrientationLine(ref vdHDL_OrientationLine);
                return;
            }

            Point3D clPnt = new Point3D(clEquipmentReferencePoint);
            Point3D clPnt1 = new Point3D(clEquipmentReferencePoint); // ein zweiter Hauptreferenzpunkt
            Point3D clPntSchnittpunkt = new Point3D(); ;
            String csLayerForOrientationLine = "";
            // Converts dRichtung from the given angle unit to radians for the offsets below.
            double dRichtungRAD = aldenorGeo.Angle2Rad(dRichtung, eUnitAngles);

            if (eAktView == View.eView.Lengthwise)
            {
                // In Lengthwise view the two probe points are placed 500 away at the direction
                // plus π/2 and plus 3π/2, i.e. across the direction; the other views place them
                // along it. Either way the angles differ by π, giving a 1000-long probe through
                // the reference point.
                clPnt.AddOffset2D(dRichtungRAD + Math.PI / 2, 500);
                clPnt1.AddOffset2D(dRichtungRAD + Math.PI * 3 / 2, 500);
                csLayerForOrientationLine = CL_SelectedFigure.csLayerOfOrientationLine;
            }
            else
            {
                clPnt.AddOffset2D(dRichtungRAD, 500);
                clPnt1.AddOffset2D(dRichtungRAD + Math.PI, 500);
                csLayerForOrientationLine = CL_SelectedFigure.csLayerOfOrientationLine;
            }

            // The intersection of the probe with the polyline becomes the base point of the
            // orientation line.
            if (!obmeno_PaL.VDTools.CL_obmenoVDRAW.Schnittpunkt(clPnt, clPnt1, clEquipmentReferencePoint, clSelectedPolyLine, out clPntSchnittpunkt))
            {
                // This removes all lengthwise lines, plain, offset and horizontal, whichever
                // handle was passed in.
                DeleteOrientationLine(eAktView);
                return;
            }

            vdInfinityLine vdLine;

            VectorDraw.Geometry.gPoint clPnt2 = new VectorDraw.Geometry.gPoint(clPntSchnittpunkt.X, clPntSchnittpunkt.Y, clPntSchnittpunkt.Z);
            // Base point and second point differ only in Z, so the direction vector is vertical
            // and the infinite line stands upright at the intersection.
            VectorDraw.Geometry.gPoint clPnt3 = new VectorDraw.Geometry.gPoint(clPntSchnittpunkt.X, clPntSchnittpunkt.Y, clPntSchnittpunkt.Z + 5);
            VectorDraw.Geometry.Vector clVektor = new VectorDraw.Geometry.Vector(clPnt2, clPnt3);

            vdLayer clOrientationLineLayer = CL_aldenorVDRAW.GetOrCreateLayer(m_clParent.VD_Document, csLayerForOrientationLine);

            // A null handle means no line exists yet, so a new one is created, styled and
            // registered; otherwise the existing line is moved, so repeated calls do not add
            // entities.
            if (vdHDL_OrientationLine == null)
            {
                vdLine = new VectorDraw.Professional.vdFigures.vdInfinityLine(clPnt2, clVektor);
                // Links the new line to the document and applies the document defaults before the
                // colour, width and layer set below.
                vdLine.SetUnRegisterDocument(m_clParent.VD_Document);
                vdLine.setDocumentDefaults();
                vdLine.PenColor.FromSystemColor(clColor);
                vdLine.PenWidth = 0.05;
                vdLine.Layer = clOrientationLineLayer;
                CL_aldenorVDRAW.AddToActiveLayoutEntities(m_clParent.VD_Document, vdLine);
        
                // Written back through the ref parameter into the parent field passed in, so the
                // next call takes the update branch.
                vdHDL_OrientationLine = vdLine.Handle; // damit reichts !!
            }
            else
            {
                // Update path: looks the line up again by handle and copies in the new base point
                // and direction; Update and Invalidate refresh the entity.
                vdLine = (VectorDraw.Professional.vdFigures.vdInfinityLine)m_clParent.VD_Document.FindFromHandle(vdHDL_OrientationLine, typeof(vdInfinityLine));

                vdLine.BasePoint.CopyFrom(clPnt2);
                vdLine.Direction.CopyFrom(clVektor);

                vdLine.Update();
                vdLine.Invalidate();
            }

            // und jetzt noch eine horizontale Orientierungslinie für Längsrichtung errechnen
            if (eAktView == View.eView.Lengthwise & bDrawHorizontalLine)
            {
                // The horizontal line runs at the direction plus π/2 through the same intersection
                // point; it is drawn only in Lengthwise view and only when the caller asks for it.
                double dRichtungHorizontalLine = aldenorGeo.Angle2Rad(dRichtung, eUnitAngles) + Math.PI / 2.0;

                clPnt2 = new VectorDraw.Geometry.gPoint(clPntSchnittpunkt.X, clPntSchnittpunkt.Y, clPntSchnittpunkt.Z);
                clPnt3 = new VectorDraw.Geometry.gPoint(clPntSchnittpunkt.X, clPntSchnittpunkt.Y, clPntSchnittpunkt.Z);

                clVektor = new VectorDraw.Geometry.Vector(dRichtungHorizontalLine);
                clPnt3.SetOffsetFrom(clPnt2, clVektor, 10);

                clOrientationLineLayer = CL_aldenorVDRAW.GetOrCreateLayer(m_clParent.VD_Document, csLayerForOrientationLine);

                // A single parent field holds the horizontal line for both the plain and the
                // offset call, so at most one horizontal line exists; it is created once and then
                // moved.
                if (m_clParent.m_vdHDL_OrientationLine_Lengthwise_Horizonal_Line == null)
                {
                    vdLine = new VectorDraw.Professional.vdFigures.vdInfinityLine(clPnt2, clVektor);
                    vdLine.SetUnRegisterDocument(m_clParent.VD_Document);
                    vdLine.setDocumentDefaults();
                    vdLine.PenColor.FromSystemColor(clColor);
                    vdLine.PenWidth = 0.05;
                    vdLine.Layer = clOrientationLineLayer;
                    CL_aldenorVDRAW.AddToActiveLayoutEntities(m_clParent.VD_Document, vdLine);
                   
                    m_clParent.m_vdHDL_OrientationLine_Lengthwise_Horizonal_Line = (vdHandle)vdLine.Handle; // damit reichts !!
                }
                else
                {
                    // Same update path as for the upright line, using the handle of the horizontal
                    // line.
                    vdLine = (VectorDraw.Professional.vdFigures.vdInfinityLine)m_clParent.VD_Document.FindFromHandle(m_clParent.m_vdHDL_OrientationLine_Lengthwise_Horizonal_Line, typeof(vdInfinityLine));

                    vdLine.BasePoint.CopyFrom(clPnt2);
                    vdLine.Direction.CopyFrom(clVektor);

                    vdLine.Update();
                    vdLine.Invalidate();
                }
            }
        }

        // löscht eine Orientierungslinie
        internal void DeleteOrientationLine(ref vdHandle vdHDL_OrientationLine)
        {
            // Marks the entity deleted and refreshes it, then clears the handle so the next draw
            // creates a new line instead of updating the removed one.
            if (vdHDL_OrientationLine != null)
            {
                vdInfinityLine clLine = (VectorDraw.Professional.vdFigures.vdInfinityLine)m_clParent.VD_Document.FindFromHandle(vdHDL_OrientationLine, typeof(vdInfinityLine));

                clLine.Deleted = true;
                clLine.Update();
                clLine.Invalidate();

                vdHDL_OrientationLine = null;
            }
        }

        // and löscht alle Orientierungslinien
        internal void DeleteOrientationLine(View.eView eAktView)
        {
            // Längsrichtung
            if (m_clParent.m_vdHDL_OrientationLine_Lengthwise != null)
            {
                // The three lengthwise handles held on the parent (plain, offset and horizontal)
                // are deleted and cleared in turn.
                DeleteOrientationLine(ref m_clParent.m_vdHDL_OrientationLine_Lengthwise);
            }
            if (m_clParent.m_vdHDL_OrientationLine_Lengthwise_With_Offset != null)
            {
                DeleteOrientationLine(ref m_clParent.m_vdHDL_OrientationLine_Lengthwise_With_Offset);
            }  
            if (m_clParent.m_vdHDL_OrientationLine_Lengthwise_Horizonal_Line != null)
            {
                DeleteOrientationLine(ref m_clParent.m_vdHDL_OrientationLine_Lengthwise_Horizonal_Line);
            }
        }


        #endregion        // Methoden ========================================================================== == == == = =
    }
}
