using System;
using System.Globalization;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.Constants;

using aldenor.GEO;
using aldenor.VDRAW;

namespace aldenor.Achse
{
    /// <summary>
    /// Profile chart: the horizontal axis AxisXR and the vertical axis AxisYH on one base point.
    /// Laid out horizontally, AxisXR carries the length along the track and AxisYH the values;
    /// laid out vertically, the other way round. Every entity drawn carries the axis record of
    /// aldenorAchse and lies in the diagram's group, so a picked entity gives the diagram back.
    /// </summary>
    public class aldenorDiagramm
    {
        /// <summary>Height of one value strip (horizon) below the chart, in text heights.</summary>
        private const double HORIZONT_HOEHE = 8.0;

        private aldenorAchse m_clAxisXR;
        private aldenorAchse m_clAxisYH;

        public aldenorDiagramm(eAchsTyp eTypXR, eAchsTyp eTypYH)
        {
            m_clAxisXR = new aldenorAchse(eTypXR, eAchsRichtung.Horizontal);
            m_clAxisYH = new aldenorAchse(eTypYH, eAchsRichtung.Vertikal);
        }

        public aldenorAchse AxisXR
        {
            get { return m_clAxisXR; }
        }
        public aldenorAchse AxisYH
        {
            get { return m_clAxisYH; }
        }
        public eAchsAusrichtung Ausrichtung
        {
            get { return m_clAxisXR.AchsAusrichtung; }
        }
        public Point3D BasePoint
        {
            get { return m_clAxisXR.BasePoint; }
        }

        public void SetBasePoint(Point3D clPoint)
        {
            foreach (aldenorAchse clAchse in new[] { m_clAxisXR, m_clAxisYH })
            {
                clAchse.BasePoint = clPoint;
                clAchse.BasePointOrg = clPoint;
            }
        }

        public void SetApplikation(string szAppl, int nId, int nAppXED, int nAppKennung)
        {
            m_clAxisXR.SetApplikation(szAppl, nId, nAppXED, nAppKennung);
            m_clAxisYH.SetApplikation(szAppl, nId, nAppXED, nAppKennung);
        }

        /// <summary>
        /// Gives both axes the next id after the highest one of the diagram groups in the drawing.
        /// </summary>
        public void SetNewId(vdDocument clVdDocument)
        {
            int nId = 0, n;
            foreach (vdGroup clGroup in clVdDocument.Groups)
                if (clGroup.Name != null && clGroup.Name.StartsWith("ALDENOR_DIAGRAMM")
                    && int.TryParse(clGroup.Name.Substring(16), out n))
                    nId = Math.Max(nId, n);
            m_clAxisXR.m_nId = nId + 1;
            m_clAxisYH.m_nId = nId + 1;
        }

        public void SetLayer(string szLayer)
        {
            m_clAxisXR.Layer = szLayer;
            m_clAxisYH.Layer = szLayer;
        }

        public void SetFarbe(int nFarbe)
        {
            m_clAxisXR.Farbe = nFarbe;
            m_clAxisYH.Farbe = nFarbe;
        }

        /// <summary>Grid type of both axes (aldenorAchse.ALDENOR_DIAGRAMM_GRID_* flags).</summary>
        public void SetGrid(int nGridTyp)
        {
            m_clAxisXR.m_nGridTyp = nGridTyp;
            m_clAxisYH.m_nGridTyp = nGridTyp;
        }

        public void Prepare()
        {
            m_clAxisXR.Prepare();
            m_clAxisYH.Prepare();
        }

        /// <summary>Zooms to the chart with room for the legends and value strips around it.</summary>
        public void Zoom(vdDocument clVdDocument)
        {
            Prepare();
            double dRand = m_clAxisXR.TextHeight * 30.0;
            Point3D clUl = new Point3D(BasePoint.X - dRand, BasePoint.Y - dRand, 0.0);
            Point3D clOr = new Point3D(BasePoint.X + m_clAxisXR.GesamtLaengePlt + dRand, BasePoint.Y + m_clAxisYH.GesamtLaengePlt + dRand, 0.0);
            CL_aldenorVDRAW.ZoomWindow(clVdDocument, clUl, clOr);
        }

