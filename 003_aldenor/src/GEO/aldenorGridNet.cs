using System;
using System.Windows.Forms;
using System.Drawing;
namespace aldenor.GEO
{
    /// <summary>
    /// Tabellarische Darstellung zu aldenorGridZ
    /// </summary>
    public class aldenorGridNet_ZItem
    {
        internal double m_dWert;
        internal bool m_bDefined; // Gebietswert?
        internal int m_nFarbe;
        public aldenorGridNet_ZItem()
        {
            Clear();
        }

        public void Clear()
        {
            m_dWert = 0;
            m_bDefined = false;
            m_nFarbe = 7;
        }
        /// <summary>
        /// Initialisierung mit 'dValue'
        /// </summary>
        public void Clear(double dValue)
        {
            m_dWert = dValue;
            // A value given here is not marked as defined.
            m_bDefined = false;
            m_nFarbe = 7;
        }
        public double Value
        {
            get { return m_dWert; }
            set { m_dWert = value; }
        }
        public bool Defined
        {
            get { return m_bDefined; }
            set { m_bDefined = value; }
        }
        public int Color
        {
            get { return m_nFarbe; }
            set { m_nFarbe = value; }
        }
    }
    /// <summary>
    /// Rasterdatenbank im Koordinatensystem Hoch-Rechts
    /// Nach unten begrenzt durch:
    ///        Null-Wert nNullWert, zusätzlich als Z-Daten-Erweiterung
    ///        OPTIONAL: je 2 Werte für jeden Punkt
    /// </summary>
    public class aldenorGridNet
    {
        // Werte in Richtung des Arbeitssystems (Links - Unten)
        internal Point3D m_Pkt_ul;	// Punkt (UL)
        internal Point3D m_Pkt_or;	// Punkt (OR)
        internal double m_dStepR;
        internal double m_dStepH;
        internal int m_lAnzR;		// Anzahl El. (R-Richtung)
        internal int m_lAnzH;		// Anzahl El. (H-Richtung)
        internal double m_dRichtung;  // Richtung R-Ras.
        internal double m_dSinus;
        internal double m_dCosinus;
        internal double m_dNullWert;
        internal double m_dFaktorZ;
        internal double m_dOffsetZ;
        internal bool m_bYReversed; // Y-Werte spiegeln!
        // Für den Fall, das "Z" im Raster enthalten ist
        internal bool m_bWith_Z_Extension;
        internal aldenorGridNet_ZItem[][] m_vdZ;

        public aldenorGridNet()
        {
            m_Pkt_ul = new Point3D();
            m_Pkt_or = new Point3D(100, 100, 0);
            m_dStepR = 25;
            m_dStepH = 25;
            m_lAnzR = 4;
            m_lAnzH = 4;

            m_dRichtung = 0;
            m_dSinus = 0;
            // Sine 0 and cosine 1 match rotation 0; set these caches together with m_dRichtung
            // whenever it is written directly.
            m_dCosinus = 1;
            m_dNullWert = 0;
            m_dFaktorZ = 1;
            m_dOffsetZ = 0;
            m_bYReversed = false;
            m_bWith_Z_Extension = false;
            m_vdZ = null;
        }
        public Point3D Point_BottomLeft
        {
            // Returns the live point, so changes made through it move the grid directly.
            get { return m_Pkt_ul; }
            set { m_Pkt_ul = value; }
        }
        public Point3D Point_TopRight
        {
            get { return m_Pkt_or; }
            set { m_Pkt_or = value; }
        }
        public double Step_RX
        {
            get { return m_dStepR; }
            set { m_dStepR = value; }
        }
        public double Step_HY
        {
            get { return m_dStepH; }
            set { m_dStepH = value; }
        }
        public int Count_RX
        {
            get { return m_lAnzR; }
            set { m_lAnzR = value; }
        }
        public int Count_HY
        {
            get { return m_lAnzH; }
            set { m_lAnzH = value; }
        }
        public double NullValue
        {
            get { return m_dNullWert; }
            set { m_dNullWert = value; }
        }
        public double ScaleZ
        {
            get { return m_dFaktorZ; }
            set { m_dFaktorZ = value; }
        }
        public double OffsetZ
        {
            get { return m_dOffsetZ; }
            set { m_dOffsetZ = value; }
        }
        public bool YReversed
        {
            get { return m_bYReversed; }
            set
            {
                m_bYReversed = value;
                // Setting the flag first makes the Rotation setter take its reversed branch.
                // Clearing the flag again does not restore the earlier rotation.
                if (m_bYReversed) { Rotation = 0; }
            }
        }
        public double Rotation
        {
            get { return m_dRichtung; }
            set
            {
                // While YReversed is set, any value is replaced by 0. The sine and cosine caches
                // are refreshed here on every assignment.
                if (m_bYReversed) m_dRichtung = 0; else m_dRichtung = value;
                m_dSinus = Math.Sin(TG.CLgtcTG.RADIANSG(m_dRichtung));
                m_dCosinus = Math.Cos(TG.CLgtcTG.RADIANSG(m_dRichtung));
            }
        }
        /// <summary>
        /// Math. Richtung im Rasterkoordinatensystem als Wert im Bogenmaß zurück geben.
        /// Achtung: Y-Achse in Rasterrichtung in positiver Drehrichtung gesehen ist positiv, was dem
        /// Hochwert entsprechen würde.
        /// </summary>
        public double RadMathRotation
        {
            get
            {
                // Zurück rechnen: 
                double dRwBog = (100 - m_dRichtung);
                // Directions are in gon (full circle 400). Example: 150 gives −50, then 350; 0
                // gives 100. A single +400 only suffices for directions up to 500.
                if (dRwBog < 0) dRwBog += 400;
                return TG.CLgtcTG.RADIANSG(dRwBog);
            }
        }
        /// <summary>
        /// Math. Richtung im Raster um 100 gon gedreht (Y-Achse positiv nach oben)
        /// </summary>
        public double RadMathRotation100
        {
            get
            {
                // Zurück rechnen: 
                double dRwBog = (100 - (m_dRichtung + 100));
                // This simplifies to minus the direction, wrapped: 50 gives 350, and 0 gives 0.
                if (dRwBog < 0) dRwBog += 400;
                return TG.CLgtcTG.RADIANSG(dRwBog);
            }
        }

