/*
 * Holds the old sensor configuration: a list of angle sensors, each with a type, bus address,
 * name, orientation and calibration. It converts that list into the newer excavator sensor set.
 * CL_Sensor_Modbus fills in a default address from fixed tables per sensor type, and the table is
 * picked by the bus type the object holds while it is built. CL_Sensor_Modbus_Container keeps the
 * list and a COM port and finds sensors by type, name or address. CL_Sensors.ConvertToNew walks
 * that list and keeps only the calibrated sensors, giving each one a mounting location.
 */
using aldenor.GEO;
using obmeno.Geo.Machines;
using System;
using System.Collections.Generic;

namespace FromObmenoNAVIOld
{
    public class CL_Sensors
    {
        /// <summary>
        /// Anlagedatum
        /// </summary>
        public DateTime Created { get; set; }

        /// <summary>
        /// Letzte Änderung
        /// </summary>
        public DateTime Changed { get; set; }
        /// <summary>
        /// Not set by the constructor. ConvertToNew dereferences Sensoren and its Modbus container,
        /// so both must be set first.
        /// </summary>
        public Cl_All_Sensoren Sensoren { get; set; }

        public CL_Sensors()
        {
            Created = System.DateTime.Now;
        }

        /// <summary>
        /// List order is kept. Each sensor with a calibration container becomes one new sensor, and
        /// sensors without one are skipped.
        /// </summary>
        public obmeno.Geo.Machines.CL_ExcavatorSensors ConvertToNew()
        {
            obmeno.Geo.Machines.CL_ExcavatorSensors _NewSensors = new CL_ExcavatorSensors();
            foreach (var item in Sensoren.Sensoren_Modbus.Sensoren)
            {
                obmeno.Geo.Machines.CL_ExcavatorSensor newsensor = new obmeno.Geo.Machines.CL_ExcavatorSensor();
                // Clockwise maps to Clockwise, and everything else to Counterclockwise.
                newsensor.Orientation = item.OrientationClockwise ? obmeno.Geo.Machines.eOrientation.Clockwise : obmeno.Geo.Machines.eOrientation.Counterclockwise;
                if (item.CalibrationContainer != null)
                {
                    // The new sensor receives the result of Clone on the calibration container,
                    // not the old container itself.
                    newsensor.Calibrations = item.CalibrationContainer.Clone();
                    // The location depends only on the sensor type. Verstellauslegersensor and
                    // Ausleger3sensor both map to Boom_2. Types not listed, such as Loeffelsensor,
                    // leave InstallationLocation at whatever the new sensor starts with.
                    switch (item.m_eSensor)
                    {
                        case eSensor.OberwagenLaengsNeigungssensor:
                            newsensor.InstallationLocation = eInstallationLocation.UpperCarriage_Lengthwise;
                            break;
                        case eSensor.OberwagenQuerNeigungssensor:
                            newsensor.InstallationLocation = eInstallationLocation.UpperCarriage_Crosswise;
                            break;
                        case eSensor.Schwenkauslegersensor:
                            newsensor.InstallationLocation = eInstallationLocation.SwivelArm;
                            break;
                        case eSensor.Auslegersensor:
                            newsensor.InstallationLocation = eInstallationLocation.Boom_1;
                            break;
                        case eSensor.Verstellauslegersensor:
                            newsensor.InstallationLocation = eInstallationLocation.Boom_2;
                            break;
                        case eSensor.Ausleger3sensor:
                            newsensor.InstallationLocation = eInstallationLocation.Boom_2;
                            break;
                        case eSensor.Stielsensor:
                            newsensor.InstallationLocation = eInstallationLocation.Stick;
                            break;
                        default:
                            break;
                    }
                    // Called once per sensor, after Orientation, Calibrations and
                    // InstallationLocation have been assigned and before the sensor is added.
                    newsensor.SensorOffset_Calculate();
                    _NewSensors.AddSensor(newsensor);
                }
            }
            return _NewSensors;
        }
    }

