/*
 * Describes a rotated and dipping 3D grid: a bottom-left origin, step sizes along three axes, cell
 * counts, a rotation (Richtung) and a dip (Einfallen), plus a 3D array of per-cell data items.
 * PunktKoordinaten turns index triples into world coordinates, while GkToRaster and
 * GkToRasterIndex undo that transform. The sine and cosine caches set by the Rotation and
 * Einfallen setters or by ElementeErmitteln feed every conversion, so they must match the stored
 * angles before converting. ElementeErmitteln derives the counts from the two corner points and
 * snaps the top-right corner onto the lattice; InitData or ClearData then size the data array to
 * those counts. aldenorPointCut3D holds one point with an interpolated Z and a flag.
 */
using System;
using System.Linq;

using aldenor.TG;

namespace aldenor.GEO
{
    // Punktklasse aldenor Grid
    public class aldenorGridNet3D
    {
        internal string m_szName;
        internal Point3D m_Pkt_ul;
        internal Point3D m_Pkt_or;
        internal double m_dStepR;
        internal double m_dStepH;
        internal double m_dStepZ;
        internal int m_lAnzR;
        internal int m_lAnzH;
        internal int m_lAnzZ;
        internal bool m_bIsOnly2D;
        internal double m_dRichtung;
        internal double m_dEinfallen;

        /// <summary>
        /// Cached sine and cosine of m_dRichtung; every coordinate conversion reads these rather
        /// than the angle itself.
        /// </summary>
        internal double m_dSinus;
        internal double m_dCosinus;

        /// <summary>
        /// Cached sine and cosine of m_dEinfallen: the cosine shortens the H step to its horizontal
        /// length, and the sine gives the Z drop per H step.
        /// </summary>
        internal double m_dSinEinf;
        internal double m_dCosEinf;

        internal double m_dNullWert;

        internal double m_dFaktorZ;
        internal double m_dOffsetZ;

        internal bool m_bYReversed;
        
        internal aldenorGridNet_DataItem[,,] m_daData;

        /// <summary>
        /// The defaults agree with each other: four steps of 25 span 0 to 100, matching the
        /// top-right point (100, 100, 0), and sine 0 with cosine 1 match angle 0.
        /// </summary>
        public aldenorGridNet3D()
        {
            m_szName = String.Empty;
            m_Pkt_ul = new Point3D();
            m_Pkt_or = new Point3D(100, 100, 0);
            m_dStepR = 25.0;
            m_dStepH = 25.0;
            m_dStepZ = 25.0;
            m_lAnzR = 4;
            m_lAnzH = 4;
            m_lAnzZ = 1;
            m_bIsOnly2D = false;
            m_dRichtung = 0.0;
            m_dEinfallen = 0.0;
            m_dSinus = 0.0;
            m_dCosinus = 1.0;
            m_dSinEinf = 0.0;
            m_dCosEinf = 1.0;
            m_daData = null;
            m_dNullWert = 0.0;
            m_dFaktorZ = 1.0;
            m_dOffsetZ = 0.0;
            m_bYReversed = false;
        }

        #region Properties

        public aldenorGridNet_DataItem[,,] Data { get { return m_daData; } }
        public Point3D Point_BottomLeft { get { return m_Pkt_ul; } set { m_Pkt_ul = value; } }
        public Point3D Point_TopRight { get { return m_Pkt_or; } set { m_Pkt_or = value; } }

        public double Step_RX { get { return m_dStepR; } set { m_dStepR = value; } }
        public double Step_HY { get { return m_dStepH; } set { m_dStepH = value; } }
        public double Step_Z { get { return m_dStepZ; } set { m_dStepZ = value; } }

        public int Count_RX { get { return m_lAnzR; } set { m_lAnzR = value; } }
        public int Count_HY { get { return m_lAnzH; } set { m_lAnzH = value; } }
        public int Count_Z { get { return m_lAnzZ; } set { m_lAnzZ = value; } }
        public bool IsOnly2D { get { return m_bIsOnly2D; } set { m_bIsOnly2D = value; } }

        public double NullValue { get { return m_dNullWert; } set { m_dNullWert = value; } }
        public double ScaleZ { get { return m_dFaktorZ; } set { m_dFaktorZ = value; } }
        public double OffsetZ { get { return m_dOffsetZ; } set { m_dOffsetZ = value; } }