        public bool With_Z_Extension
        {
            get { return m_bWith_Z_Extension; }
            set { m_bWith_Z_Extension = value; }
        }
        public aldenorGridNet_ZItem[][] ValueZ
        {
            get { return m_vdZ; }
            set { m_vdZ = value; }
        }
        internal virtual void Initialize()
        {
            m_Pkt_ul = new Point3D();
            m_Pkt_or = new Point3D(100, 100, 0);
            m_dStepR = 25;
            m_dStepH = 25;
            m_lAnzR = 4;
            // Defaults are 4 × 4 cells of 25, spanning exactly from (0,0) to (100,100).
            m_lAnzH = 4;

            m_dRichtung = 0;
            m_dSinus = 0;
            m_dCosinus = 1;
            m_dNullWert = 0;
            m_dFaktorZ = 1;
            m_dOffsetZ = 0;
            m_bYReversed = false;
            m_bWith_Z_Extension = false;
            m_vdZ = null;
        }
        /// <summary>
        /// Klonen
        /// </summary>
        /// <returns>Tiefe(!) Kopie</returns>
        public aldenorGridNet Clone()
        {
            aldenorGridNet aldenorCopy = new aldenorGridNet();
            aldenorCopy.m_Pkt_ul = new Point3D(m_Pkt_ul);
            aldenorCopy.m_Pkt_or = new Point3D(m_Pkt_or);
            aldenorCopy.m_dStepR = m_dStepR;
            aldenorCopy.m_dStepH = m_dStepH;
            aldenorCopy.m_lAnzR = m_lAnzR;
            aldenorCopy.m_lAnzH = m_lAnzH;

            aldenorCopy.m_dRichtung = m_dRichtung;
            // The cached sine and cosine are copied as they are, so the copy needs no
            // ElementeErmitteln call.
            aldenorCopy.m_dSinus = m_dSinus;
            aldenorCopy.m_dCosinus = m_dCosinus;
            aldenorCopy.m_dNullWert = m_dNullWert;
            aldenorCopy.m_dFaktorZ = m_dFaktorZ;
            aldenorCopy.m_dOffsetZ = m_dOffsetZ;
            aldenorCopy.m_bYReversed = m_bYReversed;
            aldenorCopy.m_bWith_Z_Extension = m_bWith_Z_Extension;
            if (m_bWith_Z_Extension)
            {
                aldenorCopy.m_vdZ = new aldenorGridNet_ZItem[Count_RX][];
                for (int i = 0; i < Count_RX; i++)
                {
                    aldenorCopy.m_vdZ[i] = (aldenorGridNet_ZItem[])m_vdZ[i].Clone();
                    for (int j = 0; j < aldenorCopy.m_vdZ[i].Length; j++)
                    {
                        aldenorGridNet_ZItem clItem = m_vdZ[i][j];
                        if (clItem == null) continue;
                        aldenorCopy.m_vdZ[i][j] = new aldenorGridNet_ZItem();
                        aldenorCopy.m_vdZ[i][j].m_dWert = clItem.m_dWert;
                        aldenorCopy.m_vdZ[i][j].m_bDefined = clItem.m_bDefined;
                        aldenorCopy.m_vdZ[i][j].m_nFarbe = clItem.m_nFarbe;
                    }
                }
            }
            return aldenorCopy;
        }
        public virtual void Clear()
        {
            Initialize();
        }
        /// <summary>
        /// Speicher für Z-Erweiterungen anlegen
        /// </summary>
        /// <returns></returns>
        public bool Init_ValueZ()
        {
            if (m_vdZ != null)
            {
                // A kept array is reset through Clear_ValueZ below; otherwise a new one is filled
                // with fresh items.
                if (m_vdZ.GetUpperBound(0) < Count_RX) m_vdZ = null;
            }
            if (m_vdZ == null)
            {
                m_vdZ = new aldenorGridNet_ZItem[Count_RX][];
                if (m_vdZ == null)
                {
                    m_bWith_Z_Extension = false;
                    return false;
                }
                //
                for (int i = 0; i < Count_RX; i++)
                {
                    if ((m_vdZ[i] == null) || (m_vdZ[i].GetLength(0) < Count_HY))
                        m_vdZ[i] = new aldenorGridNet_ZItem[Count_HY];
                    for (int j = 0; j < Count_HY; j++)
                    {
                        m_vdZ[i][j] = new aldenorGridNet_ZItem();
                        if (m_vdZ[i][j] == null)
                        {
                            m_vdZ = null;
                            m_bWith_Z_Extension = false;
                            return false;
                        }
                    }
                }
            }
            else Clear_ValueZ();
            m_bWith_Z_Extension = true;
            return true;
        }

