/*
 * Holds a polyline of aldenorPointAttr entries, each carrying its coordinates in m_clPoint,
 * together with a closed flag, and computes the signed XY area of those points. Reading Area first
 * runs CheckClosed, which can remove the last entry and set the flag.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using aldenor.TG;
using aldenor.GEO.aldenorTools;

namespace aldenor.GEO
{
    public class PolyLineAttr : List<aldenorPointAttr>
    {
        internal bool m_bClosed;             //Polyline geschlossen?

        public PolyLineAttr()
        {
            m_bClosed   = false;
        }
        public void Initialize()
        {
            Clear();
            m_bClosed = false;
        }

        public bool Closed
        {
            get
            {
                return m_bClosed;
            }
            set
            {
                m_bClosed = value;
            }
        }
        /// <summary>
        /// Same shoelace sum as PolyLine3D.Area: counter-clockwise order gives a positive value,
        /// and fewer than three entries give 0.
        /// </summary>
        public double Area
        {
            get
            {
                int i;
                double dArea = 0.0;

                CheckClosed();
                if (Count < 3) return dArea;

                //für jedes Teilstück Trapezfläche berechnen
                for (i = 0; i < Count; i++)
                {
                    int nPktIndex = (i >= Count - 1) ? 0 : i + 1;   //wenn letztes Element -> 1.Element
                    //Trapezflaeche aus Koordinaten berechnen
                    dArea += (this[i].m_clPoint.X - this[nPktIndex].m_clPoint.X) * (this[i].m_clPoint.Y + this[nPktIndex].m_clPoint.Y);
                }
                dArea *= 0.5;
                return dArea;
            }
        }
        /// <summary>
        /// Unlike PolyLine3D.CheckClosed, this compares X and Y for exact equality, needs only two
        /// entries and removes at most one trailing entry per call. A flag that is already true
        /// stays true.
        /// </summary>
        public bool CheckClosed()
        {
            if (Count < 2)
            {
                m_bClosed = false;
                return m_bClosed;
            }
            Point3D clStart = this[0].m_clPoint;
            Point3D clEnd   = this[Count - 1].m_clPoint;
            if(clStart.X == clEnd.X && clStart.Y == clEnd.Y)
            {
                RemoveAt(Count - 1);
                m_bClosed = true;
            }
            return m_bClosed;
        }
        public void Invers()
        {
            Reverse();
        }
    }
}
