/*
 * Carries attachment attributes and attachment sensors in an older form and converts each into
 * classes from obmeno.Geo.Machines.Excavator. CL_LoeffelAttributes.ConvertToNew maps type, feature
 * and detail text into a new attributes object. CL_LoeffelSensors.ConvertToNew needs such an
 * attributes object, because its attachment type decides where a tilt sensor is installed. Each
 * class also has a Clone that copies its data properties but not the Created and Changed
 * timestamps.
 */
using System;
using obmeno.Geo.Machines.Excavator;
using obmeno.Geo.Machines;

namespace FromObmenoNAVIOld
{
    /// <summary>
    /// Beinhaltet alle Attribute für Löffel/Anbauten
    /// </summary>
    public class CL_LoeffelAttributes
    {
        #region Hilfsfunktionen       
            /// <summary>
            /// Set at construction both by initializer and constructor; Changed is never assigned
            /// in this class, so it keeps DateTime's default unless a caller sets it.
            /// </summary>
            public DateTime Created { get; set; } = System.DateTime.Now;
            public DateTime Changed { get; set; }

            public string Name { get; set; } = string.Empty;
            public eAnbauTyp Typ { get; set; } = eAnbauTyp.None;        
            public eLöffelMerkmal Merkmal { get; set; }= eLöffelMerkmal.keins;
            public string TypDetail { get; set; } = string.Empty;

            /// <summary>
            /// Standard-Konstruktor erstellt einen neuen Löffel
            /// </summary>
            public CL_LoeffelAttributes()
            {
                Name = string.Empty;
                Typ = eAnbauTyp.None;
                TypDetail = string.Empty;
                Merkmal = eLöffelMerkmal.keins;
                Created = System.DateTime.Now;
              
            }

            /// <summary>
            /// Created and Changed are not copied: the clone gets its own construction time and a
            /// default Changed.
            /// </summary>
            public CL_LoeffelAttributes Clone()
            {
                CL_LoeffelAttributes LoeffelAttributesClone = new CL_LoeffelAttributes();
                LoeffelAttributesClone.Name = this.Name;
                LoeffelAttributesClone.Typ = this.Typ;
                LoeffelAttributesClone.TypDetail = this.TypDetail;
                LoeffelAttributesClone.Merkmal = this.Merkmal;
                return LoeffelAttributesClone;
            }

        #endregion

        #region Konvertierung    
        /// <summary>
        /// Konvertiere die Daten in die neuen POCOs
        /// </summary>
        public CL_Excavator_Attachment_Attributes ConvertToNew()
            {
                CL_Excavator_Attachment_Attributes newAttribute = new CL_Excavator_Attachment_Attributes();

                // The detail text is passed through unchanged and also decides the rotation
                // feature below.
                newAttribute.TR_Type = this.TypDetail;

                // Only Hochlöffel and Tieflöffel are mapped, each to the new enum value of the
                // same name; any other value, None included, leaves AttachmentType as the new
                // object initialises it.
                switch (this.Typ)
                {
                    case eAnbauTyp.Hochlöffel:
                        newAttribute.AttachmentType = obmeno.Geo.Machines.Excavator.eAnbauTyp.Hochlöffel;
                        break;
                    case eAnbauTyp.Tieflöffel:
                        newAttribute.AttachmentType = obmeno.Geo.Machines.Excavator.eAnbauTyp.Tieflöffel;
                        break;

                }



                // A Merkmal outside the three cases leaves AttachmentFeature at its default.
                switch (this.Merkmal)
                {
                    case eLöffelMerkmal.keins:
                        newAttribute.AttachmentFeature = eAttachmentFeature.None;
                        break;

                    case eLöffelMerkmal.schwenken:
                        newAttribute.AttachmentFeature = eAttachmentFeature.Tilt;
                        break;

                    case eLöffelMerkmal.rotieren:
                        // With Merkmal rotieren and TypDetail null or empty the result is Rotate;
                        // any non-empty TypDetail gives TiltRotate instead.
                        if (string.IsNullOrEmpty(this.TypDetail) )
                            newAttribute.AttachmentFeature = eAttachmentFeature.Rotate;
                        else
                            newAttribute.AttachmentFeature = eAttachmentFeature.TiltRotate;


                        break;
                }

                return newAttribute;
            }


        #endregion
    }


    /// <summary>
    /// Beinhaltet alle Sensoren für Löffel/Anbauten
    /// </summary>
    public class CL_LoeffelSensors
    {
      

        #region hilfsfunktionen

