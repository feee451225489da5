/*
 * Keeps an excavator's sensors in a dictionary keyed by insertion index. Each sensor is described
 * by type, bus, orientation, mounting location, reference system, calibration entries and an angle
 * offset. GetSensor looks a sensor up by mounting location. SensorOffset_Calculate derives the
 * offset by averaging, over the calibration entries marked Use, the measured angle minus the angle
 * implied by that entry's height over the calibration length.
 */
using System;
using System.Collections.Generic;

using obmeno.Util;

namespace obmeno.Geo.Machines
{
    public class CL_ExcavatorSensors
    {
        public SerializableDictionary<Int32, CL_ExcavatorSensor> Sensors { get; set; }

        public CL_ExcavatorSensors()
        {
            Sensors = new SerializableDictionary<Int32, CL_ExcavatorSensor>();
        }/* End Constructor() */

        public void AddSensor(CL_ExcavatorSensor _cl_Sensor)
        {
            // The key is the current Count. Sensors added only through this method therefore get
            // keys 0, 1, 2 in order, provided none are removed.
            Sensors.Add(Sensors.Count, _cl_Sensor);
        }/* End Method void AddSensor() */

        public CL_ExcavatorSensors(CL_ExcavatorSensors _CL_ExcavatorSensors)
        {
            Sensors = new SerializableDictionary<int, CL_ExcavatorSensor>();

            foreach (KeyValuePair<Int32, CL_ExcavatorSensor> sensor in _CL_ExcavatorSensors.Sensors)
            {
                // Only the dictionary is new. The CL_ExcavatorSensor objects are the same
                // instances as in the source, so changing one through the copy changes the source
                // too.
                Sensors.Add(sensor.Key, sensor.Value);
            }
        }/* End Constructor() */

        /// <summary>
        /// Returns the first sensor with that location in the dictionary's enumeration order, or
        /// null when none matches. Callers must handle the null.
        /// </summary>
        public CL_ExcavatorSensor GetSensor(eInstallationLocation location)
        {
            foreach(CL_ExcavatorSensor sensor in Sensors.Values)
            {
                if (sensor.InstallationLocation == location)
                    return sensor;
            }

            return null;
        }/* End Method CL_ExcavatorSensor GetSensor() */
    }/* End Class CL_ExcavatorSensors() */

    public class CL_ExcavatorSensor
    {
        public eType SensorTyp { get; set; }
        public eBusType BusType { get; set; }
        public eOrientation Orientation { get; set; } 
        public obmeno.Geo.Machines.Excavator.Sensors.Calibration.Cl_AngleCalibrationContainer Calibrations { get; set; }
        public eInstallationLocation InstallationLocation { get; set; }
        public eReferenceSystem ReferenceSystem { get; set; }
        public Double SensorOffset_Degree { get; set; }

        public CL_ExcavatorSensor()
        {
            SensorTyp = eType.Vemcon_IMU;
            BusType = eBusType.CAN;
            Orientation = eOrientation.Clockwise;
            Calibrations = new obmeno.Geo.Machines.Excavator.Sensors.Calibration.Cl_AngleCalibrationContainer();
            InstallationLocation = eInstallationLocation.None;
            ReferenceSystem = eReferenceSystem.Absolute;
            SensorOffset_Degree = 0.0;
        }/* End Constructor() */

        public void SensorOffset_Calculate()
        {
            if (Calibrations.Items != null)
            {
                List<Double> list_Offset = new List<double>();
                foreach (obmeno.Geo.Machines.Excavator.Sensors.Calibration.Cl_AngleCalibration calibration in Calibrations.Items)
                {
                    if (calibration.Use)
                    {
                        // Each entry contributes AngleDegree minus asin(Height / Length) converted
                        // to degrees. For example, Height 0.5 and Length 1.0 give 30, so an
                        // AngleDegree of 31.2 contributes 1.2. A ratio outside -1 to 1 makes
                        // Math.Asin return NaN, and that NaN carries into the average.
                        list_Offset.Add(calibration.AngleDegree - aldenor.GEO.aldenorGeo.Rad2Grad(Math.Asin(calibration.Height / Calibrations.Length)));
                    }
                }

                Double sum = 0.0;

                foreach(Double val in list_Offset)
                {
                    sum = sum + val;
                }

                // With no calibration marked Use, the offset keeps its previous value.
                if (list_Offset.Count > 0)
                    SensorOffset_Degree = sum / list_Offset.Count;
            }
        }/* End Method void SensorOffset_Calculate() */
    }/* End Class CL_ExcavatorSensor() */
}/* End Namespace obmeno.Geo.Machines */