        /// <summary>
        /// Reads the diagram from a picked entity: the axis record of the entity goes to the axis of
        /// its direction; with bBeideAchsen the other axis is read from an entity of the same
        /// diagram group. The application name must be set before.
        /// </summary>
        public bool GetExtData(vdDocument clVdDocument, vdFigure vdObj, bool bBeideAchsen)
        {
            aldenorAchse clAchse = ReadAchse(vdObj);
            if (clAchse == null) return false;
            SetAchse(clAchse);
            if (!bBeideAchsen) return true;

            vdGroup clGroup = CL_aldenorVDRAW.GetGroup(clVdDocument, string.Format("ALDENOR_DIAGRAMM{0}", clAchse.m_nId));
            if (clGroup == null) return false;
            foreach (vdFigure clFigure in clGroup.Items)
            {
                if (clFigure.Deleted) continue;
                aldenorAchse clOther = ReadAchse(clFigure);
                if (clOther != null && clOther.Richtung != clAchse.Richtung)
                {
                    SetAchse(clOther);
                    return true;
                }
            }
            return false;
        }

        /// <summary>The axis type of the picked entity's axis record, Unknown without one.</summary>
        public eAchsTyp GetExtDataTyp(vdFigure vdObj)
        {
            aldenorAchse clAchse = ReadAchse(vdObj);
            return clAchse == null ? eAchsTyp.Unknown : clAchse.Typ;
        }

        private aldenorAchse ReadAchse(vdFigure vdObj)
        {
            aldenorAchse clAchse = new aldenorAchse(eAchsTyp.Unknown, eAchsRichtung.Unknown);
            clAchse.Applikation = m_clAxisXR.Applikation;
            if (!clAchse.GetExtData(vdObj)) return null;
            // The record holds the original base point, read into BasePoint.
            clAchse.BasePointOrg = clAchse.BasePoint;
            return clAchse;
        }

        private void SetAchse(aldenorAchse clAchse)
        {
            if (clAchse.Richtung == eAchsRichtung.Vertikal) m_clAxisYH = clAchse;
            else m_clAxisXR = clAchse;
        }

        /// <summary>
        /// Deletes the entities of the diagram: the axes unless bNurDaten, the profile lines and
        /// values when bMitDaten.
        /// </summary>
        public void Delete(vdDocument clVdDocument, bool bNurDaten, bool bMitDaten)
        {
            vdGroup clGroup = CL_aldenorVDRAW.GetGroup(clVdDocument, string.Format("ALDENOR_DIAGRAMM{0}", m_clAxisXR.m_nId));
            if (clGroup == null) return;
            foreach (vdFigure clFigure in clGroup.Items)
            {
                CL_aldenorXData clX = CL_aldenorXData.Decode_XPropertiesWithDefaultHeading(clFigure, m_clAxisXR.Applikation);
                bool bDaten = clX != null && clX.Count > 6 && clX[6].Value is int
                    && ((int)clX[6].Value == aldenorAchse.ALDENOR_ACHSE_XED_LINE || (int)clX[6].Value == aldenorAchse.ALDENOR_ACHSE_XED_PKT_TEXT);
                if (bDaten ? bMitDaten : !bNurDaten)
                    CL_aldenorVDRAW.DeleteEntity(clVdDocument, clFigure.Handle);
            }
        }

