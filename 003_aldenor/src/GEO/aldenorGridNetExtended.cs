/*
 * Models a rotated regular grid of data values over plan coordinates, whose Z falls along the ih
 * axis by m_dEinfallen, and answers spatial queries against it. ElementeErmitteln refreshes the
 * cached sines and cosines and derives the cell counts from the corner points, so it must run
 * after the corners, steps or angles change. PunktKoordinaten and the GkToRaster/GkToRasterIndex
 * methods then convert between grid indices and plan coordinates in both directions. The value
 * array m_daData, indexed [ir][ih], is sized by InitData or ClearData and is read by
 * interpolation, NaN filling, line intersection and trace refinement. Serialize and Deserialize
 * round-trip the grid through XmlSerializer.
 */
namespace aldenor.GEO {
    using System;
    using System.IO;
    using System.Xml.Serialization;
    using System.Collections.Generic;

    /// <summary>
    /// XmlInclude tells XmlSerializer about these types so it can build serializers for members
    /// typed as them or their base.
    /// </summary>
    [XmlInclude(typeof(aldenorGridNet_DataItem))]
    [XmlInclude(typeof(aldenorGridNet))]
    public class aldenorGridNetExtended : aldenorGridNet {
        /// <summary>
        /// Internal, so XmlSerializer does not write it; Clone also leaves it at its default.
        /// </summary>
        internal string m_szName;               // Name des ALDENOR-GridFiles
        /// <summary>
        /// Writing this field directly leaves m_dSinEinf and m_dCosEinf stale until
        /// ElementeErmitteln or the Einfallen setter recomputes them.
        /// </summary>
        internal double m_dEinfallen;           // in gon

        /// <summary>
        /// Cached so coordinate conversions do not call Math.Sin and Math.Cos per point; the
        /// defaults 0 and 1 match an angle of zero.
        /// </summary>
        internal double m_dSinEinf;             // Sinus und Cosinus des Einfallens, berechnet aus m_dEinfallen
        internal double m_dCosEinf;

        /// <summary>
        /// Indexed [ir][ih]: one row per index along the step m_dStepR, each row holding Count_HY
        /// items; most readers index it without null checks and need it filled first.
        /// </summary>
        internal aldenorGridNet_DataItem[][] m_daData;              // array of the raster values

        #region Constructors

        /// <summary>
        /// Sets the same defaults as Initialize, so a new instance and a cleared one start alike.
        /// </summary>
        public aldenorGridNetExtended()
            : base() {
            m_szName = string.Empty;
            m_dEinfallen = 0.0;
            m_dSinEinf = 0.0;
            m_dCosEinf = 1.0;
            m_daData = null;
        }
        #endregion

        #region Properties

        public aldenorGridNet_DataItem[][] Data {
            set { m_daData = value; }
            get { return m_daData; }
        }

        /// <summary>
        /// The setter keeps m_dSinEinf and m_dCosEinf in step with the stored angle, and since
        /// XmlSerializer assigns public properties, reading a file also refreshes them.
        /// </summary>
        public double Einfallen {
            set {
                m_dEinfallen = value;
                m_dSinEinf = Math.Sin(TG.CLgtcTG.RADIANSG(m_dEinfallen));
                m_dCosEinf = Math.Cos(TG.CLgtcTG.RADIANSG(m_dEinfallen));
            }
            get { return m_dEinfallen; }
        }

        /// <summary>
        /// Gives 100 minus the stored angle, wrapped into the positive range by adding 400, then
        /// passed through RADIANSG; for example 30 gives 70, and 150 gives -50, wrapped to 350.
        /// Having no setter, XmlSerializer does not write it.
        /// </summary>
        public double RadMathEinfallen {
            get {
                double dValue = 100.0 - m_dEinfallen;
                if (dValue < 0.0) dValue += 400.0;
                return TG.CLgtcTG.RADIANSG(dValue);
            }
        }
        #endregion

        #region Methoden

        /// <summary>
        /// Resets the base state first, then this class's own fields to the constructor defaults,
        /// dropping the value array.
        /// </summary>
        internal override void Initialize() {
            base.Initialize();

            m_szName = string.Empty;
            m_dEinfallen = 0.0;
            m_dSinEinf = 0.0;
            m_dCosEinf = 1.0;
            m_daData = null;
        }


        /// <summary>
        /// Returns false only from the two null checks after allocation; in all other paths it
        /// returns true.
        /// </summary>
        public bool InitData() {
            // initializes the Value-Array
            // keeps the extents, if array of same size is already available, otherwise new array

            if (m_daData != null) {
                // The array is kept only when the upper bound of its first dimension reaches
                // Count_RX and row 0's reaches Count_HY; other rows are not checked here, and
                // ClearData below grows any row that is too short.
                if (m_daData.GetUpperBound(0) < this.Count_RX || m_daData[0] == null || m_daData[0].GetUpperBound(0) < this.Count_HY) m_daData = null;
            }

            // Builds a fresh array of exactly Count_RX rows by Count_HY items, each item a new
            // default aldenorGridNet_DataItem.
            if (m_daData == null) {
                m_daData = new aldenorGridNet_DataItem[Count_RX][];
                if (m_daData == null) return false;
                for (int x = 0; x < this.Count_RX; x++) {
                    m_daData[x] = new aldenorGridNet_DataItem[Count_HY];
                    for (int y = 0; y < this.Count_HY; y++) {
                        m_daData[x][y] = new aldenorGridNet_DataItem();
                        if (m_daData[x][y] == null) {
                            m_daData = null;
                            return false;
                        }
                    }
                }
            } else ClearData();
            return true;
        }

