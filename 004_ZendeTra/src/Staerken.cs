/*
 * Pairs a numeric width with a VectorDraw line-weight constant. The only constructor takes both
 * values, so the defaults of 0 and VdConstLineWeight.Default are replaced as soon as an object is
 * built.
 */
using VectorDraw.Professional.Constants;

using System;

namespace ZendeTra
{
    /// <summary>
    /// Die Klasse von Strichstärken
    /// </summary>
    class Staerken
    {
        #region Attribute
        private double m_Breite = 0;
        /// <summary>
        /// Default is only a field initializer; the constructor always overwrites it.
        /// </summary>
        private VdConstLineWeight m_Bezeichnung = VdConstLineWeight.Default;
        #endregion
        #region Konstruktoren
        public Staerken(double Breite, VdConstLineWeight Bez) 
        {
            m_Breite = Breite;
            m_Bezeichnung = Bez;
        }
        #endregion
        #region Eigenschaften
        public double Breite
        {
            get { return m_Breite; }
            set { m_Breite = value; }
        }
        public VdConstLineWeight Bezeichnung
        {
            get { return m_Bezeichnung; }
            set { m_Bezeichnung = value; }
        }
        #endregion
    }
}