    /// <summary>
    /// A name holder shared by the sensor classes. The name stays null unless it is given to the
    /// constructor or set later.
    /// </summary>
    public class Cl_Object_Base
    {
        #region cons

        protected string m_csName = null; 

        public Cl_Object_Base()
        {}

        public Cl_Object_Base(string csName)
        {
            m_csName = csName;
        }

        #endregion cons

        #region props

        public string Name
        {
            get { return m_csName; }
            set { m_csName = value; }
        }

        #endregion props
    }


    public class Cl_Sensor_Base : Cl_Object_Base
    {
        /// <summary>
        /// Internal so that CL_Sensors and the container can read the type directly. Defaults to
        /// None.
        /// </summary>
        internal eSensor m_eSensor = eSensor.None;

        public Cl_Sensor_Base()
        { }

        public eSensor SensorTyp
        {
            get { return m_eSensor; }
            set { m_eSensor = value; }
        }
    }

    public class CL_Sensor_Modbus : Cl_Sensor_Base
    {
        /// <summary>
        /// A static table from sensor type to default display name, used only by the
        /// single-argument constructor. Its indexer throws KeyNotFoundException for any eSensor
        /// value not listed here.
        /// </summary>
        private static Dictionary<eSensor, string> m_defaultNames = new Dictionary<eSensor, string> {
            { eSensor.None, "None" },
            { eSensor.Fabrikneusensor, "Fabrikneusensor" },
            { eSensor.OberwagenLaengsNeigungssensor, "OberwagenLaengsNeigungssensor" },
            { eSensor.AnbaugeraeteWechsel, "AnbaugeraeteWechsel" },
            { eSensor.OberwagenQuerNeigungssensor, "OberwagenQuerNeigungssensor" },
            { eSensor.Schwenkauslegersensor, "Schwenkauslegersensor" },
            { eSensor.Auslegersensor, "Auslegersensor" },
            { eSensor.Notdefined7, "Notdefined7" },
            { eSensor.Verstellauslegersensor, "Verstellauslegersensor" },
            { eSensor.Ausleger3sensor, "Ausleger3sensor" },
            { eSensor.Stielsensor, "Stielsensor" },
            { eSensor.Notdefined11, "Notdefined11" },
            { eSensor.Loeffelsensor, "Löffelsensor" },
            { eSensor.Notdefined13, "Notdefined13" },
            { eSensor.Schwenkloeffelsensor, "Schwenklöffelsensor" },
            { eSensor.Notdefined15, "Notdefined15" },
            { eSensor.LoeffelRotatorsensor, "LöffelRotatorsensor" },
            { eSensor.Notdefined17, "Notdefined17" },
            { eSensor.RotatorSchwenksensor, "RotatorSchwenksensor" },
            { eSensor.Notdefined19, "Notdefined19" },
            { eSensor.Mastsensor, "Mastsensor" },
            { eSensor.Stiel2sensor, "Stiel2sensor" }
        };

        #region member

        /// <summary>
        /// Stays 0 when no table entry matches the sensor type.
        /// </summary>
        private byte m_byAdresse = 0;
        private eFabrikat m_fabrikat = eFabrikat.Vemcon;
        private obmeno.Geo.Machines.Excavator.Sensors.Calibration.Cl_AngleCalibrationContainer m_clCalibrationContainer = null;
        /// <summary>
        /// Constructors test this field before any setter can run, so at that point it holds this
        /// CANBUS initializer.
        /// </summary>
        private eBusType m_busType = eBusType.CANBUS;
        /// <summary>
        /// Defaults to clockwise. ConvertToNew maps true to Clockwise and false to
        /// Counterclockwise.
        /// </summary>
        private bool m_orientationClockwise = true;
        #endregion member

        #region cons

        public CL_Sensor_Modbus()
        {}

