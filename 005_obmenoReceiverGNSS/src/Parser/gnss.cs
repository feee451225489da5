using System;
using System.Collections.Generic;
using obmeno.Receiver.GNSS.Parser;
using obmeno.Receiver.GNSS.RegEx.Parser;

namespace obmeno.Receiver.GNSS.Parser
{
    /// <summary>
    /// Values count up from 0 in the order listed. Inserting a member in the middle shifts every
    /// later value, which changes what any stored or compared integer means.
    /// </summary>
    public enum e_HRP_ModeIndicator : int
    {
        No_Attitude_Available,
        H_P_float,
        H_P_fixed,
        H_P_R_float,
        H_P_R_fixed
    }
    /// <summary>
    /// Values 1 and 3 are not defined. Casting one of those integers to this enum still succeeds,
    /// but it gives a value that matches no named member.
    /// </summary>
    public enum e_RBx_QualityIndicator : int
    {  
        /**
	     * Position solution invalid.
	     */
        Invalid = 0,

        /**
         * DGPS or SBAS.
         */
        DGPS = 2,

        /**
         * RTK fix.
         */
        RTK = 4,

        /**
         * RTK float solution.
         */
        FloatRTK = 5
    }

    /// <summary>
    /// The numbers match the position-type codes of the source message, so the values must stay as
    /// they are for casts from parsed integers to give the right member. Codes above 9 have no
    /// named member.
    /// </summary>
    public enum e_GPPPM_POSITION_TYPE
    {
        /**
        * Solution not computed.
        */
        No_Position=0,

        /**
         * Single-point GPS (no differential corrections).
         */
        Autonomous_Position = 1,

        /**
         * Pseudorange differential.
         */
        DGPS = 2,

        /**
         * (not used)
         */
        Not_used = 3,

        /**
         * RTK phase difference solution with carrier ambiguities fixed.
         */
        RTK_Fixed = 4,

        /**
         * RTK phase difference solution with floating ambiguities.
         */
        RTK_Float = 5,

        /**
         * (See NMEA specification for definition)
         */
        Estimated = 6,

        /**
         * (See NMEA specification for definition)
         */
        Manual = 7,

        /**
         * Simulator.
         */
        Simulation = 8,

        /**
         * SBAS.  42 = OmniSTAR.
         */
        SBAS = 9
    }

    /// <summary>
    /// This struct shares its name with RegEx.Parser.GGA_Data but is a different type. The event
    /// classes use the RegEx.Parser one, so the two cannot be swapped without a conversion.
    /// </summary>
    public struct GGA_Data
    {
        public DateTime Dt;
        public double Latitude;
        public String LatitudeDirection;
        public double Longitude;
        public String LongitudeDirection;
        public e_GPPPM_POSITION_TYPE PositionType;
        public int SatelliteCount;
        public double HDOP;
        public double correctionAge;
        public double Altitude;
        public double GeoidalSeparation;
        public String BaseStationId;
        /// <summary>
        /// Latitude and Longitude are kept as they were read. These two fields hold the same
        /// position in decimal degrees, so both pairs must be kept in step when either is set.
        /// </summary>
        public double Latitude_Decimal, Longitude_Decimal;
    };



    



    public struct GST_Data
    {
        public DateTime UTC_Time;
        public double RMS_Value;
        public double sdev_majAxis;
        public double sdev_minAxis;
        public double orient_major;
        public double sdev_latitude;
        public double sdev_longitude;
        public double sdev_altitude;
        public double sdev_horizontal;
        public double sdev_vertical;
        
    };

    /// <summary>
    /// Field for field the same as RegEx.Parser.SatInfo, but a separate type. A List of one cannot
    /// be assigned to a List of the other.
    /// </summary>
    public struct SatInfo
    {
        public eSatelliteTyp SatelliteType;
        public int SvPrnNumber;
        public double Elevation;
        public double Azimuth;
        public int Db;
        public DateTime LastUpdate;
    }
    public struct GSV_Data
    {
        public int TotalNrInCycle;
        public int MessageNumber;
        public int NrSatInView;
        /// <summary>
        /// The list is null in a default-constructed struct and must be created before any
        /// satellite is added.
        /// </summary>
        public List<SatInfo> SatList;
    };
    public struct GSA_Data
    {
        public char OutputMode;
        public int PositionIndicator;
        /// <summary>
        /// The array is null in a default-constructed struct.
        /// </summary>
        public int[] Satellites;
        public double PDOP;
    };
    public struct GMP_Data
    {
        public DateTime Dt;
        public String MapProjId;
        public String MapZone;
        public double Hochwert;
        public double Rechtswert;
        public String ModeIndicator;

        public int NrOfSatellites;
        public double HDOP;
        public double Altitude;
        public double GeoidalSeparation;
        public double AgeOfDifferentialData;
        //Includes DiffRef StationId and Checksum
        public String DiffRefStationId_And_Checksum;
    }
}

