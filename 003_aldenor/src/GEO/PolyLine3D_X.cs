/*
 * Pairs a PolyLine3D with a line width and a CL_aldenorColor object. The polyline's closed flag,
 * snapping distance, colour number and layer are exposed as properties that read and write the
 * wrapped polyline's fields directly. The constructor taking a polyline stores a deep copy, while
 * the Polyline3D setter stores the given reference.
 */
namespace aldenor.GEO
{
    public class PolyLine3D_X
    {
        private PolyLine3D m_clPolyLine;
        private double     m_dWidth;
        private aldenorTools.CL_aldenorColor  m_clColor;

        public PolyLine3D_X()
        {
            m_clPolyLine = new PolyLine3D();
            m_dWidth     = 0.0;
            m_clColor    = new aldenorTools.CL_aldenorColor();
        }

        public PolyLine3D_X(PolyLine3D clPolyLine)
        {
            m_clPolyLine = new PolyLine3D(clPolyLine);
            m_dWidth     = 0.0;
            m_clColor    = new aldenorTools.CL_aldenorColor();
        }

        /// <summary>
        /// Replacing the polyline also changes what Closed, EpsGenau, Farbe and Layer read and
        /// write.
        /// </summary>
        public PolyLine3D Polyline3D
        {
           get { return m_clPolyLine; }
           set {  m_clPolyLine = value;}
        }

        public bool Closed
        {
           get { return m_clPolyLine.m_bClosed; }
           set { m_clPolyLine.m_bClosed = value; }
        }

        public double EpsGenau
        {
           get { return m_clPolyLine.m_dEpsGenau; }
           set { m_clPolyLine.m_dEpsGenau = value; }
        }

        public int Farbe
        {
           get { return m_clPolyLine.m_nFarbe; }
           set { m_clPolyLine.m_nFarbe = value; }
        }

        /// <summary>
        /// Kept apart from Farbe, so the colour object and the polyline's colour number are not
        /// kept in step.
        /// </summary>
        public aldenorTools.CL_aldenorColor aldenorColor
        {
            get { return m_clColor;  }
            set { m_clColor = value; }
        }

        public string Layer
        {
           get { return m_clPolyLine.m_szLayer; }
           set { m_clPolyLine.m_szLayer = value; }
        }

        public double Width
        {
            get { return m_dWidth; }
            set { m_dWidth = value; }
        }
    }
}