        /// <summary>
        /// Property to define whether the Y-achses of the grid-network is reversed.
        /// </summary>
        public bool YReversed
        {
            get { return m_bYReversed; }
            set 
            { 
                m_bYReversed = value;
                // Turning on the reversed Y axis goes through the Rotation setter, so the angle
                // becomes 0 and the sine and cosine caches are refreshed together.
                if (m_bYReversed) Rotation = 0.0;
            }
        }

        /// <summary>
        /// Rotation of the grid to gon
        /// </summary>
        public double Rotation
        {
            get { return m_dRichtung; }
            set 
            {
                // While YReversed is set, any value given here is replaced by 0; the caches are
                // always recomputed from the stored angle, so they stay consistent with it.
                m_dRichtung = (m_bYReversed ? 0.0 : value);
                m_dSinus = Math.Sin(CLgtcTG.RADIANSG(m_dRichtung)); 
                m_dCosinus = Math.Cos(CLgtcTG.RADIANSG(m_dRichtung)); 
            }
        }

        /// <summary>
        /// use this property to get the value in rad: rad(mathematic system)
        /// </summary>
        public double RadMathRotation
        {
            get 
            { 
                // Converts the stored direction into a counter-clockwise angle from the X axis and
                // wraps negatives into 0..400. For example, 150 becomes -50 and then 350.
                double dGonMath = 100 - m_dRichtung;
                if (dGonMath < 0) dGonMath += 400;
                return CLgtcTG.RADIANSG(dGonMath);
            }
        }

        /// <summary>
        /// use this property to get the value in rad and to change the orientation of coordinate-axes
        /// systems from y-x into y-v: rad(mathematic system)
        /// </summary>
        public double RadMathRotation100
        {
            get
            {
                // The expression reduces to the negated direction, wrapped into 0..400. For
                // example, direction 0 gives 0 and direction 50 gives 350.
                double dGonMath = 100 - (m_dRichtung + 100);
                if (dGonMath < 0) dGonMath += 400;
                return CLgtcTG.RADIANSG(dGonMath);
            }
        }

        /// <summary>
        /// Einfallen in Gon
        /// </summary>
        public double Einfallen
        {
            get { return m_dEinfallen; }
            set
            {
                m_dEinfallen = value;
                m_dSinEinf = Math.Sin(CLgtcTG.RADIANSG(m_dEinfallen));
                m_dCosEinf = Math.Cos(CLgtcTG.RADIANSG(m_dEinfallen));
            }
        }

        /// <summary>
        /// use this property to get the value in rad: rad(mathematic system)
        /// </summary>
        public double RadMathEinfallen
        {
            get 
            {
                // Same conversion as RadMathRotation, applied to the dip: dip 30 gives 70, and dip
                // 120 gives -20, which wraps to 380.
                double dGonMath = 100 - m_dEinfallen;
                if (dGonMath < 0) dGonMath += 400;
                return CLgtcTG.RADIANSG(dGonMath); 
            }
        }
        #endregion

        public bool InitData()
        {
            if (m_daData != null)
            {
                // An existing array is dropped when any upper bound is below the matching count;
                // otherwise the else branch resets the items already in place through ClearData.
                if (m_daData.GetUpperBound(0) < this.Count_RX || m_daData.GetUpperBound(1) < this.Count_HY
                    || m_daData.GetUpperBound(2) < this.Count_Z)
                {
                    m_daData = null;
                }
            }
            if (m_daData == null)
            {
                m_daData = new aldenorGridNet_DataItem[Count_RX, Count_HY, Count_Z];
                if (m_daData == null) return false;
                // Every cell of a freshly allocated array gets its own item, so later code can
                // index any cell inside the counts without null checks.
                for (int k = 0; k < this.Count_RX; k++)
                {
                    for (int l = 0; l < this.Count_HY; l++)
                    {
                        for (int m = 0; m < this.Count_Z; m++)
                        {
                            m_daData[k, l, m] = new aldenorGridNet_DataItem();
                            if (m_daData[k, l, m] == null) 
                            { 
                                m_daData = null; 
                                return false; 
                            }
                        }
                    }
                }
            }
            else
            {
                ClearData();
            }
            return true;
        }
        