        /// <summary>
        /// Speicher für Z-Erweiterungen löschen (auf Null stellen)
        /// </summary>
        /// <returns></returns>
        public void Clear_ValueZ()
        {
            // Arrays at least as large as the grid are reused, and shorter ones are replaced.
            // Items beyond Count_RX or Count_HY keep their old contents.
            if ((m_vdZ == null) || (m_vdZ.GetLength(0) < Count_RX))
                m_vdZ = new aldenorGridNet_ZItem[Count_RX][];
            for (int i = 0; i < Count_RX; i++)
            {
                if ((m_vdZ[i] == null) || (m_vdZ[i].GetLength(0) < Count_HY))
                    m_vdZ[i] = new aldenorGridNet_ZItem[Count_HY];
                for (int j = 0; j < Count_HY; j++)
                {
                    if (m_vdZ[i][j] == null) m_vdZ[i][j] = new aldenorGridNet_ZItem();
                    // Each item goes back to value 0, not defined, colour 7.
                    m_vdZ[i][j].Clear();
                }
            }
        }
        /// <summary>
        /// Speicher für Z-Erweiterungen mit Wert 'dValue' initialisieren
        /// </summary>
        /// <returns></returns>
        public void Clear_ValueZ(double dValue)
        {
            if ((m_vdZ == null) || (m_vdZ.GetLength(0) < Count_RX))
                m_vdZ = new aldenorGridNet_ZItem[Count_RX][];
            for (int i = 0; i < Count_RX; i++)
            {
                if ((m_vdZ[i] == null) || (m_vdZ[i].GetLength(0) < Count_HY))
                    m_vdZ[i] = new aldenorGridNet_ZItem[Count_HY];
                for (int j = 0; j < Count_HY; j++)
                {
                    if (m_vdZ[i][j] == null) m_vdZ[i][j] = new aldenorGridNet_ZItem();
                    // Fills every value with dValue but still marks it as not defined.
                    m_vdZ[i][j].Clear(dValue);
                }
            }
        }
        /// <summary>
        /// Setzt den unteren linken (UL) Punkt
        /// </summary>
        public void Set_PointUL(double dX, double dY, double dZ)
        {
            m_Pkt_ul.X = dX;
            m_Pkt_ul.Y = dY;
            m_Pkt_ul.Z = dZ;
        }
        /// <summary>
        /// Kopiert den Punkt in den unteren UL-Punkt
        /// </summary>
        /// <param name="clPointUL"></param>
        public void Set_PointUL(Point3D clPointUL)
        {
            // Copies into the existing object, so anyone holding the reference from
            // Point_BottomLeft sees the change; the setter instead replaces the object.
            m_Pkt_ul.Set(clPointUL);
        }
        /// <summary>
        /// Setzt den oberen rechten (OR) Punkt
        /// </summary>
        public void Set_PointOR(double dX, double dY, double dZ)
        {
            m_Pkt_or.X = dX;
            m_Pkt_or.Y = dY;
            m_Pkt_or.Z = dZ;
        }
        /// <summary>
        /// Kopiert den Punkt in den oberen OR-Punkt
        /// </summary>
        /// <param name="clPointOR"></param>
        public void Set_PointOR(Point3D clPointOR)
        {
            m_Pkt_or.Set(clPointOR);
        }
        /// <summary>
        /// Prüfung auf Indexüberschreitung
        /// </summary>
        /// <param name="nIndR">Index Spalte</param>
        /// <param name="nIndH">Index Zeile</param>
        /// <returns>true/false</returns>
        public bool Contains(int nIndR, int nIndH)
        {
            // Tests cell indices with exclusive upper bounds. The far corner of the last cell is
            // node (Count_RX, Count_HY), which is where ElementeErmitteln places the top-right
            // point.
            return ((nIndR >= 0) &&
                   (nIndR < m_lAnzR) &&
                   (nIndH >= 0) &&
                   (nIndH < m_lAnzH));
        }

