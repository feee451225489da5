/*
 * Represents one excavator configuration made of attributes, dimensions, sensors and connections,
 * kept in a folder named after the machine under a fixed data root. Load_Excavator first looks for
 * a combined XML file named after the machine. If that file is absent, it converts up to four
 * older per-part XML files through FromObmenoNAVIOld types. When no conversion threw, it moves
 * those files into an Archiv subfolder and writes the combined file. Name must be set before
 * loading, because every file path is built from it.
 */
using System;
using System.IO;
using obmeno.Util;

namespace obmeno.Geo.Machines
{
    public class CL_Excavator
    {
        #region "Default"
        /// <summary>
        /// This root folder gets one subfolder per machine Name. Path, AttachmentPath,
        /// GetXML_FilePath and every migration path are built from it.
        /// </summary>
        internal string DefaultPath
        {
            get
            {
                return @"C:\obmeno-pilot-data\current\Maschine\Bagger";
            }
        }/* End Property DefaultPath() */
        #endregion "Default"

        #region "Dictionary-Values"
        private string DicName_Bucket
        {
            get
            {
                return "Löffel";
            }
        }/* End Property DicName_Bucket() */
        #endregion "Dictionary-Values"

        /// <summary>
        /// Gives DefaultPath\Name\Löffel. CL_Excavator_Attachment places each attachment's own
        /// folder below it.
        /// </summary>
        internal string AttachmentPath
        {
            get
            {
                return System.IO.Path.Combine(DefaultPath, Name, DicName_Bucket);
            }
        }/* End Property AttachmentPath() */

        public CL_ExcavatorAttributes Attributes { get; set; }
        public CL_ExcavatorDimensions Dimensions { get; set; }
        public CL_ExcavatorSensors Sensors { get; set; }
        public CL_ExcavatorConnections Connections { get; set; }
        public DateTime Changed { get; set; }
        public DateTime Created { get; set; }

        /// <summary>
        /// The result comes only from Attributes.Typ: true for the three simulator types and false
        /// otherwise. Attributes must not be null when this is read.
        /// </summary>
        public bool IsSimulator
        {
            get
            {
                switch (Attributes.Typ)
                {
                    case MaschinenTyp.RadbaggerSimulator:
                    case MaschinenTyp.KettenbaggerSimulator:
                    case MaschinenTyp.SchiffsbaggerSimulator:
                        return true;

                    default:
                        return false;
                }
            }
            // The empty setter discards every assigned value, including one read back from XML, so
            // the machine type alone decides the result.
            set
            { }
        }/* End Property IsSimulator() */
        public string Name { get; set; }
        public string Path { get; set; }

        internal int DefaultBaudRate
        {
            get
            {
                return 115200;
            }
        }

        #region "File-Names"
        /// <summary>
        /// These are the older per-part file names that migration reads. All of them sit in
        /// DefaultPath\Name.
        /// </summary>
        private string FileName_Attributes = "attributes.xml";
        private string FileName_Connection = "connections.xml";
        private string FileName_Dimensions = "dimensions.xml";
        private string FileName_Sensors = "sensors.xml";
        #endregion "File-Names"

        #region "Constructor"
        /// <summary>
        /// Created gets the current time here. Both load paths can replace it with a stored value.
        /// </summary>
        public CL_Excavator()
        {
            Created = DateTime.Now;
            Attributes = new CL_ExcavatorAttributes();
            Dimensions = new CL_ExcavatorDimensions();
            Sensors = new CL_ExcavatorSensors();
            Connections = new CL_ExcavatorConnections();
        }/* End Constructor() */

        /// <summary>
        /// Creating with a name also creates the folder DefaultPath\name on disk if it is missing,
        /// and stores the name in Attributes as well.
        /// </summary>
        public CL_Excavator(string name) : this()
        {
            Attributes.Name = name;
            Name = name;
            Path = System.IO.Path.Combine(DefaultPath, Name);

            if (!System.IO.Directory.Exists(Path))
                System.IO.Directory.CreateDirectory(Path);
        }/* End Constructor() */

        /// <summary>
        /// Each part is rebuilt through its own copy constructor, so the copy shares none of them.
        /// This constructor does not chain to the parameterless one, so Changed and Created stay at
        /// default(DateTime).
        /// </summary>
        public CL_Excavator(CL_Excavator _CL_Excavator)
        {
            Name = _CL_Excavator.Name;
            Path = _CL_Excavator.Path;
            Attributes = new CL_ExcavatorAttributes(_CL_Excavator.Attributes);
            Dimensions = new CL_ExcavatorDimensions(_CL_Excavator.Dimensions);
            Sensors = new CL_ExcavatorSensors(_CL_Excavator.Sensors);
            Connections = new CL_ExcavatorConnections(_CL_Excavator.Connections);
        }/* End Constructor() */
        #endregion "Constructor"

        #region "Methods"
        /// <summary>
        /// Leaves an unnamed machine whose Path is the root folder itself rather than a machine
        /// subfolder. Changed and Created are not reset.
        /// </summary>
        public void Clear()
        {
            Name = String.Empty;
            Path = DefaultPath;
            Attributes = new CL_ExcavatorAttributes();
            Dimensions = new CL_ExcavatorDimensions();
            Sensors = new CL_ExcavatorSensors();
            Connections = new CL_ExcavatorConnections();
        }/* End Method Clear() */