        /// <summary>
        /// Example: Stielsensor gets the name "Stielsensor". Because m_busType is still CANBUS
        /// here, it gets address 0x8c from the second table.
        /// </summary>
        public CL_Sensor_Modbus(eSensor eSensorTyp)
        {
            if (eSensorTyp == eSensor.Schwenkloeffelsensor)
                eSensorTyp = eSensor.Schwenkloeffelsensor;
            // The dictionary indexer throws before any field is set when the type has no default
            // name.
            m_csName = m_defaultNames[eSensorTyp];
            m_eSensor = eSensorTyp;

            if (m_busType == eBusType.MODBUS)
            {
                #region Adressen
                switch (eSensorTyp)
                {
                    case eSensor.Auslegersensor:
                        m_byAdresse = 0x06;
                        break;
                    case eSensor.Verstellauslegersensor:
                        m_byAdresse = 0x08;
                        break;
                    case eSensor.Ausleger3sensor:
                        m_byAdresse = 0x09;
                        break;
                    case eSensor.Schwenkauslegersensor:
                        m_byAdresse = 0x05;
                        break;
                    case eSensor.Stielsensor:
                        m_byAdresse = 0x0a;
                        break;
                    case eSensor.Loeffelsensor:
                        m_byAdresse = 0x0c;
                        break;
                    case eSensor.Schwenkloeffelsensor:
                        m_byAdresse = 0x0e;
                        break;
                    case eSensor.LoeffelRotatorsensor:
                        m_byAdresse = 0x10;
                        break;
                    case eSensor.OberwagenLaengsNeigungssensor:
                        m_byAdresse = 0x02;
                        break;
                    case eSensor.OberwagenQuerNeigungssensor:
                        m_byAdresse = 0x04;
                        break;
                    case eSensor.Notdefined17:
                        m_byAdresse = 0x11;
                        break;
                    case eSensor.RotatorSchwenksensor:
                        m_byAdresse = 0x12;
                        break;
                    case eSensor.Mastsensor:
                        m_byAdresse = 0x14;
                        break;
                    // Types without a table entry keep address 0, so several such sensors would
                    // share that address.
                    default:
                        break;
                }
                #endregion
            }
            else
            {
                #region Adressen
                switch (eSensorTyp)
                {
                    case eSensor.Auslegersensor:
                        m_byAdresse = 0x88;
                        break;
                    case eSensor.Verstellauslegersensor:
                        m_byAdresse = 0x8a;
                        break;
                    case eSensor.Ausleger3sensor:
                        m_byAdresse = 0x8b;
                        break;
                    case eSensor.Schwenkauslegersensor:
                        m_byAdresse = 0x87;
                        break;
                    case eSensor.Stielsensor:
                        m_byAdresse = 0x8c;
                        break;
                    case eSensor.Loeffelsensor:
                        m_byAdresse = 0x8e;
                        break;
                    case eSensor.Schwenkloeffelsensor:
                        m_byAdresse = 0x90;
                        break;
                    case eSensor.LoeffelRotatorsensor:
                        m_byAdresse = 0x92;
                        break;
                    case eSensor.OberwagenLaengsNeigungssensor:
                        m_byAdresse = 0x84;
                        break;
                    case eSensor.OberwagenQuerNeigungssensor:
                        m_byAdresse = 0x86;
                        break;
                    case eSensor.Notdefined17:
                        m_byAdresse = 0x93;
                        break;
                    case eSensor.RotatorSchwenksensor:
                        m_byAdresse = 0x94;
                        break;
                    case eSensor.Mastsensor:
                        m_byAdresse = 0x96;
                        break;
                    default:
                        break;
                }
                #endregion
            }



        }

        /// <summary>
        /// Sets only the name and address. The type stays None, and the bus stays CANBUS.
        /// </summary>
        public CL_Sensor_Modbus(string csName, byte byAdr)
        {
            m_csName = csName;
            m_byAdresse = byAdr;
        }

