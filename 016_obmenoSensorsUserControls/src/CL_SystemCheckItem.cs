/*
 * Turns one CL_Sensor into a display row for the system check list. Both the constructor and
 * Update go through Set_Item, which recomputes all six displayed properties from the sensor. Each
 * property setter raises a change notification, so bound views refresh after every call. The row
 * shows the Fail icon with a hidden animation while the sensor's timeout is active, and the OK
 * icon with a visible animation otherwise.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows;

using obmeno.Util;
using obmeno.Sensors;

namespace obmeno.Sensors.UserControls
{

    // DataItem Klasse für die unterschiedlichen Zustände eines Eintrages
    public class CL_SystemCheckItem : OBMENO_ObservableObjekt
    {

        // Öffentliche Eigenschaften
        private ImageSource m_obj_Image;
        private string m_cs_Name;
        private string m_cs_Value;
        private eSensorLocation m_e_SensorLocation;
        private int m_n_Adress;
        private bool m_b_Timeout;
        private Visibility m_MyVisibility;

        /// <summary>
        /// Each setter notifies with its own property name on every assignment, even when the value
        /// is unchanged, so every Set_Item call notifies for all six properties.
        /// </summary>
        public ImageSource obj_Image { get { return this.m_obj_Image; } set { this.m_obj_Image = value; OnPropertyChanged("obj_Image"); } }
        public string cs_Name { get { return this.m_cs_Name; } set { this.m_cs_Name = value; OnPropertyChanged("cs_Name"); } }
        public string cs_Value { get { return this.m_cs_Value; } set { this.m_cs_Value = value; OnPropertyChanged("cs_Value"); } }
        public eSensorLocation SensorLocation { get { return this.m_e_SensorLocation; } set { this.m_e_SensorLocation = value; OnPropertyChanged("SensorLocation"); } }
        public int n_Adress { get { return this.m_n_Adress; } set { this.m_n_Adress = value; OnPropertyChanged("n_Adress"); } }
        public Visibility ShowAnimation { get { return this.m_MyVisibility; } set { this.m_MyVisibility = value; OnPropertyChanged("ShowAnimation"); } }

        // Bilder auf der Platte
        private readonly string m_cs_OK = "pack://application:,,,/" + "OBMENO-Sensors-UserControls" + ";component/" + "Images/OK.png";
        private readonly string m_cs_Warning = "pack://application:,,,/" + "OBMENO-Sensors-UserControls" + ";component/" + "Images/Warning.png";
        private readonly string m_cs_Fail = "pack://application:,,,/" + "OBMENO-Sensors-UserControls" + ";component/" + "Images/Fail.png";
        /// <summary>
        /// Invariant culture keeps the decimal separator a dot whatever the system culture is, so
        /// an angle of 12.345 is shown as "12.35".
        /// </summary>
        private readonly System.Globalization.CultureInfo m_CL_cultureInfo = System.Globalization.CultureInfo.InvariantCulture;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_Sensor"></param>
        public CL_SystemCheckItem(CL_Sensor _Sensor)
        {
            Set_Item(_Sensor);
        }

        /// <summary>
        /// Nimmt einzelne Sensorobjecte und updated das entsprechend richtige Element
        /// </summary>
        /// <param name="_Sensor"></param>
        public void Set_Item(CL_Sensor _Sensor)
        {
            this.obj_Image = Set_Image(_Sensor);
            this.cs_Name = Set_Name(_Sensor);
            this.cs_Value = Set_Value(_Sensor);
            this.SensorLocation = _Sensor.Location;
            this.n_Adress = _Sensor.Adresse;
            // This is the reverse of the icon choice: an active timeout hides the animation while
            // Set_Image picks the Fail icon.
            this.ShowAnimation = _Sensor.TimeoutIsAktiv ? Visibility.Hidden : Visibility.Visible;
        }

        /// <summary>
        /// Passendes Icon zu einem Sensor setzten
        /// </summary>
        /// <param name="_Sensor"></param>
        /// <returns></returns>
        private ImageSource Set_Image(CL_Sensor _Sensor)
        {
            // A new ImageSourceConverter loads the image from its pack URI on every call, and the
            // "as" cast yields null if the converted object is not an ImageSource.
            if (_Sensor.TimeoutIsAktiv)
                return new ImageSourceConverter().ConvertFromString(m_cs_Fail) as ImageSource;
            else
                return new ImageSourceConverter().ConvertFromString(m_cs_OK) as ImageSource;
        }

        /// <summary>
        /// Einsprechenden Name einlesen
        /// </summary>
        /// <param name="_CL_Sensor"></param>
        /// <returns></returns>
        private string Set_Name(CL_Sensor _CL_Sensor)
        {
            // The row name is the enum member name of the sensor location.
            return _CL_Sensor.Location.ToString();
        }

        /// <summary>
        /// Einsprechender Value einlesen
        /// </summary>
        /// <param name="_CL_Sensor"></param>
        /// <returns></returns>
        private string Set_Value(CL_Sensor _CL_Sensor)
        {
            // NaN is checked first so that an undefined angle shows "n.Def" instead of the
            // formatted text "NaN".
            if (Double.IsNaN(_CL_Sensor.Angle))
                return "n.Def";
            else
                return String.Format(m_CL_cultureInfo, "{0:F2}", _CL_Sensor.Angle);
        }

        /// <summary>
        /// Updates dieses Objektes
        /// </summary>
        /// <param name="_CL_Sensor"></param>
        public void Update(CL_Sensor _CL_Sensor)
        {
            // Update reapplies the whole mapping, so location and address are also taken from the
            // passed sensor, not only the status and value.
            Set_Item(_CL_Sensor);
        }

        protected void SetField<T>(ref T field, T value, string propertyName)
        {
            // Uses EqualityComparer<T>.Default, so assigning an equal value changes nothing and
            // raises no notification.
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                base.OnPropertyChanged("SetField");
            }
        }
    }
}