        public void ClearData()
        {
            // Reallocates only when the array is missing or smaller than the counts in some
            // dimension. A larger array is kept, and only its first Count_RX × Count_HY × Count_Z
            // cells are reset below.
            if (m_daData == null || m_daData.GetLength(0) < this.Count_RX || m_daData.GetLength(1) < this.Count_HY
                || m_daData.GetLength(2) < Count_Z) m_daData = new aldenorGridNet_DataItem[Count_RX, Count_HY, Count_Z];
            for (int k = 0; k < this.Count_RX; k++)
            {
                for (int l = 0; l < this.Count_HY; l++)
                {
                    for (int m = 0; m < this.Count_Z; m++)
                    {
                        // Null cells, such as those in a freshly allocated array, receive a new
                        // item before Clear is called, so every cell inside the counts ends up
                        // non-null.
                        if (m_daData[k, l, m] == null) m_daData[k, l, m] = new aldenorGridNet_DataItem();
                        m_daData[k, l, m].Clear();
                    }
                }
            }
        }

        public void ClearData(double dValue)
        {
            // Same sizing rule as the parameterless ClearData; the only difference is that each
            // item is reset with the given value.
            if (m_daData == null || m_daData.GetLength(0) < this.Count_RX || m_daData.GetLength(1) < this.Count_HY
                || m_daData.GetLength(2) < this.Count_Z) m_daData = new aldenorGridNet_DataItem[Count_RX, Count_HY, Count_Z];
            for (int k = 0; k < this.Count_RX; k++)
            {
                for (int l = 0; l < this.Count_HY; l++)
                {
                    for (int m = 0; m < this.Count_Z; m++)
                    {
                        if (m_daData[k, l, m] == null) m_daData[k, l, m] = new aldenorGridNet_DataItem();
                        m_daData[k, l, m].Clear(dValue);
                    }
                }
            }
        }

        public aldenorGridNet3D Clone()
        {
            aldenorGridNet3D clNew = new aldenorGridNet3D();
            // The corner points are copied into new Point3D objects, so moving a corner of the
            // clone does not move this grid's corners.
            clNew.m_Pkt_ul = new Point3D(this.m_Pkt_ul);
            clNew.m_Pkt_or = new Point3D(this.m_Pkt_or);
            clNew.m_dStepR = this.m_dStepR;
            clNew.m_dStepH = this.m_dStepH;
            clNew.m_dStepZ = this.m_dStepZ;
            clNew.m_lAnzR = this.m_lAnzR;
            clNew.m_lAnzH = this.m_lAnzH;
            clNew.m_lAnzZ = this.m_lAnzZ;
            clNew.m_bIsOnly2D = this.m_bIsOnly2D;

            clNew.m_dRichtung = this.m_dRichtung;
            clNew.m_dEinfallen = this.m_dEinfallen;
            // The trigonometric caches are copied as they are instead of being recomputed, so the
            // clone stays consistent with this grid even if the caches were stale.
            clNew.m_dSinus = this.m_dSinus;
            clNew.m_dCosinus = this.m_dCosinus;
            clNew.m_dSinEinf = this.m_dSinEinf;
            clNew.m_dCosEinf = this.m_dCosEinf;

            clNew.m_dNullWert = this.m_dNullWert;
            clNew.m_dFaktorZ = this.m_dFaktorZ;
            clNew.m_dOffsetZ = this.m_dOffsetZ;
            clNew.m_bYReversed = this.m_bYReversed;
            
            if (this.m_daData != null)
            {
                // Each cell gets its own item, so changing the clone's data leaves this grid as it is.
                clNew.m_daData = (aldenorGridNet_DataItem[,,])this.m_daData.Clone();
                for (int k = 0; k < m_daData.GetLength(0); k++)
                    for (int l = 0; l < m_daData.GetLength(1); l++)
                        for (int m = 0; m < m_daData.GetLength(2); m++)
                            clNew.m_daData[k, l, m] = m_daData[k, l, m]?.Clone();
            }
            return clNew;
        }

        public void Set_PointUL(double dX,double dY,double dZ)
        {
            // Writes into the existing origin object rather than replacing it, so any reference
            // obtained from Point_BottomLeft sees the new values.
            this.m_Pkt_ul.X=dX;
            this.m_Pkt_ul.Y=dY;
            this.m_Pkt_ul.Z=dZ;
        }

        public void Set_PointUL(Point3D clNewPoint)
        {
            this.m_Pkt_ul.X = clNewPoint.X;
            this.m_Pkt_ul.Y = clNewPoint.Y;
            this.m_Pkt_ul.Z = clNewPoint.Z;
        }

        public void Set_PointOR(double dX, double dY, double dZ)
        {
            // Like Set_PointUL, this mutates the existing top-right object in place.
            this.m_Pkt_or.X = dX;
            this.m_Pkt_or.Y = dY;
            this.m_Pkt_or.Z = dZ;
        }