        /// <summary>
        /// Elemente berechnen
        /// </summary>
        public virtual void ElementeErmitteln()
        {
            // Rotation
            m_dSinus = Math.Sin(TG.CLgtcTG.RADIANSG(m_dRichtung));
            // The caches are recomputed from the stored angle, so a direction written straight to
            // m_dRichtung takes effect here.
            m_dCosinus = Math.Cos(TG.CLgtcTG.RADIANSG(m_dRichtung));
            // Punkt R/H in Rasterkoordinaten 
            double x1 = (m_Pkt_ul.X * m_dCosinus - m_Pkt_ul.Y * m_dSinus);
            double y1 = (m_Pkt_ul.X * m_dSinus + m_Pkt_ul.Y * m_dCosinus);
            double x2 = (m_Pkt_or.X * m_dCosinus - m_Pkt_or.Y * (m_dSinus));
            double y2 = (m_Pkt_or.X * m_dSinus + m_Pkt_or.Y * m_dCosinus);
            // gerundet abschneiden!!
            m_lAnzR = (int)(Math.Abs(x1 - x2) / m_dStepR);
            m_lAnzH = (int)(Math.Abs(y1 - y2) / m_dStepH);
            //
            double dWert = m_lAnzR * m_dStepR;
            double dZaehler = Math.Abs(x1 - x2);
            if (dZaehler > dWert) m_lAnzR++;

            dWert = m_lAnzH * m_dStepH;
            dZaehler = Math.Abs(y1 - y2);
            if (dZaehler > dWert) m_lAnzH++;
            //
            PunktKoordinaten(m_Pkt_or, m_lAnzR, m_lAnzH);
        }
        public void DefinePointTopRight()
        {
            // Moves the top-right point to node (Count_RX, Count_HY) using the cached rotation,
            // without changing counts or steps.
            PunktKoordinaten(m_Pkt_or, m_lAnzR, m_lAnzH);
        }
        public void GetRichtung(Point3D PktFrom, Point3D PktTo)
        {
            double dDy = PktTo.X - PktFrom.X;
            double dDx = PktTo.Y - PktFrom.Y;
            // In the geodetic convention the east difference goes into the y slot, so X feeds dDy.
            // Only the raw angle is stored: sine and cosine stay stale until ElementeErmitteln or
            // GetStep runs, and YReversed is not consulted.
            m_dRichtung = aldenorGeo.Richtungswinkel(dDy, dDx);
        }
        public void GetStep()
        {
            double x1, y1, x2, y2;
            double GSIN, GCOS;
            GSIN = Math.Sin(TG.CLgtcTG.RADIANSG(m_dRichtung));
            GCOS = Math.Cos(TG.CLgtcTG.RADIANSG(m_dRichtung));
            x1 = (m_Pkt_ul.X * GCOS - m_Pkt_ul.Y * GSIN);
            y1 = (m_Pkt_ul.X * GSIN + m_Pkt_ul.Y * GCOS);
            x2 = (m_Pkt_or.X * GCOS - m_Pkt_or.Y * GSIN);
            y2 = (m_Pkt_or.X * GSIN + m_Pkt_or.Y * GCOS);
            m_dSinus = GSIN;
            m_dCosinus = GCOS;
            //
            m_dStepR = Math.Abs(x1 - x2) / m_lAnzR;
            m_dStepH = Math.Abs(y1 - y2) / m_lAnzH;
        }
        public void VerdichtenStep(double dStepR, double dStepH)
        {
            m_dStepR = dStepR;
            m_dStepH = dStepH;
            // New steps change the counts and move the top-right point to the next whole multiple
            // of the steps.
            ElementeErmitteln();
        }
        /// <summary>
        /// Ermittelt die GK-Koordinaten eines Rasterpunktes mit den Indizes ir und jh
        /// Y-Werte spiegeln! (Eingang: GK Rechts-Hoch, Ausgang: GK Rechts-Tief!)
        /// </summary>
        /// <param name="Punkt">GK-Punkt zurück</param>
        /// <param name="ir">Index Rasterspalte</param>
        /// <param name="jh">Index Rasterzeile</param>
        public virtual void PunktKoordinaten(Point3D Punkt, int ir, int jh)
        {
            // Column steps run along (cos, −sin) and row steps along (sin, cos). Example with
            // bottom-left (1000,2000), steps of 25 and rotation 100 gon: index (2,0) gives
            // (1000,1950), and index (0,3) gives (1075,2000).
            Punkt.X = m_Pkt_ul.X + m_dStepR * ir * m_dCosinus + m_dStepH * jh * m_dSinus;
            Punkt.Y = m_Pkt_ul.Y - m_dStepR * ir * m_dSinus + m_dStepH * jh * m_dCosinus;
            // In this class every node takes the bottom-left height, and the method is virtual.
            Punkt.Z = m_Pkt_ul.Z;
        }

        /// <summary>
        /// Ermittelt die GK-Koordinaten eines Rasterpunktes mit den Indizes r und j
        /// </summary>
        /// <param name="ir">Index Rasterspalte</param>
        /// <param name="jh">Index Rasterzeile</param>
        /// <returns>GK-Punkt</returns>
        public virtual Point3D PunktKoordinaten(int ir, int jh)
        {
            Point3D clPkt = new Point3D();
            PunktKoordinaten(clPkt, ir, jh);
            return clPkt;
        }

        /// <summary>
        /// Ermittelt die GK-Koordinaten eines Rasterpunktes mit den Indizes (double) r und j
        /// </summary>
        /// <param name="dIndexR">Index Rasterspalte</param>
        /// <param name="dIndexH">Index Rasterzeile</param>
        public virtual void PunktKoordinaten(Point3D Punkt, double dIndexR, double dIndexH)
        {
            Punkt.X = m_Pkt_ul.X + m_dStepR * dIndexR * m_dCosinus + m_dStepH * dIndexH * m_dSinus;
            Punkt.Y = m_Pkt_ul.Y - m_dStepR * dIndexR * m_dSinus + m_dStepH * dIndexH * m_dCosinus;
            Punkt.Z = m_Pkt_ul.Z;
        }