        /// <summary>
        /// Repairs as well as clears: an outer array or row shorter than the grid is replaced, and
        /// null items are created before Clear is called; longer rows are kept, and items past
        /// Count_HY are left untouched.
        /// </summary>
        public void ClearData() {
            // clear all the data values

            if (m_daData == null || m_daData.GetLength(0) < Count_RX) m_daData = new aldenorGridNet_DataItem[Count_RX][];
            for (int x = 0; x < Count_RX; x++) {
                if (m_daData[x] == null || m_daData[x].GetLength(0) < Count_HY) m_daData[x] = new aldenorGridNet_DataItem[Count_HY];
                for (int y = 0; y < Count_HY; y++) {
                    if (m_daData[x][y] == null) m_daData[x][y] = new aldenorGridNet_DataItem();
                    m_daData[x][y].Clear();
                }
            }
        }

        /// <summary>
        /// Same repair pass as ClearData(), but each item is reset through Clear(dValue) instead of
        /// Clear().
        /// </summary>
        public void ClearData(double dValue) {
            // clear all the data values

            if (m_daData == null || m_daData.GetLength(0) < Count_RX) m_daData = new aldenorGridNet_DataItem[Count_RX][];
            for (int x = 0; x < Count_RX; x++) {
                if (m_daData[x] == null || m_daData[x].GetLength(0) < Count_HY) m_daData[x] = new aldenorGridNet_DataItem[Count_HY];
                for (int y = 0; y < Count_HY; y++) {
                    if (m_daData[x][y] == null) m_daData[x][y] = new aldenorGridNet_DataItem();
                    m_daData[x][y].Clear(dValue);
                }
            }
        }

        /// <summary>
        /// The rows and their data items are copied, so the clone and the source do not share
        /// data. m_szName is not copied.
        /// </summary>
        public aldenorGridNetExtended Clone() {
            // Klone das Objekt
            aldenorGridNetExtended clClone = new aldenorGridNetExtended();
            clClone.m_Pkt_ul = new Point3D(m_Pkt_ul);
            clClone.m_Pkt_or = new Point3D(m_Pkt_or);
            clClone.m_dStepR = m_dStepR;
            clClone.m_dStepH = m_dStepH;
            clClone.m_lAnzR = m_lAnzR;
            clClone.m_lAnzH = m_lAnzH;
            clClone.m_dRichtung = m_dRichtung;
            clClone.m_dEinfallen = m_dEinfallen;
            clClone.m_dSinus = m_dSinus;
            clClone.m_dCosinus = m_dCosinus;
            clClone.m_dSinEinf = m_dSinEinf;
            clClone.m_dCosEinf = m_dCosEinf;
            clClone.m_dNullWert = m_dNullWert;
            clClone.m_dFaktorZ = m_dFaktorZ;
            clClone.m_bYReversed = m_bYReversed;
            if (m_daData != null) {
                clClone.m_daData = new aldenorGridNet_DataItem[Count_RX][];
                for (int i = 0; i < Count_RX; i++) {
                    // The row's own Clone is a shallow copy that gives a row of the same length;
                    // each slot is then replaced by a clone of its item, with null slots staying
                    // null, so no item object is shared with the source.
                    clClone.m_daData[i] = (aldenorGridNet_DataItem[])(m_daData[i].Clone());
                    for (int j = 0; j < m_daData[i].Length; j++) clClone.m_daData[i][j] = m_daData[i][j]?.Clone();
                }
            }
            return clClone;
        }

        /// <summary>
        /// Resets the whole grid description through Initialize, not only the data values.
        /// </summary>
        public override void Clear() {
            Initialize();
        }

        /// <summary>
        /// Must run after the corners, steps, direction or m_dEinfallen change; it refreshes all
        /// four cached sines and cosines, then recomputes m_lAnzR, m_lAnzH and the upper corner
        /// m_Pkt_or.
        /// </summary>
        public override void ElementeErmitteln() {
            // Ermittlung der Elemente des Netzes

            m_dSinus = Math.Sin(TG.CLgtcTG.RADIANSG(m_dRichtung));
            m_dCosinus = Math.Cos(TG.CLgtcTG.RADIANSG(m_dRichtung));
            m_dSinEinf = Math.Sin(TG.CLgtcTG.RADIANSG(m_dEinfallen));
            m_dCosEinf = Math.Cos(TG.CLgtcTG.RADIANSG(m_dEinfallen));

            double dSeiteRas, dSeiteHoch;

            // 1. Raster- Koordinaten der Eckpunkte bestimmen

            Point3D clPktRasUL = GkToRaster(m_Pkt_ul);
            // Both corners are moved into the rotated raster frame, where the grid axes are the
            // coordinate axes, so the extents can be measured per axis.
            Point3D clPktRasOR = GkToRaster(m_Pkt_or);

            // The swaps order each axis separately, so the corners may be given in any order along
            // either axis.
            if (clPktRasUL.X > clPktRasOR.X) {
                double h = clPktRasUL.X;
                clPktRasUL.X = clPktRasOR.X;
                clPktRasOR.X = h;
            }

            if (clPktRasUL.Y > clPktRasOR.Y) {
                double h = clPktRasUL.Y;
                clPktRasUL.Y = clPktRasOR.Y;
                clPktRasOR.Y = h;
            }

            // Anzahl der Rasterkacheln horizontal bestimen
            dSeiteRas = Math.Abs(clPktRasUL.X - clPktRasOR.X);
            // Rounds to the nearest count, then adds one cell if the grid would still fall short;
            // with side 10.3 and step 1, rounding gives 10, 10 is less than 10.3, so the count
            // becomes 11; with side 10.6, rounding gives 11 and no cell is added.
            m_lAnzR = (int)(Math.Round(dSeiteRas / m_dStepR, 0, MidpointRounding.AwayFromZero));
            if (m_lAnzR * m_dStepR < dSeiteRas) m_lAnzR++;

            // Anzahl der Rasterkacheln vertikal bestimmen
            dSeiteHoch = Math.Abs(clPktRasUL.Y - clPktRasOR.Y);
            // Along the dip each step covers only m_dStepH*cos(dip) in plan. The short-fall check
            // on the next line compares against the same reduced step.
            m_lAnzH = (int)(Math.Round(dSeiteHoch / (m_dStepH * m_dCosEinf), 0, MidpointRounding.AwayFromZero));
            if (m_lAnzH * m_dStepH * m_dCosEinf < dSeiteHoch) m_lAnzH++;

            // Koordinaten des oberen Eckpunktes
            PunktKoordinaten(m_Pkt_or, m_lAnzR, m_lAnzH);
        }

