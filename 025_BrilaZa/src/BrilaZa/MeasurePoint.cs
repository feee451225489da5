using System;
using obmeno.PaL;
using MinoTra;


namespace BrilaZa
{
    /// <summary>
    /// Klasse für Messpunkte auf "nicht zeiitbasierender" Achse
    /// </summary>
    class MeasurePoint
    {
        #region Eigenschaften
        /// <summary>
        /// 3D-Messwert in lokalem Koordinatensystem
        /// </summary>
        internal sLocal MeasurePoint_3D { get; set; }
        /// <summary>
        /// Ursprungs-Messpunkt in WGS84 mit Antennenhöhe
        /// </summary>
        internal WGS84Point MeasurePoint_WGS84 { get; set; }
        /// <summary>
        /// Lage and Höhe are separate values next to the 3D point; this class does not fill them in
        /// from MeasurePoint_3D.
        /// </summary>
        internal Double Lage { get; set; }
        internal Double Höhe { get; set; }
        #endregion
        #region Konstruktor
         /// <summary>
         /// Every property keeps its default until it is set; the WGS84 point stays null.
         /// </summary>
         public  MeasurePoint() { }
        #endregion

    }
}
