/*
 * Keeps one sensor entry per mounting location and merges incoming readings into it. A reading for
 * a known location updates the stored angle and change time. A reading for an unknown location
 * gets a new entry built from its address, angle, send cycle and change time.
 */
using obmeno.Sensors;
using obmeno.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrilaZa.Source.Machines
{
    class CL_Excavator_Sensors
    {
        #region Properties

        private OBMENO_AsyncObservableCollection<CL_Sensor, eSensorLocation> m_obj_Items = new OBMENO_AsyncObservableCollection<CL_Sensor, eSensorLocation>(x => x.Location);
        public OBMENO_AsyncObservableCollection<CL_Sensor, eSensorLocation> obj_Items
        {
            get
            {
                return m_obj_Items;
            }
            set
            {
                SetField(ref m_obj_Items, value, "obj_Items");
            }
        }

        #endregion
        #region Functions
        public void UpdateOrAddSensor(CL_Sensor _Sensor)
        {
            CL_Sensor objSensor = null;
            try
            {
                // Single throws when no entry, or more than one entry, has this location; the
                // empty catch turns both cases into null, which leads to adding a new entry.
                objSensor = obj_Items.Single(x => x.Location == _Sensor.Location);
            }
            catch
            {

            }

            if (objSensor != null)
            {
                if (objSensor.TimeoutIsAktiv == true)
                    objSensor.TimeoutIsAktivTime = new DateTime();

                objSensor.RealAngle = _Sensor.RealAngle;
                // Existing entries are stamped with the local time of the merge, while new entries
                // take LastChange from the incoming reading.
                objSensor.LastChange = System.DateTime.Now;
            }
            else
            {
                CL_Sensor objSensor_NEU = new CL_Sensor();
                objSensor_NEU.Location = _Sensor.Location;

                objSensor_NEU.Adresse = _Sensor.Adresse;
                objSensor_NEU.RealAngle = _Sensor.RealAngle;
                objSensor_NEU.SendCycleTime = _Sensor.SendCycleTime;
                objSensor_NEU.LastChange = _Sensor.LastChange;

                obj_Items.Add(objSensor_NEU);
            }
        }
        #endregion
        protected void SetField<T>(ref T field, T value, string propertyName)
        {
            // Assigns only when the new value differs by the type's default equality comparer.
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
            }
        }

    }
}
