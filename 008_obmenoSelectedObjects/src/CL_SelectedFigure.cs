using System;
using System.Data.Common;

using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Render;

using aldenor.VDRAW;
using aldenor.GEO;


namespace obmeno.SelectedObjects
{
    /// <summary>
    /// Holds the operator's current pick as either a 3D line or a point, plus its offset settings,
    /// and answers distance, reference point and height queries for it. The line and point helpers
    /// are created lazily and kept across picks.
    /// </summary>
    public class CL_SelectedFigure
    {

        public CL_SelectedFigure()
        {
            // Starts with nothing picked, so every query returns NaN until Set_SelectedFigure
            // succeeds.
            this.SelectedFigure = eSelectedFigure.None;
        }

        //--- OBMENO-Members und Methoden für Selected-Figure

        #region OBMENO-Members und Methoden für Selected-Figure

        /// <summary>
        /// Member zum set/get der Property
        /// </summary>
        private eSelectedFigure m_eType;

        /// <summary>
        /// Property enthält den Typ der selektierten Figure
        /// </summary>
        public eSelectedFigure SelectedFigure
        {
            get { return m_eType; }
            set { m_eType = value; }
        }

        /// <summary>
        /// Member zum set/get der Property
        /// </summary>
        private vdDocument m_vdDocument;
        
        /// <summary>
        /// Property enthält ein verweis auf das VectorDraw-Document
        /// </summary>
        public vdDocument VD_Document
        {
            get { return m_vdDocument; }
            set { m_vdDocument = value; }
        }
        
        /// <summary>
        /// Member zum set/get der Property
        /// </summary>
        private vdHandle m_vdHndlOrginalFigure;

        /// <summary>
        /// Property enthält ein Handle zur ausgewählten Figue
        /// </summary>
        public vdHandle vdHndlOrginalFigure
        {
            get { return m_vdHndlOrginalFigure; }
            set { m_vdHndlOrginalFigure = value; }
        }

        /// <summary>
        /// Member zum set/get der Property
        /// </summary>
        private vdHandle m_vdHndlSelectedFigure;

        /// <summary>
        /// Property enthält ein Handle zur ausgewählten Figue
        /// </summary>
        public vdHandle vdHndlSelectedFigure
        {
            get { return m_vdHndlSelectedFigure; }
            set { m_vdHndlSelectedFigure = value; }
        }

        /// <summary>
        /// Member zum set/get der Property
        /// </summary>
        private vdHandle m_vdHndlOffsetFigure;

        /// <summary>
        /// Property enthält ein Handle zur versetzen, ausgewählten Figue
        /// </summary>
        public vdHandle vdHndlOffsetFigure
        {
            get { return m_vdHndlOffsetFigure; }
            set { m_vdHndlOffsetFigure = value; }
        }

        /// <summary>
        /// Handle des Rubberbands
        /// </summary>
        private vdHandle m_vdHndlRubberband;

        /// <summary>
        /// Member zum set/get der Property
        /// </summary>
        private CL_PolyOffsetParameter m_clOffsetParameter = new CL_PolyOffsetParameter();

        /// <summary>
        /// Property enthält die Offset-Parameter der selektierten Figure
        /// </summary>
        public CL_PolyOffsetParameter OffsetParameter
        {
            get { return m_clOffsetParameter; }
            set { m_clOffsetParameter = value; }
        }

        /// <summary>
        /// Handles of the lengthwise orientation lines; internal so the line helper can create and
        /// reuse them.
        /// </summary>
        internal vdHandle m_vdHDL_OrientationLine_Lengthwise;
        internal vdHandle m_vdHDL_OrientationLine_Lengthwise_With_Offset;
        internal vdHandle m_vdHDL_OrientationLine_Lengthwise_Horizonal_Line;