            public DateTime Created { get; set; } = System.DateTime.Now;
            public DateTime Changed { get; set; }

                                

            /// <summary>
            /// Null means the sensor is absent; ConvertToNew creates a new sensor only for a
            /// non-null entry.
            /// </summary>
            public CL_Sensor_Modbus SchwenkSensor { get; set; } = null;
            public CL_Sensor_Modbus RotatorSensor { get; set; } = null;
            
        /// <summary>
        /// Konstruktor
        /// </summary>
            public CL_LoeffelSensors() 
            {

                SchwenkSensor= null;
                RotatorSensor= null;
                Created = System.DateTime.Now;
            }

            /// <summary>
            /// Copies the sensor references, not the sensors, so clone and source share the same
            /// CL_Sensor_Modbus objects; the timestamps are not copied.
            /// </summary>
            public CL_LoeffelSensors Clone()
            {
                CL_LoeffelSensors LoeffelSensorsClone = new CL_LoeffelSensors();
                LoeffelSensorsClone.SchwenkSensor = this.SchwenkSensor;
                LoeffelSensorsClone.RotatorSensor= this.RotatorSensor;

            return LoeffelSensorsClone;
            }


        #endregion

        #region Konvertierung

        /// <summary>
        /// Konvertiere die Daten in die neuen POCOs
        /// </summary>
        public CL_Excavator_Attachment_Sensors ConvertToNew(CL_Excavator_Attachment_Attributes _Attachment_Attributes)
            {
                CL_Excavator_Attachment_Sensors newSensors = new CL_Excavator_Attachment_Sensors();


                // _Attachment_Attributes is read only inside this branch, so it may be null when
                // there is no tilt sensor but must be non-null otherwise.
                if (this.SchwenkSensor != null )
                {

                   
                //wenn es ein Tieflöffel/Hochlöffel ist muss der Schwenksensor auf den InstallationLocation.TiltBucket gesetzt werden
                if (_Attachment_Attributes.AttachmentType ==obmeno.Geo.Machines.Excavator.eAnbauTyp.Tieflöffel   || _Attachment_Attributes.AttachmentType == obmeno.Geo.Machines.Excavator.eAnbauTyp.Hochlöffel)
                    {
                        //initialize the Bucket Sensor
                        var bucketSensor = new CL_ExcavatorSensor();

                        // Bucket sensors get no ReferenceSystem here, unlike the TR_Tilt branch,
                        // so they keep the new sensor's default.
                        bucketSensor.InstallationLocation = eInstallationLocation.TiltBucket;
                        // OrientationClockwise true maps to Clockwise, false to Counterclockwise;
                        // the calibration container is taken through its Clone method rather than
                        // by reference.
                        bucketSensor.Orientation = (this.SchwenkSensor.OrientationClockwise) ? eOrientation.Clockwise : eOrientation.Counterclockwise;
                        bucketSensor.Calibrations = this.SchwenkSensor.CalibrationContainer.Clone();

                        newSensors.AddSensor(bucketSensor);
                    }
                    
                else
                    //ansonten auf TR_Tilt
                    {

                    
                    // Any other attachment type, including one left unassigned by the attribute
                    // conversion, puts the tilt sensor on the tiltrotator with ReferenceSystem set
                    // to Relativ.
                    var TrTiltSensor = new CL_ExcavatorSensor();
                    TrTiltSensor.InstallationLocation = eInstallationLocation.TR_Tilt;
                    TrTiltSensor.Orientation = (this.SchwenkSensor.OrientationClockwise) ? eOrientation.Clockwise : eOrientation.Counterclockwise;
                    TrTiltSensor.Calibrations = this.SchwenkSensor.CalibrationContainer.Clone();
                    TrTiltSensor.ReferenceSystem = eReferenceSystem.Relativ;

                    newSensors.AddSensor(TrTiltSensor);
                    }
                }


                // Added after any tilt sensor, so with both sensors present the container receives
                // tilt first, then rotate; with neither, it is returned empty.
                if (this.RotatorSensor != null)
                {
                    //initialize the Rotator Sensor
                    var TrRotateSensor = new CL_ExcavatorSensor();

                    TrRotateSensor.InstallationLocation = eInstallationLocation.TR_Rotate;
                    TrRotateSensor.Orientation = (this.RotatorSensor.OrientationClockwise) ? eOrientation.Clockwise : eOrientation.Counterclockwise;
                    TrRotateSensor.Calibrations = this.RotatorSensor.CalibrationContainer.Clone();

                    newSensors.AddSensor(TrRotateSensor);
                }

                return newSensors;
            }
        #endregion

    }
}