        /// <summary>
        /// Ermittelt die GK-Koordinaten eines Rasterpunktes mit den Indizes (double) r und j
        /// </summary>
        /// <param name="dIndexR">Index Rasterspalte</param>
        /// <param name="dIndexH">Index Rasterzeile</param>
        /// <returns>GK-Punkt</returns>
        public virtual Point3D PunktKoordinaten(double dIndexR, double dIndexH)
        {
            Point3D clPkt = new Point3D();
            PunktKoordinaten(clPkt, dIndexR, dIndexH);
            return clPkt;
        }
        public virtual void MidPoint(Point3D Punkt, int ir, int jh)
        {
            // Punkt
            double gsr = (double)ir + 0.5;
            // Adding half a step gives the centre of the cell.
            double gsh = (double)jh + 0.5;
            PunktKoordinaten(Punkt, gsr, gsh);
        }

        /// <summary>
        /// Punkt vom GK - nach GK-Raster-Koordinaten konvertieren 
        /// Y-Werte NICHT spiegeln! (Eingang: GK Rechts-Hoch, Ausgang: GK Rechts-Hoch!)
        /// Achtung: Ausgansbasis ist das ursprüngl. GK-System
        /// </summary>
        /// <param name="PktRas">(Ausgang)</param>
        /// <param name="PktGk">(Eingang)</param>
        public virtual void GkToRaster(Point3D PktRas, Point3D PktGk)
        {
            // Rotation only, without the bottom-left offset or division by the steps; it is the
            // same rotation ElementeErmitteln uses to measure extents.
            PktRas.X = (PktGk.X * m_dCosinus - PktGk.Y * m_dSinus);
            PktRas.Y = (PktGk.X * m_dSinus + PktGk.Y * m_dCosinus);
            PktRas.Z = PktGk.Z;
        }
        public virtual Point3D GkToRaster(Point3D PktGk)
        {
            Point3D Pkt = new Point3D();
            GkToRaster(Pkt, PktGk);
            return Pkt;
        }

        /// <summary>
        /// Punkt vom GK-Rechts-Hoch in das zugehörige Raster-Indexsystem (Double) konvertieren
        /// Y-Werte spiegeln! (Eingang: GK Rechts-Hoch, Ausgang: GK Rechts-Tief!)
        /// </summary>
        /// <param name="IdxRas">Indexpunkt</param>
        /// <param name="PktGk">GK-Punkt</param>
        public virtual void GkToRasterIndex(Point3D IdxRas, Point3D PktGk)
        {
            //
            double dDifx = PktGk.X - m_Pkt_ul.X;
            double dDify = PktGk.Y - m_Pkt_ul.Y;
            // Exact inverse of PunktKoordinaten: (1075,2000) in the example there gives index
            // (0,3). The index point's Z is always 0.
            IdxRas.X = (dDifx * m_dCosinus - dDify * m_dSinus) / m_dStepR;
            IdxRas.Y = (dDifx * m_dSinus + dDify * m_dCosinus) / m_dStepH;
            IdxRas.Z = 0;
        }

        /// <summary>
        /// Punkt vom GK-Rechts-Hoch in das zugehörige Raster-Indexsystem (Double) konvertieren
        /// Y-Werte spiegeln! (Eingang: GK Rechts-Hoch, Ausgang: GK Rechts-Tief!)
        /// </summary>
        /// <param name="PktGk">GK-Punkt</param>
        /// <returns>Indexpunkt</returns>
        public virtual Point3D GkToRasterIndex(Point3D PktGk)
        {
            Point3D Pkt = new Point3D();
            GkToRasterIndex(Pkt, PktGk);
            return Pkt;
        }

        /// <summary>
        /// Punkt vom GK-Rechts-Hoch in das zugehörige Raster-Indexsystem konvertieren
        /// Y-Werte spiegeln! (Eingang: GK Rechts-Hoch, Ausgang: GK Rechts-Tief!)
        /// </summary>
        /// <param name="nIdxR">Index (R)</param>
        /// <param name="nIdxH">Index (H)</param>
        /// <param name="PktGk">GK-Punkt</param>
        public virtual void GkToRasterIndex(ref int nIdxR, ref int nIdxH, Point3D PktGk)
        {
            //
            double dDifx = PktGk.X - m_Pkt_ul.X;
            double dDify = PktGk.Y - m_Pkt_ul.Y;
            // Truncates toward zero, so points just left of or below the origin still give index
            // 0.
            nIdxR = (int)((dDifx * m_dCosinus - dDify * m_dSinus) / m_dStepR);
            nIdxH = (int)((dDifx * m_dSinus + dDify * m_dCosinus) / m_dStepH);
        }

        /// <summary>
        /// Interpoliert den Wert an der Position 'clPunkt'
        /// Y-Werte NICHT spiegeln! (Eingang: GK Rechts-Hoch, Ausgang: GK Rechts-Hoch!)
        /// </summary>
        /// <param name="clPunkt">Wertposition in dem Rasterkoordinatensystem</param>
        /// <returns>Interpolierter Wert an dieser Stelle</returns>
        public double Interpoliere(Point3D clPunkt)
        {
            int nIdxR = -1;
            int nIdxH = -1;
            double dWert = double.NaN;
            //
            GkToRasterIndex(ref nIdxR, ref nIdxH, clPunkt);
            // The int cast truncates toward zero, so fractional indices between -1 and 0 become 0.
            // Points up to one step beyond the left or bottom edge therefore pass Contains and are
            // interpolated in cell 0.
            if (!Contains(nIdxR, nIdxH))
                return dWert;
            //
            Point3D clP0 = PunktKoordinaten((int)nIdxR, (int)nIdxH);
            Point3D clP2 = PunktKoordinaten((int)nIdxR, (int)(nIdxH + 1));
            Point3D clP1 = PunktKoordinaten((int)(nIdxR + 1), (int)(nIdxH));
            Point3D clP3 = PunktKoordinaten((int)(nIdxR + 1), (int)(nIdxH + 1));
            // The cell is split along the diagonal from node (r, h+1) to node (r+1, h). The upper
            // triangle is tried first, and the lower one only if that gives NaN. Outside the grid
            // this overload returns NaN.
            dWert = clPunkt.InterpoliereDreieck(clP3, clP2, clP1);
            if (double.IsNaN(dWert))
                dWert = clPunkt.InterpoliereDreieck(clP0, clP2, clP1);
            return dWert;
        }

