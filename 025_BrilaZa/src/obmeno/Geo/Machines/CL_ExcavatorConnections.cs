/*
 * Holds two TCP connection settings for an excavator, one for the receiver and one for the
 * sensors. By default both point at the same link-local host on ports 10001 and 10003.
 */
namespace obmeno.Geo.Machines
{
    public class CL_ExcavatorConnections
    {
        public BrilaZa.Cl_Connection ReceiverConnection { get; set; }
        public BrilaZa.Cl_Connection SensorConnection { get; set; }

        public CL_ExcavatorConnections()
        {
            ReceiverConnection = new BrilaZa.Cl_Connection(BrilaZa.Cl_Connection.ConnectionMode.ConnTcp, "169.254.1.200", 10001, false);
            SensorConnection = new BrilaZa.Cl_Connection(BrilaZa.Cl_Connection.ConnectionMode.ConnTcp, "169.254.1.200", 10003, false);
        }/* End Constructor() */

        public CL_ExcavatorConnections(CL_ExcavatorConnections _CL_ExcavatorConnections)
        {
            // The source's two connections are passed to Cl_Connection's copy constructor, so they
            // must not be null.
            ReceiverConnection = new BrilaZa.Cl_Connection(_CL_ExcavatorConnections.ReceiverConnection);
            SensorConnection = new BrilaZa.Cl_Connection(_CL_ExcavatorConnections.SensorConnection);
        }/* End Constructor() */

    }/* End Class CL_ExcavatorConnections() */
}/* End Namespace obmeno.Geo.Machines */
