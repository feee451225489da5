/*
 * Describes an old-format bucket (Löffel) and its dimension container, and converts the dimensions
 * into the newer attachment dimension classes. The named constructors build a folder path below a
 * fixed root from the machine name and bucket name, and create that folder on disk if it is
 * missing. They also fill Attributes, Dimensions and Sensors with fresh objects. The parameterless
 * constructors leave the nested objects unset for the deserializer to fill.
 * CL_LoeffelDimensions.ConvertToNew picks the concrete result class from the attachment type it is
 * given.
 */
using aldenor.GEO;
using System;

namespace FromObmenoNAVIOld
{
    public class CL_Löffel
    {
        /// <summary>
        /// Path.Combine with one argument returns it unchanged, so this is just the fixed excavator
        /// root that the constructors build on.
        /// </summary>
        internal string DefaultPath
        {
            get
            {
                return System.IO.Path.Combine(@"C:\obmeno-pilot-data\current\Maschine\Bagger");
            }
        }
        internal string DefaultPathCaterpillar
        {
            get
            {
                return System.IO.Path.Combine(@"C:\obmeno-pilot-data\current\Maschine\Raupe");
            }
        }
        public CL_LoeffelAttributes Attributes { get; set; }
        public CL_LoeffelDimensions Dimensions { get; set; }
        public CL_LoeffelSensors Sensors { get; set; }

        /// <summary>
        /// XmlIgnore keeps Path out of XML, so after loading it is null until a caller sets it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public string Path { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Parameterless so the XML serializer can create instances. Attributes, Dimensions,
        /// Sensors, Path and Name all stay null.
        /// </summary>
        public CL_Löffel()
        {

        }

        /// <summary>
        /// Example: bagger "B1" and name "L1" give
        /// C:\obmeno-pilot-data\current\Maschine\Bagger\B1\Löffel\L1. That directory is created
        /// when it does not exist, so constructing has a file-system side effect.
        /// </summary>
        public CL_Löffel(string bagger, string name)
        {
            Path = System.IO.Path.Combine(DefaultPath, bagger, "Löffel", name);
            if (!System.IO.Directory.Exists(Path)) System.IO.Directory.CreateDirectory(Path);
            Name = name;
            Attributes = new CL_LoeffelAttributes();
            Attributes.Name = name;
            Dimensions = new CL_LoeffelDimensions();
            Dimensions.Dimensions = new Cl_BucketDimensions();
            Sensors = new CL_LoeffelSensors();
        }

        /// <summary>
        /// Builds the same path, folder and default parts as the two-argument constructor.
        /// </summary>
        public CL_Löffel(string bagger, string name, obmeno.Geo.Machines.MaschinenTyp mt)
        {
            Path = System.IO.Path.Combine(DefaultPath, bagger, "Löffel", name);
            if (!System.IO.Directory.Exists(Path)) System.IO.Directory.CreateDirectory(Path);
            Name = name;
            Attributes = new CL_LoeffelAttributes();
            Attributes.Name = name;
            Dimensions = new CL_LoeffelDimensions();
            Dimensions.Dimensions = new Cl_BucketDimensions();
            Sensors = new CL_LoeffelSensors();
        }

        /// <summary>
        /// The new instance shares the same Attributes, Dimensions and Sensors objects as this one,
        /// so changes through either affect both. Path and Name are not carried over and stay null.
        /// </summary>
        public CL_Löffel Clone()
        {
            CL_Löffel _ClonedAnbaugeraet = new CL_Löffel();
            _ClonedAnbaugeraet.Attributes = this.Attributes;
            _ClonedAnbaugeraet.Dimensions = this.Dimensions;
            _ClonedAnbaugeraet.Sensors = this.Sensors;
            return _ClonedAnbaugeraet;
        }
    }
    /// <summary>
    /// Container für die Dimensionen der Löffel
    /// </summary>
    public class CL_LoeffelDimensions
    {
        /// <summary>
        /// Anlagedatum
        /// </summary>
        public DateTime Created { get; set; }

