namespace obmeno.Excavator.Boom
{
    /// <summary>
    /// Geometry of the attachment. Length_GI must not exceed Length_GJ, because their ratio is
    /// passed to Asin in the attachment's Initialize.
    /// </summary>
    public class CL_AttachmentDimensions
    {
        /// <summary>
        /// Public Property for width.
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// Public Property for length.
        /// </summary>
        public double Length_GI { get; set; }

        /// <summary>
        /// Public Property for length.
        /// </summary>
        public double Length_GJ { get; set; }

        /// <summary>
        /// Public property for the tilt axis offset.
        /// </summary>
        public double Offset_TiltAxis { get; set; }


        /// <summary>
        /// Public constructor.
        /// </summary>
        public CL_AttachmentDimensions()
        {
            // The defaults are a width of 2 and GI/GJ of 0.5/1, which give a 30 degree inclination
            // offset.
            Width = 2;
            Length_GI = 0.5;
            Length_GJ = 1;
            Offset_TiltAxis = 0;
        }
    }
}