        public void Set_PointOR(Point3D clNewPoint)
        {
            this.m_Pkt_or.X = clNewPoint.X;
            this.m_Pkt_or.Y = clNewPoint.Y;
            this.m_Pkt_or.Z = clNewPoint.Z;
        }

        public bool Contains(int nIndR, int nIndH)
        {
            // Checks indices against the counts only, not against the size of m_daData.
            return (nIndR >= 0 && nIndR < this.m_lAnzR && nIndH >= 0 && nIndH < this.m_lAnzH);
        }

        public bool Contains(int nIndR, int nIndH, int nIndZ)
        {
            return (nIndR >= 0 && nIndR < this.m_lAnzR && nIndH >= 0 && nIndH < this.m_lAnzH 
                && nIndZ >= 0 && nIndZ < this.m_lAnzZ);
        }

        public void PunktKoordinaten(Point3D Punkt, double dr, double dh, double dz)
        {
            // dSH is the horizontal length of one H step after dip. The R axis runs along the
            // rotated direction, and the H axis runs perpendicular to it. For example, with
            // rotation 0, dip 0 and steps of 25, (dr 2, dh 1) lies 50 in X and 25 in Y from the
            // origin.
            double dSH = m_dStepH * m_dCosEinf;
            Punkt.X = m_Pkt_ul.X + m_dStepR * dr * m_dCosinus + dSH * dh * m_dSinus;
            Punkt.Y = m_Pkt_ul.Y - m_dStepR * dr * m_dSinus + dSH * dh * m_dCosinus;
            // Z falls by the vertical part of the dipped H step and rises by whole Z steps from
            // the origin's Z.
            Punkt.Z = m_Pkt_ul.Z - dh * m_dStepH * m_dSinEinf + dz * m_dStepZ;
        }

        public void PunktKoordinaten(Point3D Punkt, int ir, int ih, int iz)
        {
            // Integer overload with the same formula; the Point3D-returning overload below wraps
            // it in a new point.
            double dSH = m_dStepH * m_dCosEinf;
            Punkt.X = m_Pkt_ul.X + m_dStepR * ir * m_dCosinus + dSH * ih * m_dSinus;
            Punkt.Y = m_Pkt_ul.Y - m_dStepR * ir * m_dSinus + dSH * ih * m_dCosinus;
            Punkt.Z = m_Pkt_ul.Z - ih * m_dStepH * m_dSinEinf + iz * m_dStepZ;
        }

        public Point3D PunktKoordinaten(int ir, int ih, int iz)
        {
            Point3D objRet = new Point3D();
            PunktKoordinaten(objRet, ir, ih, iz);
            return objRet;
        }

        public void MidPoint(Point3D Punkt, int ir, int jh, int nz)
        {
            // Adding half a step in all three directions gives the centre of cell (ir, jh, nz)
            // rather than its lower corner.
            double dr = ir + 0.5;
            double dh = jh + 0.5;
            double dz = nz + 0.5;
            PunktKoordinaten(Punkt, dr, dh, dz);
        }

        /// <summary>
        /// Calcs Raster from GK 
        /// </summary>
        public void GkToRaster(Point3D PktRas, Point3D PktGk)
        {
            // Moves the origin to the bottom-left corner and rotates by the negative direction.
            // This exactly inverts the X and Y part of PunktKoordinaten. Z is copied unchanged,
            // not made relative to the origin.
            Point3D PktPunkt = new Point3D(PktGk.X - m_Pkt_ul.X, PktGk.Y - m_Pkt_ul.Y, PktGk.Z);
            PktRas.X = PktPunkt.X * m_dCosinus - PktPunkt.Y * m_dSinus;
            PktRas.Y = PktPunkt.X * m_dSinus + PktPunkt.Y * m_dCosinus;
            PktRas.Z = PktGk.Z;
        }

        /// <summary>
        /// Calcs Raster from GK 
        /// </summary>
        public Point3D GkToRaster(Point3D PktGk)
        {
            Point3D objRet = new Point3D();
            GkToRaster(objRet, PktGk);
            return objRet;
        }