        /// <summary>
        /// normaler Layer in dieser liegt eine selektierte Figur (nonOffset)
        /// </summary>
        private static string m_csLayerOfSelectedFigure = "OBMENO_Pilot_4";
        /// <summary>
        /// normaler Layer in dieser liegt eine selektierte Figur (Offset)
        /// </summary>
        private static string m_csLayerOfSelectedFigureWithOffset = "OBMENO_Pilot_4Offset";
        /// <summary>
        /// Layer des Rubberbands
        /// </summary>
        private static string m_csLayerOfRubberband = "OBMENO_Pilot_RubberBand";
        /// <summary>
        /// Layer der OrientationLine
        /// </summary>
        private static string m_csLayerOfOrientationLine = "OBMENO_Pilot_OrientationLine_Lenthwise";
        /// <summary>
        /// Layer der OrientationLine (quer)
        /// </summary>
        private static string m_csLayerOfOrientationLine_CW = "OBMENO_Pilot_OrientationLine";
        /// <summary>
        /// Property enthält das LayerOfSelectedFigure
        /// </summary>
        public static string csLayerOfSelectedFigure 
        { 
            get { return m_csLayerOfSelectedFigure; } 
            private set { m_csLayerOfSelectedFigure = value; }
        }
        /// <summary>
        /// Property enthält das LayerOfOffsetSelectedFigure
        /// </summary>
        public static string csLayerOfSelectedFigureWithOffset
        {
            get { return m_csLayerOfSelectedFigureWithOffset; }
            private set { m_csLayerOfSelectedFigureWithOffset = value; }
        }
        /// <summary>
        /// Property enthält das LayerOfRubberband
        /// </summary>
        public static string csLayerOfRubberband
        {
            get { return m_csLayerOfRubberband; }
            private set { m_csLayerOfRubberband = value; }
        }
        /// <summary>
        /// Property enthält das LayerOfOrientationLine
        /// </summary>
        public static string csLayerOfOrientationLine
        {
            get { return m_csLayerOfOrientationLine; }
            private set { m_csLayerOfOrientationLine = value; }
        }

        /// <summary>
        /// Membervariable SelectedFigure_Point zum set/get der Property gleichen Namens
        /// </summary>
        private CL_SelectedFigure_Point m_clSelectedFigure_Point;
        /// <summary>
        /// Property-Methode zum Lesen / Schreiben der selektierten Figur als Punkt
        /// </summary>
        public CL_SelectedFigure_Point SelectedFigure_Point
        {
            get { return m_clSelectedFigure_Point; }
            set { m_clSelectedFigure_Point = value; }
        }

        /// <summary>
        /// Membervariable SelectedFigure_Line zum set/get der Property gleichen Namens
        /// </summary>
        private CL_SelectedFigure_Line m_clSelectedFigure_Line;
        /// <summary>
        /// Property-Methode zum Lesen / Schreiben der selektierten Figur als Linie
        /// </summary>
        public CL_SelectedFigure_Line SelectedFigure_Line
        {
            get { return m_clSelectedFigure_Line; }
            set { m_clSelectedFigure_Line = value; }
        }

        /// <summary>
        /// Membervariable SelectedFigure_Parameter zum Paramter-Set des selektierten Elementes
        /// </summary>
        private CL_SelectedFigure_Parameter m_clSelectedFigure_Parameter = new CL_SelectedFigure_Parameter();
        /// <summary>
        /// Property-Methode zum Lesen / Schreiben der Parameter zum ausgewählten Figure
        /// </summary>
        public CL_SelectedFigure_Parameter SelectedFigure_Parameter
        {
            get { return m_clSelectedFigure_Parameter; }
            set { m_clSelectedFigure_Parameter = value; }
        }

        
        #endregion //OBMENO-Members und Methoden für Selected-Figure


        //----- OBMENO-Methoden Figure

        #region OBMENO-Methoden für Selected-Figure

        /// <summary>
        /// DeltaHeightToSelectedFigure : Gibt die Höhendifferenz zwischen gemessenem Haltepunkt (Laserlineal links) und der Soll-Gerade in Längsrichtung zurück!
        /// </summary>
        /// <param name="clAktPoint"></param>
        /// <returns></returns>
         
        public double DeltaHeightToSelectedFigure(Point3D clAktPoint)
        {
            // Only Line and Point are routed; None and any other value give NaN, so callers must
            // check with double.IsNaN rather than compare against zero.
            switch (this.SelectedFigure)
            {
                case eSelectedFigure.Line:
                    return this.SelectedFigure_Line.DeltaHeightToSelectedFigure_Line(clAktPoint);

                case eSelectedFigure.Point:
                    return this.SelectedFigure_Point.DeltaHeightToSelectedFigure_Point(clAktPoint);

                default:
                    return double.NaN;
            }
        } //public double DeltaHeightToSelectedFigure(Point3D clAktPoint)