        /// <summary>
        /// Letzte Änderung
        /// </summary>
        public DateTime Changed { get; set; }
        public Cl_BucketDimensions Dimensions { get; set; }
        /// <summary>
        /// Offset ausgehend von CNS in y Richtng
        /// </summary>
        public double OffsetTiltAxis { get; set; }
        public double OffsetTiltAxis_V { get; set; }

        /// <summary>
        /// Versatz vom Drehpunkt in CS_Boom zu GS des Löffels
        /// </summary>
        public aldenor.GEO.Point3D Offset_G_GS { get; set; }
        /// <summary>
        /// Dimensions is left null here. ConvertToNew dereferences it for bucket and tilt-rotator
        /// types, so it must be set before then.
        /// </summary>
        public CL_LoeffelDimensions()
        {
            Created = System.DateTime.Now;
            OffsetTiltAxis_V = 0;
            Offset_G_GS = new aldenor.GEO.Point3D(0, 0, 0);
        }
        /// <summary>
        /// The doubles are copied, but Dimensions and Offset_G_GS are assigned by reference and so
        /// are shared. Created is a new timestamp and Changed is not copied.
        /// </summary>
        public CL_LoeffelDimensions Clone()
        {
            CL_LoeffelDimensions _ClonedDimensions = new CL_LoeffelDimensions();
            _ClonedDimensions.Dimensions = this.Dimensions;
            _ClonedDimensions.OffsetTiltAxis = this.OffsetTiltAxis;
            _ClonedDimensions.OffsetTiltAxis_V = this.OffsetTiltAxis_V;
            _ClonedDimensions.Offset_G_GS = this.Offset_G_GS;
            return _ClonedDimensions;
        }
        /// <summary>
        /// Tieflöffel and Hochlöffel give a bucket with width, both lengths and the tilt-axis
        /// offset. TiltRotator gives a tilt-rotator bucket with width and lengths only. Any other
        /// type gives an empty base dimensions object.
        /// </summary>
        public obmeno.Geo.Machines.Excavator.CL_Excavator_Attachment_Dimensions ConvertToNew(obmeno.Geo.Machines.Excavator.CL_Excavator_Attachment_Attributes _Attachment_Attributes)
        {
            switch (_Attachment_Attributes.AttachmentType)
            {
                case obmeno.Geo.Machines.Excavator.eAnbauTyp.Tieflöffel:
                case obmeno.Geo.Machines.Excavator.eAnbauTyp.Hochlöffel:
                    obmeno.Geo.Machines.Excavator.Attachment.Dimension.CL_Excavator_Attachment_Dimensions_Bucket _NewBucketDim = new obmeno.Geo.Machines.Excavator.Attachment.Dimension.CL_Excavator_Attachment_Dimensions_Bucket();
                    _NewBucketDim.Width = this.Dimensions.Width;
                    _NewBucketDim.Length_GI = this.Dimensions.Length_GI;
                    _NewBucketDim.Length_GJ = this.Dimensions.Length_GJ;
                    _NewBucketDim.Offset_TiltAxis = this.OffsetTiltAxis;
                    return _NewBucketDim;
                case obmeno.Geo.Machines.Excavator.eAnbauTyp.TiltRotator:
                    obmeno.Geo.Machines.Excavator.Attachment.Dimension.CL_Excavator_Attachment_Dimensions_TR_Bucket _NewTRDim = new obmeno.Geo.Machines.Excavator.Attachment.Dimension.CL_Excavator_Attachment_Dimensions_TR_Bucket();
                    _NewTRDim.Width = this.Dimensions.Width;
                    _NewTRDim.Length_GI = this.Dimensions.Length_GI;
                    _NewTRDim.Length_GJ = this.Dimensions.Length_GJ;
                    return _NewTRDim;
            default:
                    return new obmeno.Geo.Machines.Excavator.CL_Excavator_Attachment_Dimensions();
            }
        }
    }
}