        /// <summary>
        /// Calcs RastreIndex from GK 
        /// </summary>
        public void GkToRasterIndex(Point3D IdxRas, Point3D PktGk)
        {
            // Converting the origin itself gives X and Y of 0 and keeps its Z, so only the Z
            // subtraction below has any effect.
            Point3D PktUl = GkToRaster(m_Pkt_ul);
            Point3D PktRas = GkToRaster(PktGk);
            double dSH = m_dStepH * m_dCosEinf;
            IdxRas.X = (PktRas.X - PktUl.X) / m_dStepR;
            IdxRas.Y = (PktRas.Y - PktUl.Y) / dSH;
            // The Z index adds back the drop that the dip causes at this H position before
            // dividing by the Z step. Results are fractional indices, not cell numbers.
            IdxRas.Z = (PktRas.Z - PktUl.Z + IdxRas.Y * m_dStepH * m_dSinEinf) / m_dStepZ;
        }

        /// <summary>
        /// Calcs RastreIndex from GK 
        /// </summary>
        public Point3D GkToRasterIndex(Point3D PktGk)
        {
            Point3D objRet = new Point3D();
            GkToRasterIndex(objRet,PktGk);
            return objRet;
        }
        
	    /// <summary>
        /// Berechnet explizit die Indizes im Raster 
        /// besonders an den Rändern wird mit Rundungsfehlern gegengesteuert
        /// </summary>
        public void GkToRasterIndex(ref int nIndX, ref int nIndY, ref int nIndZ, Point3D PktGk)
	    {
            Point3D PktUl = GkToRaster(m_Pkt_ul);
            Point3D PktRas = GkToRaster(PktGk);
            double dSH = m_dStepH * m_dCosEinf;
            double dYh = (PktRas.Y - PktUl.Y) / dSH;
            // Each offset is nudged by one ten-thousandth of a step before truncation, so a point
            // that falls a hair short of a cell boundary through rounding is counted in the next
            // cell. The int cast truncates toward zero, so a point just outside the lower edge
            // also yields index 0.
            nIndX = (int)( (PktRas.X - PktUl.X + m_dStepR * 0.0001)/ m_dStepR);
            nIndY = (int)( (PktRas.Y - PktUl.Y + m_dStepH * 0.0001) / dSH);
            nIndZ = (int)( (PktRas.Z - PktUl.Z + dYh * m_dStepH * m_dSinEinf + m_dStepZ * 0.0001) / m_dStepZ);
        }

	    /// <summary>
	    /// Ermittelt aus DachlageWinkel Richtung, Einfallen, sowie 
        /// Einfallen und Anzahl der Einheiten des Rasters
        /// </summary>
	    public void ElementeErmitteln(bool bDoAnzZ)
        {
	        double dbDelta1 = 0;         // Differenz

            // Recomputes every cache from the stored angles, which matters after GetRichtung,
            // because that method sets the direction without touching the sine and cosine.
            m_dSinus = Math.Sin(CLgtcTG.RADIANSG(m_dRichtung));
            m_dCosinus = Math.Cos(CLgtcTG.RADIANSG(m_dRichtung));
            m_dSinEinf = Math.Sin(CLgtcTG.RADIANSG(m_dEinfallen));
            m_dCosEinf = Math.Cos(CLgtcTG.RADIANSG(m_dEinfallen));

            Point3D PktUl = GkToRaster(m_Pkt_ul);
            Point3D PktOr = GkToRaster(m_Pkt_or);
            // Sorting the two converted corners makes the extents positive whichever corner was
            // given as bottom-left.
            if (PktUl.X > PktOr.X)
            {
                double dTemp = PktUl.X;
                PktUl.X = PktOr.X;
                PktOr.X = dTemp;
            }
            if (PktUl.Y > PktOr.Y)
            { 
                double dTemp = PktUl.Y;
                PktUl.Y = PktOr.Y;
                PktOr.Y = dTemp;
            }
		    dbDelta1 = Math.Abs(PktUl.X - PktOr.X);
		    // Counts are rounded halves away from zero. For example, an extent of 110 with step 25
		    // gives 4.4, so 4 cells, and 112.5 gives 4.5, so 5 cells.
		    m_lAnzR = (int) Math.Round(dbDelta1 / m_dStepR, 0, MidpointRounding.AwayFromZero);
		    
            dbDelta1 = Math.Abs(PktUl.Y - PktOr.Y);
		    // The Y extent lies in the horizontal plane, so it is divided by the horizontal length
		    // of a dipped H step.
		    m_lAnzH = (int) Math.Round(dbDelta1 / (m_dStepH * m_dCosEinf), 0, MidpointRounding.AwayFromZero);

		    if (bDoAnzZ)
            {
                // The Z count measures from the lattice corner at the far R and H position, at Z
                // index 0, to the given top-right Z, and is kept at least 1.
                Point3D PktTemp = PunktKoordinaten(this.m_lAnzR, this.m_lAnzH, 0);
                dbDelta1 = Math.Abs(PktTemp.Z - PktOr.Z);
			    m_lAnzZ = (int) Math.Round(dbDelta1 / m_dStepZ, 0, MidpointRounding.AwayFromZero);
                if (m_lAnzZ == 0) m_lAnzZ = 1;
		    }
            // The top-right point is overwritten with the lattice corner for the rounded counts,
            // so the grid span becomes an exact multiple of the steps.
            PunktKoordinaten(m_Pkt_or, m_lAnzR, m_lAnzH, m_lAnzZ);
	    }

