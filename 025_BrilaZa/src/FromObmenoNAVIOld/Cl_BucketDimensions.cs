/*
 * Holds the geometry of an excavator bucket as plain mutable values: a tilting flag, attachment
 * flags, a width, named lengths between points and a few angles. The public properties read and
 * write the internal fields directly. Only WithQuickHitch and WithTiltrotator have side effects,
 * and those only switch related flags on. Four properties carry XmlIgnore and several fields have
 * no property, so an XmlSerializer round trip keeps only part of the state, while Clone and CopyTo
 * carry every field.
 */
using System;
using System.Collections.Generic;
using VectorDraw.Geometry;
using System.Xml.Serialization;
using obmeno.Geo.Machines.Excavator;

namespace FromObmenoNAVIOld
{
    public class Cl_BucketDimensions
    {
        #region internal Fields

        internal bool m_bIsTilting = false;

        /// <summary>
        /// Becomes true as a side effect of setting WithQuickHitch or WithTiltrotator to true;
        /// setting those to false never clears it.
        /// </summary>
        internal bool m_bDistinctSensorX = false;
        internal bool m_bWithQuickHitch = false;
        internal bool m_bWithTiltrotator = false;

        /// <summary>
        /// Defaults to 1.0, unlike every length and angle, which default to 0.
        /// </summary>
        internal double m_dBreite = 1.0;

        /// <summary>
        /// Lengths named after pairs of points; nothing here checks their sign or range, so a new
        /// instance reports 0 for each.
        /// </summary>
        internal double m_dLength_GH = 0;
        internal double m_dLength_GI = 0;
        internal double m_dLength_GJ = 0;
        internal double m_dLength_GF = 0;

        internal double m_dLength_BJ = 0;
        internal double m_dLength_G2J = 0;
        internal double m_dLength_KJ = 0;
        internal double m_dLength_IJ = 0;
        internal double m_dDist_GG2 = 0;

        /// <summary>
        /// The GvertJ angle is kept both in degrees and in radians, but nothing here converts one
        /// into the other, so code that sets one has to set the other itself.
        /// </summary>
        internal double m_dWinkel_HGJ_Delta_Degree = 0.0;
        internal double m_dWinkel_GvertJ_Degree = 0.0;
        internal double m_dWinkel_GvertJ_Rad = 0.0;

        /// <summary>
        /// Has no public property, so XmlSerializer does not write it; it is carried only by CopyTo
        /// and Clone.
        /// </summary>
        internal int m_nVersion = 0;
        #endregion

        #region Konstruktor / Destruktor

        /// <summary>
        /// Reassigns the same values as the field initializers, so a new instance always starts
        /// with every flag false, Width 1.0 and every length and angle 0.
        /// </summary>
        public Cl_BucketDimensions()
        {
            m_bIsTilting = false;
            m_bWithQuickHitch = false;
            m_bWithTiltrotator = false;
            m_bDistinctSensorX = false;

            m_dBreite = 1.0;

            m_dLength_GH = 0.0;
            m_dLength_GI = 0.0;
            m_dLength_GJ = 0.0;
            m_dLength_GF = 0.0;
            m_dLength_BJ = 0.0;
            m_dLength_KJ = 0.0;
            m_dLength_IJ = 0.0;
            m_dLength_G2J = 0.0;
            m_dDist_GG2 = 0.0;

            m_dWinkel_HGJ_Delta_Degree = 0.0;
            m_dWinkel_GvertJ_Degree = 0.0;
            m_dWinkel_GvertJ_Rad = 0.0;
        }
        #endregion

        #region Eigenschaften
        public bool IsTilting
        {
            get
            {
                return m_bIsTilting;
            }
            set
            {
                m_bIsTilting = value;
            }
        }

        public bool WithQuickHitch
        {
            get
            {
                return m_bWithQuickHitch;
            }
            set
            {
                m_bWithQuickHitch = value;
                // Turning the hitch on forces DistinctSensorX true; turning it off leaves
                // DistinctSensorX as it was.
                if (m_bWithQuickHitch == true)
                    DistinctSensorX = true;
            }
        }

        public bool WithTiltrotator
        {
            get
            {
                return m_bWithTiltrotator;
            }
            set
            {
                m_bWithTiltrotator = value;
                // A tiltrotator implies the quick hitch, but the hitch field is written directly
                // and bypasses the WithQuickHitch setter, which is why DistinctSensorX is set here
                // as well; setting false clears neither flag.
                if (m_bWithTiltrotator == true)
                {
                    DistinctSensorX = true;
                    m_bWithQuickHitch = true;
                }
            }
        }

