/*
 * Drops repeated clicks: a name passed to alreadyClicked is remembered until a one-second
 * dispatcher timer ticks and clears the list, so a repeat within that time returns true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace MelneRen
{
    public class ClickController
    {
        private static DispatcherTimer m_Timer = null;

        public ClickController()
        {
            m_Timer = new DispatcherTimer();
            m_Timer.Interval = new TimeSpan(0, 0, 0, 0, 1000);  //ms
            m_Timer.IsEnabled = true;
            m_Timer.Tick += new EventHandler(m_Timer_Tick);
        }

        /// <summary>
        /// Relies on a ClickController having been built, since the constructor assigns the shared
        /// timer; a name's first call records it and returns false.
        /// </summary>
        public static bool alreadyClicked(string sender)
        {
            m_Timer.Start();
            if (buttonList.Contains(sender))
                return true;
            buttonList.Add(sender);
            return false;
        }

        static List<string> buttonList = new List<string>();

        /// <summary>
        /// Stops the timer so the list stays clear until the next click starts it again.
        /// </summary>
        private void m_Timer_Tick(object sender, EventArgs e)
        {
            m_Timer.Stop();
            buttonList.Clear();
        }
    }
}