        /// <summary>
        /// Steps ir along the rotated m_dStepR axis and ih along the rotated cross axis with plan
        /// step m_dStepH times m_dCosEinf; Z falls by m_dStepH times m_dSinEinf per ih. With
        /// m_dSinus 0, m_dCosinus 1, m_dStepR 5 and ir 2, X is m_Pkt_ul.X plus 10.
        /// </summary>
        public override void PunktKoordinaten(Point3D Punkt, int ir, int ih) {
            // Punktkoordinaten des Netzpunktes(ir, ih) nach Ganzzahlen in X,Y und Z _gk
            double dQuerKorr = m_dStepH * m_dCosEinf;

            Punkt.X = m_Pkt_ul.X + (m_dStepR * ir) * m_dCosinus + dQuerKorr * ih * m_dSinus;
            Punkt.Y = m_Pkt_ul.Y - (m_dStepR * ir) * m_dSinus + dQuerKorr * ih * m_dCosinus;
            Punkt.Z = m_Pkt_ul.Z - ih * m_dStepH * m_dSinEinf;
        }

        /// <summary>
        /// Returns a new point rather than writing into one the caller passes in.
        /// </summary>
        public override Point3D PunktKoordinaten(int ir, int ih) {
            Point3D clPoint = new Point3D();
            PunktKoordinaten(clPoint, ir, ih);
            return clPoint;
        }

        /// <summary>
        /// Fractional indices give positions between nodes; MidPoint uses this overload for cell
        /// centres.
        /// </summary>
        public override void PunktKoordinaten(Point3D Punkt, double dIndexR, double dIndexH) {
            // Punktkoordinaten des Netzpunktes(dIndexR, dIndexH) in X,Y und Z _gk
            double dQuerKorr = m_dStepH * m_dCosEinf;

            Punkt.X = m_Pkt_ul.X + (m_dStepR * dIndexR) * m_dCosinus + dQuerKorr * dIndexH * m_dSinus;
            Punkt.Y = m_Pkt_ul.Y - (m_dStepR * dIndexR) * m_dSinus + dQuerKorr * dIndexH * m_dCosinus;
            Punkt.Z = m_Pkt_ul.Z - dIndexH * m_dStepH * m_dSinEinf;
        }

        public override Point3D PunktKoordinaten(double dIndexR, double dIndexH) {
            Point3D clPoint = new Point3D();
            PunktKoordinaten(clPoint, dIndexR, dIndexH);
            return clPoint;
        }

        /// <summary>
        /// Adds 0.5 to each index, so the point lands at the centre of cell (ir, jh).
        /// </summary>
        public override void MidPoint(Point3D Punkt, int ir, int jh) {
            double dIndR = ir + 0.5;
            double dIndH = jh + 0.5;
            PunktKoordinaten(Punkt, dIndR, dIndH);
        }

        /// <summary>
        /// Translates by m_Pkt_ul and then rotates, which is the inverse in plan of
        /// PunktKoordinaten: node (ir, 0) maps to X equal to m_dStepR times ir and Y equal to 0. Z
        /// is passed through unchanged.
        /// </summary>
        public override void GkToRaster(Point3D PktRas, Point3D PktGk) {
            Point3D PktHilf = new Point3D(PktGk.X - m_Pkt_ul.X, PktGk.Y - m_Pkt_ul.Y, PktGk.Z);
            PktRas.X = PktHilf.X * m_dCosinus - PktHilf.Y * m_dSinus;
            PktRas.Y = PktHilf.X * m_dSinus + PktHilf.Y * m_dCosinus;
            PktRas.Z = PktGk.Z;
        }

        public override Point3D GkToRaster(Point3D PktGk) {
            Point3D PktRaster = new Point3D();
            GkToRaster(PktRaster, PktGk);
            return PktRaster;
        }

        /// <summary>
        /// m_Pkt_ul always maps to raster X and Y of zero, so the index is the raster coordinate
        /// divided by the plan step of each axis; results are fractional and may be negative or
        /// exceed the counts.
        /// </summary>
        public override void GkToRasterIndex(Point3D IdxRas, Point3D PktGk) {
            Point3D clPktRasUL = GkToRaster(m_Pkt_ul);
            Point3D clPktRasGK = GkToRaster(PktGk);

            double dQuerKorr = m_dStepH * m_dCosEinf;
            IdxRas.X = (clPktRasGK.X - clPktRasUL.X) / m_dStepR;
            IdxRas.Y = (clPktRasGK.Y - clPktRasUL.Y) / dQuerKorr;
            IdxRas.Z = 0.0;
        }