        public void DefinePointTopRight()
        {
            // Places the top-right point on the lattice from the current counts, without
            // recomputing the counts.
            PunktKoordinaten(m_Pkt_or, m_lAnzR, m_lAnzH, m_lAnzZ);
        }

        public void GetRichtung(Point3D PktFrom, Point3D PktTo)
        {
            double dbDelta1 = PktTo.X - PktFrom.X;
            double dbDelta2 = PktTo.Y - PktFrom.Y;
            // Sets the direction field directly, bypassing the Rotation setter, so the YReversed
            // check does not apply and the sine and cosine caches keep their old values until
            // ElementeErmitteln runs.
            this.m_dRichtung = aldenorGeo.Richtungswinkel(dbDelta1, dbDelta2);
        }

        public void VerdichtenStep(double dStepR, double dStepH, double dStepZ)
        {
            this.m_dStepR = dStepR;
            this.m_dStepH = dStepH;
            this.m_dStepZ = dStepZ;
            // The counts, including Z, are recomputed from the corners for the new steps, and the
            // top-right corner is re-snapped. m_daData keeps its old dimensions until InitData or
            // ClearData is called.
            ElementeErmitteln(true);
        }

        public void DataToMidVal()
        { 
            for (int i = 0; i < this.Count_RX; i++)
            {
                for (int j = 0; j < this.Count_HY; j++)
                {
                    for (int k = 0; k < this.Count_Z; k++)
                    {
                        // Turns accumulated sums into averages for cells holding more than one
                        // contribution. For example, a value of 12 from 3 entries becomes 4. Cells
                        // with 0 or 1 entries are left as they are. This needs an array with a
                        // non-null item in every cell inside the counts, as InitData provides, and
                        // running it twice divides again.
                        if (m_daData[i, j, k].m_nCountData > 1)
                            m_daData[i, j, k].m_dWert /= m_daData[i, j, k].m_nCountData;
                    }
                }
            }
        }
    }

    // Punktklasse aldenor Cut
    public class aldenorPointCut3D
    {
        public string m_csPunktnr;
        public Point3D m_clPoint;
        public double m_dZinterpoliert;
        public bool m_bOrgPkt;

        public aldenorPointCut3D()
        {
            m_csPunktnr = "";
            m_clPoint = new Point3D();
            m_dZinterpoliert = 0.0;
            m_bOrgPkt = false;
        }

        public aldenorPointCut3D(Point3D clPoint)
        {
            m_csPunktnr = "";
            // The given point is copied, so later changes to the caller's Point3D do not reach
            // this cut point.
            m_clPoint = new Point3D(clPoint);
            m_dZinterpoliert = 0.0;
            m_bOrgPkt = false;
        }

        public aldenorPointCut3D(Point3D clPoint, bool bOrg)
        {
            m_csPunktnr = "";
            m_clPoint = new Point3D(clPoint);
            m_dZinterpoliert = 0.0;
            m_bOrgPkt = bOrg;
        }

        public aldenorPointCut3D(Point3D clPoint,double dZinterpoliert, bool bOrg)
        {
            m_csPunktnr = "";
            m_clPoint = new Point3D(clPoint);
            m_dZinterpoliert = dZinterpoliert;
            m_bOrgPkt = bOrg;
        }

        public aldenorPointCut3D Clone()
        {
            aldenorPointCut3D clNew = new aldenorPointCut3D();

            clNew.m_csPunktnr = m_csPunktnr;
            // The point is copied into a new object, making the clone independent of this
            // instance's coordinates.
            clNew.m_clPoint = new Point3D(m_clPoint);
            clNew.m_dZinterpoliert = m_dZinterpoliert;
            clNew.m_bOrgPkt = m_bOrgPkt;

            return clNew;
        }
    }
}