        /// <summary>
        /// Draws the axes (the length labels count from the station dBase), the closing frame, the
        /// point numbers (above the chart or in a band below the axis) and nAnzHorizonte empty
        /// value strips below, the first one where DrawValues puts its values.
        /// </summary>
        public void DrawProfil(vdDocument clVdDocument, CL_aldenorProfilePoly clSpur, int nAnzHorizonte,
                               bool bMitPunktnr, bool bPunktnrOben, double dBase)
        {
            Prepare();
            m_clAxisXR.m_liGrid.Clear();
            m_clAxisYH.m_liGrid.Clear();
            m_clAxisXR.Draw(clVdDocument, dBase);
            m_clAxisYH.Draw(clVdDocument);
            Point3D clMax = new Point3D(BasePoint.X + m_clAxisXR.GesamtLaengePlt, BasePoint.Y + m_clAxisYH.GesamtLaengePlt, 0.0);
            m_clAxisXR.DrawGrid(clVdDocument, clMax, m_clAxisYH.m_liGrid);
            m_clAxisYH.DrawGrid(clVdDocument, clMax, m_clAxisXR.m_liGrid);

            double dTxt = m_clAxisXR.TextHeight;
            double dOben = dTxt * 8.0;
            if (bMitPunktnr)
            {
                if (bPunktnrOben)
                    m_clAxisXR.DrawPunktNr(clVdDocument, clSpur, clMax.Y, 0.0, true);
                else
                {
                    m_clAxisXR.DrawPunktNr(clVdDocument, clSpur, BasePoint.Y - dTxt * 16.0, dTxt * 12.0, false);
                    dOben += dTxt * 12.0;
                }
            }
            if (nAnzHorizonte <= 0) return;

            Point3D clPt = new Point3D(BasePoint);
            clPt.Y -= dOben;
            m_clAxisXR.DrawHorizont(clVdDocument, clPt, 0.0, null);
            for (int k = 0; k < nAnzHorizonte; k++)
            {
                clPt.Y -= dTxt * HORIZONT_HOEHE;
                m_clAxisXR.DrawHorizont(clVdDocument, clPt, dTxt * HORIZONT_HOEHE, k == 0 ? m_clAxisYH.Legende : null);
            }
        }

        /// <summary>
        /// Draws the interpolated heights of the track as a polyline; points at dNotInterpoliert
        /// break it into pieces.
        /// </summary>
        public void DrawLine(vdDocument clVdDocument, CL_aldenorProfilePoly clSpur, double dNotInterpoliert,
                             int nFarbe, double dBreite, string szLayer)
        {
            System.Collections.Generic.List<Point3D> liPkt = new System.Collections.Generic.List<Point3D>();
            double dStation = 0.0;
            for (int k = 0; k < clSpur.Count; k++)
            {
                if (k > 0) dStation += clSpur[k - 1].m_clPoint.Distance2D(clSpur[k].m_clPoint);
                if (clSpur[k].m_dZinterpoliert != dNotInterpoliert)
                    liPkt.Add(Pt(dStation, clSpur[k].m_dZinterpoliert));
                else
                    DrawPolyline(clVdDocument, liPkt, nFarbe, dBreite, szLayer);
            }
            DrawPolyline(clVdDocument, liPkt, nFarbe, dBreite, szLayer);
        }

        /// <summary>
        /// Draws the slope of each track segment in percent as a step line: one level per segment,
        /// segments with an end at dNotInterpoliert or without length break it.
        /// </summary>
        public void DrawLineNeigung(vdDocument clVdDocument, CL_aldenorProfilePoly clSpur, double dNotInterpoliert,
                                    int nFarbe, double dBreite, string szLayer)
        {
            System.Collections.Generic.List<Point3D> liPkt = new System.Collections.Generic.List<Point3D>();
            double dStation = 0.0;
            for (int k = 0; k + 1 < clSpur.Count; k++)
            {
                double d = clSpur[k].m_clPoint.Distance2D(clSpur[k + 1].m_clPoint);
                if (d > 0 && clSpur[k].m_dZinterpoliert != dNotInterpoliert && clSpur[k + 1].m_dZinterpoliert != dNotInterpoliert)
                {
                    double h = (clSpur[k + 1].m_dZinterpoliert - clSpur[k].m_dZinterpoliert) / d * 100.0;
                    liPkt.Add(Pt(dStation, h));
                    liPkt.Add(Pt(dStation + d, h));
                }
                else
                    DrawPolyline(clVdDocument, liPkt, nFarbe, dBreite, szLayer);
                dStation += d;
            }
            DrawPolyline(clVdDocument, liPkt, nFarbe, dBreite, szLayer);
        }

