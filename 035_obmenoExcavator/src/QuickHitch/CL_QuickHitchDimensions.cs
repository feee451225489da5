namespace obmeno.Excavator.QuickHitch
{
    /// <summary>
    /// Raw coupler geometry. B and D must be set before Initialize, which derives Depth and Height
    /// from them.
    /// </summary>
    public class CL_QuickHitchDimensions
    {
        /// <summary>
        /// The value -1 means not yet set. Initialize always replaces it with B.
        /// </summary>
        internal double m_d_Height = -1;
        internal double m_d_Width = 0.3;
        internal double m_d_Depth = 1.0;
        internal double m_d_A = 1.0;
        internal double m_d_B = 1.0;
        internal double m_d_D = 1.0;

        /// <summary>
        /// Internal property Height.
        /// </summary>
        internal double Height { get => m_d_Height; set => m_d_Height = value; }

        /// <summary>
        /// Internal property Width.
        /// </summary>
        internal double Width { get => m_d_Width; set => m_d_Width = value; }

        /// <summary>
        /// Internal property Depth.
        /// </summary>
        internal double Depth { get => m_d_Depth; set => m_d_Depth = value; }

        /// <summary>
        /// Property A.
        /// </summary>
        public double A { get => m_d_A; set => m_d_A = value; }

        /// <summary>
        /// Property B.
        /// </summary>
        public double B { get => m_d_B; set => m_d_B = value; }

        /// <summary>
        /// Property D.
        /// </summary>
        public double D { get => m_d_D; set => m_d_D = value; }
    }
}
