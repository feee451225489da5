/*
 * Describes one receiver connection, which can be a serial port, a TCP endpoint, a file or
 * nothing, as a Connection_Data record wrapped by Cl_Connection. The mode constructor fills only
 * the fields that mode uses and marks the record as user-selected. Clear replaces the record with
 * a copy of the null template, while Clone and the copy constructor copy the record field by
 * field. Connected and NullConnectionData are marked XmlIgnore, so ConnectionData is the
 * serialised part. Equals compares connections by mode and then by only the fields relevant to
 * that mode.
 */
using aldenor.Language;
using System;
using System.Xml.Serialization;

namespace BrilaZa
{
    public class Cl_Connection
    {
        #region ConnectionData class
        /// <summary>
        /// A plain bag of public fields. The copy constructor copies all seven fields, so a field
        /// added here also needs to be added there.
        /// </summary>
        public class Connection_Data
        {
            public ConnectionMode connMode;
            public String ipAddress;
            public int ipPort;
            public String comPort;
            public int baudrate;
            public Boolean corrDataService;
            public e_ConnectionSelectionType ConnectionSelectionType;
            public Connection_Data()
            {
            }
            public Connection_Data(Connection_Data _Connection_Data)
            {
                connMode = _Connection_Data.connMode;
                ipAddress = _Connection_Data.ipAddress;
                ipPort = _Connection_Data.ipPort;
                comPort = _Connection_Data.comPort;
                baudrate = _Connection_Data.baudrate;
                corrDataService = _Connection_Data.corrDataService;
                ConnectionSelectionType = _Connection_Data.ConnectionSelectionType;
            }
        }
        #endregion ConnectionData class
        #region Enum
        /// <summary>
        /// Verbindungsart
        /// </summary>
        public enum ConnectionMode
        {
            /// <summary>
            /// The explicit numeric values fix how each mode is stored as a number, so existing
            /// members should not be renumbered.
            /// </summary>
            ConnSerial = 0,
            ConnTcp = 1,
            ConnFile = 2,
            None = 3
        };
        public enum e_ConnectionSelectionType
        {
            None,
            User,
            Default
        }
        #endregion
        /// <summary>
        /// Copied by Clear, so later edits to ConnectionData after Clear leave it unchanged.
        /// </summary>
        private Connection_Data m_nullConnectionData = new Connection_Data()
        {
            connMode = ConnectionMode.None,
            ipAddress = "",
            ipPort = 0,
            comPort = "",
            baudrate = 115200,
            corrDataService = false,
            ConnectionSelectionType = e_ConnectionSelectionType.Default
        };
        /// <summary>
        /// The state a connection has before any mode constructor, Clear or assignment: serial mode
        /// with the Default selection type.
        /// </summary>
        private Connection_Data m_ConnectionData= new Connection_Data()
        {
            connMode = ConnectionMode.ConnSerial,
            ipAddress = "",
            ipPort = 0,
            comPort = "",
            baudrate = 111520,
            corrDataService = false,
            ConnectionSelectionType = e_ConnectionSelectionType.Default
        };
        /// <summary>
        /// Neither the copy constructor nor Clone carries this flag over, so copies start with
        /// Connected false.
        /// </summary>
        private Boolean m_connected = false;
        public Cl_Connection()
        {
        }
        /// <summary>
        /// Copies the source's record instead of sharing it. A null source throws
        /// NullReferenceException.
        /// </summary>
        public Cl_Connection(Cl_Connection _Cl_Connection) : this()
        {
            ConnectionData = new Connection_Data(_Cl_Connection.ConnectionData);
        }
        /// <summary>
        /// IP_COM and PORT_BAUD change meaning with the mode. For example, (ConnSerial, "COM3",
        /// 115200, false) gives comPort "COM3", baudrate 115200, an empty ipAddress and ipPort 0.
        /// Under ConnTcp the same pair fills ipAddress and ipPort and leaves baudrate at 0.
        /// </summary>
        public Cl_Connection(ConnectionMode mode, String IP_COM, int PORT_BAUD, Boolean Korrekturdaten) : this()
        {
            switch (mode)
            {
                case (ConnectionMode.ConnTcp):
                    m_ConnectionData = new Connection_Data()
                    {
                        comPort = String.Empty,
                        ipAddress = IP_COM,
                        ipPort = PORT_BAUD,
                        connMode = mode,
                        baudrate = 0,
                        corrDataService = Korrekturdaten,
                        ConnectionSelectionType = e_ConnectionSelectionType.User
                    };
                    break;
                case (ConnectionMode.ConnSerial):
                    m_ConnectionData = new Connection_Data()
                    {
                        comPort = IP_COM,
                        ipAddress = String.Empty,
                        ipPort = 0,
                        connMode = mode,
                        baudrate = PORT_BAUD,
                        corrDataService = Korrekturdaten,
                        ConnectionSelectionType = e_ConnectionSelectionType.User
                    };
                    break;
                default:
                    // For File, None or any other mode, both text arguments and both numeric
                    // arguments are ignored. Only the mode and the correction-data flag are kept.
                    m_ConnectionData = new Connection_Data()
                    {
                        comPort = String.Empty,
                        ipAddress = String.Empty,
                        ipPort = 0,
                        connMode = mode,
                        baudrate = 0,
                        corrDataService = Korrekturdaten,
                        ConnectionSelectionType = e_ConnectionSelectionType.User
                    };
                    break;
            }
        }
        #region Properties
        public Connection_Data ConnectionData
        {
            get { return m_ConnectionData; }
            // Stores the given reference without copying it, so later edits through the caller's
            // object show up in this connection.
            set { m_ConnectionData = value; }
        }
        [XmlIgnore]
        public Connection_Data NullConnectionData
        {
            get { return m_nullConnectionData; }
            set { m_nullConnectionData = value; }
        }
        [XmlIgnore]
        public Boolean Connected
        {
            get { return m_connected; }
            set { m_connected = value; }
        }
        #endregion Properties
        public void Clear()
        {
            // Copying means that later edits to ConnectionData cannot alter the template.
            // Connected is left unchanged.
            ConnectionData = new Connection_Data(m_nullConnectionData);
        }
        /// <summary>
        /// The copy starts with Connected false and with the default null template.
        /// </summary>
        public Cl_Connection Clone()
        {
            // Copies the Connection_Data, so changing a field on one leaves the other unchanged.
            Cl_Connection o_ConnectionData = new Cl_Connection();
            o_ConnectionData.ConnectionData = new Connection_Data(this.ConnectionData);
            return o_ConnectionData;
        }
        public override bool Equals(Object obj)
        {
            if (obj == null)
            {
                return false;
            }
            Cl_Connection connection = obj as Cl_Connection;
            if (connection == null)
            {
                return false;
            }

            // Differing modes are never equal. ConnectionSelectionType is never compared.
            if (m_ConnectionData.connMode == connection.ConnectionData.connMode)
            {
                if (m_ConnectionData.connMode == ConnectionMode.ConnSerial)
                {
                    // For serial, only the port and the baud rate count. Two COM3 connections at
                    // 115200 are equal even when their corrDataService values differ.
                    return m_ConnectionData.comPort == connection.ConnectionData.comPort &&
                           m_ConnectionData.baudrate == connection.ConnectionData.baudrate;
                }
                else if (m_ConnectionData.connMode == ConnectionMode.ConnTcp)
                {
                    return m_ConnectionData.ipAddress == connection.ConnectionData.ipAddress &&
                           m_ConnectionData.ipPort == connection.ConnectionData.ipPort &&
                           m_ConnectionData.corrDataService == connection.ConnectionData.corrDataService;
                }
                else
                {
                    // File and None connections with the same mode compare equal regardless of
                    // their other fields.
                    return true;
                }
            }
            return false;
        }
    }
}