        /// <summary>
        /// Interpoliert den Wert an der Position 'clPunkt'
        /// Y-Werte NICHT spiegeln! (Eingang: GK Rechts-Hoch, Ausgang: GK Rechts-Hoch!)
        /// </summary>
        /// <param name="clPunkt">Wertposition in dem Rasterkoordinatensystem</param>
        /// <returns>Interpolierter Wert an dieser Stelle</returns>
        public double Interpoliere(Point3D clPunkt, double dNullValue)
        {
            int nIdxR = 0;
            int nIdxH = 0;
            double dWert = dNullValue;
            //
            GkToRasterIndex(ref nIdxR, ref nIdxH, clPunkt);
            if (!Contains(nIdxR, nIdxH))
                return dNullValue;
            //
            Point3D clP0 = PunktKoordinaten((int)nIdxR, (int)nIdxH);
            Point3D clP2 = PunktKoordinaten((int)nIdxR, (int)(nIdxH + 1));
            Point3D clP1 = PunktKoordinaten((int)(nIdxR + 1), (int)(nIdxH));
            Point3D clP3 = PunktKoordinaten((int)(nIdxR + 1), (int)(nIdxH + 1));
            dWert = clPunkt.InterpoliereDreieck(clP3, clP2, clP1);
            if (double.IsNaN(dWert))
                dWert = clPunkt.InterpoliereDreieck(clP0, clP2, clP1);
            // Unlike the overload without dNullValue, this one never returns NaN: both a point
            // outside the grid and a point with no triangle value give dNullValue.
            if (double.IsNaN(dWert)) dWert = dNullValue;
            return dWert;
        }
        /// <summary>
        /// Ist der Punkt UNTERhalb des Rasters?
        /// Wert des Rasters an der Stelle des Punktes kann abgefragt werden!
        /// Achtung: Raster und Punkt im GK-Hoch-System.
        /// </summary>
        /// <param name="clPkt"></param>
        /// <param name="dZ_Result"></param>
        /// <returns>true = Punkt liegt UNTERhalb</returns>
        public bool PunktUnterhalbVomRaster(Point3D clPkt, out double dZ_Result)
        {
            dZ_Result = double.NaN;
            //
            double dZ_Raster = Interpoliere(clPkt);
            if (double.IsNaN(dZ_Raster))
                return false;
            dZ_Result = dZ_Raster;
            // False also when the point is off the grid; dZ_Result then stays NaN, which tells the
            // two cases apart.
            return (clPkt.Z < dZ_Raster);
        }
        /// <summary>
        /// Ist der Punkt UNTERhalb des Rasters?
        /// Wert des Rasters an der Stelle des Punktes kann abgefragt werden!
        /// Achtung: Raster und Punkt im GK-Hoch-System.
        /// </summary>
        /// <param name="clPkt"></param>
        /// <param name="dZ_Result"></param>
        /// <returns>true = Punkt liegt UNTERhalb</returns>
        public bool PunktUnterhalbVomOderAufRaster(Point3D clPkt, out double dZ_Result)
        {
            dZ_Result = double.NaN;
            //
            double dZ_Raster = Interpoliere(clPkt);
            if (double.IsNaN(dZ_Raster))
                return false;
            dZ_Result = dZ_Raster;
            // Same as PunktUnterhalbVomRaster, except that a point exactly at the interpolated
            // height also counts.
            return (clPkt.Z <= dZ_Raster);
        }
        /// <summary>
        /// point1 und point2 müssen sich auf beiden Seiten des Objektes 'this befinden!
        /// Suche den Schnittpunkt mit dem Objekt ausgebend von (point1 - point2): 'point3'
        /// Falls 'bContinue' = true, wird der Schnittpunkt nur dann gesetzt, wenn die
        /// Entfernung von 'point1' zu 'point3' geringer als die des gefundenen Schlittpunkts
        /// dieser Funktion ist.
        /// Y-Werte spiegeln! (Eingang: GK Rechts-Hoch, Ausgang: GK Rechts-Tief!)
        /// </summary>
        /// <param name="point1"></param>
        /// <param name="point2"></param>
        /// <param name="point3"></param>
        /// <returns>true, falls ein Schlittpunkt gefunden wurde</returns>
        public bool IntLineGrid(Point3D point1, Point3D point2, Point3D point3, bool bContinue)
        {
            // Finds the intersection nearest to point1 (3D distance) among all triangle hits in
            // the search box. point3 is written only when a hit is accepted.
            bool bInit;
            double dDD;
            double dDDMIN = double.MaxValue;
            Point3D clP = new Point3D();
            // With bContinue the minimum starts at the distance to the hit already in point3, and
            // the method returns true even if nothing nearer is found. So pass true only when
            // point3 already holds a hit, as iGet_IntersectionPoint does with its first result.
            if (bContinue)
            {
                bInit = false;
                dDDMIN = point1.Distance3D(point3);
            }
            else
                bInit = true;

            int iMinR = -1, iMinH = -1;
            int iMaxR = -1, iMaxH = -1;

            int iMinR1 = -1, iMinH1 = -1;
            int iMinR2 = -1, iMinH2 = -1;


            // The search box is the index rectangle spanned by both end points, clamped so that
            // rr+1 and hh+1 stay inside the node range.
            GkToRasterIndex(ref iMinR1, ref iMinH1, point1);
            GkToRasterIndex(ref iMinR2, ref iMinH2, point2);

            // Welcher Punkt ganz links steht 
            // und welcher ganz oben:
            //

            iMinR = Math.Min(iMinR1, iMinR2);
            iMaxR = Math.Max(iMinR1, iMinR2);

            iMinH = Math.Min(iMinH1, iMinH2);
            iMaxH = Math.Max(iMinH1, iMinH2);

            iMinR = Math.Max(iMinR, 0);
            iMaxR = Math.Min(iMaxR, m_lAnzR - 1);
            iMinH = Math.Max(iMinH, 0);
            iMaxH = Math.Min(iMaxH, m_lAnzH - 1);

            Point3D P0;
            Point3D P1;
            Point3D P2;
            Point3D P3;
            Ebene EbeneU;
            Ebene EbeneO;
            bool bNotFound;

            for (int rr = iMinR; rr <= iMaxR; rr++)
            {
                for (int hh = iMinH; hh <= iMaxH; hh++)
                {
                    P0 = PunktKoordinaten(rr, hh);
                    P2 = PunktKoordinaten(rr, hh + 1);
                    P1 = PunktKoordinaten(rr + 1, hh);
                    P3 = PunktKoordinaten(rr + 1, hh + 1);

                    EbeneU = new Ebene(P0, P2, P1);
                    EbeneO = new Ebene(P3, P2, P1);
                    bNotFound = true;

                    if (EbeneU.CutLine(point1, point2, clP))
                    {
                        if (clP.PunktInDreieck(P0, P2, P1))
                        {
                            bNotFound = false;
                            dDD = point1.Distance3D(clP);
                            if (bInit)
                            {
                                point3.Set(clP);
                                dDDMIN = dDD;
                                bInit = false;
                            }
                            else
                            {
                                if (dDD < dDDMIN)
                                {
                                    point3.Set(clP);
                                    dDDMIN = dDD;
                                }
                            }
                        }
                    }
                    // The upper triangle is tested only when the lower one gave no hit inside
                    // itself. The two triangles share the diagonal P2–P1, so a crossing on that
                    // edge is counted once.
                    if (bNotFound)
                    {
                        if (EbeneO.CutLine(point1, point2, clP))
                        {
                            if (clP.PunktInDreieck(P3, P2, P1))
                            {
                                dDD = point1.Distance3D(clP);
                                if (bInit)
                                {
                                    point3.Set(clP);
                                    dDDMIN = dDD;
                                    bInit = false;
                                }
                                else
                                {
                                    if (dDD < dDDMIN)
                                    {
                                        point3.Set(clP);
                                        dDDMIN = dDD;
                                    }
                                }
                            }
                        }
                    }

                }
            }
            //
            if (bInit) return false;
            return true;
        }

