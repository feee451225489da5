/*
 * Builds display rows for a sensor check list. SystemCheckItemModel turns one CL_Sensor into
 * bindable properties: an icon, a name, a formatted angle, an address, a location and a spinner
 * visibility. It recomputes all of them on every Update. SystemCheckModel holds these rows in an
 * observable collection. Init fills the collection from a dictionary, and the flag it stores last
 * decides whether later UpdateOrAddSensor calls append new rows or only refresh rows that already
 * exist.
 */
using System;
using System.Linq;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using obmeno.Util;
using obmeno.Sensors;
using System.Collections.Generic;

namespace obmeno.Sensors.UserControls
{
    /// <summary>
    /// Each property setter here raises PropertyChanged on every assignment, even when the value
    /// has not changed.
    /// </summary>
    public class SystemCheckItemModel : OBMENO_ObservableObjekt
    {
        #region Properties

        private ImageSource m_obj_Image;
        private string      m_cs_Name = null;
        private string      m_cs_Value;
        private eSensorLocation m_e_SensorLocation;
        private int         m_n_Adress;
        private bool        m_b_Timeout;
        System.Windows.Visibility m_MyVisibility;

        /// <summary>
        /// These pack URIs point to icon resources. Set_Image turns them into images with
        /// ImageSourceConverter.
        /// </summary>
        private readonly string m_cs_OK = "pack://application:,,,/OBMENO-Sensors-UserControls;component/Images/OK.png";
        private readonly string m_cs_Warning = "pack://application:,,,/OBMENO-Sensors-UserControls;component/Images/Warning.png";
        private readonly string m_cs_Fail = "pack://application:,,,/OBMENO-Sensors-UserControls;component/Images/Fail.png";
        /// <summary>
        /// The invariant culture makes cs_Value always use a dot as the decimal separator, so
        /// 3.14159 becomes "3.14" whatever the user's locale is.
        /// </summary>
        private readonly System.Globalization.CultureInfo m_CL_cultureInfo = System.Globalization.CultureInfo.InvariantCulture;

        public ImageSource obj_Image
        {
            get { return m_obj_Image; }
            set { m_obj_Image = value; OnPropertyChanged("obj_Image"); }
        }

        public string cs_Name
        {
            get { return m_cs_Name; }
            set { m_cs_Name = value; OnPropertyChanged("cs_Name"); }
        }

        public string cs_Value
        {
            get { return m_cs_Value; }
            set { m_cs_Value = value; OnPropertyChanged("cs_Value"); }
        }

        public eSensorLocation SensorLocation
        {
            get{ return m_e_SensorLocation; }
            set{ m_e_SensorLocation = value; OnPropertyChanged("SensorLocation"); }
        }

        public int n_Adress
        {
            get{ return m_n_Adress; }
            set{ m_n_Adress = value; OnPropertyChanged("n_Adress"); }
        }

        /// <summary>
        /// This is Visible while the sensor has not timed out and Hidden when it has. Hidden still
        /// keeps the element's layout space.
        /// </summary>
        public System.Windows.Visibility ShowAnimation
        {
            get { return m_MyVisibility; }
            set { m_MyVisibility = value; OnPropertyChanged("ShowAnimation");}
        }

        #endregion

        public SystemCheckItemModel(CL_Sensor _Sensor)
        {
            Set_Item(_Sensor);
        }

        /// <summary>
        /// Every property is recomputed from the sensor, so one call raises six PropertyChanged
        /// notifications.
        /// </summary>
        public void Set_Item(CL_Sensor _Sensor)
        {
            obj_Image       = Set_Image(_Sensor);
            cs_Name         = Set_Name(_Sensor);
            cs_Value        = Set_Value(_Sensor);
            SensorLocation  = _Sensor.Location;
            n_Adress        = _Sensor.Adresse;
            ShowAnimation   = _Sensor.TimeoutIsAktiv ? System.Windows.Visibility.Hidden : System.Windows.Visibility.Visible;
        }