namespace obmeno.Receiver.GNSS.RegEx.Parser
{
    public enum e_POSITION_TYPE
    {
        /**
        * Solution not computed.
        */
        No_Position = 0,

        /**
         * Single-point GPS (no differential corrections).
         */
        Autonomous_Position = 1,

        /**
         * Pseudorange differential.
         */
        DGPS = 2,

        /**
         * (not used)
         */
        Not_used = 3,

        /**
         * RTK phase difference solution with carrier ambiguities fixed.
         */
        RTK_Fixed = 4,

        /**
         * RTK phase difference solution with floating ambiguities.
         */
        RTK_Float = 5,

        /**
         * (See NMEA specification for definition)
         */
        Estimated = 6,

        /**
         * (See NMEA specification for definition)
         */
        Manual = 7,

        /**
         * Simulator.
         */
        Simulation = 8,

        /**
         * SBAS.  42 = OmniSTAR.
         */
        SBAS = 9,

        /**
         * Precise point positioning (no quality code of its own in GGA).
         */
        PPP = 10,

        // the names the callers read the quality codes under
        None = No_Position,
        Undef = No_Position,
        SPP = Autonomous_Position,
        PPS = Not_used,
        RTK = RTK_Float,
        RTK_FIXED_INTERFEROMETRIC = RTK_Fixed,
        RTK_fix = RTK_Fixed,
        Fixed = RTK_Fixed,
        RTKFestFergabe = RTK_Fixed,
        FIXED = Manual
    }

    public enum e_HRP_ModeIndicator : int
    {
        No_Attitude_Available,
        H_P_float,
        H_P_fixed,
        H_P_R_float,
        H_P_R_fixed
    }

    /// <summary>
    /// The listing below shows the comma-separated layout of the message fields in the order they
    /// arrive.
    /// </summary>
    public struct GGA_Data
    {
        public DateTime Dt;
        public double Latitude;
        public String LatitudeDirection;
        public double Longitude;
        public String LongitudeDirection;
        public e_POSITION_TYPE PositionType;
        public int SatelliteCount;
        public double HDOP;
        public double Altitude;
        public String UnitAltitudeHeight;
        public double GeoidalSeparation;
        public String UnitGeoidalSeparation;
        public double correctionAge;
        public String BaseStationId;
        /// <summary>
        /// Decimal-degree form of the position. For example, ddmm.mmmm 4807.0380 gives 48 +
        /// 7.038/60 = 48.1173.
        /// </summary>
        public double Latitude_Decimal, Longitude_Decimal;
        //             hhmmss.sss,ddmm.mmmm,a,dddmm.mmmm,a,x,xx,x.x,x.x,M,x.x,M,x.x,xxxx,uu*hh<CR><LF>
        //             1  	hhmmss.sss       	UTC (Coordinated Universal Time) of position fix; hh=hours, mm=minutes, ss.sss=seconds)
        //             2    ddmm.mmmm         	Latitude; two digits of degrees, minutes (mm), and fractional minutes
        //             3    a           	N indicates north latitude, while S indicates south latitude
        //             4    dddmm.mmmm       	Longitude; three digits of degrees, minutes (mm), and fractional minutes
        //             5    a           	E indicates east longitude, while W indicates west longitude
        //             6	x             	0,1= Standard positioning, 2= differentially correcded, 4= RTK fixed, 5= RTK float.?
        //             7    xx             	Number of satellites 0 - 12
        //             8    x.x            	Horizontal dilution of precision
        //             9    x.x            	Antenna altitude (above/below mean-sea-level) - MSL Oborid
        //            10    M            	Units of antenna alt. (m)
        //            11    x.x            	Geoidal separation.
        //            12    M            	Units of Geoidal separation. (m)
        //            13    x.x            	None = 0.0
        //            14    xxxx            NA = blank Reference station ID, range 0000 - 1023
        //            15    uu            	Checksum
    }

    public struct GST_Data
    {
        public DateTime UTC_Time;
        public double RMS_Value;
        public double sdev_majAxis;
        public double sdev_minAxis;
        public double orient_major;
        public double sdev_latitude;
        public double sdev_longitude;
        public double sdev_altitude;
        public double sdev_horizontal;
        public double sdev_vertical;
    }

    public struct SatInfo
    {
        public eSatelliteTyp SatelliteType;
        public int SvPrnNumber;
        public double Elevation;
        public double Azimuth;
        public int Db;
        public DateTime LastUpdate;
    }

    public struct GSV_Data
    {
        public int TotalNrInCycle;
        public int MessageNumber;
        public int NrSatInView;
        /// <summary>
        /// Holds the satellites of a single message in the cycle. MessageNumber and TotalNrInCycle
        /// show where that message falls in the cycle.
        /// </summary>
        public List<SatInfo> SatList;
    }