        public bool DistinctSensorX
        {
            get
            {
                return m_bDistinctSensorX;
            }
            set
            {
                m_bDistinctSensorX = value;
            }

        }

        public double Width
        {
            get
            {
                return m_dBreite;
            }
            set
            {
                m_dBreite = value;
            }
        }

        public double Length_GH
        {
            get
            {
                return m_dLength_GH;
            }
            set
            {
                m_dLength_GH = value;
            }
        }

        public double Length_GI
        {
            get
            {
                return m_dLength_GI;
            }
            set
            {
                m_dLength_GI = value;
            }
        }

        public double Length_GJ
        {
            get
            {
                return m_dLength_GJ;
            }
            set
            {
                m_dLength_GJ = value;
            }
        }

        public double Length_GF
        {
            get
            {
                return m_dLength_GF;
            }
            set
            {
                m_dLength_GF = value;
            }
        }

        public double Length_BJ
        {
            get
            {
                return m_dLength_BJ;
            }
            set
            {
                m_dLength_BJ = value;
            }
        }

        public double Length_KJ
        {
            get
            {
                return m_dLength_KJ;
            }
            set
            {
                m_dLength_KJ = value;
            }
        }

        /// <summary>
        /// XmlIgnore keeps this and the next three properties out of XML serialization, so after
        /// deserializing they stay at 0 from the constructor unless code sets them again.
        /// </summary>
        [XmlIgnore()]
        public double Length_IJ
        {
            get
            {
                return m_dLength_IJ;
            }
            set
            {
                m_dLength_IJ = value;
            }
        }


        [XmlIgnore()]
        public double Length_G2J
        {
            get
            {
                return m_dLength_G2J;
            }
            set
            {
                m_dLength_G2J = value;
            }
        }

        [XmlIgnore()]
        public double Distance_GG2
        {
            get
            {
                return m_dDist_GG2;
            }
            set
            {
                m_dDist_GG2 = value;
            }
        }

        [XmlIgnore()]
        public double Angle_HGJ_Delta
        {
            get
            {
                return m_dWinkel_HGJ_Delta_Degree;
            }
            set
            {
                m_dWinkel_HGJ_Delta_Degree = value;
            }
        }
        #endregion

        #region Methoden
        /// <summary>
        /// Every field is a value type, so the clone shares no state with the source.
        /// </summary>
        public Cl_BucketDimensions Clone()
        {
            Cl_BucketDimensions clTarget = new Cl_BucketDimensions();
            this.CopyTo(clTarget);

            return clTarget;
        }

        /// <summary>
        /// Overwrites every field of the target, including m_nVersion and the GvertJ angles that
        /// have no public property; the target must not be null.
        /// </summary>
        public void CopyTo(Cl_BucketDimensions clTargetDim)
        {
            clTargetDim.m_nVersion = m_nVersion;
            clTargetDim.m_bIsTilting = m_bIsTilting;
            clTargetDim.m_bWithQuickHitch = m_bWithQuickHitch;
            clTargetDim.m_bWithTiltrotator = m_bWithTiltrotator;
            clTargetDim.m_bDistinctSensorX = m_bDistinctSensorX;

            clTargetDim.m_dBreite = m_dBreite;

            clTargetDim.m_dLength_GH = m_dLength_GH;
            clTargetDim.m_dLength_GI = m_dLength_GI;
            clTargetDim.m_dLength_GJ = m_dLength_GJ;
            clTargetDim.m_dLength_GF = m_dLength_GF;

            clTargetDim.m_dLength_BJ = m_dLength_BJ;
            clTargetDim.m_dLength_KJ = m_dLength_KJ;
            clTargetDim.m_dLength_IJ = m_dLength_IJ;
            clTargetDim.m_dLength_G2J = m_dLength_G2J;
            clTargetDim.m_dDist_GG2 = m_dDist_GG2;

            clTargetDim.m_dWinkel_HGJ_Delta_Degree = m_dWinkel_HGJ_Delta_Degree;
            clTargetDim.m_dWinkel_GvertJ_Degree = m_dWinkel_GvertJ_Degree;
            clTargetDim.m_dWinkel_GvertJ_Rad = m_dWinkel_GvertJ_Rad;
        }
        #endregion
    }

}
