/*
 * Represents one excavator attachment with attributes, dimensions and sensors, kept in a folder
 * below the excavator's AttachmentPath. Load_Attachment sets Path from the excavator and Name. It
 * then either deserializes the combined Name.xml from that folder, or converts up to three older
 * per-part files through FromObmenoNAVIOld types. Attributes are converted first because the
 * dimension and sensor converters receive the current Attributes. Name must be set before calling
 * Load_Attachment.
 */
using System;
using System.Xml.Serialization;

using obmeno.Geo.Machines.Excavator.Attachment.Dimension;
using obmeno.Util;

namespace obmeno.Geo.Machines.Excavator
{
    /// <summary>
    /// Lets XmlSerializer write and read a CL_Excavator_Attachment_Bucket wherever this base type
    /// is expected.
    /// </summary>
    [XmlInclude(typeof(CL_Excavator_Attachment_Bucket))]

    public class CL_Excavator_Attachment
    {
        public DateTime Changed { get; set; }
        public DateTime Created { get; set; }
        public String Name { get; set; }
        public CL_Excavator_Attachment_Attributes Attributes { get; set; }
        public CL_Excavator_Attachment_Dimensions Dimensions { get; set; }
        public CL_Excavator_Attachment_Sensors Sensors { get; set; }

        /// <summary>
        /// Path is internal, so XmlSerializer neither writes nor reads it. Load_Attachment sets it
        /// again on the object it returns.
        /// </summary>
        internal String Path { get; set; }

        #region "File-Names"
        private String FileName_Attributes = "attributes.xml";
        private String FileName_Dimensions = "dimensions.xml";
        private String FileName_Sensors = "sensors.xml";
        #endregion "File-Names"

        #region "Constructor"
        /// <summary>
        /// Attributes, Dimensions and Sensors stay null here, unlike in the other constructors. A
        /// migration run on such an object keeps null for any part that has no old file.
        /// </summary>
        public CL_Excavator_Attachment()
        {
            Name = String.Empty;
            Path = String.Empty;
        }

        /// <summary>
        /// Path starts as the excavator's attachment folder without the attachment name.
        /// Load_Attachment later replaces it with that folder plus Name.
        /// </summary>
        public CL_Excavator_Attachment(CL_Excavator _CL_Excavator)
        {
            Name = String.Empty;
            Path = _CL_Excavator.AttachmentPath;
            Attributes = new CL_Excavator_Attachment_Attributes();
            Dimensions = new CL_Excavator_Attachment_Dimensions();
            Sensors = new CL_Excavator_Attachment_Sensors();
        }/* End Constructor() */

        /// <summary>
        /// Each part is rebuilt through its copy constructor, so the source's parts must not be
        /// null. Changed and Created are not copied.
        /// </summary>
        public CL_Excavator_Attachment(CL_Excavator_Attachment _CL_Excavator_Attachment)
        {
            Name = _CL_Excavator_Attachment.Name;
            Path = _CL_Excavator_Attachment.Path;
            Attributes = new CL_Excavator_Attachment_Attributes(_CL_Excavator_Attachment.Attributes);
            Dimensions = new CL_Excavator_Attachment_Dimensions(_CL_Excavator_Attachment.Dimensions);
            Sensors = new CL_Excavator_Attachment_Sensors(_CL_Excavator_Attachment.Sensors);
        }/* End Constructor() */
        #endregion "Constructor"

        #region "Methods"
        public void Clear()
        {
            Name = String.Empty;
            Path = String.Empty;
            Attributes = new CL_Excavator_Attachment_Attributes();
            Dimensions = new CL_Excavator_Attachment_Dimensions();
            Sensors = new CL_Excavator_Attachment_Sensors();
        }/* End Method Clear() */

        /// <summary>
        /// For Path ...\Löffel\A1 and Name "A1", this gives ...\Löffel\A1\A1.xml.
        /// </summary>
        public String GetXML_FilePath()
        {
            return System.IO.Path.Combine(Path, Name + ".xml");
        }/* End Method GetXML_FilePath() */

