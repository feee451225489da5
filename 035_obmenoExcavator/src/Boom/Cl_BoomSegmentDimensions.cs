/*
 * Holds a boom segment's height, width and depth as plain settable doubles, with defaults 1.0, 0.4
 * and 1.0.
 */
namespace obmeno.Excavator.Boom
{
    public class CL_BoomSegmentDimensions
    {
        #region Properties

        public double Height_BoomSegment
        {
            get { return m_d_Height_BoomSegment; }
            set { m_d_Height_BoomSegment = value; }
        }

        public double Width_BoomSegment
        {
            get { return m_d_Width_BoomSegment; }
            set { m_d_Width_BoomSegment = value; }
        }

        /// <summary>
        /// Cl_BoomSegment uses Depth both as the bolt-to-bolt offset along local X and as an insert
        /// parameter.
        /// </summary>
        public double Depth_BoomSegment
        {
            get { return m_d_Depth_BoomSegment; }
            set { m_d_Depth_BoomSegment = value; }
        }

        #endregion Properties

        #region Fields

        internal double m_d_Height_BoomSegment = 1.0;
        internal double m_d_Width_BoomSegment = 0.4;
        internal double m_d_Depth_BoomSegment = 1.0;

        #endregion Fields


    }
}
