using aldenor.GEO;

namespace FromObmenoNAVIOld
{
    /// <summary>
    /// Length set for one boom or stick section. Members are internal so CopyTo and the sensor code
    /// can reach the fields directly.
    /// </summary>
    public class Cl_BoomDimensions
    {
        #region member

        /// <summary>
        /// Länge der Ausleger-/Stiel-Achse
        /// </summary>
        internal double m_dLength;
        /// <summary>
        /// Länge der Ausleger-/Stiel-Länge nach Winkel-Kompenstation
        /// </summary>
        internal double m_dLength_DG;

        /// <summary>
        /// Länge der Ausleger-/Stiel-Länge mit Winkel-Kompenstation? unterschied?
        /// </summary>
        internal double m_dLength_DF;

        /// <summary>
        /// Ausleger-/Stiel-Länge Hub?
        /// </summary>
        internal double m_dLength_FH;

        /// <summary>
        /// Winkel nach Winkelkompenstation
        /// </summary>
        internal double m_dWinkel_BGD_Beta3_Degree;

        #endregion member

        #region cons

        public Cl_BoomDimensions()
        {
            // 1.0 is the marker for "not set"; CL_MachineDimensions.ConvertToNew compares against
            // it to skip optional segments.
            m_dLength = 1.0;
            m_dLength_DG = 0.0;
            m_dLength_DF = 0.0;
            m_dLength_FH = 0.0;
            m_dWinkel_BGD_Beta3_Degree = 0.0;
        }

        #endregion cons

        #region props

        /// <summary>
        /// Länge der Ausleger-/Stiel-Achse
        /// </summary>
        public double Length
        {
            get { return m_dLength; }
            set { m_dLength = value; }
        }
        /// <summary>
        /// Länge der Ausleger-/Stiel-Länge nach Winkel-Kompenstation
        /// </summary>
        public double Length_DG
        {
            get { return m_dLength_DG; }
            set { m_dLength_DG = value; }
        }

        /// <summary>
        /// Länge der Ausleger-/Stiel-Länge mit Winkel-Kompenstation? unterschied?
        /// </summary>
        public double Length_DF
        {
            get { return m_dLength_DF; }
            set { m_dLength_DF = value; }
        }

        /// <summary>
        /// Ausleger-/Stiel-Länge Hub?
        /// </summary>
        public double Length_FH
        {
            get { return m_dLength_FH; }
            set { m_dLength_FH = value; }
        }

        /// <summary>
        /// Winkel nach Winkelkompenstation
        /// </summary>
        public double Angle_BGD_Beta3
        {
            get { return m_dWinkel_BGD_Beta3_Degree; }
            set { m_dWinkel_BGD_Beta3_Degree = value; }
        }

        #endregion props

        #region functions

        /// <summary>
        /// Funktion um Abmessungen in ein anderes Objekt zu kopieren
        /// </summary>
        /// <param name="clTargetDim">Objekt in welches die Daten kopiert werden.</param>
        public void CopyTo(Cl_BoomDimensions clTargetDim)
        {
            clTargetDim.m_dLength = m_dLength;
            clTargetDim.m_dLength_DG = m_dLength_DG;
            clTargetDim.m_dLength_DF = m_dLength_DF;
            clTargetDim.m_dLength_FH = m_dLength_FH;
            clTargetDim.m_dWinkel_BGD_Beta3_Degree = m_dWinkel_BGD_Beta3_Degree;
        }

        #endregion functions
    }

}