        /// <summary>
        /// Uses the same address tables as the single-argument constructor, but takes the caller's
        /// name. Because the default-name table is not looked up, no sensor type throws here.
        /// </summary>
        public CL_Sensor_Modbus(string csName, eSensor eSensorTyp)
        {
            m_csName = csName;
            m_eSensor = eSensorTyp;

            if (m_busType == eBusType.MODBUS)
            {
                #region Adressen
                switch (eSensorTyp)
                {
                    case eSensor.Auslegersensor:
                        m_byAdresse = 0x06;
                        break;
                    case eSensor.Verstellauslegersensor:
                        m_byAdresse = 0x08;
                        break;
                    case eSensor.Ausleger3sensor:
                        m_byAdresse = 0x09;
                        break;
                    case eSensor.Schwenkauslegersensor:
                        m_byAdresse = 0x05;
                        break;
                    case eSensor.Stielsensor:
                        m_byAdresse = 0x0a;
                        break;
                    case eSensor.Loeffelsensor:
                        m_byAdresse = 0x0c;
                        break;
                    case eSensor.Schwenkloeffelsensor:
                        m_byAdresse = 0x0e;
                        break;
                    case eSensor.LoeffelRotatorsensor:
                        m_byAdresse = 0x10;
                        break;
                    case eSensor.OberwagenLaengsNeigungssensor:
                        m_byAdresse = 0x02;
                        break;
                    case eSensor.OberwagenQuerNeigungssensor:
                        m_byAdresse = 0x04;
                        break;
                    case eSensor.Notdefined17:
                        m_byAdresse = 0x11;
                        break;
                    case eSensor.RotatorSchwenksensor:
                        m_byAdresse = 0x12;
                        break;
                    case eSensor.Mastsensor:
                        m_byAdresse = 0x14;
                        break;
                }
                #endregion
            }
            else
            {
                #region Adressen
                switch (eSensorTyp)
                {
                    case eSensor.Auslegersensor:
                        m_byAdresse = 0x88;
                        break;
                    case eSensor.Verstellauslegersensor:
                        m_byAdresse = 0x8a;
                        break;
                    case eSensor.Ausleger3sensor:
                        m_byAdresse = 0x8b;
                        break;
                    case eSensor.Schwenkauslegersensor:
                        m_byAdresse = 0x87;
                        break;
                    case eSensor.Stielsensor:
                        m_byAdresse = 0x8c;
                        break;
                    case eSensor.Loeffelsensor:
                        m_byAdresse = 0x8e;
                        break;
                    case eSensor.Schwenkloeffelsensor:
                        m_byAdresse = 0x90;
                        break;
                    case eSensor.LoeffelRotatorsensor:
                        m_byAdresse = 0x92;
                        break;
                    case eSensor.OberwagenLaengsNeigungssensor:
                        m_byAdresse = 0x84;
                        break;
                    case eSensor.OberwagenQuerNeigungssensor:
                        m_byAdresse = 0x86;
                        break;
                    case eSensor.Notdefined17:
                        m_byAdresse = 0x93;
                        break;
                    case eSensor.RotatorSchwenksensor:
                        m_byAdresse = 0x94;
                        break;
                    case eSensor.Mastsensor:
                        m_byAdresse = 0x96;
                        break;
                }
                #endregion
            }


        }

        #endregion cons

        #region props

        public byte Adresse
        {
            get { return m_byAdresse; }
            // The setter accepts any byte and does not check it against other sensors in a
            // container.
            set { m_byAdresse = value; }
        }

        public eFabrikat Brand
        {
            get { return m_fabrikat; }
            set { m_fabrikat = value; }
        }

        /// <summary>
        /// Reads and writes the same field as the inherited Name, so the two always match.
        /// </summary>
        public string SmName
        {
            get { return m_csName; }
            set { m_csName = value; }
        }