        public override Point3D GkToRasterIndex(Point3D PktGk) {
            Point3D clIndex = new Point3D();
            GkToRasterIndex(clIndex, PktGk);
            return clIndex;
        }

        /// <summary>
        /// The small nudge of one ten-thousandth of a step absorbs rounding noise before the cast
        /// truncates toward zero; a raster X of 9.99999 with m_dStepR 5 gives (9.99999+0.0005)/5,
        /// just above 2, so index 2. Values between -1 and 0 also truncate to 0.
        /// </summary>
        public override void GkToRasterIndex(ref int nIndX, ref int nIndY, Point3D PktGk) {
            Point3D clPktRasUL = GkToRaster(m_Pkt_ul);
            Point3D clPktRasGK = GkToRaster(PktGk);

            double dQuerKorr = m_dStepH * m_dCosEinf;
            nIndX = (int)((clPktRasGK.X - clPktRasUL.X + m_dStepR * 0.0001) / m_dStepR);
            nIndY = (int)((clPktRasGK.Y - clPktRasUL.Y + m_dStepH * 0.0001) / dQuerKorr);
        }

        /// <summary>
        /// Turns accumulated sums into averages: a cell with m_dWert 12 and m_nCountData 3 becomes
        /// 4. Cells with a count of 0 or 1 keep their value. Every row and item must exist.
        /// </summary>
        public void DataToMidVal() {
            // Werte in m_daData werden SUM/Anzahl
            for (int i = 0; i < Count_RX; i++) {
                for (int j = 0; j < Count_HY; j++) {
                    if (m_daData[i][j].m_nCountData > 1) m_daData[i][j].m_dWert /= m_daData[i][j].m_nCountData;
                }
            }
        }


        /// <summary>
        /// A single in-place pass in i-then-j order, so a cell filled here already counts as a
        /// known neighbour for later cells to its right and above. Cells whose four direct
        /// neighbours are all NaN stay NaN.
        /// </summary>
        public void Update_NaN() {
            // NaN- Werte im WertArray auffüllen mittels Mittelwertinterpolation

            if (m_daData == null) return;
            for (int i = 0; i < Count_RX; i++) {
                if (m_daData[i] == null) continue;
                for (int j = 0; j < Count_HY; j++) {
                    if (m_daData[i][j] == null) continue;
                    if (!Double.IsNaN(m_daData[i][j].Value)) continue;

                    // wenn es kein Wert gibt, Mittelwertmittel von x und y Richtung berechnen
                    double dWert = 0;
                    int nCount = 0;

                    // x-- Richtung
                    if ((i >= 1) && (i < Count_RX)) {
                        if (!Double.IsNaN(m_daData[i - 1][j].Value)) {
                            dWert += m_daData[i - 1][j].Value;
                            nCount++;
                        }
                    }

                    // x++ Richtung
                    if ((i >= 0) && (i < Count_RX - 1)) {
                        if (!Double.IsNaN(m_daData[i + 1][j].Value)) {
                            dWert += m_daData[i + 1][j].Value;
                            nCount++;
                        }
                    }

                    // y-- Richtung
                    if ((j >= 1) && (j < Count_HY)) {
                        if (!Double.IsNaN(m_daData[i][j - 1].Value)) {
                            dWert += m_daData[i][j - 1].Value;
                            nCount++;
                        }
                    }

                    // y++ Richtung
                    if ((j >= 0) && (j < Count_HY - 1)) {
                        if (!Double.IsNaN(m_daData[i][j + 1].Value)) {
                            dWert += m_daData[i][j + 1].Value;
                            nCount++;
                        }
                    }
                    // The average uses only the non-NaN direct neighbours; for example, neighbours
                    // 4 and 8 with the other two NaN give 6.
                    if (nCount > 0) m_daData[i][j].Value = dWert / nCount;
                }
            }
        }


        /// <summary>
        /// Returns NaN when the point's cell or its opposite corner is outside the grid as judged
        /// by Contains, or when neither triangle gives a value.
        /// </summary>
        public double Interpoliere_Data(Point3D clPunkt) {
            // Wert an Punkt interpolieren

            int i = -1, j = -1;
            double dWert = Double.NaN;

            GkToRasterIndex(ref i, ref j, clPunkt);
            // Both checks are needed because interpolation reads all four corners of cell (i, j).
            if (!Contains(i, j)) return dWert;
            if (!Contains(i + 1, j + 1)) return dWert;

            Point3D clPktPlane1 = PunktKoordinaten(i, j);
            Point3D clPktPlane2 = PunktKoordinaten(i, j + 1);
            Point3D clPktPlane3 = PunktKoordinaten(i + 1, j);
            Point3D clPktPlane4 = PunktKoordinaten(i + 1, j + 1);

            clPktPlane1.Z = m_daData[i][j].Value;
            clPktPlane2.Z = m_daData[i][j + 1].Value;
            clPktPlane3.Z = m_daData[i + 1][j].Value;
            clPktPlane4.Z = m_daData[i + 1][j + 1].Value;

            // The cell is split along the diagonal from (i, j+1) to (i+1, j); the triangle
            // containing corner (i+1, j+1) is tried first, and the triangle containing corner (i,
            // j) only when that one returns NaN.
            dWert = clPunkt.InterpoliereDreieck(clPktPlane4, clPktPlane2, clPktPlane3);
            if (Double.IsNaN(dWert)) dWert = clPunkt.InterpoliereDreieck(clPktPlane1, clPktPlane2, clPktPlane3);
            return dWert;
        }

