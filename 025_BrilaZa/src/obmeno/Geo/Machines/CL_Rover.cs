/*
 * Holds a rover configuration: name, folder, APC value, simulator flag, connection, UHF channel
 * and protocol, rover type, and an attached CL_BLE device. Each named rover lives in a subfolder
 * of a fixed data root, with its settings in Rover.xml. Load deserializes that file for a given
 * name and returns the new object, leaving the instance it was called on unchanged. Dic_APC maps
 * each listed rover type to a fixed APC value.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.IO;
using System.Xml.Serialization;

using obmeno.Util;
using BrilaZa;

namespace obmeno.Geo.Machines
{
    public class CL_Rover
    {
        public DateTime Created { get; set; }
        public DateTime Changed { get; set; }
        public String Name { get; set; }
        public String Path { get; set; }
        public Double APC { get; set; }
        public Boolean IsSimulator { get; set; }
        public Cl_Connection Connection { get; set; }
        public Int32 UHF_Channel { get; set; }
        public Int32 UHF_Protocol { get; set; }
        public eRoverTyp_APC RoverType { get; set; }
        public CL_BLE LaserX { get; set; }


        public CL_Rover()
        {
            Name = String.Empty;
            // Without a name, Path is the root folder itself, so FilePath resolves to Rover.xml
            // directly under the root.
            Path = DefaultPath;
            APC = 0;
            Connection = new Cl_Connection();
            IsSimulator = false;
            Created = DateTime.Now;
            // Channel and protocol both start at -1, and Clear puts them back to -1.
            UHF_Channel = -1;
            UHF_Protocol = -1;
            RoverType = eRoverTyp_APC.User;
            LaserX = new CL_BLE();
        }/* End Constructor() */

        /// <summary>
        /// Path becomes the rover's own subfolder, so FilePath resolves to
        /// DefaultPath\name\Rover.xml.
        /// </summary>
        public CL_Rover(String name)
        {
            Name = name;
            Path = System.IO.Path.Combine(DefaultPath, Name);
            APC = 0;
            IsSimulator = false;
            Connection = new Cl_Connection();
            Created = DateTime.Now;
            UHF_Channel = -1;
            UHF_Protocol = -1;
            RoverType = eRoverTyp_APC.User;
            LaserX = new CL_BLE();
        }/* End Constructor() */

        /// <summary>
        /// Connection and LaserX are shared with the source rather than copied, so a change through
        /// either object, including Clear, affects both. Changed is not copied.
        /// </summary>
        public CL_Rover(CL_Rover _CL_Rover)
        {
            Name = _CL_Rover.Name;
            Path = _CL_Rover.Path;
            APC = _CL_Rover.APC;
            Connection = _CL_Rover.Connection;
            IsSimulator = _CL_Rover.IsSimulator;
            Created = _CL_Rover.Created;
            UHF_Channel = _CL_Rover.UHF_Channel;
            UHF_Protocol = _CL_Rover.UHF_Protocol;
            RoverType = _CL_Rover.RoverType;
            LaserX = _CL_Rover.LaserX;
        }/* End Constructor() */

        /// <summary>
        /// Connection and LaserX are cleared in place rather than replaced. RoverType and Changed
        /// keep their values.
        /// </summary>
        public void Clear()
        {
            Name = String.Empty;
            Path = DefaultPath;
            APC = 0;
            Connection.Clear();
            IsSimulator = false;
            Created = DateTime.Now;
            UHF_Channel = -1;
            UHF_Protocol = -1;
            LaserX.Clear();
        }/* End Method Clear() */

        #region "Default"
        internal String DefaultPath
        {
            get
            {
                return @"C:\obmeno-pilot-data\current\Maschine\Rover\";
            }
        }/* End Property DefaultPath() */

        private String DefaultFileName
        {
            get
            {
                return "Rover.xml";
            }
        }/* End Property DefaultFileName() */

        internal String FilePath
        {
            get
            {
                return System.IO.Path.Combine(Path, DefaultFileName);
            }
        }/* End Property FilePath() */

        internal Int32 DefaultBaudRate
        {
            get
            {
                return 115200;
            }
        }/* End Property DefaultBaudRate() */
        #endregion "Default"

        /// <summary>
        /// The parameter hides the Name property. The temporary rover only supplies FilePath and is
        /// then replaced by the deserialized object.
        /// </summary>
        public CL_Rover Load(String Name)
        {
            CL_Rover rover = new CL_Rover(Name);

            rover = Cl_XmlSerDeser<CL_Rover>.DeserializeXMLFile(rover.FilePath);

            return rover;
        }/* End Method CL_Rover Load() */

        /// <summary>
        /// Values are looked up by RoverType; for example, MiraQLX_II gives 0.095. A type missing
        /// from this table has no entry, so reading it through the indexer throws
        /// KeyNotFoundException.
        /// </summary>
        [XmlIgnore]
        public static Dictionary<eRoverTyp_APC, Double> Dic_APC = new Dictionary<eRoverTyp_APC, double>
        {
            { eRoverTyp_APC.User, 0.0 },
            { eRoverTyp_APC.PM800, 0.0 },
            { eRoverTyp_APC.SP80, 0.0 },
            { eRoverTyp_APC.MiraQLX_3G, 0.0 },
            { eRoverTyp_APC.MiraQLX_II, 0.095 } ,
            { eRoverTyp_APC.MiraQLX_S1, 0.078 },
            { eRoverTyp_APC.MiraQLX_S2, 0.0588 }
        };
    }/* End Class CL_Rover() */
}/* End Namespace obmeno.Geo.Machines */
