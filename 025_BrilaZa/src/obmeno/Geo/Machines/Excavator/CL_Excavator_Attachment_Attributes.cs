/*
 * Holds an attachment's type, feature and TR_Type string, which default to None, None and empty.
 * The copy constructor copies all three; they are enums and a string, so no mutable state is
 * shared. During attachment migration this object is passed to the dimension and sensor
 * converters.
 */
using System;

namespace obmeno.Geo.Machines.Excavator
{
    public class CL_Excavator_Attachment_Attributes
    {
        public eAnbauTyp AttachmentType { get; set; }
        public eAttachmentFeature AttachmentFeature { get; set; }
        public String TR_Type { get; set; }

        public CL_Excavator_Attachment_Attributes()
        {
            AttachmentType = eAnbauTyp.None;
            AttachmentFeature = eAttachmentFeature.None;
            TR_Type = String.Empty;
        }/* End Constructor() */

        public CL_Excavator_Attachment_Attributes(CL_Excavator_Attachment_Attributes _CL_Excavator_Attachment_Attributes)
        {
            AttachmentType = _CL_Excavator_Attachment_Attributes.AttachmentType;
            AttachmentFeature = _CL_Excavator_Attachment_Attributes.AttachmentFeature;
            TR_Type = _CL_Excavator_Attachment_Attributes.TR_Type;
        }/* End Constructor() */
    }/* End Class CL_Excavator_Attachment_Attributes() */
}/* End Namespace obmeno.Geo.Machines.Excavator */