        /// <summary>
        /// Writes the interpolated heights, with nDezimal decimals, upright into the value strip
        /// whose top lies dWerteOben below the base point, each at its station with a mark.
        /// </summary>
        public void DrawValues(vdDocument clVdDocument, CL_aldenorProfilePoly clSpur, double dNotInterpoliert,
                               double dWerteOben, int nDezimal)
        {
            double dTxt = m_clAxisXR.TextHeight;
            double dUnten = BasePoint.Y - dWerteOben - dTxt * HORIZONT_HOEHE;
            string szFormat = "{0:F" + Math.Max(0, nDezimal) + "}";
            double dStation = 0.0;
            for (int k = 0; k < clSpur.Count; k++)
            {
                if (k > 0) dStation += clSpur[k - 1].m_clPoint.Distance2D(clSpur[k].m_clPoint);
                if (clSpur[k].m_dZinterpoliert == dNotInterpoliert) continue;
                if (k > 0 && clSpur[k].m_clPoint.IDENT_3D(clSpur[k - 1].m_clPoint)) continue;

                Point3D clAt = new Point3D(Pt(dStation, m_clAxisYH.MinValue).X, dUnten, 0.0);
                Point3D clTo = new Point3D(clAt.X, dUnten + dTxt * 0.5, 0.0);
                CL_aldenorXData ext = m_clAxisXR.CreateXData(aldenorAchse.ALDENOR_ACHSE_XED_PKT_TEXT);
                m_clAxisXR.AddEntityToGroup(clVdDocument, CL_aldenorVDRAW.CreateLine(clVdDocument, clAt, clTo, 0.0, m_clAxisXR.Layer, (short)m_clAxisXR.Farbe, ext));

                clTo.X += dTxt * 0.5;
                string szWert = string.Format(CultureInfo.InvariantCulture, szFormat, clSpur[k].m_dZinterpoliert);
                ext = m_clAxisXR.CreateXData(aldenorAchse.ALDENOR_ACHSE_XED_PKT_TEXT);
                m_clAxisXR.AddEntityToGroup(clVdDocument, CL_aldenorVDRAW.CreateText(clVdDocument, clTo, szWert, VdConstVerJust.VdTextVerBaseLine,
                    VdConstHorJust.VdTextHorLeft, dTxt, Math.PI / 2.0, m_clAxisXR.Layer, (short)m_clAxisXR.Farbe, ext));
            }
        }

        /// <summary>Drawing point of a length along the track and a value, after the layout.</summary>
        private Point3D Pt(double dLaenge, double dWert)
        {
            bool bHorizontal = Ausrichtung != eAchsAusrichtung.Vertikal;
            double dX = bHorizontal ? dLaenge : dWert, dY = bHorizontal ? dWert : dLaenge;
            return new Point3D(BasePoint.X + (dX - m_clAxisXR.MinValue) * m_clAxisXR.Massstab,
                               BasePoint.Y + (dY - m_clAxisYH.MinValue) * m_clAxisYH.Massstab, 0.0);
        }

        /// <summary>Draws the collected points as one polyline of the diagram (two points at least) and empties the list.</summary>
        private void DrawPolyline(vdDocument clVdDocument, System.Collections.Generic.List<Point3D> liPkt, int nFarbe, double dBreite, string szLayer)
        {
            if (liPkt.Count > 1)
            {
                CL_aldenorXData ext = m_clAxisXR.CreateXData(aldenorAchse.ALDENOR_ACHSE_XED_LINE);
                m_clAxisXR.AddEntityToGroup(clVdDocument, CL_aldenorVDRAW.CreatePolyline2D(clVdDocument, liPkt, 0.0, dBreite, szLayer, (short)nFarbe, ext));
            }
            liPkt.Clear();
        }
    }

    /// <summary>Symbol of a chart's data points.</summary>
    public class aldenorChartSymbol
    {
    }
}
