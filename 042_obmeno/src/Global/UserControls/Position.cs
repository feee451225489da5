/*
 * Holds one measured point as three doubles plus two standard deviations; the measuring dialog
 * fills L, B and H from latitude, longitude and altitude, and sets the deviations when it averages
 * the fixes.
 */
namespace obmeno.Global.UserControls
{
    public class Position
    {

        private double m_L = 0, m_B = 0, m_H = 0, m_Std_Lage = 0, m_Std_Hoehe = 0;

        public double L
        {
            get { return m_L; }
            set { m_L = value; }
        }

        public double B
        {
            get { return m_B; }
            set { m_B = value; }
        }
        public double H
        {
            get { return m_H; }
            set { m_H = value; }
        }
        public double Std_Lage
        {
            get { return m_Std_Lage; }
            set { m_Std_Lage = value; }
        }
        public double Std_Hoehe
        {
            get { return m_Std_Hoehe; }
            set { m_Std_Hoehe = value; }
        }

        public Position()
        {
            new Position(0, 0, 0);
        }

        /// <summary>
        /// Copies only L, B and H; Std_Lage and Std_Hoehe keep their initial 0.
        /// </summary>
        public Position(Position Pkt)
        {
            L = Pkt.L;
            B = Pkt.B;
            H = Pkt.H;
        }

        public Position(double dL, double dB, double dH)
        {
            L = dL;
            B = dB;
            H = dH;
        }
    }
}