        /// <summary>
        /// For Name "B1" this gives DefaultPath\B1\B1.xml. Path is not consulted, so reading and
        /// writing always use this location.
        /// </summary>
        public string GetXML_FilePath()
        {
            return System.IO.Path.Combine(DefaultPath, Name, Name +  ".xml");
        }/* End Method GetXML_FilePath() */

        /// <summary>
        /// The values returned by the loader are copied into this instance, whether migration ran
        /// or the combined file already existed.
        /// </summary>
        public void Load_Excavator(string cs_Name)
        {
            // Name is set first because the parameterless load builds every file path from it.
            // When migration ran, loaded is this same instance, and the assignments below copy
            // each value onto itself.
            Name = cs_Name;
            CL_Excavator loaded = Load_Excavator();
            Name = loaded.Name;
            Path = loaded.Path;
            Attributes = loaded.Attributes;
            Dimensions = loaded.Dimensions;
            Sensors = loaded.Sensors;
            Connections = loaded.Connections;
            Changed = loaded.Changed;
            Created = loaded.Created;
        }/* End Method void Load_Excavator() */

        public CL_Excavator Load_Excavator()
        {
            // On the early return a new deserialized object comes back and this instance is not
            // touched. Callers of this overload must use the return value.
            if (File.Exists(System.IO.Path.Combine(GetXML_FilePath())))
                return Cl_XmlSerDeser<CL_Excavator>.DeserializeXMLFile(GetXML_FilePath());

            // The Archiv folder goes under Path when it is set, otherwise under DefaultPath\Name.
            // The old files are always read from DefaultPath\Name. The folder is created even when
            // no old file exists.
            string path = System.IO.Path.Combine(Path ?? System.IO.Path.Combine(DefaultPath, Name), "Archiv");
            bool migrationFailed = false;

            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            #region "CL_Excavator_Attributes"
            // Each part is migrated independently; a failure leaves that part at its current value,
            // and the others still proceed.
            try
            {
                string filePath = System.IO.Path.Combine(DefaultPath, Name, FileName_Attributes);

                // A missing file is not a failure. The part keeps its current value and
                // migrationFailed stays false.
                if (File.Exists(filePath))
                {
                    FromObmenoNAVIOld.CL_MachineAttributes oldAttributes = Cl_XmlSerDeser<FromObmenoNAVIOld.CL_MachineAttributes>.DeserializeXMLFile(filePath);
                    Attributes = oldAttributes.ConvertToNew();
                }
            }
            catch
            { migrationFailed = true; }
            #endregion "CL_Excavator_Attributes"

            #region "CL_Excavator_Connections"
            try
            {
                string filePath = System.IO.Path.Combine(DefaultPath, Name, FileName_Connection);

                if (File.Exists(filePath))
                {
                    FromObmenoNAVIOld.CL_Connections oldConnections = Cl_XmlSerDeser<FromObmenoNAVIOld.CL_Connections>.DeserializeXMLFile(filePath);
                    Connections = oldConnections.ConvertToNew();
                }
            }
            catch
            { migrationFailed = true; }
            #endregion  "CL_Excavator_Connections"

            #region "CL_Excavator_Dimensions"
            try
            {
                string filePath = System.IO.Path.Combine(DefaultPath, Name, FileName_Dimensions);

                if (File.Exists(filePath))
                {
                    FromObmenoNAVIOld.CL_MachineDimensions oldDimensions = Cl_XmlSerDeser<FromObmenoNAVIOld.CL_MachineDimensions>.DeserializeXMLFile(filePath);
                    Dimensions = oldDimensions.ConvertToNew();
                }
            }
            catch
            { migrationFailed = true; }
            #endregion "CL_Excavator_Dimensions"

            #region CL_Excavator_Sensors
            try
            {
                string filePath = System.IO.Path.Combine(DefaultPath, Name, FileName_Sensors);

                if (File.Exists(filePath))
                {
                    FromObmenoNAVIOld.CL_Sensors oldSensors = Cl_XmlSerDeser<FromObmenoNAVIOld.CL_Sensors>.DeserializeXMLFile(filePath);
                    Sensors = oldSensors.ConvertToNew();
                }
            }
            catch
            { migrationFailed = true; }
            #endregion CL_Excavator_Sensors

            // Writing the combined file means the next load takes the early return and the
            // migration never repeats. The old files are archived and the combined file written
            // only when every part converted; after a failure all old files stay for another
            // attempt. Move throws if the archive already holds that name, which the catch swallows.
            if (!migrationFailed)
            {
                foreach (string fileName in new string[] { FileName_Attributes, FileName_Connection, FileName_Dimensions, FileName_Sensors })
                {
                    try
                    {
                        // For a part whose old file never existed, Move throws and the catch
                        // ignores it, so only files that are present get archived.
                        File.Move(System.IO.Path.Combine(DefaultPath, Name, fileName), System.IO.Path.Combine(path, fileName));
                    }
                    catch
                    {/* do nothing */}
                }
                Cl_XmlSerDeser<CL_Excavator>.SerializeXmlFile(GetXML_FilePath(), this);
            }

            // Returns this instance, holding the converted parts plus, for parts with no old file,
            // whatever it held before the call.
            return this;
        }/* End Method Load_Excavator() */
        #endregion "Methods"

    }/* End Class CL_Excavator() */
}/* End Namespace obmeno.Geo.Machines */
