using System;
using System.Collections.Generic;
using System.Linq;
using obmeno.Util;
using obmeno.Sensors;

namespace obmeno.Sensors.UserControls
{
    /// <summary>
    /// Each entry is keyed by its sensor location; a reading updates the entry with the same
    /// location instead of adding another.
    /// </summary>
    public class CL_SystemCheck : OBMENO_ObservableObjekt
    {
        // List aus SystemCheckItems
        private OBMENO_AsyncObservableCollection<CL_SystemCheckItem> m_obj_Items = new OBMENO_AsyncObservableCollection<CL_SystemCheckItem>();
        public OBMENO_AsyncObservableCollection<CL_SystemCheckItem> obj_Items { get { return m_obj_Items; } set { SetField(ref m_obj_Items, value, "obj_Items"); } }

        private bool m_b_AddNewSensor = true;
        /// <summary>
        /// for the expected Sensors Control
        /// </summary>
        public CL_SystemCheck()
        {
        }

        /// <summary>
        /// Füllt die Listview für den Sensor
        /// </summary>
        /// <param name="_obj_List"></param>
        public CL_SystemCheck(Dictionary<eSensorLocation, CL_Sensor> _obj_List, bool _b_AddNewSensor)
        {
            foreach (KeyValuePair<eSensorLocation, CL_Sensor> Element in _obj_List)
            {
                // Stamps the timeout reference time on each sensor before its entry is built from
                // it.
                Element.Value.TimeoutIsAktivTime = DateTime.Now;
                UpdateOrAddSensor(Element.Value);
            }
            // This is set only after the loop, so the constructor adds every dictionary entry even
            // when _b_AddNewSensor is false. The flag limits only later calls.
            m_b_AddNewSensor = _b_AddNewSensor;
        }

        /// <summary>
        /// Nimmt einzelne Sensorobjecte und updated das entsprechend richtige Element
        /// </summary>
        /// <param name="_Sensor"></param>
        public void UpdateOrAddSensor(CL_Sensor _Sensor)
        {
            CL_SystemCheckItem Input_Item = new CL_SystemCheckItem(_Sensor);

            CL_SystemCheckItem Existing_Item = null;
            try
            {
                // Single throws when there are no matches or more than one. The catch leaves
                // Existing_Item null, so a duplicate location is handled like an unknown one and
                // may be added again.
                Existing_Item = obj_Items.Single(x => x.SensorLocation == Input_Item.SensorLocation);
            }
            catch
            {
            }

            if (Existing_Item != null)
            {
                Existing_Item.Update(_Sensor);
            }
            else
            {
                // Readings for unknown locations are dropped when adding is turned off.
                if (m_b_AddNewSensor) obj_Items.Add(Input_Item);
            }
        }

        // PropertyChanged and SetField
        protected void SetField<T>(ref T field, T value, string propertyName)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                base.OnPropertyChanged("SetField");
            }
        }
    }
}
