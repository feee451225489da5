/*
 * Holds stored earlier values: a version string, empty by default, and an integer colour array
 * that starts with eight zeros. The setter replaces the whole array reference and does not check
 * its length.
 */
using System;

namespace ZendeTra
{
    /// <summary>
    /// Klasse zur Bearbeitung der alten Werte.
    /// </summary>
    public class Parameter
    {
        #region Attribute
        private string m_letzteVersion = string.Empty;
        private int[] m_letzteFarben = new int[8];
        #endregion
        #region Eigenschaften
        public string letzteVersion
        {
            get { return m_letzteVersion; }
            set { m_letzteVersion = value; }
        }
        public int[] letzteFarben
        {
            get { return m_letzteFarben; }
            set { m_letzteFarben = value;}
        }
        #endregion
    }
}