        /// <summary>
        /// Einstellen des selektierte Figure
        /// </summary>
        /// <param name="_vdHndlSelectedFigure"></param>
        /// 
        public void Set_SelectedFigure(vdHandle _vdHndlSelectedFigure)
        {
            //erstmal alte Figurendaten löschen
            this.Clear_SelectedFigure();

            //Handle der selektierten Figur merken
            this.vdHndlOrginalFigure = _vdHndlSelectedFigure;
            // The lookup may return null if the handle no longer resolves; the null is passed on
            // to the type test below and then treated as a point.
            vdFigure vdFglAkt = (vdFigure)this.VD_Document.FindFromHandle(this.vdHndlOrginalFigure, typeof(vdFigure));
            if (vdFglAkt != null)
            {
                // Highlight is taken off the picked drawing entity itself; the helpers mark the
                // selection on the selection layers instead.
                vdFglAkt.HighLight = false;
            }


            #region Handling ohne CL_SelectedFigure_Atomic

            // Anything that is not a 3D line is handled as a point, including a null lookup
            // result.
            if (CL_aldenorVDRAW.Is3DLineObject(vdFglAkt))
            {
	            //3D-Linie
	            if (this.SelectedFigure_Line == null)
	            {
		            // Created once and reused on later picks; the helper gets this object so it
		            // can read the document, layers and offset settings.
		            this.SelectedFigure_Line = new CL_SelectedFigure_Line(this);
	            }

	            // SelectedFigure is not set here, since Clear_SelectedFigure reset it to None; the
	            // helper is left to set it, otherwise the queries stay at NaN.
	            this.SelectedFigure_Line.Set_SelectedFigure_Line(vdFglAkt);
            }
            else
            {
	            //sonst annehmen es ist ein Punkt
	            if (this.SelectedFigure_Point == null)
	            {
		            this.SelectedFigure_Point = new CL_SelectedFigure_Point(this);
	            }

	            // Unlike the line branch, the point helper is handed the handle, not the found
	            // figure.
	            this.SelectedFigure_Point.Set_SelectedFigure_Point(this.vdHndlOrginalFigure);

            }

            #endregion //Handling ohne CL_SelectedFigure_Atomic

        } //public void Set_SelectedFigure(vdHandle _vdHndlSelectedFigure)


        /// <summary>
        /// alle gemerkte Figurendaten entfernen:
		/// gehighlighte Figuren im SelectedLayer löschen
		/// bei verollen Versatzfiguren im SelectedOffsetLayer löschen
        /// </summary>
        public void Clear_SelectedFigure()
        {
            // Only the handle is dropped; the picked drawing entity itself is never deleted,
            // because it belongs to the drawing.
            if (this.vdHndlOrginalFigure != null)
            {
                this.vdHndlOrginalFigure = null;
            }


            if (this.vdHndlSelectedFigure != null)
            {
                // The highlight is removed before deleting so nothing highlighted is left behind,
                // and the handle is nulled so a second clear does nothing.
                CL_aldenorVDRAW.HighLightEntity(this.VD_Document, this.vdHndlSelectedFigure, false);
                CL_aldenorVDRAW.DeleteEntitiy(this.VD_Document, this.vdHndlSelectedFigure);
                this.vdHndlSelectedFigure = null;
            } //if (this.vdHndlSelectedFigure != null)

            if (this.vdHndlOffsetFigure != null)
            {
                // The offset copy is cleaned up the same way; it only exists when an offset was
                // set.
                CL_aldenorVDRAW.HighLightEntity(this.VD_Document, this.vdHndlOffsetFigure, false);
                CL_aldenorVDRAW.DeleteEntitiy(this.VD_Document, this.vdHndlOffsetFigure);
                this.vdHndlOffsetFigure = null;
            } //if (this.vdHndlOffsetFigure != null)

            // Reset last so every query answers NaN once the figures are gone.
            this.SelectedFigure = eSelectedFigure.None;
        } //public void Clear_SelectedFigure()


        /// <summary>
        /// Figur für aktuellen Offset (Wert / Offset-Seite?) neu berechnen
        /// </summary>
        public void ChangeSideOfSelectedFigure()
        {
            // 1-mal umkehren da Offset mindestens einmal falsch gesetzt wurde
            this.OffsetParameter.m_bDoLinksVomPolygon = !this.OffsetParameter.m_bDoLinksVomPolygon;

            // dann beide Offsets neu setzen
            this.ChangeOffsetOfSelectedFigure();
        }
        
        /// <summary>
        /// Figur für aktuellen Offset (Wert / Offset-Seite?) neu berechnen
        /// </summary>
        public void ChangeOffsetOfSelectedFigure()
        {
            // Rebuilds from the picked figure with the current OffsetParameter. Set_SelectedFigure
            // clears first, so the handle is copied into its argument before being nulled; the
            // copies are then recreated.
            this.Set_SelectedFigure(this.vdHndlOrginalFigure);
        } //public void ChangeOffsetOfSelectedFigure()