    public struct GSA_Data
    {
        public char OutputMode;
        public int PositionIndicator;
        public int[] Satellites;
        public double PDOP;                    //Position dilution of precision; 0.5-99.9
        public double HDOP;                     //Horizontal dilution of precision; 0.5-99.9
        public double VDOP;                     //Vertical dilution of precision; 0.5-99.9
    }
    public struct GMP_Data
    {
        public DateTime Dt;
        public String MapProjId;
        public String MapZone;
        public double Hochwert;
        public double Rechtswert;
        public String ModeIndicator;

        public int NrOfSatellites;
        public double HDOP;
        public double Altitude;
        public double GeoidalSeparation;
        public double AgeOfDifferentialData;
        public String DiffRefStationId;
    }
    public struct GNPOS_Data
    {
        public DateTime UTC;
        public double Latitude;
        public String LatitudeDirection;
        public double Longitude;
        public String LongitudeDirection;
        public double Alitude;
        public double GeoidSeparation;
        public double StgLatidude;
        public double StgLongitude;
        public double StgAltitude;
        public int GNNSolution;

        public int SatCommon;
        public int SatVisible;
        public double PDOP;
        public double HDOP;
        public double VDOP;
        public double Latency;

        public double BaseLatitude;
        public double BaseLongitude;
        public double BaseAlitude;
        public string BaseName;
        public int BaseID;

        public double TiltLatitude;
        public double TiltLongitude;
        public double TiltAltitide;
        public int InitStatus;
    }

    public struct HDT_Data
    {
        public double Heading;
    }

    //struct: $GEINS,170532.80,2423.3522605,12014.9786186,177.7286,0.0001,-0.0214,0.0005,12.00,-3.05,151.70,2423.3520784,12014.9786407,190.6865,0.0652,-0.0481,-0.0280,12.61,-3.61,147.47,2*77
    public struct GEINS_Data
    {
        public DateTime UTC;
        public double Latitude;
        public double Longitude;
        public double Alitude;
        public double GNSS_Speed_North;
        public double GNSS_Speed_East;
        public double GNSS_Speed_Down;
        public double GNSS_Pitch;
        public double GNSS_Roll;
        public double GNSS_Yaw;
        public double Stg_Latitude;
        public double Stg_Longitude;
        public double Stg_Altitude;
        public double Stg_GNSS_Speed_North;
        public double Stg_GNSS_Speed_East;
        public double Stg_GNSS_Speed_Down;
        public double Stg_GNSS_Pitch;
        public double Stg_GNSS_Roll;
        public double Stg_GNSS_Yaw;
        /// <summary>
        /// This field is a struct of flags. The struct itself holds no code that turns the single
        /// status value into these flags.
        /// </summary>
        public cl_InitSate InitSate;
        public double Height_L1PhaseCenter;

        public struct cl_InitSate
        {
            public bool FInit;
            public bool Ready;
            public bool Inaccurate;
            public bool TiltReject;
            public bool GnssReject;
            public bool GyrOverRange;
            public bool NeedMoving;
            public bool GnssLost;
            public bool AccOverRange;
            public bool MemsOnly;
            public bool MagEnvChange;
        }
    }

    public enum e_RBx_QualityIndicator
    {
        /**
	     * Position solution invalid.
	     */
        Invalid = 0,

        /**
         * DGPS or SBAS.
         */
        DGPS = 2,

        /**
         * RTK fix.
         */
        RTK = 4,

        /**
         * RTK float solution.
         */
        FloatRTK = 5
    }

    public struct INSNAVI_Data
    {
        public DateTime UTC;
        public double Latitude;
        public double Longitude;
        public double Alitude;
        public double GNSS_Speed_North;
        public double GNSS_Speed_East;
        public double GNSS_Speed_Down;
        public double Roll_Angle;
        public double Pitch_Angle;
        public double Course_Angle;
        public double Steering_Angle;
        public double Accelerometer_X_axis;
        public double Accelerometer_Y_axis;
        public double Accelerometer_Z_axis;
        public double Gyroscope_X_axis;
        public double Gyroscope_Y_axis;
        public double Gyroscope_Z_axis;
        public double Steering_Angle_Z_axis;
        /// <summary>
        /// The status is kept as a plain integer. The nested flag struct below is declared, but no
        /// field of this type uses it.
        /// </summary>
        public int Status;
        public struct cl_InitSate
        {
            public bool FInit;
            public bool Ready;
            public bool Inaccurate;
            public bool TiltReject;
            public bool GnssReject;
            public bool GyrOverRange;
            public bool NeedMoving;
            public bool GnssLost;
            public bool AccOverRange;
            public bool MemsOnly;
            public bool MagEnvChange;
        }
    }



}