        public CL_Excavator_Attachment Load_Attachment(CL_Excavator _cl_Excavator)
        {
            // Path is rebuilt from the excavator and Name on every load, replacing any earlier
            // value.
            Path = System.IO.Path.Combine(_cl_Excavator.AttachmentPath, Name);

            if (System.IO.File.Exists(System.IO.Path.Combine(GetXML_FilePath())))
            {
                CL_Excavator_Attachment attachment = Cl_XmlSerDeser<CL_Excavator_Attachment>.DeserializeXMLFile(GetXML_FilePath());
                // The deserialized object gets the same folder, since Path is not stored in the
                // file.
                attachment.Path = System.IO.Path.Combine(_cl_Excavator.AttachmentPath, Name);
                return attachment;
            }

            // Unlike in CL_Excavator, the archive folder and every old file here sit under Path,
            // the attachment's own folder.
            String path = System.IO.Path.Combine(Path, "Archiv");
            bool migrationFailed = false;

            if (!System.IO.Directory.Exists(path))
                System.IO.Directory.CreateDirectory(path);

            #region "CL_Excavator_Attachment_Attributes"
            try
            {
                String filePath = System.IO.Path.Combine(Path, FileName_Attributes);

                if (System.IO.File.Exists(filePath))
                {
                    FromObmenoNAVIOld.CL_LoeffelAttributes oldAttributes = Cl_XmlSerDeser<FromObmenoNAVIOld.CL_LoeffelAttributes>.DeserializeXMLFile(filePath);
                    Attributes = oldAttributes.ConvertToNew();
                }
            }
            catch
            { migrationFailed = true; }
            #endregion "CL_Excavator_Attachment_Attributes"

            #region "CL_Excavator_Attachment_Dimensions"
            try
            {
                String filePath = System.IO.Path.Combine(Path, FileName_Dimensions);

                if (System.IO.File.Exists(filePath))
                {
                    FromObmenoNAVIOld.CL_LoeffelDimensions oldDimensions = Cl_XmlSerDeser<FromObmenoNAVIOld.CL_LoeffelDimensions>.DeserializeXMLFile(filePath);
                    // Uses Attributes as it stands after the attribute step. That is the converted
                    // value if that step succeeded, or the prior value otherwise.
                    Dimensions = oldDimensions.ConvertToNew(Attributes);
                }
            }
            catch
            { migrationFailed = true; }
            #endregion "CL_Excavator_Attachment_Dimensions"

            #region CL_Excavator_Attachment_Sensors
            try
            {
                String filePath = System.IO.Path.Combine(Path, FileName_Sensors);

                if (System.IO.File.Exists(filePath))
                {
                    FromObmenoNAVIOld.CL_LoeffelSensors oldSensors = Cl_XmlSerDeser<FromObmenoNAVIOld.CL_LoeffelSensors>.DeserializeXMLFile(filePath);
                    Sensors = oldSensors.ConvertToNew(Attributes);
                }
            }
            catch
            { migrationFailed = true; }
            #endregion CL_Excavator_Attachment_Sensors

            // Saving the combined file makes later loads take the early return. The old files are
            // archived only when every part converted; after a failure all of them stay for
            // another attempt.
            if (!migrationFailed)
            {
                foreach (String fileName in new String[] { FileName_Attributes, FileName_Dimensions, FileName_Sensors })
                {
                    try
                    {
                        // For a part whose old file never existed, Move throws and the catch
                        // ignores it.
                        System.IO.File.Move(System.IO.Path.Combine(Path, fileName), System.IO.Path.Combine(path, fileName));
                    }
                    catch
                    {/* do nothing */}
                }
                Cl_XmlSerDeser<CL_Excavator_Attachment>.SerializeXmlFile(GetXML_FilePath(), this);
            }

            // Returns this instance whether or not every conversion succeeded. After a failure the
            // combined file is not written.
            return this;
        }/* End Method CL_Excavator_Attachment Load_Attachment() */
        #endregion "Methods"
    }/* End Class CL_Excavator_Attachment() */
}/* End Namespace obmeno.Geo.Machines.Excavator */