        /// <summary>
        /// Same triangle interpolation as the overload above, but every failure, including a NaN
        /// result, yields dNullValue instead of NaN.
        /// </summary>
        public double Interpoliere_Data(Point3D clPunkt, double dNullValue) {
            // Wert an Punkt interpolieren

            int i = -1, j = -1;
            double dWert = dNullValue;

            GkToRasterIndex(ref i, ref j, clPunkt);
            if (!Contains(i, j)) return dNullValue;
            if (!Contains(i + 1, j + 1)) return dWert;

            Point3D clPktPlane1 = PunktKoordinaten(i, j);
            Point3D clPktPlane2 = PunktKoordinaten(i, j + 1);
            Point3D clPktPlane3 = PunktKoordinaten(i + 1, j);
            Point3D clPktPlane4 = PunktKoordinaten(i + 1, j + 1);

            clPktPlane1.Z = m_daData[i][j].Value;
            clPktPlane2.Z = m_daData[i][j + 1].Value;
            clPktPlane3.Z = m_daData[i + 1][j].Value;
            clPktPlane4.Z = m_daData[i + 1][j + 1].Value;

            dWert = clPunkt.InterpoliereDreieck(clPktPlane4, clPktPlane2, clPktPlane3);
            if (Double.IsNaN(dWert)) dWert = clPunkt.InterpoliereDreieck(clPktPlane1, clPktPlane2, clPktPlane3);

            if (Double.IsNaN(dWert)) dWert = dNullValue;

            return dWert;
        }


        /// <summary>
        /// Returns false both when no value can be interpolated and when the point is not below;
        /// dZ_Result stays NaN only in the first case, so callers can tell the two apart.
        /// </summary>
        public bool PunktUnterhalbVomRaster_Data(Point3D clPkt, out double dZ_Result) {
            // prüft ob Punkt unterhalb vom Raster ist
            // und liefert den interpolierten Wert von Z zu dem Punkt
            dZ_Result = Double.NaN;
            double dZ = Interpoliere_Data(clPkt);
            if (Double.IsNaN(dZ)) return false;
            dZ_Result = dZ;
            return clPkt.Z < dZ;
        }

        /// <summary>
        /// Same as PunktUnterhalbVomRaster_Data except that a point exactly on the surface also
        /// returns true.
        /// </summary>
        public bool PunktUnterhalbVomOderAufRaster_Data(Point3D clPkt, out double dZ_Result) {
            // prüft ob Punkt unterhalb vom oder auf dem Raster ist
            // und liefert den interpolierten Wert von Z zu dem Punkt
            dZ_Result = Double.NaN;
            double dZ = Interpoliere_Data(clPkt);
            if (Double.IsNaN(dZ)) return false;
            dZ_Result = dZ;
            return clPkt.Z <= dZ;
        }