        /// <summary>
        /// Intern: Punkt im oder unterhalb des Rasters? 
        /// Suche den Schnittpunkt mit dem Objekt ausgebend von 'clPoint1' gegen 'clPoint2' mit dem Winkel 'dWklRad' [Bogenmaß]
        /// zwischen der unteren Ebene (dWklRad > 0) und der Waagrechten.
        /// Y-Werte spiegeln! (Eingang: GK Rechts-Hoch, Ausgang: GK Rechts-Tief!)
        /// </summary>
        /// <param name="clPoint1"></param>
        /// <param name="clPoint2"></param>
        /// <param name="dWklRad">Winkel für die Suche der Schnittgeraden in Bogenmaß</param>
        /// <param name="clPoint3">Schnittpunkt</param>
        /// <returns>true, falls ein Schlittpunkt gefunden wurde</returns>
        private bool iGet_IntersectionPoint(Point3D clPoint1, Point3D clPoint2, double dWklRad, out Point3D clPoint3)
        {
            bool bResult = false;
            /* Shnittgeraden ermitteln. 
             * Kriterien: Entfernung x/y vom Raster: weit genug entfernt - z-Koord.: Höher als die 
             * höchste Rasterstelle
             */
            double dR = clPoint1.Richtungswinkel(clPoint2) / aldenorGeo.Rho;
            double dDist = (m_Pkt_or.X - m_Pkt_ul.X);
            double dDist2 = (m_Pkt_or.Y - m_Pkt_ul.Y);
            // After ElementeErmitteln or DefinePointTopRight the top-right Z equals the
            // bottom-left Z, so this term is then zero.
            double dDist3 = (m_Pkt_or.Z - m_Pkt_ul.Z);
            double dFakt;

            // Raster-Diagonale
            dFakt = Math.Sqrt(dDist * dDist + dDist2 * dDist2 + dDist3 * dDist3) * 5.0;
            Point3D clP = new Point3D();
            // berechnet wird das die gerade zwischen Punkt 1 und Punkt 2 von Punkt 1 ausgehend um den 
            // festgelegten Winkel nach oben gedreht wird. Der Aufhängungspunkt dieses Winkels ist aber nicht der Mittelpunkt
            // der Strecke, sondern ein Punkt , der sich dem normalen z-Wert des Rasters in Höhe circa des tiefsten Raster punkt
            // nähert, d.h. Punkt 1 und 2 müßten nicht unbedingt lückenlos in Höhe des Rasters befindlich sein
            //
            Point3D clPkt3;
            // East comes from the sine and north from the cosine of the direction angle, as in the
            // geodetic convention. clPoint2 only sets the horizontal direction here.
            clP.X = clPoint1.X + dFakt * Math.Sin(dR);
            clP.Y = clPoint1.Y + dFakt * Math.Cos(dR);
            clP.Z = clPoint1.Z + dFakt * Math.Tan(dWklRad);
            clPkt3 = new Point3D();
            bResult = IntLineGrid(clPoint1, clP, clPkt3, false);

            // The same horizontal end point is tried tilted down by the same angle. Passing
            // bResult keeps the first hit unless the second is nearer to clPoint1, so the sign of
            // the angle does not matter.
            clP.Z = clPoint1.Z - dFakt * Math.Tan(dWklRad);
            bResult = IntLineGrid(clPoint1, clP, clPkt3, bResult);
            // clPoint3 is always assigned a new point, even when no intersection was found.
            clPoint3 = clPkt3;
            return bResult;
        }

