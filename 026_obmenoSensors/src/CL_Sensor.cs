/*
 * Keeps one angle sensor's latest reading, its mounting correction and its timeout state, and
 * serves as its own event payload. Setting Location the first time starts a 50 ms timer. On each
 * tick the timer checks whether LastChange is older than three send cycles; if it is, the timer
 * blanks the angle and stamps TimeoutIsAktivTime once. Stamping or clearing that time raises
 * OnTimeout and then OnDataChange, and every write to LastChange raises OnDataChange. Angle turns
 * RealAngle into a corrected value through Offset and Orientation.
 */
using System;
using obmeno.Util;
using System.Timers;

namespace obmeno.Sensors
{
    public class CL_Sensor : EventArgs
    {
        public event EventHandler<CL_Sensor> OnDataChange;
        public event EventHandler<CL_Sensor> OnTimeout;

        private eSensorLocation m_Location;
        private int m_Adresse;
        private double m_Offset;
        private double m_RealAngle;
        private eOrientation m_Orientation;
        private int m_SendCycleTime;
        private DateTime m_LastChange;
        private DateTime m_TimeoutIsAktivTime;

        /// <summary>
        /// Created lazily by the Location setter, so a sensor whose Location is never set never
        /// times out.
        /// </summary>
        private Timer TimeoutCheckTimer = null;

        /// <summary>
        /// An address or cycle time of -1 means unset, and a cycle time of -1 also turns off the
        /// timeout check.
        /// </summary>
        public CL_Sensor()
        {
            m_Location = eSensorLocation.None;
            m_Adresse = -1;
            m_Offset = double.NaN;
            m_RealAngle = double.NaN;
            m_Orientation = eOrientation.Clockwise;
            m_SendCycleTime = -1;
        }

        public eSensorLocation Location
        {
            get { return m_Location; }
            set { 
                m_Location = value;
                if (TimeoutCheckTimer == null)
                {
                    TimeoutCheckTimer = new Timer(50);
                    TimeoutCheckTimer.AutoReset = true;
                    TimeoutCheckTimer.Elapsed += new ElapsedEventHandler(TimeoutCheckTimer_Elapsed);
                    TimeoutCheckTimer.Start();
                }
            }
        }

        private void TimeoutCheckTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (SendCycleTime == -1)
                return;

            // With SendCycleTime 50, a sensor whose LastChange is more than 150 ms old counts as
            // timed out.
            if (LastChange.AddMilliseconds(SendCycleTime * 3) < DateTime.Now)
            {
                RealAngle = double.NaN;
                // Only the first timed-out tick stamps the time, so OnTimeout fires once per
                // outage until the time is set back to default.
                if (!TimeoutIsAktiv)
                {
                    TimeoutIsAktivTime = DateTime.Now;
                }
            }
        }

        public int Adresse
        {
            get { return m_Adresse; }
            set { m_Adresse = value; }
        }

        public double Angle
        {
            get 
            {
                // Both orientations shift by the inverted Offset, but a counterclockwise sensor
                // first passes its raw reading through InvertRotation.
                if(Orientation == eOrientation.Clockwise)
                    return AngleHelper.NormalizeAngle(RealAngle, AngleHelper.InvertRotation(Offset));
                else
                    return AngleHelper.NormalizeAngle(AngleHelper.InvertRotation(RealAngle), AngleHelper.InvertRotation(Offset));
            }
        }

        public double Offset
        {
            get { return m_Offset; }
            set { m_Offset = value; }
        }

        public double RealAngle
        {
            get { return m_RealAngle; }
            set
            {
                // Out-of-range readings such as -1 or 360.0 are stored as NaN, the same value the
                // timeout check writes.
                if (value < 0 || value >= 360)
                    m_RealAngle = double.NaN;
                else m_RealAngle = value;
            }
        }

        public eOrientation Orientation
        {
            get { return m_Orientation; }
            set { m_Orientation = value; }
        }

        public int SendCycleTime
        {
            get { return m_SendCycleTime; }
            set { m_SendCycleTime = value; }
        }

        public DateTime LastChange
        {
            get { return m_LastChange; }
            set { 
                    m_LastChange = value;
                // Handlers get null as sender and this sensor as the argument.
                if (OnDataChange != null)
                    OnDataChange(null, this); 
                }
        }

        public DateTime TimeoutIsAktivTime
        {
            get { return m_TimeoutIsAktivTime; }
            set { m_TimeoutIsAktivTime = value;
                // Both events fire on every set, including the reset to default that ends a
                // timeout.
                if (OnTimeout != null)
                    OnTimeout(null, this);
                if (OnDataChange != null)
                    OnDataChange(null, this);
            }
        }

        public bool TimeoutIsAktiv
        {
            // default(DateTime) marks that no timeout is active.
            get { return TimeoutIsAktivTime != default(DateTime); }
        }
    }
}