        /// <summary>
        /// Changing the bus type later does not recompute Adresse. The address set by the
        /// constructor remains.
        /// </summary>
        public eBusType BusTyp
        {
            get { return m_busType; }
            set { m_busType = value; }
        }

        public bool OrientationClockwise
        {
            get { return m_orientationClockwise; }
            set { m_orientationClockwise = value; }
        }

        /// <summary>
        /// Null by default. CL_Sensors.ConvertToNew drops any sensor whose container is still null.
        /// </summary>
        public obmeno.Geo.Machines.Excavator.Sensors.Calibration.Cl_AngleCalibrationContainer CalibrationContainer
        {
            get { return m_clCalibrationContainer; }
            set { m_clCalibrationContainer = value; }
        }

        #endregion props
    }

    public class CL_Sensor_Modbus_Container
    {
        #region const

        public CL_Sensor_Modbus_Container()
        {}

        #endregion const

        #region member

        /// <summary>
        /// Starts as an empty list. If the setter assigns null, all three lookups throw on their
        /// foreach.
        /// </summary>
        private List<CL_Sensor_Modbus> m_Sensoren = new List<CL_Sensor_Modbus>();
        /// <summary>
        /// Default port name used until ComPort is set.
        /// </summary>
        private string m_ComPort = "COM1";
        #endregion member

        #region props

        public string ComPort
        {
            get { return m_ComPort; }
            set { m_ComPort = value; }
        }

        public List<CL_Sensor_Modbus> Sensoren
        {
            get { return m_Sensoren; }
            set { m_Sensoren = value; }
        }

        #endregion props

        #region methods

        /// <summary>
        /// A linear scan in list order that returns the first match. Later duplicates of the same
        /// type are never returned, and null means there is no match.
        /// </summary>
        public CL_Sensor_Modbus GetSensor(eSensor eSensor)
        {
            foreach (CL_Sensor_Modbus sensor in m_Sensoren)
            {
                if (sensor.m_eSensor == eSensor)
                    return sensor;
            }
            return null;
        }

        /// <summary>
        /// Uses string ==, which is case-sensitive and ordinal. A null csName matches a sensor
        /// whose name is also null.
        /// </summary>
        public CL_Sensor_Modbus GetSensorByName(string csName)
        {
            foreach (CL_Sensor_Modbus sensor in m_Sensoren)
            {
                if (sensor.Name == csName)
                    return sensor;
            }
            return null;
        }

        /// <summary>
        /// Returns the first sensor with this address. Sensors that kept the default 0 all answer a
        /// query for 0 with the earliest one.
        /// </summary>
        public CL_Sensor_Modbus GetSensorByAdress(byte bAdr)
        {
            foreach (CL_Sensor_Modbus sensor in m_Sensoren)
            {
                if (sensor.Adresse == bAdr)
                    return sensor;
            }
            return null;
        }
        #endregion methods
    }

    /// <summary>
    /// The root of the sensor configuration. It holds the Modbus container, which is created empty,
    /// and an address index that is not serialized.
    /// </summary>
    public class Cl_All_Sensoren
    {
        public Cl_All_Sensoren()
        {}

        private CL_Sensor_Modbus_Container m_Sensoren_Modbus = new CL_Sensor_Modbus_Container();

        public CL_Sensor_Modbus_Container Sensoren_Modbus
        {
            get { return m_Sensoren_Modbus; }
            set { m_Sensoren_Modbus = value; }
        }

        private Dictionary<byte, CL_Sensor_Modbus> m_dicModbusSensoren = new Dictionary<byte, CL_Sensor_Modbus>();
        /// <summary>
        /// XmlSerializer cannot write Dictionary types, so this is ignored. After loading, it is
        /// the empty dictionary from the field initializer.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public Dictionary<byte, CL_Sensor_Modbus> DictModbusSensoren
        {
            get { return m_dicModbusSensoren; }
            set { m_dicModbusSensoren = value; }
        }
    }

}