        private ImageSource Set_Image(CL_Sensor _Sensor)
        {
            // A timed-out sensor gets the Fail icon, and any other sensor gets the OK icon.
            if (_Sensor.TimeoutIsAktiv)                 return new ImageSourceConverter().ConvertFromString(m_cs_Fail) as ImageSource;
            else return new ImageSourceConverter().ConvertFromString(m_cs_OK) as ImageSource;
        }

        private string Set_Name(CL_Sensor _CL_Sensor)
        {
            return _CL_Sensor.Location.ToString();
        }

        private string Set_Value(CL_Sensor _CL_Sensor)
        {
            // A NaN angle is shown as the literal text n.Def. Any other angle gets two decimals,
            // so 7 becomes "7.00".
            if(double.IsNaN(_CL_Sensor.Angle)) return "n.Def";
            else return string.Format(m_CL_cultureInfo,"{0:F2}", _CL_Sensor.Angle);
        }

        public void Update(CL_Sensor _CL_Sensor)
        {
            Set_Item(_CL_Sensor);
        }

        /// <summary>
        /// Assigns the value and notifies only when it differs under the type's default equality
        /// comparer.
        /// </summary>
        protected void SetField<T>(ref T field, T value, string propertyName)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                OnPropertyChanged(propertyName);
            }
        }
    }

    /// <summary>
    /// The list-level model. Rows are matched by SensorLocation.
    /// </summary>
    class SystemCheckModel : OBMENO_ObservableObjekt
    {
        #region Properties

        /// <summary>
        /// This stays true until Init has finished, so all the sensors passed to Init are appended.
        /// </summary>
        bool m_b_AddNewSensor = true;
        /// <summary>
        /// The lambda gives each row's SensorLocation to the collection as its key.
        /// </summary>
        OBMENO_AsyncObservableCollection<SystemCheckItemModel, eSensorLocation> m_obj_Items = 
            new OBMENO_AsyncObservableCollection<SystemCheckItemModel, eSensorLocation>(x => x.SensorLocation);

        public OBMENO_AsyncObservableCollection<SystemCheckItemModel, eSensorLocation> obj_Items
        {
            get { return m_obj_Items; }
            set { SetField(ref m_obj_Items, value, "obj_Items"); }
        }

        #endregion

        public SystemCheckModel()
        {
        }

        public SystemCheckModel(Dictionary<eSensorLocation, CL_Sensor> _obj_List, bool _b_AddNewSensor)
        {
            Init(_obj_List, _b_AddNewSensor);
        }

        internal void Init(Dictionary<eSensorLocation, CL_Sensor> _obj_List, bool _b_AddNewSensor)
        {
            foreach (var item in _obj_List)
            {
                // Each sensor's TimeoutIsAktivTime is set to the current time before its row is
                // built. This changes the caller's CL_Sensor objects.
                item.Value.TimeoutIsAktivTime = DateTime.Now;
                UpdateOrAddSensor(item.Value);
            }

            // Stored only after the initial sensors have been added; UpdateOrAddSensor reads this
            // flag.
            m_b_AddNewSensor = _b_AddNewSensor;

        }

        public void UpdateOrAddSensor(CL_Sensor _Sensor)
        {
            // A row is built first so that its SensorLocation can be used for the lookup below.
            var newItem = new SystemCheckItemModel(_Sensor);

            // With adding disabled, a sensor whose location has no row yet is dropped. With adding
            // enabled, the new row is added before the lookup.
            if (m_b_AddNewSensor) obj_Items.Add(newItem);

            // The first row with the same location is refreshed. For example, a later reading for
            // the same location updates that row's angle and icon.
            var TagetItem = obj_Items.FirstOrDefault(x => x.SensorLocation == newItem.SensorLocation);

            if (TagetItem != null) TagetItem.Update(_Sensor);
        }


        /// <summary>
        /// For a collection, default equality is reference equality, so assigning the same instance
        /// raises no notification.
        /// </summary>
        protected void SetField<T>(ref T field, T value, string propertyName)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                OnPropertyChanged(propertyName);
            }
        }
    }
}
