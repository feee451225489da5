/*
 * Holds the current simulated machine pose as ten values, all starting at 0, which the simulator
 * window fills from slider changes and hands to its OnDataChange subscribers. It only stores
 * values and raises no change notification, so listeners learn of updates only through the
 * window's event.
 */
namespace obmeno.Geo.Source.Simulator
{
    public class CL_SimulationData
    {
        public double Heading
        {
            get { return m_d_Heading; }
            set { m_d_Heading = value; }
        }
        /// <summary>
        /// Set from the UpperCarriage_Crosswise slider.
        /// </summary>
        public double Torsion
        {
            get { return m_d_Torsion; }
            set { m_d_Torsion = value; }
        }
        /// <summary>
        /// Set from the UpperCarriage_Lengthwise slider.
        /// </summary>
        public double Inclination
        {
            get { return m_d_Inclination; }
            set { m_d_Inclination = value; }
        }

        /// <summary>
        /// Set from the SwivelArm slider, which exists only when the user config enables
        /// Schwenkausleger.
        /// </summary>
        public double Swiffelboom
        {
            get { return m_d_Swiffelboom; }
            set { m_d_Swiffelboom = value; }
        }
        public double Boom_1
        {
            get { return m_d_Boom_1; }
            set { m_d_Boom_1 = value; }
        }
        public double Boom_2
        {
            get { return m_d_Boom_2; }
            set { m_d_Boom_2 = value; }
        }

        public double Boom_3
        {
            get { return m_d_Boom_3; }
            set { m_d_Boom_3 = value; }
        }

        public double Stick
        {
            get { return m_d_Stick; }
            set { m_d_Stick = value; }
        }
        /// <summary>
        /// The window's slider handler has no case that writes this value.
        /// </summary>
        public double StickExtention
        {
            get { return m_d_StickExtention; }
            set { m_d_StickExtention = value; }
        }
        public double QuickHitch
        {
            get { return m_d_QuickHitch; }
            set { m_d_QuickHitch = value; }
        }

        private double m_d_Heading = 0;
        private double m_d_Torsion = 0;
        private double m_d_Inclination = 0;
        private double m_d_Swiffelboom = 0;
        private double m_d_Boom_1 = 0;
        private double m_d_Boom_2 = 0;
        private double m_d_Boom_3 = 0;
        private double m_d_Stick = 0;
        private double m_d_StickExtention = 0;
        private double m_d_QuickHitch = 0;
    }
}
