using obmeno.Geo.Machines.Excavator.Attachment.Dimension;
using aldenor.GEO;
using obmeno.Geo.Machines.Excavator.Sensors.Calibration;

namespace obmeno.Geo.Machines.Excavator
{
    /// <summary>
    /// Bucket attachment that holds its own dimension record, kept private so that it only changes
    /// through this class.
    /// </summary>
    public class CL_Excavator_Attachment_Bucket: CL_Excavator_Attachment
    {
        /// <summary>
        /// Instanz für die Erfassung der Abmaße des Löffels 
        /// </summary>
        private CL_Excavator_Attachment_Dimensions_Bucket Dimensions { get; set; }

        /// <summary>
        /// Standard-Konstruktor
        /// </summary>
        public CL_Excavator_Attachment_Bucket()
        {
            Dimensions = new CL_Excavator_Attachment_Dimensions_Bucket();
        }

        /// <summary>
        /// Erzeugt eine Kopie der Instanz
        /// </summary>
        /// <returns>Kopie der Instanz</returns>
        public CL_Excavator_Attachment_Bucket Clone()
        {
            CL_Excavator_Attachment_Bucket _clExcavatorAttachmentBucket = new CL_Excavator_Attachment_Bucket();
            // The dimensions are cloned rather than shared, so editing the copy never changes the
            // original bucket.
            _clExcavatorAttachmentBucket.Dimensions = this.Dimensions.Clone();
            return _clExcavatorAttachmentBucket;
        }
    }
}