        /// <summary>
        /// Draws or moves one guide line between two points; a null for either point removes it
        /// instead.
        /// </summary>
        public void DrawRubberband(Point3D _Pkt1, Point3D _Pkt2)
        {
            if (_Pkt1 == null || _Pkt2 == null)
            {
                this.DeleteRubberband();
                return;
            }

            // Red means no offset, with both distances exactly zero; any vertical or horizontal
            // offset draws blue.
            System.Drawing.Color color = (this.OffsetParameter.m_dVertDist == 0 && this.OffsetParameter.m_dHorizDist == 0)
                                            ? System.Drawing.Color.Red
                                            : System.Drawing.Color.Blue;

            // A stored handle means the line already exists, so it is moved in place instead of
            // adding another one on each call.
            if (this.m_vdHndlRubberband != null)
            {
                //Rubberband muß nur aktualisiert werden
                vdLine vdLineAtc = (vdLine)this.m_vdDocument.FindFromHandle(this.m_vdHndlRubberband, typeof(vdLine));
                // If the handle no longer resolves, nothing is drawn and the stale handle is kept,
                // so no new line is created either.
                if (vdLineAtc != null)
                {
                    //bestehende Linie modifizieren
                    vdLineAtc.StartPoint.SetValue(_Pkt1.X, _Pkt1.Y, _Pkt1.Z);
                    vdLineAtc.EndPoint.SetValue(_Pkt2.X, _Pkt2.Y, _Pkt2.Z);
                    vdLineAtc.PenColor.SystemColor = color;
                    // Update recomputes the geometry after the points change; Invalidate then
                    // repaints it.
                    vdLineAtc.Update();
                    vdLineAtc.Invalidate();
                }
            }
            else
            {
                //neue Leitlinie erstellen
                this.m_vdHndlRubberband = CL_aldenorVDRAW.CreateLine(this.m_vdDocument,
                                                                    _Pkt1,
                                                                    _Pkt2,
                                                                    m_csLayerOfRubberband,
                                                                    color,
                                                                    0.05,
                                                                    null);
            }
        } //public void DrawRubberband(Point3D _Pkt1, Point3D _Pkt2)

        public void DeleteRubberband()
		{
            // Calling this with no rubber band does nothing and causes no redraw.
            if (this.m_vdHndlRubberband != null)
			{
				CL_aldenorVDRAW.DeleteEntitiy(this.m_vdDocument,this.m_vdHndlRubberband);
				this.m_vdHndlRubberband = null;

                // Redraw is needed because the entity is removed from the document without
                // repainting.
                this.m_vdDocument.Redraw(false);
			}
            
        } //public void DeleteRubberband()

        #endregion //OBMENO-Methoden für Selected-Figure

        /// <summary>
        /// Distance from the measured point to the picked figure; NaN when nothing usable is
        /// picked.
        /// </summary>
        public double DistanceToSelectedFigure(Point3D clAktPkt)
        {
            switch (this.SelectedFigure)
            {
                // None answers NaN explicitly, without touching the helpers, which may still be
                // null.
                case eSelectedFigure.None:  // keine Figur selektiert
                    return Double.NaN;

                case eSelectedFigure.Line:
		            return this.m_clSelectedFigure_Line.DistanceToSelectedFigure_Line(clAktPkt);

                case eSelectedFigure.Point:
		            return this.m_clSelectedFigure_Point.DistanceToSelectedFigure_Point(clAktPkt);

                default:
                    return Double.NaN;
            } //switch (this.SelectedFigure)
        } //public double DistanceToSelectedFigure(Point3D clAktPkt)

        /// <summary>
        /// Point on the picked figure that belongs to the measured point; with nothing picked, all
        /// three coordinates are NaN.
        /// </summary>
        public Point3D RefPointSelectedFigure(Point3D clAktPkt)
        {
            switch (this.SelectedFigure)
            {
                case eSelectedFigure.None:  // keine Figur selektiert
                    return new Point3D(Double.NaN, Double.NaN, Double.NaN);

                case eSelectedFigure.Line:
	            return this.m_clSelectedFigure_Line.RefPointSelectedFigure_Line(clAktPkt);

                case eSelectedFigure.Point:
	            return this.m_clSelectedFigure_Point.RefPointSelectedFigure_Point(clAktPkt);
                
                default:
                    return new Point3D(Double.NaN, Double.NaN, Double.NaN);
            } //switch (this.SelectedFigure)
        } //public Point3D RefPointSelectedFigure(Point3D clAktPkt)

        /// <summary>
        /// Linie für Leitlinie erzeugen, aktualisieren oder löschen
        /// </summary>
        public void DrawOrientationLine(Point3D clEquipmentReferencePoint, double dRichtung, eAldenorUnitAngle eUnitAngles, obmeno.SelectedObjects.View.eView eAktView)
        {
            // Only a line has a direction to show, so for a point or no pick nothing is drawn or
            // removed.
            if (this.SelectedFigure == eSelectedFigure.Line)
            {
                this.SelectedFigure_Line.DrawOrientationLine(clEquipmentReferencePoint, dRichtung, eUnitAngles, eAktView);
            }
        } //public void DrawOrientationLine(Point3D clEquipmentReferencePoint, double dRichtung, eAldenorUnitAngle eUnitAngles, obmeno.SelectedObjects.View.eView eAktView)


    } //public class CL_SelectedFigure
} //namespace obmeno.SelectedObjects
