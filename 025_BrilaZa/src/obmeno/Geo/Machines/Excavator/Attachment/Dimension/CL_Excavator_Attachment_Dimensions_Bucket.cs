namespace obmeno.Geo.Machines.Excavator.Attachment.Dimension
{
    public class CL_Excavator_Attachment_Dimensions_Bucket : CL_Excavator_Attachment_Dimensions
    {

        /// <summary>
        /// Breite der Schaufel
        /// </summary>
        public double Width { get; set; }
        
        /// <summary>
        /// Abstand Drehgelenkt auf den Boden (Muss immer ungefähr senkrecht auf den Boden projiziert werden)
        /// </summary>
        public double Length_GI { get; set; }
        /// <summary>
        /// Abstand Kippgelenk auf den Boden (Muss immer ungefähr senkrecht auf den Boden projiziert werden)
        /// </summary>
        public double Length_GJ { get; set; }

        /// <summary>
        /// Länge der Kippachse der der projizierten Länge GJ (für Vorsatzschaufel)
        /// </summary>
        public double Offset_TiltAxis { get; set; }
        /// <summary>
        /// Typ der Schaufel
        /// </summary>
        public eAttachmentFeature LoeffelTyp = eAttachmentFeature.None;

        public CL_Excavator_Attachment_Dimensions_Bucket()
        {
            // The default sizes apply until they are overwritten; the offset starts at 0.
            Width = 2.0;
            Length_GI = 0.50;
            Length_GJ = 1.00;
            Offset_TiltAxis = 0.0;
        }
        public CL_Excavator_Attachment_Dimensions_Bucket Clone()
        {
            // Only the four sizes are copied; the copy keeps its own default LoeffelTyp of None.
            CL_Excavator_Attachment_Dimensions_Bucket clTemp = new CL_Excavator_Attachment_Dimensions_Bucket();
            clTemp.Width = Width;
            clTemp.Length_GI = Length_GI;
            clTemp.Length_GJ = Length_GJ;
            clTemp.Offset_TiltAxis = Offset_TiltAxis;
            return clTemp;
        }
    }

    public class CL_Excavator_Attachment_Dimensions_TR_Bucket : CL_Excavator_Attachment_Dimensions_Bucket
    {
        /// <summary>
        /// Typ der Schaufel
        /// </summary>
        public new eAttachmentFeature LoeffelTyp = eAttachmentFeature.TiltRotate;

        public CL_Excavator_Attachment_Dimensions_TR_Bucket() : base()
        {
            base.LoeffelTyp = eAttachmentFeature.TiltRotate;
        }

        /// <summary>
        /// Builds a tilt-rotate instance so that the type tag stays TiltRotate in the copy.
        /// </summary>
        public new CL_Excavator_Attachment_Dimensions_TR_Bucket Clone()
        {
            CL_Excavator_Attachment_Dimensions_TR_Bucket clTemp = new CL_Excavator_Attachment_Dimensions_TR_Bucket();
            clTemp.Width = Width;
            clTemp.Length_GI = Length_GI;
            clTemp.Length_GJ = Length_GJ;
            clTemp.Offset_TiltAxis = Offset_TiltAxis;
            return clTemp;
        }
    }
}
