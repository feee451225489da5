/*
 * Holds an old-format pair of receiver and sensor connections and turns it into the newer
 * excavator connections object. ConvertToNew calls Clone on each connection and sets the result's
 * selection type to User. Both ReceiverConnection and SensorConnection must be set before that
 * call, because each is dereferenced.
 */
using aldenor.GEO;
using BrilaZa;
using System;

namespace FromObmenoNAVIOld
{
    /// <summary>
    /// Verwaltung einer Anbindung
    /// </summary>
    public class CL_Connections
    {
        public DateTime Created { get; set; }
        public DateTime Changed { get; set; }
        public Cl_Connection ReceiverConnection { get; set; }
        public Cl_Connection SensorConnection { get; set; }

        public CL_Connections()
        {
            // Only Created is stamped here; Changed keeps DateTime.MinValue until a caller sets
            // it.
            Created = System.DateTime.Now;
        }

        internal obmeno.Geo.Machines.CL_ExcavatorConnections ConvertToNew()
        {
            obmeno.Geo.Machines.CL_ExcavatorConnections _NewConn = new obmeno.Geo.Machines.CL_ExcavatorConnections();
            //Empfänger Anbindung kopieren
            _NewConn.ReceiverConnection = ReceiverConnection.Clone();
            // The selection type is set on the object returned by Clone, not on this instance's
            // ReceiverConnection.
            _NewConn.ReceiverConnection.ConnectionData.ConnectionSelectionType = Cl_Connection.e_ConnectionSelectionType.User;

            _NewConn.SensorConnection = SensorConnection.Clone();
            _NewConn.SensorConnection.ConnectionData.ConnectionSelectionType = Cl_Connection.e_ConnectionSelectionType.User;
            return _NewConn;
        }
    }
}
