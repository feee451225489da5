using System;
using System.Timers;

namespace obmeno.Korrekturdatendienst
{
    /// <summary>
    /// Timer that will send GGA strings after a given time
    /// </summary>
    public class GGA_Timer
    {
        // Private Parameter
        private Timer aTimer;

        Gga_Send_delegate m_Gga_Send_delegate;
        clKDD m_clKDD;
        public Gga_Send_delegate Gga_SendDelegate
        {
            get { return m_Gga_Send_delegate; }
            set { m_Gga_Send_delegate = value; }
        }

        private int milliSeconds = 1000;

        /// <summary>
        /// Constructor for the GGA Timer
        /// </summary>
        /// <param name="mSecs">Timer delay in milliseconds</param>
        /// <param name="_clKDD">Class of connection to Base Station</param>
        public GGA_Timer(int mSecs, clKDD _clKDD)
        {
            this.milliSeconds = mSecs;
            this.m_clKDD = _clKDD;
        }
        /// <summary>
        /// Add timer to processing
        /// </summary>
        public void AddTimer()
        {
            // Creates a new timer on every call. Call RemoveTimer first, otherwise the previous
            // timer keeps firing.
            aTimer = new System.Timers.Timer(milliSeconds);
            aTimer.Elapsed += GgaWaitTimeElasped;
            aTimer.Interval =milliSeconds;
            aTimer.AutoReset = false;
            aTimer.Enabled = true;
            aTimer.Start();
        }
        /// <summary>
        /// Remove timer from processing
        /// </summary>
        public void RemoveTimer()
        {
            if (aTimer != null)
            {
                aTimer.Elapsed -= GgaWaitTimeElasped;
                aTimer.Stop();
                aTimer.Close();
                aTimer.Dispose();
                aTimer = null;
            }
        }
        /// <summary>
        /// Stop Timer elapsation
        /// </summary>
        public void StopTimer()
        {
            // Throws if AddTimer has not run or RemoveTimer has cleared aTimer.
            aTimer.Stop();
        }
        /// <summary>
        /// Start stopped timer
        /// </summary>
        public void StartTimer()
        {
            aTimer.Start();
        }

        /// <summary>
        /// Restart timer
        /// </summary>
        public void ResetTimer()
        {
            try
            {
                aTimer.Stop();
                aTimer.Start();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Timer elapsed Eventhandler
        /// </summary>
        /// <param name="source">calling class</param>
        /// <param name="e">EventsArgs with parameters for the timer</param>
        private void GgaWaitTimeElasped(Object source, ElapsedEventArgs e)
        {
            // In Navi mode a tick while disconnected restarts the connection. Starten_Navi also
            // runs AddTimer on this instance, replacing aTimer.
            if(m_clKDD.caller == clKDD.eCaller.Navi && m_clKDD.Status == 0)
                m_clKDD.Starten_Navi(Connector.Daten.RoverType, milliSeconds);

            m_clKDD.GGA_Send();

            // Errors are swallowed here, for example when RemoveTimer ran during the tick and
            // aTimer is null.
            ResetTimer();
        }
    }
}