        /// <summary>
        /// Verwendet einen gegebenen Winkel dWkl [Grad] 
        /// zwischen der unteren Ebene und der Waagrechten.
        /// Suche den Schnittpunkt mit dem Objekt ausgebend von 'clPoint1' gegen 'clPoint2'
        /// </summary>
        /// <param name="clPoint1"></param>
        /// <param name="clPoint2"></param>
        /// <param name="dWkl">in Grad</param>
        /// <param name="clPoint3">Schnittpunkt</param>
        /// <returns></returns>
        public bool Get_IntersectionPoint(Point3D clPoint1, Point3D clPoint2, double dWkl, out Point3D clPoint3)
        {
            // dWkl is divided by aldenorGeo.Rho before use, while the other overload passes its
            // angle on unconverted.
            double dWklRad = dWkl / aldenorGeo.Rho;
            return iGet_IntersectionPoint(clPoint1, clPoint2, dWklRad, out clPoint3);
        }
        /// <summary>
        /// Berechnet den Winkel selbst und ruft iGet_IntersectionPoint
        /// auf.
        /// Suche den Schnittpunkt mit dem Objekt ausgebend von clPunkt1 gegen clPoint2
        /// </summary>
        /// <param name="clPoint1"></param>
        /// <param name="clPoint2"></param>
        /// <param name="clPoint3"></param>
        /// <returns></returns>
        public bool Get_IntersectionPoint(Point3D clPoint1, Point3D clPoint2, out Point3D clPoint3)
        {
            //
            double dWklRad =Math.Atan((clPoint2.Z - clPoint1.Z) / clPoint1.Distance2D(clPoint2));
            // Slope angle in radians, for example from (0,0,10) to (30,40,60): atan(50/50) = π/4.
            // Points with the same X and Y divide by zero: a height difference gives ±π/2, and
            // equal heights give NaN.
            return iGet_IntersectionPoint(clPoint1, clPoint2, dWklRad, out clPoint3);
        }
    }
    /// <summary>
    /// Tabellarische Darstellung zu aldenorGridData
    /// </summary>
    public class aldenorGridNet_DataItem
    {
        internal double m_dWert;
        internal int m_nCountData;
        internal bool m_bDefined; // Gebietswert?
        internal int m_nFarbe;
        internal int m_nFlag;
        public aldenorGridNet_DataItem()
        {
            Clear();
        }
        public void Clear()
        {
            m_dWert = 0;
            m_nCountData = 0;
            m_bDefined = false;
            m_nFarbe = 7;
            // After clearing, the flag is −1, the colour 7 and the value count 0.
            m_nFlag = -1;
        }

        /// <summary>
        /// Initialisiert den Datenwert mit 'dValue'
        /// </summary>
        public void Clear(double dValue)
        {
            m_dWert = dValue;
            // As with Clear(), the flag returns to −1 and the count to 0, so only the value
            // differs.
            m_nCountData = 0;
            m_bDefined = false;
            m_nFarbe = 7;
            m_nFlag = -1;
        }
        // Copy of the item for the grids' Clone methods.
        internal aldenorGridNet_DataItem Clone()
        { return (aldenorGridNet_DataItem)MemberwiseClone(); }
        public double Value
        {
            get { return m_dWert; }
            set { m_dWert = value; }
        }
        public int CountValues
        {
            get { return m_nCountData; }
            set { m_nCountData = value; }
        }
        public bool Defined
        {
            get { return m_bDefined; }
            set { m_bDefined = value; }
        }
        public int Color
        {
            get { return m_nFarbe; }
            set { m_nFarbe = value; }
        }
        public int Flag
        {
            get { return m_nFlag; }
            set { m_nFlag = value; }
        }
    }
}