        /// <summary>
        /// Point3 receives the cut point nearest to point1 by 3D distance over all cells in the
        /// search range. With bContinue, point3 must already hold an earlier hit; its distance
        /// seeds the search, so only closer hits replace it, and the method returns true even if
        /// this call finds nothing new.
        /// </summary>
        public bool IntLineGrid_Data(Point3D point1, Point3D point2, Point3D point3, bool bContinue) {
            // Schnittpunkt(point3) mit Gerade point1-point2 mit den Dreiecken im zweidimensionalen Grid
            // return nearest quadriliteral

            bool bFirst;
            double dDistNearest = Double.MaxValue;
            double dDist;
            Point3D clCutPoint = new Point3D();

            if (bContinue) {
                bFirst = false;
                dDistNearest = point1.Distance3D(point3);
            } else bFirst = true;

            // Bereche den Array-Index fuer den Streckenbereich
            int nIndX1 = -1;
            int nIndY1 = -1;
            // The raster index is an affine function of position, so a straight segment stays
            // within the index box spanned by its endpoints' cells; only those cells need testing.
            GkToRasterIndex(ref nIndX1, ref nIndY1, point1);
            int nIndX2 = -1;
            int nIndY2 = -1;
            GkToRasterIndex(ref nIndX2, ref nIndY2, point2);

            // Berechnung der Rasterpunkte fuer den STrecken-Raster
            int nMinIndX = -1;
            int nMaxIndX = -1;
            int nMinIndY = -1;
            int nMaxIndY = -1;
            nMinIndX = Math.Min(nIndX1, nIndX2);
            nMaxIndX = Math.Max(nIndX1, nIndX2);
            nMinIndY = Math.Min(nIndY1, nIndY2);
            nMaxIndY = Math.Max(nIndY1, nIndY2);

            // Punkte ausserhalb vom Suchbereich loeschen
            nMinIndX = Math.Max(nMinIndX, 0);
            // Capped at the count minus 2 so that i+1 and j+1 stay within the grid.
            nMaxIndX = Math.Min(nMaxIndX, m_lAnzR - 2);
            nMinIndY = Math.Max(nMinIndY, 0);
            nMaxIndY = Math.Min(nMaxIndY, m_lAnzH - 2);

            // Schleife zur Ermittlung der Schnittpunkte
            for (int i = nMinIndX; i <= nMaxIndX; i++) {
                for (int j = nMinIndY; j <= nMaxIndY; j++) {
                    Point3D clGrid1 = PunktKoordinaten(i, j);
                    Point3D clGrid2 = PunktKoordinaten(i, j + 1);
                    Point3D clGrid3 = PunktKoordinaten(i + 1, j);
                    Point3D clGrid4 = PunktKoordinaten(i + 1, j + 1);
                    // If reading any value throws, the remaining corners keep the Z that
                    // PunktKoordinaten computed from the grid geometry.
                    try {
                        clGrid1.Z = m_daData[i][j].Value;
                        clGrid2.Z = m_daData[i][j + 1].Value;
                        clGrid3.Z = m_daData[i + 1][j].Value;
                        clGrid4.Z = m_daData[i + 1][j + 1].Value;
                    } catch {
                    }

                    // The two triangles share the diagonal from corner 2 to corner 3, the same
                    // split used by Interpoliere_Data.
                    Ebene clEbene1 = new Ebene(clGrid1, clGrid2, clGrid3);        // innerhalb oder nach links
                    Ebene clEbene2 = new Ebene(clGrid4, clGrid2, clGrid3);        // nach rechts

                    // The second triangle is tested only when the first gave no cut inside its own
                    // triangle, so a hit on the shared edge counts once per cell.
                    bool churlup = true;
                    if (clEbene1.CutLine(point1, point2, clCutPoint)) {
                        if (clCutPoint.PunktInDreieck(clGrid1, clGrid2, clGrid3)) {
                            churlup = false;
                            dDist = point1.Distance3D(clCutPoint);
                            if (bFirst) {
                                point3.Set(clCutPoint);
                                dDistNearest = dDist;
                                bFirst = false;
                            } else {
                                if (dDist < dDistNearest) {
                                    point3.Set(clCutPoint);
                                    dDistNearest = dDist;
                                }
                            }
                        }
                    }

                    if (churlup) {
                        if (clEbene2.CutLine(point1, point2, clCutPoint)) {
                            if (clCutPoint.PunktInDreieck(clGrid2, clGrid4, clGrid3)) {
                                dDist = point1.Distance3D(clCutPoint);
                                if (bFirst) {
                                    point3.Set(clCutPoint);
                                    dDistNearest = dDist;
                                    bFirst = false;
                                } else {
                                    if (dDist < dDistNearest) {
                                        point3.Set(clCutPoint);
                                        dDistNearest = dDist;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // bFirst is still true only when no hit was found and no earlier hit was passed in.
            if (bFirst) return false;
            return true;
        }



        /// <summary>
        /// Builds a far point along the plan bearing from clPoint1 to clPoint2, five times the
        /// corner-to-corner length away, then searches once with the far point raised by that
        /// length times the tangent of the angle and once with it lowered by the same amount,
        /// keeping the nearer hit across both.
        /// </summary>
        private bool iGet_IntersectionPoint_Data(Point3D clPoint1, Point3D clPoint2, double dWklRad, out Point3D clPoint3) {
            bool bRet = false;

            double dRich = clPoint1.Richtungswinkel(clPoint2) / aldenorGeo.Rho;

            double dX = m_Pkt_or.X - m_Pkt_ul.X;
            double dY = m_Pkt_or.Y - m_Pkt_ul.Y;
            double dZ = m_Pkt_or.Z - m_Pkt_ul.Z;
            double dDist = Math.Sqrt(dX * dX + dY * dY + dZ * dZ) * 5;

            Point3D clPkt2 = new Point3D();
            clPoint3 = new Point3D();

            // Sine for X and cosine for Y means the bearing is measured from the Y axis toward X.
            clPkt2.X = clPoint1.X + dDist * Math.Sin(dRich);
            clPkt2.Y = clPoint1.Y + dDist * Math.Cos(dRich);
            clPkt2.Z = clPoint1.Z + dDist * Math.Tan(dWklRad);

            bRet = IntLineGrid_Data(clPoint1, clPkt2, clPoint3, false);
            clPkt2.Z = clPoint1.Z - dDist * Math.Tan(dWklRad);
            // The first result is passed as bContinue, so the second search only replaces the
            // point when it finds a closer hit.
            bRet = IntLineGrid_Data(clPoint1, clPkt2, clPoint3, bRet);
            return bRet;
        }

        /// <summary>
        /// dWkl is expected in the same angular unit as the bearing that Richtungswinkel returns.
        /// </summary>
        public bool Get_IntersectionPoint_Data(Point3D clPoint1, Point3D clPoint2, double dWkl, out Point3D clPoint3) {
            // Converts the angle using aldenorGeo.Rho, the same factor used for the direction.
            double dWklRad = dWkl / (aldenorGeo.Rho);
            return iGet_IntersectionPoint_Data(clPoint1, clPoint2, dWklRad, out clPoint3);
        }


        /// <summary>
        /// The angle is the slope from clPoint1 to clPoint2: a height difference of 3 over a plan
        /// distance of 4 gives atan(0.75), about 0.6435 radians. Points with no plan distance make
        /// the ratio infinite, or NaN when the heights are also equal.
        /// </summary>
        public bool Get_IntersectionPoint_Data(Point3D clPoint1, Point3D clPoint2, out Point3D clPoint3) {
            double dWklRad = Math.Atan((clPoint2.Z - clPoint1.Z) / clPoint1.Distance2D(clPoint2));
            return iGet_IntersectionPoint_Data(clPoint1, clPoint2, dWklRad, out clPoint3);
        }


        /// <summary>
        /// Finds where the plan segment crosses the grid lines, adds each crossing to ListNewPkt
        /// ordered by plan distance from clPkt1, and gives it a Z interpolated along that grid
        /// line. The list is not cleared here, so the caller must clear it between segments. Always
        /// returns true.
        /// </summary>
        public bool KantenSchnitt_Data(Point3D clPkt1, Point3D clPkt2, List<Point3D> ListNewPkt, double dNotInterpoliert) {
            // alle Kanten im Netz mit der Strecke schneiden, um schraege liegende Netze zu erkennen

            int i;
            double x, y, x0, y0, x1, y1, y0p, y1p;

            TG.LINE_2D line1 = new TG.LINE_2D();
            TG.LINE_2D line2 = new TG.LINE_2D();
            Point3D p0 = new Point3D(), p1 = new Point3D(), pNew = new Point3D();

            line1.p1.Set(clPkt1);
            line1.p2.Set(clPkt2);

            x0 = Math.Min(clPkt1.X, clPkt2.X);
            x1 = Math.Max(clPkt1.X, clPkt2.X);
            y0 = Math.Min(clPkt1.Y, clPkt2.Y);
            y1 = Math.Max(clPkt1.Y, clPkt2.Y);

            int j = 0;

            // Pass 1 takes lines of constant ir running the full ih extent, pass 2 lines of
            // constant ih running the full ir extent; the loop visits indices 0 up to one below
            // the count in each pass.
            for (int kier = 1; kier <= 2; kier++) { // erst alle horizontalen, dann alle vertikalen Netzlinien testen
                int nLines = (kier == 1) ? Count_RX : Count_HY;

                for (i = 0; i < nLines; i++) {
                    if (kier == 1) {
                        p0 = PunktKoordinaten(i, 0); // eine Linie horizontal durchs Netz
                        p1 = PunktKoordinaten(i, Count_HY);
                    } else {
                        p0 = PunktKoordinaten(0, i); // eine Linie vertikal durchs Netz
                        p1 = PunktKoordinaten(Count_RX, i);
                    }

                    // Here x and y hold the grid line's minimum and maximum X, compared with the
                    // segment's box to skip lines that cannot cross it.
                    x = Math.Min(p0.X, p1.X);
                    y = Math.Max(p0.X, p1.X);
                    y0p = Math.Min(p0.Y, p1.Y);
                    y1p = Math.Max(p0.Y, p1.Y);

                    if (x > x1 || y < x0 || y0p > y1 || y1p < y0) { // kein Schnitt möglich
                        continue;
                    }

                    line2.p1.Set(p0);
                    line2.p2.Set(p1);
                    int where;
                    if (!TG.CLgtcTG.intersect_ls_where(line1, line2, pNew, out where)) continue;
                    // Only a crossing whose where value is 0 is accepted.
                    if (where != 0) continue;

                    // Crossings at either endpoint, within 1e-9, are skipped because those points
                    // are already in the trace.
                    if (Math.Abs(pNew.X - clPkt1.X) < 0.000000001 && Math.Abs(pNew.Y - clPkt1.Y) < 0.000000001) continue; // bereits als Punkt enthalten
                    if (Math.Abs(pNew.X - clPkt2.X) < 0.000000001 && Math.Abs(pNew.Y - clPkt2.Y) < 0.000000001) continue;

                    // Requires the crossing to lie strictly inside the segment's bounding box; a
                    // segment parallel to an axis has zero width on that axis, so the check falls
                    // back to the other axis alone.
                    if ((pNew.X > x0 && pNew.X < x1 && pNew.Y > y0 && pNew.Y < y1) ||       // Schnittpunkt nicht Spurpunkt
                        ((y0 == y1) && (pNew.X > x0 && pNew.X < x1))                   // Spur hat keine Ausdehung in Y
                         || ((x0 == x1) && (pNew.Y > y0 && pNew.Y < y1))) {                // Spur hat keine Ausdehung in X
                        int nIns = 0; // Position einfügen

                        // Inserts before the first stored point that lies farther from clPkt1, so
                        // the list stays ordered along the segment whichever pass found each
                        // point.
                        if (ListNewPkt.Count > 0) {
                            nIns = ListNewPkt.Count;
                            double dDist1 = pNew.Distance2D(clPkt1); // Distanz dieser Punkte vom Spurpunkt 1
                            for (j = 0; j < ListNewPkt.Count; j++) { // Punkte, die schon in der Liste sind von kurzer bis langer Distanz (bei Kreisen)

                                double dDist2 = ListNewPkt[j].Distance2D(clPkt1);
                                if (dDist1 < dDist2) {
                                    nIns = j;
                                    break;
                                }
                            }
                        }

                        Point3D clPktNew = new Point3D(pNew);
                        if (nIns < ListNewPkt.Count) ListNewPkt.Insert(nIns, clPktNew);
                        else ListNewPkt.Add(clPktNew);

                        // Z is linear between the two values bracketing the fractional index along
                        // the crossed line: an index of 2.25 between values 10 and 14 gives 10 + 4
                        // × 0.25 = 11. Indices outside the line's range or a NaN result give
                        // dNotInterpoliert.
                        Point3D idx = GkToRasterIndex(clPktNew);
                        if (kier == 1) {
                            if ((idx.Y >= 0) && (idx.Y < Count_HY - 1)) {
                                double dDiffZ = Data[i][(int)(idx.Y + 1)].Value - Data[i][(int)(idx.Y)].Value;
                                double dDiffIdx = (idx.Y - ((int)(idx.Y)));
                                clPktNew.Z = Data[i][(int)(idx.Y)].Value + dDiffZ * dDiffIdx;
                            } else clPktNew.Z = dNotInterpoliert;
                        } else {
                            if ((idx.X >= 0) && (idx.X < Count_RX - 1)) {
                                double dDiffZ = Data[(int)(idx.X + 1)][i].Value - Data[(int)(idx.X)][i].Value;
                                double dDiffIdx = (idx.X - ((int)(idx.X)));
                                clPktNew.Z = Data[(int)(idx.X)][i].Value + dDiffZ * dDiffIdx;
                            } else clPktNew.Z = dNotInterpoliert;
                        }
                        if (Double.IsNaN(clPktNew.Z)) clPktNew.Z = dNotInterpoliert;
                    }
                }
            }

            return true;
        }


        /// <summary>
        /// Walks the trace segment by segment, inserting each segment's grid-line crossings in
        /// order between its endpoints and naming them CUT_1, CUT_2 and so on through the whole
        /// trace. Returns false for fewer than two points.
        /// </summary>
        public bool SchnittspurErweitern_Data(CL_aldenorProfilePoly clSpur, double dNotInterpoliert) {
            // Schnittspunkte der Strecken mit den Kanten der Raster finden und einfügen
            int i, cur_pt;
            Point3D clPt1, clPt2;
            List<Point3D> ListNewPkt;

            ListNewPkt = new List<Point3D>();

            if (clSpur.Count < 2) {
                return false;
            }

            Point3D ptmin, ptmax;
            clSpur.Extrema(out ptmin, out ptmax, Double.NaN);

            clPt1 = new Point3D(clSpur[0].m_clPoint);
            clPt2 = new Point3D();
            int n = 0;                                        // Count der Punktnummerninkrementrierung

            cur_pt = 1;                                       // Spur fängt bei Spur[0] an

            while (cur_pt < clSpur.Count) {
                clPt2.Set(clSpur[cur_pt].m_clPoint);

                if (!KantenSchnitt_Data(clPt1, clPt2, ListNewPkt, dNotInterpoliert))       // Schnitte ermittlen
                {
                    return false;
                }

                // With no crossings the end point becomes the next segment's start.
                if (ListNewPkt.Count == 0) {
                    clPt1.Set(clSpur[cur_pt].m_clPoint);        // kein Schnitt, also weiter mit dem nächsten Punkt
                    ++cur_pt;
                    ListNewPkt.Clear();
                } else {
                    // Schnittpunkte einfügen
                    for (i = 0; i < ListNewPkt.Count; i++) {
                        ++n;
                        aldenorPointCut3D SpurPtNew = new aldenorPointCut3D(ListNewPkt[i], ListNewPkt[i].Z, (false));
                        SpurPtNew.m_csPunktnr = "CUT_" + n.ToString(); // Schnittpunktnummer bilden
                        clSpur.Insert(cur_pt, SpurPtNew);
                        ++cur_pt;
                    }
                    ListNewPkt.Clear();
                    // After two inserts into segment 0 to 1, cur_pt is 3, which now holds the
                    // original point 1; the next segment starts there, so inserted points are not
                    // tested again.
                    clPt1.Set(clSpur[cur_pt].m_clPoint);           // weiter mit dem Punkt nach dem letztenen eingesetzten Schnittpunkt
                    ++cur_pt;
                }
            }
            return true;
        }


        /// <summary>
        /// Points whose m_bOrgPkt is true get a value interpolated from the grid; the others keep
        /// their current value, and any NaN left over is replaced by dNotInterpoliert. Always
        /// returns true.
        /// </summary>
        public bool SchnittspurInterpolieren_Data(CL_aldenorProfilePoly clSpur, double dNotInterpoliert) {
            // Einfügen der Datum-Werte und für die in der Spur vorhandenen Punkte
            for (int i = 0; i < clSpur.Count; i++) {
                if (clSpur[i].m_bOrgPkt == true) clSpur[i].m_dZinterpoliert = Interpoliere_Data(clSpur[i].m_clPoint, dNotInterpoliert);
                if (Double.IsNaN(clSpur[i].m_dZinterpoliert)) clSpur[i].m_dZinterpoliert = dNotInterpoliert;
            }
            return true;
        }


        /// <summary>
        /// Writes this object as XML using its runtime type; XmlSerializer writes only public
        /// read/write members, so internal fields such as m_szName are not in the file. Any
        /// exception gives false, and the writer is closed in every case.
        /// </summary>
        public bool Serialize(string csFileName) {
            if (csFileName == null || csFileName.Length <= 0) return false;
            TextWriter writer = null;
            try {
                writer = new StreamWriter(csFileName);
                XmlSerializer ser = new XmlSerializer(this.GetType());
                ser.Serialize(writer, this);
            } catch (Exception) {
                return false;
            } finally {
                if (writer != null) writer.Close();
            }
            return true;
        }

        /// <summary>
        /// Returns null for an empty name, for a file that cannot be opened, or for content that
        /// fails to parse; the stream is closed on both parse outcomes.
        /// </summary>
        public static aldenorGridNetExtended Deserialize(string csFilename) {
            if (string.IsNullOrEmpty(csFilename)) return null;
            try {
                XmlSerializer ser = new XmlSerializer(typeof(aldenorGridNetExtended));
                FileStream fs = new FileStream(csFilename, FileMode.Open, FileAccess.Read);
                try {
                    aldenorGridNetExtended clGrid = (aldenorGridNetExtended)ser.Deserialize(fs);
                    fs.Close();
                    return clGrid;
                } catch (Exception) {
                    if (fs != null) fs.Close();
                    return null;
                }
            } catch (Exception) {
                return null;
            }
        }
        #endregion

    }
}
