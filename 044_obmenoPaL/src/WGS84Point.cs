/*
 * Holds one coordinate triple L, B, H as doubles, with all three starting at zero. Only the H
 * setter changes its input, and every constructor and Clone pass values through the setters, so a
 * stored H never has more than three decimals.
 */
using System;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Serialize;
using VectorDraw.Professional.Constants;
using VectorDraw.Render;
using aldenor.GEO.aldenorTools;

namespace obmeno.PaL
{
    /// <summary>
    /// Klasse obmeno.PaL.WGS84Point
    /// </summary>
    /// <remarks>
    /// Klasse obmeno.PaL.WGS84Point
    /// </remarks>
    [Serializable]
    public class WGS84Point
    {
        private double m_L = 0;
        public double L
        {
            get { return m_L; }
            set { m_L = value; }
        }

        private double m_B = 0;
        public double B
        {
            get { return m_B; }
            set { m_B = value; }
        }

        private double m_H = 0;
        public double H
        {
            get { return m_H; }
            // Only H is rounded: Math.Round to three decimals turns 412.34567 into 412.346, while
            // L and B keep full precision.
            set { m_H = Math.Round(value, 3); }
        }

        public WGS84Point():this(0, 0, 0)
        {
        }

        /// <summary>
        /// Copies through the three-value constructor, so a null Pkt throws NullReferenceException.
        /// </summary>
        public WGS84Point(WGS84Point Pkt)
            : this(Pkt.L, Pkt.B, Pkt.H)
        {
        }

        public WGS84Point(double dL, double dB, double dH)
        {
            this.L = dL;
            this.B = dB;
            this.H = dH;
        }

        /// <summary>
        /// Gives the same result as the copy constructor; H is already rounded, so passing it
        /// through the setter again leaves it unchanged.
        /// </summary>
        public WGS84Point Clone()
        {
            WGS84Point clOutput = new WGS84Point();
            clOutput.L = this.L;
            clOutput.B = this.B;
            clOutput.H = this.H;
            return clOutput;
        }
    }
}
