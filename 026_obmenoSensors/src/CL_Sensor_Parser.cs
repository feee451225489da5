/*
 * Buffers incoming sensor text, passes the buffer to the manufacturer dispatcher, and keeps one
 * CL_Sensor per location in Dic_Sensors. Each decoded reading comes back through
 * UpdateOrAddSensor, which creates or updates the sensor and raises SensorChanged. The parser
 * subscribes to every sensor's OnTimeout, so a timeout also surfaces as SensorChanged.
 * GetValueOrZero lets callers read a corrected angle without checking whether the sensor has
 * reported yet.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using obmeno.Util;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace obmeno.Sensors
{
    public class CL_Sensor_Parser
    {
        public static CultureInfo CultInfo = CultureInfo.InvariantCulture;
        public event EventHandler<CL_Sensor> SensorChanged;
        public Dictionary<eSensorLocation, CL_Sensor> Dic_Sensors
        {
            get { return m_Dic_Sensors; }
            set { m_Dic_Sensors = value; }
        }

        private Dictionary<eSensorLocation, CL_Sensor> m_Dic_Sensors = new Dictionary<eSensorLocation, CL_Sensor>();
        private string m_csResponceData = string.Empty;
        private ASCIIEncoding m_clEncoding = new ASCIIEncoding();

        private CL_Sensor_Parser_Manufacturer Sensor_Parser_Manufacturer = new CL_Sensor_Parser_Manufacturer();

        /// <summary>
        /// Entries are re-keyed by each sensor's own Location rather than by the key they came
        /// with, so two sensors with the same Location make Add throw.
        /// </summary>
        public CL_Sensor_Parser(Dictionary<eSensorLocation, CL_Sensor> _Dic_Sensors = null)
        {
            if (Dic_Sensors == null)
                Dic_Sensors = new Dictionary<eSensorLocation, CL_Sensor>();
            if (_Dic_Sensors == null)
                _Dic_Sensors = new Dictionary<eSensorLocation, CL_Sensor>();

            Dic_Sensors.Clear();
            foreach (KeyValuePair<eSensorLocation, CL_Sensor> SensorPair in _Dic_Sensors)
            {
                SensorPair.Value.OnTimeout += new EventHandler<CL_Sensor>(Sensor_OnTimeout);
                Dic_Sensors.Add(SensorPair.Value.Location, SensorPair.Value);
            }
        }

        public async Task OnReceiving(string Message)
        {
            await Sensor_Parser_Manufacturer.Parser(this, Message);
        }

        /// <summary>
        /// Decodes the bytes as ASCII and forwards the text to the string overload.
        /// </summary>
        public void Connection_OnReceiving(object sender, byte[] Response)
        {
            Connection_OnReceiving(sender, m_clEncoding.GetString(Response));
        }

        public async Task Connection_OnReceiving(object sender, string Response)
        {
            m_csResponceData += Response;
            // NUL characters are stripped so they never reach the frame patterns.
            m_csResponceData = m_csResponceData.Replace("\0", "");

            // The whole buffer is parsed, including any partial frame kept from the previous call.
            await Sensor_Parser_Manufacturer.Parser(this, m_csResponceData);

            //Clean Cache (keep last String operation)
            Match match = Regex.Match(m_csResponceData, @"[^\r]+$");
            // Only the text after the last carriage return survives. For example, "frameA\rfra"
            // keeps "fra" for the next call, while a buffer ending in \r is emptied.
            if (match.Success)
                m_csResponceData = match.Value;
            else m_csResponceData = string.Empty;
        }

        /// <summary>
        /// Reads the text as hexadecimal, so "8A" gives 138.
        /// </summary>
        public int GetAdressFromHex(string _cs_Adress)
        {
            int n_SensorID = -1;
            int.TryParse(_cs_Adress, NumberStyles.AllowHexSpecifier, CultInfo, out n_SensorID);
            return n_SensorID;
        }


        public void UpdateOrAddSensor(eSensorLocation _eSensorLocation, int _n_Adress, double _d_Angle, int _n_Timeout)
        {
            // An update keeps the sensor's original Adresse; only a newly created sensor takes the
            // given address.
            if (Dic_Sensors.ContainsKey(_eSensorLocation))
            {
                // Clearing through the setter raises OnTimeout and OnDataChange to signal the
                // recovery.
                if (Dic_Sensors[_eSensorLocation].TimeoutIsAktiv)
                    Dic_Sensors[_eSensorLocation].TimeoutIsAktivTime = default(DateTime);

                // The angle is set before LastChange so that OnDataChange handlers already see the
                // new value.
                Dic_Sensors[_eSensorLocation].RealAngle = _d_Angle;
                Dic_Sensors[_eSensorLocation].LastChange = DateTime.Now;
                Dic_Sensors[_eSensorLocation].SendCycleTime = _n_Timeout;

                // Here the sensor itself is the sender, whereas Sensor_OnTimeout sends the
                // location.
                if (SensorChanged != null)
                    SensorChanged(Dic_Sensors[_eSensorLocation], Dic_Sensors[_eSensorLocation]);
            }
            else
            {
                // Location is set first because setting it starts the sensor's timeout timer.
                CL_Sensor Sensor = new CL_Sensor();
                Sensor.Location = _eSensorLocation;
                Sensor.Adresse = _n_Adress;
                Sensor.RealAngle = _d_Angle;
                Sensor.SendCycleTime = _n_Timeout;
                Sensor.LastChange = DateTime.Now;
                                                
                Sensor.OnTimeout += new EventHandler<CL_Sensor>(Sensor_OnTimeout);
                Dic_Sensors.Add(_eSensorLocation, Sensor);

                if (SensorChanged != null)
                    SensorChanged(Dic_Sensors[_eSensorLocation], Dic_Sensors[_eSensorLocation]);
            }
        }

        /// <summary>
        /// Forwards a sensor's timeout, or its reset, with the sensor's Location as the sender.
        /// </summary>
        private void Sensor_OnTimeout(object sender, CL_Sensor e)
        {
            if (SensorChanged != null)
                SensorChanged(e.Location, e);
        }

        /// <summary>
        /// A location that has never reported gives 0, while a known but timed-out sensor gives
        /// whatever Angle yields for a NaN reading.
        /// </summary>
        public double GetValueOrZero(eSensorLocation _eSensorLocation)
        {
            if (Dic_Sensors.ContainsKey(_eSensorLocation))
            {
                return Dic_Sensors[_eSensorLocation].Angle;
            }
            else return 0;
        }
    }
}
