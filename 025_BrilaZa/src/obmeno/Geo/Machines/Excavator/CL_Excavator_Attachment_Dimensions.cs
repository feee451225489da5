/*
 * Serves as the base type for attachment dimensions and holds only LoeffelTyp, a public field that
 * defaults to None. The XmlInclude attributes let XmlSerializer store and restore the Bucket and
 * TR_Bucket subclasses where this base type is declared, such as
 * CL_Excavator_Attachment.Dimensions.
 */
using obmeno.Geo.Machines.Excavator.Attachment.Dimension;
using System.Xml.Serialization;

namespace obmeno.Geo.Machines.Excavator
{
    [XmlInclude(typeof(CL_Excavator_Attachment_Dimensions_Bucket))]
    [XmlInclude(typeof(CL_Excavator_Attachment_Dimensions_TR_Bucket))]
    public class CL_Excavator_Attachment_Dimensions
    {
        public eAttachmentFeature LoeffelTyp = eAttachmentFeature.None;

        public CL_Excavator_Attachment_Dimensions()
        {

        }/* End Constructor() */

        /// <summary>
        /// Copies only LoeffelTyp, so passing a subclass instance yields a plain base object
        /// without the subclass's data.
        /// </summary>
        public CL_Excavator_Attachment_Dimensions(CL_Excavator_Attachment_Dimensions _CL_Excavator_Attachment_Dimensions)
        {
            LoeffelTyp = _CL_Excavator_Attachment_Dimensions.LoeffelTyp;
        }/* End Constructor() */
    }/* End Class CL_Excavator_Attachment_Dimensions() */
}/* End Namespace obmeno.Geo.Machines.Excavator */
