/*
 * Part of the work page: a record of slope-instrument readings with a placeholder for "no
 * reading", small enums for figure types, line endings and directions, and the start-up routine
 * for the LaserX device. The start routine lazily creates the LaserX client on the parent page's
 * connection manager, awaits a connection, and only on success starts the measuring sequence and
 * marks the view model active, returning false otherwise.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;


using VectorDraw.Professional.vdFigures;
using VectorDraw.Geometry;
using VectorDraw.Render;
using VectorDraw.Professional.vdObjects;
using System.Drawing;
using VectorDraw.Actions;
using VectorDraw.Professional.vdCollections;
using System.Windows.Forms.Integration;
using AForge.Video;
using AForge.Video.DirectShow;
using System.Drawing.Imaging;


namespace BrilaZa
{
    /// <summary>
    /// Arbeiten-Seite 
    /// </summary>
    public partial class BrilaZa_Arbeiten : Page
    {
        #region Eigenschaften

        public struct Slope_Data                                                                                            // to show a data array of the slope instrument
        {
            public DateTime UTC;
            public double Latitude;
            public double Longitude;
            public double Alitude;
            public double TiltLatitude;
            public double TiltLongitude;
            public double TiltAltitide;
            public int InitStatus;
        }

        /// <summary>
        /// Every coordinate and tilt is NaN and InitStatus is -1, so the placeholder holds no
        /// usable value; UTC is taken once from DateTime.Now when the static field is first
        /// initialized.
        /// </summary>
        public static Slope_Data nullSlope_Data = new Slope_Data()
        {
            UTC = DateTime.Now,
            Latitude = double.NaN,
            Longitude = double.NaN,
            Alitude = double.NaN,
            TiltLatitude = double.NaN,
            TiltLongitude = double.NaN,
            TiltAltitide = double.NaN,
            InitStatus = -1
        };

        #region Enums

        public enum eFigureType
        {
            None = 0,
            Point = 1,
            Line = 2
        }

        internal enum eLineEnd
        {
            /// <summary>
            /// Linien-Ende steht fest
            /// </summary>
            End = 0,
            /// <summary>
            /// Linien-Ende um den ersten Punkt schliessen
            /// </summary>
            Close = 1,
            /// <summary>
            /// Mögliches Linien-Ende an den ersten Punkt setzen -> dort ist auch ein Kreis
            /// </summary>
            Area = 2
        }

        private enum rhDirection
        {
            rechts,
            hoch,
            none
        }

        private enum lrDirection
        {
            left,
            right,
            none
        }

        #endregion

        #endregion

        #region LaserX

        /// <summary>
        /// LaserX initialisieren, verbinden und die Messung starten
        /// </summary>
        private async Task<bool> LaserX_Starten()
        {
            // The client is created only when absent, so repeated starts reuse the existing one.
            if (m_clParentPage.m_clConnectionManagment.clLaserX == null)
                m_clParentPage.m_clConnectionManagment.LaserX_Init();

            bool verbunden = await LaserX_Verbindung_Aufbauen();
            // On a failed connection the method returns false before any measuring call, leaving
            // LaserxActive unchanged.
            if (!verbunden)
                return false;

            // The measuring start is awaited first, so LaserxActive only becomes true after that
            // call has completed.
            await m_clParentPage.m_clConnectionManagment.clLaserX.StartMeasuringSequence(100);
            viewmodel.LaserxActive = true;
            return true;
        }

        #endregion
    }
}
