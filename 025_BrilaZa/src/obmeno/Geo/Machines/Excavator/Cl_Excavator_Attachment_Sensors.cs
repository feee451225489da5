using aldenor.GEO;
using System.Xml.Serialization;
using obmeno.Geo.Machines.Excavator.Sensors.Calibration;

namespace obmeno.Geo.Machines.Excavator
{
    /// <summary>
    /// Liste alle möglicher Sensoren am Stiel sowie am Löffel
    /// </summary>
    public class CL_Excavator_Attachment_Sensors : CL_ExcavatorSensors
    {

        /// <summary>
        /// Both constructors leave the inherited state as the base class sets it up; the copy
        /// constructor does not take anything over from its argument.
        /// </summary>
        public CL_Excavator_Attachment_Sensors()
        {
            
        }

        public CL_Excavator_Attachment_Sensors(CL_Excavator_Attachment_Sensors _CL_Excavator_Attachment_Sensors)
           
        {
            
        }
       





    }
}
